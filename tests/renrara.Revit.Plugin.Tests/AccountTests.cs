using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Autodesk.Revit.UI;
using renrara.Revit.Management;
using renrara.Revit.ObjectLite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace renrara.Revit.Plugin.Tests
{
    /// <summary>
    /// The add-in's account jobs through AccountManagement and ServiceClient, against the web-service stand-in.
    /// </summary>
    public class AccountTests : IClassFixture<StandInService>
    {
        private readonly StandInService service;

        public AccountTests(StandInService service)
        {
            this.service = service;
            AccountManagement.DeleteRegistration();
            renraraPlugin.LoggedOnUser = null;
        }

        /// <summary>A registration as the registration form (Forms/NewMain) makes it.</summary>
        internal static Registration NewRegistration(Country country, string email, string password)
        {
            var registration = new Registration
            {
                System = 1,
                CountryIdx = country.CountryIdx,
                CountryCode = country.CountryCode,
                CountryName = country.CountryName,
                FirstName = "Test",
                LastName = "User",
                EmailAddress = email,
                Privacy = true,
                Terms = true,
                CombinedBIMServiceURL = country.CombinedBIMServiceURL,
                UserPassword = Encryption.Encrypt(password),
                MachineIdentifier = FingerPrint.NewValue(),
                IsFirstUse = true
            };
            registration.ActivationCode = AccountManagement.GeneratePassword(registration);
            return registration;
        }

        /// <summary>What the logon form sends.</summary>
        internal static Registration LogonOf(Country country, string email, string password)
        {
            return new Registration
            {
                EmailAddress = email,
                UserPassword = Encryption.Encrypt(password),
                MachineIdentifier = FingerPrint.NewValue(),
                CountryIdx = country.CountryIdx
            };
        }

        [Fact]
        public void Register_KeepsTheUserAndMailsTheActivationCode()
        {
            Registration registration = NewRegistration(service.Country, "register@example.test", "Secret#1");

            Assert.True(AccountManagement.SaveRegistration(registration));

            Assert.True(registration.UserID > 0);
            Assert.Equal(registration.UserID, AccountManagement.GetRegistrationLocal().UserID);
            Assert.Contains(registration.ActivationCode, service.ReadFile("outbox.txt"));
            Assert.False(AccountManagement.CheckRegistration());
            WindowsRegistry.CreatePluginActivationCodeStore(AccountManagement.RegistrationInfo, true);
            Assert.True(AccountManagement.CheckRegistration());
            Assert.False(AccountManagement.SaveRegistration(NewRegistration(service.Country, "register@example.test", "Other#22")));
        }

        [Fact]
        public void Logon_RightPasswordGivesTheProfile_WrongIsRefused_UnknownUserIsSentToRegister()
        {
            Registration registration = NewRegistration(service.Country, "logon@example.test", "Secret#1");
            Assert.True(AccountManagement.SaveRegistration(registration));

            Assert.Equal(Result.Failed, AccountManagement.PerformLogon(LogonOf(service.Country, "logon@example.test", "Wrong#1"), out Registration refused));
            Assert.Null(refused);
            Assert.Equal(Result.Cancelled, AccountManagement.PerformLogon(LogonOf(service.Country, "nobody@example.test", "Secret#1"), out _));
            Assert.Equal(Result.Succeeded, AccountManagement.PerformLogon(LogonOf(service.Country, "logon@example.test", "Secret#1"), out Registration user));
            Assert.Equal(registration.UserID, user.UserID);
            Assert.Equal(registration.UserPassword, user.UserPassword);
        }

        [Fact]
        public async Task FunctionAccess_FollowsTheServiceForARegisteredUser_AndDefaultsAfterSignOut()
        {
            Registration registration = NewRegistration(service.Country, "access@example.test", "Secret#1");
            Assert.True(AccountManagement.SaveRegistration(registration));
            WindowsRegistry.CreatePluginActivationCodeStore(registration, true);
            service.WriteFile("functionaccess.xml", Encryption.Serialize(new List<FunctionAccess>
            {
                new FunctionAccess { UserID = registration.UserID, FunctionName = "Import Hardware", AllowAccess = true },
                new FunctionAccess { UserID = registration.UserID, FunctionName = "Highlight Openings", AllowAccess = false }
            }));

            await AccessManagement.RefreshUserAccessFromServer();

            Assert.Equal(Result.Succeeded, AccessManagement.IsFunctionVisible(FunctionDefinition.Import));
            Assert.Equal(Result.Cancelled, AccessManagement.IsFunctionVisible(FunctionDefinition.Hightlight));
            Assert.Equal(Result.Cancelled, AccessManagement.IsFunctionVisible(FunctionDefinition.EqiodReports));
            Assert.Contains(WindowsRegistry.GetFunctionAccess(), access => access.FunctionName == "Import Hardware" && access.AllowAccess);

            AccountManagement.DeleteRegistration();
            AccessManagement.RefreshUserAccess();
            Assert.Equal(Result.Failed, AccessManagement.IsFunctionVisible(FunctionDefinition.Import));
            Assert.Equal(Result.Succeeded, AccessManagement.IsFunctionVisible(FunctionDefinition.Export));
        }

        [Fact]
        public async Task ResetCode_StaysWithTheService_WhichChecksItWhenThePasswordIsReset()
        {
            Registration registration = NewRegistration(service.Country, "reset@example.test", "Secret#1");
            Assert.True(AccountManagement.SaveRegistration(registration));
            var user = new Registration { EmailAddress = registration.EmailAddress, CountryIdx = registration.CountryIdx, UserID = registration.UserID, MachineIdentifier = FingerPrint.NewValue() };

            string header = await ServiceClient.ResetAccountPassword(Encryption.SerializeAndEncrypt(user));

            string mailed = Regex.Match(service.ReadFile("outbox.txt"), @"reset code is: (\d+)").Groups[1].Value;
            Assert.False(string.IsNullOrEmpty(header));
            Assert.DoesNotContain(mailed, Encryption.Decrypt(header));
            user.ChallengeCode = mailed == "123456" ? "654321" : "123456";
            Assert.False(await ServiceClient.ResetUpdatePassword(Encryption.SerializeAndEncrypt(user), Encryption.Encrypt("Newpass#1")));
            user.ChallengeCode = mailed;
            Assert.True(await ServiceClient.ResetUpdatePassword(Encryption.SerializeAndEncrypt(user), Encryption.Encrypt("Newpass#1")));
        }
    }

    /// <summary>
    /// Ten failed logons lock this machine out; a stand-in of its own, as the lock-out lasts the day.
    /// </summary>
    public class LockOutTests : IClassFixture<StandInService>
    {
        private readonly StandInService service;

        public LockOutTests(StandInService service)
        {
            this.service = service;
            AccountManagement.DeleteRegistration();
        }

        [Fact]
        public void TenFailedLogons_LockTheMachineOut_EvenForTheRightPassword()
        {
            Registration registration = AccountTests.NewRegistration(service.Country, "lockout@example.test", "Secret#1");
            Assert.True(AccountManagement.SaveRegistration(registration));

            for (int i = 0; i < AccountManagement.MaxLogonAttempts; i++)
            {
                Assert.False(AccountManagement.SecurityAttemptsExceeded());
                Assert.Equal(Result.Failed, AccountManagement.PerformLogon(AccountTests.LogonOf(service.Country, "lockout@example.test", "Wrong#1"), out _));
            }

            Assert.True(AccountManagement.SecurityAttemptsExceeded());
            Assert.Equal(Result.Failed, AccountManagement.PerformLogon(AccountTests.LogonOf(service.Country, "lockout@example.test", "Secret#1"), out _));
        }
    }
}

