using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;

namespace DoorPins;

/// <summary>
/// Exports floor plans as PDF sheets with a pin on every door they show, and builds
/// the door list that goes with them.
///
/// A plan already sitting on a sheet is exported with that sheet; a plan that isn't
/// gets a temporary sheet of its own, which is rolled back after the export.
///
/// The pins are placed from where each door sits on its sheet, measured against the
/// sheet's title block.
/// </summary>
public static class DoorPinPdfExporter
{
    /// <summary>
    /// 72 points per inch times 12 inches. A title block 2 ft wide gives a 1728 pt page.
    /// </summary>
    private const double PointsPerFoot = 864d;

    public static DoorPinExportResult Export(
        Document doc, IEnumerable<ViewPlan> plans, DoorPinExportSettings settings)
    {
        if (doc == null) throw new ArgumentNullException(nameof(doc));
        if (settings == null) throw new ArgumentNullException(nameof(settings));
        if (string.IsNullOrWhiteSpace(settings.OutputFolder))
            throw new ArgumentException("OutputFolder must be set.", nameof(settings));

        Directory.CreateDirectory(settings.OutputFolder);

        var result = new DoorPinExportResult();
        // pins grouped per output schedule, filled as sheets go by
        var pinRows = new List<(string DoorKey, DoorPinLocation Location)>();
        // Drops nulls and keeps one plan per Id, so a plan passed twice yields one set of pins.
        var allPlans = plans
            .Where(p => p != null)
            .GroupBy(p => p.Id)
            .Select(g => g.First())
            .ToList();

        // the viewport each plan already has, if any
        var viewportOfPlan = new FilteredElementCollector(doc).OfClass(typeof(Viewport)).Cast<Viewport>()
            .GroupBy(vp => vp.ViewId)
            .ToDictionary(g => g.Key, g => g.First());

        using var group = new TransactionGroup(doc, "Export door pin PDFs");
        try
        {
        group.Start();

        // temporary sheets live in the document only long enough to export their
        // plan; the transaction group rolls them away automatically afterwards
        var tempSheetIds = new HashSet<ElementId>();
        // plans without a sheet each get a temporary one
        var unsheeted = allPlans.Where(p => !viewportOfPlan.ContainsKey(p.Id)).ToList();
        if (unsheeted.Count > 0)
            PlaceOnTemporarySheets(doc, unsheeted, settings, viewportOfPlan, tempSheetIds, result);

        // Grouping by SheetId puts every plan on one sheet into a single PDF.
        foreach (var sheetGroup in allPlans
            .Where(p => viewportOfPlan.ContainsKey(p.Id))
            .Select(p => (Plan: p, Viewport: viewportOfPlan[p.Id]))
            .GroupBy(x => x.Viewport.SheetId))
        {
            var sheet = (ViewSheet)doc.GetElement(sheetGroup.Key);
            // A temporary sheet's number and name say nothing, so its file is named after the
            // plans on it.
            var names = tempSheetIds.Contains(sheet.Id)
                ? string.Join(", ", sheetGroup.Select(x => x.Plan.Name))
                : sheet.SheetNumber + " - " + sheet.Name;
            ExportSheet(doc, sheet, sheetGroup.ToList(), names, settings, result, pinRows);
        }
        }
        finally
        {
            // The group is never committed, so it is rolled back on success as well as failure,
            // and every temporary sheet goes with it. HasStarted covers a Start that threw.
            if (group.HasStarted() && !group.HasEnded()) group.RollBack();
        }

        // Runs after the rollback. The door list is built even if no sheet was exported.
        WriteDoorList(doc, settings, result, pinRows);
        return result;
    }

    /// <summary>
    /// Every door in the project (host and linked), plus the pinned copies - so the
    /// list and the drawing can never disagree about which doors exist.
    /// </summary>
    private static void WriteDoorList(
        Document doc, DoorPinExportSettings settings, DoorPinExportResult result,
        List<(string DoorKey, DoorPinLocation Location)> pinRows)
    {
        try
        {
            result.Locations.AddRange(DoorPinWorkbook.BuildRows(AllDoors(doc, settings), pinRows));
            // Rows go into result.Locations even when no workbook name is set; the file itself is
            // only written when one is.
            if (string.IsNullOrWhiteSpace(settings.ExcelFileName)) return;

            var path = Path.Combine(settings.OutputFolder, SafeFileName(settings.ExcelFileName));
            DoorPinWorkbook.Write(path, result.Locations, settings.Coordinates);
            result.ExcelFile = path;
        }
        catch (IOException ioe)
        {
            result.Warnings.Add("Couldn't write the door list, is it open in Excel? (" + ioe.Message + ")");
        }
        catch (Exception ex)
        {
            result.Warnings.Add("Couldn't make the door list: " + ex.Message);
        }
    }

