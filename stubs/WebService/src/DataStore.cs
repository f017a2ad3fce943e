// Stands in for the maker's web service: its database, kept as plain XML/text files in the data folder,
// and the client's wire encoding (XmlSerializer + renrara.Revit.ObjectLite's CryptoHelper cipher with the add-in's key).
using System;
using System.IO;
using System.Security;
using System.Text;
using System.Xml.Serialization;
using renrara.Revit.ObjectLite;

namespace renrara.WebService.Stub
{
    internal class DataStore
    {
        /// <summary>One lock for all files: the stand-in serves one machine.</summary>
        internal readonly object Lock = new object();

        internal string Folder { get; }

        /// <summary>http://127.0.0.1:port/ - put in place of {server} in the country table.</summary>
        internal string ServerUrl { get; }

        internal DataStore(string folder, string serverUrl)
        {
            Folder = folder;
            ServerUrl = serverUrl;
        }

        internal string PathOf(string name)
        {
            return Path.Combine(Folder, name.Replace('/', Path.DirectorySeparatorChar));
        }

        internal T Load<T>(string name) where T : new()
        {
            string path = PathOf(name);
            if (!File.Exists(path))
                return new T();
            using (var reader = new StreamReader(path))
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }

        internal void Save<T>(string name, T value)
        {
            string path = PathOf(name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var writer = new StreamWriter(path + ".tmp", false, new UTF8Encoding(false)))
                new XmlSerializer(typeof(T)).Serialize(writer, value);
            if (File.Exists(path))
                File.Delete(path);
            File.Move(path + ".tmp", path);
        }

        internal void Append(string name, string text)
        {
            string path = PathOf(name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.AppendAllText(path, text, new UTF8Encoding(false));
        }

        /// <summary>Writes a mail the real service would send into outbox.txt.</summary>
        internal void Mail(string to, string subject, string body)
        {
            Append("outbox.txt", $"Date: {DateTime.Now:s}{Environment.NewLine}To: {to}{Environment.NewLine}Subject: {subject}{Environment.NewLine}{Environment.NewLine}{body}{Environment.NewLine}----{Environment.NewLine}");
        }
    }

    /// <summary>The add-in's encoding of service arguments: XML (XmlSerializer) encrypted with CryptoHelper.</summary>
    internal static class Wire
    {
        // the add-in's key (renrara.Revit.ObjectLibrary/src/Helper.cs GetEncryptionKey)
        private const string KeyText = "ENCRYPTION_KEY_PLACEHOLDER";

        private static SecureString Key()
        {
            var key = new SecureString();
            foreach (char c in KeyText)
                key.AppendChar(c);
            return key;
        }

        internal static string Encrypt(string text)
        {
            return new CryptoHelper().Encrypt(text, Key());
        }

        internal static string Decrypt(string text)
        {
            return new CryptoHelper().Decrypt(text, Key());
        }

        internal static string Serialize<T>(T value)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, value);
                return writer.ToString();
            }
        }

        internal static T Deserialize<T>(string xml)
        {
            using (var reader = new StringReader(xml))
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }

        /// <summary>Decrypts and deserializes an argument sent as Encryption.SerializeAndEncrypt(obj).</summary>
        internal static T Open<T>(string data)
        {
            return Deserialize<T>(Decrypt(data));
        }
    }
}