namespace renrara.Revit.Plugin.Tests
{
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using Autodesk.Revit.UI;
    using renrara.Revit.ObjectLite;
    using renrara.Revit.Plugin.Forms;
    using Xunit;

    /// <summary>
    /// Answers the add-in's modal dialogs as a user would: each step waits until a form of the named class is the top
    /// dialog, then acts on it (fields and buttons by their names in the form). A dialog left waiting is closed after
    /// 30 s, so a missing step fails the test instead of hanging it.
    /// </summary>
    internal sealed class DialogScript : IDisposable
    {
        private readonly Queue<(string Form, Action<Form> Act)> steps = new Queue<(string, Action<Form>)>();
        private readonly Timer timer = new Timer { Interval = 100 };
        private DateTime lastStep = DateTime.Now;

        internal DialogScript()
        {
            // the forms' .resx images load as after the add-in's start
            renraraPlugin.ResolveResourceExtensions();
            timer.Tick += Tick;
            timer.Start();
        }

        internal List<string> Shown { get; } = new List<string>();

        internal int Left => steps.Count;

        internal DialogScript Then(string form, Action<Form> act)
        {
            steps.Enqueue((form, act));
            return this;
        }

        private void Tick(object sender, EventArgs e)
        {
            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
            if (top == null)
                return;
            if (steps.Count > 0 && top.GetType().Name == steps.Peek().Form)
            {
                var step = steps.Dequeue();
                Shown.Add(step.Form);
                lastStep = DateTime.Now;
                top.BeginInvoke(new Action(() => step.Act(top)));
            }
            else if (DateTime.Now - lastStep > TimeSpan.FromSeconds(30))
            {
                Shown.Add("unexpected " + top.GetType().Name);
                lastStep = DateTime.Now;
                top.Close();
            }
        }

