// Stands in for the maker's "Combined" web service: the operations of ICombined/IRegistration that the add-in and
// the updater call, plus the agreement calls the add-in makes over plain HTTP. Each answer is what the caller uses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using renrara.Revit.ObjectLite;
using ISpecUser = renrara.Revit.ObjectLite.ISpec.ISpecUser;

namespace renrara.WebService.Stub
{
    /// <summary>A password reset code the service has mailed (resetcodes.xml).</summary>
    public class ResetCode
    {
        [XmlAttribute] public long UserID { get; set; }
        [XmlAttribute] public string Code { get; set; }
        [XmlAttribute] public DateTime Created { get; set; }
    }

    internal class CombinedServiceStub
    {
        /// <summary>Failed logons per machine and day that lock the machine out (the add-in refuses at 10, UserPassword.cs).</summary>
        private const int MaxLogonAttempts = 10;

        private readonly DataStore store;
        private readonly Random random = new Random();

        internal CombinedServiceStub(DataStore store)
        {
            this.store = store;
        }

        #region Countries

        public string GetCountries()
        {
            lock (store.Lock)
                return Wire.Serialize(Countries());
        }

        /// <summary>countries.xml, with {server} in its addresses replaced by this server's address.</summary>
        private List<Country> Countries()
        {
            var countries = store.Load<List<Country>>("countries.xml");
            foreach (Country c in countries)
            {
                c.ServiceURL = c.ServiceURL?.Replace("{server}", store.ServerUrl);
                c.BIMServiceURL = c.BIMServiceURL?.Replace("{server}", store.ServerUrl);
                c.CombinedBIMServiceURL = c.CombinedBIMServiceURL?.Replace("{server}", store.ServerUrl);
                c.FileURL = c.FileURL?.Replace("{server}", store.ServerUrl);
                c.APIURL = c.APIURL?.Replace("{server}", store.ServerUrl);
                c.TokenVerificationURL = c.TokenVerificationURL?.Replace("{server}", store.ServerUrl);
            }
            return countries;
        }

        public string GetCountryUsers(int countryID)
        {
            lock (store.Lock)
                return Wire.Serialize(store.Load<List<ISpecUser>>($"contacts/{countryID}.xml"));
        }

        #endregion

        #region Registration

        private static bool SameUser(Registration stored, Registration key)
        {
            if (key.UserID > 0)
                return stored.UserID == key.UserID;
            return string.Equals(stored.EmailAddress?.Trim(), key.EmailAddress?.Trim(), StringComparison.OrdinalIgnoreCase)
                && (key.CountryIdx == 0 || stored.CountryIdx == key.CountryIdx);
        }

        /// <summary>The user the key names (by UserID, else by e-mail and country); a live registration before a deleted one.</summary>
        private static Registration FindUser(List<Registration> registrations, Registration key)
        {
            return registrations.Where(r => SameUser(r, key)).OrderBy(r => r.IsDeleted).FirstOrDefault();
        }

        /// <summary>The profile as the client gets it: country name, code and addresses from the country table.</summary>
        private Registration WithCountry(Registration user)
        {
            Country c = Countries().Find(match => match.CountryIdx == user.CountryIdx);
            if (c != null)
            {
                user.CountryName = c.CountryName;
                user.CountryCode = c.CountryCode;
                user.Website = c.Website;
                user.ServiceURL = c.ServiceURL;
                user.BIMServiceURL = c.BIMServiceURL;
                user.CombinedBIMServiceURL = c.CombinedBIMServiceURL;
                user.FileURL = c.FileURL;
                user.APIURL = c.APIURL;
                user.TokenVerificationURL = c.TokenVerificationURL;
            }
            return user;
        }

        public bool CheckEmailExists(string data)
        {
            Registration key = Wire.Open<Registration>(data);
            key.UserID = 0;
            lock (store.Lock)
                return store.Load<List<Registration>>("registrations.xml").Exists(r => !r.IsDeleted && SameUser(r, key));
        }

        public bool Register(string data)
        {
            Registration reg = Wire.Open<Registration>(data);
            if (string.IsNullOrWhiteSpace(reg.EmailAddress))
                return false;
            lock (store.Lock)
            {
                var registrations = store.Load<List<Registration>>("registrations.xml");
                reg.UserID = 0;
                if (registrations.Exists(r => !r.IsDeleted && SameUser(r, reg)))
                    return false;
                reg.UserID = registrations.Count == 0 ? 1 : registrations.Max(r => r.UserID) + 1;
                reg.IsActive = true;
                reg.IsDeleted = false;
                reg.Access = null;
                registrations.Add(reg);
                store.Save("registrations.xml", registrations);
                store.Mail(reg.EmailAddress, "BIM App registration - activation code",
                    $"Dear {reg.FirstName},{Environment.NewLine}your BIM App activation code is: {reg.ActivationCode}");
            }
            return true;
        }

