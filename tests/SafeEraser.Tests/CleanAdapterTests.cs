/*
 * Drives the privacy, garbage and image-compress managers of a connected DeviceAdapter through
 * console commands, then checks both the printed callbacks and the files on the temp device copy.
 * The constructor builds a fresh device with MakeDevice, moves its backup folder under the root,
 * connects, then creates the three interfaces. Dispose releases the adapter before the harness
 * tears down. Job is the shared path: it clears captured output, sends a command to a manager's
 * delegate and blocks until a marker line appears. Many tests chain jobs, loading first so that
 * later commands can name items by handles parsed from the printed output.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using MonoMac.AppKit;
using Xunit;
using ZALRELIN.Device.IOS;

namespace SafeEraser.Tests
{
    /// <summary>
    /// Privacy clean, garbage clean and image compress, each sent from the console to the delegate
    /// that DeviceAdapter's create…Interface made, on a copy of the sample device in a temp folder;
    /// the tests read what the native side printed.
    /// </summary>
    [Collection("App")]
    public class CleanAdapterTests : AppHarness
    {
        /// <summary>
        /// Temp folder from AppHarness for files the tests make outside the phone copy, such as
        /// pictures to import and backup targets.
        /// </summary>
        readonly string m_root;
        readonly string m_phone;
        readonly SmartDevice m_device;
        readonly DeviceAdapter m_adapter;

        public CleanAdapterTests()
        {
            m_root = Root;
            m_phone = MakeDevice("phone");
            m_device = new SmartDevice(m_phone);
            m_adapter = new DeviceAdapter(m_device);
            // Keeps backups under the temp root alongside the device copy.
            m_device.SystemBackupDir = Path.Combine(m_root, "Backup");
            // Connect comes before the Create…Interface calls, whose managers the Privacy, Garbage
            // and Compress properties later read.
            m_adapter.Connect();
            m_adapter.CreatePrivacyCleanInterface();
            m_adapter.CreateGarbageCleanInterface();
            m_adapter.CreateImageCompressInterface();
        }

        public override void Dispose()
        {
            // Adapter resources are released first, then the harness tears down its own state.
            m_adapter.DisposeResources();
            base.Dispose();
        }

        /// <summary>
        /// Each property returns the native handle of one manager on the adapter's UI device; Job
        /// compares against Compress to pick the delegate key and passes the handle to WaitFor.
        /// </summary>
        IntPtr Privacy { get { return m_adapter.UIDevice().privacyManager.Handle; } }
        IntPtr Garbage { get { return m_adapter.UIDevice().garbageManager.Handle; } }
        IntPtr Compress { get { return m_adapter.UIDevice().imageCompressManager.Handle; } }

        /// <summary>
        /// Sends a console command to the UI manager's delegate and waits for the manager to print
        /// a line containing until; returns all it printed meanwhile.
        /// </summary>
        string Job(IntPtr ui, string command, string until)
        {
            // Discards earlier captured output so WaitFor cannot match a marker left over from a
            // previous job.
            Clear();
            // Only the compress manager's delegate is reached as cSharpImageCompressDelegate. For
            // example, Job(Privacy, "loadPrivacy: 8", ...) sends "#<handle>.delegate loadPrivacy:
            // 8".
            string key = ui == Compress ? ".cSharpImageCompressDelegate " : ".delegate ";
            string answer = UserConsole.Execute("#" + ui + key + command);
            // A null until is passed on as an empty string. The returned text starts with
            // Execute's own answer, which is why the ignoreApp checks use StartsWith("true").
            return answer + "\n" + WaitFor(until ?? "", ui);
        }

        [Fact]
        public void LoadPrivacyHandsEachContactToTheUi()
        {
            // Only lines printed up to taskFinished are searched. The contact's fields must reach
            // addPrivacyItem:inCategory:, while another sample contact must be absent from this
            // load.
            string text = Job(Privacy, "loadPrivacy: 8", "taskFinished");
            Assert.Contains("addPrivacyItem:inCategory:] ContactItem#", text);
            Assert.Contains("firstName: \"Ben\"", text);
            Assert.Contains("phone: \"+33 1 70 18 99 00;+33 6 12 34 56 78\"", text);
            Assert.DoesNotContain("Eva", text);
            Assert.Contains("result: 1", text);
        }

        [Fact]
        public void DeletePrivacyErasesTheNamedItemsOnly()
        {
            string loaded = Job(Privacy, "loadPrivacy: 8", "taskFinished");
            // Handle pulls the ContactItem handle out of the loaded output; it is sent back inside
            // the identifier list, so the load has to come first in the same test.
            string ben = Handle(loaded, @"ContactItem#(\d+) \{[^}]*firstName: ""Ben""");
            // The delete is then checked by reloading: the deleted contact is gone and another one
            // remains.
            Assert.Contains("result: 1", Job(Privacy, "deletePrivacy:itemIdentifiers: 8 [" + ben + "]", "taskFinished"));
            string reloaded = Job(Privacy, "loadPrivacy: 8", "taskFinished");
            Assert.DoesNotContain("\"Ben\"", reloaded);
            Assert.Contains("\"Chloe\"", reloaded);
        }

        [Fact]
        public void DeletePrivacyOfAnIdentifierThatNamesNothingFailsAndKeepsAll()
        {
            Job(Privacy, "loadPrivacy: 8", "taskFinished");
            // The handle #999999 is assumed to name no loaded item. The test expects result code 2
            // and an error naming that handle, and a reload must still show the contact.
            string text = Job(Privacy, "deletePrivacy:itemIdentifiers: 8 [#999999]", "taskFinished");
            Assert.Contains("result: 2", text);
            Assert.Contains("No loaded item #999999", text);
            Assert.Contains("\"Ben\"", Job(Privacy, "loadPrivacy: 8", "taskFinished"));
        }

        [Fact]
        public void ClearPrivacyErasesTheWholeCategory()
        {
            Assert.Contains("Packing list", Job(Privacy, "loadPrivacy: 32", "taskFinished"));
            Assert.Contains("result: 1", Job(Privacy, "clearPrivacy: 32", "taskFinished"));
            string text = Job(Privacy, "loadPrivacy: 32", "taskFinished");
            Assert.DoesNotContain("NoteItem#", text);
            // Besides the reload, the raw device.json is read to show that the note text left the
            // stored data, not just the reported list.
            Assert.DoesNotContain("Wi-Fi codes", File.ReadAllText(Path.Combine(m_phone, "device.json")));
        }

        [Fact]
        public void RestoreBringsBackTheBackup()
        {
            // The backup is seeded by copying the untouched phone folder before clearing, so
            // restore has the notes to bring back.
            Copy(m_phone, m_device.BackupDir);
            Job(Privacy, "clearPrivacy: 32", "taskFinished");
            Assert.Contains("result: 1", Job(Privacy, "restore", "taskFinished"));
            Assert.Contains("Packing list", Job(Privacy, "loadPrivacy: 32", "taskFinished"));
        }

        [Fact]
        public void SavePhotoLibraryCopiesFilesIntoThePhone()
        {
            // The sample photo is copied outside the phone under a new name, so its arrival in
            // 100APPLE shows the import happened.
            string picture = Path.Combine(m_root, "holiday.jpg");
            File.Copy(Path.Combine(m_phone, "Media/DCIM/100APPLE/IMG_0001.JPG"), picture);
            Assert.Contains("result: 1", Job(Privacy, "savePhotoLibrary: [\"" + picture + "\"]", "taskFinished"));
            Assert.True(File.Exists(Path.Combine(m_phone, "Media/DCIM/100APPLE/holiday.jpg")));
        }

        [Fact]
        public void SaveImageCopiesLoadedPhotosToTheBackupPath()
        {
            string loaded = Job(Privacy, "loadPrivacy: 64", "taskFinished");
            string photo = Handle(loaded, @"PhotoItem#(\d+) \{[^}]*IMG_0002");
            string saved = Path.Combine(m_root, "saved");
            // The list mixes an unknown handle with the real one. No marker is awaited, so the
            // loop below polls isLoaded for about 10 seconds at most (100 tries x 100 ms).
            Job(Privacy, "saveImage:backupPath: [#99999," + photo + "] \"" + saved + "\"", null);
            string localPath = Path.Combine(saved, "IMG_0002.JPG");
            for (int i = 0; i < 100 && UserConsole.Execute(photo + " isLoaded") != "true"; i++)
            {
                Thread.Sleep(100);
            }
            // localPath prints in quotes, and the saved copy must match the phone's bytes exactly.
            Assert.Equal("\"" + localPath + "\"", UserConsole.Execute(photo + " localPath"));
            Assert.Equal(File.ReadAllBytes(Path.Combine(m_phone, "Media/DCIM/100APPLE/IMG_0002.JPG")), File.ReadAllBytes(localPath));
        }

        [Fact]
        public void ScanGarbageHandsFilesAndAppsWithTheirFilesToTheUi()
        {
            // One scan is expected to report loose files through addGarbageFile:inCategory:, apps
            // through addPhoneApplication:, and an app's files through
            // addGarbageFile:inApp:inCategory: followed by the app id and 1.
            string text = Job(Garbage, "scanGarbage: 33", "taskFinished");
            Assert.Contains("addGarbageFile:inCategory:] SEGarbageFile#", text);
            Assert.Contains("fileName: \"system.log\"", text);
            Assert.Matches("addPhoneApplication:\\] SEPhoneApplication#\\d+ \\{identifier: \"com.example.chat\"", text);
            Assert.Matches("addGarbageFile:inApp:inCategory:\\] SEGarbageFile#\\d+ \\{[^}]*images.cache[^}]*\\} \"com.example.chat\" 1", text);
            Assert.Contains("result: 1", text);
        }

        [Fact]
        public void ClearupGarbageDeletesTheCategorysFiles()
        {
            Assert.Contains("result: 1", Job(Garbage, "clearupGarbage: 1", "taskFinished"));
            // Clearing this category must empty Library/Logs while the app cache file is expected
            // to stay.
            Assert.Empty(Directory.GetFiles(Path.Combine(m_phone, "Library/Logs")));
            Assert.True(File.Exists(Path.Combine(m_phone, "Applications/com.example.chat/Library/Caches/images.cache")));
        }

        [Fact]
        public void IgnoredAppCacheStaysUntilTheIgnoreIsCancelled()
        {
            string cache = Path.Combine(m_phone, "Applications/com.example.chat/Library/Caches/images.cache");
            Job(Garbage, "scanGarbage: 32", "taskFinished");
            // ignoreApp answers directly, so no marker is awaited and the console's "true" leads
            // the text.
            Assert.StartsWith("true", Job(Garbage, "ignoreApp:garbageCategory: com.example.chat 1", null));
            Job(Garbage, "clearupGarbage: 32", "taskFinished");
            Assert.True(File.Exists(cache));
            // The other app's cache is gone, so the ignore covers the named app only; after
            // cancelIgnoreApp, a second clear removes the chat cache too.
            Assert.False(File.Exists(Path.Combine(m_phone, "Applications/com.example.game/Library/Caches/levels.cache")));
            Assert.StartsWith("true", Job(Garbage, "cancelIgnoreApp:garbageCategory: com.example.chat 1", null));
            Job(Garbage, "clearupGarbage: 32", "taskFinished");
            Assert.False(File.Exists(cache));
        }

        [Fact]
        public void CancelledGarbageScanFinishesCancelled()
        {
            // OnLine sees each printed line as it arrives. On the first contentChanged line it
            // unhooks itself, so cancel is sent once, to the AsyncTaskAdapter handle taken from
            // that line.
            OnLine = line =>
            {
                Match task = Regex.Match(line, @"contentChanged:(?:appName:)?\] AsyncTaskAdapter(#\d+)");
                if (task.Success)
                {
                    OnLine = null;
                    UserConsole.Execute(task.Groups[1].Value + " cancel");
                }
            };
            string text = Job(Garbage, "scanGarbage: 255", "taskFinished");
            // Cancelled that early, the scan must end with result code 4 and before any app is
            // reported.
            Assert.Contains("result: 4", text);
            Assert.DoesNotContain("addPhoneApplication:", text);
        }

        [Fact]
        public void ReadyCompressScanCountsThePhotos()
        {
            // The compress jobs wait for each callback's own finish line, since they print no
            // taskFinished.
            string text = Job(Compress, "readyCompressScan", "readyCompressScanFinish:");
            Assert.Contains("photoCount: 2", text);
            Assert.Contains("result: 1", text);
        }

        [Fact]
        public void ScanImageReportsEachPhoto()
        {
            string text = Job(Compress, "scanImage", "scanAllImageFinish:");
            Assert.Matches("startScanSingleImage:\\] PhotoItem#\\d+ \\{[^}]*IMG_0001.JPG", text);
            Assert.Contains("IMG_0002.JPG", text);
            Assert.Contains("result: 1", text);
        }

        [Fact]
        public void CompressImageKeepsTheOriginalAndReportsTheNewSize()
        {
            string photo = "Media/DCIM/100APPLE/IMG_0001.JPG";
            string backup = Path.Combine(m_root, "originals");
            // The original bytes are read before compressing, to compare with the copy kept under
            // backup, whose path keeps the 100APPLE folder.
            byte[] original = File.ReadAllBytes(Path.Combine(m_phone, photo));
            Job(Compress, "scanImage", "scanAllImageFinish:");
            string text = Job(Compress, "compressImage:scanPath: [\"" + photo + "\"] \"" + backup + "\"", "compressAllImageFinish:");
            // The size reported by compressImageFinish:photoPath: must equal the file's new length
            // on the phone.
            long size = new FileInfo(Path.Combine(m_phone, photo)).Length;
            Assert.Contains("compressImageFinish:photoPath:] " + size + " \"" + photo + "\"", text);
            Assert.Contains("result: 1", text);
            Assert.Equal(original, File.ReadAllBytes(Path.Combine(backup, "100APPLE/IMG_0001.JPG")));
        }

        [Fact]
        public void CancelledCompressLeavesNoPhotoCompressing()
        {
            Job(Compress, "scanImage", "scanAllImageFinish:");
            string compress = "#" + Compress + ".cSharpImageCompressDelegate ";
            // Five start-then-cancel rounds, each waiting for compressAllImageFinish:, must leave
            // compressingPhotos printing as an empty array.
            for (int i = 0; i < 5; i++)
            {
                Clear();
                UserConsole.Execute(compress + "compressImage:scanPath: [\"Media/DCIM/100APPLE/IMG_0001.JPG\"] \"" + m_root + "\"");
                UserConsole.Execute(compress + "cancel");
                WaitFor("compressAllImageFinish:", Compress);
            }
            Assert.Equal("[]", UserConsole.Execute(compress + "compressingPhotos"));
        }

        [Fact]
        public void CompressSingleImageReportsTheSizeItWouldHave()
        {
            Job(Compress, "scanImage", "scanAllImageFinish:");
            string text = Job(Compress, "compressSingleImage: Media/DCIM/100APPLE/IMG_0002.JPG", "compressSingleImageFinish:");
            // The reported size must be a positive integer with no leading zero, followed by the
            // photo item for IMG_0002.
            Assert.Matches("compressSingleImageFinish:photo:\\] [1-9]\\d* PhotoItem#\\d+ \\{[^}]*IMG_0002.JPG", text);
        }
    }
}
