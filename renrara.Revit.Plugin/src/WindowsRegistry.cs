using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using renrara.Revit.ObjectLite;

namespace renrara.Revit.Plugin
{
    /// <summary>
    /// The add-in's settings and local account data, kept under HKEY_CURRENT_USER\Software\renrara\BIM App.
    /// </summary>
    internal static class WindowsRegistry
    {
        internal const string KeyPath = @"Software\renrara\BIM App";

        /// <summary>
        /// The value that points the add-in at the renrara web service (the Combined service address), used until a
        /// country's own address is known.
        /// </summary>
        internal const string ServiceURLValue = "ServiceURL";

        private static object GetValue(string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyPath))
            {
                return key?.GetValue(name);
            }
        }

        private static void SetValue(string name, object value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyPath))
            {
                key.SetValue(name, value);
            }
        }

        private static void DeleteValue(string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyPath, true))
            {
                key?.DeleteValue(name, false);
            }
        }

        internal static string GetServiceURL()
        {
            return GetValue(ServiceURLValue) as string;
        }

        internal static bool PluginActivationCodeProvided()
        {
            return !string.IsNullOrEmpty(GetValue("ActivationCode") as string) && Convert.ToInt32(GetValue("Activated") ?? 0) == 1;
        }

        /// <summary>
        /// Keeps the registration's activation code, and whether the user has entered it.
        /// </summary>
        internal static void CreatePluginActivationCodeStore(Registration registration, bool activated = true)
        {
            SetValue("ActivationCode", Encryption.Encrypt(registration.ActivationCode ?? string.Empty));
            SetValue("Activated", activated ? 1 : 0);
        }

        internal static void SaveRegistration(Registration registration)
        {
            SetValue("Registration", Encryption.SerializeAndEncrypt(registration));
            SetValue("Terms", registration.Terms ? 1 : 0);
            SetValue("Privacy", registration.Privacy ? 1 : 0);
        }

        internal static Registration GetRegistration()
        {
            try
            {
                string value = GetValue("Registration") as string;
                return string.IsNullOrEmpty(value) ? null : Encryption.Deserialize<Registration>(Encryption.Decrypt(value));
            }
            catch (Exception ex)
            {
                RevitLogger.Log("WindowsRegistry.GetRegistration()", ex);
                return null;
            }
        }

        /// <summary>
        /// Removes the local registration, its activation and the cached function access.
        /// </summary>
        internal static void DeleteRegistration()
        {
            foreach (string name in new[] { "Registration", "ActivationCode", "Activated", "FunctionAccess", "LogonDate", "Terms", "Privacy" })
            {
                DeleteValue(name);
            }
        }

        internal static void UpdateUserPassword(Registration registration)
        {
            Registration stored = GetRegistration();
            if (stored == null)
                return;

            stored.UserPassword = registration.UserPassword;
            SaveRegistration(stored);
        }

        internal static void SetLastCheckedDate()
        {
            SetValue("LastChecked", DateTime.Now.ToString("o"));
        }

        internal static void SaveLogonDate()
        {
            SetValue("LogonDate", DateTime.Now.ToString("o"));
        }

        internal static DateTime? GetLogonDate()
        {
            return DateTime.TryParse(GetValue("LogonDate") as string, null, System.Globalization.DateTimeStyles.RoundtripKind, out DateTime date) ? date : (DateTime?)null;
        }

        /// <summary>
        /// The agreements the user has accepted: (privacy, terms).
        /// </summary>
        internal static (bool, bool) GetAgreements()
        {
            return (Convert.ToInt32(GetValue("Privacy") ?? 0) == 1, Convert.ToInt32(GetValue("Terms") ?? 0) == 1);
        }

        /// <summary>
        /// Keeps the acceptance of the agreements the add-in holds.
        /// </summary>
        internal static void SaveRegistrationAgreements()
        {
            List<RegistrationAgreement> agreements = renraraPlugin.Agreements ?? new List<RegistrationAgreement>();
            SetValue("Terms", agreements.Any(match => match.AgreementType == AgreementType.Terms && match.AgreementExists) ? 1 : 0);
            SetValue("Privacy", agreements.Any(match => match.AgreementType == AgreementType.Privacy && match.AgreementExists) ? 1 : 0);
        }

        internal static List<FunctionAccess> GetFunctionAccess()
        {
            try
            {
                string value = GetValue("FunctionAccess") as string;
                return string.IsNullOrEmpty(value) ? null : Encryption.Deserialize<List<FunctionAccess>>(Encryption.Decrypt(value));
            }
            catch (Exception ex)
            {
                RevitLogger.Log("WindowsRegistry.GetFunctionAccess()", ex);
                return null;
            }
        }

        internal static void SaveFunctionAccess(List<FunctionAccess> access)
        {
            if (access == null)
            {
                DeleteValue("FunctionAccess");
                return;
            }
            SetValue("FunctionAccess", Encryption.SerializeAndEncrypt(access));
        }

        internal static bool GetAutoUpdateDisabled()
        {
            return Convert.ToInt32(GetValue("AutoUpdateDisabled") ?? 0) == 1;
        }

        internal static void SaveAutoUpdateDisabled(bool disabled)
        {
            SetValue("AutoUpdateDisabled", disabled ? 1 : 0);
        }

        internal static int GetTheme()
        {
            return Convert.ToInt32(GetValue("Theme") ?? 0);
        }

        internal static void SaveTheme(int theme)
        {
            SetValue("Theme", theme);
        }
    }
}
