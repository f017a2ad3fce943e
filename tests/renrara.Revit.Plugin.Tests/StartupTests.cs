using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Autodesk.Revit.UI;
using renrara.Revit.ObjectLite;
using Xunit;

namespace renrara.Revit.Plugin.Tests
{
    /// <summary>
    /// The add-in's start (renraraPlugin.OnStartup) on the Revit stand-in's application, against the web-service stand-in.
    /// </summary>
    public class StartupTests : IClassFixture<StandInService>
    {
        private readonly StandInService service;

        public StartupTests(StandInService service)
        {
            this.service = service;
            AccountManagement.DeleteRegistration();
            AccessManagement.RefreshUserAccess();
            Services.CombinedAddress = null;
            Services.APIURL = null;
            renraraPlugin.LoggedOnUser = null;
            renraraPlugin.Agreements = new List<RegistrationAgreement>();
            // the add-in asks the countries once a session; each test class has a service of its own
            typeof(AccountManagement).GetField("_Countries", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        /// <summary>The command classes of renrara.Revit.Plugin/src/Commands/*.cs, as written there (built or not).</summary>
        private static List<string> CommandClassesInSource()
        {
            string commands = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..",
                "renrara.Revit.Plugin", "src", "Commands"));
            return Directory.GetFiles(commands, "*.cs")
                .SelectMany(file => Regex.Matches(File.ReadAllText(file), @"class\s+(\w+)\s*:\s*(Autodesk\.Revit\.UI\.)?IExternalCommand").Cast<Match>())
                .Select(match => "renrara.Revit.Plugin.Commands." + match.Groups[1].Value)
                .ToList();
        }

        private static List<PushButton> Start(out Result result)
        {
            var uiApp = new UIApplication(new Autodesk.Revit.ApplicationServices.Application());
            result = new renraraPlugin().OnStartup(new UIControlledApplication(uiApp));
            return uiApp.Ribbon.GetTabs().SelectMany(tab => uiApp.Ribbon.GetPanels(tab)).SelectMany(panel => panel.GetItems()).Cast<PushButton>().ToList();
        }

        [Fact]
        public void OnStartup_ANewUserGetsAButtonPerCommand_ShownAsDefaultAccessAllows()
        {
            List<PushButton> buttons = Start(out Result result);

            Assert.Equal(Result.Succeeded, result);
            List<string> commands = CommandClassesInSource();
            Assert.Equal(19, commands.Count);
            Assert.Equal(commands.OrderBy(c => c), buttons.Select(b => b.ClassName).OrderBy(c => c));
            var assembly = typeof(renraraPlugin).Assembly;
            Assert.All(buttons, b => Assert.Equal(assembly.Location, b.AssemblyName));
            // the commands in the build are the add-in's IExternalCommands (the others are still left out of the build)
            var built = buttons.Select(b => assembly.GetType(b.ClassName)).Where(type => type != null).ToList();
            Assert.Contains(built, type => type.Name == "Website");
            Assert.All(built, type => Assert.True(typeof(IExternalCommand).IsAssignableFrom(type)));

            // no registration: only what needs no function or whose function is open by default
            foreach (var command in renraraPlugin.Commands)
            {
                bool visible = command.Function == null || AccessManagement.DoesUserHaveDefaultFunctionAccess(command.Function.Value);
                Assert.True(visible == buttons.Single(b => b.Name == command.Command).Visible, command.Command);
            }
            Assert.True(buttons.Single(b => b.Name == "Export").Visible);
            Assert.False(buttons.Single(b => b.Name == "Import").Visible);
            Assert.Null(renraraPlugin.LoggedOnUser);

            // after the start the .resx images load (under Mono through the System.Resources.Extensions redirect)
            using (var image = renraraPlugin.GetImage("Export"))
                Assert.Equal(32, image.Width);
            using (var form = new VersionCompare())
                Assert.NotNull(form.IconOptions.Image);
        }

        [Fact]
        public void OnStartup_ARegisteredUserIsLoggedOnFromTheStoredRegistration_AndSeesTheFunctionsTheServiceGrants()
        {
            // the demo user's registration, activated and logged on earlier on this machine, as the logon form leaves it
            Country gb = ServiceClient.GetCountries().GetAwaiter().GetResult().Find(country => country.CountryCode == "GB");
            Assert.Equal(Result.Succeeded, AccountManagement.PerformLogon(AccountTests.LogonOf(gb, "demo@example.com", "Renrara#2025"), out Registration demo));
            AccountManagement.SaveRegistrationLocal(demo);
            WindowsRegistry.CreatePluginActivationCodeStore(demo, true);
            WindowsRegistry.SaveLogonDate();
            service.WriteFile("functionaccess.xml", Encryption.Serialize(new List<FunctionAccess>
            {
                new FunctionAccess { UserID = demo.UserID, FunctionName = "Import Hardware", AllowAccess = true },
                new FunctionAccess { UserID = demo.UserID, FunctionName = "Highlight Openings", AllowAccess = false }
            }));
            AccountManagement.RefreshRegistration();
            AccessManagement.RefreshUserAccess();

            List<PushButton> buttons = Start(out Result result);

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal(demo.UserID, renraraPlugin.LoggedOnUser?.UserID);
            Assert.Equal(service.ServerUrl + "api/", Services.APIURL);   // the addresses of the registration's country
            Assert.NotEmpty(renraraPlugin.Agreements);
            Assert.True(buttons.Single(b => b.Name == "Import").Visible);
            Assert.True(buttons.Single(b => b.Name == "HelpCenter").Visible);
            Assert.False(buttons.Single(b => b.Name == "Highlight").Visible);
            Assert.False(buttons.Single(b => b.Name == "Reports").Visible);
            Assert.Contains(WindowsRegistry.GetFunctionAccess(), access => access.FunctionName == "Import Hardware" && access.AllowAccess);
        }
    }
}
