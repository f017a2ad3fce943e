using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Security.Cryptography;
using renrara.Revit.ObjectLite;
using renrara.Revit.ObjectLite.Hardware;
using Xunit;
using HardwareItem = renrara.Revit.ObjectLite.Hardware.Hardware;

namespace renrara.Libraries.Tests
{
    /// <summary>renrara.Revit.ObjectLite: the add-in's data model.</summary>
    public class ObjectLiteTests
    {
        static Opening Door(string guid, string mark) =>
            new Opening(new BaseElement("Door " + mark, 100, guid))
            {
                Mark = mark, TypeMark = "D1", Category = "Doors", FireRating = "FD30",
                FromRoom = new BaseElement("Hall", 1, "r1"), ToRoom = new BaseElement("Office", 2, "r2"),
                Measurements = new Measurement("1.89", "0.9", "2.1") { Thickness = "0.04" }
            };

        [Fact]
        public void ProjectWithOpeningsAndHardwareSurvivesXml()
        {
            var project = new Project { Name = "Tower", GUID = "p-1", ProjectID = 7, ClientName = "Client" };
            var doc = new OpeningsDocument { DocumentType = DocumentType.Openings, Version = "3", NumberOpenings = 2 };
            doc.Openings.Add(Door("g1", "D-001"));
            doc.Openings.Add(Door("g2", "D-002"));
            project.Documents.Add(doc);
            var set = new HardwareSet { IronmongeryType = "HS1", URLs = "a.example,b.example" };
            set.Doors.Add("D-001");
            set.DoorHardware.Add(new HardwareItem(1, "HS1") { Code = "H100", Product = "Hinge", Quantity = 3, Price = 2.5, Unit = "ea" });
            project.HardwareSets.Add(new HardwareDocument { Project = "Tower", HardwareSets = { set } });

            var back = TestData.RoundTrip(project);

            Assert.Equal("Tower", back.Name);
            Assert.True(back.Documents[0] == doc, "openings document read back equals the saved one");
            Assert.Equal("From: Hall|To: Office", back.Documents[0].Openings[0].Location);
            var hw = back.HardwareSets[0].HardwareSets[0];
            Assert.Equal(new[] { "D-001" }, hw.Doors);
            Assert.Equal(new[] { "a.example", "b.example" }, hw.SeperatedURLs);
            Assert.Equal("H100 (Hinge) x 3 @ 2.50 ea = 7.50" + Environment.NewLine, hw.GetDoorIronmongeryString(back));
        }

        [Fact]
        public void OpeningEqualityFollowsItsFields()
        {
            Opening a = Door("g1", "D-001"), b = Door("g1", "D-001");
            Assert.True(a == b);
            b.Mark = ""; a.Mark = null;
            Assert.True(a == b, "null and empty mark count as the same");
            b.ToRoom = new BaseElement("Store", 3, "r3");
            Assert.True(a != b);
            Assert.False(a == null);
            Assert.Equal(new[] { "To Room changed from (Name: Office - ElementID: 2 - GUID: r2 - Type: None) to (Name: Store - ElementID: 3 - GUID: r3 - Type: None)" },
                Opening.GetChangeDetails(a, b));
            Assert.Equal(new[] { "One of the objects is null" }, Opening.GetChangeDetails(a, null));
        }

        [Fact]
        public void OpeningsDocumentsDifferWhenAnOpeningIsMissingOrChanged()
        {
            var current = new OpeningsDocument { Version = "1" };
            current.Openings.Add(Door("g1", "D-001"));
            var other = new OpeningsDocument { Version = "1" };
            other.Openings.Add(Door("g2", "D-001"));
            Assert.True(current != other, "opening g2 is not in the current document");
            other.Openings[0].GUID = "g1";
            other.Openings[0].Measurements.Width = "1.0";
            Assert.True(current != other, "changed width");
            other.Openings[0].Measurements.Width = "0.9";
            Assert.True(current == other);
            Assert.True(current.Equals((object)other) && current.Equals(other), "Equals follows the content, as == does");
            Assert.Equal(current.GetHashCode(), other.GetHashCode());
            other.DocumentType = DocumentType.Rename;
            Assert.True(current != other);
            Assert.False(current.Equals((object)other));
        }

        [Fact]
        public void HardwareTextFollowsTemplateAndFillsTotal()
        {
            var item = new HardwareItem { Code = "L1", Product = "Lever", Quantity = 2, Price = 12.5, Unit = "pr", Item = "x" };
            Assert.Equal("L1;Lever;2;12.50;pr;25.00", item.ToString(true, ";"));
            Assert.Equal("L1\t2", item.ToString(false, "[t]"));
            Assert.Equal("Lever|L1|pr", item.ToString("[Description][delimiter][Code][delimiter][Unit]", "|"));

            var set = new HardwareSet { DoorHardware = { item, new HardwareItem { Code = "K1", Product = "Key", Quantity = 1 } } };
            var project = new Project { MultipleParameters = true };
            Assert.Equal("K1 (Key) x 1 @ 0.00  = 0.00" + Environment.NewLine, set.GetDoorIronmongeryString(project));

            item.SetURLs("u1,,u2");
            Assert.Equal("u1,u2", item.SeperatedURLs);
        }

