using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using renrara.Revit.ObjectLite;
using System.Diagnostics;
using System.Windows.Forms;

namespace renrara.Revit.Plugin.Commands
{
	/// <summary>
	/// Opens the help website.
	/// </summary>
	[Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [Journaling(JournalingMode.NoCommandData)]
    public class Command_Help : IExternalCommand
	{
        /// <summary>
        /// The Application API object from Revit.
        /// </summary>
        public UIApplication RevitApp { get; set; }

        /// <summary>
        /// The document API object from Revit.
        /// </summary>
        public UIDocument RevitDoc { get; set; }

		/// <summary>
		/// Execute will be called when the toolbar button is clicked.
		/// </summary>
		/// <param name="commandData">ExternalCommandData object.</param>
		/// <param name="message">Used to display any error messages directly back to the user.</param>
		/// <param name="elements">Not used.</param>
		/// <returns>Success or Failure depending on the outcome.</returns>
		public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
		{
            // Assign the document properties to easier to use local variables.
            RevitApp = commandData.Application;
            RevitDoc = RevitApp.ActiveUIDocument;

            try
            {
                // Only Failed or Cancelled stop the command here, and that result is returned to
                // Revit; any other result lets it continue.
                Result accessResult = AccessManagement.AllowCommand(FunctionDefinition.Help);
                if (accessResult == Result.Failed || accessResult == Result.Cancelled)
                    return accessResult;

                RevitLogger.LogInfo("Help command has been executed.");
                
                // The audit entry is written only for a valid registration.
                if (AccountManagement.IsRegistrationValid(AccountManagement.RegistrationInfo))
                {
                    Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, "Help command has been executed.");
                }

                try
                {
                    // A failure to launch the browser is only logged, and the command still
                    // returns Succeeded.
                    Process.Start(new ProcessStartInfo("https://www.hardware-group.example/en"));
                }
                catch (Exception ex)
                {
                    RevitLogger.Log("Error opening website", ex);
                }
                return Result.Succeeded;
            }
            catch
            {
                // Any exception from the access check, logging or audit still opens the website,
                // so the help page is shown even when those steps fail.
                try
                {
                    Process.Start(new ProcessStartInfo("https://www.hardware-group.example/en"));
                }
                catch (Exception e)
                {
                    RevitLogger.Log("Error opening website", e);
                }
            }

            // Reached only after the outer catch, so exceptions never make this command report
            // failure.
            return Result.Succeeded;
        }
    }
}
