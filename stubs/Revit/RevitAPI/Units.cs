// Stands in for Revit's RevitAPI.dll: ids, geometry values, units and labels.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>An element id; compared and hashed by value (the add-in uses == and dictionaries keyed by ids).</summary>
    public class ElementId : IEquatable<ElementId>, IComparable<ElementId>
    {
        public ElementId(int id) { Value = id; }
        public ElementId(long id) { Value = id; }
        public ElementId(BuiltInCategory id) { Value = (long)id; }
        public ElementId(BuiltInParameter id) { Value = (long)id; }

        public static ElementId InvalidElementId { get { return new ElementId(-1); } }
        public long Value { get; private set; }
        public int IntegerValue { get { return (int)Value; } }

        public bool Equals(ElementId other) { return !ReferenceEquals(other, null) && other.Value == Value; }
        public override bool Equals(object obj) { return Equals(obj as ElementId); }
        public override int GetHashCode() { return Value.GetHashCode(); }
        public int CompareTo(ElementId other) { return Value.CompareTo(other == null ? long.MinValue : other.Value); }
        public override string ToString() { return Value.ToString(CultureInfo.InvariantCulture); }

        public static bool operator ==(ElementId a, ElementId b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
            return a.Value == b.Value;
        }
        public static bool operator !=(ElementId a, ElementId b) { return !(a == b); }
    }

    public class XYZ
    {
        public XYZ() : this(0, 0, 0) { }
        public XYZ(double x, double y, double z) { X = x; Y = y; Z = z; }
        public static XYZ Zero { get { return new XYZ(0, 0, 0); } }
        public static XYZ BasisX { get { return new XYZ(1, 0, 0); } }
        public static XYZ BasisY { get { return new XYZ(0, 1, 0); } }
        public double X { get; private set; }
        public double Y { get; private set; }
        public double Z { get; private set; }
        public bool IsZeroLength() { return Math.Abs(X) < 1e-9 && Math.Abs(Y) < 1e-9 && Math.Abs(Z) < 1e-9; }
        public double DotProduct(XYZ source) { return X * source.X + Y * source.Y + Z * source.Z; }
        public static XYZ operator +(XYZ a, XYZ b) { return new XYZ(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
        public static XYZ operator -(XYZ a, XYZ b) { return new XYZ(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
        public static XYZ operator *(XYZ a, double v) { return new XYZ(a.X * v, a.Y * v, a.Z * v); }
        public static XYZ operator /(XYZ a, double v) { return new XYZ(a.X / v, a.Y / v, a.Z / v); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", X, Y, Z); }

        internal static XYZ Parse(string s)
        {
            if (string.IsNullOrEmpty(s)) return null;
            var p = s.Split(',').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
            return new XYZ(p[0], p[1], p[2]);
        }
        internal string Format() { return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", X, Y, Z); }
    }

    /// <summary>A translation with scale (the stand-in needs no rotation).</summary>
    public class Transform
    {
        internal Transform(XYZ origin, double scale) { Origin = origin; Scale = scale; }
        public static Transform Identity { get { return new Transform(XYZ.Zero, 1); } }
        internal XYZ Origin { get; private set; }
        internal double Scale { get; private set; }
        public XYZ OfPoint(XYZ point) { return Origin + point * Scale; }
    }

    public class BoundingBoxXYZ
    {
        public BoundingBoxXYZ() { Min = XYZ.Zero; Max = XYZ.Zero; }
        public XYZ Min { get; set; }
        public XYZ Max { get; set; }
    }

    public class Outline
    {
        public Outline(XYZ minimumPoint, XYZ maximumPoint) { MinimumPoint = minimumPoint; MaximumPoint = maximumPoint; }
        public XYZ MinimumPoint { get; private set; }
        public XYZ MaximumPoint { get; private set; }
    }

    public abstract class Curve
    {
        public abstract IList<XYZ> Tessellate();
    }

    public class Line : Curve
    {
        private readonly XYZ start, end;
        private Line(XYZ start, XYZ end) { this.start = start; this.end = end; }
        internal static Line CreateBound(XYZ endpoint1, XYZ endpoint2) { return new Line(endpoint1, endpoint2); }
        public override IList<XYZ> Tessellate() { return new List<XYZ> { start, end }; }
    }

    public class CurveLoop : IEnumerable<Curve>
    {
        private readonly List<Curve> curves = new List<Curve>();
        internal void Append(Curve curve) { curves.Add(curve); }
        public IEnumerator<Curve> GetEnumerator() { return curves.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class TransformWithBoundary
    {
        private readonly Transform transform;
        private readonly CurveLoop boundary;
        internal TransformWithBoundary(Transform transform, CurveLoop boundary) { this.transform = transform; this.boundary = boundary; }
        public Transform GetModelToProjectionTransform() { return transform; }
        public CurveLoop GetBoundary() { return boundary; }
    }

    public class Color
    {
        public Color(byte red, byte green, byte blue) { Red = red; Green = green; Blue = blue; }
        public byte Red { get; private set; }
        public byte Green { get; private set; }
        public byte Blue { get; private set; }
        public override string ToString() { return string.Format("{0},{1},{2}", Red, Green, Blue); }
    }

    public class ForgeTypeId
    {
        public ForgeTypeId(string typeId) { TypeId = typeId ?? string.Empty; }
        internal ForgeTypeId(string typeId, string label) : this(typeId) { Label = label; }
        internal ForgeTypeId(string typeId, BuiltInParameter parameter) : this(typeId) { Parameter = parameter; }
        public string TypeId { get; private set; }
        internal string Label { get; private set; }
        internal BuiltInParameter Parameter { get; private set; } = BuiltInParameter.INVALID;
        public override bool Equals(object obj) { var o = obj as ForgeTypeId; return o != null && o.TypeId == TypeId; }
        public override int GetHashCode() { return TypeId.GetHashCode(); }
        public static bool operator ==(ForgeTypeId a, ForgeTypeId b) { return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b); }
        public static bool operator !=(ForgeTypeId a, ForgeTypeId b) { return !(a == b); }
    }

    public static class GroupTypeId
    {
        public static ForgeTypeId AdskModelProperties { get; } = new ForgeTypeId("autodesk.parameter.group:adskModelProperties-1.0.0", "Model Properties");
        public static ForgeTypeId AnalysisResults { get; } = new ForgeTypeId("autodesk.parameter.group:analysisResults-1.0.0", "Analysis Results");
        public static ForgeTypeId AnalyticalAlignment { get; } = new ForgeTypeId("autodesk.parameter.group:analyticalAlignment-1.0.0", "Analytical Alignment");
        public static ForgeTypeId AnalyticalModel { get; } = new ForgeTypeId("autodesk.parameter.group:analyticalModel-1.0.0", "Analytical Model");
        public static ForgeTypeId Constraints { get; } = new ForgeTypeId("autodesk.parameter.group:constraints-1.0.0", "Constraints");
        public static ForgeTypeId Construction { get; } = new ForgeTypeId("autodesk.parameter.group:construction-1.0.0", "Construction");
        public static ForgeTypeId Data { get; } = new ForgeTypeId("autodesk.parameter.group:data-1.0.0", "Data");
        public static ForgeTypeId DivisionGeometry { get; } = new ForgeTypeId("autodesk.parameter.group:divisionGeometry-1.0.0", "Division Geometry");
        public static ForgeTypeId Electrical { get; } = new ForgeTypeId("autodesk.parameter.group:electrical-1.0.0", "Electrical");
        public static ForgeTypeId ElectricalCircuiting { get; } = new ForgeTypeId("autodesk.parameter.group:electricalCircuiting-1.0.0", "Electrical Circuiting");
        public static ForgeTypeId ElectricalLighting { get; } = new ForgeTypeId("autodesk.parameter.group:electricalLighting-1.0.0", "Electrical Lighting");
        public static ForgeTypeId ElectricalLoads { get; } = new ForgeTypeId("autodesk.parameter.group:electricalLoads-1.0.0", "Electrical Loads");
        public static ForgeTypeId EnergyAnalysis { get; } = new ForgeTypeId("autodesk.parameter.group:energyAnalysis-1.0.0", "Energy Analysis");
        public static ForgeTypeId FireProtection { get; } = new ForgeTypeId("autodesk.parameter.group:fireProtection-1.0.0", "Fire Protection");
        public static ForgeTypeId Forces { get; } = new ForgeTypeId("autodesk.parameter.group:forces-1.0.0", "Forces");
        public static ForgeTypeId General { get; } = new ForgeTypeId("autodesk.parameter.group:general-1.0.0", "General");
        public static ForgeTypeId Geometry { get; } = new ForgeTypeId("autodesk.parameter.group:geometry-1.0.0", "Geometry");
        public static ForgeTypeId Graphics { get; } = new ForgeTypeId("autodesk.parameter.group:graphics-1.0.0", "Graphics");
        public static ForgeTypeId GreenBuilding { get; } = new ForgeTypeId("autodesk.parameter.group:greenBuilding-1.0.0", "Green Building");
        public static ForgeTypeId IdentityData { get; } = new ForgeTypeId("autodesk.parameter.group:identityData-1.0.0", "Identity Data");
        public static ForgeTypeId Ifc { get; } = new ForgeTypeId("autodesk.parameter.group:ifc-1.0.0", "IFC Parameters");
        public static ForgeTypeId LightPhotometrics { get; } = new ForgeTypeId("autodesk.parameter.group:lightPhotometrics-1.0.0", "Light Photometrics");
        public static ForgeTypeId Materials { get; } = new ForgeTypeId("autodesk.parameter.group:materials-1.0.0", "Materials");
        public static ForgeTypeId Mechanical { get; } = new ForgeTypeId("autodesk.parameter.group:mechanical-1.0.0", "Mechanical");
        public static ForgeTypeId MechanicalAirflow { get; } = new ForgeTypeId("autodesk.parameter.group:mechanicalAirflow-1.0.0", "Mechanical Airflow");
        public static ForgeTypeId MechanicalLoads { get; } = new ForgeTypeId("autodesk.parameter.group:mechanicalLoads-1.0.0", "Mechanical Loads");
        public static ForgeTypeId Moments { get; } = new ForgeTypeId("autodesk.parameter.group:moments-1.0.0", "Moments");
        public static ForgeTypeId OverallLegend { get; } = new ForgeTypeId("autodesk.parameter.group:overallLegend-1.0.0", "Overall Legend");
        public static ForgeTypeId Phasing { get; } = new ForgeTypeId("autodesk.parameter.group:phasing-1.0.0", "Phasing");
        public static ForgeTypeId Plumbing { get; } = new ForgeTypeId("autodesk.parameter.group:plumbing-1.0.0", "Plumbing");
        public static ForgeTypeId PrimaryEnd { get; } = new ForgeTypeId("autodesk.parameter.group:primaryEnd-1.0.0", "Primary End");
        public static ForgeTypeId RebarArray { get; } = new ForgeTypeId("autodesk.parameter.group:rebarArray-1.0.0", "Rebar Array");
        public static ForgeTypeId RebarSystemLayers { get; } = new ForgeTypeId("autodesk.parameter.group:rebarSystemLayers-1.0.0", "Rebar System Layers");
        public static ForgeTypeId ReleasesMemberForces { get; } = new ForgeTypeId("autodesk.parameter.group:releasesMemberForces-1.0.0", "Releases Member Forces");
        public static ForgeTypeId SecondaryEnd { get; } = new ForgeTypeId("autodesk.parameter.group:secondaryEnd-1.0.0", "Secondary End");
        public static ForgeTypeId SegmentsFittings { get; } = new ForgeTypeId("autodesk.parameter.group:segmentsFittings-1.0.0", "Segments Fittings");
        public static ForgeTypeId SlabShapeEdit { get; } = new ForgeTypeId("autodesk.parameter.group:slabShapeEdit-1.0.0", "Slab Shape Edit");
        public static ForgeTypeId Structural { get; } = new ForgeTypeId("autodesk.parameter.group:structural-1.0.0", "Structural");
        public static ForgeTypeId StructuralAnalysis { get; } = new ForgeTypeId("autodesk.parameter.group:structuralAnalysis-1.0.0", "Structural Analysis");
        public static ForgeTypeId Text { get; } = new ForgeTypeId("autodesk.parameter.group:text-1.0.0", "Text");
        public static ForgeTypeId Title { get; } = new ForgeTypeId("autodesk.parameter.group:title-1.0.0", "Title");
        public static ForgeTypeId Visibility { get; } = new ForgeTypeId("autodesk.parameter.group:visibility-1.0.0", "Visibility");
        internal static ForgeTypeId Find(string typeId)
        {
            foreach (var p in typeof(GroupTypeId).GetProperties())
            {
                var id = (ForgeTypeId)p.GetValue(null, null);
                if (id.TypeId == typeId) return id;
            }
            return new ForgeTypeId(typeId ?? string.Empty, typeId ?? string.Empty);
        }
    }

    public static class ParameterTypeId
    {
        public static ForgeTypeId LegendComponent { get; } = new ForgeTypeId("autodesk.revit.parameter:legendComponent-1.0.0", BuiltInParameter.LEGEND_COMPONENT);
        public static ForgeTypeId LegendComponentView { get; } = new ForgeTypeId("autodesk.revit.parameter:legendComponentView-1.0.0", BuiltInParameter.LEGEND_COMPONENT_VIEW);
        public static ForgeTypeId LegendComponentDetailLevel { get; } = new ForgeTypeId("autodesk.revit.parameter:legendComponentDetail-1.0.0", BuiltInParameter.LEGEND_COMPONENT_DETAIL);
    }

    public static class SpecTypeId
    {
        public static class String
        {
            public static ForgeTypeId Text { get; } = new ForgeTypeId("autodesk.spec:spec.string-2.0.0", "Text");
        }
        public static ForgeTypeId Length { get; } = new ForgeTypeId("autodesk.spec.aec:length-2.0.0", "Length");
    }

    public static class UnitTypeId
    {
        public static ForgeTypeId Millimeters { get; } = new ForgeTypeId("autodesk.unit.unit:millimeters-1.0.1", "Millimeters");
        public static ForgeTypeId Feet { get; } = new ForgeTypeId("autodesk.unit.unit:feet-1.0.1", "Feet");
    }

    public static class UnitUtils
    {
        /// <summary>Internal units are feet, as in Revit.</summary>
        public static double ConvertFromInternalUnits(double value, ForgeTypeId unitTypeId)
        {
            if (unitTypeId == UnitTypeId.Millimeters) return value * 304.8;
            if (unitTypeId == UnitTypeId.Feet) return value;
            throw new ArgumentException("Unit not known to the stand-in: " + unitTypeId?.TypeId);
        }
    }

    public static class LabelUtils
    {
        private static readonly Dictionary<BuiltInParameter, string> Labels = new Dictionary<BuiltInParameter, string>
        {
            { BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS, "Comments" },
            { BuiltInParameter.DOOR_FRAME_MATERIAL, "Frame Material" },
            { BuiltInParameter.ALL_MODEL_MARK, "Mark" },
            { BuiltInParameter.ALL_MODEL_TYPE_MARK, "Type Mark" },
            { BuiltInParameter.ALL_MODEL_TYPE_NAME, "Type Name" },
            { BuiltInParameter.ALL_MODEL_FAMILY_NAME, "Family Name" },
            { BuiltInParameter.ELEM_FAMILY_PARAM, "Family" },
            { BuiltInParameter.ELEM_TYPE_PARAM, "Type" },
            { BuiltInParameter.DOOR_WIDTH, "Width" },
            { BuiltInParameter.DOOR_HEIGHT, "Height" },
            { BuiltInParameter.DOOR_THICKNESS, "Thickness" },
            { BuiltInParameter.DOOR_FIRE_RATING, "Fire Rating" },
            { BuiltInParameter.DOOR_FROM_ROOM_PARAM, "From Room: Number" },
            { BuiltInParameter.DOOR_TO_ROOM_PARAM, "To Room: Number" },
            { BuiltInParameter.WINDOW_WIDTH, "Width" },
            { BuiltInParameter.WINDOW_HEIGHT, "Height" },
            { BuiltInParameter.FAMILY_WIDTH_PARAM, "Width" },
            { BuiltInParameter.FAMILY_HEIGHT_PARAM, "Height" },
            { BuiltInParameter.FAMILY_THICKNESS_PARAM, "Thickness" },
            { BuiltInParameter.FAMILY_LEVEL_PARAM, "Level" },
            { BuiltInParameter.GENERIC_HEIGHT, "Height" },
            { BuiltInParameter.GENERIC_THICKNESS, "Thickness" },
            { BuiltInParameter.HOST_ROOM_NAME, "Room Name" },
            { BuiltInParameter.TO_ROOM_PARAM, "To Room" },
            { BuiltInParameter.WALL_ATTR_WIDTH_PARAM, "Width" },
            { BuiltInParameter.OPTION_SET_ID, "Option Set" },
            { BuiltInParameter.ROOM_NAME, "Name" },
            { BuiltInParameter.ROOM_NUMBER, "Number" },
            { BuiltInParameter.LEGEND_COMPONENT, "Component Type" },
            { BuiltInParameter.LEGEND_COMPONENT_VIEW, "View Direction" },
            { BuiltInParameter.LEGEND_COMPONENT_DETAIL, "Detail Level" }
        };

        /// <summary>The user-visible name of a built-in parameter; a number with no name in the stand-in gets its number as label.</summary>
        public static string GetLabelFor(BuiltInParameter builtInParam)
        {
            string label;
            return Labels.TryGetValue(builtInParam, out label) ? label : ((int)builtInParam).ToString(CultureInfo.InvariantCulture);
        }

        public static string GetLabelForGroup(ForgeTypeId groupTypeId)
        {
            return groupTypeId == null ? string.Empty : (groupTypeId.Label ?? groupTypeId.TypeId);
        }

        internal static string CategoryName(BuiltInCategory bic)
        {
            switch (bic)
            {
                case BuiltInCategory.OST_Doors: return "Doors";
                case BuiltInCategory.OST_Windows: return "Windows";
                case BuiltInCategory.OST_Walls: return "Walls";
                case BuiltInCategory.OST_Rooms: return "Rooms";
                case BuiltInCategory.OST_Levels: return "Levels";
                case BuiltInCategory.OST_Views: return "Views";
                case BuiltInCategory.OST_Sheets: return "Sheets";
                case BuiltInCategory.OST_Schedules: return "Schedules";
                case BuiltInCategory.OST_TitleBlocks: return "Title Blocks";
                case BuiltInCategory.OST_RvtLinks: return "RVT Links";
                case BuiltInCategory.OST_Materials: return "Materials";
                case BuiltInCategory.OST_TextNotes: return "Text Notes";
                case BuiltInCategory.OST_LegendComponents: return "Legend Components";
                case BuiltInCategory.OST_DoorTags: return "Door Tags";
                case BuiltInCategory.OST_Viewports: return "Viewports";
                case BuiltInCategory.OST_ProjectInformation: return "Project Information";
                case BuiltInCategory.OST_Phases: return "Phases";
                case BuiltInCategory.OST_IOSModelGroups: return "Model Groups";
                case BuiltInCategory.OST_GenericModel: return "Generic Models";
                default: return bic.ToString();
            }
        }
    }
}
