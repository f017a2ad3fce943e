using AutoUpdate.Classes;
using System;
using System.Collections.Generic;
using System.Configuration;

namespace AutoUpdate
{
    internal static class Program
    {
        internal static List<Country> Countries { get; set; }

        /// <summary>
        /// renrara.BIM.AutoUpdate.exe &lt;country code&gt; &lt;Revit year&gt;, started by the add-in when Revit shuts down.
        /// The service address is the app setting CombinedServiceURL (renrara.BIM.AutoUpdate.exe.config).
        /// </summary>
        static int Main(string[] args)
        {
            string countryCode = args.Length > 0 ? args[0] : "GLO";
            string year = args.Length > 1 ? args[1] : "2024";
            Logger.LogInfo($"AutoUpdate started. Country: [{countryCode}] Revit: [{year}]");

            try
            {
                Utility.SetServiceURL(ConfigurationManager.AppSettings["CombinedServiceURL"]);
                Countries = ServiceClient.GetCountries().GetAwaiter().GetResult();
                Services.Initialize(countryCode);

                if (!Services.CheckCanReachServices())
                {
                    Logger.Log("Services cannot be reached. Update not possible.");
                    return 1;
                }
                if (!Updater.CanUpdate()) return 1;

                Updater.InitiateBackgroundTasks(countryCode, year);
                Updater.WaitForAllDownloads();

                bool updated = true;
                if (Updater.BackgroundDownloads.Count > 0 && Updater.BackgroundDownloads.TrueForAll(match => match.Downloaded))
                {
                    updated = Updater.UpdateBackgroundFiles(Updater.BackgroundDownloads);
                    Logger.LogInfo(updated ? "Update finished." : "Update rolled back.");
                }
                Updater.DeleteBackgroundFile();
                return updated ? 0 : 2;
            }
            catch (Exception e)
            {
                Logger.Log("AutoUpdate failed", e);
                return 1;
            }
        }
    }
}
