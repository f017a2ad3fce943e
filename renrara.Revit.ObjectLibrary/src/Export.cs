/*
 * Builds tabular exports of an OpeningsDocument from a layout read through
 * Helper.GetExcelLayoutDocument. Each entry of the layout's Contents gives a column header, a
 * column index, and either a property path or a parameterless method name on Opening.
 * ExportOpenings writes an .xlsx workbook with NPOI: one bold header row, then one row per
 * opening. ExportOpeningsCSV builds tab-separated text from the same layout, sorts the openings
 * and renames duplicate marks. Both fill each cell by reflection on Opening and log failures
 * through RevitLogger instead of throwing, and the workbook path needs InitializeCellStyles to
 * fill the shared static styles before CreateCellRegular and CreateCellBold use them.
 */
using renrara.Revit.ObjectLite;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace renrara.Revit.ObjectLibrary
{
    /// <summary>
    /// A pair of integer positions where zero means "not set". HasValues needs both to be non-zero,
    /// so (0, 5) reports false and (3, 5) reports true.
    /// </summary>
    public struct ContentStartEnd
    {
        public int StartPosition;
        public int EndPosition;

        public ContentStartEnd(int start, int end)
        {
            StartPosition = start;
            EndPosition = end;
        }

        public bool HasValues()
        {
            return StartPosition != 0 && EndPosition != 0;
        }
    }
    /// <summary>
    /// Static export routines; the only state kept between calls is the static cell styles below.
    /// </summary>
    public class Export
    {
        /// <summary>
        /// Builds the whole workbook in memory and writes it to fileName only if every row was
        /// built. Any exception while building is logged and the method returns without creating
        /// the file, for example when a dotted mapping's first property is null and GetType fails
        /// on it.
        /// </summary>
        public static void ExportOpenings(string fileLayout, string fileName, OpeningsDocument exportItem)
        {
            RevitLogger.LogInfo($"Loading Excel File Layout from [{fileLayout}].");
            ObjectLite.Excel.renraraExcel excelLayout = Helper.GetExcelLayoutDocument(fileLayout);
            var newDoc = new XSSFWorkbook();
            // Must run before any CreateCell helper, because it replaces the static styles with
            // ones created in newDoc, the workbook these cells belong to.
            InitializeCellStyles(newDoc);

            ISheet sheet = newDoc.CreateSheet("Openings");
            IRow headerRow = null;
            try
            {
                // Row 0 is the header and rows 1..Count hold the openings, so two openings give
                // rows 0, 1 and 2; headerRow is reused for every row, not only the header.
                for (int i = 0; i < exportItem.Openings.Count + 1; i++)
                {
                    headerRow = sheet.CreateRow(i);
                    if (i == 0)
                    {
                        foreach (var content in excelLayout.Contents)
                        {
                            var cell = CreateCellBold(headerRow, content.ColumnIndex);
                            cell.SetCellValue(content.ColumnHeader);
                        }
                    }
                    else
                    {
                        // Row i shows opening i - 1 in the list's own order; no sorting happens in
                        // the workbook export.
                        ObjectLite.Opening currentOpening = exportItem.Openings[i - 1];

                        foreach (var content in excelLayout.Contents)
                        {
                            var cell = CreateCellRegular(headerRow, content.ColumnIndex);
                            // A property mapping takes precedence; the method name is only used
                            // when MapsToProperty is empty. A cell whose mapping resolves to
                            // nothing stays empty but keeps its style.
                            if (!string.IsNullOrEmpty(content.MapsToProperty))
                            {
                                if (content.MapsToProperty.Contains("."))
                                {
                                    // Only the first two segments are used: for "A.B" the value is
                                    // property B of the object held in Opening's property A, and
                                    // any further segments are ignored.
                                    string[] simpleParseArray = content.MapsToProperty.Split('.');
                                    PropertyInfo simpleParseProperty = typeof(Opening).GetProperty(simpleParseArray[0]);
                                    if (simpleParseProperty != null)
                                    {
                                        // Reads into the first property only when Helper.IsSimple
                                        // reports its type as not simple; otherwise the cell is
                                        // left empty.
                                        if (Helper.IsSimple(simpleParseProperty.PropertyType) == false)
                                        {
                                            var simpleParseObject = simpleParseProperty.GetValue(currentOpening);
                                            PropertyInfo secondaryPropertyFound = simpleParseObject.GetType().GetProperty(simpleParseArray[1]);
                                            if (secondaryPropertyFound != null)
                                            {
                                                // The value goes through Convert.ChangeType to its
                                                // own declared type and is then formatted with
                                                // Convert.ToString, so the cell receives text even
                                                // for numeric properties.
                                                cell.SetCellValue(Convert.ToString(Convert.ChangeType(secondaryPropertyFound.GetValue(simpleParseObject), secondaryPropertyFound.PropertyType)));
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    PropertyInfo propertyFound = typeof(Opening).GetProperty(content.MapsToProperty);
                                    if (propertyFound != null)
                                    {
                                        cell.SetCellValue(Convert.ToString(Convert.ChangeType(propertyFound.GetValue(currentOpening), propertyFound.PropertyType)));
                                    }
                                }
                            }
                            else if (!string.IsNullOrEmpty(content.GetMethodName))
                            {
                                // GetMethod finds a public method by name only, and it is invoked
                                // with no arguments, so the layout can only name parameterless
                                // methods.
                                MethodInfo methodFound = typeof(Opening).GetMethod(content.GetMethodName);
                                if (methodFound != null)
                                {
                                    cell.SetCellValue(Convert.ToString(Convert.ChangeType(methodFound.Invoke(currentOpening, null), methodFound.ReturnType)));
                                }
                            }
                        }
                    }
                }
                RevitLogger.LogInfo("Finished creating excel document content...");
            }
            catch (Exception ex)
            {
                // A build failure ends the export here, before the file is opened.
                RevitLogger.Log("Export - ExportOpenings()", ex);
                return;
            }


            // write content

            try
            {
                RevitLogger.LogInfo($"Writing Excel document content to [{fileName}].");
                // FileMode.Create replaces any existing file at fileName. A write failure is
                // logged and not rethrown, so callers cannot tell it from success.
                using (var fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                {
                    newDoc.Write(fs);
                }
            }
            catch (Exception ex)
            {
                RevitLogger.Log("Export - ExportOpenings()", ex);
            }

        }

        /// <summary>
        /// Returns the tab-separated text (a header line, then one line per opening) and writes it
        /// to fileName only when writeToFile is true. It returns an empty string when building or
        /// writing fails. It also changes the Mark of the openings it exports, so the input
        /// document is modified.
        /// </summary>
        public static string ExportOpeningsCSV(string fileLayout, string fileName, OpeningsDocument exportItem, string orderByPropertyName = "", bool writeToFile = true)
        {
            RevitLogger.LogInfo($"Loading Excel File Layout from [{fileLayout}].");
            ObjectLite.Excel.renraraExcel excelLayout = Helper.GetExcelLayoutDocument(fileLayout);
            var exportDoc = new StringBuilder();
            IOrderedEnumerable<ObjectLite.Opening> sortedOpenings = null;
            try
            {
                // With the default empty orderByPropertyName no property matches, so the openings
                // are sorted by Name. A null name makes GetProperty throw; that is caught below
                // and leaves the openings unsorted.
                var propertyFound = typeof(Opening).GetProperty(orderByPropertyName);
                if (propertyFound != null)
                {
                    // OrderBy is deferred, so values are read and compared only at ToList in the
                    // next block. A property whose values cannot be compared fails there and ends
                    // the export with an empty result.
                    sortedOpenings = exportItem.Openings.OrderBy(order => propertyFound.GetValue(order));
                }
                else
                {
                    sortedOpenings = exportItem.Openings.OrderBy(order => order.Name);
                }
            }
            catch (Exception ex)
            {
                RevitLogger.Log("Ordering Openings", ex);
            }

            try
            {
                // Both lists hold the same Opening objects as exportItem.Openings, so the mark
                // changes below show up in the input document.
                var orderedOpenings = sortedOpenings != null ? sortedOpenings.ToList() : exportItem.Openings.ToList();
                // One more iteration than there are openings, because iteration 0 writes the
                // header line.
                for (int i = 0; i < (sortedOpenings == null ? exportItem.Openings.Count + 1 : sortedOpenings.Count() + 1); i++)
                {
                    if (i == 0)
                    {
                        foreach (var content in excelLayout.Contents)
                        {
                            // Every header is followed by a tab, including the last, so the header
                            // line ends with a tab.
                            exportDoc.Append(content.ColumnHeader + "\t");
                        }
                    }
                    else
                    {
                        // The line break is written before each opening's cells, so the text never
                        // ends with a newline. A null opening still produces an empty line.
                        exportDoc.AppendLine();
                        var current = orderedOpenings[i - 1];


                        if (current != null)
                        {
                            // A missing mark is replaced before the duplicate check, so openings
                            // without a mark are counted as duplicates of "MISSING".
                            if (string.IsNullOrEmpty(current.Mark)) current.Mark = "MISSING";

                            // Check if there is a similar mark and mark it individual
                            var sameMarkCount = exportItem.Openings.FindAll(match => match.Mark == current.Mark).Count;
                            // The count is taken over the whole list when each opening is reached,
                            // and marks already renamed no longer match. Three openings marked
                            // "D1" therefore become "D1_3", "D1_2" and "D1" in sorted order, and a
                            // mark changed here stays changed on the opening.
                            if (sameMarkCount > 1) current.Mark = current.Mark + "_" + sameMarkCount;

                            // Export the Cell Values
                            foreach (var content in excelLayout.Contents)
                            {
                                // Each resolved or failed column appends exactly one tab, which
                                // keeps the columns aligned. Unlike the workbook export, a failing
                                // cell is logged and left empty instead of stopping the export.
                                if (!string.IsNullOrEmpty(content.MapsToProperty))
                                {
                                    if (content.MapsToProperty.Contains("."))
                                    {
                                        try
                                        {
                                            var simpleParseArray = content.MapsToProperty.Split('.');
                                            var simpleParseProperty = typeof(Opening).GetProperty(simpleParseArray[0]);
                                            if (simpleParseProperty != null)
                                            {
                                                if (Helper.IsSimple(simpleParseProperty.PropertyType) == false)
                                                {
                                                    try
                                                    {
                                                        var simpleParseObject = simpleParseProperty.GetValue(current);
                                                        var secondaryPropertyFound = simpleParseObject.GetType().GetProperty(simpleParseArray[1]);
                                                        if (secondaryPropertyFound != null)
                                                        {
                                                            string value = Convert.ToString(Convert.ChangeType(secondaryPropertyFound.GetValue(simpleParseObject), secondaryPropertyFound.PropertyType));
                                                            // An empty value is written as a single space, so
                                                            // every resolved column has text before its tab.
                                                            if (string.IsNullOrEmpty(value))
                                                            {
                                                                value = " ";
                                                            }
                                                            exportDoc.Append(value + "\t");
                                                        }
                                                        else
                                                        {
                                                            exportDoc.Append("\t");
                                                        }
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        RevitLogger.Log($"Secondary Complex Mapping [{content.MapsToProperty}] failed. {current}", ex);
                                                        exportDoc.Append("\t");
                                                    }
                                                    // Skips the fallback tab below, because the try or
                                                    // catch has already written this column's tab.
                                                    continue;
                                                }
                                            }
                                            // Reached when the first segment names no property or
                                            // names a simple type; the column is written empty.
                                            exportDoc.Append("\t");
                                        }
                                        catch (Exception ex)
                                        {
                                            RevitLogger.Log($"Complex Mapping [{content.MapsToProperty}] failed. {current}", ex);
                                            exportDoc.Append("\t");
                                        }
                                        // A dotted mapping never falls through to the plain
                                        // property lookup or to the method mapping.
                                        continue;
                                    }
                                    try
                                    {
                                        var propertyFound = typeof(Opening).GetProperty(content.MapsToProperty);
                                        if (propertyFound != null)
                                        {
                                            string value = Convert.ToString(Convert.ChangeType(propertyFound.GetValue(current), propertyFound.PropertyType));
                                            if (string.IsNullOrEmpty(value))
                                            {
                                                value = " ";
                                            }
                                            exportDoc.Append(value + "\t");
                                        }
                                        else
                                        {
                                            exportDoc.Append("\t");
                                        }
                                        continue;
                                    }
                                    catch (Exception ex)
                                    {
                                        RevitLogger.Log("Simple Mapping", ex);
                                        exportDoc.Append("\t");
                                        continue;
                                    }
                                }
                                // Only reached when MapsToProperty is empty, because every
                                // property branch ends in continue.
                                if (!string.IsNullOrEmpty(content.GetMethodName))
                                {
                                    try
                                    {
                                        var methodFound = typeof(Opening).GetMethod(content.GetMethodName);
                                        if (methodFound != null)
                                        {
                                            string value = Convert.ToString(Convert.ChangeType(methodFound.Invoke(current, null), methodFound.ReturnType));
                                            if (string.IsNullOrEmpty(value))
                                            {
                                                value = " ";
                                            }
                                            exportDoc.Append(value + "\t");
                                        }
                                        else
                                        {
                                            exportDoc.Append("\t");
                                        }
                                        continue;
                                    }
                                    catch (Exception ex)
                                    {
                                        RevitLogger.Log("Method Mapping", ex);
                                        exportDoc.Append("\t");
                                        continue;
                                    }
                                }
                                // Neither mapping is set, so the column stays empty but still gets
                                // its tab.
                                exportDoc.Append("\t");
                            }
                        }
                    }
                }
                RevitLogger.LogInfo("Finished creating csv document content...");
            }
            catch (Exception ex)
            {
                RevitLogger.Log("Export - ExportOpeningsCSV()", ex);
                return string.Empty;
            }

            try
            {
                RevitLogger.LogInfo($"Writing Excel document content to [{fileName}].");
                // When writeToFile is false the text is only returned; File.WriteAllText replaces
                // any existing file.
                if (writeToFile)
                {
                    File.WriteAllText(fileName, exportDoc.ToString());
                }
                return exportDoc.ToString();
            }
            catch (Exception ex)
            {
                RevitLogger.Log("Export - ExportOpeningsCSV()", ex);
                return string.Empty;
            }

        }

        /// <summary>
        /// Shared by every export call and replaced by each InitializeCellStyles call. Styles
        /// belong to the workbook that created them, so these only suit the workbook initialised
        /// last.
        /// </summary>
        private static XSSFCellStyle CellStyleRegular { get; set; }
        private static XSSFCellStyle CellStyleBold { get; set; }
        private static XSSFCellStyle CellStyleCellDifferent { get; set; }
        private static XSSFCellStyle CellStyleRowDifferent { get; set; }


        /// <summary>
        /// CellStyleBold and CellStyleRegular each get their own 8 pt bold Arial font, and two
        /// further styles add a light-yellow solid fill. If a step fails, the error is logged and
        /// the styles not yet assigned keep their earlier values.
        /// </summary>
        private static void InitializeCellStyles(XSSFWorkbook workbook)
        {
            try
            {
                var font1 = workbook.CreateFont();
                font1.FontHeightInPoints = 8d;
                font1.FontName = "Arial";
                font1.IsBold = true;
                CellStyleBold = (XSSFCellStyle)workbook.CreateCellStyle();
                CellStyleBold.SetFont(font1);

                var font2 = workbook.CreateFont();
                font2.FontHeightInPoints = 8d;
                font2.FontName = "Arial";
                font2.IsBold = true;
                CellStyleRegular = (XSSFCellStyle)workbook.CreateCellStyle();
                CellStyleRegular.SetFont(font2);

                CellStyleRowDifferent = (XSSFCellStyle)workbook.CreateCellStyle();
                CellStyleRowDifferent.SetFont(font2);
                // FillForegroundColor takes the indexed value of LightYellow, and SolidForeground
                // makes that colour fill the whole cell.
                CellStyleRowDifferent.FillForegroundColor = new XSSFColor(IndexedColors.LightYellow).Indexed;
                CellStyleRowDifferent.FillPattern = FillPattern.SolidForeground;

                CellStyleCellDifferent = (XSSFCellStyle)workbook.CreateCellStyle();
                CellStyleCellDifferent.SetFont(font2);
                CellStyleCellDifferent.FillForegroundColor = new XSSFColor(IndexedColors.LightYellow).Indexed;
                CellStyleCellDifferent.FillPattern = FillPattern.SolidForeground;
            }
            catch (Exception ex)
            {
                RevitLogger.Log("Export - InitializeCellStyles()", ex);
            }
        }

        /// <summary>
        /// Creates the cell at the column index with CellStyleRegular; call it only after
        /// InitializeCellStyles has run for the same workbook.
        /// </summary>
        private static ICell CreateCellRegular(IRow row, int index)
        {
            var cell = row.CreateCell(index);
            cell.CellStyle = CellStyleRegular;
            return cell;
        }

        /// <summary>
        /// Works like CreateCellRegular but applies CellStyleBold, and is used for the header row.
        /// </summary>
        private static ICell CreateCellBold(IRow row, int index)
        {
            var cell = row.CreateCell(index);
            cell.CellStyle = CellStyleBold;
            return cell;
        }
    }
}
