// Stands in for Revit's RevitAPI.dll: the enumerations the add-in names.
// The numbers are the stand-in's own, except the four parameter ids that renrara.Revit.ObjectLibrary's Opening.cs compares as raw numbers.
using System;

namespace Autodesk.Revit.DB
{
    public enum BuiltInCategory
    {
        INVALID = -1,
        OST_Doors = -2000023,
        OST_Windows = -2000014,
        OST_Walls = -2000011,
        OST_Rooms = -2000160,
        OST_Levels = -2000240,
        OST_Views = -2000279,
        OST_Sheets = -2003100,
        OST_Schedules = -2000573,
        OST_TitleBlocks = -2000280,
        OST_RvtLinks = -2001352,
        OST_Materials = -2000700,
        OST_TextNotes = -2000300,
        OST_LegendComponents = -2000576,
        OST_DoorTags = -2000460,
        OST_Viewports = -2000510,
        OST_ProjectInformation = -2003101,
        OST_Phases = -2000560,
        OST_IOSModelGroups = -2000095,
        OST_GenericModel = -2000151
    }

    public enum BuiltInParameter
    {
        INVALID = -1,
        ALL_MODEL_INSTANCE_COMMENTS = -1015083,
        DOOR_FRAME_MATERIAL = -1001210,
        ALL_MODEL_MARK = -1001203,
        DOOR_NUMBER = ALL_MODEL_MARK,
        ALL_MODEL_TYPE_MARK = -1001405,
        ALL_MODEL_TYPE_NAME = -1002002,
        ALL_MODEL_FAMILY_NAME = -1002003,
        ELEM_FAMILY_PARAM = -1002052,
        ELEM_TYPE_PARAM = -1002051,
        DOOR_WIDTH = -1001101,
        DOOR_HEIGHT = -1001102,
        DOOR_THICKNESS = -1001103,
        DOOR_FIRE_RATING = -1001104,
        DOOR_FROM_ROOM_PARAM = -1001105,
        DOOR_TO_ROOM_PARAM = -1001106,
        WINDOW_WIDTH = -1001107,
        WINDOW_HEIGHT = -1001108,
        FAMILY_WIDTH_PARAM = -1001109,
        FAMILY_HEIGHT_PARAM = -1001110,
        FAMILY_THICKNESS_PARAM = -1001111,
        FAMILY_LEVEL_PARAM = -1001112,
        GENERIC_HEIGHT = -1001113,
        GENERIC_THICKNESS = -1001114,
        HOST_ROOM_NAME = -1001115,
        TO_ROOM_PARAM = -1001116,
        WALL_ATTR_WIDTH_PARAM = -1001117,
        OPTION_SET_ID = -1001118,
        ROOM_NAME = -1001119,
        ROOM_NUMBER = -1001120,
        LEGEND_COMPONENT = -1001121,
        LEGEND_COMPONENT_VIEW = -1001122,
        LEGEND_COMPONENT_DETAIL = -1001123
    }

    public enum StorageType
    {
        None = 0,
        Integer = 1,
        Double = 2,
        String = 3,
        ElementId = 4
    }

    public enum ViewType
    {
        Undefined = 0,
        FloorPlan = 1,
        CeilingPlan = 2,
        Elevation = 3,
        ThreeD = 4,
        Schedule = 5,
        DrawingSheet = 6,
        Legend = 11,
        Section = 117
    }

    public enum ViewDuplicateOption
    {
        Duplicate = 0,
        WithDetailing = 1,
        AsDependent = 2
    }

    public enum TransactionStatus
    {
        Uninitialized = 0,
        Started = 1,
        RolledBack = 2,
        Committed = 3,
        Error = 5
    }

    public enum HorizontalTextAlignment
    {
        Left = 1,
        Center = 2,
        Right = 4
    }

    public enum ExportPaperFormat
    {
        Default = 0
    }

    public enum ScheduleFilterType
    {
        Equal = 2,
        HasValue = 16
    }

    public enum ScheduleSortOrder
    {
        Ascending = 0,
        Descending = 1
    }

    public enum WorksetKind
    {
        UserWorkset = 1
    }
}

namespace Autodesk.Revit.Attributes
{
    public enum TransactionMode { Manual = 1, ReadOnly = 2 }
    public enum RegenerationOption { Manual = 1 }
    public enum JournalingMode { UsingCommandData = 0, NoCommandData = 1, UserChoice = 2, UsingCurrentJournalingSetting = 3 }

    [AttributeUsage(AttributeTargets.Class)]
    public class TransactionAttribute : Attribute
    {
        public TransactionAttribute(TransactionMode mode) { Mode = mode; }
        public TransactionMode Mode { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RegenerationAttribute : Attribute
    {
        public RegenerationAttribute(RegenerationOption option) { Option = option; }
        public RegenerationOption Option { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class JournalingAttribute : Attribute
    {
        public JournalingAttribute(JournalingMode mode) { Mode = mode; }
        public JournalingMode Mode { get; private set; }
    }
}

namespace Autodesk.Revit.Exceptions
{
    /// <summary>Thrown when the user cancels (e.g. a pick); the stand-in throws it where nothing can be picked.</summary>
    public class OperationCanceledException : Exception
    {
        public OperationCanceledException(string message) : base(message) { }
    }
}

// Namespaces the add-in imports without using a type from them.
namespace Autodesk.Revit.DB.Structure { internal static class NamespacePlaceholder { } }
namespace Autodesk.Revit.DB.Plumbing { internal static class NamespacePlaceholder { } }
namespace Autodesk.Revit.DB.Mechanical { internal static class NamespacePlaceholder { } }
namespace Autodesk.Revit.DB.Electrical { internal static class NamespacePlaceholder { } }
namespace Autodesk.Revit.DB.Events { internal static class NamespacePlaceholder { } }
