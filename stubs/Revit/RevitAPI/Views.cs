// Stands in for Revit's RevitAPI.dll: views (plans, legends, schedules, sheets), what is placed on sheets,
// text notes, graphic overrides and PDF printing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Autodesk.Revit.DB
{
    public class View : Element
    {
        internal View() { }

        public ViewType ViewType
        {
            get { ViewType t; return Enum.TryParse(Get("viewType"), out t) ? t : DefaultViewType; }
        }
        internal virtual ViewType DefaultViewType { get { return ViewType.Undefined; } }
        public bool IsTemplate { get { return GetBool("isTemplate"); } }
        public string Title { get { return ViewTypeLabel() + ": " + Name; } }
        public int Scale
        {
            get { var s = Get("scale"); return string.IsNullOrEmpty(s) ? 100 : int.Parse(s, CultureInfo.InvariantCulture); }
            set { if (value <= 0) throw new ArgumentException("The scale must be positive."); Set("scale", value.ToString(CultureInfo.InvariantCulture)); }
        }
        public bool CropBoxActive { get { return GetBool("cropBoxActive"); } set { Set("cropBoxActive", value ? "true" : "false"); } }

        public BoundingBoxXYZ CropBox
        {
            get
            {
                var v = Get("cropBox");
                if (string.IsNullOrEmpty(v)) return new BoundingBoxXYZ { Min = new XYZ(-50, -50, 0), Max = new XYZ(50, 50, 0) };
                var p = v.Split(',').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                return new BoundingBoxXYZ { Min = new XYZ(p[0], p[1], p[2]), Max = new XYZ(p[3], p[4], p[5]) };
            }
            set { Set("cropBox", value.Min.Format() + "," + value.Max.Format()); }
        }

        public XYZ RightDirection { get { return XYZ.BasisX; } }
        public XYZ UpDirection { get { return XYZ.BasisY; } }

        public ElementId GetPrimaryViewId() { return GetId("primaryViewId"); }

        public ICollection<ElementId> GetDependentViewIds()
        {
            return Doc.elements.Values.OfType<View>().Where(v => v.GetPrimaryViewId() == Id).Select(v => v.Id).ToList();
        }

        /// <summary>Model to view projection: the stand-in's plans look straight down, so the transform is the identity over the crop box.</summary>
        public IList<TransformWithBoundary> GetModelToProjectionTransforms()
        {
            var box = CropBox;
            var loop = new CurveLoop();
            var a = new XYZ(box.Min.X, box.Min.Y, 0);
            var b = new XYZ(box.Max.X, box.Min.Y, 0);
            var c = new XYZ(box.Max.X, box.Max.Y, 0);
            var d = new XYZ(box.Min.X, box.Max.Y, 0);
            loop.Append(Line.CreateBound(a, b));
            loop.Append(Line.CreateBound(b, c));
            loop.Append(Line.CreateBound(c, d));
            loop.Append(Line.CreateBound(d, a));
            return new List<TransformWithBoundary> { new TransformWithBoundary(Transform.Identity, loop) };
        }

        /// <summary>A new view with the same settings; WithDetailing also copies the elements this view owns.</summary>
        public ElementId Duplicate(ViewDuplicateOption duplicateOption)
        {
            Doc.CheckModifiable();
            var copy = (View)Doc.CopyOf(this);
            int n = 1;
            while (Doc.elements.Values.OfType<View>().Any(v => v.Name == Name + " Copy " + n)) n++;
            copy.name = Name + " Copy " + n;
            if (duplicateOption == ViewDuplicateOption.AsDependent) copy.Set("primaryViewId", Id.ToString());
            if (duplicateOption == ViewDuplicateOption.WithDetailing)
                foreach (var owned in Doc.elements.Values.Where(e => e.OwnerViewId == Id).ToList())
                    Doc.CopyOf(owned).data["ownerViewId"] = copy.Id.ToString();
            return copy.Id;
        }

        public void SetElementOverrides(ElementId elementId, OverrideGraphicSettings overrideGraphicSettings)
        {
            Set("override." + elementId.Value.ToString(CultureInfo.InvariantCulture), overrideGraphicSettings.Format());
        }

        public OverrideGraphicSettings GetElementOverrides(ElementId elementId)
        {
            return OverrideGraphicSettings.Parse(Get("override." + elementId.Value.ToString(CultureInfo.InvariantCulture)));
        }

        internal HashSet<long> HiddenIds()
        {
            return new HashSet<long>((Get("hidden") ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => long.Parse(s, CultureInfo.InvariantCulture)));
        }

        internal static bool IsModelElement(Element e)
        {
            if (e.IsElementType || e is View || e.OwnerViewId != ElementId.InvalidElementId) return false;
            switch (e.categoryId)
            {
                case BuiltInCategory.OST_Doors:
                case BuiltInCategory.OST_Windows:
                case BuiltInCategory.OST_Walls:
                case BuiltInCategory.OST_Rooms:
                case BuiltInCategory.OST_GenericModel:
                case BuiltInCategory.OST_RvtLinks:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>Whether the element is seen in this view (see FilteredElementCollector).</summary>
        internal virtual bool Shows(Element e)
        {
            if (IsHidden(e)) return false;
            if (e.OwnerViewId == Id) return true;
            var t = ViewType;
            if (t != ViewType.FloorPlan && t != ViewType.CeilingPlan && t != ViewType.ThreeD && t != ViewType.Section && t != ViewType.Elevation) return false;
            if (!IsModelElement(e)) return false;
            var plan = this as ViewPlan;
            return plan == null || plan.GenLevel == null || e.LevelId == ElementId.InvalidElementId || e.LevelId == plan.GenLevel.Id;
        }

        private bool IsHidden(Element e) { return HiddenIds().Contains(e.Id.Value); }

        private string ViewTypeLabel()
        {
            switch (ViewType)
            {
                case ViewType.FloorPlan: return "Floor Plan";
                case ViewType.CeilingPlan: return "Reflected Ceiling Plan";
                case ViewType.ThreeD: return "3D View";
                case ViewType.Schedule: return "Schedule";
                case ViewType.DrawingSheet: return "Sheet";
                case ViewType.Legend: return "Legend";
                case ViewType.Section: return "Section";
                default: return ViewType.ToString();
            }
        }
    }

    public class ViewPlan : View
    {
        internal ViewPlan() { }
        internal override ViewType DefaultViewType { get { return ViewType.FloorPlan; } }
        public Level GenLevel { get { return Doc?.GetElement(LevelId) as Level; } }
    }

    public class ViewSection : View
    {
        internal ViewSection() { }
        internal override ViewType DefaultViewType { get { return ViewType.Section; } }
    }

    public class View3D : View
    {
        internal View3D() { }
        internal override ViewType DefaultViewType { get { return ViewType.ThreeD; } }
    }

    public class ViewSheet : View
    {
        internal ViewSheet() { }
        internal override ViewType DefaultViewType { get { return ViewType.DrawingSheet; } }

        public string SheetNumber
        {
            get { return Get("sheetNumber") ?? string.Empty; }
            set
            {
                if (Doc.elements.Values.OfType<ViewSheet>().Any(s => s != this && s.SheetNumber == value))
                    throw new ArgumentException("Sheet number " + value + " is already in use.");
                Set("sheetNumber", value);
            }
        }

        /// <summary>A new sheet with the next free number; with a title block type, a title block instance is placed on it.</summary>
        public static ViewSheet Create(Document document, ElementId titleBlockTypeId)
        {
            document.CheckModifiable();
            var sheet = document.AddNew(new ViewSheet(), BuiltInCategory.OST_Sheets);
            int n = 101;
            while (document.elements.Values.OfType<ViewSheet>().Any(s => s.Get("sheetNumber") == "A" + n)) n++;
            sheet.data["sheetNumber"] = "A" + n;
            sheet.name = "Unnamed";
            var type = document.GetElement(titleBlockTypeId) as FamilySymbol;
            if (type != null)
            {
                var tb = document.AddNew(new FamilyInstance(), BuiltInCategory.OST_TitleBlocks);
                tb.data["typeId"] = type.Id.ToString();
                tb.data["ownerViewId"] = sheet.Id.ToString();
                tb.data["bbox"] = type.Get("bbox") ?? "0,0,0,2.759,1.949,0";
                tb.data["location"] = "0,0,0";
            }
            return sheet;
        }
    }

    public class ViewSchedule : View
    {
        internal ViewSchedule() { }
        internal override ViewType DefaultViewType { get { return ViewType.Schedule; } }
        public ScheduleDefinition Definition { get { return new ScheduleDefinition(this); } }

        /// <summary>A new schedule of the category's elements.</summary>
        public static ViewSchedule CreateSchedule(Document document, ElementId categoryId)
        {
            document.CheckModifiable();
            var schedule = document.AddNew(new ViewSchedule(), BuiltInCategory.OST_Schedules);
            var category = document.GetCategory((BuiltInCategory)categoryId.IntegerValue);
            schedule.data["scheduleCategory"] = categoryId.ToString();
            string name = (category != null ? category.Name : "Elements") + " Schedule";
            int n = 1;
            while (document.elements.Values.OfType<ViewSchedule>().Any(v => v.name == name + (n == 1 ? "" : " " + n))) n++;
            schedule.name = name + (n == 1 ? "" : " " + n);
            return schedule;
        }
    }

    /// <summary>What a schedule lists: its fields, sorting, filters and itemizing, kept on the schedule view.</summary>
    public class ScheduleDefinition
    {
        private readonly ViewSchedule view;
        internal ScheduleDefinition(ViewSchedule view) { this.view = view; }

        public bool IsItemized { get { return view.Get("itemized") != "false"; } set { view.Set("itemized", value ? "true" : "false"); } }

        /// <summary>Family and Type (always offered), and the parameters found on the category's elements and their types.</summary>
        public IList<SchedulableField> GetSchedulableFields()
        {
            var catId = view.GetId("scheduleCategory");
            var ids = new List<ElementId> { new ElementId(BuiltInParameter.ELEM_FAMILY_PARAM), new ElementId(BuiltInParameter.ELEM_TYPE_PARAM) };
            foreach (var e in view.Doc.elements.Values.Where(e => e.Category != null && e.Category.Id == catId))
                foreach (var p in e.parameters)
                    if (!ids.Contains(p.Id)) ids.Add(p.Id);
            return ids.Select(id => new SchedulableField(id)).ToList();
        }

        public ScheduleField AddField(SchedulableField schedulableField)
        {
            var fields = Fields();
            fields.Add(schedulableField.ParameterId.ToString());
            view.Set("fields", string.Join(",", fields));
            return new ScheduleField(new ScheduleFieldId(fields.Count - 1), schedulableField.ParameterId);
        }

        public void AddSortGroupField(ScheduleSortGroupField sortGroupField)
        {
            view.Set("sort", sortGroupField.FieldId.IntegerValue + ":" + sortGroupField.SortOrder);
        }

        public void AddFilter(ScheduleFilter filter)
        {
            view.Set("filter", filter.FieldId.IntegerValue + ":" + filter.FilterType);
        }

        private List<string> Fields()
        {
            return (view.Get("fields") ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }
    }

    public class SchedulableField
    {
        public SchedulableField(ElementId parameterId) { ParameterId = parameterId; }
        public ElementId ParameterId { get; private set; }
    }

    public class ScheduleField
    {
        internal ScheduleField(ScheduleFieldId fieldId, ElementId parameterId) { FieldId = fieldId; ParameterId = parameterId; }
        public ScheduleFieldId FieldId { get; private set; }
        public ElementId ParameterId { get; private set; }
    }

    public class ScheduleFieldId
    {
        internal ScheduleFieldId(int index) { IntegerValue = index; }
        public int IntegerValue { get; private set; }
    }

    public class ScheduleSortGroupField
    {
        public ScheduleSortGroupField(ScheduleFieldId fieldId, ScheduleSortOrder sortOrder) { FieldId = fieldId; SortOrder = sortOrder; }
        public ScheduleFieldId FieldId { get; private set; }
        public ScheduleSortOrder SortOrder { get; private set; }
    }

    public class ScheduleFilter
    {
        public ScheduleFilter(ScheduleFieldId fieldId, ScheduleFilterType filterType) { FieldId = fieldId; FilterType = filterType; }
        public ScheduleFieldId FieldId { get; private set; }
        public ScheduleFilterType FilterType { get; private set; }
    }

    /// <summary>A schedule placed on a sheet.</summary>
    public class ScheduleSheetInstance : Element
    {
        internal ScheduleSheetInstance() { }

        public static ScheduleSheetInstance Create(Document document, ElementId viewSheetId, ElementId scheduleId, XYZ origin)
        {
            document.CheckModifiable();
            if (!(document.GetElement(viewSheetId) is ViewSheet) || !(document.GetElement(scheduleId) is ViewSchedule))
                throw new ArgumentException("A schedule goes on a sheet.");
            var inst = document.AddNew(new ScheduleSheetInstance());
            inst.data["ownerViewId"] = viewSheetId.ToString();
            inst.data["viewId"] = scheduleId.ToString();
            inst.data["location"] = origin.Format();
            inst.name = document.GetElement(scheduleId).Name;
            return inst;
        }
    }

    /// <summary>A view placed on a sheet, centred on its location.</summary>
    public class Viewport : Element
    {
        internal Viewport() { }
        public ElementId ViewId { get { return GetId("viewId"); } }
        public ElementId SheetId { get { return OwnerViewId; } }

        public static bool CanAddViewToSheet(Document document, ElementId viewSheetId, ElementId viewId)
        {
            var view = document.GetElement(viewId) as View;
            if (!(document.GetElement(viewSheetId) is ViewSheet) || view == null || view is ViewSheet || view is ViewSchedule || view.IsTemplate) return false;
            // a legend may be placed on many sheets, any other view on one sheet only
            return view.ViewType == ViewType.Legend || !document.elements.Values.OfType<Viewport>().Any(v => v.ViewId == viewId);
        }

        public static Viewport Create(Document document, ElementId viewSheetId, ElementId viewId, XYZ point)
        {
            document.CheckModifiable();
            if (!CanAddViewToSheet(document, viewSheetId, viewId)) throw new ArgumentException("The view cannot be placed on the sheet.");
            var vp = document.AddNew(new Viewport(), BuiltInCategory.OST_Viewports);
            vp.data["ownerViewId"] = viewSheetId.ToString();
            vp.data["viewId"] = viewId.ToString();
            vp.data["location"] = point.Format();
            vp.name = document.GetElement(viewId).Name;
            return vp;
        }

        internal XYZ GetBoxCenter() { return XYZ.Parse(Get("location")) ?? XYZ.Zero; }

        /// <summary>The view's crop box at the view's scale, around the viewport's centre (sheet feet).</summary>
        public Outline GetBoxOutline()
        {
            var view = (View)Doc.GetElement(ViewId);
            var box = view.CropBox;
            var half = new XYZ((box.Max.X - box.Min.X) / view.Scale / 2, (box.Max.Y - box.Min.Y) / view.Scale / 2, 0);
            var c = GetBoxCenter();
            return new Outline(c - half, c + half);
        }

        /// <summary>View coordinates to sheet coordinates: scaled by 1/scale, the crop box centre put on the viewport centre.</summary>
        public Transform GetProjectionToSheetTransform()
        {
            var view = (View)Doc.GetElement(ViewId);
            var box = view.CropBox;
            var cropCentre = (box.Min + box.Max) / 2;
            return new Transform(GetBoxCenter() - cropCentre / view.Scale, 1.0 / view.Scale);
        }
    }

    public class TextNote : Element
    {
        internal TextNote() { }
        public string Text { get { return Get("text") ?? string.Empty; } set { Set("text", value); } }

        public static TextNote Create(Document document, ElementId viewId, XYZ position, string text, TextNoteOptions options)
        {
            document.CheckModifiable();
            if (!(document.GetElement(viewId) is View)) throw new ArgumentException("viewId is not a view.");
            var note = document.AddNew(new TextNote(), BuiltInCategory.OST_TextNotes);
            note.data["ownerViewId"] = viewId.ToString();
            note.data["location"] = position.Format();
            note.data["text"] = text ?? string.Empty;
            note.data["typeId"] = options.TypeId.ToString();
            note.data["alignment"] = options.HorizontalAlignment.ToString();
            return note;
        }
    }

    public class TextNoteOptions
    {
        public TextNoteOptions(ElementId typeId) { TypeId = typeId; HorizontalAlignment = HorizontalTextAlignment.Left; }
        public ElementId TypeId { get; set; }
        public HorizontalTextAlignment HorizontalAlignment { get; set; }
    }

    public class OverrideGraphicSettings
    {
        public Color ProjectionLineColor { get; private set; }
        public Color CutLineColor { get; private set; }
        public OverrideGraphicSettings SetProjectionLineColor(Color color) { ProjectionLineColor = color; return this; }
        public OverrideGraphicSettings SetCutLineColor(Color color) { CutLineColor = color; return this; }

        internal string Format()
        {
            return "projection=" + (ProjectionLineColor?.ToString() ?? "") + ";cut=" + (CutLineColor?.ToString() ?? "");
        }

        internal static OverrideGraphicSettings Parse(string s)
        {
            var o = new OverrideGraphicSettings();
            if (string.IsNullOrEmpty(s)) return o;
            foreach (var part in s.Split(';'))
            {
                var kv = part.Split('=');
                if (kv.Length != 2 || kv[1].Length == 0) continue;
                var rgb = kv[1].Split(',').Select(byte.Parse).ToArray();
                var c = new Color(rgb[0], rgb[1], rgb[2]);
                if (kv[0] == "projection") o.ProjectionLineColor = c; else o.CutLineColor = c;
            }
            return o;
        }
    }

    public class PDFExportOptions
    {
        public bool Combine { get; set; }
        public string FileName { get; set; }
        public ExportPaperFormat PaperFormat { get; set; }
        public bool HideCropBoundaries { get; set; }
        public bool HideReferencePlane { get; set; }
        public bool HideScopeBoxes { get; set; }
        public bool HideUnreferencedViewTags { get; set; }
        public bool StopOnError { get; set; }
    }

    /// <summary>Writes a plain PDF: a page per sheet sized from its title block, with the sheet's name and what is placed on it.</summary>
    internal static class PdfWriter
    {
        public static void Write(string path, IList<View> views)
        {
            var objects = new List<string>();
            var pageIds = new List<int>();
            objects.Add(null); // 1: catalog
            objects.Add(null); // 2: pages
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>"); // 3: font
            foreach (var view in views)
            {
                double w = 2.759 * 864, h = 1.949 * 864;
                var tb = view.Doc.elements.Values.FirstOrDefault(e => e.OwnerViewId == view.Id && e.Category != null && e.Category.BuiltInCategory == BuiltInCategory.OST_TitleBlocks);
                var box = tb?.get_BoundingBox(view);
                if (box != null) { w = (box.Max.X - box.Min.X) * 864; h = (box.Max.Y - box.Min.Y) * 864; }
                var lines = new List<string> { view.Title };
                lines.AddRange(view.Doc.elements.Values.Where(e => e.OwnerViewId == view.Id && !(e is FamilyInstance)).Select(e => e is TextNote ? ((TextNote)e).Text : e.Name));
                var content = new StringBuilder("BT /F1 12 Tf 36 " + F(h - 36) + " Td 14 TL");
                foreach (var l in lines) content.Append(" (" + l.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") '");
                content.Append(" ET");
                objects.Add("<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream");
                int contentId = objects.Count;
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + F(w) + " " + F(h) + "] /Resources << /Font << /F1 3 0 R >> >> /Contents " + contentId + " 0 R >>");
                pageIds.Add(objects.Count);
            }
            objects[0] = "<< /Type /Catalog /Pages 2 0 R >>";
            objects[1] = "<< /Type /Pages /Kids [" + string.Join(" ", pageIds.Select(i => i + " 0 R")) + "] /Count " + pageIds.Count + " >>";

            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(Encoding.ASCII.GetByteCount(pdf.ToString()));
                pdf.Append((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
            }
            int xref = Encoding.ASCII.GetByteCount(pdf.ToString());
            pdf.Append("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
            foreach (var o in offsets) pdf.Append(o.ToString("D10") + " 00000 n \n");
            pdf.Append("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            File.WriteAllBytes(path, Encoding.ASCII.GetBytes(pdf.ToString()));
        }

        private static string F(double v) { return v.ToString("0.##", CultureInfo.InvariantCulture); }
    }
}