        public bool UpdateRegistration(string data)
        {
            Registration reg = Wire.Open<Registration>(data);
            lock (store.Lock)
            {
                var registrations = store.Load<List<Registration>>("registrations.xml");
                Registration old = FindUser(registrations, reg);
                if (old == null)
                    return false;
                reg.UserID = old.UserID;
                if (string.IsNullOrEmpty(reg.UserPassword))
                    reg.UserPassword = old.UserPassword;
                reg.Access = null;
                registrations[registrations.IndexOf(old)] = reg;
                store.Save("registrations.xml", registrations);
            }
            return true;
        }

        /// <summary>The profile of a user by e-mail and country (the client needs its UserID); no secrets.</summary>
        public string GetUserDetail(string data)
        {
            Registration key = Wire.Open<Registration>(data);
            lock (store.Lock)
            {
                Registration user = FindUser(store.Load<List<Registration>>("registrations.xml"), key);
                if (user == null)
                    return Wire.Serialize(new Registration());
                user.UserPassword = null;
                user.ActivationCode = null;
                user.ChallengeCode = null;
                return Wire.Serialize(WithCountry(user));
            }
        }

        #endregion

        #region Logon and passwords

        /// <summary>
        /// The full profile when e-mail, country and encrypted password match; else UserID -1 (unknown user) or 0 (wrong
        /// password), and -10 once the machine has failed MaxLogonAttempts times today (locked out for the day).
        /// </summary>
        public string PeformLogon(string data)
        {
            Registration key = Wire.Open<Registration>(data);
            string machine = key.MachineIdentifier ?? string.Empty;
            lock (store.Lock)
            {
                var counters = store.Load<List<LogonCounter>>("logonattempts.xml");
                LogonCounter counter = counters.Find(c => c.MachineIdentifier == machine && c.LogonDate == DateTime.Today);
                if (counter != null && counter.Attempts >= MaxLogonAttempts)
                    return Wire.Serialize(new Registration { UserID = -10 });

                key.UserID = 0;
                Registration user = FindUser(store.Load<List<Registration>>("registrations.xml"), key);
                if (user != null && !string.IsNullOrEmpty(user.UserPassword) && user.UserPassword == key.UserPassword)
                {
                    if (counter != null)
                    {
                        counters.Remove(counter);
                        store.Save("logonattempts.xml", counters);
                    }
                    return Wire.Serialize(WithCountry(user));
                }

                if (counter == null)
                    counters.Add(counter = new LogonCounter { MachineIdentifier = machine, LogonDate = DateTime.Today });
                counter.Attempts++;
                store.Save("logonattempts.xml", counters);
                return Wire.Serialize(new Registration { UserID = counter.Attempts >= MaxLogonAttempts ? -10 : user == null ? -1 : 0 });
            }
        }

        public int GetLogonAttempts(string data)
        {
            string machine = Wire.Open<Registration>(data).MachineIdentifier ?? string.Empty;
            lock (store.Lock)
                return store.Load<List<LogonCounter>>("logonattempts.xml")
                    .Find(c => c.MachineIdentifier == machine && c.LogonDate == DateTime.Today)?.Attempts ?? 0;
        }

        /// <summary>data: the user with the current (encrypted) password; data2: the new encrypted password.</summary>
        public bool UpdatePassword(string data, string data2)
        {
            Registration key = Wire.Open<Registration>(data);
            lock (store.Lock)
            {
                var registrations = store.Load<List<Registration>>("registrations.xml");
                Registration user = FindUser(registrations, key);
                if (user == null || string.IsNullOrEmpty(data2))
                    return false;
                if (!string.IsNullOrEmpty(user.UserPassword) && user.UserPassword != key.UserPassword)
                    return false;
                user.UserPassword = data2;
                store.Save("registrations.xml", registrations);
                return true;
            }
        }

        /// <summary>Makes a reset code and mails it; answers the address mailed, encrypted (the code stays here: ResetUpdatePassword checks it).</summary>
        public string ResetAccountPassword(string data)
        {
            Registration key = Wire.Open<Registration>(data);
            lock (store.Lock)
            {
                Registration user = FindUser(store.Load<List<Registration>>("registrations.xml"), key);
                if (user == null || user.IsDeleted)
                    return string.Empty;
                string code = random.Next(100000, 1000000).ToString();
                var codes = store.Load<List<ResetCode>>("resetcodes.xml");
                codes.RemoveAll(c => c.UserID == user.UserID);
                codes.Add(new ResetCode { UserID = user.UserID, Code = code, Created = DateTime.Now });
                store.Save("resetcodes.xml", codes);
                store.Mail(user.EmailAddress, "BIM App password reset code",
                    $"Dear {user.FirstName},{Environment.NewLine}your BIM App password reset code is: {code}");
                return Wire.Encrypt(user.EmailAddress);
            }
        }

