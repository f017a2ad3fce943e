/*
 * Checks that the application folder is writable, compares the server's file list for a year with
 * the local files, and keeps the files to fetch in a queue that is saved to BackgroundUpdate.xml
 * beside the executable. Changed files are downloaded into an Update folder, and completion
 * callbacks mark each queue entry as downloaded or failed. The downloaded files are then swapped
 * in: each existing file is first renamed to a name with _OLD_ in it, and any check that fails
 * rolls back the whole batch. The static BackgroundDownloads list is shared by the download
 * callbacks and the save, wait and update methods, and two lock objects keep their changes and XML
 * writes in order. LoadOrCreateBackgroundFile must fill the queue before DownloadFilesInBackground
 * runs, because the download step only walks that list and gives each entry the temporary path
 * that the swap later reads.
 */
using AutoUpdate.Classes;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using ThrottledDownload;

namespace AutoUpdate
{
    /// <summary>
    /// Static update engine; all of its state lives in static fields, so there is a single queue
    /// and download set per process.
    /// </summary>
    internal static class Updater
    {
        /// <summary>
        /// Cache for vPath; an empty value means the folder has not been resolved yet.
        /// </summary>
        private static string _AssemblyDirectory { get; set; } = string.Empty;
        /// <summary>
        /// Resolves the folder of the running executable once and caches it; if the result is
        /// empty, the next read tries again.
        /// </summary>
        internal static string vPath
        {
            get
            {
                if (!string.IsNullOrEmpty(_AssemblyDirectory)) return _AssemblyDirectory;

                try
                {
                    // GetEntryAssembly can return null, for example when the process was not
                    // started from a managed executable, so the calling assembly is used as a
                    // fallback.
                    var assembly = System.Reflection.Assembly.GetEntryAssembly();
                    if (assembly == null) assembly = System.Reflection.Assembly.GetCallingAssembly();
                    _AssemblyDirectory = Path.GetDirectoryName(assembly.Location);
                }
                catch
                {
                    // If reflection throws, the helper's own folder value is cached instead.
                    _AssemblyDirectory = Utility.Files.AssemblyDirectory;
                }

                return _AssemblyDirectory;
            }
        }

        /// <summary>
        /// Status text read from other threads; volatile so readers see the latest step.
        /// </summary>
        internal static volatile string CurrentStep = null;
        internal static long maxDownload = 0;
        internal static long downloadCounter = 0;
        internal static volatile string downloadFile = string.Empty;
        /// <summary>
        /// Serializes whole-file writes of BackgroundUpdate.xml in SaveBackgroundFiles.
        /// </summary>
        internal static object saveFileThreadLock = new object();
        /// <summary>
        /// Guards the download-completion handler, and the saves made during rollback and
        /// replacement, so queue changes and saves from different threads do not interleave.
        /// </summary>
        private static object threadLock = new object();
        /// <summary>
        /// Probes write access by writing a file and copying it, and returns true only if both
        /// files then exist. The finally block removes both files whatever the result; a failed
        /// delete is logged but does not change the returned value.
        /// </summary>
        internal static bool CanUpdate()
        {
            string testFile = Path.Combine(vPath, "UpdatePossible.txt");
            string testCopy = Path.Combine(vPath, "UpdatePossible2.txt");
            try
            {
                File.WriteAllText(testFile, "This is a simple test of the applications ability to write in the Assembly Directory.");
                // The overwrite flag stops a copy left over from an interrupted earlier probe from
                // making Copy throw.
                File.Copy(testFile, testCopy, true);
                return (File.Exists(testFile) && File.Exists(testCopy));
            }
            catch (Exception e)
            {
                Logger.Log("Exception while creating Update test file. Update not possible.", e);
                return false;
            }
            finally
            {
                try
                {
                    if (File.Exists(testFile)) File.Delete(testFile);
                    if (File.Exists(testCopy)) File.Delete(testCopy);
                }
                catch (Exception ex)
                {
                    Logger.Log("Unable to delete test files.", ex);
                }
            }
        }

