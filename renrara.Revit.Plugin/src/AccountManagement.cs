using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.RevitAddIns;
using renrara.Revit.Management;
using renrara.Revit.ObjectLite;

namespace renrara.Revit.Plugin
{
    /// <summary>
    /// The user's renrara account: the registration kept on this machine (<see cref="WindowsRegistry"/>), registering and
    /// logging on with the renrara service, and the dialogs that do so.
    /// </summary>
    internal static class AccountManagement
    {
        /// <summary>Failed logons of this machine in a day after which the service locks it out.</summary>
        internal const int MaxLogonAttempts = 10;

        private static Registration _RegistrationInfo;
        private static bool _RegistrationLoaded;
        private static List<Country> _Countries;

        /// <summary>
        /// The registration of this machine's user, as kept locally; null when there is none.
        /// </summary>
        internal static Registration RegistrationInfo
        {
            get
            {
                if (!_RegistrationLoaded)
                    RefreshRegistration();
                return _RegistrationInfo;
            }
            set
            {
                // The agreements fetched belong to the user they were fetched for: fetched again for another one.
                if (renraraPlugin.Agreements.Exists(match => match.UserID != (value?.UserID ?? 0)))
                    renraraPlugin.Agreements = new List<RegistrationAgreement>();
                _RegistrationInfo = value;
                _RegistrationLoaded = true;
            }
        }

        /// <summary>
        /// The countries the service serves, asked once.
        /// </summary>
        internal static List<Country> Countries
        {
            get
            {
                if (_Countries == null || _Countries.Count == 0)
                {
                    try
                    {
                        _Countries = Task.Run(() => ServiceClient.GetCountries()).GetAwaiter().GetResult();
                    }
                    catch (Exception ex)
                    {
                        RevitLogger.Log("Unable to retrieve the countries", ex);
                    }
                }
                return _Countries;
            }
        }

        internal static bool IsLoggedOn => renraraPlugin.LoggedOnUser != null && IsRegistrationValid(renraraPlugin.LoggedOnUser);

        internal static bool Is2022OrGreater => renraraPlugin.RevitVersion >= 2022;

        internal static string SecurityMessage =>
            $"The number of failed logons from this machine has reached {MaxLogonAttempts}.\nLogon and account changes are locked for today.\n\nPlease try again tomorrow or contact support.";

        /// <summary>
        /// A registration the service knows: it has a user ID and an email address, and is not deleted.
        /// </summary>
        internal static bool IsRegistrationValid(Registration registration)
        {
            return registration != null && registration.UserID > 0 && !string.IsNullOrEmpty(registration.EmailAddress) && !registration.IsDeleted;
        }

        /// <summary>
        /// True when the user is registered and has activated the add-in with the code the service mailed.
        /// </summary>
        internal static bool CheckRegistration()
        {
            return IsRegistrationValid(RegistrationInfo) && WindowsRegistry.PluginActivationCodeProvided();
        }

        /// <summary>
        /// True when the user has not logged on in this session and the last logon on this machine is older than the
        /// user's offline allowance (hours; 168 unless the service says otherwise).
        /// </summary>
        internal static Task<bool> ShouldLogon()
        {
            if (IsLoggedOn)
                return Task.FromResult(false);

            DateTime? lastLogon = WindowsRegistry.GetLogonDate();
            int allowance = RegistrationInfo?.OfflineAllowance > 0 ? RegistrationInfo.OfflineAllowance : 168;
            return Task.FromResult(!lastLogon.HasValue || DateTime.Now - lastLogon.Value > TimeSpan.FromHours(allowance));
        }

        /// <summary>
        /// Registers or activates the account (Forms.NewMain) when it is not registered and activated, else logs on (Forms.Logon).
        /// </summary>
        internal static ManageAccountStatus ManageAccount(Form owner = null)
        {
            if (!IsRegistrationValid(RegistrationInfo) || !WindowsRegistry.PluginActivationCodeProvided())
            {
                using (var register = new Forms.NewMain(IsRegistrationValid(RegistrationInfo) ? RegistrationInfo : null))
                {
                    DialogResult result = owner == null ? register.ShowDialog() : register.ShowDialog(owner);
                    if (!IsRegistrationValid(RegistrationInfo))
                        return result == DialogResult.Cancel ? ManageAccountStatus.Cancelled : ManageAccountStatus.Reload;

                    if (!WindowsRegistry.PluginActivationCodeProvided())
                        return ManageAccountStatus.Activate;

                    // Activated with the mailed code: the service keeps it (a logon elsewhere activates that machine too).
                    UpdateRegistration(RegistrationInfo);
                    return ManageAccountStatus.Updated;
                }
            }

            using (var logon = new Forms.Logon())
            {
                switch (owner == null ? logon.ShowDialog() : logon.ShowDialog(owner))
                {
                    case DialogResult.OK:
                        return ManageAccountStatus.Success;
                    case DialogResult.Abort:
                        return ManageAccountStatus.Reload;
                    default:
                        return ManageAccountStatus.Cancelled;
                }
            }
        }

