/*
 * Drives the app the way its native side does: the constructor points SAFEERASER_DEVICES and HOME
 * at the harness's Root, builds a DeviceManager around a SEDeviceManager and starts listening,
 * then each test builds device folders, sends console lines and waits for the lines the native
 * side prints. Plug and Connected give a device ready for commands. Scan and the eraser and
 * uninstall prefixes build the command text for each manager. RunProgram instead runs the whole
 * program as a child process, feeding it a script on standard input. Tests that cancel hook OnLine
 * so the cancel is sent while the job is running.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.Json.Nodes;
using System.Threading;
using MonoMac.AppKit;
using SafeEraserCocoa;
using Xunit;

namespace SafeEraser.Tests
{
    /// <summary>
    /// The app's jobs as the program joins them: devices are folders under SAFEERASER_DEVICES,
    /// DeviceManager hears them through IOSDeviceManager and hands each to a DeviceAdapter; the
    /// tests play the user at the console and read what the native side printed.
    /// </summary>
    [Collection("App")]
    public class AppTests : AppHarness
    {
        readonly string m_devices;
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the real HOME before
        /// the constructor points HOME at Root; Dispose puts it back.
        /// </summary>
        readonly string m_home = Environment.GetEnvironmentVariable("HOME");
        readonly SEDeviceManager m_ui = new SEDeviceManager();
        readonly DeviceManager m_manager;

        public AppTests()
        {
            m_devices = Path.Combine(Root, "devices");
            Directory.CreateDirectory(m_devices);
            // Both variables are set before the DeviceManager is built and listening starts.
            Environment.SetEnvironmentVariable("SAFEERASER_DEVICES", m_devices);
            // DeviceAdapter keeps backups under ~/Library/Application Support/MobileSync/Backup.
            Environment.SetEnvironmentVariable("HOME", Root);
            m_manager = new DeviceManager(m_ui);
            Send("#" + m_ui.Handle + ".deviceListenDelegate startListen");
        }

        public override void Dispose()
        {
            // Listening is stopped before HOME is restored and before the base harness is
            // disposed.
            Send("#" + m_ui.Handle + ".deviceListenDelegate stopListen");
            Environment.SetEnvironmentVariable("HOME", m_home);
            base.Dispose();
        }

        static string Send(string line)
        {
            return UserConsole.Execute(line);
        }

        /// <summary>Plugs a device in (whole, as one move) and returns its SEDevice.</summary>
        string Plug(string name, params (string, JsonNode)[] facts)
        {
            // Output is cleared first, so the Connected line that is awaited is this plug's and
            // not one left from an earlier device.
            Clear();
            Directory.Move(MakeDevice(name, facts), Path.Combine(m_devices, name));
            // The returned text is built from the SEDevice number in the Connected line, and later
            // Send lines use it as their target.
            return Handle(WaitFor(@"Connected:\] SEDevice#\d+"), @"Connected:\] SEDevice#(\d+)");
        }

        string Connected(params (string, JsonNode)[] facts)
        {
            // Every test that uses this gets a device folder named phone, which FilesUnder and the
            // capacity check rely on.
            string device = Plug("phone", facts);
            Send(device + ".delegate connect");
            return device;
        }

        static string RunProgram(string input, string tmp, string devices)
        {
            // Runs the built SafeEraser.dll as a separate process, so menus, quitting and logging
            // are tested outside this test host.
            var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "SafeEraser.dll"))
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                WorkingDirectory = AppContext.BaseDirectory,
            };
            start.Environment["TMPDIR"] = tmp;
            start.Environment["SAFEERASER_DEVICES"] = devices;
            // TMPDIR and HOME both point at tmp (Root in the callers), which is where the start
            // test looks for SafeEraser_csharp.log.
            start.Environment["HOME"] = tmp;
            using (Process program = Process.Start(start))
            {
                program.StandardInput.Write(input);
                // Closing standard input marks the end of the script for the program.
                program.StandardInput.Close();
                // All output is read before waiting for exit, because a child blocked on a full
                // output pipe would never exit. The child must end within 30 seconds or the test
                // fails.
                string output = program.StandardOutput.ReadToEnd();
                Assert.True(program.WaitForExit(30000));
                return output;
            }
        }

        [Fact]
        public void StartNamesTheMenusListensAndSendsEachMenuActionToTheUi()
        {
            MakeDevice("devices/phone");
            // The trailing empty string makes the joined script end with a newline, so the last
            // click is a complete line.
            string output = RunProgram(string.Join("\n", "SEDeviceManager.deviceListenDelegate startListen",
                "click About SafeEraser", "click Hide SafeEraser", "click Preferences…", "click Register",
                "click Check for Updates", "click Contact Us", "click Live Chat", "click Online Help", "click Order",
                "click Support Center", "click About", ""), Root, m_devices);

            Assert.Contains("|Version|: SafeEraser.1.0", File.ReadAllText(Path.Combine(Root, "SafeEraser_csharp.log")));
            Assert.Contains("-[SafeEraserUI showMainWindow]", output);
            Assert.Contains("-[SEDeviceManager deviceConnected:] SEDevice#", output);
            Assert.Contains("-[NSApplication orderFrontStandardAboutPanel:]", output);
            Assert.Contains("-[NSApplication hide:]", output);
            foreach (string action in new[] { "showPreference", "clickRegistMenuItem", "clickCheckUpdateMenuItem",
                "clickCustomServiceMenuItem", "clickLiveChatMenuItem", "clickOnlineHelpMenuItem", "clickOrderMenuItem",
                "clickSupportCenter", "clickAboutMenuItem" })
                Assert.Contains("-[SafeEraserUI " + action + "]", output);
            // No output line after the first may begin with "! ".
            Assert.DoesNotContain("\n! ", output);
        }

        [Fact]
        public void QuitMenuEndsTheProgramThroughTheUiUnlessTheUiRefuses()
        {
            // The UI refuses the first quit, so the Live Chat click after it must still run. The
            // second quit is allowed, so the Order click after it must never be handled.
            string output = RunProgram(string.Join("\n", "SafeEraserUI setApplicationShouldTerminate: false",
                "click Quit SafeEraser", "click Live Chat", "SafeEraserUI setApplicationShouldTerminate: true",
                "click Quit SafeEraser", "click Order", ""), Root, m_devices);
            Assert.EndsWith("-[SafeEraserUI applicationWillTerminate]", output.TrimEnd());
            // applicationWillTerminate must appear exactly once and be the last line, which proves
            // the refused quit did not terminate.
            Assert.Single(output.Split('\n'), line => line.Contains("applicationWillTerminate"));
            Assert.Contains("clickLiveChatMenuItem", output);
            Assert.DoesNotContain("clickOrderMenuItem", output);
        }

        [Fact]
        public void ListenReportsEachKindOfDeviceComingAndGoing()
        {
            string device = Plug("phone");
            Plug("dfu", ("mode", "DFU"));
            Plug("recovery", ("mode", "Recovery"));
            Clear();
            // A bare folder with no device facts is created directly, not through Plug, and must
            // be reported as an unknown device.
            Directory.CreateDirectory(Path.Combine(m_devices, "unknown"));
            WaitFor(@"-\[SEDeviceManager unknownDeviceConnected\]");
            // Sending only the device reference prints its state, which here still names the udid
            // of the first phone.
            Assert.Contains("udid: \"00008030-001A2B3C4D5E6F70\"", Send(device));

            Clear();
            foreach (string name in new[] { "phone", "dfu", "recovery" })
                Directory.Delete(Path.Combine(m_devices, name), true);
            WaitFor("deviceDisconnected:] \"00008030-001A2B3C4D5E6F70\"");
            WaitFor("dfuDisconnected:] \"dfu_disconnect\"");
            WaitFor("recoveryDisconnected:] \"recovery_disconnect\"");

            Send("#" + m_ui.Handle + ".deviceListenDelegate stopListen");
            Clear();
            MakeDevice("devices/later");
            // After stopListen, a device added 1.5 seconds earlier must have produced no output
            // for the UI.
            System.Threading.Thread.Sleep(1500);
            Assert.Equal("", WaitFor("", m_ui.Handle));
        }

        [Fact]
        public void ConnectReportsConnectedFailedOrUntrusted()
        {
            Assert.Contains("connected:] 0", Connect(Plug("ok")));
            // Each device differs from a plain one by a single fact, so each expected code is tied
            // to that fact; unpaired and untrusted both give 3.
            Assert.Contains("connected:] 2", Connect(Plug("off", ("connectable", false))));
            Assert.Contains("connected:] 3", Connect(Plug("unpaired", ("paired", false))));
            Assert.Contains("connected:] 3", Connect(Plug("untrusted", ("trusted", false))));
        }

        string Connect(string device)
        {
            Clear();
            Send(device + ".delegate connect");
            return WaitFor(@"connected:\]");
        }

        [Fact]
        public void BaseInfoAndStorageReachTheUi()
        {
            string device = Connected();
            Send(device + ".delegate loadBaseInfo");
            string json = Path.Combine(m_devices, "phone", "device.json");
            string facts = File.ReadAllText(json);
            // A lone "{" is not valid JSON, so this load reads a broken device.json and must still
            // end with capacityLoaded. The facts are then restored for the load that is checked.
            File.WriteAllText(json, "{");
            Send(device + ".delegate loadStorageInfo");
            WaitFor(@"capacityLoaded\]");
            File.WriteAllText(json, facts);
            Clear();
            Send(device + ".delegate loadStorageInfo");
            WaitFor(@"capacityLoaded\]");
            string info = Send(device);
            Assert.Contains("deviceName: \"Anna's iPhone\"", info);
            Assert.Contains("udid: \"00008030-001A2B3C4D5E6F70\"", info);
            Assert.Contains("majorOSVersion: 14, minorOSVersion: 2, buildOSVersion: 1", info);
            // Used space is the total size of every file in the phone folder. For example, 1,200
            // bytes of files gives availableCapacity 63999998800.
            long used = 0;
            foreach (string file in Directory.GetFiles(Path.Combine(m_devices, "phone"), "*", SearchOption.AllDirectories))
                used += new FileInfo(file).Length;
            Assert.Contains("totalCapacity: 64000000000, availableCapacity: " + (64000000000 - used), info);
        }

        [Fact]
        public void DetermineCallsReadTheDevicesState()
        {
            string device = Connected(("paired", false), ("lockScreen", -35), ("findMyiPhone", true),
                ("backupEncrypted", true), ("jailbroken", true), ("rebootWithoutPasscode", true));
            foreach (string call in new[] { "determineTrusted", "determineJailBreaked", "determineScreenLocked",
                "determineFindMyiPhoneOpened", "determineBackupEncrypted" })
                Send(device + ".delegate " + call);
            string state = Send(device);
            foreach (string fact in new[] { "trusted: false", "jailBreaked: true", "screenLocked: true",
                "findMyiPhoneOpened: true", "backupEncrypted: true" })
                Assert.Contains(fact, state);
            Assert.Equal("true", Send(device + ".delegate checkRebootIsNoPassword"));

            // With osVersion set to null, determineTrusted must still report the unpaired device
            // as not trusted.
            string unversioned = Plug("unversioned", ("paired", false), ("osVersion", null));
            Send(unversioned + ".delegate connect");
            Send(unversioned + ".delegate determineTrusted");
            Assert.Contains("trusted: false", Send(unversioned));
        }

        string Scan(string device)
        {
            Send(device + ".delegate createScanInterface");
            // The returned prefix ends in a space so a call and its arguments can be appended
            // directly.
            return device + ".scanManager.cSharpScanDelegate ";
        }

        [Fact]
        public void BackupCopiesTheDeviceAndCancelStopsIt()
        {
            string scan = Scan(Connected());
            Send(scan + "backup:isTrial: 0 false");
            WaitFor(@"backupCompleted:\] .*result: 1");
            string backup = Send(scan + "deviceBackupPath").Trim('"');
            // HOME is Root, so the backup must land under Root.
            Assert.StartsWith(Root, backup);
            Assert.True(File.Exists(Path.Combine(backup, "device.json")));

            Clear();
            ManualResetEventSlim started = new ManualResetEventSlim();
            // On the first backupPath line the hook removes itself and waits until the backup Send
            // has returned, and only then sends cancelBackup. The first backup ended with result
            // 1; after the cancel, result 4 is expected.
            OnLine = line => { if (line.Contains("backupPath:")) { OnLine = null; started.Wait(); Send(scan + "cancelBackup"); } };
            Send(scan + "backup:isTrial: 1 false");
            started.Set();
            WaitFor(@"backupCompleted:\] .*result: 4");
        }

        [Fact]
        public void ScanFindsTheDeletedRecordsOfEveryTypeInTheBackup()
        {
            // The one note added here has no date, and the privacy scan below must not show it
            // with a default date.
            string scan = Scan(Connected(("notes", JsonNode.Parse("[{\"id\": 3, \"title\": \"Undated\", \"deleted\": true}]"))));
            Send(scan + "scanDeletedDataWithDataTypes:scanPath: [1] " + Root);
            // Before any backup exists the scan must fail with result 2 and a non-empty errorText.
            WaitFor(@"scanDeletedDataFinish:\] .*errorText: ""[^""]+"".*result: 2");

            Send(scan + "backup:isTrial: 0 false");
            WaitFor(@"backupCompleted:\]");
            Clear();
            Send(scan + "scanDeletedDataWithDataTypes:scanPath: [1,2,4,8,16,32,256,8192] " + Root);
            string found = WaitFor(@"scanDeletedDataFinish:\] .*result: 1");
            Assert.Contains("ContactItem#", found);
            Assert.Contains("lastName: \"Evans\"", found);
            Assert.Contains("msgItems: [MessageItem#", found);
            Assert.Contains("CallHistoryItem#", found);
            Assert.Contains("isReminder: true", found);
            Assert.Contains("NoteItem#", found);
            Assert.Contains("uRL: \"https://bank.example.com/login\"", found);
            Assert.Contains("VoiceMemoItem#", found);
            Assert.Contains("name: \"IMG_0003.JPG\"", found);

            Clear();
            Send(scan + "scanDeletedPrivacyDataWithDataType:scanPath: 16 " + Root);
            found = WaitFor(@"scanDeletedDataFinish:\] .*result: 1");
            Assert.Contains("NoteItem#", found);
            // default(DateTime) formats as 0001-01-01, so this checks that the undated note is not
            // shown with a default date.
            Assert.DoesNotContain("0001-01-01", found);
            // The privacy scan was asked only for type 16, so no contacts may appear.
            Assert.DoesNotContain("ContactItem#", found);
        }

        [Fact]
        public void CancelScanStopsTheScan()
        {
            string scan = Scan(Connected());
            Send(scan + "backup:isTrial: 0 false");
            WaitFor(@"backupCompleted:\]");
            Clear();
            ManualResetEventSlim started = new ManualResetEventSlim();
            // Same gate as in the backup test: cancelScan is sent only after the scan Send has
            // returned and its first result line has been seen, and the scan must then stop before
            // any PhotoItem is reported.
            OnLine = line => { if (line.Contains("scanDeletedData:result:")) { OnLine = null; started.Wait(); Send(scan + "cancelScan"); } };
            Send(scan + "scanDeletedDataWithDataTypes:scanPath: [1,2,4,8,16,32,256,8192] " + Root);
            started.Set();
            Assert.DoesNotContain("PhotoItem#", WaitFor(@"scanDeletedDataFinish:\] .*result: 4"));
        }

        [Fact]
        public void AppsAreListedAndCounted()
        {
            string scan = Scan(Connected());
            Send(scan + "getApps: false");
            WaitFor(@"getAppsFinish\]");
            // Splitting on AppObj# gives one more piece than there are matches, hence the minus
            // one; three apps are listed while appCount reports 1.
            Assert.Equal(3, Send(scan + "allApps").Split("AppObj#").Length - 1);
            Assert.Equal("1", Send(scan + "appCount"));
        }

        int FilesUnder(params string[] path)
        {
            string folder = Path.Combine(m_devices, "phone", Path.Combine(path));
            // A folder that no longer exists counts as 0 files, since a wipe may delete whole
            // folders.
            return Directory.Exists(folder) ? Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Length : 0;
        }

        [Fact]
        public void FullWipeErasesTheChosenCategoriesStepByStep()
        {
            string device = Connected();
            Send(device + ".delegate createEraserInterface");
            string task = Send(device + ".eraserManager.delegate fullWipe:categories: 2 20");
            // The task number after '#' is used to wait for the wipe to finish before the printed
            // lines are read.
            Send("#" + task.Split('#')[1] + " waitDone");
            string steps = WaitFor("");
            Assert.Matches(@"stepFinished:\] .*result: 1", steps);
            Assert.Contains(task + " 5 0", steps);
            Assert.Contains(task + " 3 5", steps);
            Assert.Equal(0, FilesUnder("Media", "DCIM"));
            Assert.Equal(0, FilesUnder("Applications"));
        }

        [Fact]
        public void PartWipeErasesTheDeletedPhotosOnly()
        {
            string device = Connected();
            Send(device + ".delegate createEraserInterface");
            Send(device + ".eraserManager.delegate reportPartiallyWipeType: 256");
            string task = Send(device + ".eraserManager.delegate partWipe:categories: 2 256");
            // Only the deleted photos under Media/PhotoData/Deleted must go; the 2 files in DCIM
            // must stay.
            Assert.Contains(task + " 14 0", WaitFor(@"stepFinished:\] .*result: 1"));
            Assert.Equal(0, FilesUnder("Media", "PhotoData", "Deleted"));
            Assert.Equal(2, FilesUnder("Media", "DCIM"));
        }

        [Fact]
        public void ITunesBackupWipeErasesTheBackupAndNothingAboveIt()
        {
            string device = Connected();
            string scan = Scan(device);
            Send(scan + "backup:isTrial: 0 false");
            WaitFor(@"backupCompleted:\] .*result: 1");
            string backup = Send(scan + "deviceBackupPath").Trim('"');
            Send(device + ".delegate createEraserInterface");
            Send(device + ".eraserManager.delegate partWipe:categories: 2 8192");
            WaitFor(@"stepFinished:\] .*result: 1");
            Assert.False(Directory.Exists(backup));
            // The backup folder itself must be deleted, while the folder that holds it must
            // remain.
            Assert.True(Directory.Exists(Path.GetDirectoryName(backup)));
        }

        [Fact]
        public void CancelledWipeReportsCancelled()
        {
            string device = Connected();
            Send(device + ".delegate createEraserInterface");
            string task = null;
            // The first stepChanged line can arrive before the Send below returns and sets task,
            // so the hook ignores lines until task is set, then removes itself and sends cancel
            // once.
            OnLine = line => { if (task != null && line.Contains("stepChanged")) { OnLine = null; Send(task + " cancel"); } };
            // int.MaxValue sets every bit of the categories mask, so every category is chosen and
            // the wipe has many steps left to cancel.
            task = "#" + Send(device + ".eraserManager.delegate fullWipe:categories: 2 2147483647").Split('#')[1];
            WaitFor(@"stepFinished:\] .*result: 4");
        }

        [Fact]
        public void UninstallScanFindsTheUnusedAppAndRemovesIt()
        {
            string device = Connected();
            Send(device + ".delegate createAppUninstallInterface");
            string apps = device + ".appUninstallManager.cSharpAppUninstallDelegate ";
            Send(apps + "scanApp");
            string found = WaitFor(@"scanAllAppFinish:\] .*result: 1");
            Assert.Contains("identifier: \"com.example.game\"", found);
            Assert.DoesNotContain("com.example.chat", found);

            Clear();
            // An identifier no scan returned must start no uninstall, so the uninstalling list
            // stays empty.
            Send(apps + "uninstallApp: [com.example.nothing]");
            Assert.Equal("[]", Send(apps + "uninstallingApps"));
            Send(apps + "uninstallApp: [com.example.game]");
            WaitFor(@"uninstallAllAppFinish:\] .*result: 1");
            Assert.Contains(@"uninstallSingleAppFinish:result:] AppObj", WaitFor(""));
            Assert.False(Directory.Exists(Path.Combine(m_devices, "phone", "Applications", "com.example.game")));
            // Removing the game leaves 2 counted apps.
            Assert.Equal("2", Send(apps + "appCount"));
        }

        [Fact]
        public void CancelledUninstallLeavesNoAppUninstalling()
        {
            string device = Connected();
            Send(device + ".delegate createAppUninstallInterface");
            string apps = device + ".appUninstallManager.cSharpAppUninstallDelegate ";
            Send(apps + "scanApp");
            WaitFor(@"scanAllAppFinish:\]");
            // Uninstall and cancel are sent back to back 20 times so that cancels land at
            // different points of the job. Each round must still leave the uninstalling list
            // empty.
            for (int i = 0; i < 20; i++)
            {
                Clear();
                Send(apps + "uninstallApp: [com.example.game]");
                Send(apps + "cancel");
                WaitFor(@"uninstallAllAppFinish:\]");
            }
            Assert.Equal("[]", Send(apps + "uninstallingApps"));
        }

        [Fact]
        public void DisposeResourcesDetachesEveryManager()
        {
            string device = Connected();
            // Every kind of manager is created first, so disposeResources must set each of them,
            // and the delegate, to nil.
            foreach (string create in new[] { "Scan", "Eraser", "PrivacyClean", "GarbageClean", "ImageCompress", "AppUninstall" })
                Send(device + ".delegate create" + create + "Interface");
            Send(device + ".delegate disposeResources");
            Assert.Contains("delegate: nil", Send(device));
            foreach (string manager in new[] { "scanManager", "eraserManager", "privacyManager", "garbageManager", "imageCompressManager", "appUninstallManager" })
                Assert.Contains(manager + ": nil", Send(device));
        }
    }
}
