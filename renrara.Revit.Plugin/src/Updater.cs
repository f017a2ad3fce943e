/*
 * Checks a server list of plugin files against the copies beside the entry assembly and installs
 * any file whose version or byte code differs. Update runs the interactive path: dialog,
 * DownloadFiles into temp files, UpdateFiles to swap them in, and RecoverFromUpdate if the swap
 * fails. BackgroundUpdate instead merges the pending files into the encrypted BackgroundUpdate.xml
 * list, starts throttled downloads whose completion handler marks entries done, and
 * UpdateBackgroundFiles later installs them. Replaced files are renamed with an _OLD_ marker, so
 * DeleteOldFiles can clear them on a later run and FindArchiveFile can restore them. Static fields
 * hold the shared state: the background list, the active downloaders, splash progress totals and a
 * lock for saving from completion handlers.
 */
using renrara.Revit.ObjectLite;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ThrottledDownload;

namespace renrara.Revit.Plugin
{
    /// <summary>
    /// Updater utility
    /// </summary>
    internal static class Updater
    {
        /// <summary>
        /// Determines if the application can replace the files
        /// </summary>
        /// <param name="userInfo"></param>
        /// <returns></returns>
        internal static bool CanUpdate(Registration userInfo)
        {
            // The probe creates one file and copies it to a second name in the assembly directory,
            // which are the two kinds of file operation the replacement steps need there.
            var updateFile = Path.Combine(Files.AssemblyDirectory, "UpdatePossible.txt");
            var updateFile2 = Path.Combine(Files.AssemblyDirectory, "UpdatePossible2.txt");
            try
            {
                File.WriteAllText(updateFile, "This is a simple test of the applications ability to write in the Assembly Directory.");
                // Overwrite is true so a second probe file left by an earlier interrupted run does
                // not make Copy throw.
                File.Copy(updateFile, updateFile2, true);
                if (File.Exists(updateFile) && File.Exists(updateFile2))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any IO or permission failure from the write or copy lands here and is reported
                // to both the log and the user's audit trail before returning false.
                RevitLogger.Log("Exception while creating Update test file. Update not possible.", ex);
                Utility.SaveAudit(userInfo.UserID, "Exception while creating Update test file. Update not possible. " + ex.Message);
                return false;
            }
            finally
            {
                // The cleanup runs after every return above, and a failure to delete is only
                // logged, so it never changes the answer already chosen.
                try
                {
                    if (File.Exists(updateFile)) File.Delete(updateFile);
                    if (File.Exists(updateFile2)) File.Delete(updateFile2);
                }
                catch (Exception ex)
                {
                    RevitLogger.Log("Unable to delete test files.", ex);
                }
            }
        }
        /// <summary>
        /// Remove *OLD* files previously created by the updater app.
        /// </summary>
        /// <param name="vPath"></param>
        internal static void DeleteOldFiles(string vPath)
        {
            // A single undeletable file, for example one still loaded, throws out of the loop, so
            // any later matches stay on disk until another call.
            try
            {
                // GetFiles searches only the top directory and matches archive names made by the
                // replacement methods, such as "Core_OLD_.dll" or "Core_OLD_3.dll".
                var lst = new List<string>(Directory.GetFiles(vPath, "*_OLD_*"));
                if (lst != null && lst.Count > 0)
                {
                    //loop through all the files and remove them.
                    lst.ForEach(file =>
                    {
                        File.Delete(file);
                    });
                }
            }
            catch (Exception ex)
            {
                RevitLogger.Log("Unable to remove old files", ex);
            }
        }
        /// <summary>
        /// Background update
        /// </summary>
        /// <param name="userInfo"></param>
        internal static void BackgroundUpdate(Registration userInfo)
        {
            //Download
            try
            {
                // Task.Run moves the call onto a pool thread, and GetAwaiter().GetResult() blocks
                // this thread until it finishes, rethrowing any failure into the catch below.
                List<Country> lstCountries = Task.Run(() => ServiceClient.GetCountries()).GetAwaiter().GetResult();
                // Without a country list there is no download base, so the background pass quietly
                // does nothing.
                if (lstCountries == null || lstCountries.Count == 0) return;
                // The user's CountryIdx picks the entry whose FileURL becomes the download base
                // and whose CountryCode becomes the folder segment of each file URL.
                Country countryfileUrl = lstCountries.Find(match => match.CountryIdx == userInfo.CountryIdx);
                string fileURL = countryfileUrl.FileURL;
                // GetEntryAssembly can return null when managed code is hosted by an unmanaged
                // process, so the calling assembly's folder is used as the install directory
                // instead.
                Assembly exeAssembly = Assembly.GetEntryAssembly();
                if (exeAssembly == null) exeAssembly = Assembly.GetCallingAssembly();
                var vPath = Path.GetDirectoryName(exeAssembly.Location);
                // Archives from an earlier update are cleared before new ones can be created under
                // the same names.
                DeleteOldFiles(vPath);
                string domain = countryfileUrl.CountryCode;
                // The server is asked for the file list of the host version, passed encrypted;
                // each entry's FullPath is appended to the local install directory below.
                List<VersionFile> lstServerFiles = Task.Run(() => ServiceClient.GetBIMVersionFiles(Encryption.Encrypt(renraraPlugin.RevitVersion.ToString())))
                    .GetAwaiter().GetResult();
                var toDownload = new List<VersionFile>();
                var missing = new List<VersionFile>();
                var originals = new List<VersionFile>();
                if (lstServerFiles == null) return;
                lstServerFiles.ForEach(file =>
                {
                    // The local path is built by joining the install directory and the server's
                    // relative FullPath with a backslash.
                    var fileExists = File.Exists(vPath + "\\" + file.FullPath);
                    if (!fileExists)
                    {
                        // A missing file is queued with the server's metadata and a target path
                        // under the install directory, so it is created where the server expects
                        // it.
                        toDownload.Add(new VersionFile()
                        {
                            Version = file.Version,
                            Filename = file.Filename,
                            FullPath = vPath + "\\" + file.FullPath,
                            SizeInBytes = file.SizeInBytes,
                            ByteCode = file.ByteCode
                        });
                        missing.Add(new VersionFile()
                        {
                            Filename = file.Filename,
                            FullPath = vPath + "\\" + file.FullPath,
                            SizeInBytes = file.SizeInBytes,
                            ByteCode = file.ByteCode
                        });
                    }
                    else
                    {
                        // An existing file is queued when either its byte code or its version
                        // differs; the local Filename and FullPath are kept so the replacement
                        // overwrites exactly that file. Example: local version 2.0 against server
                        // 2.1 with equal byte code is still queued.
                        VersionFile localFile = Files.GetVersionFile(vPath + "\\" + file.FullPath);
                        if (file.ByteCode != localFile.ByteCode || file.Version != localFile.Version)
                        {
                            toDownload.Add(new VersionFile()
                            {
                                Version = file.Version,
                                Filename = localFile.Filename,
                                FullPath = localFile.FullPath,
                                SizeInBytes = file.SizeInBytes,
                                ByteCode = file.ByteCode,
                            });
                            originals.Add(new VersionFile()
                            {
                                Version = localFile.Version,
                                Filename = localFile.Filename,
                                FullPath = localFile.FullPath,
                                SizeInBytes = localFile.SizeInBytes,
                                ByteCode = localFile.ByteCode,
                            });
                        }
                    }
                });
                // Nothing is persisted or downloaded when every server file already matches its
                // local copy.
                if (toDownload.Count > 0)
                {
                    // CurrentStep is volatile, so a reader on another thread sees the latest text.
                    CurrentStep = "Updating / Downloading files";
                    Utility.SaveAudit(userInfo.UserID, string.Format("Updates found. {0} files ready for update.", toDownload.Count));
                    toDownload.ForEach(quickFile =>
                    {
                        // Sizes are logged in whole KB by integer division, e.g. 1,536,000 bytes
                        // logs as 1500 KB.
                        Utility.SaveAudit(userInfo.UserID, string.Format("{0} @ {1} KB. Version: [v{2}] - ByteCode: [{3}]",
                            quickFile.Filename, quickFile.SizeInBytes / 1024, quickFile.Version, quickFile.ByteCode));
                    });
                    LoadOrCreateBackgroundFile(toDownload);
                    DownloadFilesInBackground(AccountManagement.RegistrationInfo, fileURL, domain);
                }
            }
            catch (Exception ex)
            {
                // Any failure from the server calls, file checks or download start is logged and
                // ends the pass without raising.
                RevitLogger.Log("Background Update error", ex);
            }
        }
        /// <summary>
        /// Load or Create Background File
        /// </summary>
        /// <param name="toDownload"></param>
        internal static void LoadOrCreateBackgroundFile(List<VersionFile> toDownload)
        {
            try
            {
                // The XML list lives in the same install directory that the update checks use.
                Assembly exeAssembly = Assembly.GetEntryAssembly();
                if (exeAssembly == null) exeAssembly = Assembly.GetCallingAssembly();
                var vPath = Path.GetDirectoryName(exeAssembly.Location);
                // The list is reset before loading, so it holds only the persisted entries plus
                // this call's additions and nothing from an earlier call.
                BackgroundDownloads = new List<Background>();
                string path = Path.Combine(vPath, "BackgroundUpdate.xml");
                if (File.Exists(path))
                {
                    var contents = File.ReadAllText(path);
                    if (!string.IsNullOrEmpty(contents))
                    {
                        // Entries read from disk keep their Downloaded flag and
                        // TemporaryFileLocation, which lets a later pass reuse a finished or
                        // partial temp file.
                        BackgroundDownloads = Encryption.Deserialize<List<Background>>(contents);
                        bool fileUpdated = false;
                        foreach (VersionFile item in toDownload)
                        {
                            // Entries are deduplicated by ByteCode and Filename together, so a
                            // file whose server byte code changed is added as a second entry next
                            // to the stale one.
                            if (BackgroundDownloads.FindIndex(match => (match.ByteCode == item.ByteCode
                                && match.Filename == item.Filename)) <= -1)
                            {
                                BackgroundDownloads.Add(new Background(item));
                                fileUpdated = true;
                            }
                        }
                        // The file is rewritten only when something was added, leaving an
                        // unchanged list untouched.
                        if (fileUpdated)
                        {
                            File.WriteAllText(path, Encryption.Serialize(BackgroundDownloads));
                        }
                    }
                    else
                    {
                        // An empty file is handled like a missing one: every pending file becomes
                        // a fresh entry and the list is written.
                        foreach (VersionFile item in toDownload)
                        {
                            BackgroundDownloads.Add(new Background(item));
                        }
                        File.WriteAllText(path, Encryption.Serialize(BackgroundDownloads));
                    }
                }
                else
                {
                    foreach (VersionFile item in toDownload)
                    {
                        BackgroundDownloads.Add(new Background(item));
                    }
                    File.WriteAllText(path, Encryption.Serialize(BackgroundDownloads));
                }
            }
            catch (Exception ex)
            {
                // If deserialization throws, BackgroundDownloads stays the empty list set above,
                // so the following background pass starts no downloads.
                RevitLogger.Log("LoadOrCreateBackgroundFile()", ex);
            }
        }
        /// <summary>
        /// Saves the Background Files
        /// </summary>
        internal static void SaveBackgroundFiles()
        {
            try
            {
                Assembly exeAssembly = Assembly.GetEntryAssembly();
                if (exeAssembly == null) exeAssembly = Assembly.GetCallingAssembly();
                var vPath = Path.GetDirectoryName(exeAssembly.Location);
                string path = Path.Combine(vPath, "BackgroundUpdate.xml");
                // The whole list is written over the file each time; callers inside download
                // completion or replacement hold threadLock around this call.
                File.WriteAllText(path, Encryption.Serialize(BackgroundDownloads));
            }
            catch (Exception ex)
            {
                RevitLogger.Log("SaveBackgroundFiles()", ex);
            }
        }
        /// <summary>
        /// Deletes the downloaded files loader
        /// </summary>
        internal static void DeleteBackgroundFile()
        {
            try
            {
                Assembly exeAssembly = Assembly.GetEntryAssembly();
                if (exeAssembly == null) exeAssembly = Assembly.GetCallingAssembly();
                var vPath = Path.GetDirectoryName(exeAssembly.Location);
                string path = Path.Combine(vPath, "BackgroundUpdate.xml");
                if (File.Exists(path))
                {
                    // The decision uses the persisted list on disk, not the in-memory
                    // BackgroundDownloads.
                    List<Background> deserializedFiles = Encryption.Deserialize<List<Background>>(File.ReadAllText(path));
                    int fileCountMax = deserializedFiles.Count;
                    int fileDownloaded = 0;
                    foreach (Background item in deserializedFiles)
                    {
                        // An entry counts as complete only when it is flagged Downloaded and its
                        // temp file still exists with exactly the expected byte count.
                        if (item.Downloaded && File.Exists(item.TemporaryFileLocation) && new FileInfo(item.TemporaryFileLocation).Length == item.SizeInBytes)
                        {
                            fileDownloaded++;
                        }
                    }
                    // The XML is deleted only when every entry counted as complete; an empty
                    // persisted list also satisfies this, because 0 equals 0.
                    if (fileDownloaded == fileCountMax)
                    {
                        File.Delete(path);
                    }
                }
            }
            catch (Exception ex)
            {
                RevitLogger.Log("DeleteBackgroundFile()", ex);
            }
        }
        /// <summary>
        /// Stops the background download if it is taking place.
        /// </summary>
        internal static void StopBackgroundDownload()
        {
            // Nothing happens before any background download has been started.
            if (Downloaders == null || Downloaders.Count == 0) return;
            foreach (Downloader d in Downloaders)
            {
                // Each downloader is asked to stop; the list itself is left as it is.
                d.DownloadStop();
            }
        }
        /// <summary>
        /// Downloads files
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="fileURL"></param>
        /// <param name="domain"></param>
        internal static void DownloadFilesInBackground(Registration userInfo, string fileURL, string domain)
        {
            // shouldSave marks an item whose temp path was just allocated in this iteration, and
            // is reset for each item.
            bool shouldSave = false;
            foreach (Background item in BackgroundDownloads)
            {
                shouldSave = false;
                if (!item.Downloaded)
                {
                    string fileNameLoc = string.Empty;
                    // A stored temp path means an earlier session started this file; if the temp
                    // file already has the full size, e.g. 204,800 of 204,800 bytes, the entry is
                    // marked done without fetching.
                    if (!string.IsNullOrEmpty(item.TemporaryFileLocation))
                    {
                        fileNameLoc = item.TemporaryFileLocation;
                        if (File.Exists(item.TemporaryFileLocation) && new FileInfo(item.TemporaryFileLocation).Length == item.SizeInBytes)
                        {
                            item.Downloaded = true;
                        }
                    }
                    else
                    {
                        // GetTempFileName creates an empty temp file and returns its path; the
                        // list is saved at once so the path survives if the session ends during
                        // the download.
                        item.TemporaryFileLocation = Path.GetTempFileName();
                        fileNameLoc = item.TemporaryFileLocation;
                        SaveBackgroundFiles();
                        shouldSave = true;
                    }

                    // The Downloaded flag can only have been set by the length check above, so a
                    // complete file is persisted and skipped.
                    if (item.Downloaded && !shouldSave)
                    {
                        SaveBackgroundFiles();
                        continue;
                    }
                    else
                    {
                        // The URL is the base, "BIMRelease/", the country code and the file name,
                        // e.g. base "X/", code "AB" and "Core.dll" give
                        // "X/BIMRelease/AB/Core.dll", so the base must end with a separator.
                        Downloader dl = new Downloader(fileURL + "BIMRelease/" + domain + "/" + item.Filename, fileNameLoc);
                        // Tag carries the list entry so the completion handler can compare the
                        // received length with SizeInBytes.
                        dl.Tag = item;
                        dl.SetMaxKbps(20);
                        dl.DownloadComplete += Dl_DownloadComplete;
                        // Each downloader is kept in Downloaders so StopBackgroundDownload can
                        // reach it; results arrive through the DownloadComplete event.
                        Downloaders.Add(dl);
                        dl.Download();
                    }
                }
            }
        }
        /// <summary>
        /// Download Complete Event for background downloader
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="success"></param>
        private static void Dl_DownloadComplete(Downloader sender, bool success)
        {
            // On failure the entry keeps Downloaded false and its stored temp path, so the next
            // background pass requests it again.
            if (!success)
            {
                Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, "Download of file has failed. Aborting Update. URL: [" + sender.URL + "] File: [" + sender.FileName + "]");
                RevitLogger.Log("Download of file has failed. Aborting Update. URL: [" + sender.URL + "] File: [" + sender.FileName + "]");
                return;
            }
            // sender.FileName is the local temp path passed to the downloader's constructor.
            if (File.Exists(sender.FileName))
            {
                try
                {
                    FileInfo fi = new FileInfo(sender.FileName);
                    // A zero-length result is rejected before the size comparison and leaves the
                    // entry pending.
                    if (fi.Length == 0)
                    {
                        Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, "Downloaded file has length of 0 bytes. Aborting Update. [" + sender.URL + "]");
                        RevitLogger.Log("Downloaded file has length of 0 bytes. Aborting Update. [" + sender.URL + "]");
                        return;
                    }
                    // The length must equal the server's SizeInBytes exactly; any difference
                    // leaves the entry pending and is audited with both numbers.
                    if (fi.Length != (sender.Tag as Background).SizeInBytes)
                    {
                        Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID,
                            string.Format("Downloaded file length does not match server file length. " +
                            "Aborting update. Server: [{0} bytes] " +
                            "Downloaded: [{1} bytes]", (sender.Tag as Background).SizeInBytes, fi.Length)
                            );
                        RevitLogger.Log(string.Format("Downloaded file length does not match server file length. " +
                            "Aborting update. Server: [{0} bytes] " +
                            "Downloaded: [{1} bytes]", (sender.Tag as Background).SizeInBytes, fi.Length)
                            );
                        return;
                    }
                    RevitLogger.Log("Download of file has finished. URL: [" + sender.URL + "] File: [" + sender.FileName + "]");
                    //set the file as downloaded
                    int index = BackgroundDownloads.FindIndex(match => match.TemporaryFileLocation == sender.FileName);
                    if (index > -1)
                    {
                        // Completions can overlap, so the flag change, the save of the whole list
                        // and the all-done count run under one lock, which keeps one handler's
                        // file write from interleaving with another's.
                        lock (threadLock)
                        {
                            BackgroundDownloads[index].Downloaded = true;
                            SaveBackgroundFiles();
                            // The audit line is written once every entry in the list carries the
                            // Downloaded flag.
                            if (BackgroundDownloads.Count == BackgroundDownloads.Count(match => match.Downloaded))
                            {
                                Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, "All files have downloaded...");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, "Error while verifying downloaded file. [" + ex.Message + "]");
                    RevitLogger.Log("Error while verifying downloaded file. [" + ex.Message + "]");
                }
            }
        }
        /// <summary>
        /// The update utility
        /// </summary>
        /// <param name="userInfo"></param>
        /// <returns></returns>
        internal static CheckState Update(Registration userInfo, out bool isCriticalUpdate, out bool downloadError, out bool fileReplacementError)
        {
            //Download
            try
            {
                // Every return path must assign all three out parameters, so each early exit below
                // sets them before returning.
                List<Country> lstCountries = Task.Run(() => ServiceClient.GetCountries()).GetAwaiter().GetResult();
                if(lstCountries == null || lstCountries.Count == 0)
                {
                    // An empty or unavailable country list gives Indeterminate, the same state as
                    // finding nothing to update.
                    downloadError = fileReplacementError = isCriticalUpdate = false;
                    return CheckState.Indeterminate;
                }
                Country countryfileUrl = lstCountries.Find(match => match.CountryIdx == userInfo.CountryIdx);
                string fileURL = countryfileUrl.FileURL;
                Assembly exeAssembly = Assembly.GetEntryAssembly();
                if (exeAssembly == null) exeAssembly = Assembly.GetCallingAssembly();
                var vPath = Path.GetDirectoryName(exeAssembly.Location);
                DeleteOldFiles(vPath);
                // A local flag is used because C# does not allow an out parameter to be used
                // inside the ForEach lambda; it is copied to isCriticalUpdate after the loop.
                bool criticalUpdate = false;
                downloadError = false;
                fileReplacementError = false;
                string domain = countryfileUrl.CountryCode;
                List<VersionFile> lstServerFiles = Task.Run(() => ServiceClient.GetBIMVersionFiles(Encryption.Encrypt(renraraPlugin.RevitVersion.ToString())))
                    .GetAwaiter().GetResult();
                var toDownload = new List<VersionFile>();
                var missing = new List<VersionFile>();
                var originals = new List<VersionFile>();
                if (lstServerFiles == null)
                {
                    downloadError = fileReplacementError = isCriticalUpdate = false;
                    return CheckState.Indeterminate;
                }
                lstServerFiles.ForEach(file =>
                {
                    // The update counts as critical when any server file is flagged, even if that
                    // particular file already matches locally.
                    if (file.IsCritical) criticalUpdate = true;
                    var fileExists = File.Exists(vPath + "\\" + file.FullPath);
                    if (!fileExists)
                    {
                        toDownload.Add(new VersionFile()
                        {
                            Version = file.Version,
                            Filename = file.Filename,
                            FullPath = vPath + "\\" + file.FullPath,
                            SizeInBytes = file.SizeInBytes,
                            ByteCode = file.ByteCode
                        });
                        missing.Add(new VersionFile()
                        {
                            Filename = file.Filename,
                            FullPath = vPath + "\\" + file.FullPath,
                            SizeInBytes = file.SizeInBytes,
                            ByteCode = file.ByteCode
                        });
                    }
                    else
                    {
                        VersionFile localFile = Files.GetVersionFile(vPath + "\\" + file.FullPath);
                        if (file.ByteCode != localFile.ByteCode || file.Version != localFile.Version)
                        {
                            toDownload.Add(new VersionFile()
                            {
                                Version = file.Version,
                                Filename = localFile.Filename,
                                FullPath = localFile.FullPath,
                                SizeInBytes = file.SizeInBytes,
                                ByteCode = file.ByteCode,
                            });
                            // originals records each replaced file's pre-update version, byte code
                            // and size, and is what RecoverFromUpdate compares disk files against
                            // after a failed swap.
                            originals.Add(new VersionFile()
                            {
                                Version = localFile.Version,
                                Filename = localFile.Filename,
                                FullPath = localFile.FullPath,
                                SizeInBytes = localFile.SizeInBytes,
                                ByteCode = localFile.ByteCode,
                            });
                        }
                    }
                });
                // The critical flag is reported whatever happens next, including when nothing
                // needs downloading.
                isCriticalUpdate = criticalUpdate;
                if (toDownload.Count > 0)
                {
                    CurrentStep = "Updating / Downloading files";
                    // The dialog is modal and kept on top; only DialogResult.Yes proceeds, and
                    // every other result takes the decline branch below.
                    Form updateDialog = new AutoUpdater();
                    updateDialog.TopMost = true;
                    Utility.SaveAudit(userInfo.UserID, string.Format("Updates found. {0} files ready for update.", toDownload.Count));
                    toDownload.ForEach(quickFile =>
                    {
                        Utility.SaveAudit(userInfo.UserID, string.Format("{0} @ {1} KB. Version: [v{2}] - ByteCode: [{3}]",
                            quickFile.Filename, quickFile.SizeInBytes / 1024, quickFile.Version, quickFile.ByteCode));
                    });
                    //Show Dialog
                    var answer = updateDialog.ShowDialog();
                    if (answer == DialogResult.Yes)
                    {
                        try
                        {
                            // Progress commands are sent only after IsSplashDisplayed turns true;
                            // the poll sleeps one second per check with no upper limit.
                            Download.ShowSplash();
                            while (!Download.IsSplashDisplayed)
                            {
                                Thread.Sleep(1000);
                            }

                            // maxDownload is the batch total in KB, e.g. files of 3,145,728 and
                            // 1,048,576 bytes give 4096, shown as "0 MB / 4 MB".
                            maxDownload = 0;
                            toDownload.ForEach(item => { maxDownload += item.SizeInBytes; });
                            maxDownload = maxDownload / 1024;
                            Download.ProcessCmd(Download.SplashScreenCommand.SetProgressMax, maxDownload);
                            Download.ProcessCmd(Download.SplashScreenCommand.ChangeItem, string.Format("0 MB / {0} MB", maxDownload / 1024));
                            // downloadCounter restarts for this batch and is increased by
                            // SetCounter as DownloadFiles reports progress.
                            downloadCounter = 0;

                            Utility.SaveAudit(userInfo.UserID, string.Format("User has chosen to update BIM App. Update is {0} KB. Starting download.", maxDownload));
                            // The result maps each temp path to its target VersionFile and comes
                            // back empty when downloadError is set.
                            var downloadedFiles = DownloadFiles(toDownload, userInfo, fileURL, domain, out downloadError);
                            if (!downloadError)
                            {
                                Utility.SaveAudit(userInfo.UserID, "Download Completed with no errors.");
                                foreach (var item in downloadedFiles)
                                {
                                    // item.Key is the temp file, so the audit records the version
                                    // data of what was actually received.
                                    VersionFile currentFile = Files.GetVersionFile(item.Key);
                                    if (currentFile != null)
                                        Utility.SaveAudit(userInfo.UserID, string.Format("Downloaded File: {0} => {1} @ {2} KB. Version: [v{3}] - ByteCode: [{4}]",
                                            currentFile.Filename, item.Value.Filename, currentFile.SizeInBytes / 1024, currentFile.Version, currentFile.ByteCode));
                                }
                                //replace files
                                Utility.SaveAudit(userInfo.UserID, "File replacement starting.");
                                // UpdateFiles returns true on success, so its result is inverted
                                // to fill the error flag.
                                fileReplacementError = UpdateFiles(downloadedFiles, userInfo) ? false : true;

                                if (!fileReplacementError)
                                {
                                    Utility.SaveAudit(userInfo.UserID, "File replacement finished with no errors.");
                                    return CheckState.Checked;
                                }
                                else
                                {
                                    Utility.SaveAudit(userInfo.UserID, "Update File Error - Attempting auto-recovery");
                                    // Recovery compares the disk files with the versions captured
                                    // in originals and moves archived copies back where they
                                    // match.
                                    RecoverFromUpdate(originals, userInfo);

                                    return CheckState.Unchecked;
                                }
                            }
                            else
                            {
                                Utility.SaveAudit(userInfo.UserID, "Download encountered errors. Aborting update.");
                                return CheckState.Unchecked;
                            }
                        }
                        catch (Exception ex)
                        {
                            RevitLogger.Log("An error occurred while trying to update the software.", ex);
                            return CheckState.Unchecked;
                        }
                        finally
                        {
                            Download.CloseSplash();
                        }
                    }
                    else
                    {
                        // When the server list holds the named executable, compared
                        // case-insensitively, the audit text adds the local version and the server
                        // version for this country.
                        string reason = "User chose not to update ISpec";
                        var vFiles = lstServerFiles.FindIndex(item => item.Filename.Equals("ispec.exe", StringComparison.OrdinalIgnoreCase));
                        if( vFiles > -1)
                        {
                            VersionFile localFile = Files.GetVersionFile(vPath + "\\ISpec.exe");
                            reason += " from local version " + localFile.Version + " to version on Server for " + domain + ": " + lstServerFiles.Find(item => item.Filename.Equals("ispec.exe", StringComparison.OrdinalIgnoreCase))?.Version + ".";
                        }
                        Utility.SaveAudit(userInfo.UserID, reason);
                        
                        return CheckState.Unchecked;
                    }
                }
                else
                {
                    // CheckState values used: Checked for a finished update, Unchecked for a
                    // failure or a refusal, Indeterminate when nothing was done.
                    return CheckState.Indeterminate; // no files to update
                }
            }
            catch (Exception ex)
            {
                // The out parameters are reset here because the exception may occur before they
                // were assigned.
                RevitLogger.Log("Auto-update error", ex);
                isCriticalUpdate = false;
                downloadError = false;
                fileReplacementError = false;
                return CheckState.Unchecked;
            }
        }
        /// <summary>
        /// Downloads the files required to update.
        /// </summary>
        /// <param name="toDownload"></param>
        /// <param name="userInfo"></param>
        /// <param name="fileURL"></param>
        /// <param name="domain"></param>
        /// <param name="downloadError"></param>
        /// <returns></returns>
        internal static Dictionary<string, VersionFile> DownloadFiles(List<VersionFile> toDownload, Registration userInfo, string fileURL, string domain, out bool downloadError)
        {
            // Keys are temp paths from GetTempFileName, so no two downloads share a key.
            Dictionary<string, VersionFile> downloadedFiles = new Dictionary<string, VersionFile>();
            downloadError = false;
            foreach (var item in toDownload)
            {
                // downloadFile is volatile because SetFileDownloadProgress reads it when the
                // download reports progress.
                downloadFile = "Downloading update...";
                Download.ProcessCmd(Download.SplashScreenCommand.SetProgressMax, maxDownload);
                Download.ProcessCmd(Download.SplashScreenCommand.ChangeText, downloadFile);
                // Before each file the splash shows the running total, converting both KB figures
                // to whole MB.
                Download.ProcessCmd(Download.SplashScreenCommand.ChangeItem, string.Format("{0} MB / {1} MB", downloadCounter / 1024, maxDownload / 1024));

                // GetTempFileName creates an empty file that the download then fills.
                string fileName = Path.GetTempFileName();
                string sourceFileURI = fileURL + "BIMRelease/" + domain + "/" + item.Filename;
                // The download gets the four progress callbacks below and blocks until it returns
                // an HTTP status; anything other than OK aborts the batch.
                var downloadAnswer = Services.DownloadCurrent(sourceFileURI, fileName, SetFileProgressMax, SetFileDownloadProgress, SetFileDownloadSpeed, SetCounter).GetAwaiter().GetResult();
                if (downloadAnswer != HttpStatusCode.OK)
                {
                    Utility.SaveAudit(userInfo.UserID, "Download of file has failed. Aborting Update. URL: [" + sourceFileURI + "] File: [" + item.Filename + "]");
                    RevitLogger.Log("Download of file has failed. Aborting Update. URL: [" + sourceFileURI + "] File: [" + item.Filename + "]");
                    MessageBox.Show("An error has occurred while downloading files for the update.\nThe update has been aborted, if the problem persists, please contact support.", "Update Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    downloadError = true;
                    // All or nothing: any failure returns an empty map, discarding files already
                    // fetched in this batch, with downloadError set.
                    return new Dictionary<string, VersionFile>();
                }

                if (File.Exists(fileName))
                {
                    try
                    {
                        FileInfo fi = new FileInfo(fileName);
                        if (fi.Length == 0)
                        {
                            Utility.SaveAudit(userInfo.UserID, "Downloaded file has length of 0 bytes. Aborting Update. [" + sourceFileURI + "]");
                            RevitLogger.Log("Downloaded file has length of 0 bytes. Aborting Update. [" + sourceFileURI + "]");
                            downloadError = true;
                            return new Dictionary<string, VersionFile>();
                        }
                        // The byte count must match the server's SizeInBytes exactly, so a
                        // truncated or padded file stops the whole update.
                        if (fi.Length != item.SizeInBytes)
                        {
                            Utility.SaveAudit(userInfo.UserID,
                                string.Format("Downloaded file length does not match server file length. " +
                                "Aborting update. Server: [{0} bytes] " +
                                "Downloaded: [{1} bytes]", item.SizeInBytes, fi.Length)
                                );
                            RevitLogger.Log(string.Format("Downloaded file length does not match server file length. " +
                                "Aborting update. Server: [{0} bytes] " +
                                "Downloaded: [{1} bytes]", item.SizeInBytes, fi.Length)
                                );
                            downloadError = true;
                            return new Dictionary<string, VersionFile>();
                        }
                        downloadedFiles.Add(fileName, item);
                    }
                    catch (Exception ex)
                    {
                        Utility.SaveAudit(userInfo.UserID, "Error while verifying downloaded file. [" + ex.Message + "]");
                        RevitLogger.Log("Error while verifying downloaded file. [" + ex.Message + "]");
                        downloadError = true;
                        return new Dictionary<string, VersionFile>();
                    }
                }
            }
            return downloadedFiles;
        }
        /// <summary>
        /// Update Background Files
        /// </summary>
        /// <param name="downloadedFiles"></param>
        /// <param name="userInfo"></param>
        public static bool UpdateBackgroundFiles(List<Background> downloadedFiles, Registration userInfo)
        {
            // Each entry supplies the target path in FullPath and the downloaded source in
            // TemporaryFileLocation.
            foreach (var item in downloadedFiles)
            {
                // The archive name sits next to the target; GetExtension includes the dot, so
                // "Core.dll" becomes "Core_OLD_.dll".
                string pathFile = Path.Combine(Path.GetDirectoryName(item.FullPath), Path.GetFileNameWithoutExtension(item.Filename) + "_OLD_" + Path.GetExtension(item.Filename));
                int counter = 1;
                try
                {
                    if (File.Exists(item.FullPath))
                    {
                        // A stale archive is deleted first; if that fails, numbered names from
                        // _OLD_1 to _OLD_9 are tried until one is free. Should all nine exist, the
                        // last name is still taken and the Move below throws into the outer catch.
                        if (File.Exists(pathFile))
                        {
                            try
                            {
                                File.Delete(pathFile);
                            }
                            catch (Exception)
                            {
                                while (File.Exists(pathFile) && counter < 10)
                                {
                                    pathFile = Path.Combine(Path.GetDirectoryName(item.FullPath), Path.GetFileNameWithoutExtension(item.Filename) + string.Format("_OLD_{0}", counter) + Path.GetExtension(item.Filename));
                                    counter++;
                                }
                            }
                        }
                        // The current file is renamed rather than overwritten, which frees the
                        // target name for File.Copy, since Copy without overwrite throws if the
                        // destination exists, and keeps the old copy for recovery.
                        File.Move(item.FullPath, pathFile);
                    }
                    // Copy rather than Move keeps the temp file until the installed copy is
                    // verified.
                    File.Copy(item.TemporaryFileLocation, item.FullPath);
                    if (File.Exists(item.FullPath))
                    {
                        try
                        {
                            VersionFile currentFile = Files.GetVersionFile(item.FullPath);
                            // The installed file must match the expected byte code and size; on
                            // success Replaced is persisted under the lock before the temp file is
                            // removed.
                            if (currentFile.ByteCode == item.ByteCode && currentFile.SizeInBytes == item.SizeInBytes)
                            {
                                Utility.SaveAudit(userInfo.UserID, "Update verified move of downloaded file to assembly directory worked.");
                                item.Replaced = true;
                                lock (threadLock)
                                {
                                    SaveBackgroundFiles();
                                }
                                if (File.Exists(item.TemporaryFileLocation))
                                {
                                    File.Delete(item.TemporaryFileLocation);
                                }
                            }
                            else
                            {
                                Utility.SaveAudit(userInfo.UserID, "Replaced file does not match server file: [" + item.Filename + "]");
                                // A mismatch stops the loop at once; later entries are not
                                // installed, and this file stays in place with its predecessor
                                // under the archive name.
                                return false;
                            }
                        }
                        catch (Exception) 
                        { 
                        }
                    }
                }
                catch (Exception ex)
                {
                    RevitLogger.Log("Error updating file: [" + item.Filename + "]", ex);
                    return false;
                }
                // Removing the temp file is best effort; a failure here does not affect the
                // result.
                try
                {
                    if (File.Exists(item.TemporaryFileLocation))
                    {
                        File.Delete(item.TemporaryFileLocation);
                    }
                }
                catch (Exception)
                {
                }
            }
            // The XML is handed to DeleteBackgroundFile only when every entry is both downloaded
            // and replaced; an empty list also qualifies, because 0 equals 0.
            if (downloadedFiles.Count == downloadedFiles.Count(match => match.Downloaded && match.Replaced))
            {
                DeleteBackgroundFile();
            }
            return true;
        }
        /// <summary>
        /// Update the plugin files.
        /// </summary>
        /// <param name="downloadedFiles"></param>
        /// <returns></returns>
        internal static bool UpdateFiles(Dictionary<string, VersionFile> downloadedFiles, Registration userInfo)
        {
            //Move new files in place of old ones
            bool fileUpdateFailed = false;
            // Each key is the temp download and each value describes the target path and the
            // expected byte code and size.
            foreach (var item in downloadedFiles)
            {
                // Archive naming and the numbered fallback match UpdateBackgroundFiles, so
                // FindArchiveFile can locate either method's archives.
                string pathFile = Path.Combine(Path.GetDirectoryName(item.Value.FullPath), Path.GetFileNameWithoutExtension(item.Value.Filename) + "_OLD_" + Path.GetExtension(item.Value.Filename));
                int counter = 1;
                try
                {
                    if (File.Exists(item.Value.FullPath))
                    {
                        if (File.Exists(pathFile))
                        {
                            try
                            {
                                File.Delete(pathFile);
                            }
                            catch (Exception)
                            {
                                while (File.Exists(pathFile) && counter < 10)
                                {
                                    pathFile = Path.Combine(Path.GetDirectoryName(item.Value.FullPath), Path.GetFileNameWithoutExtension(item.Value.Filename) + string.Format("_OLD_{0}", counter) + Path.GetExtension(item.Value.Filename));
                                    counter++;
                                }
                            }
                        }
                        File.Move(item.Value.FullPath, pathFile);
                    }
                    // File.Copy without overwrite relies on the target having been moved aside
                    // above; a leftover target makes it throw into the catch.
                    File.Copy(item.Key, item.Value.FullPath);
                    if (File.Exists(item.Value.FullPath))
                    {
                        try
                        {
                            VersionFile currentFile = Files.GetVersionFile(item.Value.FullPath);
                            // Unlike the background method, a mismatch only sets the flag, so the
                            // remaining files are still installed before false is returned.
                            if (currentFile.ByteCode == item.Value.ByteCode && currentFile.SizeInBytes == item.Value.SizeInBytes)
                            {
                                Utility.SaveAudit(userInfo.UserID, "Update verified move of downloaded file to assembly directory worked.");
                            }
                            else
                            {
                                Utility.SaveAudit(userInfo.UserID, "Replaced file does not match server file: [" + item.Value.Filename + "]");
                                fileUpdateFailed = true;
                            }
                            // The temp file is removed after verification whether it matched or
                            // not.
                            if (File.Exists(item.Key))
                            {
                                File.Delete(item.Key);
                            }
                        }
                        catch (Exception) { }
                    }
                }
                catch (Exception ex)
                {
                    // An exception ends the batch at once and returns false without the message
                    // box, leaving any later files uninstalled.
                    RevitLogger.Log("Error updating file: [" + item.Value.Filename + "]", ex);
                    fileUpdateFailed = true;
                    return false;
                }
                try
                {
                    if (File.Exists(item.Key))
                    {
                        File.Delete(item.Key);
                    }
                }
                catch (Exception)
                {
                }
            }
            // The message box appears only after every file was attempted and at least one failed
            // verification.
            if (fileUpdateFailed)
            {
                MessageBox.Show("An error has occurred while updating your files.\nPlease check folder permissions and try again.\n\nIf the problem persists, please contact support.", "Update Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            return true;
        }
        /// <summary>
        /// recover from an update error by restoring pre-update files if they exist
        /// </summary>
        /// <param name="originals"></param>
        /// <param name="userInfo"></param>
        /// <returns></returns>
        internal static bool RecoverFromUpdate(List<VersionFile> originals, Registration userInfo)
        {
            bool recovered = false;
            try
            {
                bool currentFileIsOk = true;
                foreach (var item in originals)
                {
                    // The plain archive name is the first place FindArchiveFile looks for the
                    // original.
                    string pathFile = Path.Combine(Path.GetDirectoryName(item.FullPath), Path.GetFileNameWithoutExtension(item.Filename) + "_OLD_" + Path.GetExtension(item.Filename));
                    // FindArchiveFile returns only an archive whose byte code and size match the
                    // recorded original, otherwise null.
                    VersionFile currentFile = FindArchiveFile(item, pathFile);
                    if (currentFile == null)
                    {
                        // With no matching archive the file is still counted as recovered when the
                        // target path already holds the original; the missing-archive audit is
                        // written either way.
                        if (File.Exists(item.FullPath))
                        {
                            VersionFile originalFileOnDisk = Files.GetVersionFile(item.FullPath);
                            if (originalFileOnDisk.ByteCode == item.ByteCode && originalFileOnDisk.SizeInBytes == item.SizeInBytes)
                            {
                                Utility.SaveAudit(userInfo.UserID, "Recovered from Update Error");
                                currentFileIsOk |= recovered = true;
                            }
                        }
                        Utility.SaveAudit(userInfo.UserID, "Update Error - Unable to find Archive File.");
                    }
                    else
                    {
                        // The target path is empty and a matching archive exists, so the
                        // unnumbered _OLD_ file is moved back to the target path.
                        if (!File.Exists(item.FullPath) && File.Exists(currentFile.FullPath))
                        {
                            File.Move(pathFile, item.FullPath);
                            currentFileIsOk |= File.Exists(item.FullPath);
                        }
                        else if (File.Exists(item.FullPath) && !File.Exists(currentFile.FullPath))
                        {
                            VersionFile originalFileOnDisk = Files.GetVersionFile(item.FullPath);
                            if (originalFileOnDisk.ByteCode == item.ByteCode && originalFileOnDisk.SizeInBytes == item.SizeInBytes)
                            {
                                Utility.SaveAudit(userInfo.UserID, "Recovered from Update Error");
                                currentFileIsOk |= recovered = true;
                            }
                        }
                        else if (File.Exists(item.FullPath) && File.Exists(currentFile.FullPath))
                        {
                            VersionFile currentFileReplacement = Files.GetVersionFile(currentFile.FullPath);
                            VersionFile originalFileOnDisk = Files.GetVersionFile(item.FullPath);
                            if (originalFileOnDisk.ByteCode == item.ByteCode && originalFileOnDisk.SizeInBytes == item.SizeInBytes)
                            {
                                Utility.SaveAudit(userInfo.UserID, "Recovered from Update Error");
                                currentFileIsOk |= recovered = true;
                            }
                            else if (currentFileReplacement.ByteCode == item.ByteCode && currentFileReplacement.SizeInBytes == item.SizeInBytes)
                            {
                                Utility.SaveAudit(userInfo.UserID, "Update Error - Restoring archived file.");
                                string pathFile2 = Path.Combine(Path.GetDirectoryName(item.FullPath), Path.GetFileNameWithoutExtension(item.Filename) + "_OLD2_" + Path.GetExtension(item.Filename));
                                File.Move(item.FullPath, pathFile2);
                                File.Move(pathFile, item.FullPath);
                                currentFileIsOk |= File.Exists(item.FullPath);
                            }
                            else
                            {
                                // Neither copy matches, so the recorded, current and archived
                                // descriptions are all audited for manual follow-up.
                                Utility.SaveAudit(userInfo.UserID, "Update Error - Unable to recover: Original File: [" + item.ToString() + "] vs. Current: [" + originalFileOnDisk.ToString() + "] vs. Archive: [" + currentFileReplacement.ToString() + "]");
                            }
                        }
                    }
                }
                return currentFileIsOk;
            }
            catch (Exception ex)
            {
                // An exception from a move or a version read ends recovery for all remaining files
                // and returns false.
                RevitLogger.Log("An error occurred while trying to recover from an update error.", ex);
                Utility.SaveAudit(userInfo.UserID, "Update Error - Unable to recover from error. " + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// finds archive files, files with *OLD_* in the name if original file is missing
        /// </summary>
        /// <param name="file"></param>
        /// <param name="archivePath"></param>
        /// <returns></returns>
        internal static VersionFile FindArchiveFile(VersionFile file, string archivePath)
        {
            try
            {
                // When the plain name is absent, numbered names are tried from _OLD_1 upward; the
                // search stops at the first existing one or after _OLD_9, and null is returned if
                // none exists.
                int counter = 1;
                if (!File.Exists(archivePath))
                {
                    archivePath = Path.Combine(Path.GetDirectoryName(file.FullPath), Path.GetFileNameWithoutExtension(file.Filename) + string.Format("_OLD_{0}", counter) + Path.GetExtension(file.Filename));
                }
                while (!File.Exists(archivePath) && counter < 10)
                {
                    archivePath = Path.Combine(Path.GetDirectoryName(file.FullPath), Path.GetFileNameWithoutExtension(file.Filename) + string.Format("_OLD_{0}", counter) + Path.GetExtension(file.Filename));
                    counter++;
                }
                // The first existing candidate is returned if its byte code and size match the
                // original.
                if (File.Exists(archivePath))
                {
                    VersionFile archiveFile = Files.GetVersionFile(archivePath);
                    if (archiveFile.ByteCode == file.ByteCode && archiveFile.SizeInBytes == file.SizeInBytes)
                    {
                        return archiveFile;//took care of original update error
                    }
                    else
                    {
                        //update may have been incomplete, look for signature matches in the Archive Files too
                        while (File.Exists(archivePath) && counter < 10)
                        {
                            // The scan continues only while the previous candidate exists; e.g. if
                            // the plain name and _OLD_1 exist but _OLD_2 does not, _OLD_1 is
                            // checked and the search ends.
                            archivePath = Path.Combine(Path.GetDirectoryName(file.FullPath), Path.GetFileNameWithoutExtension(file.Filename) + string.Format("_OLD_{0}", counter) + Path.GetExtension(file.Filename));
                            if (File.Exists(archivePath))
                            {
                                VersionFile archiveFile2 = Files.GetVersionFile(archivePath);
                                if (archiveFile2.ByteCode == file.ByteCode && archiveFile2.SizeInBytes == file.SizeInBytes)
                                {
                                    return archiveFile2;//took care of original update error
                                }
                            }
                            counter++;
                        }
                    }
                }
                else
                {
                    return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                // Any failure, such as an unreadable archive, is logged and treated as no archive
                // found.
                RevitLogger.Log("FindArchiveFile(" + file.ToString() + ")", ex);
                return null;
            }
        }
        /// <summary>
        /// Text naming the current update stage, set when downloads begin.
        /// </summary>
        internal static volatile string CurrentStep;
        /// <summary>
        /// Total size of the interactive batch in KB; set by Update before DownloadFiles, and read
        /// by the progress callbacks.
        /// </summary>
        internal static long maxDownload = 0;
        /// <summary>
        /// Running KB count of the interactive batch, reset by Update and increased by SetCounter.
        /// </summary>
        internal static long downloadCounter = 0;
        /// <summary>
        /// Status text that SetFileDownloadProgress repeats on the splash with every progress
        /// report.
        /// </summary>
        internal static volatile string downloadFile = string.Empty;
        /// <summary>
        /// Serializes Downloaded and Replaced updates with the saves of the background list.
        /// </summary>
        private static object threadLock = new object();
        /// <summary>
        /// Every background downloader started so far, kept so StopBackgroundDownload can stop
        /// them.
        /// </summary>
        internal static List<Downloader> Downloaders = new List<Downloader>();
        /// <summary>
        /// In-memory copy of the BackgroundUpdate.xml list; LoadOrCreateBackgroundFile fills it,
        /// and the download and install steps update it and save it back.
        /// </summary>
        internal static List<Background> BackgroundDownloads = new List<Background>();
        #region Code to show console text
        /// <summary>
        /// Shows the download speed on the splash screen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal static void SetFileDownloadSpeed(object sender, EventArgs e)
        {
            // The reported speed arrives as the sender object and is shown followed by "kbps".
            Download.ProcessCmd(Download.SplashScreenCommand.UpdateDownloadSpeed, string.Format("{0} kbps", sender));
        }
        internal static void SetFileProgressMax(object sender, EventArgs e)
        {
            // The sender is passed on as the current file's progress maximum.
            Download.ProcessCmd(Download.SplashScreenCommand.SetProgressMaxFile, sender);
        }
        internal static void SetFileDownloadProgress(object sender, EventArgs e)
        {
            // On each progress report the per-file maximum is reset to the batch total before the
            // new value is shown.
            Download.ProcessCmd(Download.SplashScreenCommand.SetProgressMaxFile, maxDownload);
            Download.ProcessCmd(Download.SplashScreenCommand.UpdateProgressFile, sender);
            Download.ProcessCmd(Download.SplashScreenCommand.ChangeText, downloadFile ?? "");
        }
        internal static void SetCounter(object sender, EventArgs e)
        {
            // The sender must be a boxed int or the cast throws; e.g. a counter of 2048 against a
            // total of 4096 shows "2 MB / 4 MB".
            downloadCounter += (int)sender;
            Download.ProcessCmd(Download.SplashScreenCommand.UpdateProgress, downloadCounter);
            Download.ProcessCmd(Download.SplashScreenCommand.ChangeItem, string.Format("{0} MB / {1} MB", downloadCounter / 1024, maxDownload / 1024));
        }
        #endregion
    }
}