    /// <summary>
    /// The floor plans to export, per building level: the first plan (largest crop
    /// first) that is on a sheet, or whose dependent views are on sheets, gives those;
    /// a level with nothing on a sheet gives its largest plan.
    /// </summary>
    public static List<ViewPlan> PickFloorPlansPerLevel(Document doc)
    {
        var placed = new HashSet<ElementId>(new FilteredElementCollector(doc)
            .OfClass(typeof(Viewport)).Cast<Viewport>()
            .Select(vp => vp.ViewId));

        var plans = new FilteredElementCollector(doc).OfClass(typeof(ViewPlan)).Cast<ViewPlan>()
            .Where(v => !v.IsTemplate && v.ViewType == ViewType.FloorPlan && v.GenLevel != null)
            .ToList();
        var byId = plans.ToDictionary(v => v.Id);

        var chosen = new List<ViewPlan>();
        // one level's plans, largest crop first, then by name
        foreach (var levelGroup in plans
            .Where(v => v.GetPrimaryViewId() == ElementId.InvalidElementId)
            .GroupBy(v => v.GenLevel!.Id))
        {
            var byArea = levelGroup.OrderByDescending(CropArea).ThenBy(v => v.Name).ToList();
            List<ViewPlan>? sheeted = null;
            foreach (var candidate in byArea)
            {
                // A plan on a sheet stands for itself. Otherwise, its dependent views stand in for
                // it, but only those on sheets that are also floor plans in byId.
                var sheets = placed.Contains(candidate.Id)
                    ? new List<ViewPlan> { candidate }
                    : candidate.GetDependentViewIds()
                        .Where(id => placed.Contains(id) && byId.ContainsKey(id))
                        .Select(id => byId[id])
                        .ToList();
                if (sheets.Count > 0) { sheeted = sheets; break; }
            }
            // Takes the first candidate with anything on a sheet, otherwise the largest crop.
            // levelGroup is never empty, so byArea[0] always exists.
            chosen.AddRange(sheeted ?? new List<ViewPlan> { byArea[0] });
        }
        // Levels from lowest to highest elevation, then by name.
        return chosen.OrderBy(v => v.GenLevel!.ProjectElevation).ThenBy(v => v.Name).ToList();
    }

    // ------------------------------------------------------------------
    // door key + schedule note

    /// <summary>The door's <c>Mark</c>, so what the drawing shows; the caller's word
    /// when there is none.</summary>
    public static string DefaultNoteText(Element door, string noMarkText)
    {
        var mark = door.get_Parameter(BuiltInParameter.ALL_MODEL_MARK)?.AsString();
        // A blank or whitespace-only mark falls back to noMarkText.
        return string.IsNullOrWhiteSpace(mark) ? noMarkText : mark!;
    }

    // ------------------------------------------------------------------
    // sheets

    private static void PlaceOnTemporarySheets(
        Document doc, List<ViewPlan> plans, DoorPinExportSettings settings,
        Dictionary<ElementId, Viewport> viewportOfPlan, HashSet<ElementId> tempSheetIds,
        DoorPinExportResult result)
    {
        var titleBlockId = settings.TempSheetTitleBlockTypeId;
        // InvalidElementId means no type was chosen, so the first title block type in the project
        // is used.
        if (titleBlockId == ElementId.InvalidElementId)
            titleBlockId = new FilteredElementCollector(doc)
                .OfCategory(BuiltInCategory.OST_TitleBlocks)
                .WhereElementIsElementType()
                .FirstElementId();

        if (titleBlockId == ElementId.InvalidElementId)
        {
            foreach (var p in plans)
                result.Warnings.Add("\"" + p.Name + "\" isn't on a sheet and the project has no title block for a temporary one - skipped.");
            return;
        }

        using var tx = new Transaction(doc, "Temporary door pin sheets");
        tx.Start();
        foreach (var p in plans)
        {
            try
            {
                var sheet = ViewSheet.Create(doc, titleBlockId);
                // Regenerates before the new title block's extents are read. If they still come
                // back empty, the viewport is centred on the sheet origin.
                doc.Regenerate();
                var centre = TitleBlockExtents(doc, sheet)?.Centre ?? XYZ.Zero;
                // Recording the new viewport is what makes Export's sheet loop pick the plan up. A
                // plan whose placement failed stays out of the map and is not exported.
                viewportOfPlan[p.Id] = Viewport.Create(doc, sheet.Id, p.Id, centre);
                tempSheetIds.Add(sheet.Id);
            }
            catch (Exception ex)
            {
                result.Warnings.Add("\"" + p.Name + "\" couldn't be placed on a temporary sheet: " + ex.Message);
            }
        }
        // Committed inside the group, so the group's rollback still removes these sheets.
        tx.Commit();
    }

