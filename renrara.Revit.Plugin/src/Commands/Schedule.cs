/*
 * A Revit external command that creates schedules in the active document from the project model.
 * It keeps the application and active document in static properties, so they stay set after the
 * command returns. The steps run in this order: log, project state check, visibility check, audit,
 * building the project, filling in missing parameter mappings, the project name warning, and then
 * schedule creation.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using renrara.Revit.ObjectLite;
using renrara.Revit.ObjectLibrary;
using renrara.Revit.Plugin.Forms;
using System;

namespace renrara.Revit.Plugin.Commands
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [Journaling(JournalingMode.UserChoice)]
    internal class Schedule : IExternalCommand
    {
        internal static UIApplication RevitApp
        {
            get;
            set;
        }
        internal static UIDocument RevitDoc
        {
            get;
            set;
        }

        public Result Execute(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            RevitApp = commandData.Application;
            RevitDoc = RevitApp.ActiveUIDocument;

            RevitLogger.LogInfo("Schedule command has been executed.");

            if (renraraPlugin.CheckProjectState(commandData) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            // The visibility check runs only after the project state check has passed. Only
            // Cancelled and Failed stop the command.
            Result result = AccessManagement.IsFunctionVisible(FunctionDefinition.EqiodSchedule);
            if (result == Result.Cancelled || result == Result.Failed)
            {
                return result;
            }

            Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, $"Schedule command has been executed.");


            var project = ProjectManagement.InitializeProject(RevitDoc);
            // Mappings are expanded only when they are null or empty, so existing mappings are
            // left as they are.
            if (project.ParameterMapping == null || project.ParameterMapping?.Count == 0)
            {
                ProjectHelper.ExpandMappings(project);
            }

            if (ProjectManagement.ProjectNameWarningVisual(project))
            {
                return Result.Cancelled;
            }

            // Any exception from schedule creation is logged and swallowed, so the command still
            // returns Succeeded.
            try
            {
                ScheduleCreator scheduleCreator = new();
                scheduleCreator.CreateAndAddSchedules(RevitDoc, project);
            }
            catch (Exception ex)
            {
                RevitLogger.Log("Error opening Schedule window", ex);
            }

            return Result.Succeeded;
        }
    }
}
