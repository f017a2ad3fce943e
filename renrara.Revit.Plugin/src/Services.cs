using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.ServiceModel;
using System.Text;
using System.Threading.Tasks;
using renrara.Revit.ObjectLite;
using Authorization = renrara.Revit.ObjectLite.Authorization;

namespace renrara.Revit.Plugin
{
    /// <summary>
    /// The addresses of the renrara services for the user's country, the service token and the file downloads.
    /// </summary>
    internal static class Services
    {
        internal static string FileURL { get; set; }
        internal static string APIURL { get; set; }
        internal static string TokenURL { get; set; }

        private static EndpointAddress _CombinedAddress;
        private static Authorization _Authorization = new Authorization();

        /// <summary>
        /// The address of the Combined service: the country's, once known, else the one set in the registry
        /// (<see cref="WindowsRegistry.ServiceURLValue"/>).
        /// </summary>
        internal static EndpointAddress CombinedAddress
        {
            get
            {
                if (_CombinedAddress == null)
                {
                    string url = WindowsRegistry.GetServiceURL();
                    if (string.IsNullOrEmpty(url))
                        throw new InvalidOperationException($"No renrara service address: set HKEY_CURRENT_USER\\{WindowsRegistry.KeyPath}\\{WindowsRegistry.ServiceURLValue}.");
                    _CombinedAddress = new EndpointAddress(url);
                }
                return _CombinedAddress;
            }
            set { _CombinedAddress = value; }
        }

        /// <summary>
        /// Points the services at the country's addresses.
        /// </summary>
        internal static void Initialize(string code)
        {
            List<Country> countries = AccountManagement.Countries;
            Country country = countries?.Find(match => match.CountryCode == code);
            if (country == null)
                return;

            SetServiceURL(country);
        }

        internal static void SetServiceURL(Country country)
        {
            if (!string.IsNullOrEmpty(country.CombinedBIMServiceURL) && country.CombinedBIMServiceURL != _CombinedAddress?.Uri.ToString())
            {
                _CombinedAddress = new EndpointAddress(country.CombinedBIMServiceURL);
                _Authorization = new Authorization();
            }
            if (!string.IsNullOrEmpty(country.APIURL)) { APIURL = country.APIURL; }
            if (!string.IsNullOrEmpty(country.FileURL)) { FileURL = country.FileURL; }
            if (!string.IsNullOrEmpty(country.TokenVerificationURL)) { TokenURL = country.TokenVerificationURL; }
        }

        internal static string Extract(string source, string start, string end)
        {
            var p0 = source.IndexOf(start);
            if (p0 < 0)
                return string.Empty;
            var p1 = p0 + start.Length;
            var p2 = source.IndexOf(end, p1);
            if (p2 < 0)
                p2 = source.IndexOf('}', p1);
            if (p2 < 0)
                p2 = source.Length;

            return source.Substring(p1, p2 - p1).Trim().Trim(new[] { '"' });
        }

