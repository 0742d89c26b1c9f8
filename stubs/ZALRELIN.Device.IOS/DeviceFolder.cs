// Stand-in for the iPhone itself (Apple's MobileDevice/AFC services): a simulated device is a folder.
//
// $SAFEERASER_DEVICES names a folder; each subfolder is one connected device:
//
//   <udid>/device.json                 the device's facts and records (schema below)
//   <udid>/Media/DCIM/...              photos (*.jpg, any depth)
//   <udid>/Media/PhotoData/Deleted/    deleted photos (what a scan can still recover)
//   <udid>/Media/PhotoData/Caches/     photo/video cache            (RubbishFileType.PhotoVideoCache)
//   <udid>/Media/PhotoData/Sync/       iTunes photo sync files      (RubbishFileType.iTunesPhotoSync)
//   <udid>/Media/iTunes_Control/Radio/ iTunes radio files           (RubbishFileType.iTunesRadio)
//   <udid>/Media/iTunes_Control/Sync/  iTunes media sync files      (RubbishFileType.iTunesMediaSync)
//   <udid>/Media/Downloads/            download cache               (RubbishFileType.DownloadCache)
//   <udid>/Media/Recordings/           voice memo files (VoiceMemoRecord.File)
//   <udid>/Library/Logs/               log files                    (RubbishFileType.LogFile)
//   <udid>/Library/SMS/Attachments/    message attachments (AttachmentRecord.File)
//   <udid>/Library/Safari/             Safari cache files (SafariCacheRecord.File)
//   <udid>/Applications/<bundleId>/    an app's folder: Documents/, Library/Caches/, Library/Cookies/, tmp/
//
// device.json (camelCase names, read case-insensitively; every field optional; dates ISO 8601):
// {
//   "udid": "...", "name": "Anna's iPhone", "serialNumber": "...", "productType": "iPhone10,3",
//   "buildVersion": "17H35", "deviceClass": "iPhone", "osVersion": "13.7",
//   "mode": "Normal" | "DFU" | "Recovery" | "Unknown",
//   "connectable": true,            Connect() succeeds (false: connect failed)
//   "paired": true,                 Pair() succeeds (false: untrusted)
//   "trusted": true,                the AFC service opens (false: trust not confirmed on the phone)
//   "lockScreen": 0,                -35, -19 and -2 mean locked
//   "findMyiPhone": false, "backupEncrypted": false, "backupPassword": "", "jailbroken": false,
//   "rebootWithoutPasscode": false, "totalCapacity": 64000000000,
//   every record below has "id" (int) and may have "deleted": true
//   "contacts":       [{ "firstName", "middleName", "lastName", "company", "phones": [..], "emails": [..], "created", "modified" }],
//   "messages":       [{ "name", "type": "Sms"|"iMessage", "addresses": [{ "address", "name" }],
//                        "messages": [{ "address", "subject", "text", "date", "fromMe", "sent", "deleted",
//                                       "attachments": [{ "id", "file", "created" }] }] }],
//   "callHistory":    [{ "name", "company", "phone", "date", "duration" (s), "type": CallHistoryType name }],
//   "calendarEvents": [{ "title", "note", "start", "end", "created", "location", "calendar" }],
//   "reminders":      [{ "title", "note", "completed", "created", "modified", "due", "list", "priority" }],
//   "notes":          [{ "title", "content", "author", "created", "modified" }],
//   "safariBookmarks":[{ "name", "url", "folder" }],
//   "safariHistory":  [{ "title", "url", "date" }],
//   "safariCookies":  [{ "pageUrl", "pageTitle" }],
//   "safariCache":    [{ "name", "file", "created" }],
//   "keyboardCache":  [{ "input", "words", "times", "dbFile" }],
//   "voiceMemos":     [{ "title", "created", "duration" (s), "file" }],
//   "apps":           [{ "bundleId", "name", "version", "size" (bundle bytes; the app folder's bytes are added),
//                        "installDate", "lastUsed", "system": false }]
// }
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace ZALRELIN.Device.IOS
{
    public enum DeviceMode
    {
        Normal,
        DFU,
        Recovery,
        Unknown
    }

    /// <summary>
    /// The root of device.json.
    /// </summary>
    public class DeviceData
    {
        public string Udid { get; set; }
        public string Name { get; set; }
        public string SerialNumber { get; set; }
        public string ProductType { get; set; }
        public string BuildVersion { get; set; }
        public string DeviceClass { get; set; }
        public string OsVersion { get; set; }
        public DeviceMode Mode { get; set; } = DeviceMode.Normal;
        public bool Connectable { get; set; } = true;
        public bool Paired { get; set; } = true;
        public bool Trusted { get; set; } = true;
        public int LockScreen { get; set; }
        public bool FindMyiPhone { get; set; }
        public bool BackupEncrypted { get; set; }
        public string BackupPassword { get; set; }
        public bool Jailbroken { get; set; }
        public bool RebootWithoutPasscode { get; set; }
        public long TotalCapacity { get; set; }

        public List<ContactRecord> Contacts { get; set; } = new List<ContactRecord>();
        public List<MessageThreadRecord> Messages { get; set; } = new List<MessageThreadRecord>();
        public List<CallRecord> CallHistory { get; set; } = new List<CallRecord>();
        public List<CalendarEventRecord> CalendarEvents { get; set; } = new List<CalendarEventRecord>();
        public List<ReminderRecord> Reminders { get; set; } = new List<ReminderRecord>();
        public List<NoteRecord> Notes { get; set; } = new List<NoteRecord>();
        public List<BookmarkRecord> SafariBookmarks { get; set; } = new List<BookmarkRecord>();
        public List<SafariHistoryRecord> SafariHistory { get; set; } = new List<SafariHistoryRecord>();
        public List<CookieRecord> SafariCookies { get; set; } = new List<CookieRecord>();
        public List<SafariCacheRecord> SafariCache { get; set; } = new List<SafariCacheRecord>();
        public List<KeyboardEntryRecord> KeyboardCache { get; set; } = new List<KeyboardEntryRecord>();
        public List<VoiceMemoRecord> VoiceMemos { get; set; } = new List<VoiceMemoRecord>();
        public List<AppRecord> Apps { get; set; } = new List<AppRecord>();
    }

    public class RecordBase
    {
        public int Id { get; set; }
        public bool Deleted { get; set; }
    }

    public class ContactRecord : RecordBase
    {
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string Company { get; set; }
        public List<string> Phones { get; set; } = new List<string>();
        public List<string> Emails { get; set; } = new List<string>();
        public DateTime? Created { get; set; }
        public DateTime? Modified { get; set; }
    }

    public class AddressRecord
    {
        public string Address { get; set; }
        public string Name { get; set; }
    }

    public class AttachmentRecord : RecordBase
    {
        /// <summary>Path relative to the device folder.</summary>
        public string File { get; set; }
        public DateTime? Created { get; set; }
    }

    public class MessageRecord : RecordBase
    {
        public string Address { get; set; }
        public string Subject { get; set; }
        public string Text { get; set; }
        public DateTime? Date { get; set; }
        public bool FromMe { get; set; }
        public bool Sent { get; set; } = true;
        public List<AttachmentRecord> Attachments { get; set; } = new List<AttachmentRecord>();
    }

    public class MessageThreadRecord : RecordBase
    {
        public string Name { get; set; }
        public MessageType Type { get; set; }
        public List<AddressRecord> Addresses { get; set; } = new List<AddressRecord>();
        public List<MessageRecord> Messages { get; set; } = new List<MessageRecord>();
    }

    public class CallRecord : RecordBase
    {
        public string Name { get; set; }
        public string Company { get; set; }
        public string Phone { get; set; }
        public DateTime? Date { get; set; }
        public int Duration { get; set; }
        public CallHistoryType Type { get; set; }
    }

    public class CalendarEventRecord : RecordBase
    {
        public string Title { get; set; }
        public string Note { get; set; }
        public DateTime? Start { get; set; }
        public DateTime? End { get; set; }
        public DateTime? Created { get; set; }
        public string Location { get; set; }
        public string Calendar { get; set; }
    }

    public class ReminderRecord : RecordBase
    {
        public string Title { get; set; }
        public string Note { get; set; }
        public bool Completed { get; set; }
        public DateTime? Created { get; set; }
        public DateTime? Modified { get; set; }
        public DateTime? Due { get; set; }
        public string List { get; set; }
        public string Priority { get; set; }
    }

    public class NoteRecord : RecordBase
    {
        public string Title { get; set; }
        public string Content { get; set; }
        public string Author { get; set; }
        public DateTime? Created { get; set; }
        public DateTime? Modified { get; set; }
    }

    public class BookmarkRecord : RecordBase
    {
        public string Name { get; set; }
        public string Url { get; set; }
        public string Folder { get; set; }
    }

    public class SafariHistoryRecord : RecordBase
    {
        public string Title { get; set; }
        public string Url { get; set; }
        public DateTime? Date { get; set; }
    }

    public class CookieRecord : RecordBase
    {
        public string PageUrl { get; set; }
        public string PageTitle { get; set; }
    }

    public class SafariCacheRecord : RecordBase
    {
        public string Name { get; set; }
        /// <summary>Path relative to the device folder.</summary>
        public string File { get; set; }
        public DateTime? Created { get; set; }
    }

    public class KeyboardEntryRecord : RecordBase
    {
        public string Input { get; set; }
        public string Words { get; set; }
        public int Times { get; set; }
        public string DbFile { get; set; }
    }

    public class VoiceMemoRecord : RecordBase
    {
        public string Title { get; set; }
        public DateTime? Created { get; set; }
        public double Duration { get; set; }
        /// <summary>Path relative to the device folder.</summary>
        public string File { get; set; }
    }

    public class AppRecord : RecordBase
    {
        public string BundleId { get; set; }
        public string Name { get; set; }
        public string Version { get; set; }
        public long Size { get; set; }
        public DateTime? InstallDate { get; set; }
        public DateTime? LastUsed { get; set; }
        public bool System { get; set; }
    }

    /// <summary>
    /// One device folder: its device.json and its file system. Load reads device.json afresh each
    /// time, so edits made to the folder by hand are seen; Save writes it back.
    /// </summary>
    public class DeviceFolder
    {
        public const string DevicesVariable = "SAFEERASER_DEVICES";
        public const string DeviceFile = "device.json";

        public const string PhotosDir = "Media/DCIM";
        public const string DeletedPhotosDir = "Media/PhotoData/Deleted";
        public const string PhotoCacheDir = "Media/PhotoData/Caches";
        public const string ITunesPhotoSyncDir = "Media/PhotoData/Sync";
        public const string ITunesRadioDir = "Media/iTunes_Control/Radio";
        public const string ITunesMediaSyncDir = "Media/iTunes_Control/Sync";
        public const string DownloadsDir = "Media/Downloads";
        public const string RecordingsDir = "Media/Recordings";
        public const string LogsDir = "Library/Logs";
        public const string AttachmentsDir = "Library/SMS/Attachments";
        public const string SafariCacheDir = "Library/Safari";
        public const string ApplicationsDir = "Applications";
        public const string AppCachesDir = "Library/Caches";
        public const string AppCookiesDir = "Library/Cookies";
        public const string AppTmpDir = "tmp";

        static readonly JsonSerializerOptions s_options = new JsonSerializerOptions
        {
            PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
            PropertyNameCaseInsensitive = true,
            WriteIndented = true,
            ReadCommentHandling = JsonCommentHandling.Skip,
            AllowTrailingCommas = true,
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
            Converters = { new JsonStringEnumConverter() }
        };

        private string m_path;
        private readonly object m_syncRoot = new object();

        public DeviceFolder(string path)
        {
            m_path = path;
        }

        /// <summary>The folder named by $SAFEERASER_DEVICES (null when unset).</summary>
        public static string DevicesRoot
        {
            get
            {
                string root = Environment.GetEnvironmentVariable(DevicesVariable);
                return string.IsNullOrEmpty(root) ? null : Path.GetFullPath(root);
            }
        }

        public string FolderPath { get { return m_path; } }

        /// <summary>Held while device.json is read, changed and written.</summary>
        public object SyncRoot { get { return m_syncRoot; } }

        public string DataFile { get { return Path.Combine(m_path, DeviceFile); } }

        public bool Exists { get { return File.Exists(DataFile); } }

        public DeviceData Load()
        {
            lock (m_syncRoot)
            {
                return Read(DataFile);
            }
        }

        public void Save(DeviceData data)
        {
            lock (m_syncRoot)
            {
                Write(DataFile, data);
            }
        }

        /// <summary>Reads device.json, changes it and writes it back in one step.</summary>
        public void Update(Action<DeviceData> change)
        {
            lock (m_syncRoot)
            {
                DeviceData data = Read(DataFile);
                change(data);
                Write(DataFile, data);
            }
        }

        public static DeviceData Read(string file)
        {
            if (!File.Exists(file))
            {
                return null;
            }
            DeviceData data = JsonSerializer.Deserialize<DeviceData>(File.ReadAllText(file), s_options);
            return data ?? new DeviceData();
        }

        public static void Write(string file, DeviceData data)
        {
            string tmp = file + ".tmp";
            File.WriteAllText(tmp, JsonSerializer.Serialize(data, s_options));
            File.Move(tmp, file, true);
        }

        /// <summary>The full path of a path relative to the device folder ('/' separated).</summary>
        public string FullPath(string relative)
        {
            if (string.IsNullOrEmpty(relative))
            {
                return m_path;
            }
            return Path.Combine(m_path, relative.TrimStart('/').Replace('/', Path.DirectorySeparatorChar));
        }

        /// <summary>The device path ('/' separated, relative to the folder) of a full path.</summary>
        public string RelativePath(string fullPath)
        {
            return Path.GetRelativePath(m_path, fullPath).Replace(Path.DirectorySeparatorChar, '/');
        }

        public string AppFolder(string bundleId)
        {
            return FullPath(ApplicationsDir + "/" + bundleId);
        }

        /// <summary>The files under a folder relative to the device folder (none if it is missing).</summary>
        public List<string> FilesUnder(string relative)
        {
            string dir = FullPath(relative);
            List<string> files = new List<string>();
            if (Directory.Exists(dir))
            {
                files.AddRange(Directory.GetFiles(dir, "*", SearchOption.AllDirectories));
                files.Sort(StringComparer.Ordinal);
            }
            return files;
        }

        /// <summary>
        /// Bytes of all files under a full path (0 if missing). A file or folder that is gone by the
        /// time it is counted (an erase runs beside) counts 0.
        /// </summary>
        public static long DirectoryBytes(string dir)
        {
            long total = 0;
            try
            {
                foreach (string f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
                {
                    FileInfo fi = new FileInfo(f);
                    total += fi.Exists ? fi.Length : 0;
                }
            }
            catch (DirectoryNotFoundException)
            {
                // The folder is missing, or was removed before its files were listed.
            }
            return total;
        }

        /// <summary>Bytes of the whole device folder.</summary>
        public long UsedBytes()
        {
            return DirectoryBytes(m_path);
        }

        public long FileBytes(string relative)
        {
            if (string.IsNullOrEmpty(relative))
            {
                return 0;
            }
            FileInfo fi = new FileInfo(FullPath(relative));
            return fi.Exists ? fi.Length : 0;
        }

        /// <summary>
        /// Overwrites a file's bytes the given number of times (zeros, then ones, then random bytes
        /// in turn) and deletes it. passes &lt;= 0 deletes without overwriting.
        /// </summary>
        public static void EraseFile(string file, int passes)
        {
            if (!File.Exists(file))
            {
                return;
            }
            File.SetAttributes(file, FileAttributes.Normal);
            if (passes > 0)
            {
                using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Write))
                {
                    long length = fs.Length;
                    byte[] buffer = new byte[(int)Math.Min(length, 64 * 1024) + 1];
                    Random random = new Random();
                    for (int pass = 0; pass < passes; pass++)
                    {
                        if (pass % 3 == 2)
                        {
                            random.NextBytes(buffer);
                        }
                        else
                        {
                            Array.Fill(buffer, (byte)(pass % 3 == 0 ? 0x00 : 0xFF));
                        }
                        fs.Position = 0;
                        for (long done = 0; done < length; done += buffer.Length)
                        {
                            fs.Write(buffer, 0, (int)Math.Min(buffer.Length, length - done));
                        }
                        fs.Flush(true);
                    }
                }
            }
            File.Delete(file);
        }

        /// <summary>Erases every file under a full path and removes the folder. Returns the files erased.</summary>
        public static int EraseDirectory(string dir, int passes)
        {
            int count = 0;
            if (Directory.Exists(dir))
            {
                foreach (string f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
                {
                    EraseFile(f, passes);
                    count++;
                }
                Directory.Delete(dir, true);
            }
            return count;
        }

        /// <summary>Copies a folder with all its files (used for backups and restores).</summary>
        public static void CopyDirectory(string source, string dest)
        {
            Directory.CreateDirectory(dest);
            foreach (string dir in Directory.GetDirectories(source, "*", SearchOption.AllDirectories))
            {
                Directory.CreateDirectory(Path.Combine(dest, Path.GetRelativePath(source, dir)));
            }
            foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                File.Copy(file, Path.Combine(dest, Path.GetRelativePath(source, file)), true);
            }
        }
    }
}
