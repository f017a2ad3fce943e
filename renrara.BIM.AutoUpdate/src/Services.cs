using System;
using System.Text;
using System.Net.Http;
using System.Threading.Tasks;
using System.ServiceModel;
using System.Net;
using AutoUpdate.Classes;
using Authorization = AutoUpdate.Classes.Authorization;

namespace AutoUpdate
{
    internal static class Services
    {
        internal static string FileURL { get; set; }
        internal static string APIURL { get; set; }
        internal static string TokenURL { get; set; }

        private static Authorization _Authorization;

        static Services()
        {
            _Authorization = new Classes.Authorization();
        }

        internal static void Initialize(string code)
        {
            //check for country Code
            if (Program.Countries != null && Program.Countries.Count > 0)
            {
                var country = Program.Countries.Find(match => match.CountryCode == code);
                if (country != null)
                {
                    if (!string.IsNullOrEmpty(country.APIURL)) { APIURL = country.APIURL; }
                    if (!string.IsNullOrEmpty(country.FileURL)) { FileURL = country.FileURL; }
                    if (!string.IsNullOrEmpty(country.TokenVerificationURL)) { TokenURL = country.TokenVerificationURL; }
                }
            }
            
            //reserve/fallback URLS
            if (string.IsNullOrEmpty(APIURL))
            {
                APIURL = "https://app-ispec.example/BIMAPI/";
                FileURL = "https://app-ispec.example/renrara/";
                TokenURL = "https://portal.example/oidc/2/token";
            }
        }

        internal static string Extract(string source, string start, string end)
        {
            var p0 = source.IndexOf(start);
            if (p0 < 0) { return string.Empty; }
            var p1 = p0 + start.Length;
            var p2 = source.IndexOf(end, p1);
            if (p2 < 0) { p2 = source.IndexOf('}', p1); }

            return source.Substring(p1, p2 - p1).Trim(new[] { '"' });
        }
        internal async static Task<Authorization> GetAuthorizationHeader()
        {
            var result = new Authorization();
            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.Accept.Clear();
                client.DefaultRequestHeaders.Add("User-Agent", "renrara.BIMAgent");

                var clientId = @"YOUR_CLIENT_ID";
                var clientSecret = @"YOUR_CLIENT_SECRET";

                var oidcContent = new StringContent($"client_id={clientId}&client_secret={clientSecret}&grant_type=client_credentials",
                                                     Encoding.UTF8, "application/x-www-form-urlencoded");

                try
                {
                    HttpResponseMessage response = await client.PostAsync(TokenURL, oidcContent);

                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        string resultString = await response.Content.ReadAsStringAsync();

                        result.Token = Extract(resultString, @"access_token"":""", @"""");
                        result.TokenType = Extract(resultString, @"token_type"":""", @"""");
                        result.ExpiresIn = Extract(resultString, @"expires_in"":", @",");

                        //get expiration date
                        result = await ValidateAuthorizationHeader(result);

                        return result;
                    }
                    else
                    {
                        Logger.Log(string.Format("GetAuthorizationHeader() - Status Code: {0}|Reason: {1}", response.StatusCode, response.ReasonPhrase));
                        return new Authorization();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("GetAuthorizationHeader()", ex);
                    return new Authorization();
                }
            }
        }
        internal async static Task<Authorization> ValidateAuthorizationHeader(Authorization auth)
        {

            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.Accept.Clear();
                client.DefaultRequestHeaders.Add("User-Agent", "renrara.BIMAgent");

                var clientId = @"YOUR_CLIENT_ID";
                var clientSecret = @"YOUR_CLIENT_SECRET";

                var oidcContent = new StringContent($"token={auth.Token}&client_id={clientId}&client_secret={clientSecret}&grant_type=client_credentials&token_type_hint=access_token",
                                                     Encoding.UTF8, "application/x-www-form-urlencoded");

                try
                {
                    HttpResponseMessage response = await client.PostAsync(TokenURL + "/introspection", oidcContent);

                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        string resultString = await response.Content.ReadAsStringAsync();
                        auth.Active = Extract(resultString, @"active"":", @",") == "true";
                        auth.ISS = Extract(resultString, @"iss"":""", @"""");

                        var exp = Extract(resultString, @"exp"":", @",");
                        if (!string.IsNullOrEmpty(exp))
                        {
                            auth.Expires = Convert.ToInt64(exp);
                            auth.ExpiresAt = ConvertUnixTimestampToDateTime(auth.Expires);
                        }
                        return auth;
                    }
                    else
                    {
                        Logger.Log(string.Format("ValidateAuthorizationHeader() - Status Code: {0}|Reason: {1}", response.StatusCode, response.ReasonPhrase));
                        return auth;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("ValidateAuthorizationHeader()", ex);
                    return auth;
                }
            }
        }
        internal static DateTime ConvertUnixTimestampToDateTime(long unixTimestamp)
        {
            // Convert the Unix timestamp to a DateTimeOffset
            DateTimeOffset dateTimeOffset = DateTimeOffset.FromUnixTimeSeconds(unixTimestamp);

            // Get the local time zone info
            TimeZoneInfo localTimeZone = TimeZoneInfo.Local;

            // Convert the DateTimeOffset to the local time zone
            return TimeZoneInfo.ConvertTime(dateTimeOffset.UtcDateTime, localTimeZone);
        }
        internal static Authorization Authorization
        {
            get
            {

                if (string.IsNullOrEmpty(_Authorization?.Token))
                {
                    Task.Run(() => { return _Authorization = GetAuthorizationHeader().GetAwaiter().GetResult(); }).Wait();
                }

                if (_Authorization?.ExpiresAt < DateTime.Now)
                {
                    Task.Run(() => { return _Authorization = GetAuthorizationHeader().GetAwaiter().GetResult(); }).Wait();
                }

                return _Authorization;

            }
        }
        internal static bool CheckCanReachServices()
        {
            return Authorization.Active;
        }
    }
}
