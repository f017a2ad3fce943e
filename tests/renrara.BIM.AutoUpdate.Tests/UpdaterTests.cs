using AutoUpdate.Classes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace AutoUpdate.Tests
{
    public class UpdaterTests : IClassFixture<StandIn>, IDisposable
    {
        private readonly StandIn service;
        private readonly string install = Updater.vPath;
        private readonly string work = Path.Combine(Path.GetTempPath(), "autoupdate-" + Guid.NewGuid().ToString("N"));
        private readonly List<string> installed = new List<string>();

        public UpdaterTests(StandIn service)
        {
            this.service = service;
            Directory.CreateDirectory(Path.Combine(work, "Update"));
            File.Delete(Path.Combine(install, "BackgroundUpdate.xml"));
        }

        public void Dispose()
        {
            installed.ForEach(File.Delete);
            File.Delete(Path.Combine(install, "BackgroundUpdate.xml"));
            Directory.Delete(work, true);
        }

        private static byte[] Bytes(int length, int seed)
        {
            var bytes = new byte[length];
            new Random(seed).NextBytes(bytes);
            return bytes;
        }

        /// <summary>A file beside the program, as the add-in's files are.</summary>
        private string Install(string name, byte[] content)
        {
            string path = Path.Combine(install, name);
            File.WriteAllBytes(path, content);
            installed.Add(path);
            return path;
        }

        /// <summary>The server's entry of a file it serves: name, size, check value, version.</summary>
        private VersionFile Entry(string name, byte[] content, string version = null)
        {
            VersionFile entry = Utility.GetVersionFile(service.Serve(name, content));
            entry.FullPath = name;
            entry.Version = version;
            return entry;
        }

        /// <summary>A downloaded update of a file in the work folder, as the download leaves it for the swap.</summary>
        private Background Downloaded(string name, byte[] current, byte[] update, long byteCode)
        {
            string path = Path.Combine(work, name);
            File.WriteAllBytes(path, current);
            string temp = Path.Combine(work, "Update", name);
            File.WriteAllBytes(temp, update);
            return new Background() { Filename = name, FullPath = path, TemporaryFileLocation = temp, SizeInBytes = update.Length, ByteCode = byteCode, Downloaded = true };
        }

        [Fact]
        public void Changed_and_missing_files_are_downloaded_into_Update()
        {
            byte[] same = Bytes(1000, 1), changed = Bytes(2100, 3), missing = Bytes(500, 4);
            Install("cmp-same.bin", same);
            Install("cmp-changed.bin", Bytes(2000, 2));
            installed.Add(Path.Combine(install, "cmp-new.bin"));
            service.Manifest(Entry("cmp-same.bin", same), Entry("cmp-changed.bin", changed, "2.0.0.0"), Entry("cmp-new.bin", missing, "1.0.0.0"));

            Updater.InitiateBackgroundTasks("GLO", "2025");
            Updater.WaitForAllDownloads();

            Assert.Equal(new[] { "cmp-changed.bin", "cmp-new.bin" }, Updater.BackgroundDownloads.Select(match => match.Filename));
            Assert.All(Updater.BackgroundDownloads, match => Assert.True(match.Downloaded && !match.Failed));
            Assert.Equal(changed, File.ReadAllBytes(Path.Combine(install, "Update", "cmp-changed.bin")));
            Assert.Equal(missing, File.ReadAllBytes(Path.Combine(install, "Update", "cmp-new.bin")));
        }

        [Fact]
        public void A_file_the_server_does_not_have_is_marked_failed()
        {
            service.Manifest(new VersionFile() { Filename = "cmp-gone.bin", FullPath = "cmp-gone.bin", SizeInBytes = 10, ByteCode = 1 });

            Updater.InitiateBackgroundTasks("GLO", "2025");
            Updater.WaitForAllDownloads();

            Background gone = Assert.Single(Updater.BackgroundDownloads);
            Assert.True(gone.Failed);
        }

        [Fact]
        public void Verified_files_are_swapped_in_and_the_originals_kept()
        {
            byte[] oldA = Bytes(300, 5), newA = Bytes(310, 6), oldB = Bytes(400, 7), newB = Bytes(410, 8);
            var a = Downloaded("swap-a.dll", oldA, newA, Utility.GetByteCode(newA));
            var b = Downloaded("swap-b.dll", oldB, newB, Utility.GetByteCode(newB));

            Assert.True(Updater.UpdateBackgroundFiles(new List<Background> { a, b }));

            Assert.Equal(newA, File.ReadAllBytes(a.FullPath));
            Assert.Equal(newB, File.ReadAllBytes(b.FullPath));
            Assert.Equal(oldA, File.ReadAllBytes(Path.Combine(work, "swap-a_OLD_.dll")));
            Assert.True(a.Replaced && b.Replaced);
        }

        [Fact]
        public void A_file_whose_check_fails_rolls_back_the_update()
        {
            byte[] oldA = Bytes(300, 5), newA = Bytes(310, 6), oldB = Bytes(400, 7), newB = Bytes(410, 8);
            var a = Downloaded("swap-a.dll", oldA, newA, Utility.GetByteCode(newA));
            var b = Downloaded("swap-b.dll", oldB, newB, Utility.GetByteCode(newB) + 1);

            Assert.False(Updater.UpdateBackgroundFiles(new List<Background> { a, b }));

            Assert.Equal(oldA, File.ReadAllBytes(a.FullPath));
            Assert.Equal(oldB, File.ReadAllBytes(b.FullPath));
        }

        [Fact]
        public void A_token_answer_is_read_when_the_wanted_field_is_last_or_missing()
        {
            Assert.Equal("3600", Services.Extract("{\"access_token\":\"abc\",\"expires_in\":3600}", "expires_in\":", ","));
            Assert.Equal("false", Services.Extract("{\"active\":false}", "active\":", ","));
            Assert.Equal(string.Empty, Services.Extract("{\"active\":false}", "exp\":", ","));
        }
    }
}
