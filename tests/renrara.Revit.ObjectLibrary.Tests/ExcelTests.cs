using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Autodesk.Revit.UI;
using NPOI.XSSF.UserModel;
using renrara.Revit.ObjectLite;
using renrara.Revit.ObjectLite.Excel;
using renrara.Revit.ObjectLite.Hardware;
using Xunit;
using OpeningsDocument = renrara.Revit.ObjectLibrary.OpeningsDocument;

namespace renrara.Revit.ObjectLibrary.Tests
{
    public class ExcelTests
    {
        private static string WriteLayout(renraraExcel layout)
        {
            string file = SampleModel.TempFile(".xml");
            using (var writer = new StreamWriter(file))
                new XmlSerializer(typeof(renraraExcel)).Serialize(writer, layout);
            return file;
        }

        private static renraraContent Column(int index, string header, string property)
        {
            return new renraraContent(index, header, property) { ValueIndex = index };
        }

        [Fact]
        public void Openings_exported_to_Excel_are_imported_back()
        {
            UIDocument uidoc = SampleModel.Open();
            var extracted = new OpeningsDocument(uidoc, new Project(), true);
            var layout = new renraraExcel();
            layout.Contents.Add(Column(0, "Door Number", "Mark"));
            layout.Contents.Add(Column(1, "Door Type", "TypeMark"));
            layout.Contents.Add(Column(2, "Category", "Category"));
            layout.Contents.Add(Column(3, "From Room", "FromRoom.Name"));
            string layoutFile = WriteLayout(layout);
            string workbook = SampleModel.TempFile(".xlsx");

            Export.ExportOpenings(layoutFile, workbook, extracted);
            OpeningsDocument imported = Import.ImportOpeningsDocument(uidoc, layoutFile, workbook);

            using (var stream = File.OpenRead(workbook))
            {
                var sheet = new XSSFWorkbook(stream).GetSheetAt(0);
                Assert.Equal("Door Number", sheet.GetRow(0).GetCell(0).StringCellValue);
                Assert.Equal("Corridor", sheet.GetRow(1).GetCell(3).StringCellValue);
            }
            // the header row is skipped
            Assert.Equal(5, imported.NumberOpenings);
            Assert.Equal(extracted.Openings.Select(o => o.Mark + "/" + o.TypeMark + "/" + o.Category),
                imported.Openings.Select(o => o.Mark + "/" + o.TypeMark + "/" + o.Category));
        }

        [Fact]
        public void Hardware_sets_are_imported_from_an_Excel_schedule()
        {
            string file = SampleModel.TempFile(".xlsx");
            var book = new XSSFWorkbook();
            var sheet = book.CreateSheet("Hardware");
            object[][] rows =
            {
                new object[] { "Project:", "Sample Building" },
                new object[] { "Set HW1" },
                new object[] { null, "LH01", "Lever handle", 2.0 },
                new object[] { null, "HI01", "Hinge", 3.0 },
                new object[] { "End", null, null, null, null, 4.0 },
                new object[] { "Set HW2" },
                new object[] { null, "PL01", "Push plate", 1.0 },
                new object[] { "End", null, null, null, null, 1.0 },
            };
            for (int r = 0; r < rows.Length; r++)
            {
                var row = sheet.CreateRow(r);
                for (int c = 0; c < rows[r].Length; c++)
                {
                    if (rows[r][c] is string s) row.CreateCell(c).SetCellValue(s);
                    else if (rows[r][c] is double d) row.CreateCell(c).SetCellValue(d);
                }
            }
            using (var stream = File.Create(file)) book.Write(stream);

            var layout = new renraraExcel();
            layout.Headers.Add(new renraraHeader("Project:", 0, 1) { MapsToProperty = "Project" });
            layout.Contents.Add(new renraraContent(0, "Set", "IronmongeryType") { IsStart = true });
            layout.Contents.Add(new renraraContent(0, "End", "NumberDoors") { IsEnd = true, ValueIndex = 5 });
            layout.Contents.Add(Column(1, "Code", "Code"));
            layout.Contents.Add(Column(2, "Product", "Product"));
            layout.Contents.Add(Column(3, "Quantity", "Quantity"));

            HardwareDocument hardware = Import.ImportHardwareDocument(file, WriteLayout(layout), out string error);

            Assert.Equal(string.Empty, error);
            Assert.Equal("Sample Building", hardware.Project);
            Assert.Equal(new[] { "HW1", "HW2" }, hardware.HardwareSets.Select(s => s.IronmongeryType));
            Assert.Equal(4, hardware.HardwareSets[0].NumberDoors);
            Assert.Equal(new[] { "LH01:2", "HI01:3" }, hardware.HardwareSets[0].DoorHardware.Select(h => h.Code + ":" + h.Quantity));
            Assert.Equal("Push plate", hardware.HardwareSets[1].DoorHardware.Single().Product);
        }

        [Fact]
        public void A_missing_workbook_is_reported_and_nothing_is_imported()
        {
            string layout = WriteLayout(new renraraExcel());
            string missing = SampleModel.TempFile(".xlsx");

            Assert.Null(Import.ImportOpeningsDocument(null, layout, missing));
            Assert.Null(Import.ImportHardwareDocument(missing, layout, out string error));
            Assert.Contains("does not exist", error);
        }
    }
}