        internal static T Field<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        internal static void Type(Form form, string field, string text)
        {
            Field<Control>(form, field).Text = text;
        }

        internal static void Click(Form form, string button)
        {
            Field<Button>(form, button).PerformClick();
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }

    /// <summary>
    /// The access gate (AccessManagement.AllowCommand), the password reset with the mailed code, sign-out and the Account
    /// command, through the add-in's forms answered as a user would.
    /// </summary>
    public class AccessGateTests : IClassFixture<StandInService>, IDisposable
    {
        private readonly StandInService service;

        public AccessGateTests(StandInService service)
        {
            this.service = service;
            AccountManagement.DeleteRegistration();
            AccessManagement.RefreshUserAccess();
            renraraPlugin.LoggedOnUser = null;
            renraraPlugin.IsOffline = false;
            renraraPlugin.Agreements = new List<RegistrationAgreement>();
            ForgetCountries();
        }

        /// <summary>The countries (with their addresses) are asked again: of this class's stand-in, not of another one.</summary>
        private static void ForgetCountries()
        {
            typeof(AccountManagement).GetField("_Countries", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        public void Dispose()
        {
            ForgetCountries();
        }

        /// <summary>A new user registered and activated on this machine, not logged on.</summary>
        private Registration RegisteredUser(string email, params string[] functions)
        {
            Registration registration = AccountTests.NewRegistration(service.Country, email, "Secret#1");
            Assert.True(AccountManagement.SaveRegistration(registration));
            WindowsRegistry.CreatePluginActivationCodeStore(registration, true);
            var access = Encryption.Deserialize<List<FunctionAccess>>(service.ReadFile("functionaccess.xml"));
            access.AddRange(functions.Select(f => new FunctionAccess { UserID = registration.UserID, FunctionName = f, AllowAccess = true }));
            service.WriteFile("functionaccess.xml", Encryption.Serialize(access));
            return registration;
        }

        private static void CloseMessage(Form box) => box.Close();

        [Fact]
        public void Gate_Unregistered_GetsOnlyTheDefaultFunctions()
        {
            using (var script = new DialogScript())
            {
                Assert.Equal(Result.Failed, AccessManagement.AllowCommand(FunctionDefinition.Help));
                Assert.Equal(Result.Succeeded, AccessManagement.AllowCommand(FunctionDefinition.Export));
                Assert.Empty(script.Shown);
            }
        }

        [Fact]
        public void Gate_RegisteredUser_MustAcceptTheAgreements_CancelStops_AcceptIsRecorded()
        {
            Registration user = RegisteredUser("agreements@example.test", "Help Center");
            renraraPlugin.LoggedOnUser = user;

            using (var script = new DialogScript().Then("TermsAndConditions", form => form.Close()))
            {
                Assert.Equal(Result.Cancelled, AccessManagement.AllowCommand(FunctionDefinition.Help));
                Assert.Equal(0, script.Left);
            }
            Assert.DoesNotContain($"UserID=\"{user.UserID}\"", service.ReadFile("agreementacceptances.xml"));

            using (var script = new DialogScript().Then("TermsAndConditions", form =>
            {
                DialogScript.Field<CheckBox>(form, "cbxTerms").Checked = true;
                DialogScript.Field<CheckBox>(form, "cbxPrivacy").Checked = true;
                DialogScript.Click(form, "btnOK");
            }))
            {
                Assert.Equal(Result.Succeeded, AccessManagement.AllowCommand(FunctionDefinition.Help));
                Assert.Equal(0, script.Left);
            }
            var accepted = Encryption.Deserialize<List<RegistrationAgreement>>(service.ReadFile("agreementacceptances.xml"))
                .Where(a => a.UserID == user.UserID && a.AgreementExists).Select(a => a.AgreementType).ToList();
            Assert.Contains(AgreementType.Terms, accepted);
            Assert.Contains(AgreementType.Privacy, accepted);
            Assert.Equal((true, true), WindowsRegistry.GetAgreements());

            using (var script = new DialogScript())
            {
                Assert.Equal(Result.Succeeded, AccessManagement.AllowCommand(FunctionDefinition.Help));
                Assert.Empty(script.Shown);
            }
        }

        [Fact]
        public void Gate_RegisteredUserNotLoggedOn_LogsOnThenGetsTheServiceAccess()
        {
            // The seeded demo user (agreements accepted, every function) registered on this machine, not logged on.
            Registration demo = ServiceClient.GetUserInfo(Encryption.SerializeAndEncrypt(new Registration { EmailAddress = "demo@example.com", CountryIdx = 2 })).GetAwaiter().GetResult();
            demo.ActivationCode = "DEMO01";
            AccountManagement.SaveRegistrationLocal(demo);
            WindowsRegistry.CreatePluginActivationCodeStore(demo, true);

            using (var script = new DialogScript()
                .Then("Logon", form => { DialogScript.Type(form, "txtUserPassword", "Renrara#2025"); DialogScript.Click(form, "btnLogon"); })
                .Then("MessageBoxForm", CloseMessage))
            {
                Assert.Equal(Result.Succeeded, AccessManagement.AllowCommand(FunctionDefinition.Import));
                Assert.Equal(0, script.Left);
            }
            Assert.True(AccountManagement.IsLoggedOn);
            Assert.NotNull(WindowsRegistry.GetLogonDate());

            // Logged on now: no second logon; a function the service does not grant is refused.
            service.WriteFile("functionaccess.xml", Encryption.Serialize(new List<FunctionAccess>
            {
                new FunctionAccess { UserID = demo.UserID, FunctionName = "Display Reports", AllowAccess = false }
            }));
            AccessManagement.RefreshUserAccess();
            using (var script = new DialogScript())
            {
                Assert.Equal(Result.Cancelled, AccessManagement.AllowCommand(FunctionDefinition.EqiodReports));
                Assert.Empty(script.Shown);
            }
        }

        [Fact]
        public void Register_WithAPasswordConfirmationThatDiffers_SendsNothing()
        {
            using (var script = new DialogScript()
                .Then("NewMain", form =>
                {
                    var countries = DialogScript.Field<ComboBox>(form, "cmbCountry");
                    countries.SelectedIndex = countries.Items.Cast<Country>().ToList().FindIndex(c => c.CountryCode == "GB");
                    foreach (var (field, text) in new[] { ("txtFirstName", "Test"), ("txtLastName", "User"), ("txtCompanyName", "Practice"), ("txtPhoneNumber", "0123"),
                                                          ("txtEmail", "mistyped@example.test"), ("txtUserPassword", "Secret#1"), ("txtUserPasswordConfirm", "Secret#2") })
                        DialogScript.Type(form, field, text);
                    DialogScript.Field<CheckBox>(form, "chkTerms").Checked = true;
                    DialogScript.Field<CheckBox>(form, "chkPrivacy").Checked = true;
                    DialogScript.Click(form, "btnNext");
                    form.Close();
                }))
            using (var register = new NewMain(null))
            {
                register.ShowDialog();
                Assert.Equal(0, script.Left);
            }

            Assert.DoesNotContain("mistyped@example.test", service.ReadFile("registrations.xml"));
        }

        [Fact]
        public void ResetPassword_WithTheMailedCode_SetsTheNewPasswordAndLogsOn()
        {
            Registration user = RegisteredUser("forgot@example.test");

            DialogResult result;
            using (var script = new DialogScript()
                .Then("ResetPassword", form => DialogScript.Click(form, "btnRequest"))
                .Then("MessageBoxForm", CloseMessage)
                .Then("ResetPassword", form =>
                {
                    string code = System.Text.RegularExpressions.Regex.Match(service.ReadFile("outbox.txt"), @"reset code is: (\d+)").Groups[1].Value;
                    DialogScript.Type(form, "txtChallenge", code);
                    DialogScript.Click(form, "btnResetPassword");
                })
                .Then("UserPassword", form =>
                {
                    DialogScript.Type(form, "txtUserPassword", "Newpass#99");
                    DialogScript.Type(form, "txtUserPasswordConfirm", "Newpass#99");
                    DialogScript.Click(form, "btnUpdate");
                })
                .Then("MessageBoxForm", CloseMessage)
                .Then("Logon", form => { DialogScript.Type(form, "txtUserPassword", "Newpass#99"); DialogScript.Click(form, "btnLogon"); })
                .Then("MessageBoxForm", CloseMessage))
            using (var reset = new ResetPassword(user.EmailAddress, user.CountryIdx))
            {
                result = reset.ShowDialog();
                Assert.Equal(0, script.Left);
            }

            Assert.Equal(DialogResult.OK, result);
            Assert.True(AccountManagement.IsLoggedOn);
            Assert.Equal(Result.Failed, AccountManagement.PerformLogon(AccountTests.LogonOf(service.Country, user.EmailAddress, "Secret#1"), out _));
            Assert.Equal(Result.Succeeded, AccountManagement.PerformLogon(AccountTests.LogonOf(service.Country, user.EmailAddress, "Newpass#99"), out _));
            Assert.DoesNotContain("<ResetCode ", service.ReadFile("resetcodes.xml"));
        }

        [Fact]
        public void SignOut_InTheAccountManager_RestoresDefaultAccess_AndHidesTheUsersButtons()
        {
            Registration user = RegisteredUser("signout@example.test", "Help Center");
            renraraPlugin.LoggedOnUser = user;
            AccessManagement.RefreshUserAccessFromServer().GetAwaiter().GetResult();
            var ribbon = new UIControlledApplication(new UIApplication(new Autodesk.Revit.ApplicationServices.Application()));
            ribbon.CreateRibbonTab("renrara");
            RibbonItem help = ribbon.CreateRibbonPanel("renrara", "Help").AddItem(new PushButtonData("Help", "Help", "renrara.Revit.Plugin.dll", "renrara.Revit.Plugin.Commands.Command_Help"));
            var button = new KeyValuePair<FunctionDefinition?, RibbonItem>(FunctionDefinition.Help, help);
            renraraPlugin.MenuManager.Buttons.Add(button);
            try
            {
                renraraPlugin.MenuManager.UpdateMenuVisibilityBasedOnUserAccess();
                Assert.True(help.Visible);

                using (var script = new DialogScript()
                    .Then("AccountManager", form => DialogScript.Click(form, "btnSignOut"))
                    .Then("MessageBoxForm", CloseMessage)
                    .Then("AccountManager", form => DialogScript.Click(form, "btnClose")))
                using (var account = new AccountManager())
                {
                    account.ShowDialog();
                    Assert.Equal(0, script.Left);
                }

                Assert.False(help.Visible);
                Assert.Null(AccountManagement.GetRegistrationLocal());
                Assert.Null(renraraPlugin.LoggedOnUser);
                Assert.Null(WindowsRegistry.GetFunctionAccess());
                Assert.Equal(Result.Failed, AccessManagement.AllowCommand(FunctionDefinition.Help));
                Assert.Equal(Result.Succeeded, AccessManagement.AllowCommand(FunctionDefinition.Export));
            }
            finally
            {
                renraraPlugin.MenuManager.Buttons.Remove(button);
            }
        }

        [Fact]
        public void AccountCommand_OpensTheAccountManager_OrStopsWhenOffline()
        {
            var data = new ExternalCommandData(new UIApplication(new Autodesk.Revit.ApplicationServices.Application()));
            string message = string.Empty;

            using (var script = new DialogScript().Then("AccountManager", form => DialogScript.Click(form, "btnClose")))
            {
                Assert.Equal(Result.Succeeded, new Commands.Account().Execute(data, ref message, null));
                Assert.Equal(0, script.Left);
            }

            renraraPlugin.IsOffline = true;
            try
            {
                using (var script = new DialogScript().Then("MessageBoxForm", CloseMessage))
                {
                    Assert.Equal(Result.Cancelled, new Commands.Account().Execute(data, ref message, null));
                    Assert.Equal(new[] { "MessageBoxForm" }, script.Shown);
                }
            }
            finally
            {
                renraraPlugin.IsOffline = false;
            }
        }
    }
}
