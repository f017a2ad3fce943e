using AutoUpdate.CombinedService;
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Security;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Xml.Serialization;
using AutoUpdate.Classes;
using renrara.Revit.ObjectLite;

namespace AutoUpdate
{
    internal static class Utility
    {
        internal static class Files
        {
            /// <summary>
            /// The folder of this program's assembly
            /// </summary>
            internal static string AssemblyDirectory
            {
                get
                {
                    UriBuilder uri = new UriBuilder(typeof(Utility).Assembly.CodeBase);
                    return Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
                }
            }
        }

        #region service client
        internal static EndpointAddress CombinedAddress { get; set; }
        internal static EndpointAddress QuickAddress { get; set; }

        private static CombinedClient _CombinedClient;

        internal static void SetServiceURL(string url)
        {
            CombinedAddress = new EndpointAddress(url);
            QuickAddress = new EndpointAddress(url);
            ClearClients();
        }

        internal static void ClearClients()
        {
            try
            {
                _CombinedClient?.Abort();
            }
            catch { }
            _CombinedClient = null;
        }

        /// <summary>
        /// The client of the combined service at CombinedAddress (SOAP 1.1, as the service's basicHttpBinding)
        /// </summary>
        internal static CombinedClient CombinedClient
        {
            get
            {
                if (_CombinedClient == null || _CombinedClient.State == CommunicationState.Faulted)
                {
                    var binding = new BasicHttpBinding(CombinedAddress.Uri.Scheme == Uri.UriSchemeHttps ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None)
                    {
                        MaxReceivedMessageSize = int.MaxValue,
                        MaxBufferSize = int.MaxValue
                    };
                    _CombinedClient = new CombinedClient(binding, CombinedAddress);
                }
                return _CombinedClient;
            }
        }
        #endregion

        #region encryption
        private static SecureString GetEncryptionKey()
        {
            SecureString key = new SecureString();

            foreach (char c in "ENCRYPTION_KEY_PLACEHOLDER")
            {
                key.AppendChar(c);
            }

            return key;
        }

        /// <summary>
        /// Encrypts a value the way the service expects it (the add-in's cipher and key)
        /// </summary>
        internal static string Encrypt(string input)
        {
            return new CryptoHelper().Encrypt(input, GetEncryptionKey());
        }
        #endregion

        #region files
        internal static byte[] GetFileBytes(string path)
        {
            return File.ReadAllBytes(path);
        }

        /// <summary>
        /// The check value of a file's content: the first 8 bytes of its MD5 hash
        /// </summary>
        internal static long GetByteCode(byte[] bytes)
        {
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToInt64(md5.ComputeHash(bytes), 0);
            }
        }

        /// <summary>
        /// Describes a file on disk: name, path, file version, size and check value
        /// </summary>
        internal static VersionFile GetVersionFile(string path)
        {
            FileInfo info = new FileInfo(path);
            return new VersionFile()
            {
                Filename = info.Name,
                FullPath = info.FullName,
                Version = FileVersionInfo.GetVersionInfo(info.FullName).FileVersion,
                SizeInBytes = info.Length,
                ByteCode = GetByteCode(GetFileBytes(info.FullName))
            };
        }
        #endregion

        #region serialization
        internal static string Serialize<T>(T value)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, value);
                return writer.ToString();
            }
        }

        internal static T Deserialize<T>(string xml)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StringReader reader = new StringReader(xml))
            {
                return (T)serializer.Deserialize(reader);
            }
        }
        #endregion

        #region data reader
        internal static bool HasColumn(IDataReader reader, string columnName)
        {
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (reader.GetName(i).Equals(columnName, StringComparison.InvariantCultureIgnoreCase))
                    return true;
            }
            return false;
        }

        internal static T ConvertNull<T>(object value, T defaultValue)
        {
            if (value == null || value == DBNull.Value) return defaultValue;
            return (T)Convert.ChangeType(value, typeof(T));
        }
        #endregion
    }
}
