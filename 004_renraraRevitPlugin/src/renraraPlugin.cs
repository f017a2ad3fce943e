using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using Autodesk.Revit.UI;
using renrara.Revit.ObjectLite;

namespace renrara.Revit.Plugin
{
    /// <summary>
    /// The add-in's shared state, as the commands, forms and access checks read it.
    /// Written minimally so that the add-in compiles; the start (OnStartup/OnShutdown, the ribbon) is still to come.
    /// </summary>
    public partial class renraraPlugin
    {
        /// <summary>The Revit year the add-in runs in.</summary>
        internal static int RevitVersion { get; set; }

        /// <summary>The agreements of the current user (terms, privacy) and whether they are accepted.</summary>
        internal static List<RegistrationAgreement> Agreements { get; set; } = new List<RegistrationAgreement>();

        internal static bool IsOffline { get; set; }

        internal static bool canReachService { get; set; }

        internal static Registration LoggedOnUser { get; set; }

        internal static BackgroundWorker ExportWorker { get; set; }

        internal static MenuManager MenuManager { get; set; } = new MenuManager();

        /// <summary>
        /// Reads the current agreements and the user's acceptance of them from the service.
        /// </summary>
        internal static async Task FetchAgreements()
        {
            try
            {
                Agreements = await ServiceClient.FetchAgreements(Encryption.SerializeAndEncrypt(AccountManagement.RegistrationInfo ?? new Registration()));
            }
            catch (Exception ex)
            {
                RevitLogger.Log("FetchAgreements()", ex);
            }
        }

        /// <summary>
        /// Refreshes the online state: a network, and the service.
        /// </summary>
        internal static bool CheckOnline()
        {
            IsOffline = !renraraNetwork.NetworkStatus.IsAvailable;
            canReachService = !IsOffline && Services.CheckCanReachServices();
            return !IsOffline;
        }

        /// <summary>
        /// The commands work on an open document.
        /// </summary>
        internal static Result CheckProjectState(ExternalCommandData commandData)
        {
            var document = commandData?.Application?.ActiveUIDocument?.Document;
            if (document == null)
            {
                TaskDialog.Show("renrara", "Please open a Revit project to use renrara.");
                return Result.Cancelled;
            }
            return Result.Succeeded;
        }
    }

    /// <summary>
    /// Shows each ribbon button of the add-in as the user's function access allows.
    /// Written minimally: the ribbon that fills <see cref="Buttons"/> is still to come.
    /// </summary>
    internal class MenuManager
    {
        internal Dictionary<FunctionDefinition, Autodesk.Revit.UI.RibbonItem> Buttons { get; } = new Dictionary<FunctionDefinition, Autodesk.Revit.UI.RibbonItem>();

        internal void UpdateMenuVisibilityBasedOnUserAccess()
        {
            foreach (var button in Buttons)
            {
                button.Value.Visible = AccessManagement.IsFunctionVisible(button.Key) == Result.Succeeded;
            }
        }
    }
}
