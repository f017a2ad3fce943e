using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml;
using renrara.Revit.ObjectLite;
using renrara.Revit.Plugin.CombinedService;

namespace renrara.Revit.Plugin
{
    /// <summary>
    /// The calls to the renrara web service: the Combined and Registration proxies at <see cref="Services.CombinedAddress"/>,
    /// the agreements under the country's API address, and the file downloads.
    /// Arguments come encrypted from the callers; answers come back as XML of the object model.
    /// </summary>
    internal static class ServiceClient
    {
        /// <summary>
        /// A plain SOAP 1.1 binding with room for the large answers (specifications, exports).
        /// </summary>
        private static BasicHttpBinding CreateBinding(EndpointAddress address)
        {
            var binding = new BasicHttpBinding(address.Uri.Scheme == Uri.UriSchemeHttps ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None)
            {
                MaxReceivedMessageSize = int.MaxValue,
                MaxBufferSize = int.MaxValue,
                MaxBufferPoolSize = int.MaxValue,
                SendTimeout = TimeSpan.FromMinutes(5),
                ReceiveTimeout = TimeSpan.FromMinutes(5)
            };
            binding.ReaderQuotas = XmlDictionaryReaderQuotas.Max;
            return binding;
        }

        private static Task<T> Combined<T>(Func<CombinedClient, T> call)
        {
            return Task.Run(() =>
            {
                EndpointAddress address = Services.CombinedAddress;
                var client = new CombinedClient(CreateBinding(address), address);
                return Use(client, () => call(client));
            });
        }

        private static Task<T> Registration<T>(Func<RegistrationClient, T> call)
        {
            return Task.Run(() =>
            {
                EndpointAddress address = Services.CombinedAddress;
                var client = new RegistrationClient(CreateBinding(address), address);
                return Use(client, () => call(client));
            });
        }

        private static T Use<T>(ICommunicationObject client, Func<T> call)
        {
            try
            {
                T result = call();
                client.Close();
                return result;
            }
            catch
            {
                client.Abort();
                throw;
            }
        }

        #region Countries and contacts

        internal static async Task<List<Country>> GetCountries()
        {
            return Encryption.Deserialize<List<Country>>(await Combined(client => client.GetCountries()).ConfigureAwait(false));
        }

        internal static async Task<List<ObjectLite.ISpec.ISpecUser>> GetCountryUsers(int countryID)
        {
            return Encryption.Deserialize<List<ObjectLite.ISpec.ISpecUser>>(await Combined(client => client.GetCountryUsers(countryID)).ConfigureAwait(false));
        }

        /// <summary>data: the encrypted registration with the chosen SpecifierID.</summary>
        internal static Task<bool> SetSpecifier(string data)
        {
            Registration registration = Encryption.DecryptAndDeserialize<Registration>(data);
            return Combined(client =>
            {
                client.SetSpecifier((int)registration.UserID, registration.CountryIdx, registration.SpecifierID);
                return true;
            });
        }

        /// <summary>data: the encrypted registration.</summary>
        internal static Task<long> GetSpecifier(string data)
        {
            Registration registration = Encryption.DecryptAndDeserialize<Registration>(data);
            return Combined(client => client.GetSpecifier((int)registration.UserID, registration.CountryIdx));
        }

        #endregion

        #region Registration and logon

        internal static Task<bool> CheckEmailExists(string data)
        {
            return Combined(client => client.CheckEmailExists(data));
        }

        internal static Task<bool> Register(string data)
        {
            return Registration(client => client.Register(data));
        }

        internal static Task<bool> UpdateRegistration(string data)
        {
            return Registration(client => client.UpdateRegistration(data));
        }

        internal static async Task<Registration> GetUserInfo(string data)
        {
            return Encryption.Deserialize<Registration>(await Combined(client => client.GetUserDetail(data)).ConfigureAwait(false));
        }

