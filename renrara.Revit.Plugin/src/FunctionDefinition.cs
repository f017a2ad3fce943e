namespace renrara.Revit.Plugin
{
    /// <summary>
    /// The add-in's functions, as AccessManagement keys their default access and names.
    /// The commands name several functions by older names; those are the same values.
    /// </summary>
    public enum FunctionDefinition
    {
        HardwareApplication,
        RenameOpenings,
        DisplayReports,
        CreateSchedule,
        Options,
        ExportOpenings,
        ImportHardware,
        HelpCenter,
        ViewWebsite,
        ViewBIM,
        AboutBIMApp,
        OpeningsViewer,
        HighlightOpenings,
        RunDynamoScript,
        ViewInspection,
        Chat,
        VersionCompare,
        IfcExport,

        // Names used by the commands
        Export = ExportOpenings,
        Import = ImportHardware,
        Hightlight = HighlightOpenings,
        AboutCommand = AboutBIMApp,
        OpeningDetails = OpeningsViewer,
        EqiodReports = DisplayReports,
        EqiodSchedule = CreateSchedule,
        Help = HelpCenter
    }
}