        /// <summary>data: the user (e-mail, country) with the ChallengeCode typed; data2: the new encrypted password.</summary>
        public bool ResetUpdatePassword(string data, string data2)
        {
            Registration key = Wire.Open<Registration>(data);
            lock (store.Lock)
            {
                var registrations = store.Load<List<Registration>>("registrations.xml");
                Registration user = FindUser(registrations, key);
                var codes = store.Load<List<ResetCode>>("resetcodes.xml");
                ResetCode code = user == null ? null : codes.Find(c => c.UserID == user.UserID && c.Code == key.ChallengeCode?.Trim());
                if (code == null || string.IsNullOrEmpty(data2))
                    return false;
                user.UserPassword = data2;
                codes.Remove(code);
                store.Save("registrations.xml", registrations);
                store.Save("resetcodes.xml", codes);
                return true;
            }
        }

        #endregion

        #region Access and contact

        /// <summary>The user's rows of functionaccess.xml, as they stand: nothing is granted that the data does not say.</summary>
        public string GetFunctionAccess(string data)
        {
            long userID = Wire.Open<Registration>(data).UserID;
            lock (store.Lock)
                return Wire.Serialize(store.Load<List<FunctionAccess>>("functionaccess.xml").FindAll(f => userID > 0 && f.UserID == userID));
        }

        public long GetSpecifier(int userID, int countryID)
        {
            lock (store.Lock)
                return store.Load<List<Registration>>("registrations.xml").Find(r => r.UserID == userID)?.SpecifierID ?? 0;
        }

        public void SetSpecifier(int userID, int countryID, long specifierID)
        {
            lock (store.Lock)
            {
                var registrations = store.Load<List<Registration>>("registrations.xml");
                Registration user = registrations.Find(r => r.UserID == userID);
                if (user == null)
                    throw new InvalidOperationException($"No user {userID}.");
                user.SpecifierID = specifierID;
                store.Save("registrations.xml", registrations);
            }
        }

        #endregion

        #region Audit

        /// <summary>Appends to audit.txt: date, user and note. Each part may come encrypted, as XML (Registration, Audit) or plain.</summary>
        public void Log(string info, string data)
        {
            string infoText = Readable(info), dataText = Readable(data);
            long userID = 0;
            string note = dataText;
            if (!long.TryParse(infoText, out userID))
                userID = TryDeserialize<Registration>(infoText)?.UserID ?? 0;
            Audit audit = TryDeserialize<Audit>(dataText);
            if (audit != null)
            {
                note = audit.AuditNote;
                userID = audit.UserID > 0 ? audit.UserID : userID;
            }
            lock (store.Lock)
                store.Append("audit.txt", $"{DateTime.Now:s}\t{userID}\t{note?.Replace(Environment.NewLine, " ")}{Environment.NewLine}");
        }

        private static string Readable(string text)
        {
            try
            {
                return string.IsNullOrEmpty(text) ? text : Wire.Decrypt(text);
            }
            catch
            {
                return text;
            }
        }

        private static T TryDeserialize<T>(string xml) where T : class
        {
            try
            {
                return xml != null && xml.TrimStart().StartsWith("<") ? Wire.Deserialize<T>(xml) : null;
            }
            catch
            {
                return null;
            }
        }

        #endregion

        #region Specifications, exports, updates, images

        private static string UserFolder(string root, long userID)
        {
            return $"{root}/{userID}";
        }

        /// <summary>The names of the JSON specifications kept for the user (specifications/&lt;UserID&gt;/*.json).</summary>
        public string GetAvailableSpecifications(string data)
        {
            long userID = Wire.Open<Registration>(data).UserID;
            string folder = store.PathOf(UserFolder("specifications", userID));
            var names = userID > 0 && Directory.Exists(folder)
                ? Directory.GetFiles(folder, "*.json").Select(Path.GetFileName).OrderBy(n => n).ToList()
                : new List<string>();
            return Wire.Serialize(names);
        }

        /// <summary>UTF-8 of the Base64 of the specification file named (encrypted) in data2; empty when there is none.</summary>
        public byte[] GetSpecificationFile(string data, string data2)
        {
            long userID = Wire.Open<Registration>(data).UserID;
            string path = store.PathOf(UserFolder("specifications", userID) + "/" + Path.GetFileName(Wire.Decrypt(data2)));
            if (userID <= 0 || !File.Exists(path))
                return new byte[0];
            return Encoding.UTF8.GetBytes(Convert.ToBase64String(File.ReadAllBytes(path)));
        }

