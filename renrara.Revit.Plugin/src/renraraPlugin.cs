using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Autodesk.Revit.UI;
using renrara.Revit.ObjectLibrary.Utility;
using renrara.Revit.ObjectLite;

namespace renrara.Revit.Plugin
{
    /// <summary>
    /// The add-in: Revit (through renrara.Revit.Bootstrap) starts it. It loads the user's registration, finds the service,
    /// makes the ribbon with a button per command and shows the buttons as the user's function access allows;
    /// on shutdown it starts the updater (renrara.BIM.AutoUpdate). Its static state is read by the commands, forms and access checks.
    /// </summary>
    public partial class renraraPlugin : IExternalApplication
    {
        internal const string TabName = "renrara";
        internal const string PanelName = "BIM App";

        /// <summary>
        /// One button per command in Commands/: the command's class, the button's text, the function whose access shows
        /// it (the one the command's own check names; null: always shown), its image in Properties/Resources and tooltip.
        /// </summary>
        internal static readonly (string Command, string Text, FunctionDefinition? Function, string Image, string ToolTip)[] Commands =
        {
            ("Export", "Export", FunctionDefinition.Export, "Export", "Export the openings to a file or send them to renrara"),
            ("Import", "Import", FunctionDefinition.Import, "Import", "Import a renrara specification into the openings"),
            ("HardwareApplication", "Hardware", FunctionDefinition.Import, "Hardware", "Assign hardware sets to openings"),
            ("OpeningsViewer", "Openings", FunctionDefinition.OpeningDetails, "Openings", "Opening details"),
            ("Highlight", "Highlight", FunctionDefinition.Hightlight, "Highlight", "Colour the openings with and without hardware"),
            ("Rename", "Rename", FunctionDefinition.IfcExport, "Rename", "Renumber the door marks"),
            ("Reports", "Reports", FunctionDefinition.EqiodReports, "Reports", "Reports"),
            ("Schedule", "Schedule", FunctionDefinition.EqiodSchedule, "CreateSchedule", "Create schedules in the model"),
            ("CreateDoorLegendSheet", "Door Legend", null, null, "Create a door legend sheet"),
            ("DoorCrossSection", "Cross Section", null, null, "Door cross sections"),
            ("Dynamo", "Dynamo", FunctionDefinition.RunDynamoScript, "Dynamo", "Run Dynamo scripts"),
            ("Chat", "Chat", FunctionDefinition.Chat, "Chat", "Chat with renrara"),
            ("Options", "Options", FunctionDefinition.Options, "Options1", "Project, add-in and account settings"),
            ("Account", "Account", null, "Account_Icon", "Your renrara account"),
            ("HelpCenter", "Help Center", FunctionDefinition.Import, "Help1", "Help Center"),
            ("Command_Help", "Help", FunctionDefinition.Help, "Help1", "Help on the website"),
            ("Website", "Website", FunctionDefinition.ViewWebsite, "Website", "The renrara website"),
            ("BimObjects", "BIM Objects", FunctionDefinition.ViewBIM, "BIMObjects", "renrara on bimobject.com"),
            ("About", "About", FunctionDefinition.AboutCommand, "About1", "About the BIM App"),
        };

        /// <summary>The Revit year the add-in runs in.</summary>
        internal static int RevitVersion { get; set; }

        /// <summary>The agreements of the current user (terms, privacy) and whether they are accepted.</summary>
        internal static List<RegistrationAgreement> Agreements { get; set; } = new List<RegistrationAgreement>();

        internal static bool IsOffline { get; set; }

        internal static bool canReachService { get; set; }

        internal static Registration LoggedOnUser { get; set; }

        internal static BackgroundWorker ExportWorker { get; set; }

        internal static MenuManager MenuManager { get; set; } = new MenuManager();

        public Result OnStartup(UIControlledApplication application)
        {
            ResolveResourceExtensions();
            try
            {
                RevitVersion = Convert.ToInt32(application.ControlledApplication.VersionNumber);
                RevitLogger.LogInfo($"renrara BIM App starting in Revit {RevitVersion}");

                Registration registration = AccountManagement.RegistrationInfo;
                IsOffline = !renraraNetwork.NetworkStatus.IsAvailable;
                if (!IsOffline && !string.IsNullOrEmpty(registration?.CountryCode))
                    Services.Initialize(registration.CountryCode);
                CheckOnline();

                if (AccountManagement.IsRegistrationValid(registration) && !AccountManagement.ShouldLogon().GetAwaiter().GetResult())
                    LoggedOnUser = registration;

                if (!IsOffline)
                {
                    // the agreements are asked of the country's service
                    if (!string.IsNullOrEmpty(Services.APIURL))
                        Task.Run(() => FetchAgreements()).GetAwaiter().GetResult();
                    if (AccountManagement.CheckRegistration())
                        RefreshUserAccess();
                }
            }
            catch (Exception ex)
            {
                RevitLogger.Log("OnStartup()", ex);
            }

            try
            {
                CreateRibbon(application);
                MenuManager.UpdateMenuVisibilityBasedOnUserAccess();
            }
            catch (Exception ex)
            {
                RevitLogger.Log("OnStartup() - ribbon", ex);
                return Result.Failed;
            }

            try
            {
                RegisterDetailPane(application);
            }
            catch (Exception ex)
            {
                RevitLogger.Log("OnStartup() - details pane", ex);
            }
            return Result.Succeeded;
        }