    private static void ExportSheet(
        Document doc, ViewSheet sheet, List<(ViewPlan Plan, Viewport Viewport)> items,
        string fileStem, DoorPinExportSettings settings, DoorPinExportResult result,
        List<(string DoorKey, DoorPinLocation Location)> pinRows)
    {
        var extents = TitleBlockExtents(doc, sheet);
        if (extents == null)
        {
            result.Warnings.Add("Sheet " + sheet.SheetNumber + " has no title block, so its page size is unknown - skipped.");
            return;
        }

        var pending = new List<PendingPin>();
        // Keys use U and V rounded to four decimals; different texts at the same spot are both
        // kept.
        var seen = new HashSet<string>();
        foreach (var item in items)
        {
            try
            {
                // the same pin at the same spot is only placed once per sheet
                foreach (var pin in CollectPins(doc, item.Plan, item.Viewport, extents, settings))
                    if (seen.Add(pin.Pin.Text + "|" + pin.Pin.U.ToString("F4") + "|" + pin.Pin.V.ToString("F4")))
                        pending.Add(pin);
            }
            catch (Exception ex)
            {
                result.Warnings.Add("\"" + item.Plan.Name + "\": doors couldn't be placed on sheet " + sheet.SheetNumber + " (" + ex.Message + ").");
            }
        }

        // A fresh folder per sheet, so the only PDF found there is this export's output.
        var folder = Path.Combine(Path.GetTempPath(), "DoorPins_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        try
        {
            var opts = new PDFExportOptions
            {
                Combine = true,
                FileName = "sheet",
                PaperFormat = ExportPaperFormat.Default, // the title block size
                HideCropBoundaries = true,
                HideScopeBoxes = true,
                HideReferencePlane = true,
                HideUnreferencedViewTags = true,
                StopOnError = true,
            };
            // With StopOnError set, a failing export throws and lands in the general catch.
            doc.Export(folder, (IList<ElementId>)new List<ElementId> { sheet.Id }, opts);

            var produced = Directory.GetFiles(folder, "*.pdf").FirstOrDefault();
            if (produced == null)
            {
                result.Warnings.Add("Revit didn't produce a PDF for sheet " + sheet.SheetNumber + ".");
                return;
            }

            var output = Path.Combine(settings.OutputFolder, SafeFileName(fileStem) + ".pdf");
            var page = PdfPinComponent.AnnotateFile(
                produced, output, pending.Select(p => p.Pin), settings.PinStyle);

            // the pins were placed against the title block; if the PDF page came
            // out a different size they'd be in the wrong place, say so loudly
            var pageW = extents.Width * PointsPerFoot;
            var pageH = extents.Height * PointsPerFoot;
            // The tolerance is 1% per side. For a 1728 pt wide title block, a page width between
            // 1710.72 and 1745.28 pt passes.
            if (Math.Abs(page.Width - pageW) > 0.01 * pageW || Math.Abs(page.Height - pageH) > 0.01 * pageH)
                result.Warnings.Add(
                    $"Sheet {sheet.SheetNumber}: the PDF page ({Mm(page.Width)} x {Mm(page.Height)} mm) doesn't match " +
                    $"the title block ({Mm(pageW)} x {Mm(pageH)} mm) - check the pins on this sheet.");

            // one row per pin placed on the page
            var file = Path.GetFileName(output);
            foreach (var placed in page.Pins)
            {
                // placed.Index points back into pending, so pending must stay in the order it was
                // handed to AnnotateFile. Reordering or filtering it in between would attach
                // schedule rows to the wrong doors.
                var p = pending[placed.Index];
                pinRows.Add((p.DoorKey, DoorPinWorkbook.ForPin(p.Mark, file, placed, settings.Coordinates)));
            }

            result.Files.Add(output);
            result.PinCount += pending.Count;
        }
        catch (IOException ioe)
        {
            // almost always the last run's PDF still open in a viewer
            result.Warnings.Add($"Sheet {sheet.SheetNumber}: couldn't write the PDF, is it open in a viewer? ({ioe.Message})");
        }
        catch (Exception ex)
        {
            result.Warnings.Add("Sheet " + sheet.SheetNumber + ": " + ex.Message);
        }
        finally
        {
            // A cleanup failure is ignored, so it never hides the sheet's own result.
            try { Directory.Delete(folder, true); } catch { }
        }
    }

    /// <summary>The title block's extents in sheet (feet) coordinates - the page
    /// size Revit exports at full scale, and the origin the pins are measured
    /// from.</summary>
    private static SheetExtents? TitleBlockExtents(Document doc, ViewSheet sheet)
    {
        var minX = double.MaxValue;
        var minY = double.MaxValue;
        var maxX = double.MinValue;
        var maxY = double.MinValue;

        foreach (var e in new FilteredElementCollector(doc, sheet.Id)
            .OfCategory(BuiltInCategory.OST_TitleBlocks).WhereElementIsNotElementType())
        {
            var box = e.get_BoundingBox(sheet);
            if (box == null) continue;
            minX = Math.Min(minX, box.Min.X);
            minY = Math.Min(minY, box.Min.Y);
            maxX = Math.Max(maxX, box.Max.X);
            maxY = Math.Max(maxY, box.Max.Y);
        }

        // Also true when no title block gave a box, since the starting MaxValue/MinValue never
        // crossed. It also rejects zero width or height, which keeps the u/v division finite.
        if (minX >= maxX || minY >= maxY) return null;
        return new SheetExtents(minX, minY, maxX, maxY);
    }

    // ------------------------------------------------------------------
    // pins

    private sealed class PendingPin
    {
        public PendingPin(DoorPin pin, string mark, string doorKey)
        {
            Pin = pin;
            Mark = mark;
            DoorKey = doorKey;
        }
        public DoorPin Pin { get; }
        public string Mark { get; }
        public string DoorKey { get; }
    }

    private sealed class CropRegion
    {
        public CropRegion(Transform modelToProjection, List<(double X, double Y)>? polygon)
        {
            ModelToProjection = modelToProjection;
            Polygon = polygon;
        }
        public Transform ModelToProjection { get; }
        /// <summary>Boundary in the plan's own view coordinates; <c>null</c> when the
        /// region has no boundary, which makes the region match everything.</summary>
        public List<(double X, double Y)>? Polygon { get; }
    }

    private sealed class SheetExtents
    {
        public SheetExtents(double minX, double minY, double maxX, double maxY)
        {
            MinX = minX; MinY = minY; MaxX = maxX; MaxY = maxY;
        }
        public double MinX { get; }
        public double MinY { get; }
        public double MaxX { get; }
        public double MaxY { get; }
        public double Width => MaxX - MinX;
        public double Height => MaxY - MinY;
        public XYZ Centre => new XYZ((MinX + MaxX) / 2.0, (MinY + MaxY) / 2.0, 0);
    }

    private static IEnumerable<PendingPin> CollectPins(
        Document doc, ViewPlan plan, Viewport viewport, SheetExtents extents,
        DoorPinExportSettings settings)
    {
        // the plan's own map onto its sheet - the same piece Revit uses to draw it
        var toSheet = viewport.GetProjectionToSheetTransform();
        var viewportBox = viewport.GetBoxOutline();
        var right = plan.RightDirection;
        var up = plan.UpDirection;

        // a split plan has several pieces, each with its own map; a door belongs
        // to the first piece its location falls in
        var regions = plan.GetModelToProjectionTransforms()
            .Select(r => new CropRegion(r.GetModelToProjectionTransform(), ToPolygon(r.GetBoundary(), right, up)))
            .ToList();

        foreach (var (door, toPlan, linkPrefix) in DoorsVisibleIn(doc, plan, settings))
        {
            var point = DoorPoint(door);
            if (point == null) continue;

            // For a linked door, toPlan is the link's total transform, so planPoint is in host
            // coordinates. AllDoors applies the same transform, and that is what lets a pin's
            // DoorKey match its row in the full list.
            var planPoint = toPlan.OfPoint(point);
            // The region test runs in view coordinates (right/up), the same axes ToPolygon
            // flattened the boundaries onto. A door in no region is dropped.
            var region = RegionContaining(regions, planPoint, right, up);
            if (region == null) continue;

            var projectionPoint = region.OfPoint(planPoint);
            var onSheet = toSheet.OfPoint(projectionPoint);

            // only what falls inside the viewport belongs on this sheet
            if (!Contains(viewportBox, onSheet)) continue;

            // u and v are fractions of the title block, with the origin at its lower-left.
            // Example: MinX 0.5 ft, Width 2 ft and a door at X 1.5 ft give u = 0.5.
            var u = (onSheet.X - extents.MinX) / extents.Width;
            var v = (onSheet.Y - extents.MinY) / extents.Height;
            // Points exactly on the title block's edge are kept.
            if (u < 0 || u > 1 || v < 0 || v > 1) continue; // outside the title block

            // the schedule row carries the door's mark; the pin carries the
            // per-door override's text when there is an override
            var mark = DefaultNoteText(door, settings.NoMarkText);
            var text = settings.NoteText != null ? settings.NoteText(door) : mark;

            // one key, so a door's schedule row can be matched (and counted) against
            // the copies of it carrying the same label
            yield return new PendingPin(new DoorPin(text, u, v, linkPrefix + door.UniqueId), mark, DoorKey(mark, planPoint));
        }
    }

    /// <summary>
    /// A door's row key: its mark plus its location in <b>host coordinates</b>, to
    /// three decimals - so a pinned door matches its row in the full door list.
    /// </summary>
    private static string DoorKey(string mark, XYZ hostPoint) =>
        string.Format(CultureInfo.InvariantCulture, "{0}|{1:F3}|{2:F3}|{3:F3}",
            mark, hostPoint.X, hostPoint.Y, hostPoint.Z);

    /// <summary>
    /// Every door in the project: the host's own and, when asked for, those inside its
    /// linked models, each as its row key and its mark. Nested subcomponent families
    /// are left out; only the door itself fills a row. Nothing here depends on any
    /// view, so this is the list whether or not that door appears on a sheet.
    /// </summary>
    private static IEnumerable<(string DoorKey, string Mark)> AllDoors(
        Document doc, DoorPinExportSettings settings)
    {
        var docs = new List<(Document Doc, Transform ToHost)> { (doc, Transform.Identity) };
        if (settings.IncludeLinkedDoors)
        {
            foreach (var link in new FilteredElementCollector(doc)
                .OfClass(typeof(RevitLinkInstance)).Cast<RevitLinkInstance>())
            {
                var linked = link.GetLinkDocument();
                if (linked != null) docs.Add((linked, link.GetTotalTransform()));
            }
        }

        foreach (var (d, toHost) in docs)
        {
            foreach (var door in new FilteredElementCollector(d)
                .OfCategory(BuiltInCategory.OST_Doors).WhereElementIsNotElementType())
            {
                if (IsNestedComponent(door)) continue;
                var point = DoorPoint(door);
                if (point == null) continue;
                var mark = DefaultNoteText(door, settings.NoMarkText);
                // Example: mark "D1" at host point (10, 2.5, 0) gives "D1|10.000|2.500|0.000". Two
                // doors with the same mark at the same point, after rounding, share one key.
                yield return (DoorKey(mark, toHost.OfPoint(point)), mark);
            }
        }
    }

    /// <summary>
    /// The doors that appear in a plan's pin set - the host's own plus those in its
    /// linked models, unless told otherwise - each with the transform that takes it
    /// into the host's model coordinates (identity for the host's own).
    /// </summary>
    private static IEnumerable<(Element Door, Transform ToHost, string LinkPrefix)> DoorsVisibleIn(
        Document doc, ViewPlan plan, DoorPinExportSettings settings)
    {
        // the plan's level, to leave out host doors on another level when asked to
        var planLevelId = plan.GenLevel?.Id ?? ElementId.InvalidElementId;

        foreach (var door in new FilteredElementCollector(doc, plan.Id)
            .OfCategory(BuiltInCategory.OST_Doors).WhereElementIsNotElementType())
        {
            if (IsNestedComponent(door)) continue;
            // a door or plan without a level is kept, there's nothing to compare
            if (settings.OnlyDoorsOnPlanLevel && door.LevelId != ElementId.InvalidElementId
                && planLevelId != ElementId.InvalidElementId && door.LevelId != planLevelId)
                continue;
            yield return (door, Transform.Identity, "");
        }

        if (!settings.IncludeLinkedDoors) yield break;

        foreach (var link in new FilteredElementCollector(doc)
            .OfClass(typeof(RevitLinkInstance)).Cast<RevitLinkInstance>())
        {
            // A link without a loaded document contributes no doors.
            if (link.GetLinkDocument() == null) continue;

            // only the linked doors this plan shows
            IList<Element> linked;
            try
            {
                linked = new FilteredElementCollector(doc, plan.Id, link.Id)
                    .OfCategory(BuiltInCategory.OST_Doors).WhereElementIsNotElementType()
                    .ToElements();
            }
            catch (Exception)
            {
                // a link that can't be filtered in this view contributes no doors
                continue;
            }

            var toHost = link.GetTotalTransform();
            foreach (var door in linked)
            {
                if (IsNestedComponent(door)) continue;
                // Copies of one link share element UniqueIds, so the link instance's UniqueId
                // keeps their pin ids apart. Host doors use an empty prefix.
                yield return (door, toHost, link.UniqueId + "/");
            }
        }
    }

    private static bool IsNestedComponent(Element e)
    {
        // Doors nested inside another family instance are skipped, so each door fills only one
        // row.
        var fi = e as FamilyInstance;
        return fi != null && fi.SuperComponent != null;
    }

    private static XYZ? DoorPoint(Element door)
    {
        // A door without a point location uses its bounding-box centre. One with no box gives null
        // and is skipped by every caller.
        if (door.Location is LocationPoint lp) return lp.Point;
        var bb = door.get_BoundingBox(null);
        return bb == null ? null : (bb.Min + bb.Max) / 2.0;
    }

    private static Transform? RegionContaining(
        List<CropRegion> regions, XYZ point, XYZ right, XYZ up)
    {
        var x = point.DotProduct(right);
        var y = point.DotProduct(up);

        // The first region containing the point wins, so region order decides doors near a split.
        foreach (var region in regions)
            if (region.Polygon == null || PointInPolygon(region.Polygon, x, y))
                return region.ModelToProjection;
        return null;
    }

    /// <summary>Flattens a plan region's boundary loops to a polygon in the plan's
    /// own view coordinates - what matters for picking a region apart is which one
    /// a door's location falls in, not where it's drawn on the sheet.</summary>
    private static List<(double X, double Y)>? ToPolygon(
        CurveLoop? boundary, XYZ right, XYZ up)
    {
        if (boundary == null) return null;
        var polygon = new List<(double X, double Y)>();
        foreach (var curve in boundary)
        {
            var points = curve.Tessellate();
            // Stops one short because each tessellated curve's last point is the next curve's
            // first; keeping it would duplicate every corner.
            for (var i = 0; i < points.Count - 1; i++)
                polygon.Add((points[i].DotProduct(right), points[i].DotProduct(up)));
        }
        return polygon;
    }

    private static bool PointInPolygon(List<(double X, double Y)> polygon, double x, double y)
    {
        var inside = false;
        // Even-odd ray casting: each edge crossed to the right of the point flips inside. The
        // first pass pairs the last vertex with the first, so the polygon needs no closing point.
        // The straddle test guarantees yi != yj, so the division never hits zero.
        for (int i = 0, j = polygon.Count - 1; i < polygon.Count; j = i++)
        {
            var (xi, yi) = polygon[i];
            var (xj, yj) = polygon[j];
            if ((yi > y) != (yj > y) && x < (xj - xi) * (y - yi) / (yj - yi) + xi)
                inside = !inside;
        }
        return inside;
    }

    private static bool Contains(Outline box, XYZ p) =>
        p.X >= box.MinimumPoint.X - SheetTolerance && p.X <= box.MaximumPoint.X + SheetTolerance &&
        p.Y >= box.MinimumPoint.Y - SheetTolerance && p.Y <= box.MaximumPoint.Y + SheetTolerance;

    private static double CropArea(View view)
    {
        // a plan with no crop counts as the smallest
        if (!view.CropBoxActive) return 0;
        // Example: a crop 100 ft by 60 ft scores 6000.
        var c = view.CropBox;
        return (c.Max.X - c.Min.X) * (c.Max.Y - c.Min.Y);
    }

    /// <summary>
    /// Lets a door lying on the viewport's edge count as inside.
    /// </summary>
    private const double SheetTolerance = 0.005208333333333333; // 1/16" in feet

    /// <summary>
    /// Example: 864 pt is 864 / 72 × 25.4 = 304.8 mm, printed as "305".
    /// </summary>
    private static string Mm(double points) => (points / 72.0 * 25.4).ToString("F0");

    private static string SafeFileName(string name)
    {
        foreach (var c in Path.GetInvalidFileNameChars())
            name = name.Replace(c, '_');
        return name.Trim();
    }
}
