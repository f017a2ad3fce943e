/*
 * Builds a door legend sheet in one pass. It gathers door types, keeps one per distinct Type Mark,
 * and clones the first Legend view that holds a legend component into one row per mark, each with
 * a symbol and a text label. A non-itemized door schedule sorted by Type Mark is made alongside,
 * and both go on a new sheet that uses the first title block by name. Execute runs the checks and
 * owns the single transaction, and the static helpers rely on that transaction already being open.
 * A missing door type, Type Mark, legend view or title block ends the command early.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using View = Autodesk.Revit.DB.View;

#endregion Using Directives

namespace renrara.Revit.Plugin.Commands
{

    /// <summary>
    /// Manual mode means the command must open its own transaction, which Execute does before any
    /// helper edits the model.
    /// </summary>
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    [Autodesk.Revit.Attributes.Journaling(Autodesk.Revit.Attributes.JournalingMode.UsingCommandData)]
    public class CreateDoorLegendSheet : Autodesk.Revit.UI.IExternalCommand
    {
        // ── Config ───────────────────────────────────────────────────────────────
        private const int LEGEND_SCALE = 50;

        // View Direction = Elevation, Detail Level = Fine
        private const int VIEW_DIR_ELEV = 1;
        /// <summary>
        /// Both values are written as raw integers to every row's View Direction and Detail Level
        /// parameters through SetIntParam.
        /// </summary>
        private const int DETAIL_LEVEL_FINE = 2;

        // Model-space layout constants (internal feet)
        private const double ROW_HEIGHT = 10.0;
        /// <summary>
        /// Rows stack downward from -VIEW_MARGIN in ROW_HEIGHT steps. Each label starts SYMBOL_COL
        /// + LABEL_GAP right of its row origin, e.g. 2 + 4 + 2 = 8 feet in X.
        /// </summary>
        private const double SYMBOL_COL = 4.0;
        private const double LABEL_GAP = 2.0;
        private const double VIEW_MARGIN = 2.0;

        // Estimated label column width (internal feet)
        private const double LABEL_COL_EST = 15.0;

        // Sheet margins for the schedule
        private const double SCHED_INSET_X = 1.0 / 6.0;
        /// <summary>
        /// Offsets from the title block area's top-left corner, in sheet feet, for the schedule's
        /// insertion point.
        /// </summary>
        private const double SCHED_INSET_Y = 1.0 / 6.0;

        public  Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            var uiDoc = commandData.Application.ActiveUIDocument;
            var doc = uiDoc.Document;

            try
            {
                // ── 1. Collect door symbols (families) ───────────────────────────
                var doorSymbols = new FilteredElementCollector(doc)
                    .OfClass(typeof(FamilySymbol))
                    .OfCategory(BuiltInCategory.OST_Doors)
                    .Cast<FamilySymbol>()
                    .ToList();

                // The collector returns door types, not placed instances, so loaded but unplaced
                // door families still pass this check.
                if (!doorSymbols.Any())
                {
                    Autodesk.Revit.UI.TaskDialog.Show("Door Legend", "No door families are loaded in this project.");
                    return Result.Cancelled;
                }

                // ── 2. Unique Type Mark entries (one representative per Type Mark) ──
                var seenTM = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                var doorsByTM = new List<(string TypeMark, FamilySymbol Sym)>();

                // Ordering by raw Type Mark and then type name decides which type represents a
                // mark, because the first one reached wins. Types with no Type Mark get a fixed
                // sort key here but are dropped below anyway.
                foreach (var sym in doorSymbols
                    .OrderBy(s => s.LookupParameter("Type Mark")?.AsString() ?? "\xff")
                    .ThenBy(s => s.Name))
                {
                    string tm = sym.LookupParameter("Type Mark")?.AsString()?.Trim() ?? string.Empty;
                    // Marks are trimmed and compared ignoring case, so "D1" and " d1 " count as
                    // one entry, and blank or missing marks are skipped. HashSet.Add returns false
                    // on a repeat, which keeps the first symbol.
                    if (!string.IsNullOrEmpty(tm) && seenTM.Add(tm))
                        doorsByTM.Add((tm, sym));
                }

                if (!doorsByTM.Any())
                {
                    Autodesk.Revit.UI.TaskDialog.Show("Door Legend",
                        "No door types have a Type Mark value assigned.\n\n" +
                        "Set a Type Mark on each door type and re-run.");
                    return Result.Cancelled;
                }

                // ── 3. Find legend template ───────────────────────────────────────
                var legendTemplate = FindLegendTemplate(doc);

                // Every component row is cloned from an existing one, so without such a view the
                // user is asked to set one up and the command stops before any transaction starts.
                if (legendTemplate == null)
                {
                    Autodesk.Revit.UI.TaskDialog.Show("Door Legend – Setup Required",
                        "No Legend view containing a door legend component was found.\n\n" +
                        "Complete this one-time setup, then run again:\n\n" +
                        "  1.  View → New → Legend   (create any Legend view)\n" +
                        "  2.  Annotate → Component → Legend Component\n" +
                        "  3.  Set Category = Doors and place any door type\n\n" +
                        "The command clones and retargets that component\n" +
                        "automatically for every unique Type Mark.");
                    return Result.Cancelled;
                }

                // ── 4. Build everything in one transaction ────────────────────────
                using var tx = new Transaction(doc, "Create Door Legend Sheet");
                // Everything up to Commit runs in this transaction. The using declaration disposes
                // it when Execute exits, including through the catch below.
                tx.Start();

                // Title block
                var tbType = new FilteredElementCollector(doc)
                    .OfClass(typeof(FamilySymbol))
                    .OfCategory(BuiltInCategory.OST_TitleBlocks)
                    .Cast<FamilySymbol>()
                    .OrderBy(t => t.Name)
                    .FirstOrDefault();

                // Rolled back explicitly so no partial sheet remains, and the message text is
                // returned with the Failed result.
                if (tbType == null)
                {
                    message = "No title block family is loaded in this project.";
                    tx.RollBack();
                    return Result.Failed;
                }

                // A title block type must be active before a sheet can be created from it.
                if (!tbType.IsActive) tbType.Activate();

                var sheet = ViewSheet.Create(doc, tbType.Id);
                sheet.Name        = "Door Legend";
                // If DL-01 is taken, the sheet becomes DL-01-2, then DL-01-3, and so on.
                sheet.SheetNumber = UniqueSheetNumber(doc, "DL-01");

                // The legend view and schedule are built before PlaceOnSheet needs them, and all
                // three steps share the open transaction.
                var legendView = BuildLegendView(doc, legendTemplate,doorsByTM);

                var schedule = CreateDoorSchedule(doc);
                PlaceOnSheet(doc, sheet, legendView, schedule);

                tx.Commit();

                // Set after Commit because Revit does not allow changing the active view while a
                // transaction is open.
                uiDoc.ActiveView = sheet;
                Autodesk.Revit.UI.TaskDialog.Show("Door Legend – Complete",
                    $"Sheet:  {sheet.SheetNumber} – {sheet.Name}\n" +
                    $"Unique TypeMark entries:  {doorsByTM.Count}");
                return Result.Succeeded;
            }
            catch (Exception ex)
            {
                // Any exception becomes the failure message, e.g. "InvalidOperationException: …"
                // from BuildLegendView when the clone has no component.
                message = ex.GetType().Name + ": " + ex.Message;
                return Result.Failed;
            }
        }

        // ── Legend view ───────────────────────────────────────────────────────

        private static View FindLegendTemplate(Document doc)
        {
            // Only legend views that are not templates count, sorted by name, so the
            // alphabetically first qualifying view is the one cloned.
            var legendViews = new FilteredElementCollector(doc)
                .OfClass(typeof(View))
                .Cast<View>()
                .Where(v => v.ViewType == ViewType.Legend && !v.IsTemplate)
                .OrderBy(v => v.Name)
                .ToList();

            foreach (var lv in legendViews)
            {
                var comps = new FilteredElementCollector(doc, lv.Id)
                    .WhereElementIsNotElementType()
                    .ToElements();

                // Any non-type element carrying the Legend Component parameter qualifies, whatever
                // its category. Null means no view had one.
                bool hasLegendComp = comps.Any(e => e.GetParameter(ParameterTypeId.LegendComponent) != null);
                if (hasLegendComp) return lv;
            }
            return null;
        }

        /// <summary>
        /// Clones a designer-authored Legend template that contains one
        /// Legend Component inset, strips the extras, then relocates,
        /// retargets, configures and labels each door row.
        /// </summary>
        private static View BuildLegendView(
            Document doc,
            View template,
            List<(string TypeMark, FamilySymbol Sym)> doorsByTM)
        {
            // ── Duplicate ─────────────────────────────────────────────────────
            var lv = (View)doc.GetElement(template.Duplicate(ViewDuplicateOption.WithDetailing));
            // The unique name gives e.g. "Door Legend 2" when "Door Legend" exists, and the scale
            // is set to 1:50 whatever the template used.
            lv.Name  = UniqueName(doc, "Door Legend");
            lv.Scale = LEGEND_SCALE;

            // ── Collect the one legend component in the duplicated view ───────
            var legendComps = new FilteredElementCollector(doc, lv.Id)
                .WhereElementIsNotElementType()
                .ToElements()
                .Where(e => e.GetParameter(ParameterTypeId.LegendComponent) != null)
                .ToList();

            // Thrown into Execute's catch, which turns it into the command's failure message.
            if (!legendComps.Any())
                throw new InvalidOperationException(
                    "The duplicated Legend view contains no legend component. " +
                    "Ensure the template view has at least one door legend component.");

            // Use the first as the master component for row 1
            var masterComp = legendComps.First();

            // ── Remove any extra components beyond the first ───────────────────
            foreach (var extra in legendComps.Skip(1))
                try { doc.Delete(extra.Id); } catch { }

            // ── Remove text notes from the duplicated view ────────────────────
            foreach (var idT in new FilteredElementCollector(doc, lv.Id)
                .WhereElementIsNotElementType().OfClass(typeof(TextNote)).ToElementIds().ToList())
                try { doc.Delete(idT); } catch { }

            // The first text note type by name styles every label. When the project has none, rows
            // still get components but no labels.
            var tnt = new FilteredElementCollector(doc)
                .OfClass(typeof(TextNoteType))
                .Cast<TextNoteType>()
                .OrderBy(t => t.Name)
                .FirstOrDefault();

            // ── Row 1: position master at the view margin, first row Y ────────
            var row1Target = new XYZ(VIEW_MARGIN, -VIEW_MARGIN, 0);
            // The master must sit at row1Target before copying, because each copy's offset is
            // computed from row1Target rather than from the master's actual location.
            MoveLegendComponent(doc, masterComp, row1Target);
            // Row 1 is retargeted before copying, so copies start with this type and are then
            // retargeted themselves.
            SetComponentType(masterComp, doorsByTM[0].Sym);
            SetIntParam(masterComp, ParameterTypeId.LegendComponentView, "View Direction", VIEW_DIR_ELEV);
            SetIntParam(masterComp, ParameterTypeId.LegendComponentDetailLevel, "Detail Level", DETAIL_LEVEL_FINE);
            if (tnt != null) AddLabel(doc, lv, row1Target, doorsByTM[0], tnt);

            // ── Rows 2..N: copy master, retarget, move, label ─────────────────
            for (int i = 1; i < doorsByTM.Count; i++)
            {
                // For row i, X stays at the margin and Y drops by ROW_HEIGHT per row. For example,
                // i = 2 gives Y = -(20 + 2) = -22 and delta (0, -20, 0).
                var target = new XYZ(VIEW_MARGIN, -(i * ROW_HEIGHT + VIEW_MARGIN), 0);
                var delta  = target - row1Target;

                var copiedIds = ElementTransformUtils.CopyElements(
                    doc,
                    new List<ElementId> { masterComp.Id },
                    delta);

                // The copied component is found by its Legend Component parameter. If none comes
                // back, that row keeps the master's type, parameters and no label.
                var comp = copiedIds
                    .Select(id => doc.GetElement(id))
                    .FirstOrDefault(e => e?.GetParameter(ParameterTypeId.LegendComponent) != null);

                if (comp != null)
                {
                    SetComponentType(comp, doorsByTM[i].Sym);
                    SetIntParam(comp, ParameterTypeId.LegendComponentView,        "View Direction", VIEW_DIR_ELEV);
                    SetIntParam(comp, ParameterTypeId.LegendComponentDetailLevel, "Detail Level",   DETAIL_LEVEL_FINE);
                    if (tnt != null) AddLabel(doc, lv, target, doorsByTM[i], tnt);
                }
            }

            // ── Crop box ──────────────────────────────────────────────────────
            if (lv.CropBoxActive)
            {
                // The crop size comes from the row count and the estimated label width. For
                // example, 3 rows give height 2 + 30 + 2 = 34 and width 2 + 4 + 2 + 15 + 2 = 25,
                // so the crop spans X -2..25 and Y -34..2. Views with cropping off are left
                // unchanged.
                double viewHeight = VIEW_MARGIN + doorsByTM.Count * ROW_HEIGHT + VIEW_MARGIN;
                double viewWidth  = VIEW_MARGIN + SYMBOL_COL + LABEL_GAP + LABEL_COL_EST + VIEW_MARGIN;

                var bbox  = lv.CropBox;
                bbox.Min = new XYZ(-VIEW_MARGIN,  -viewHeight, -1);
                bbox.Max = new XYZ( viewWidth,     VIEW_MARGIN,  1);
                lv.CropBox = bbox;
            }

            return lv;
        }

        /// <summary>
        /// Retargets a Legend Component to the specified door family type.
        /// </summary>
        private static void SetComponentType(Element comp, FamilySymbol sym)
        {
            // The symbol is activated inside the caller's transaction before the component is
            // pointed at it.
            if (!sym.IsActive) sym.Activate();
            // The built-in parameter is tried first and the display name second. If neither
            // exists, the call does nothing.
            var p = comp.GetParameter(ParameterTypeId.LegendComponent)
                    ?? comp.LookupParameter("Component Type");
            p?.Set(sym.Id);
        }

        /// <summary>
        /// Uses the same lookup order as SetComponentType, ForgeTypeId first and then display name,
        /// and silently skips elements that have neither.
        /// </summary>
        private static void SetIntParam(Element elem, ForgeTypeId forgeId, string displayName, int value)
        {
            var p = elem.GetParameter(forgeId) ?? elem.LookupParameter(displayName);
            p?.Set(value);
        }

        private static void MoveLegendComponent(Document doc, Element comp, XYZ target)
        {
            // A component without a point location is treated as sitting at the origin, so the
            // move vector becomes the target itself. Zero-length moves are skipped.
            var cur = (comp.Location as LocationPoint)?.Point ?? XYZ.Zero;
            var v   = target - cur;
            if (!v.IsZeroLength())
                ElementTransformUtils.MoveElement(doc, comp.Id, v);
        }

        /// <summary>
        /// Places a TextNote label to the right of the legend component for one door row.
        /// Format:  TypeMark  |  FamilyName : TypeName  [Width × Height mm]
        /// The label is left-justified at rowOrigin.X + SYMBOL_COL + LABEL_GAP.
        /// </summary>
        private static void AddLabel(Document doc, View lv, XYZ rowOrigin,
            (string TypeMark, FamilySymbol Sym) entry, TextNoteType tnt)
        {
            // The label is anchored on the row's Y, SYMBOL_COL + LABEL_GAP to the right, e.g. a
            // row origin at X = 2 gives X = 8.
            var pos = new XYZ(
                rowOrigin.X + SYMBOL_COL + LABEL_GAP,
                rowOrigin.Y,
                0);

            TextNote.Create(doc, lv.Id, pos,
                BuildLabel(entry.Sym, entry.TypeMark),
                new TextNoteOptions(tnt.Id) { HorizontalAlignment = HorizontalTextAlignment.Left });
        }

        /// <summary>
        /// Produces e.g. "D1  |  Single : A  914 × 2134 mm" for Width 3 ft and Height 7 ft, since
        /// 914.4 and 2133.6 mm are rounded by F0.
        /// </summary>
        private static string BuildLabel(FamilySymbol sym, string typeMark)
        {
            // An em dash is shown when the symbol has no family.
            string family = sym.Family?.Name ?? "—";

            // Prefer Width/Height, fall back to Door Width/Door Height.
            double wFt = sym.LookupParameter("Width")?.AsDouble()
                      ?? sym.LookupParameter("Door Width")?.AsDouble()
                      ?? 0;
            // The fallback applies only when a parameter is absent. A present Width of 0 is taken
            // as is and suppresses the dimension text.
            double hFt = sym.LookupParameter("Height")?.AsDouble()
                      ?? sym.LookupParameter("Door Height")?.AsDouble()
                      ?? 0;

            // Dimensions appear only when both values are positive, converted from internal feet
            // to whole millimetres.
            string dims = (wFt > 0 && hFt > 0)
                ? $"  {UnitUtils.ConvertFromInternalUnits(wFt, UnitTypeId.Millimeters):F0}" +
                  $" \u00d7 {UnitUtils.ConvertFromInternalUnits(hFt, UnitTypeId.Millimeters):F0} mm"
                : string.Empty;

            return $"{typeMark}  |  {family} : {sym.Name}{dims}";
        }

        // ── Schedule ──────────────────────────────────────────────────────────

        private static ViewSchedule CreateDoorSchedule(Document doc)
        {
            // The schedule covers the Doors category and is named uniquely in the same way as the
            // legend view.
            var sched = ViewSchedule.CreateSchedule(
                doc,
                new ElementId(BuiltInCategory.OST_Doors));

            sched.Name = UniqueName(doc, "Door Legend Schedule");

            var def = sched.Definition;
            // With itemizing off, rows that share the Type Mark sort value collapse into one, so
            // each mark appears once.
            def.IsItemized = false;

            // Fields are matched by built-in parameter id among those this schedule can show, and
            // a missing one yields null.
            var schedulable = def.GetSchedulableFields();

            ScheduleFieldId typeMarkFieldId = null;

            // Type Mark – first so it becomes the column key for filtering
            SchedulableField FindField(BuiltInParameter bip) =>
                schedulable.FirstOrDefault(v => v.ParameterId == new ElementId(bip));

            var fTypeMark = FindField(BuiltInParameter.ALL_MODEL_TYPE_MARK);
            var fFamily   = FindField(BuiltInParameter.ELEM_FAMILY_PARAM);
            var fTypeName = FindField(BuiltInParameter.ELEM_TYPE_PARAM);

            // Width and Height each try the door, then the generic family, then the window
            // parameter, and take the first one the schedule offers.
            var fWidth  = FindField(BuiltInParameter.DOOR_WIDTH)
                       ?? FindField(BuiltInParameter.FAMILY_WIDTH_PARAM)
                       ?? FindField(BuiltInParameter.WINDOW_WIDTH);

            var fHeight = FindField(BuiltInParameter.DOOR_HEIGHT)
                       ?? FindField(BuiltInParameter.FAMILY_HEIGHT_PARAM)
                       ?? FindField(BuiltInParameter.WINDOW_HEIGHT);

            // Fields are added in this order, which sets the column order, and any field not found
            // is left out. Only the Type Mark field id is kept, for sorting and filtering.
            if (fTypeMark != null) typeMarkFieldId = def.AddField(fTypeMark).FieldId;
            if (fFamily   != null) def.AddField(fFamily);
            if (fTypeName != null) def.AddField(fTypeName);
            if (fWidth    != null) def.AddField(fWidth);
            if (fHeight   != null) def.AddField(fHeight);

            // Filter to unique Type Mark values; sort by Type Mark
            if (typeMarkFieldId != null)
            {
                // An ascending sort plus a HasValue filter drops doors without a mark. If Type
                // Mark is not schedulable, the schedule is neither sorted nor filtered.
                def.AddSortGroupField(
                    new ScheduleSortGroupField(typeMarkFieldId, ScheduleSortOrder.Ascending));
                def.AddFilter(new ScheduleFilter(typeMarkFieldId, ScheduleFilterType.HasValue));
            }

            return sched;
        }

        // ── Sheet placement ───────────────────────────────────────────────────

        private static void PlaceOnSheet(
            Document doc, ViewSheet sheet, View legendView, ViewSchedule schedule)
        {
            // Print area from title block: bbox(sheet) spans the printable region
            var tbInst = new FilteredElementCollector(doc, sheet.Id)
                .OfCategory(BuiltInCategory.OST_TitleBlocks)
                .Cast<FamilyInstance>()
                .FirstOrDefault();

            // The title block's bounding box in the sheet view gives the placement area. The fixed
            // fallback values, in feet, apply when the sheet has no title block instance.
            var bbox = tbInst?.get_BoundingBox(sheet);
            double printMinX = bbox?.Min.X ?? 0.0;
            double printMaxX = bbox?.Max.X ?? 2.75;
            double printMinY = bbox?.Min.Y ?? 0.0;
            double printMaxY = bbox?.Max.Y ?? 1.95;

            // 1. Schedule – top-left, SCHED_INSET inset from both edges
            ScheduleSheetInstance.Create(doc, sheet.Id, schedule.Id,
                new XYZ(printMinX + SCHED_INSET_X, printMaxY - SCHED_INSET_Y, 0));

            // 2. Legend viewport – centred on the print area
            if (Viewport.CanAddViewToSheet(doc, sheet.Id, legendView.Id))
            {
                // The schedule is anchored at the area's top-left corner moved inward by 1/6 ft on
                // each axis, and the legend viewport is centred on the area. When
                // CanAddViewToSheet returns false, the viewport is skipped and only the schedule
                // is placed.
                var vpCentre = new XYZ(
                    (printMinX + printMaxX) * 0.5,
                    (printMinY + printMaxY) * 0.5,
                    0);
                Viewport.Create(doc, sheet.Id, legendView.Id, vpCentre);
            }
        }

        // ── Utility ───────────────────────────────────────────────────────────

        private static string UniqueSheetNumber(Document doc, string preferred)
        {
            // Sheet numbers are compared ignoring case, and the first free suffix from 2 upward is
            // appended with a hyphen. For example, if DL-01 and DL-01-2 are taken, the result is
            // DL-01-3.
            var existing = new HashSet<string>(
                new FilteredElementCollector(doc)
                    .OfClass(typeof(ViewSheet))
                    .Cast<ViewSheet>()
                    .Select(s => s.SheetNumber),
                StringComparer.OrdinalIgnoreCase);

            if (!existing.Contains(preferred)) return preferred;

            int n = 2;
            while (existing.Contains($"{preferred}-{n}")) n++;
            return $"{preferred}-{n}";
        }

        private static string UniqueName(Document doc, string preferred)
        {
            // Follows the same scheme as UniqueSheetNumber over view names, with a space before
            // the suffix, e.g. "Door Legend Schedule 2".
            var existing = new HashSet<string>(
                new FilteredElementCollector(doc)
                    .OfClass(typeof(View))
                    .Cast<View>()
                    .Select(v => v.Name),
                StringComparer.OrdinalIgnoreCase);

            if (!existing.Contains(preferred)) return preferred;

            int n = 2;
            while (existing.Contains($"{preferred} {n}")) n++;
            return $"{preferred} {n}";
        }
    }


}
