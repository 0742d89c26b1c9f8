// Stand-in for the iOS device library's IRubbishCleanManager (garbage clean): finds and deletes the
// junk files of the simulated iPhone's folder (see DeviceFolder.cs). Each RubbishFileType names
// folders: LogFile Library/Logs, PhotoVideoCache Media/PhotoData/Caches, iTunesRadio
// Media/iTunes_Control/Radio, iTunesMediaSync Media/iTunes_Control/Sync, iTunesPhotoSync
// Media/PhotoData/Sync, DownloadCache Media/Downloads, AppRubbish each installed app's
// Library/Caches, Library/Cookies and tmp, UninstallingApp the folders under Applications/ of apps
// that are no longer installed (no record in device.json, or one marked deleted). Every call runs as
// one of the device library's AsyncTasks; for each file it handles, a call reports
// cleaningChanged(the app's name, or null for a file of no app, file) and then
// contentChanged(this, file).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace ZALRELIN.Device.IOS
{
    public class IOSRubbishCleanManager : IRubbishCleanManager
    {
        private IOSDevice m_device;
        private Dictionary<RubbishFileType, IOSRubbishFileList> m_lists = new Dictionary<RubbishFileType, IOSRubbishFileList>();
        private IOSAppRubbishList m_appJunkList = new IOSAppRubbishList();
        /// <summary>"bundleId/kind" of the app junk kinds the user chose to keep; kept across scans.</summary>
        private HashSet<string> m_ignored = new HashSet<string>();

        public IOSRubbishCleanManager(IOSDevice device)
        {
            m_device = device;
        }

        /// <summary>The device folders a file type names (AppRubbish and UninstallingApp are found per app).</summary>
        public static string[] TypeFolders(RubbishFileType type)
        {
            switch (type)
            {
                case RubbishFileType.LogFile:
                    return new string[] { DeviceFolder.LogsDir };
                case RubbishFileType.PhotoVideoCache:
                    return new string[] { DeviceFolder.PhotoCacheDir };
                case RubbishFileType.iTunesRadio:
                    return new string[] { DeviceFolder.ITunesRadioDir };
                case RubbishFileType.iTunesMediaSync:
                    return new string[] { DeviceFolder.ITunesMediaSyncDir };
                case RubbishFileType.iTunesPhotoSync:
                    return new string[] { DeviceFolder.ITunesPhotoSyncDir };
                case RubbishFileType.DownloadCache:
                    return new string[] { DeviceFolder.DownloadsDir };
                default:
                    return new string[0];
            }
        }

        #region scan
        /// <summary>Lists the files of a type; GetRubbishList (and AppJunkList for AppRubbish) then hold them.</summary>
        public IAsyncTask ScanRubbish(RubbishFileType rubbishType, CleaningItemChangedHandler cleaningChanged, CleanContentChangedHandler contentChanged, SyncCompletedHandler complete, object userState)
        {
            return Scan(rubbishType, 0, cleaningChanged, contentChanged, complete, userState);
        }

        /// <summary>Lists the files left by uninstalled apps not used for at least leftDays days (0: all).</summary>
        public IAsyncTask ScanUninstallingApps(int leftDays, CleaningItemChangedHandler cleaningChanged, CleanContentChangedHandler contentChanged, SyncCompletedHandler complete, object userState)
        {
            return Scan(RubbishFileType.UninstallingApp, leftDays, cleaningChanged, contentChanged, complete, userState);
        }

        private IAsyncTask Scan(RubbishFileType type, int leftDays, CleaningItemChangedHandler cleaningChanged, CleanContentChangedHandler contentChanged, SyncCompletedHandler complete, object userState)
        {
            return IOSScanManager.Run(delegate(AsyncTask task, object state)
            {
                DeviceFolder folder = IOSScanManager.CheckFolder(m_device);
                IOSAppRubbishList apps;
                IOSRubbishFileList files = Collect(folder, type, leftDays, out apps);
                for (int i = 0; i < files.Count; i++)
                {
                    if (task.IsCancelled)
                    {
                        return false;
                    }
                    Report((IOSRubbishFile)files[i], cleaningChanged, contentChanged);
                    task.OnProgress((i + 1) * 100 / files.Count);
                }
                lock (m_lists)
                {
                    m_lists[type] = files;
                    if (type == RubbishFileType.AppRubbish)
                    {
                        m_appJunkList = apps;
                    }
                }
                return true;
            }, complete, userState);
        }

        private void Report(IOSRubbishFile file, CleaningItemChangedHandler cleaningChanged, CleanContentChangedHandler contentChanged)
        {
            if (cleaningChanged != null)
            {
                cleaningChanged(file.AppName, file);
            }
            if (contentChanged != null)
            {
                contentChanged(this, file);
            }
        }

        /// <summary>The files of a type as the folder holds them now (apps: the AppRubbish apps that have junk).</summary>
        private IOSRubbishFileList Collect(DeviceFolder folder, RubbishFileType type, int leftDays, out IOSAppRubbishList apps)
        {
            IOSRubbishFileList files = new IOSRubbishFileList(null, AppRubbishType.All);
            apps = new IOSAppRubbishList();
            if (type == RubbishFileType.AppRubbish)
            {
                foreach (AppRecord app in folder.Load().Apps.FindAll(a => !a.Deleted))
                {
                    IOSAppRubbish junk = new IOSAppRubbish(app, folder, m_ignored);
                    if (junk.CacheList.Count + junk.CookieList.Count + junk.TempList.Count > 0)
                    {
                        apps.Add(junk);
                        files.AddRange(junk.CacheList);
                        files.AddRange(junk.CookieList);
                        files.AddRange(junk.TempList);
                    }
                }
            }
            else if (type == RubbishFileType.UninstallingApp)
            {
                List<AppRecord> records = folder.Load().Apps;
                string root = folder.FullPath(DeviceFolder.ApplicationsDir);
                string[] dirs = Directory.Exists(root) ? Directory.GetDirectories(root) : new string[0];
                Array.Sort(dirs, StringComparer.Ordinal);
                foreach (string dir in dirs)
                {
                    string bundleId = Path.GetFileName(dir);
                    AppRecord record = records.Find(a => a.BundleId == bundleId);
                    if (record != null && !record.Deleted)
                    {
                        continue;
                    }
                    List<string> left = folder.FilesUnder(folder.RelativePath(dir));
                    DateTime lastUsed = record != null && record.LastUsed.HasValue ? record.LastUsed.Value : Directory.GetLastWriteTime(dir);
                    if ((DateTime.Now - lastUsed).TotalDays < leftDays)
                    {
                        continue;
                    }
                    string name = record != null && record.Name != null ? record.Name : bundleId;
                    left.ForEach(f => files.Add(new IOSRubbishFile(folder, f, type, name, null)));
                }
            }
            else
            {
                foreach (string dir in TypeFolders(type))
                {
                    folder.FilesUnder(dir).ForEach(f => files.Add(new IOSRubbishFile(folder, f, type, null, null)));
                }
            }
            return files;
        }
        #endregion

        #region clean
        /// <summary>
        /// Deletes the files of a type as the folder holds them now (app junk kinds the user ignores
        /// stay; an uninstalled app's folder goes with its files).
        /// </summary>
        public IAsyncTask CleanUp(RubbishFileType rubbishType, CleaningItemChangedHandler cleaningChanged, CleanContentChangedHandler contentChanged, SyncCompletedHandler complete, object userState)
        {
            return IOSScanManager.Run(delegate(AsyncTask task, object state)
            {
                DeviceFolder folder = IOSScanManager.CheckFolder(m_device);
                IOSAppRubbishList apps;
                List<IRubbishFileInfo> files = Collect(folder, rubbishType, 0, out apps);
                files.RemoveAll(f => f.IgnoreType != AppIgnoreType.Normal);
                return Delete(task, folder, files, cleaningChanged, contentChanged);
            }, complete, userState);
        }

        /// <summary>Deletes the given files (items of an earlier scan).</summary>
        public IAsyncTask CleanUpApps(IList<IRubbishFileInfo> appRubbishList, CleaningItemChangedHandler cleaningChanged, CleanContentChangedHandler contentChanged, SyncCompletedHandler complete, object userState)
        {
            List<IRubbishFileInfo> files = new List<IRubbishFileInfo>(appRubbishList);
            return IOSScanManager.Run(delegate(AsyncTask task, object state)
            {
                return Delete(task, IOSScanManager.CheckFolder(m_device), files, cleaningChanged, contentChanged);
            }, complete, userState);
        }

        private bool Delete(AsyncTask task, DeviceFolder folder, List<IRubbishFileInfo> files, CleaningItemChangedHandler cleaningChanged, CleanContentChangedHandler contentChanged)
        {
            HashSet<string> deleted = new HashSet<string>();
            try
            {
                for (int i = 0; i < files.Count; i++)
                {
                    if (task.IsCancelled)
                    {
                        return false;
                    }
                    IRubbishFileInfo file = files[i];
                    DeviceFolder.EraseFile(folder.FullPath(file.FilePath), 0);
                    deleted.Add(file.FilePath);
                    if (file.FileType == RubbishFileType.UninstallingApp)
                    {
                        string appDir = folder.AppFolder(file.FilePath.Substring(DeviceFolder.ApplicationsDir.Length + 1).Split('/')[0]);
                        if (Directory.Exists(appDir) && Directory.GetFiles(appDir, "*", SearchOption.AllDirectories).Length == 0)
                        {
                            Directory.Delete(appDir, true);
                        }
                    }
                    IOSRubbishFile ours = file as IOSRubbishFile;
                    Report(ours ?? new IOSRubbishFile(folder, folder.FullPath(file.FilePath), file.FileType, null, null), cleaningChanged, contentChanged);
                    task.OnProgress((i + 1) * 100 / files.Count);
                }
                return true;
            }
            finally
            {
                Forget(deleted);
            }
        }

        /// <summary>Takes deleted files out of the scanned lists.</summary>
        private void Forget(HashSet<string> deleted)
        {
            lock (m_lists)
            {
                foreach (IOSRubbishFileList list in m_lists.Values)
                {
                    list.RemoveAll(f => deleted.Contains(f.FilePath));
                }
                foreach (IOSAppRubbish app in m_appJunkList)
                {
                    app.Forget(deleted);
                }
            }
        }
        #endregion

        /// <summary>The files of the type's last scan (an empty list before one).</summary>
        public IRubbishFileList GetRubbishList(RubbishFileType type)
        {
            lock (m_lists)
            {
                IOSRubbishFileList list;
                return m_lists.TryGetValue(type, out list) ? list : new IOSRubbishFileList(null, AppRubbishType.All);
            }
        }

        /// <summary>The apps of the last AppRubbish scan that have junk.</summary>
        public IAppRubbishList AppJunkList
        {
            get
            {
                lock (m_lists)
                {
                    return m_appJunkList;
                }
            }
        }
    }

    public class IOSRubbishFile : IRubbishFileInfo
    {
        private string m_path;
        private long m_size;
        private RubbishFileType m_type;
        private string m_appName;
        private IOSRubbishFileList m_owner;

        public IOSRubbishFile(DeviceFolder folder, string fullPath, RubbishFileType type, string appName, IOSRubbishFileList owner)
        {
            m_path = folder.RelativePath(fullPath);
            FileInfo info = new FileInfo(fullPath);
            m_size = info.Exists ? info.Length : 0;
            m_type = type;
            m_appName = appName;
            m_owner = owner;
        }

        public string FileName { get { return Path.GetFileName(m_path); } }
        /// <summary>The file's size when it was found.</summary>
        public long FileSize { get { return m_size; } }
        /// <summary>The path on the device.</summary>
        public string FilePath { get { return m_path; } }
        public RubbishFileType FileType { get { return m_type; } }
        /// <summary>The name of the app the file belongs to (null for a file of no app).</summary>
        public string AppName { get { return m_appName; } }
        public AppIgnoreType IgnoreType { get { return m_owner == null ? AppIgnoreType.Normal : m_owner.IgnoreType; } }
        public Bitmap AppIcon { get { return null; } }
    }

    public class IOSRubbishFileList : List<IRubbishFileInfo>, IRubbishFileList
    {
        private IOSAppRubbish m_app;
        private AppRubbishType m_kind;

        /// <summary>app is the app whose junk of that kind the list holds (null for a file type's list).</summary>
        public IOSRubbishFileList(IOSAppRubbish app, AppRubbishType kind)
        {
            m_app = app;
            m_kind = kind;
        }

        public long TotalFileSize
        {
            get
            {
                long total = 0;
                ForEach(f => total += f.FileSize);
                return total;
            }
        }

        public int TotalCounts { get { return Count; } }

        public IRubbishFileInfo Find(string filePath)
        {
            return base.Find(f => f.FilePath == filePath);
        }

        public AppIgnoreType IgnoreType
        {
            get { return m_app != null && m_app.IsIgnored(m_kind) ? AppIgnoreType.Ignore : AppIgnoreType.Normal; }
        }
    }

    /// <summary>An installed app with its junk: the files under its Library/Caches, Library/Cookies and tmp.</summary>
    public class IOSAppRubbish : IOSAppItem, IAppRubbish
    {
        private HashSet<string> m_ignored;
        private IOSRubbishFileList m_cacheList;
        private IOSRubbishFileList m_cookieList;
        private IOSRubbishFileList m_tempList;

        public IOSAppRubbish(AppRecord record, DeviceFolder folder, HashSet<string> ignored) : base(record, folder)
        {
            m_ignored = ignored;
            m_cacheList = Junk(folder, DeviceFolder.AppCachesDir, AppRubbishType.Cache);
            m_cookieList = Junk(folder, DeviceFolder.AppCookiesDir, AppRubbishType.Cookie);
            m_tempList = Junk(folder, DeviceFolder.AppTmpDir, AppRubbishType.Tmp);
        }

        private IOSRubbishFileList Junk(DeviceFolder folder, string dir, AppRubbishType kind)
        {
            IOSRubbishFileList list = new IOSRubbishFileList(this, kind);
            folder.FilesUnder(Path + "/" + dir).ForEach(f => list.Add(new IOSRubbishFile(folder, f, RubbishFileType.AppRubbish, DisplayName, list)));
            return list;
        }

        public IRubbishFileList CacheList { get { return m_cacheList; } }
        public IRubbishFileList CookieList { get { return m_cookieList; } }
        public IRubbishFileList TempList { get { return m_tempList; } }

        /// <summary>The size of the lists not ignored.</summary>
        public long TotalSize
        {
            get
            {
                long total = 0;
                Array.ForEach(new IOSRubbishFileList[] { m_cacheList, m_cookieList, m_tempList }, l => total += l.IgnoreType == AppIgnoreType.Normal ? l.TotalFileSize : 0);
                return total;
            }
        }

        /// <summary>The files of the lists not ignored.</summary>
        public int TotalCount
        {
            get
            {
                int total = 0;
                Array.ForEach(new IOSRubbishFileList[] { m_cacheList, m_cookieList, m_tempList }, l => total += l.IgnoreType == AppIgnoreType.Normal ? l.Count : 0);
                return total;
            }
        }

        public bool IsIgnored(AppRubbishType kind)
        {
            lock (m_ignored)
            {
                return m_ignored.Contains(Indentifier + "/" + kind);
            }
        }

        /// <summary>Keeps a kind of junk (All: every kind) out of clean-ups, also after a new scan.</summary>
        public bool Ignore(AppRubbishType type)
        {
            lock (m_ignored)
            {
                foreach (AppRubbishType kind in Kinds(type))
                {
                    m_ignored.Add(Indentifier + "/" + kind);
                }
            }
            return true;
        }

        public bool CancelIgnore(AppRubbishType type)
        {
            lock (m_ignored)
            {
                foreach (AppRubbishType kind in Kinds(type))
                {
                    m_ignored.Remove(Indentifier + "/" + kind);
                }
            }
            return true;
        }

        private static AppRubbishType[] Kinds(AppRubbishType type)
        {
            return type == AppRubbishType.All ? new AppRubbishType[] { AppRubbishType.Cache, AppRubbishType.Cookie, AppRubbishType.Tmp } : new AppRubbishType[] { type };
        }

        internal void Forget(HashSet<string> deleted)
        {
            m_cacheList.RemoveAll(f => deleted.Contains(f.FilePath));
            m_cookieList.RemoveAll(f => deleted.Contains(f.FilePath));
            m_tempList.RemoveAll(f => deleted.Contains(f.FilePath));
        }
    }

    public class IOSAppRubbishList : List<IAppRubbish>, IAppRubbishList
    {
        public IAppRubbish Find(string indentifier)
        {
            return base.Find(a => a.Indentifier == indentifier);
        }

        public long TotalSize
        {
            get
            {
                long total = 0;
                ForEach(a => total += a.TotalSize);
                return total;
            }
        }

        public long TotalCount
        {
            get
            {
                long total = 0;
                ForEach(a => total += a.TotalCount);
                return total;
            }
        }
    }
}