        /// <summary>
        /// Recursively deletes every file whose name contains _OLD_, which are the backups made
        /// during replacement. The catch is outside the loop, so the first file that cannot be
        /// deleted ends the pass and the rest stay.
        /// </summary>
        internal static void DeleteOldFiles(string vPath)
        {
            try
            {
                List<string> files = new List<string>(Directory.GetFiles(vPath, "*_OLD_*", SearchOption.AllDirectories));

                if (files != null && files.Count > 0)
                    files.ForEach(file =>
                    {
                        File.Delete(file);
                    });
            }
            catch (Exception e)
            {
                Logger.Log("Unable to remove old files", e);
            }
        }
        /// <summary>
        /// Entry point for a background update: finds the country, points the services at its URL,
        /// asks the server for the file list of the year, and queues and starts downloads for new
        /// or changed files. Every failure is logged and swallowed.
        /// </summary>
        internal static void InitiateBackgroundTasks(string countryCode, string year)
        {
            try
            {
                // If no country has this code, Find returns null and the next line throws; the
                // outer catch logs it and nothing is downloaded.
                Country country = Program.Countries.Find(match => match.CountryCode == countryCode);
                string fileURL = country.FileURL;
                // Backups from the previous update are cleared before a new pass creates fresh
                // ones.
                DeleteOldFiles(vPath);
                // Without a combined service URL, the current service addresses are kept.
                if (!string.IsNullOrEmpty(country.CombinedBIMServiceURL))
                {
                    Utility.SetServiceURL(country.CombinedBIMServiceURL);

                    Utility.CombinedAddress = new EndpointAddress(country.CombinedBIMServiceURL);
                    Utility.QuickAddress = new EndpointAddress(country.CombinedBIMServiceURL);
                    Utility.ClearClients();
                }

                // The async call is blocked on inside a thread-pool task, which keeps the wait off
                // any synchronization context of the caller; a failure arrives as an
                // AggregateException through .Result and is logged by the outer catch.
                var getServerFiles = Task.Run(() =>
                {
                    return ServiceClient.GetBIMVersionFiles(Utility.Encrypt(year)).GetAwaiter().GetResult();
                });

                var serverFiles = getServerFiles.Result;

                List<VersionFile> toDownload = new List<VersionFile>();
                List<VersionFile> toDownloadMatching = new List<VersionFile>();
                List<VersionFile> toDownloadMatchingOld = new List<VersionFile>();

                foreach (var serverFile in serverFiles)
                {
                    // Server paths are relative to the application folder; here they become
                    // absolute local paths.
                    if (!File.Exists(Path.Combine(vPath, serverFile.FullPath)))
                    {
                        // A missing local file is queued with the server's metadata and its
                        // absolute target path.
                        toDownload.Add(new VersionFile() { Version = serverFile.Version, Filename = serverFile.Filename, FullPath = Path.Combine(vPath, serverFile.FullPath), SizeInBytes = serverFile.SizeInBytes, ByteCode = serverFile.ByteCode });
                        toDownloadMatching.Add(new VersionFile() { Filename = serverFile.Filename, FullPath = Path.Combine(vPath, serverFile.FullPath), SizeInBytes = serverFile.SizeInBytes, ByteCode = serverFile.ByteCode });
                    }
                    else
                    {
                        var localFile = Utility.GetVersionFile(Path.Combine(vPath, serverFile.FullPath));

                        // A difference in either checksum or version makes the file count as
                        // changed. For example, the same version with a different ByteCode is
                        // still downloaded.
                        if (serverFile.ByteCode != localFile.ByteCode || serverFile.Version != localFile.Version)
                        {
                            // The local Filename and FullPath are reused, so the target is the
                            // existing file.
                            toDownload.Add(new VersionFile() { Version = serverFile.Version, Filename = localFile.Filename, FullPath = localFile.FullPath, SizeInBytes = serverFile.SizeInBytes, ByteCode = serverFile.ByteCode });
                            toDownloadMatchingOld.Add(new VersionFile() { Version = localFile.Version, Filename = localFile.Filename, FullPath = localFile.FullPath, SizeInBytes = localFile.SizeInBytes, ByteCode = localFile.ByteCode });
                        }
                    }

                }

                // Returning here leaves the saved queue untouched and starts no downloads.
                if (toDownload.Count == 0)
                {
                    Logger.Log("No files found for update.");

                    return;
                }

                CurrentStep = "Updating / Downloading files";
                Logger.LogInfo($"Updates found. {toDownload.Count} files ready for update.");
                toDownload.ForEach(quickFile =>
                {
                    // Size is shown in whole kilobytes by integer division, so 1500 bytes logs as
                    // 1 KB.
                    Logger.LogInfo($"{quickFile.Filename} @ {quickFile.SizeInBytes / 1024} KB. Version: [v{quickFile.Version}] - ByteCode: [{quickFile.ByteCode}]");
                });

                // The queue must be built or merged before the download step, which only iterates
                // BackgroundDownloads.
                LoadOrCreateBackgroundFile(toDownload);
                DownloadFilesInBackground(fileURL, countryCode, year);
            }
            catch (Exception e)
            {
                Logger.Log("Background Update error", e);

            }
        }

