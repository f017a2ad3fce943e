using System.Collections.Generic;
using System.Security;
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
        public void SaveAudit_IsKeptByTheService()
        {
            Registration registration = NewRegistration(service.Country, "audit@example.test", "Secret#1");
            Assert.True(AccountManagement.SaveRegistration(registration));

            Utility.SaveAudit(registration.UserID, "Export command has been executed.");

            Assert.Contains($"\t{registration.UserID}\tExport command has been executed.", service.ReadFile("audit.txt"));
        }

        [Fact]
        public async Task ResetCode_EncryptedByTheService_DecryptsToTheMailedCode()
        {
            Registration registration = NewRegistration(service.Country, "reset@example.test", "Secret#1");
            Assert.True(AccountManagement.SaveRegistration(registration));

            string header = await ServiceClient.ResetAccountPassword(Encryption.SerializeAndEncrypt(new Registration
            {
                EmailAddress = registration.EmailAddress,
                CountryIdx = registration.CountryIdx,
                UserID = registration.UserID,
                MachineIdentifier = FingerPrint.NewValue()
            }));

            string mailed = Regex.Match(service.ReadFile("outbox.txt"), @"reset code is: (\d+)").Groups[1].Value;
            var typed = new SecureString();
            foreach (char c in mailed)
                typed.AppendChar(c);
            Assert.True(Encryption.IsEqualTo(Encryption.DecryptS(header), typed));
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
