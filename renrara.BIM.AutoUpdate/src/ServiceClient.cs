using AutoUpdate.Classes;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AutoUpdate
{
    /// <summary>
    /// The calls the updater makes to the combined service; replies are XML lists.
    /// The contract's synchronous operations are called on a task (Mono's WCF client does not pair the *Async ones with their operation).
    /// </summary>
    internal static class ServiceClient
    {
        internal static Task<List<Country>> GetCountries()
        {
            return Task.Run(() => Utility.Deserialize<List<Country>>(Utility.CombinedClient.GetCountries()));
        }

        internal static Task<List<VersionFile>> GetBIMVersionFiles(string data)
        {
            return Task.Run(() => Utility.Deserialize<List<VersionFile>>(Utility.CombinedClient.GetBIMVersionFiles(data)));
        }
    }
}
