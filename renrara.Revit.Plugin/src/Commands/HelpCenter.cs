using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using renrara.Revit.ObjectLite;
using HelpCenterHome = renrara.Revit.Plugin.HelpCenter;
using System.Windows.Forms;

namespace renrara.Revit.Plugin.Commands
{
	/// <summary>
	/// Opens the Help Center.
	/// </summary>
	[Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [Journaling(JournalingMode.NoCommandData)]
    public class HelpCenter : IExternalCommand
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
		/// A meaningful implementation of the Execute interface method.
		/// </summary>
		/// <param name="commandData">A reference to an object that is an argument to all external application
		/// methods. It gives access to the Revit application, document view, and any messages and
		/// elements in the case of a failure or cancellation reported from the previous executing
		/// external command.</param>
		/// <param name="message">A value that can be set by the external application when
		/// it returns Result.Failed to indicate that there is an error, or Result.Cancelled
		/// to indicate that the user cancelled the operation.
		/// This message will be shown to the user if one is provided.</param>
		/// <param name="elements">The ElementSet contains a selection of elements in the user interface that resulted from the operation being terminated unsuccessfully.</param>
		/// <returns>Execution result</returns>
		public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
		{
            // Assign the document properties to easier to use local variables.
            RevitApp = commandData.Application;
            RevitDoc = RevitApp.ActiveUIDocument;

            RevitLogger.LogInfo("Help Center command has been executed.");

            Result accessResult = AccessManagement.AllowCommand(FunctionDefinition.Import);
            if (accessResult == Result.Failed || accessResult == Result.Cancelled)
                return accessResult;
            try
            {
                Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, "Help Center command has been executed.");
            }
            catch { }

            try
            {
                using (HelpCenterHome hch = new HelpCenterHome())
                {
                    hch.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                RevitLogger.Log("Error opening Help Center", ex);
            }
            
			return Result.Succeeded;
		}
    }
}