        /// <summary>
        /// Asks the token service for a client-credentials token, then for its state.
        /// </summary>
        internal static async Task<Authorization> GetAuthorizationHeader()
        {
            var result = new Authorization();
            if (string.IsNullOrEmpty(TokenURL))
            {
                // No country chosen yet: the user's registered country, else the global one (as the updater does).
                Initialize(AccountManagement.RegistrationInfo?.CountryCode ?? "GLO");
            }
            if (string.IsNullOrEmpty(TokenURL))
            {
                RevitLogger.Log("GetAuthorizationHeader() - no token address known.");
                return result;
            }

            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.Add("User-Agent", "renrara.BIMAgent");
                var content = new StringContent("grant_type=client_credentials", Encoding.UTF8, "application/x-www-form-urlencoded");
                try
                {
                    HttpResponseMessage response = await client.PostAsync(TokenURL, content);
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        RevitLogger.Log($"GetAuthorizationHeader() - Status Code: {response.StatusCode}|Reason: {response.ReasonPhrase}");
                        return result;
                    }
                    string resultString = await response.Content.ReadAsStringAsync();
                    result.Token = Extract(resultString, @"access_token"":""", @"""");
                    result.TokenType = Extract(resultString, @"token_type"":""", @"""");
                    result.ExpiresIn = Extract(resultString, @"expires_in"":", @",");

                    content = new StringContent($"token={result.Token}&token_type_hint=access_token", Encoding.UTF8, "application/x-www-form-urlencoded");
                    response = await client.PostAsync(TokenURL.TrimEnd('/') + "/introspection", content);
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        resultString = await response.Content.ReadAsStringAsync();
                        result.Active = Extract(resultString, @"active"":", @",") == "true";
                        result.ISS = Extract(resultString, @"iss"":""", @"""");
                        string exp = Extract(resultString, @"exp"":", @",");
                        if (!string.IsNullOrEmpty(exp))
                        {
                            result.Expires = Convert.ToInt64(exp);
                            result.ExpiresAt = DateTimeOffset.FromUnixTimeSeconds(result.Expires).LocalDateTime;
                        }
                    }
                    return result;
                }
                catch (Exception ex)
                {
                    RevitLogger.Log("GetAuthorizationHeader()", ex);
                    return result;
                }
            }
        }

        internal static Authorization Authorization
        {
            get
            {
                if (string.IsNullOrEmpty(_Authorization?.Token) || _Authorization.ExpiresAt < DateTime.Now)
                {
                    ForceTokenRefresh();
                }
                return _Authorization;
            }
        }

        internal static void ForceTokenRefresh()
        {
            _Authorization = Task.Run(() => GetAuthorizationHeader()).GetAwaiter().GetResult();
        }

        /// <summary>
        /// True when the token service of the user's country grants an active token.
        /// </summary>
        internal static bool CheckCanReachServices()
        {
            return Authorization.Active;
        }

        /// <summary>
        /// Downloads a file, reporting (in KB) its size, the progress, the speed and each chunk.
        /// </summary>
        internal static async Task<HttpStatusCode> DownloadCurrent(string url, string file, EventHandler setMaximum = null, EventHandler setProgress = null, EventHandler setSpeed = null, EventHandler setCounter = null)
        {
            try
            {
                using (HttpClient client = new HttpClient())
                using (HttpResponseMessage response = await client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead))
                {
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        RevitLogger.Log($"DownloadCurrent({url}) - Status Code: {response.StatusCode}");
                        return response.StatusCode;
                    }

                    long length = response.Content.Headers.ContentLength ?? 0;
                    setMaximum?.Invoke((int)(length / 1024), EventArgs.Empty);

                    Stopwatch watch = Stopwatch.StartNew();
                    long total = 0;
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
                    using (Stream source = await response.Content.ReadAsStreamAsync())
                    using (FileStream target = new FileStream(file, FileMode.Create, FileAccess.Write))
                    {
                        byte[] buffer = new byte[81920];
                        int read;
                        while ((read = await source.ReadAsync(buffer, 0, buffer.Length)) > 0)
                        {
                            await target.WriteAsync(buffer, 0, read);
                            total += read;
                            setProgress?.Invoke((int)(total / 1024), EventArgs.Empty);
                            setCounter?.Invoke(read / 1024, EventArgs.Empty);
                            if (watch.ElapsedMilliseconds > 0)
                                setSpeed?.Invoke((int)(total * 8 / watch.ElapsedMilliseconds), EventArgs.Empty);
                        }
                    }
                    return HttpStatusCode.OK;
                }
            }
            catch (Exception ex)
            {
                RevitLogger.Log($"DownloadCurrent({url})", ex);
                return HttpStatusCode.ServiceUnavailable;
            }
        }

        /// <summary>
        /// Downloads a product's image into the Images folder beside the add-in, unless it is there already.
        /// </summary>
        /// <returns>The local file and the answer of the download.</returns>
        internal static async Task<KeyValuePair<string, HttpStatusCode>> DownloadImage(string countryCode, string productCode)
        {
            string fileName = Files.GetValidProductCodeForFile(productCode) + ".jpg";
            string folder = Path.Combine(Files.AssemblyDirectory, "Images");
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, fileName);
            if (File.Exists(file))
                return new KeyValuePair<string, HttpStatusCode>(file, HttpStatusCode.OK);

            HttpStatusCode status = await DownloadCurrent(FileURL + "Images/" + countryCode + "/" + Uri.EscapeDataString(fileName), file);
            if (status != HttpStatusCode.OK && File.Exists(file))
                File.Delete(file);
            return new KeyValuePair<string, HttpStatusCode>(file, status);
        }
    }
}
