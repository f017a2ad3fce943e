/*
 * Reads the first worksheet of an Excel workbook into a HardwareDocument or an OpeningsDocument,
 * using a layout loaded through Helper.GetExcelLayoutDocument. Both importers first copy labelled
 * header values into document properties by reflection and then walk the rows. The hardware
 * importer groups rows into sets bounded by start and end markers, while the openings importer
 * turns every non-header row into an Opening. SetValue is the shared per-cell mapper: it writes
 * one layout content entry into a property, a nested property or a string list, or invokes a named
 * method. Progress goes out through optional EventHandler callbacks, and an importer that fails
 * logs the exception and returns null.
 */
using Autodesk.Revit.UI;
using renrara.Revit.ObjectLite.Excel;
using renrara.Revit.ObjectLite.Hardware;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace renrara.Revit.ObjectLibrary
{
    /// <summary>
    /// Holds only static members and keeps no state between calls, so each import reloads its
    /// layout and workbook from disk.
    /// </summary>
    public class Import
    {
        /// <summary>
        /// Returns the workbook, or null with errorString holding the reason; the importers detect
        /// failure by testing that string, not by testing the return value.
        /// </summary>
        private static XSSFWorkbook LoadWorkbook(string file, out string errorString)
        {
            try
            {
                errorString = string.Empty;
                if (string.IsNullOrWhiteSpace(file))
                {
                    ObjectLite.RevitLogger.LogError("Import - LoadWorkbook - No Excel file selected");
                    errorString = "No Excel file selected";
                    return null;
                }

                if (!File.Exists(file))
                {
                    ObjectLite.RevitLogger.LogError($"Import - LoadWorkbook - File {file} does not exist or is not accessible.");
                    errorString = $"File {file} does not exist or is not accessible.";
                    return null;
                }

                // FileShare.ReadWrite lets the file be read while another process still has it
                // open for writing.
                using (Stream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {

                    return new XSSFWorkbook(stream);
                }
            }
            catch (Exception ex)
            {
                // A corrupt or non-xlsx file makes the XSSFWorkbook constructor throw, which is
                // reported here with the exception message as errorString.
                ObjectLite.RevitLogger.LogError(ex.Message);
                ObjectLite.RevitLogger.LogError(ex.StackTrace);
                ObjectLite.RevitLogger.LogError($"Loading Excel file failed.\n\nThe file\n\n'{file}'\n\nseems to be invalid");
                errorString = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Maps a cell to a boxed double, bool or string according to its CellType. A missing cell
        /// or any other type, including formula, blank and error cells, yields null, so formula
        /// results are not read; date cells come back as numbers.
        /// </summary>
        private static object ExtractCellValue(ICell cell)
        {
            object value = null;
            if (cell != null)
            {
                if (cell.CellType == CellType.Numeric)
                    value = cell.NumericCellValue;
                else if (cell.CellType == CellType.Boolean)
                    value = cell.BooleanCellValue;
                else if (cell.CellType == CellType.String)
                    value = cell.StringCellValue;
            }

            return value;
        }

        /// <summary>
        /// On failure returns null and sets errorMessage. numberHardwareSetsFound receives the set
        /// count and hardwareSetExtracted a running counter, each passed as the sender argument
        /// with null EventArgs.
        /// </summary>
        public static HardwareDocument ImportHardwareDocument(string filename, string fileLayout, out string errorMessage, EventHandler numberHardwareSetsFound = null, EventHandler hardwareSetExtracted = null)
        {
            errorMessage = string.Empty;
            try
            {
                HardwareDocument hardwareDocument = new HardwareDocument();
                hardwareDocument.ImportDate = DateTime.Now;

                //1 - Load Excel File Layout
                ObjectLite.RevitLogger.LogInfo($"Loading Excel File Layout from [{fileLayout}].");
                renraraExcel renraraExcelHardware = Helper.GetExcelLayoutDocument(fileLayout);

                //2 - Load Excel File To Import
                ObjectLite.RevitLogger.LogInfo($"Loading Excel document from [{filename}].");
                string error = string.Empty;
                XSSFWorkbook workbook = LoadWorkbook(filename, out error);

                if (!string.IsNullOrEmpty(error))
                {
                    errorMessage = error;
                    return null;
                }

                // Only the first worksheet is read.
                ISheet sheet = workbook.GetSheetAt(0);

                //Extract Header Information
                foreach (renraraHeader header in renraraExcelHardware.Headers)
                {
                    // For each layout header, scans rows until the cell at PositionHeaderText
                    // equals the label exactly, then takes the value from PositionHeaderValue on
                    // the same row. Numbers are compared through Convert.ToString, so 12.0 matches
                    // the label "12".
                    foreach (IRow row in sheet)
                    {
                        ICell cell = row.GetCell(header.PositionHeaderText);
                        object value = ExtractCellValue(cell);
                        if (value != null && Convert.ToString(value).Equals(header.Text))
                        {
                            value = ExtractCellValue(row.GetCell(header.PositionHeaderValue));
                            PropertyInfo prop = typeof(HardwareDocument).GetProperty(header.MapsToProperty);

                            // An unknown target property ends the search for this header without
                            // raising an error.
                            if (prop == null)
                                break;

                            // A nullable property is converted to its underlying type, since
                            // Convert.ChangeType cannot target Nullable<T>.
                            prop.SetValue(hardwareDocument, value == null ? null : Convert.ChangeType(value, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType));
                            break;
                        }
                    }
                }

                // The layout's IsStart entry names the label that opens a set and its IsEnd entry
                // the label that closes it; both are compared only against column 0.
                renraraContent start = renraraExcelHardware.Contents.Find(content => content.IsStart == true);
                renraraContent end = renraraExcelHardware.Contents.Find(content => content.IsEnd == true);
                List<ContentStartEnd> foundRows = new List<ContentStartEnd>();
                // A position of 0 means unset, so the checks below use > 0 and a marker on row
                // index 0 cannot open a set.
                ContentStartEnd found = new ContentStartEnd(0, 0);

                foreach (IRow row in sheet)
                {
                    ICell cellTest = row.GetCell(0);
                    if (cellTest != null)
                    {
                        object value = ExtractCellValue(cellTest);
                        string valueOfCell = String.Empty;
                        if (value != null)
                        {
                            valueOfCell = Convert.ToString(value);
                        }
                        // An exact match of the start label sets the start row; a cell that only
                        // contains it, such as "Set HW01" for the label "Set", also starts a set.
                        if (valueOfCell.Equals(start.ColumnHeader))
                        {
                            found.StartPosition = row.RowNum;
                        }
                        else if (valueOfCell.Contains(start.ColumnHeader))
                        {
                            // Closes a still-open set at the row above: with a set opened at row 5
                            // and no end row yet, a new marker at row 12 stores 5..11 and begins a
                            // new set at 12.
                            if (found.StartPosition > 0 && found.EndPosition == 0)
                            {
                                found.EndPosition = row.RowNum - 1;
                                foundRows.Add(found);
                                found = new ContentStartEnd(0, 0);

                            }

                            found.StartPosition = row.RowNum;
                        }
                        else if (valueOfCell.Equals(end.ColumnHeader) && found.StartPosition > 0)
                        {
                            found.EndPosition = row.RowNum;
                        }
                    }

                    // Once HasValues reports true, the pair is stored and a fresh one begun, so
                    // each pair is added only once.
                    if (found.HasValues())
                    {
                        foundRows.Add(found);
                        found = new ContentStartEnd(0, 0);
                    }
                }

                if (numberHardwareSetsFound != null)
                {
                    // The count is passed as the sender argument.
                    numberHardwareSetsFound(foundRows.Count, null);
                }

                int counter = 1;
                foreach (ContentStartEnd foundItem in foundRows)
                {
                    List<IRow> rows = new List<IRow>();
                    HardwareSet hardwareSet = new HardwareSet();
                    // Rescans the sheet from the top for every set and stops once past that set's
                    // end row.
                    foreach (IRow row in sheet)
                    {
                        if (row.RowNum == foundItem.StartPosition)
                        {
                            ICell cell = row.GetCell(0);
                            if (cell != null)
                            {
                                object value = ExtractCellValue(cell);
                                string valueOfCell = String.Empty;
                                if (value != null)
                                {
                                    valueOfCell = Convert.ToString(value);
                                }
                                // The set type is the start cell text with the start label removed
                                // and trimmed: "Set HW01" with the label "Set" gives "HW01".
                                hardwareSet.IronmongeryType = valueOfCell.Replace(start.ColumnHeader, "").Trim();
                            }
                        }
                        else if (row.RowNum == foundItem.EndPosition)
                        {
                            // The end row supplies set-level values through the IsEnd layout
                            // entry.
                            hardwareSet = SetValue<HardwareSet>(null, hardwareSet, end, row);
                        }

                        // Item rows run from the row after the start up to and including the end
                        // row.
                        if (row.RowNum > foundItem.StartPosition && row.RowNum <= foundItem.EndPosition)
                        {
                            rows.Add(row);
                        }

                        if (row.RowNum > foundItem.EndPosition)
                            break;
                    }

                    foreach (IRow row in rows)
                    {
                        Hardware hardware = new Hardware();
                        // Every content entry other than the start and end markers maps one cell
                        // onto the new Hardware.
                        foreach (renraraContent content in renraraExcelHardware.Contents)
                        {
                            if (!content.IsEnd && !content.IsStart)
                                hardware = SetValue<Hardware>(null, hardware, content, row);
                        }

                        // Rows without a Code, such as blank rows or an end row with no code cell,
                        // are dropped.
                        if (!string.IsNullOrEmpty(hardware.Code))
                            hardwareSet.DoorHardware.Add(hardware);
                    }

                    hardwareDocument.HardwareSets.Add(hardwareSet);
                    // counter is raised before the callback, so after the first set the value
                    // passed is 2.
                    counter++;
                    if (hardwareSetExtracted != null)
                        hardwareSetExtracted(counter, null);
                }

                return hardwareDocument;
            }
            catch (Exception ex)
            {
                ObjectLite.RevitLogger.LogError(ex.Message);
                ObjectLite.RevitLogger.LogError(ex.StackTrace);
                errorMessage = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Unlike the hardware import, a failure here returns null with no error text; the cause is
        /// only logged. numberRowsFound receives PhysicalNumberOfRows and rowProcessed a running
        /// counter, both passed as the sender argument.
        /// </summary>
        public static OpeningsDocument ImportOpeningsDocument(Autodesk.Revit.UI.UIDocument doc, string fileLayout, string filename, EventHandler numberRowsFound = null, EventHandler rowProcessed = null)
        {
            try
            {
                OpeningsDocument openingsDocument = new OpeningsDocument();

                //1 - Load Excel File Layout
                ObjectLite.RevitLogger.LogInfo($"Loading Excel File Layout from [{fileLayout}].");
                renraraExcel renraraExcelOpenings = Helper.GetExcelLayoutDocument(fileLayout);

                //2 - Load Excel File To Import
                ObjectLite.RevitLogger.LogInfo($"Loading Excel document from [{filename}].");
                string error = string.Empty;
                XSSFWorkbook workbook = LoadWorkbook(filename, out error);

                if (!string.IsNullOrEmpty(error))
                {
                    return null;
                }

                ISheet sheet = workbook.GetSheetAt(0);
                //3 - Process File
                foreach (renraraHeader header in renraraExcelOpenings.Headers)
                {
                    foreach (IRow row in sheet)
                    {
                        ICell cell = row.GetCell(header.PositionHeaderText);
                        object value = ExtractCellValue(cell);
                        if (value != null && Convert.ToString(value).Equals(header.Text))
                        {
                            value = ExtractCellValue(row.GetCell(header.PositionHeaderValue));
                            PropertyInfo prop = typeof(OpeningsDocument).GetProperty(header.MapsToProperty);

                            if (prop == null)
                                break;

                            prop.SetValue(openingsDocument, value == null ? null : Convert.ChangeType(value, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType));
                            break;
                        }
                    }
                }

                if (numberRowsFound != null)
                {
                    // PhysicalNumberOfRows counts only rows that exist in the file, so it can be
                    // lower than the last row index plus one.
                    numberRowsFound(sheet.PhysicalNumberOfRows, null);
                }

                int rowCounter = 1;
                foreach (IRow row in sheet)
                {
                    Opening opening = new Opening();
                    // Use this to skip rows that contain header information
                    bool isHeader = false;
                    // The header test reads ColumnIndex, while SetValue reads ValueIndex. A row is
                    // flagged when any entry's column holds that entry's ColumnHeader, compared
                    // case-insensitively; entries before the match may already have written into
                    // the discarded Opening.
                    foreach (renraraContent content in renraraExcelOpenings.Contents)
                    {
                        if (!isHeader)
                        {
                            ICell cellLine = row.GetCell(content.ColumnIndex);
                            // A missing cell at ColumnIndex skips that entry entirely, so SetValue
                            // is not called for it.
                            if (cellLine != null)
                            {
                                if (Convert.ToString(ExtractCellValue(cellLine)).Equals(content.ColumnHeader, StringComparison.OrdinalIgnoreCase))
                                {
                                    isHeader = true;//skip row, it's a header row!
                                }
                                else
                                {
                                    // The return value is not used, so the changes reach opening
                                    // only if Opening is a reference type.
                                    SetValue<Opening>(doc, opening, content, row);
                                }
                            }
                        }
                    }

                    // A row with no cell at any ColumnIndex is still added, as an empty Opening.
                    if (!isHeader)
                        openingsDocument.Openings.Add(opening);

                    rowCounter++;
                    if (rowProcessed != null)
                    {
                        rowProcessed(rowCounter, null);
                    }
                }
                // The count is taken after header rows have been excluded.
                openingsDocument.NumberOpenings = openingsDocument.Openings.Count;
                return openingsDocument;
            }
            catch (Exception ex)
            {
                ObjectLite.RevitLogger.LogError(ex.Message);
                ObjectLite.RevitLogger.LogError(ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Writes one layout entry's cell, read from ValueIndex, into obj and returns obj; for a
        /// value type T only the returned copy carries the change. An exception is logged, and obj
        /// is returned with whatever changes were made before it.
        /// </summary>
        public static T SetValue<T>(UIDocument doc, T obj, renraraContent content, IRow row)
        {
            try
            {
                PropertyInfo prop = typeof(T).GetProperty(content.MapsToProperty);
                object value = ExtractCellValue(row.GetCell(content.ValueIndex));

                //Short-circuit if value is null
                if (value == null)
                    return obj;

                // When SetMethodName is set, the public method of that name on T is called with
                // the document and the raw value. This happens in addition to the property
                // assignment below, not instead of it, and the method must take exactly two
                // parameters.
                if (!string.IsNullOrEmpty(content.SetMethodName))
                {
                    MethodInfo prop2 = typeof(T).GetMethod(content.SetMethodName);
                    if (prop2 != null)
                    {
                        prop2.Invoke(obj, new object[] { doc, value });
                    }
                }

                // A dotted name such as "Frame.Width" addresses a property of a property; only the
                // first two segments are used.
                if (prop == null && content.MapsToProperty.Contains("."))
                {
                    string[] name = content.MapsToProperty.Split('.');
                    PropertyInfo firstPass = typeof(T).GetProperty(name[0]);
                    bool hasChanged = false;
                    // A nested object that is null leaves obj unchanged, because the nested object
                    // is never created here.
                    if (firstPass != null && !Helper.IsSimple(firstPass.PropertyType))
                    {
                        // For a struct, GetValue returns a boxed copy, which is why the changed
                        // object is written back to obj.
                        object copiedObject = firstPass.GetValue(obj);
                        if (copiedObject != null)
                        {
                            PropertyInfo prop2 = copiedObject.GetType().GetProperty(name[1]);

                            if (prop2 != null)
                            {
                                prop2.SetValue(copiedObject, Convert.ChangeType(value, prop2.PropertyType));
                                hasChanged = true;
                            }

                            if (hasChanged)
                                firstPass.SetValue(obj, copiedObject);
                        }
                    }

                    return obj;
                }

                if (prop == null)
                    return obj;

                //Check if it should be a list -> Split it if yes
                string valueString = string.Empty;

                // List values are split on the SplitBy text, empty entries are removed and each
                // item is trimmed: "A; B;;C" with ";" gives A, B, C. With no SplitBy the list is
                // empty, and the property must accept a List<string>.
                if (content.IsList)
                {
                    if (value != null)
                    {
                        valueString = Convert.ToString(value);
                    }
                    List<string> temp = new List<string>();
                    List<string> values = new List<string>();

                    if (!string.IsNullOrEmpty(content.SplitBy))
                    {
                        temp = new List<string>(valueString.Split(new string[] { content.SplitBy }, StringSplitOptions.RemoveEmptyEntries));
                    }

                    foreach (string item in temp)
                    {
                        values.Add(item.Trim());
                    }

                    prop.SetValue(obj, values);
                }
                else if (value != null)
                {
                    valueString = Convert.ToString(value);
                    // Convert.ChangeType targets the property type directly; an incompatible value
                    // throws and ends in the catch below.
                    if (!string.IsNullOrEmpty(valueString))
                        prop.SetValue(obj, Convert.ChangeType(value, prop.PropertyType));
                }

                return obj;
            }
            catch (Exception ex)
            {
                ObjectLite.RevitLogger.LogError(ex.Message);
                ObjectLite.RevitLogger.LogError(ex.StackTrace);
                return obj;
            }
        }
    }
}