        /// <summary>
        /// In-memory copy of the saved queue; completion callbacks on download threads change
        /// entries in it.
        /// </summary>
        internal static List<Background> BackgroundDownloads = new List<Background>();
        internal static void LoadOrCreateBackgroundFile(List<VersionFile> toDownload)
        {
            try
            {
                // Reset first, so entries from an earlier call do not remain if the file read
                // fails.
                BackgroundDownloads = new List<Background>();
                string backgroundDownloadFile = Path.Combine(vPath, "BackgroundUpdate.xml");

                if (!File.Exists(backgroundDownloadFile))
                {
                    Logger.Log("Creating new BackgroundUpdate.xml");

                    foreach (var td in toDownload)
                    {
                        BackgroundDownloads.Add(new Background(td));
                    }

                    File.WriteAllText(backgroundDownloadFile, Utility.Serialize(BackgroundDownloads));

                }
                else
                {
                    Logger.Log("BackgroundUpdate.xml exists - loading");
                    var contents = File.ReadAllText(backgroundDownloadFile);

                    if (string.IsNullOrEmpty(contents))
                    {
                        Logger.Log("BackgroundUpdate.xml content is null or empty - recreating");

                        foreach (var td in toDownload)
                        {
                            BackgroundDownloads.Add(new Background(td));
                        }
                        File.WriteAllText(backgroundDownloadFile, Utility.Serialize(BackgroundDownloads));

                        return;
                    }

                    BackgroundDownloads = Utility.Deserialize<List<Background>>(contents);


                    // Entries that were both downloaded and installed are dropped; entries
                    // downloaded but not yet installed stay, so they are not fetched again.
                    BackgroundDownloads.RemoveAll(match => match.Downloaded && match.Replaced);

                    foreach (var td in toDownload)
                    {
                        // Entries are matched on ByteCode plus Filename. If a pending entry for a
                        // file has checksum A and the server now reports B, B is added and the A
                        // entry stays as well.
                        if (BackgroundDownloads.FindIndex(match => match.ByteCode == td.ByteCode && match.Filename == td.Filename) <= -1)
                        {
                            BackgroundDownloads.Add(new Background(td));
                        }
                    }

                    File.WriteAllText(backgroundDownloadFile, Utility.Serialize<List<Background>>(BackgroundDownloads));
                }
            }
            catch (Exception e)
            {
                Logger.Log($"LoadOrCreateBackgroundFile()", e);
            }
        }

