using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using renrara.Revit.ObjectLite;

namespace renrara.Revit.Plugin
{
    /// <summary>
    /// File helpers: the add-in's folder, version files, exports and zips.
    /// </summary>
    internal static class Files
    {
        /// <summary>
        /// The folder of the add-in's assembly.
        /// </summary>
        internal static string AssemblyDirectory
        {
            get
            {
                return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }
        }

        internal static bool SerializeAndSaveJSON<T>(T item, string fileName)
        {
            try
            {
                File.WriteAllText(fileName, JsonConvert.SerializeObject(item, Newtonsoft.Json.Formatting.Indented));
                return true;
            }
            catch (Exception ex)
            {
                RevitLogger.Log($"SerializeAndSaveJSON({fileName})", ex);
                return false;
            }
        }

        internal static bool SerializeAndSaveXML<T>(T item, string fileName)
        {
            try
            {
                using (StreamWriter writer = new StreamWriter(fileName))
                {
                    new XmlSerializer(typeof(T)).Serialize(writer, item);
                }
                return true;
            }
            catch (Exception ex)
            {
                RevitLogger.Log($"SerializeAndSaveXML({fileName})", ex);
                return false;
            }
        }

        /// <summary>
        /// Writes the openings into an Excel sheet: a row per opening (element ID, GUID, name) and a column per parameter they hold.
        /// </summary>
        internal static bool CreateExcelExportFile(ObjectLite.OpeningsDocument openingsDocument, string fileName)
        {
            try
            {
                List<string> names = openingsDocument.Openings.Where(o => o.Parameters != null).SelectMany(o => o.Parameters).Select(p => p.RevitParameterName).Distinct().ToList();
                List<string> columns = new List<string> { "Element ID", "GUID", "Name" }.Concat(names).ToList();

                XSSFWorkbook workbook = new XSSFWorkbook();
                ISheet sheet = workbook.CreateSheet("Openings");
                IRow header = sheet.CreateRow(0);
                for (int c = 0; c < columns.Count; c++)
                    header.CreateCell(c).SetCellValue(columns[c]);

                for (int r = 0; r < openingsDocument.Openings.Count; r++)
                {
                    ObjectLite.Opening opening = openingsDocument.Openings[r];
                    IRow row = sheet.CreateRow(r + 1);
                    row.CreateCell(0).SetCellValue(opening.ElementID);
                    row.CreateCell(1).SetCellValue(opening.GUID);
                    row.CreateCell(2).SetCellValue(opening.Name);
                    for (int c = 0; c < names.Count; c++)
                        row.CreateCell(c + 3).SetCellValue(opening.Parameters?[names[c]]?.ParameterValue ?? string.Empty);
                }

                using (FileStream stream = File.Create(fileName))
                {
                    workbook.Write(stream);
                }
                return true;
            }
            catch (Exception ex)
            {
                RevitLogger.Log($"CreateExcelExportFile({fileName})", ex);
                return false;
            }
        }

        /// <summary>
        /// Loads a bitmap without keeping its file locked.
        /// </summary>
        internal static Bitmap LoadBitmapNolock(string path)
        {
            using (var stream = new MemoryStream(File.ReadAllBytes(path)))
            using (var image = Image.FromStream(stream))
            {
                return new Bitmap(image);
            }
        }

        /// <summary>
        /// A product code usable as a file name.
        /// </summary>
        internal static string GetValidProductCodeForFile(string productCode)
        {
            string result = productCode ?? string.Empty;
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                result = result.Replace(c, '_');
            }
            return result.Replace('/', '_').Replace('\\', '_');
        }

        internal static bool AnnoyingEmptyFunction()
        {
            return false;
        }

        /// <summary>
        /// Extracts a zip archive into a folder.
        /// </summary>
        internal static void ExtractZipFile(Stream archive, string password, string outFolder)
        {
            using (ZipFile zipFile = new ZipFile(archive))
            {
                if (!string.IsNullOrEmpty(password))
                    zipFile.Password = password;

                foreach (ZipEntry entry in zipFile)
                {
                    if (!entry.IsFile)
                        continue;

                    string fullZipToPath = Path.GetFullPath(Path.Combine(outFolder, entry.Name));
                    if (!fullZipToPath.StartsWith(Path.GetFullPath(outFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar))
                        continue;

                    Directory.CreateDirectory(Path.GetDirectoryName(fullZipToPath));
                    using (Stream zipStream = zipFile.GetInputStream(entry))
                    using (FileStream streamWriter = File.Create(fullZipToPath))
                    {
                        zipStream.CopyTo(streamWriter);
                    }
                }
            }
        }

        /// <summary>
        /// Zips the files, each by its name, into a new archive.
        /// </summary>
        internal static void CreateZipFile(List<string> files, string password, string zipFileName)
        {
            using (ZipOutputStream zipStream = new ZipOutputStream(File.Create(zipFileName)))
            {
                if (!string.IsNullOrEmpty(password))
                    zipStream.Password = password;

                foreach (string file in files)
                {
                    var entry = new ZipEntry(Path.GetFileName(file)) { DateTime = File.GetLastWriteTime(file), Size = new FileInfo(file).Length };
                    zipStream.PutNextEntry(entry);
                    using (FileStream source = File.OpenRead(file))
                    {
                        source.CopyTo(zipStream);
                    }
                    zipStream.CloseEntry();
                }
            }
        }
    }
}