        [Fact]
        public void RegistrationExtractReadsUserAndCountryColumns()
        {
            var reader = TestData.Reader(("UserID", 42L), ("FirstName", "Ann"), ("LastName", DBNull.Value),
                ("EmailAddress", "ann@example.org"), ("CountryID", 27), ("CountryCode", "ZA"),
                ("SpecifiedID", 9L), ("Password", "ACT-1"), ("IsActivated", false), ("OfflineAllowance", DBNull.Value));

            var r = Registration.Extract(reader);

            Assert.Equal(42L, r.UserID);
            Assert.Equal(string.Empty, r.LastName);
            Assert.Equal(27, r.CountryIdx);
            Assert.Equal("ZA", r.CountryCode);
            Assert.Equal(9L, r.SpecifierID);
            Assert.Equal("ACT-1", r.ActivationCode);
            Assert.False(r.Activated);
            Assert.Equal(168, r.OfflineAllowance);
            Assert.False(r.IsActive, "no IsActive column leaves the default");
            Assert.Equal("First Name: [Ann]; Last Name: []; Email: [ann@example.org]", r.ToString());
        }

        [Fact]
        public void ExtractWithAvailableColumnsReadsOnlyThose()
        {
            var reader = TestData.Reader(("ProjectID", 5), ("ProjectName", "Tower"), ("ParameterOption", (byte)2));
            var columns = Helper.GetReaderAvailableColumns(reader);

            var p = Project.Extract(reader, columns.Where(c => c != "ProjectName").ToList());

            Assert.Equal(5, p.ProjectID);
            Assert.Null(p.Name);
            Assert.Equal((byte)2, p.ParameterOption);
            Assert.Equal("renrara Ironmongery", p.IronmongeryParameterName);
            Assert.NotEqual(Project.CreateHash(1, p), Project.CreateHash(2, p));
        }

        // CryptoHelper is internal (visible to the add-in only); the tests reach it by reflection.
        static readonly Type Crypto = typeof(Helper).Assembly.GetType("renrara.Revit.ObjectLite.CryptoHelper");

        static object Call(object target, string method, params object[] args)
        {
            try { return Crypto.GetMethod(method, new[] { typeof(string), typeof(SecureString) }).Invoke(target, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        static SecureString Secure(string s)
        {
            var secure = new SecureString();
            foreach (char c in s) secure.AppendChar(c);
            return secure;
        }

        static string Plain(SecureString s) => new System.Net.NetworkCredential(string.Empty, s).Password;

        [Fact]
        public void CryptoHelperDecryptsWhatItEncrypted()
        {
            object crypto = Activator.CreateInstance(Crypto);
            string secret = "licence é 2026 " + new string('x', 40);

            string cipher = (string)Call(crypto, "Encrypt", secret, Secure("pass word"));
            Assert.NotEqual(secret, cipher);
            Assert.Equal(secret, Call(crypto, "Decrypt", cipher, Secure("pass word")));

            var cipherS = (SecureString)Call(crypto, "EncryptS", secret, Secure("pw"));
            Assert.Equal(secret, Plain((SecureString)Call(crypto, "DecryptS", Plain(cipherS), Secure("pw"))));

            Assert.Equal(32, ((string)Crypto.GetMethod("ToMD5Hash", new[] { typeof(string), typeof(string) }).Invoke(null, new object[] { "a", "b" })).Length);
        }

        [Fact]
        public void CryptoHelperRefusesWrongPassword()
        {
            object crypto = Activator.CreateInstance(Crypto);
            string cipher = (string)Call(crypto, "Encrypt", "secret text", Secure("right1"));

            Assert.ThrowsAny<CryptographicException>(() => Call(crypto, "Decrypt", cipher, Secure("wrong1")));
            Assert.Throws<FormatException>(() => Call(crypto, "Decrypt", "not base64!", Secure("right1")));
        }

        [Fact]
        public void FileLoggerWritesAndRollsOverAtMaximumSize()
        {
            string path = Path.Combine(Path.GetTempPath(), "renrara-test-" + Guid.NewGuid() + ".log");
            try
            {
                var logger = new FileLoggerProvider(level => level >= Microsoft.Extensions.Logging.LogLevel.Information, path, 10).CreateLogger("t");
                Microsoft.Extensions.Logging.LoggerExtensions.LogDebug(logger, "hidden");
                Assert.False(File.Exists(path), "below the filter level nothing is written");
                Microsoft.Extensions.Logging.LoggerExtensions.LogInformation(logger, "first");
                Microsoft.Extensions.Logging.LoggerExtensions.LogError(logger, new InvalidOperationException("boom"), "second");
                Assert.Contains("[Information] first", File.ReadAllText(path + ".bak"));
                string current = File.ReadAllText(path);
                Assert.Contains("[Error] second", current);
                Assert.Contains("boom", current);
            }
            finally
            {
                File.Delete(path);
                File.Delete(path + ".bak");
            }
        }
    }
}