        public Result OnShutdown(UIControlledApplication application)
        {
            try
            {
                if (!WindowsRegistry.GetAutoUpdateDisabled())
                    StartAutoUpdate();
            }
            catch (Exception ex)
            {
                RevitLogger.Log("OnShutdown()", ex);
            }
            return Result.Succeeded;
        }

        /// <summary>
        /// The .resx images are read through System.Resources.Extensions 4.0.0.0; the one beside the add-in is 8.0.0.0.
        /// </summary>
        internal static void ResolveResourceExtensions()
        {
            AppDomain.CurrentDomain.AssemblyResolve -= ResolveResourceExtensions;
            AppDomain.CurrentDomain.AssemblyResolve += ResolveResourceExtensions;
        }

        private static Assembly ResolveResourceExtensions(object sender, ResolveEventArgs args)
        {
            // the copy beside the add-in answers for the version that the resources name; loaded by path, so a failed load can't come back here
            string path = Path.Combine(Path.GetDirectoryName(typeof(renraraPlugin).Assembly.Location), "System.Resources.Extensions.dll");
            return new AssemblyName(args.Name).Name == "System.Resources.Extensions" && File.Exists(path) ? Assembly.LoadFrom(path) : null;
        }

        private static void RefreshUserAccess()
        {
            try
            {
                Task.Run(() => AccessManagement.RefreshUserAccessFromServer()).GetAwaiter().GetResult();
            }
            catch (Exception ex)
            {
                RevitLogger.Log("RefreshUserAccess()", ex);
            }
        }

        /// <summary>
        /// The renrara tab and panel with a button per command. A command whose class is not in this assembly still
        /// gets its button (Revit then reports the missing class when it is clicked).
        /// </summary>
        private static void CreateRibbon(UIControlledApplication application)
        {
            Assembly assembly = typeof(renraraPlugin).Assembly;
            application.CreateRibbonTab(TabName);
            RibbonPanel panel = application.CreateRibbonPanel(TabName, PanelName);
            MenuManager.Buttons.Clear();
            bool images = true;

            foreach (var command in Commands)
            {
                string className = $"{typeof(renraraPlugin).Namespace}.Commands.{command.Command}";
                PushButtonData data = null;
                Type type = assembly.GetType(className);
                if (images && type != null && command.Image != null)
                {
                    try
                    {
                        data = GetButtonData(command.Command, command.Text, type, command.Image, command.ToolTip, assembly);
                    }
                    catch (Exception ex)
                    {
                        RevitLogger.Log($"CreateRibbon() - image of {command.Command}; the buttons are made without images", ex);
                        images = false;
                    }
                }
                if (data == null)
                    data = new PushButtonData(command.Command, command.Text, assembly.Location, className) { ToolTip = command.ToolTip, LongDescription = command.ToolTip };

                RibbonItem button = panel.AddItem(data);
                MenuManager.Buttons.Add(new KeyValuePair<FunctionDefinition?, RibbonItem>(command.Function, button));
            }
        }

        /// <summary>
        /// The button with its image (WPF: it fails where WPF does not run).
        /// </summary>
        private static PushButtonData GetButtonData(string name, string text, Type type, string image, string toolTip, Assembly assembly)
        {
            using (Bitmap bitmap = GetImage(image))
                return RevitButtonHelper.GetButtonData(name, text, type, bitmap, toolTip, assembly);
        }

        /// <summary>
        /// A resource image of the add-in as a bitmap (the button images are SVG).
        /// </summary>
        internal static Bitmap GetImage(string name)
        {
            object image = Properties.Resources.ResourceManager.GetObject(name, Properties.Resources.Culture);
            if (image is DevExpress.Utils.Svg.SvgImage svg)
            {
                using (var stream = new MemoryStream(svg.Data))
                    return Svg.SvgDocument.Open<Svg.SvgDocument>(stream).Draw(32, 32);
            }
            return (Bitmap)image;
        }

        /// <summary>
        /// Starts the updater (renrara.BIM.AutoUpdate) beside the add-in with the user's country and the Revit year.
        /// </summary>
        private static void StartAutoUpdate()
        {
            string exe = Path.Combine(Files.AssemblyDirectory, "renrara.BIM.AutoUpdate.exe");
            if (!File.Exists(exe))
            {
                RevitLogger.Log($"StartAutoUpdate() - {exe} not found.");
                return;
            }
            string countryCode = AccountManagement.RegistrationInfo?.CountryCode;
            Process.Start(new ProcessStartInfo(exe, $"{(string.IsNullOrEmpty(countryCode) ? "GLO" : countryCode)} {RevitVersion}")
            {
                UseShellExecute = false,
                WorkingDirectory = Files.AssemblyDirectory
            });
            RevitLogger.LogInfo($"AutoUpdate started: {exe}");
        }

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
            // a service that does not answer is offline too (the Account command, the agreements and the sending need it)
            IsOffline = !canReachService;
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
    /// </summary>
    internal class MenuManager
    {
        /// <summary>The buttons with the function whose access shows them (null: always shown).</summary>
        internal List<KeyValuePair<FunctionDefinition?, RibbonItem>> Buttons { get; } = new List<KeyValuePair<FunctionDefinition?, RibbonItem>>();

        internal void UpdateMenuVisibilityBasedOnUserAccess()
        {
            foreach (var button in Buttons)
            {
                if (button.Key.HasValue)
                    button.Value.Visible = AccessManagement.IsFunctionVisible(button.Key.Value) == Result.Succeeded;
            }
        }
    }
}
