/*
 * Reads every placed door in the active document into DoorData records sorted by Mark and shows
 * them in a DoorCrossSectionForm, or reports that none were found. For each door, width and height
 * come from the instance parameter and fall back to the type, and wall thickness and wall type
 * name are taken when the host is a Wall. DoorData holds lengths in feet and derives millimetre
 * values from them.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using renrara.Revit.Plugin.Forms;
using System;
using System.Collections.Generic;
using System.Linq;

namespace renrara.Revit.Plugin.Commands;

/// <summary>
/// Revit External Command — entry point vanuit het ribbon.
/// Doorzoekt alle deuren in het model en toont een tekenvenster.
/// </summary>
[Transaction(TransactionMode.ReadOnly)]
[Regeneration(RegenerationOption.Manual)]
public class DoorCrossSection : IExternalCommand
{
    public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
        var doc = commandData.Application.ActiveUIDocument.Document;

        try
        {
            var doors = CollectDoors(doc);

            // An empty project still returns Succeeded, and the form is not opened.
            if (doors.Count == 0)
            {
                TaskDialog.Show("Door Cross Section", "No doors were found in the current project.");
                return Result.Succeeded;
            }

            using var form = new DoorCrossSectionForm(doors);
            form.ShowDialog();
        }
        catch (Exception ex)
        {
            // The exception text is handed back to Revit through message alongside Failed.
            message = ex.Message;
            return Result.Failed;
        }

        return Result.Succeeded;
    }

    private static List<DoorData> CollectDoors(Document doc)
    {
        // WhereElementIsNotElementType drops door types, and OfClass(FamilyInstance) ensures every
        // element fits the Cast below.
        var collector = new FilteredElementCollector(doc)
            .OfCategory(BuiltInCategory.OST_Doors)
            .OfClass(typeof(FamilyInstance))
            .WhereElementIsNotElementType();

        var result = new List<DoorData>();

        foreach (FamilyInstance door in collector.Cast<FamilyInstance>())
        {
            var data = new DoorData
            {
                Mark       = door.get_Parameter(BuiltInParameter.ALL_MODEL_MARK)?.AsString() ?? string.Empty,
                FamilyName = door.Symbol?.FamilyName ?? "Unknown",
                TypeName   = door.Symbol?.Name       ?? "Unknown",
                LevelName  = doc.GetElement(door.LevelId)?.Name ?? "-"
            };

            // Breedte en hoogte: probeer instance, dan type
            var width  = door.get_Parameter(BuiltInParameter.DOOR_WIDTH)  ?? door.Symbol?.get_Parameter(BuiltInParameter.DOOR_WIDTH);
            var height = door.get_Parameter(BuiltInParameter.DOOR_HEIGHT) ?? door.Symbol?.get_Parameter(BuiltInParameter.DOOR_HEIGHT);

            // A parameter missing on both instance and type leaves the size at 0; the values are
            // in Revit's internal feet.
            data.WidthFt  = width?.AsDouble()  ?? 0;
            data.HeightFt = height?.AsDouble() ?? 0;

            // Wandgegevens
            if (door.Host is Wall wall)
            {
                // Wall.Width is the wall thickness in feet; doors hosted by anything other than a
                // Wall keep 0 and an empty WallTypeName.
                data.WallThicknessFt = wall.Width;
                data.WallTypeName    = wall.WallType?.Name ?? "-";
            }

            result.Add(data);
        }

        // Sorteer op Mark
        result.Sort((a, b) => string.Compare(a.Mark, b.Mark, StringComparison.OrdinalIgnoreCase));
        // The list is ordered by Mark ignoring case, so doors without a mark (empty string) come
        // first.
        return result;
    }
}

/// <summary>Datacontainer voor één deur.</summary>
public class DoorData
{
    public string Mark          { get; set; } = string.Empty;
    public string FamilyName    { get; set; } = string.Empty;
    public string TypeName      { get; set; } = string.Empty;
    public string LevelName     { get; set; } = string.Empty;
    public string WallTypeName  { get; set; } = string.Empty;
    /// <summary>
    /// Lengths in feet; 0 when no value was found.
    /// </summary>
    public double WidthFt       { get; set; }
    public double HeightFt      { get; set; }
    public double WallThicknessFt { get; set; }

    /// <summary>
    /// 304.8 is millimetres per foot, so a WidthFt of 3.0 gives 914.4 mm.
    /// </summary>
    public double WidthMm         => WidthFt  * 304.8;
    public double HeightMm        => HeightFt * 304.8;
    public double WallThicknessMm => WallThicknessFt * 304.8;
}
