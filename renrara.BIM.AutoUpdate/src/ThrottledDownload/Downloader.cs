using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;

namespace ThrottledDownload
{
    public delegate void DownloadCompleteEventHandler(Downloader sender, bool success);

    public class DownloadError
    {
        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// Downloads one file over HTTP on a thread of its own, at most MaxKbps kilobytes per second (0 = no limit).
    /// </summary>
    public class Downloader
    {
        public string URL { get; private set; }
        public string FileName { get; private set; }
        public object Tag { get; set; }
        public List<DownloadError> Errors { get; } = new List<DownloadError>();
        public event DownloadCompleteEventHandler DownloadComplete;

        private volatile int maxKbps;
        private volatile bool stop;
        private bool resume;
        private Thread thread;

        /// <param name="resume">continue a partly downloaded file</param>
        /// <param name="maxKbps">the speed limit in kilobytes per second; 0 = none</param>
        public Downloader(string url, string fileName, bool resume, int maxKbps)
        {
            URL = url;
            FileName = fileName;
            this.resume = resume;
            this.maxKbps = maxKbps;
        }

        public void SetMaxKbps(int kbps)
        {
            maxKbps = kbps;
        }

        /// <summary>
        /// Starts the download and returns; DownloadComplete tells the end.
        /// </summary>
        public void Download()
        {
            stop = false;
            thread = new Thread(Run) { IsBackground = true, Name = "Download " + Path.GetFileName(FileName) };
            thread.Start();
        }

        public void DownloadStop()
        {
            stop = true;
        }

        private void Run()
        {
            bool success = false;
            try
            {
                long existing = resume && File.Exists(FileName) ? new FileInfo(FileName).Length : 0;
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(URL);
                if (existing > 0) request.AddRange(existing);

                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (Stream input = response.GetResponseStream())
                using (FileStream output = new FileStream(FileName, response.StatusCode == HttpStatusCode.PartialContent ? FileMode.Append : FileMode.Create))
                {
                    byte[] buffer = new byte[8192];
                    long received = 0;
                    DateTime start = DateTime.UtcNow;
                    int read;
                    while (!stop && (read = input.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        output.Write(buffer, 0, read);
                        received += read;

                        int kbps = maxKbps;
                        if (kbps > 0)
                        {
                            // wait until the bytes so far fit the limit
                            double due = received / (kbps * 1024.0) - (DateTime.UtcNow - start).TotalSeconds;
                            if (due > 0) Thread.Sleep(TimeSpan.FromSeconds(due));
                        }
                    }
                    success = !stop;
                    if (stop) Errors.Add(new DownloadError() { ErrorMessage = "Download stopped: " + URL });
                }
            }
            catch (Exception e)
            {
                Errors.Add(new DownloadError() { ErrorMessage = e.Message });
            }

            DownloadComplete?.Invoke(this, success);
        }
    }
}
