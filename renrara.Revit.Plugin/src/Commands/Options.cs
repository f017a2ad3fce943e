/*
 * Implements a Revit command that edits project settings through the Options form and keeps the
 * stored registration in step with them. After the state, access and project-name checks, it loads
 * the project and reads the auto-update setting from the registry. It then shows the form. On OK
 * it copies the categories, contact, display and parameter settings into the project and saves it.
 * It then merges the specifier, service and country data into the locally stored registration,
 * attaches that registration to the project and saves both. A failure in the registration step is
 * only logged. Other failures are audited, shown to the user and return Failed.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using renrara.Revit.ObjectLibrary;
using renrara.Revit.ObjectLite;
using RevitHelper = renrara.Revit.ObjectLibrary.RevitHelper;
using renrara.Revit.Plugin.Forms;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;

namespace renrara.Revit.Plugin.Commands
{
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    [Autodesk.Revit.Attributes.Journaling(Autodesk.Revit.Attributes.JournalingMode.NoCommandData)]
    public class Options : IExternalCommand
    {
        public UIApplication RevitApp { get; set; }
        public UIDocument RevitDoc { get; set; }
        public bool RequiresTransaction { get; set; }

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            RevitApp = commandData.Application;
            RevitDoc = RevitApp.ActiveUIDocument;

            RevitLogger.LogInfo("Options command has been executed");
            //Check if the project state is fine to execute this process.
            var result = renraraPlugin.CheckProjectState(commandData);
            if (result == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            //Check if user has rights to display options.
            result = AccessManagement.AllowCommand(FunctionDefinition.Options);
            if (result == Result.Failed || result == Result.Cancelled)
            {
                return result;
            }

            RevitLogger.LogInfo("Options command is allowed");

            // A failing audit write is ignored so that it cannot block the command.
            try
            {
                RevitLogger.LogInfo("Auditing Options Command Action");
                Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, "Options command has been executed.");
            }
            catch { }

            RevitLogger.LogInfo("Initializing Project");
            Project proj = ProjectManagement.InitializeProject(RevitDoc);

            RevitLogger.LogInfo("Project Name Visual Warning check");
            if (ProjectManagement.ProjectNameWarningVisual(proj))
            {
                return Result.Cancelled;
            }

            try
            {
                RevitLogger.LogInfo("Prepping options dialog display");

                var ironmongery = proj.IronmongeryParameterName;
                var hardwareSet = proj.HardwareSetParameterName;
                var doorlink = proj.DoorLinkParameterName;
                var handing = proj.HandingParameterName;
                var renraraName = proj.RenraraGroupName;
                var delimiter = proj.ParameterDelimiter;
                var parameterTemplate = proj.ParameterTemplate;
                var parameterOption = proj.ParameterOption;
                // Loaded from the registry before the form opens, so the form shows this machine's
                // current setting.
                proj.DisableAutoUpdate = WindowsRegistry.GetAutoUpdateDisabled();

                // Without loaded registration info, the network-check option is shown disabled.
                bool IsNetworkCheckOptionDisabled = (AccountManagement.RegistrationInfo == null);

                using (var form = new Forms.Options(RevitDoc, proj, IsNetworkCheckOptionDisabled))
                {
                    RevitHelper.SetActiveScreen(proj, form);
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        // Selected categories are stored as long ids, the form
                        // ConvertLongCategoriesToObject turns back into categories.
                        proj.DoorCategories = RevitHelper.ConvertCategoriesToLong(form.SelectedDoorCategories);
                        proj.WindowCategories = RevitHelper.ConvertCategoriesToLong(form.SelectedWindowCategories);
                        proj.SpecifierEmail = form.SpecifierEmail;
                        proj.DisplayOnScreen = form.SelectedMonitor;
                        proj.AlwaysShowDetailsPane = form.AlwaysDisplayDetailsPane;

                        proj.ParameterMapping = form.ProjectDetails.ParameterMapping;
                        proj.MultipleParameterPrefix = form.ProjectDetails.MultipleParameterPrefix;

                        proj.DoorLinkParameterName = form.ProjectDetails.DoorLinkParameterName;
                        proj.RenraraGroupName = form.ProjectDetails.RenraraGroupName;
                        proj.HandingParameterName = form.ProjectDetails.HandingParameterName;
                        proj.IronmongeryParameterName = form.ProjectDetails.IronmongeryParameterName;
                        proj.HardwareSetParameterName = form.ProjectDetails.HardwareSetParameterName;
                        proj.IsCustomParameters = form.ProjectDetails.IsCustomParameters;

                        if (proj.UserDetails != null)
                        {
                            proj.UserDetails.AlwaysShowDetailsPane = form.AlwaysDisplayDetailsPane;
                        }

                        // Saved once here, so the form's settings persist even if the registration
                        // step below throws.
                        ProjectManagement.SaveProject(proj);

                        try
                        {
                            // The locally stored registration is the copy compared against the
                            // form's specifier and later written back.
                            var oldReg = AccountManagement.GetRegistrationLocal();
                            if (AccountManagement.IsRegistrationValid(AccountManagement.RegistrationInfo))
                            {
                                if (form.SelectedSpecifier != null)
                                {
                                    // The specifier is updated only when the id changes. For
                                    // example, stored id 12 with selected id 15 updates the
                                    // in-memory registration and clears its GUID. It then sends
                                    // the encrypted registration to the service, waiting
                                    // synchronously, saves it, and mirrors the same values into
                                    // the local copy.
                                    if (oldReg.SpecifierID != form.SelectedSpecifier.UserID)
                                    {
                                        AccountManagement.RegistrationInfo.SpecifierID = form.SelectedSpecifier.UserID;
                                        AccountManagement.RegistrationInfo.SpecifierName = form.SelectedSpecifier.FirstNames;
                                        AccountManagement.RegistrationInfo.SpecifierGUID = string.Empty;
                                        ServiceClient.SetSpecifier(Encryption.SerializeAndEncrypt(AccountManagement.RegistrationInfo)).Wait();
                                        AccountManagement.SaveRegistration(AccountManagement.RegistrationInfo);

                                        oldReg.SpecifierID = form.SelectedSpecifier.UserID;
                                        oldReg.SpecifierName = form.SelectedSpecifier.FirstNames;
                                        oldReg.SpecifierGUID = string.Empty;
                                    }
                                }

                                // Service addresses and country data are copied from the in-memory
                                // registration whenever it is valid, even if the specifier did not
                                // change.
                                oldReg.CombinedBIMServiceURL = AccountManagement.RegistrationInfo.CombinedBIMServiceURL;
                                oldReg.BIMServiceURL = AccountManagement.RegistrationInfo.BIMServiceURL;
                                oldReg.FileURL = AccountManagement.RegistrationInfo.FileURL;
                                oldReg.CountryIdx = AccountManagement.RegistrationInfo.CountryIdx;
                                oldReg.CountryName = AccountManagement.RegistrationInfo.CountryName;
                                oldReg.CountryCode = AccountManagement.RegistrationInfo.CountryCode;
                            }

                            // First-use is cleared and the details-pane choice is stored whether
                            // or not the registration is valid.
                            oldReg.IsFirstUse = false;
                            oldReg.AlwaysShowDetailsPane = form.AlwaysDisplayDetailsPane;
                            proj.UserDetails = oldReg;

                            // A second save stores the project with the merged registration as its
                            // user details.
                            ProjectManagement.SaveProject(proj);
                            AccountManagement.SaveRegistrationLocal(oldReg);
                        }
                        catch (Exception ex)
                        {
                            RevitLogger.Log("Backup Registration Data", ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, ex.Message);
                Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, ex.StackTrace);
                MessageBox.Show("An error occurred while saving the settings and making changes to your project.\nError Message: " + ex.Message, "Unknown Error while saving settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return Result.Failed;
            }

            return Result.Succeeded;
        }
    }
}
