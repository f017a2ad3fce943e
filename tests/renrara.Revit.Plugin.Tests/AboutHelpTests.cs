using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using renrara.Revit.ObjectLite;
using Xunit;

namespace renrara.Revit.Plugin.Tests
{
    /// <summary>
    /// About and the Help Center, run as Revit runs the commands, against the web-service stand-in.
    /// </summary>
    public class AboutHelpTests : IClassFixture<StandInService>
    {
        private readonly StandInService service;

        public AboutHelpTests(StandInService service)
        {
            this.service = service;
            AccountManagement.DeleteRegistration();
            AccessManagement.RefreshUserAccess();
            renraraPlugin.LoggedOnUser = null;
            renraraPlugin.Agreements = new List<RegistrationAgreement>();
        }

        private static string HelpFile => Path.Combine(Files.AssemblyDirectory, "BIMHelp.xml");

        [Fact]
        public void HelpCenter_ShowsTheTopicsOfBIMHelpXml_AndTheGuideOfTheChosenTopic()
        {
            // the demo user, registered and logged on on this machine (the command asks for the Import function)
            Country gb = ServiceClient.GetCountries().GetAwaiter().GetResult().Find(country => country.CountryCode == "GB");
            Services.SetServiceURL(gb);
            Assert.Equal(Result.Succeeded, AccountManagement.PerformLogon(AccountTests.LogonOf(gb, "demo@example.com", "Renrara#2025"), out Registration demo));
            AccountManagement.SaveRegistrationLocal(demo);
            WindowsRegistry.CreatePluginActivationCodeStore(demo, true);
            WindowsRegistry.SaveLogonDate();
            File.WriteAllText(HelpFile,
                "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n<BIMHelpTopics><HelpTopics>\n" +
                "  <Topic Topic=\"Door Legend\" SortOrder=\"2\"><![CDATA[Makes a sheet with a legend row per Type Mark.]]><SubTopics>\n" +
                "    <SubTopic Topic=\"Legend setup\" SortOrder=\"1\" HelpVideo=\"file:///tmp/legend.mp4\"><![CDATA[Place one door legend component in a legend view.]]></SubTopic>\n" +
                "  </SubTopics></Topic>\n" +
                "  <Topic Topic=\"Cross Section\" SortOrder=\"1\"><![CDATA[Draws a door through its wall.]]></Topic>\n" +
                "</HelpTopics></BIMHelpTopics>");
            try
            {
                using (var model = new TestModel())
                {
                    var topics = new List<string>();
                    string guide = null;
                    ModalForms.CloseWhile(() => LegendCrossSectionTests.Run(new Commands.HelpCenter(), model.Document, out _), out Result result, form =>
                    {
                        var tree = (TreeView)form.Controls.Find("tvTopics", true).Single();
                        topics.AddRange(tree.Nodes.Cast<TreeNode>().Select(node => node.Text + "/" + string.Join(",", node.Nodes.Cast<TreeNode>().Select(sub => sub.Text))));
                        tree.SelectedNode = tree.Nodes[1].Nodes[0];
                        guide = form.Controls.Find("rtbGuide", true).Single().Text;
                    });

                    Assert.Equal(Result.Succeeded, result);
                    Assert.Equal(new[] { "Cross Section/", "Door Legend/Legend setup" }, topics);
                    Assert.Equal("Place one door legend component in a legend view.", guide);
                }
            }
            finally
            {
                File.Delete(HelpFile);
            }
        }

        [Fact]
        public void HelpCenter_WithoutBIMHelpXml_WritesItsDefaultTopicsBesideTheAddIn()
        {
            File.Delete(HelpFile);
            try
            {
                using (new HelpCenter())
                {
                }

                BIMHelpTopics written = Encryption.Deserialize<BIMHelpTopics>(File.ReadAllText(HelpFile));
                Assert.Equal(9, written.Topics.Count);
                Assert.Equal(new[] { "Quick Export", "Advanced Export" }, written["Export Openings"].SubTopics.Select(sub => sub.Topic));
            }
            finally
            {
                File.Delete(HelpFile);
            }
        }

        [Fact]
        public void About_ShowsTheAddInsVersionAndTheRegistrationItIsGiven()
        {
            using (var model = new TestModel())
            {
                AccountManagement.RegistrationInfo = new Registration
                {
                    UserID = 42, FirstName = "Ann", LastName = "Archer", EmailAddress = "ann@example.test",
                    Practice = "Archer Architects", CountryName = "United Kingdom"
                };
                List<string> registered = ModalForms.CloseWhile(() => LegendCrossSectionTests.Run(new Commands.About(), model.Document, out _), out Result result);
                AccountManagement.RegistrationInfo = null;
                List<string> unregistered = ModalForms.CloseWhile(() => LegendCrossSectionTests.Run(new Commands.About(), model.Document, out _), out _);

                Assert.Equal(Result.Succeeded, result);
                string about = Assert.Single(registered);
                Assert.Contains("Version " + typeof(renraraPlugin).Assembly.GetName().Version, about);
                Assert.Contains("Registered to: Ann Archer\nE-mail: ann@example.test\nPractice: Archer Architects\nCountry: United Kingdom\nUser ID: 42", about);
                Assert.Contains("Not registered.", Assert.Single(unregistered));
                Assert.Contains("About command has been executed.", service.ReadFile("audit.txt"));
            }
        }
    }
}