        internal static async Task<Registration> PeformLogon(string data)
        {
            return Encryption.Deserialize<Registration>(await Combined(client => client.PeformLogon(data)).ConfigureAwait(false));
        }

        internal static Task<int> GetLogonAttempts(string data)
        {
            return Combined(client => client.GetLogonAttempts(data));
        }

        internal static Task<bool> UpdatePassword(string data, string data2)
        {
            return Combined(client => client.UpdatePassword(data, data2));
        }

        internal static Task<string> ResetAccountPassword(string data)
        {
            return Combined(client => client.ResetAccountPassword(data));
        }

        internal static Task<bool> ResetUpdatePassword(string data, string data2)
        {
            return Combined(client => client.ResetUpdatePassword(data, data2));
        }

        #endregion

        #region Access and audit

        internal static async Task<List<FunctionAccess>> GetFunctionAccess(string data)
        {
            return Encryption.Deserialize<List<FunctionAccess>>(await Combined(client => client.GetFunctionAccess(data)).ConfigureAwait(false));
        }

        /// <summary>info: the encrypted user ID; data: the encrypted audit.</summary>
        internal static Task<bool> Log(string info, string data)
        {
            return Combined(client =>
            {
                client.Log(info, data);
                return true;
            });
        }

        #endregion

        #region Specifications, exports, updates

        internal static async Task<List<string>> GetAvailableSpecifications(string data)
        {
            return Encryption.Deserialize<List<string>>(await Combined(client => client.GetAvailableSpecifications(data)).ConfigureAwait(false));
        }

        internal static Task<byte[]> GetSpecificationFile(string data, string data2)
        {
            return Combined(client => client.GetSpecificationFile(data, data2));
        }

        internal static Task<bool> SendJSONFiles(string data, string data2, string data3, byte[] data4, byte[] data5)
        {
            return Combined(client =>
            {
                client.SendJSONFiles(data, data2, data3, data4, data5);
                return true;
            });
        }

        internal static async Task<VersionFile> GetImageLibrarySize(string data)
        {
            return Encryption.Deserialize<VersionFile>(await Registration(client => client.GetImageLibraryS(data)).ConfigureAwait(false));
        }

        #endregion

        #region Agreements (the service's web API under the country's APIURL)

        private static async Task<HttpContent> PostApi(string operation, string data)
        {
            using (HttpClient client = new HttpClient())
            {
                HttpResponseMessage response = await client.PostAsync(Services.APIURL + operation, new StringContent(data ?? string.Empty)).ConfigureAwait(false);
                response.EnsureSuccessStatusCode();
                return response.Content;
            }
        }

        internal static async Task<List<RegistrationAgreement>> FetchAgreements(string data)
        {
            return Encryption.Deserialize<List<RegistrationAgreement>>(await (await PostApi("FetchAgreements", data).ConfigureAwait(false)).ReadAsStringAsync().ConfigureAwait(false));
        }

        internal static async Task<byte[]> GetAgreement(string data)
        {
            return await (await PostApi("GetAgreement", data).ConfigureAwait(false)).ReadAsByteArrayAsync().ConfigureAwait(false);
        }

        internal static async Task<bool> SaveAgreement(string data)
        {
            return bool.Parse(await (await PostApi("SaveAgreement", data).ConfigureAwait(false)).ReadAsStringAsync().ConfigureAwait(false));
        }

        #endregion

        #region Downloads

        internal static Task<HttpStatusCode> DownloadCurrent(string url, string file, EventHandler setMaximum = null, EventHandler setProgress = null, EventHandler setSpeed = null, EventHandler setCounter = null)
        {
            return Services.DownloadCurrent(url, file, setMaximum, setProgress, setSpeed, setCounter);
        }

        internal static Task<KeyValuePair<string, HttpStatusCode>> DownloadImage(string countryCode, string productCode)
        {
            return Services.DownloadImage(countryCode, productCode);
        }

        #endregion
    }
}