        /// <summary>Keeps an export: exports/&lt;UserID&gt;/&lt;time&gt;/ export.zip (data4), project.xml (data2 decrypted), the rest if sent.</summary>
        public void SendJSONFiles(string data, string data2, string data3, byte[] data4, byte[] data5)
        {
            long userID = Wire.Open<Registration>(data).UserID;
            string folder = store.PathOf(UserFolder("exports", userID) + "/" + DateTime.Now.ToString("yyyyMMdd-HHmmss-fff"));
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, "export.zip"), data4 ?? new byte[0]);
            File.WriteAllText(Path.Combine(folder, "project.xml"), Readable(data2) ?? string.Empty, Encoding.Unicode); // the client's XML says utf-16
            if (!string.IsNullOrEmpty(data3))
                File.WriteAllText(Path.Combine(folder, "data3.txt"), Readable(data3));
            if (data5 != null && data5.Length > 0)
                File.WriteAllBytes(Path.Combine(folder, "data5.bin"), data5);
        }

        /// <summary>The update manifest for a Revit year (data = encrypted year): versions/&lt;year&gt;.xml, empty if none.</summary>
        public string GetBIMVersionFiles(string data)
        {
            string year = Path.GetFileName(Wire.Decrypt(data).Trim());
            lock (store.Lock)
                return Wire.Serialize(store.Load<List<VersionFile>>($"versions/{year}.xml"));
        }

        /// <summary>Name and size of files/Images/&lt;CountryCode&gt;.zip (size 0 when there is none).</summary>
        public string GetImageLibraryS(string data)
        {
            string code = Path.GetFileName(Wire.Open<Country>(data).CountryCode ?? string.Empty);
            var file = new FileInfo(store.PathOf($"files/Images/{code}.zip"));
            return Wire.Serialize(new VersionFile
            {
                Filename = file.Name,
                FullPath = $"Images/{code}.zip",
                SizeInBytes = file.Exists ? file.Length : 0
            });
        }

        #endregion

        #region Agreements (plain HTTP under APIURL: no contract operation serves them)

        /// <summary>The current agreement of each type (agreements.xml) and whether the user has accepted it.</summary>
        public string FetchAgreements(string data)
        {
            long userID = Wire.Open<Registration>(data).UserID;
            lock (store.Lock)
            {
                var accepted = store.Load<List<RegistrationAgreement>>("agreementacceptances.xml");
                var current = store.Load<List<Agreement>>("agreements.xml")
                    .Where(a => a.EffectiveStartDate <= DateTime.Now)
                    .GroupBy(a => a.AgreementTypeID)
                    .Select(g => g.OrderByDescending(a => a.EffectiveStartDate).First())
                    .Select(a =>
                    {
                        var ra = new RegistrationAgreement(a) { UserID = userID };
                        RegistrationAgreement acceptance = accepted.Find(x => userID > 0 && x.UserID == userID && x.AgreementID == a.AgreementID);
                        if (acceptance != null)
                        {
                            ra.AgreementExists = acceptance.AgreementExists;
                            ra.AgreementDate = acceptance.AgreementDate;
                        }
                        return ra;
                    }).ToList();
                return Wire.Serialize(current);
            }
        }

        /// <summary>The agreement's document: files/Agreements/&lt;AgreementID&gt;.pdf (empty if none).</summary>
        public byte[] GetAgreement(string data)
        {
            string path = store.PathOf($"files/Agreements/{Wire.Open<RegistrationAgreement>(data).AgreementID}.pdf");
            return File.Exists(path) ? File.ReadAllBytes(path) : new byte[0];
        }

        /// <summary>Records that the user accepted an agreement (agreementacceptances.xml).</summary>
        public bool SaveAgreement(string data)
        {
            RegistrationAgreement ra = Wire.Open<RegistrationAgreement>(data);
            lock (store.Lock)
            {
                if (ra.UserID <= 0 || !store.Load<List<Agreement>>("agreements.xml").Exists(a => a.AgreementID == ra.AgreementID))
                    return false;
                var accepted = store.Load<List<RegistrationAgreement>>("agreementacceptances.xml");
                accepted.RemoveAll(x => x.UserID == ra.UserID && x.AgreementID == ra.AgreementID);
                ra.AgreementExists = true;
                if (ra.AgreementDate == DateTime.MinValue)
                    ra.AgreementDate = DateTime.Now;
                accepted.Add(ra);
                store.Save("agreementacceptances.xml", accepted);
                return true;
            }
        }

        #endregion
    }
}
