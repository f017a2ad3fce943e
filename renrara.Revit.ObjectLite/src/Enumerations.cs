using System;

namespace renrara.Revit.ObjectLite
{
    /// <summary>
    /// Agreement types, stored as the byte AgreementTypeID
    /// </summary>
    public enum AgreementType : byte
    {
        None = 0,
        Terms = 1,
        TermsAndConditions = Terms,
        Privacy = 2,
        BIM = 3
    }

    /// <summary>
    /// What an openings document was created for
    /// </summary>
    public enum DocumentType
    {
        Full,
        Builder,
        Openings,
        OpeningsExport,
        Rename,
        SPEC_OPENINGS,
        SelectionOpenings
    }

    /// <summary>
    /// Status of a door, parsed from its name
    /// </summary>
    public enum DoorStatusChar
    {
        None,
        Ignored,
        MarkedForDeletion,
        Finished
    }

    /// <summary>
    /// Status of a door, castable to DoorStatusChar
    /// </summary>
    public enum DoorStatus
    {
        None = DoorStatusChar.None,
        Ignored = DoorStatusChar.Ignored,
        MarkedForDeletion = DoorStatusChar.MarkedForDeletion,
        Finished = DoorStatusChar.Finished
    }

    /// <summary>
    /// How a parameter value is read from the model
    /// </summary>
    public enum ParameterType
    {
        None,
        Text,
        Room,
        ElementId,
        Reference
    }

    public enum ImportType
    {
        None
    }

    public enum ExportType
    {
        None
    }
}

namespace renrara.Revit.ObjectLite.Component
{
    /// <summary>
    /// Kind of element a BaseElement describes
    /// </summary>
    public enum ElementType
    {
        None
    }
}

// Stands in for the maker's admin enumerations library: ISpec's Country, ISpecUser and Region name it, but use none of its types
namespace EnumAdmins { }