        /// <summary>
        /// Shows the logon dialog.
        /// </summary>
        /// <returns>True when the user is logged on.</returns>
        internal static bool VisualLogon()
        {
            using (var logon = new Forms.Logon())
            {
                if (logon.ShowDialog() != DialogResult.OK)
                    return false;
            }
            return IsLoggedOn;
        }

        /// <summary>
        /// Asks the service to log the user on with the e-mail address, country and encrypted password given.
        /// </summary>
        /// <returns>Succeeded with the user's profile; Failed for a wrong password or a locked-out machine; Cancelled when the
        /// service does not know the user (the caller offers registration).</returns>
        internal static Result PerformLogon(Registration registration, out Registration loggedOnUser)
        {
            loggedOnUser = null;
            try
            {
                Registration answer = Task.Run(() => ServiceClient.PeformLogon(Encryption.SerializeAndEncrypt(registration))).GetAwaiter().GetResult();
                if (answer == null)
                    return Result.Failed;

                if (answer.UserID > 0)
                {
                    loggedOnUser = answer;
                    return Result.Succeeded;
                }

                if (answer.UserID == -10)
                {
                    RevitLogger.Log($"Logon refused for [{registration.EmailAddress}]: the machine is locked out.");
                    return Result.Failed;
                }

                return answer.UserID == -1 ? Result.Cancelled : Result.Failed;
            }
            catch (Exception ex)
            {
                RevitLogger.Log("PerformLogon()", ex);
                return Result.Failed;
            }
        }

        /// <summary>
        /// True when this machine has failed to log on too often today.
        /// </summary>
        internal static bool SecurityAttemptsExceeded()
        {
            try
            {
                int attempts = Task.Run(() => ServiceClient.GetLogonAttempts(Encryption.SerializeAndEncrypt(new Registration
                {
                    MachineIdentifier = FingerPrint.NewValue()
                }))).GetAwaiter().GetResult();
                return attempts >= MaxLogonAttempts;
            }
            catch (Exception ex)
            {
                RevitLogger.Log("SecurityAttemptsExceeded()", ex);
                return false;
            }
        }

        /// <summary>
        /// Account details can be edited only while the service can be reached.
        /// </summary>
        internal static bool AllowEditCommand()
        {
            return Services.CheckCanReachServices();
        }

        /// <summary>
        /// The code the service mails to the user to activate the add-in.
        /// </summary>
        internal static string GeneratePassword(Registration registration)
        {
            const string characters = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
            byte[] bytes = new byte[8];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(bytes);
            }
            char[] code = new char[bytes.Length];
            for (int i = 0; i < bytes.Length; i++)
            {
                code[i] = characters[bytes[i] % characters.Length];
            }
            return new string(code);
        }

        /// <summary>
        /// Registers a new user with the service, or updates a known one, and keeps the registration locally.
        /// </summary>
        internal static bool SaveRegistration(Registration registration)
        {
            try
            {
                if (registration.UserID > 0)
                    return UpdateRegistration(registration);

                if (!Task.Run(() => ServiceClient.Register(Encryption.SerializeAndEncrypt(registration))).GetAwaiter().GetResult())
                    return false;

                Registration stored = Task.Run(() => ServiceClient.GetUserInfo(Encryption.SerializeAndEncrypt(new Registration
                {
                    EmailAddress = registration.EmailAddress,
                    CountryIdx = registration.CountryIdx
                }))).GetAwaiter().GetResult();
                registration.UserID = stored.UserID;
                registration.IsActive = stored.IsActive;

                SaveRegistrationLocal(registration);
                return IsRegistrationValid(registration);
            }
            catch (Exception ex)
            {
                RevitLogger.Log("SaveRegistration()", ex);
                return false;
            }
        }

        /// <summary>
        /// Sends the changed registration to the service and keeps it locally.
        /// </summary>
        internal static bool UpdateRegistration(Registration registration)
        {
            try
            {
                bool updated = Task.Run(() => ServiceClient.UpdateRegistration(Encryption.SerializeAndEncrypt(registration))).GetAwaiter().GetResult();
                if (updated)
                    SaveRegistrationLocal(registration);
                return updated;
            }
            catch (Exception ex)
            {
                RevitLogger.Log("UpdateRegistration()", ex);
                return false;
            }
        }

        internal static Registration GetRegistrationLocal()
        {
            return WindowsRegistry.GetRegistration();
        }

        internal static void SaveRegistrationLocal(Registration registration)
        {
            WindowsRegistry.SaveRegistration(registration);
            RegistrationInfo = registration;
        }

        /// <summary>
        /// Reloads the registration from local storage.
        /// </summary>
        internal static void RefreshRegistration()
        {
            RegistrationInfo = GetRegistrationLocal();
        }

        /// <summary>
        /// Removes the local registration (sign out).
        /// </summary>
        internal static void DeleteRegistration()
        {
            WindowsRegistry.DeleteRegistration();
            RegistrationInfo = null;
        }

        internal static List<RevitProduct> GetAllInstalledRevitProducts()
        {
            return RevitProductUtility.GetAllInstalledRevitProducts();
        }
    }
}
