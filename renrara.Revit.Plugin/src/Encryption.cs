using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Xml.Serialization;
using renrara.Revit.ObjectLite;

namespace renrara.Revit.Plugin
{
    /// <summary>
    /// Encryption and serialization of the data sent to the renrara services and kept locally.
    /// Rijndael through CryptoHelper, with the key of the object library.
    /// </summary>
    internal static class Encryption
    {
        private static readonly CryptoHelper Crypto = new CryptoHelper();

        internal static string Encrypt(string input)
        {
            return Crypto.Encrypt(input, ObjectLibrary.Helper.GetEncryptionKey());
        }

        internal static SecureString EncryptS(string input)
        {
            return Crypto.EncryptS(input, ObjectLibrary.Helper.GetEncryptionKey());
        }

        internal static string Decrypt(string input)
        {
            return Crypto.Decrypt(input, ObjectLibrary.Helper.GetEncryptionKey());
        }

        internal static SecureString DecryptS(string input)
        {
            return Crypto.DecryptS(input, ObjectLibrary.Helper.GetEncryptionKey());
        }

        /// <summary>
        /// Serializes the object to XML and encrypts it.
        /// </summary>
        internal static string SerializeAndEncrypt<T>(T item)
        {
            return Encrypt(Serialize(item));
        }

        internal static T DecryptAndDeserialize<T>(string input)
        {
            return Deserialize<T>(Decrypt(input));
        }

        internal static string Serialize<T>(T item)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, item);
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

        /// <summary>
        /// Compares the contents of two secure strings.
        /// </summary>
        internal static bool IsEqualTo(SecureString first, SecureString second)
        {
            if (first == null || second == null || first.Length != second.Length)
                return false;

            IntPtr ptr1 = IntPtr.Zero;
            IntPtr ptr2 = IntPtr.Zero;
            try
            {
                ptr1 = Marshal.SecureStringToGlobalAllocUnicode(first);
                ptr2 = Marshal.SecureStringToGlobalAllocUnicode(second);
                for (int i = 0; i < first.Length; i++)
                {
                    if (Marshal.ReadInt16(ptr1, i * 2) != Marshal.ReadInt16(ptr2, i * 2))
                        return false;
                }
                return true;
            }
            finally
            {
                if (ptr1 != IntPtr.Zero) Marshal.ZeroFreeGlobalAllocUnicode(ptr1);
                if (ptr2 != IntPtr.Zero) Marshal.ZeroFreeGlobalAllocUnicode(ptr2);
            }
        }
    }
}