        /// <summary>
        /// Writes the whole current queue to disk. It is called after every entry change, so a
        /// restart resumes from the last saved state.
        /// </summary>
        internal static void SaveBackgroundFiles()
        {
            try
            {
                lock (saveFileThreadLock)
                {
                    string backgroundDownloadFile = Path.Combine(vPath, "BackgroundUpdate.xml");
                    var contents = Utility.Serialize<List<Background>>(BackgroundDownloads);
                    File.WriteAllText(backgroundDownloadFile, contents);
                }
            }
            catch (Exception e)
            {
                Logger.Log("SaveBackgroundFiles()", e);
            }
        }
        /// <summary>
        /// Deletes the saved queue only when every entry is finished, meaning either installed, or
        /// downloaded with a temporary file whose length equals SizeInBytes. For example, 3 entries
        /// with 2 installed and 1 downloaded at full length gives 3 == 3, so the file is deleted.
        /// An empty list also matches, since 0 == 0.
        /// </summary>
        internal static void DeleteBackgroundFile()
        {
            try
            {
                string backgroundDownloadFile = Path.Combine(vPath, "BackgroundUpdate.xml");
                if (File.Exists(backgroundDownloadFile))
                {
                    var contents = File.ReadAllText(backgroundDownloadFile);

                    var downloads = Utility.Deserialize<List<Background>>(contents);
                    // Entries that are failed, still pending, or short on disk are not counted, so
                    // any one of them keeps the file.
                    var count = downloads.Count;
                    var downloaded = 0;

                    foreach (var download in downloads)
                    {
                        if (download.Downloaded && download.Replaced)
                        {
                            downloaded++;
                            continue;
                        }

                        if (download.Downloaded && File.Exists(download.TemporaryFileLocation))
                        {
                            var tempFile = new FileInfo(download.TemporaryFileLocation);
                            if (tempFile.Length == download.SizeInBytes)
                            {
                                downloaded++;
                                continue;
                            }
                        }


                    }

                    if (downloaded == count)
                    {
                        Logger.Log("Deleting " + backgroundDownloadFile);
                        File.Delete(backgroundDownloadFile);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("DeleteBackgroundFile()", ex);
            }
        }

        /// <summary>
        /// Every Downloader started in this process; used for stopping and for looking up errors
        /// when a download fails.
        /// </summary>
        internal static List<Downloader> Downloaders = new List<Downloader>();

        /// <summary>
        /// Asks each started download to stop; their queue entries are not changed.
        /// </summary>
        internal static void StopBackgroundDownload()
        {
            if (Downloaders == null) return;
            if (Downloaders.Count == 0) return;

            foreach (var dl in Downloaders)
            {
                dl.DownloadStop();
            }
        }
        /// <summary>
        /// Blocks by polling every 10 ms until every entry is Downloaded or Failed. The budget is
        /// 300000 ms, or 5 minutes, of summed sleep time, so the real wait can run somewhat longer.
        /// When the budget runs out, it checks the remaining temporary files on disk, marks and
        /// saves the valid ones, and returns in either case.
        /// </summary>
        internal static void WaitForAllDownloads()
        {
            try
            {
                var counter = 0;
                var timeout = 0;

                // Failed downloads also end the wait, so a broken file cannot hold it until the
                // timeout.
                while (BackgroundDownloads.Count > BackgroundDownloads.Count(match => match.Downloaded || match.Failed))
                {
                    Thread.Sleep(10);
                    timeout += 10;
                    counter++;
                    if (counter % 1000 == 0) counter = 0;


                    if (BackgroundDownloads.Count(match => match.Downloaded || match.Failed) >= BackgroundDownloads.Count) break;

                    if (300000 <= timeout)
                    {
                        var needsSave = false;

                        foreach (var download in BackgroundDownloads)
                        {
                            // Only entries that have a temporary file on disk and are not yet
                            // marked downloaded are checked.
                            if (!string.IsNullOrEmpty(download.TemporaryFileLocation)
                                && File.Exists(download.TemporaryFileLocation)
                                && !download.Downloaded)
                            {
                                try
                                {
                                    var file = download.TemporaryFileLocation;
                                    var fInfo = new FileInfo(file);

                                    // Both the length and the checksum of the file contents must
                                    // match before an entry is accepted.
                                    var length = download.SizeInBytes == fInfo.Length;
                                    var bCode = Utility.GetByteCode(Utility.GetFileBytes(file));

                                    if (length && bCode == download.ByteCode)
                                    {
                                        download.Downloaded = true;
                                        needsSave = true;
                                    }
                                }
                                catch { }
                            }

                        }

                        // if we know the files are good len, checksum, then we should save so that we don't have to keep waiting
                        if (needsSave)
                        {
                            try
                            {
                                SaveBackgroundFiles();
                                if (BackgroundDownloads.Count(match => match.Downloaded || match.Failed) >= BackgroundDownloads.Count) break;
                            }
                            catch { }
                        }

                        // Reached when the time runs out and some entry is still unfinished after
                        // the disk check.
                        Logger.Log("5 minutes elapsed waiting for downloads to complete. Exiting...");
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log($"Error while waiting for downloads to complete", e);
            }
        }

        /// <summary>
        /// For each queued entry, decides whether a download is needed, gives it a temporary path
        /// under the Update folder, and starts a Downloader. Results arrive later in
        /// Dl_DownloadComplete, so this method returns before the files are complete. Each entry
        /// has its own try, so one failing entry does not stop the others.
        /// </summary>
        internal static void DownloadFilesInBackground(string fileURL, string domain = "GLO", string year = "2024")
        {
            bool needsNewFileLocation = false;
            string tempDir = Path.Combine(vPath, "Update");
            if (!Directory.Exists(tempDir))
            {
                try
                {
                    Directory.CreateDirectory(tempDir);
                }
                catch { }
            }


            foreach (var item in BackgroundDownloads)
            {
                try
                {

                    // Reset for each entry, because its value decides the skip check further down.
                    needsNewFileLocation = false;

                    // An entry marked downloaded is fetched again only if its temporary file is
                    // gone or empty. An entry with no temporary path is skipped.
                    if (item.Downloaded)
                    {
                        bool downloadAgain = false;
                        if (!string.IsNullOrEmpty(item.TemporaryFileLocation))
                        {
                            // well then item appears to have been, but wasn't finished. Download again.

                            if (!File.Exists(item.TemporaryFileLocation))
                            {
                                item.Downloaded = false;
                                item.TemporaryFileLocation = string.Empty;
                                // The reset is saved straight away, so a crash does not leave the
                                // entry marked as downloaded.
                                SaveBackgroundFiles();
                                downloadAgain = true;
                            }
                            else
                            {
                                var tempFile = new FileInfo(item.TemporaryFileLocation);
                                if (tempFile.Length == 0)
                                {
                                    item.Downloaded = false;
                                    item.TemporaryFileLocation = string.Empty;
                                    SaveBackgroundFiles();
                                    downloadAgain = true;
                                }
                            }
                        }
                        if (!downloadAgain) continue;
                    }

                    // A leftover temporary file of the expected length counts as downloaded; its
                    // checksum is not checked here.
                    if (!string.IsNullOrEmpty(item.TemporaryFileLocation))
                    {
                        if (File.Exists(item.TemporaryFileLocation))
                        {
                            var temp = new FileInfo(item.TemporaryFileLocation);
                            if (temp.Length == item.SizeInBytes) item.Downloaded = true;
                        }

                    }

                    if (!item.Downloaded)
                    {
                        // Works out the subfolder relative to the application folder. For example,
                        // C:\App\Plugins\a.dll with a prefix of C:\App becomes \Plugins\ and then
                        // Plugins. The prefix that is stripped is Utility.Files.AssemblyDirectory,
                        // not vPath.
                        string subDir = item.FullPath.Replace(item.Filename, "");
                        subDir = subDir.Replace(Utility.Files.AssemblyDirectory, "");
                        if (subDir.StartsWith(@"\") || subDir.StartsWith("/"))
                        {
                            subDir = subDir.Replace(@"\", "").Replace("/", "");
                        }

                        if (!string.IsNullOrEmpty(subDir))
                        {
                            string folder = Path.Combine(tempDir, subDir);
                            try
                            {
                                if (!Directory.Exists(folder))
                                {
                                    Directory.CreateDirectory(folder);
                                }
                            }
                            catch (Exception e)
                            {
                                Logger.Log($"Error creating directory: {folder}", e);
                            }
                        }
                        // With an empty subDir, Path.Combine skips that segment, giving
                        // Update\a.dll.
                        item.TemporaryFileLocation = Path.Combine(tempDir, subDir, item.Filename);
                        // The path is saved before the download starts, so a restart finds the
                        // same temporary file.
                        SaveBackgroundFiles();
                        // This flag is set exactly when the entry is not yet downloaded, so the
                        // check below skips only entries that are already complete.
                        needsNewFileLocation = true;
                    }


                    if (!needsNewFileLocation && item.Downloaded) { SaveBackgroundFiles(); continue; }

                    // Builds the URL folder segment by removing every backslash, for example
                    // Plugins.
                    string dir = item.FullPath.Replace(item.Filename, "");
                    dir = dir.Replace(Utility.Files.AssemblyDirectory, "");
                    dir = dir.Replace(@"\", "");
                    string url = string.Empty;

                    // The year 2024 uses the folder with no suffix; any other year is appended, so
                    // 2025 gives fileURL + BIMRelease2025/GLO/. fileURL is joined directly, so it
                    // must end with a slash.
                    if (year == "2024") year = "";

                    // A result of just / covers paths that use forward slashes.
                    if (string.IsNullOrEmpty(dir) || dir == @"/")
                    {
                        url = fileURL + "BIMRelease" + year + "/GLO/" + item.Filename;
                    }
                    else
                    {
                        url = fileURL + "BIMRelease" + year + "/GLO/" + dir + "/" + item.Filename;
                    }
                    Logger.Log("AutoUpdater downloading: " + url);

                    Downloader dl = new Downloader(url, item.TemporaryFileLocation, true, 30);
                    // Tag carries the queue entry, so the completion handler can read its expected
                    // size.
                    dl.Tag = item;
                    dl.SetMaxKbps(0); // remove the restriction of max download speed.
                    // The handler is attached before Download() is called, so it is in place
                    // whenever the download finishes.
                    dl.DownloadComplete += Dl_DownloadComplete;
                    Downloaders.Add(dl);
                    dl.Download();

                }
                catch (Exception e)
                {
                    // Logging is wrapped as well, so a logging error does not end the loop over
                    // the remaining entries.
                    try
                    {
                        Logger.Log($"Error downloading update file [{item.Filename}-{item.Version}]", e);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Runs once per finished download, on whatever thread the Downloader uses, and holds
        /// threadLock so concurrent completions update the queue one at a time. A failure marks the
        /// entry Downloaded and Failed, which ends the wait for it. A success counts only if the
        /// file exists and its length equals the expected size; otherwise the entry stays
        /// unfinished.
        /// </summary>
        private static void Dl_DownloadComplete(Downloader sender, bool success)
        {
            lock (threadLock)
            {
                if (!success)
                {
                    Logger.Log("Download of file has failed. Aborting Update. URL: [" + sender.URL + "] File: [" + sender.FileName + "]");

                    // Matches by target path, so the first Downloader writing to that file
                    // supplies the logged errors.
                    var d = Downloaders.Find(match => match.FileName == sender.FileName);
                    if (d != null) foreach (var e in d.Errors) Logger.Log(e.ErrorMessage);

                    int ind = 0;
                    // The queue entry is found by its temporary path, not through Tag.
                    ind = BackgroundDownloads.FindIndex(match => match.TemporaryFileLocation == sender.FileName);

                    if (ind > -1)
                    {
                        BackgroundDownloads[ind].Downloaded = true;
                        BackgroundDownloads[ind].Failed = true;
                        SaveBackgroundFiles();
                    }

                    return;
                }

                // A reported success with no file on disk leaves the entry unfinished, so
                // WaitForAllDownloads keeps waiting for it until its timeout.
                if (!File.Exists(sender.FileName))
                {
                    return;
                }

                try
                {

                    FileInfo info = new FileInfo(sender.FileName);

                    // A zero-length file or one of the wrong size is only logged; the entry stays
                    // not downloaded.
                    if (info.Length == 0)
                    {
                        Logger.Log("Downloaded file has length of 0 bytes. Aborting Update. [" + sender.URL + "]");
                        return;
                    }
                    else if (info.Length != (sender.Tag as Background).SizeInBytes)
                    {
                        Logger.Log($"Downloaded file length does not match server file length. Aborting update. Server: [{(sender.Tag as Background).SizeInBytes} bytes] Downloaded: [{info.Length} bytes]");
                        return;
                    }

                    Logger.Log("Download of file has finished. URL: [" + sender.URL + "] File: [" + sender.FileName + "]");

                    int index = 0;
                    index = BackgroundDownloads.FindIndex(match => match.TemporaryFileLocation == sender.FileName);

                    if (index > -1)
                    {
                        BackgroundDownloads[index].Downloaded = true;
                        SaveBackgroundFiles();

                        // Failed entries are also marked Downloaded, so this message can appear
                        // even if some files failed.
                        if (BackgroundDownloads.Count == BackgroundDownloads.Count(match => match.Downloaded))
                        {
                            Logger.Log("All files have downloaded...");
                        }

                    }

                    return;


                }
                catch (Exception e)
                {
                    Logger.Log($"Error while verifying downloaded file. [{e.Message}]");
                    return;
                }

            }

        }
        /// <summary>
        /// Restores the previous files after a failed replacement. It first removes the temporary
        /// downloads, then looks for each entry's backup, so a.dll looks for a_OLD_.dll in the same
        /// folder. Installed entries are copied back and marked not installed; others are restored
        /// only if the target file is missing. Entries with no backup, such as newly added files,
        /// are left in place. Numbered backups like a_OLD_1.dll are not looked for.
        /// </summary>
        internal static void RollbackUpdate(List<Background> downloadedFiles)
        {
            Logger.Log("Rollback of Update initiated.");

            CleanupDownloadedFiles(downloadedFiles);

            foreach (var download in downloadedFiles)
            {
                string newFileName = Path.Combine(Path.GetDirectoryName(download.FullPath), $"{Path.GetFileNameWithoutExtension(download.Filename)}_OLD_{Path.GetExtension(download.Filename)}");

                if (!File.Exists(newFileName)) continue;

                if (download.Replaced)
                {
                    Logger.Log(Path.GetFileName(newFileName) + " to " + Path.GetFileName(download.FullPath));
                    File.Copy(newFileName, download.FullPath, true);
                    download.Replaced = false;
                    // threadLock is taken as well as the save lock, so this save does not overlap
                    // queue changes made by a completion callback.
                    lock (threadLock)
                    {
                        SaveBackgroundFiles();
                    }
                }
                else
                {
                    if (!File.Exists(download.FullPath))
                    {
                        Logger.Log("File is missing: " + Path.GetFileName(newFileName) + " to " + Path.GetFileName(download.FullPath));
                        File.Copy(newFileName, download.FullPath, true);
                    }
                }

            }
        }

        /// <summary>
        /// Deletes the whole Update folder recursively and ignores any failure. It then deletes any
        /// remaining temporary file of an installed entry, which covers files the folder delete
        /// missed or files stored outside it.
        /// </summary>
        internal static void CleanupDownloadedFiles(List<Background> downloadedFiles)
        {
            Logger.Log("Cleaning downloaded temporary files");

            string subDir = Path.Combine(vPath, "Update");
            try
            {
                if (Directory.Exists(subDir))
                {
                    Logger.Log("Deleting Update folder");
                    Directory.Delete(subDir, true);
                }

            }
            catch { }

            foreach (var item in downloadedFiles)
            {
                if (item.Replaced && File.Exists(item.TemporaryFileLocation))
                {
                    Logger.Log(Path.GetFileName(item.TemporaryFileLocation));
                    File.Delete(item.TemporaryFileLocation);
                }
            }
        }

        /// <summary>
        /// Parses the string as a System.Version and returns true only if it is strictly greater,
        /// so 2.1 against 2.0 is true and equal versions are false. A string that cannot be parsed,
        /// including null, counts as newer.
        /// </summary>
        public static bool IsNewerVersion(string fileVersion, Version currentVersion)
        {
            try
            {
                var version = new Version(fileVersion);
                return version.CompareTo(currentVersion) > 0;
            }
            catch
            {
                return true;
            }


        }

        /// <summary>
        /// Installs the downloaded files. Null returns false and an empty list returns true. The
        /// updater's own executable is taken out and handled last, after all other files have been
        /// installed and verified. A failed copy or check rolls back every entry in the list and
        /// returns false; success cleans up the temporary files and returns true.
        /// </summary>
        public static bool UpdateBackgroundFiles(List<Background> downloadedFiles)
        {
            if (downloadedFiles == null) return false;
            if (downloadedFiles.Count == 0) return true;

            // Case-insensitive match on the file name alone, wherever the file sits.
            int updateIndex = downloadedFiles.FindIndex(match => Path.GetFileName(match.FullPath).ToLower() == "renrara.bim.autoupdate.exe");
            bool hasAutoUpdate = updateIndex > -1;

            Background updateResult = null;

            if (hasAutoUpdate)
            {
                // A copy is kept, so the entry can be added back after the self-update for
                // cleanup.
                updateResult = new Background(downloadedFiles[updateIndex]);
                downloadedFiles.RemoveAt(updateIndex);
            }

            try
            {
                for (int i = 0; i < downloadedFiles.Count; i++)
                {
                    var download = downloadedFiles[i];
                    // Backup name in the same folder, for example a.dll becomes a_OLD_.dll.
                    var newFileName = Path.Combine(Path.GetDirectoryName(download.FullPath), $"{Path.GetFileNameWithoutExtension(download.Filename)}_OLD_{Path.GetExtension(download.Filename)}");
                    int number = 1;

                    try
                    {
                        string path = Path.GetDirectoryName(download.FullPath);
                        if (!Directory.Exists(path))
                        {
                            Directory.CreateDirectory(path);
                        }

                        bool exists = File.Exists(download.FullPath);
                        bool newFileNameExists = File.Exists(newFileName);
                        // Reading Length throws if the temporary file is missing; that lands in
                        // the catch below, which rolls back.
                        var tempFileLength = new FileInfo(download.TemporaryFileLocation)?.Length;

                        // A file that is new locally is simply copied in, and no backup is made
                        // for it.
                        if (!exists)
                        {
                            File.Copy(download.TemporaryFileLocation, download.FullPath);
                            Logger.Log("New File Copied to directory: " + Path.GetFileName(download.FullPath));
                        }


                        // A stale backup is removed first. If it cannot be deleted, the loop tries
                        // a_OLD_1.dll up to a_OLD_9.dll and stops at the first free name or at
                        // a_OLD_9.dll.
                        if (newFileNameExists)
                        {
                            try
                            {
                                File.Delete(newFileName);
                            }
                            catch (Exception e)
                            {
                                while (File.Exists(newFileName) && number < 10)
                                {
                                    newFileName = Path.Combine(Path.GetDirectoryName(download.FullPath), $"{Path.GetFileNameWithoutExtension(download.Filename)}" + $"_OLD_{number}" + Path.GetExtension(download.Filename));
                                    number++;
                                }
                            }
                        }

                        if (exists)
                        {
                            Logger.Log(Path.GetFileName(download.FullPath) + " to " + Path.GetFileName(newFileName));
                            // The backup name is free at this point, unless all numbered names
                            // were taken; in that case Move throws and the catch rolls back.
                            File.Move(download.FullPath, newFileName);
                            File.Copy(download.TemporaryFileLocation, download.FullPath, true);
                            download.Replaced = true; // the original is now the _OLD_ file: a rollback puts it back
                        }

                        // If the target is missing after the copy, the batch has failed, so
                        // everything is restored.
                        if (!File.Exists(download.FullPath))
                        {
                            RollbackUpdate(downloadedFiles);
                            return false;
                        }

                        try
                        {
                            // Reads the installed file back and compares its checksum and size
                            // with what the server announced.
                            var serverFile = Utility.GetVersionFile(download.FullPath);
                            if (serverFile.ByteCode == download.ByteCode && serverFile.SizeInBytes == download.SizeInBytes)
                            {
                                download.Replaced = true;

                                lock (threadLock)
                                {
                                    SaveBackgroundFiles();
                                }
                            }
                            else
                            {

                                // Only non-critical entries already marked Failed by their
                                // download are skipped. They are marked installed so the next
                                // queue load drops them. Any other mismatch rolls back the whole
                                // list.
                                if (!download.IsCritical && download.Failed)
                                {
                                    Logger.LogInfo(download.Filename + " not verified. This is a non-critical file and will be skipped.");

                                    download.Replaced = true;
                                    download.Failed = true;
                                    lock (threadLock)
                                    {
                                        SaveBackgroundFiles();
                                    }
                                    continue;
                                }

                                Logger.LogInfo(download.Filename + " not verified. This requires rollback.");

                                RollbackUpdate(downloadedFiles);
                                return false;
                            }

                        }
                        catch (Exception e)
                        {
                        }

                    }
                    catch (Exception e)
                    {
                        // Any I/O error on one file restores every file in the batch.
                        Logger.Log("Error updating file: [" + download.Filename + "]", e);
                        RollbackUpdate(downloadedFiles);
                        return false;

                    }


                }
            }
            catch (Exception e)
            {
                // This path returns false without a rollback.
                Logger.Log($"Error occurred while attempting to update files.", e);
                return false;
            }

            if (hasAutoUpdate)
            {
                try
                {
                    Logger.Log("Updating AutoUpdater");
                    // The old backup is deleted first, because File.Move throws when the
                    // destination already exists.
                    var newFileName = Path.Combine(Path.GetDirectoryName(updateResult.FullPath), $"{Path.GetFileNameWithoutExtension(updateResult.Filename)}_OLD_{Path.GetExtension(updateResult.Filename)}");

                    if (File.Exists(newFileName)) File.Delete(newFileName);
                    File.Move(updateResult.FullPath, newFileName);
                    File.Copy(updateResult.TemporaryFileLocation, updateResult.FullPath, true);
                    // Replaced shows whether the new executable is in place; the entry is added
                    // back in both outcomes, so cleanup also removes its temporary file.
                    updateResult.Replaced = File.Exists(updateResult.FullPath);
                    updateResult.Failed = false;
                    downloadedFiles.Add(updateResult);
                }
                catch (Exception e)
                {
                    Logger.Log($"Error occurred while attempting to replace the AutoUpdater.", e);

                    updateResult.Replaced = File.Exists(updateResult.FullPath);
                    updateResult.Failed = false;
                    downloadedFiles.Add(updateResult);
                }
            }

            try
            {
                // Cleanup errors are ignored, so a successful install still returns true.
                CleanupDownloadedFiles(downloadedFiles);
            }
            catch (Exception)
            {
            }

            return true;
        }

    }
}
