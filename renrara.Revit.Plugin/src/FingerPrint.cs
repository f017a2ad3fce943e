using System;
using System.Security.Cryptography;
using System.Text;
using renrara.Revit.Plugin;

namespace renrara.Revit.Management
{
    /// <summary>
    /// Identifies this machine to the renrara services.
    /// </summary>
    internal static class FingerPrint
    {
        private static string _Value;

        /// <summary>
        /// The machine identifier: an MD5 hex string of the machine name and the first active network card's MAC address.
        /// </summary>
        internal static string NewValue()
        {
            if (string.IsNullOrEmpty(_Value))
            {
                string source = Environment.MachineName + "|" + (renraraNetwork.MACAddress ?? string.Empty);
                using (MD5 md5 = MD5.Create())
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(source)))
                    {
                        sb.Append(b.ToString("X2"));
                    }
                    _Value = sb.ToString();
                }
            }
            return _Value;
        }
    }
}
