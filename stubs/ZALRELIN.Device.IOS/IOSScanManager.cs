// Stand-in for the iOS device library's IScanManager: backs the simulated iPhone's folder up into
// SmartDevice.BackupDir and finds the deleted records ("deleted": true in device.json) in that
// backup. Every call runs as one of the device library's AsyncTasks.
using System;
using System.Collections.Generic;
using System.IO;

namespace ZALRELIN.Device.IOS
{
    public class IOSScanManager : IScanManager
    {
        /// <summary>The data types a backup reports, in the order it copies them.</summary>
        static readonly RecoverDataType[] s_backupTypes = new RecoverDataType[]
        {
            RecoverDataType.SE_Contact, RecoverDataType.SE_Message, RecoverDataType.SE_CallHistory,
            RecoverDataType.SE_CalendarReminder, RecoverDataType.SE_Notes, RecoverDataType.SE_SafariBookmark,
            RecoverDataType.SE_SafariHistory, RecoverDataType.SE_SafariCookie, RecoverDataType.SE_Keyboard,
            RecoverDataType.SE_MsgAttachment, RecoverDataType.SE_VoiceMemo, RecoverDataType.SE_Photos
        };

        private IOSDevice m_device;
        private List<IAppItem> m_userApps = new List<IAppItem>();
        private int m_invalidAppsCount;

        public IOSScanManager(IOSDevice device)
        {
            m_device = device;
        }

        internal static DeviceFolder CheckFolder(IOSDevice device)
        {
            DeviceFolder folder = device == null ? null : device.Folder;
            if (folder == null || !folder.Exists)
            {
                throw new InvalidOperationException("The device is not connected.");
            }
            return folder;
        }

        internal static AsyncTask Run(AsyncTaskWorkCallback work, SyncCompletedHandler callback, object userState)
        {
            AsyncTask task = new AsyncTask(work, null, callback, userState);
            task.Start();
            return task;
        }

        #region backup
        /// <summary>
        /// Copies the device folder into SmartDevice.BackupDir (device.json first, then the files
        /// of each data type, then the rest), replacing an earlier backup only when the copy is
        /// complete.
        /// </summary>
        public IAsyncTask BackupData(BackupFunctionKind functionKind, bool isTrialVersion, BackupPathChangedHandler pathChanged, BackupDataTypeFinishedHandler typeFinished, SyncCompletedHandler callback, BackupFinishedHandler backupFinish, object userState)
        {
            return Run(delegate(AsyncTask task, object state)
            {
                bool done = false;
                try
                {
                    done = Backup(task, pathChanged, typeFinished);
                }
                finally
                {
                    if (backupFinish != null)
                    {
                        backupFinish(this, new BackupFinishedEventargs(done));
                    }
                }
                return done;
            }, callback, userState);
        }

        private bool Backup(AsyncTask task, BackupPathChangedHandler pathChanged, BackupDataTypeFinishedHandler typeFinished)
        {
            DeviceFolder folder = CheckFolder(m_device);
            string dest = m_device.Device.BackupDir;
            if (string.IsNullOrEmpty(dest))
            {
                throw new InvalidOperationException("No backup folder is set for the device.");
            }
            if (pathChanged != null)
            {
                pathChanged(this, new BackupPathChangedEventArgs(dest));
            }

            // Each file goes with the first data type whose folder holds it; the others come last.
            List<string> files = folder.FilesUnder(null);
            files.Remove(folder.DataFile);
            Dictionary<RecoverDataType, List<string>> byType = new Dictionary<RecoverDataType, List<string>>();
            foreach (RecoverDataType type in s_backupTypes)
            {
                byType[type] = new List<string>();
                foreach (string dir in TypeFolders(type))
                {
                    string prefix = folder.FullPath(dir) + Path.DirectorySeparatorChar;
                    foreach (string f in files.FindAll(f => f.StartsWith(prefix, StringComparison.Ordinal)))
                    {
                        byType[type].Add(f);
                        files.Remove(f);
                    }
                }
            }

            int total = 1;
            foreach (List<string> list in byType.Values)
            {
                total += list.Count;
            }
            total += files.Count;

            string partial = dest + ".partial";
            if (Directory.Exists(partial))
            {
                Directory.Delete(partial, true);
            }
            Directory.CreateDirectory(partial);
            int copied = 0;
            try
            {
                lock (folder.SyncRoot)
                {
                    File.Copy(folder.DataFile, Path.Combine(partial, DeviceFolder.DeviceFile));
                }
                copied++;
                task.OnProgress(copied * 100 / total);
                foreach (RecoverDataType type in s_backupTypes)
                {
                    foreach (string f in byType[type])
                    {
                        if (!CopyOne(task, folder, f, partial))
                        {
                            return false;
                        }
                        copied++;
                        task.OnProgress(copied * 100 / total);
                    }
                    if (typeFinished != null)
                    {
                        typeFinished(this, new BackupDataTypeFinishedEventargs(type));
                    }
                }
                foreach (string f in files)
                {
                    if (!CopyOne(task, folder, f, partial))
                    {
                        return false;
                    }
                    copied++;
                    task.OnProgress(copied * 100 / total);
                }
                if (Directory.Exists(dest))
                {
                    Directory.Delete(dest, true);
                }
                Directory.Move(partial, dest);
                partial = null;
                return true;
            }
            finally
            {
                if (partial != null && Directory.Exists(partial))
                {
                    Directory.Delete(partial, true);
                }
            }
        }

        private static bool CopyOne(AsyncTask task, DeviceFolder folder, string file, string destRoot)
        {
            if (task.IsCancelled)
            {
                return false;
            }
            if (File.Exists(file))
            {
                string target = Path.Combine(destRoot, Path.GetRelativePath(folder.FolderPath, file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }
            return true;
        }

        /// <summary>The device folders that hold a data type's files (its records are in device.json).</summary>
        private static string[] TypeFolders(RecoverDataType type)
        {
            switch (type)
            {
                case RecoverDataType.SE_MsgAttachment:
                    return new string[] { DeviceFolder.AttachmentsDir };
                case RecoverDataType.SE_VoiceMemo:
                    return new string[] { DeviceFolder.RecordingsDir };
                case RecoverDataType.SE_Photos:
                    return new string[] { DeviceFolder.PhotosDir, DeviceFolder.DeletedPhotosDir };
                case RecoverDataType.SE_SafariCookie:
                    return new string[] { DeviceFolder.SafariCacheDir };
                default:
                    return new string[0];
            }
        }

        /// <summary>This device's backup folder, or an empty string when it has none yet.</summary>
        public string DeviceBackupPath
        {
            get
            {
                string dir = m_device == null || m_device.Device == null ? null : m_device.Device.BackupDir;
                return dir != null && File.Exists(Path.Combine(dir, DeviceFolder.DeviceFile)) ? dir : string.Empty;
            }
        }

        public long BackupTotalSize { get { return BackupBytes(null); } }
        public long BackupAppSize { get { return BackupBytes(DeviceFolder.ApplicationsDir); } }
        public long BackupAttachSize { get { return BackupBytes(DeviceFolder.AttachmentsDir); } }

        private long BackupBytes(string relative)
        {
            string dir = DeviceBackupPath;
            return dir.Length == 0 ? 0 : DeviceFolder.DirectoryBytes(new DeviceFolder(dir).FullPath(relative));
        }
        #endregion

        #region scan
        public RecoverDataType ScanCompatibilities
        {
            get
            {
                RecoverDataType all = RecoverDataType.SE_CameraRoll;
                foreach (RecoverDataType type in s_backupTypes)
                {
                    all |= type;
                }
                return all;
            }
        }

        public IAsyncTask ScanPrivacyData(IList<RecoverDataType> scanDataTypes, ScanPrivacyTypeChangedHandler ScanTypeChanged, ScanContentChangedHandler ScanContentChanged, SyncCompletedHandler callback, object userState)
        {
            List<RecoverDataType> types = new List<RecoverDataType>(scanDataTypes ?? new List<RecoverDataType>());
            return Run(delegate(AsyncTask task, object state)
            {
                return Scan(task, types, ScanTypeChanged, ScanContentChanged);
            }, callback, userState);
        }

        public IAsyncTask ScanPrivacyData(RecoverDataType scanDataType, ScanContentChangedHandler ScanContentChanged, SyncCompletedHandler callback, object userState)
        {
            return Run(delegate(AsyncTask task, object state)
            {
                return Scan(task, new List<RecoverDataType> { scanDataType }, null, ScanContentChanged);
            }, callback, userState);
        }

        /// <summary>
        /// Reads the backup's device.json and reports its deleted records of each type, one
        /// ScanContentChanged per record with the type's running count.
        /// </summary>
        private bool Scan(AsyncTask task, List<RecoverDataType> types, ScanPrivacyTypeChangedHandler typeChanged, ScanContentChangedHandler contentChanged)
        {
            string backup = DeviceBackupPath;
            if (backup.Length == 0)
            {
                throw new InvalidOperationException("The device has no backup to scan: back it up first.");
            }
            DeviceFolder folder = new DeviceFolder(backup);
            DeviceData data = folder.Load();
            task.StepCount = types.Count;
            RecoverDataType old = RecoverDataType.SE_NONE;
            foreach (RecoverDataType type in types)
            {
                if (task.IsCancelled)
                {
                    return false;
                }
                if (typeChanged != null)
                {
                    typeChanged(this, new ScanPrivacyTypeChangedEventArgs(old, type));
                }
                old = type;
                List<object> items = DeletedItems(folder, data, type);
                for (int i = 0; i < items.Count; i++)
                {
                    if (task.IsCancelled)
                    {
                        return false;
                    }
                    if (contentChanged != null)
                    {
                        contentChanged(this, new ScanContentChangedEventArgs(items[i], type, i + 1, SyncResult.Success));
                    }
                    task.ReportStepProgress((i + 1) * 100 / items.Count);
                }
                task.IncStep();
            }
            return !task.IsCancelled;
        }

        /// <summary>The deleted records of one data type, as data items.</summary>
        internal static List<object> DeletedItems(DeviceFolder folder, DeviceData data, RecoverDataType type)
        {
            List<object> items = new List<object>();
            switch (type)
            {
                case RecoverDataType.SE_Contact:
                    data.Contacts.FindAll(r => r.Deleted).ForEach(r => items.Add(new IOSContact(r)));
                    break;
                case RecoverDataType.SE_Message:
                    foreach (MessageThreadRecord thread in data.Messages)
                    {
                        List<MessageRecord> deleted = thread.Deleted ? thread.Messages : thread.Messages.FindAll(m => m.Deleted);
                        if (thread.Deleted || deleted.Count > 0)
                        {
                            items.Add(new IOSThread(thread, deleted, folder));
                        }
                    }
                    break;
                case RecoverDataType.SE_MsgAttachment:
                    foreach (MessageThreadRecord thread in data.Messages)
                    {
                        foreach (MessageRecord m in thread.Messages)
                        {
                            foreach (AttachmentRecord a in m.Attachments)
                            {
                                if (thread.Deleted || m.Deleted || a.Deleted)
                                {
                                    items.Add(new IOSAttachment(a, m.Id, folder));
                                }
                            }
                        }
                    }
                    break;
                case RecoverDataType.SE_CallHistory:
                    data.CallHistory.FindAll(r => r.Deleted).ForEach(r => items.Add(new IOSCallHistory(r)));
                    break;
                case RecoverDataType.SE_CalendarReminder:
                    data.CalendarEvents.FindAll(r => r.Deleted).ForEach(r => items.Add(new IOSCalendarReminder(r)));
                    data.Reminders.FindAll(r => r.Deleted).ForEach(r => items.Add(new IOSCalendarReminder(r)));
                    break;
                case RecoverDataType.SE_Notes:
                    data.Notes.FindAll(r => r.Deleted).ForEach(r => items.Add(new IOSNote(r)));
                    break;
                case RecoverDataType.SE_SafariBookmark:
                    data.SafariBookmarks.FindAll(r => r.Deleted).ForEach(r => items.Add(new IOSBookmark(r)));
                    break;
                case RecoverDataType.SE_SafariHistory:
                    data.SafariHistory.FindAll(r => r.Deleted).ForEach(r => items.Add(new IOSBrowserHistory(r)));
                    break;
                case RecoverDataType.SE_SafariCookie:
                    data.SafariCookies.FindAll(r => r.Deleted).ForEach(r => items.Add(new IOSBrowserCookie(r)));
                    break;
                case RecoverDataType.SE_Keyboard:
                    data.KeyboardCache.FindAll(r => r.Deleted).ForEach(r => items.Add(new IOSKeyboardRecord(r, folder)));
                    break;
                case RecoverDataType.SE_VoiceMemo:
                    data.VoiceMemos.FindAll(r => r.Deleted).ForEach(r => items.Add(new IOSVoiceMemo(r)));
                    break;
                case RecoverDataType.SE_Photos:
                case RecoverDataType.SE_CameraRoll:
                    folder.FilesUnder(DeviceFolder.DeletedPhotosDir).ForEach(f => items.Add(new IOSDeletedPhoto(f)));
                    break;
            }
            return items;
        }
        #endregion

        #region apps
        /// <summary>
        /// Reads the apps of device.json: UserApps are the installed apps that are not system apps;
        /// InvalidAppsCount counts the others (system apps and removed ones). With needAppIcon an
        /// app's ImageData is its folder's Icon.png, if it has one.
        /// </summary>
        public IAsyncTask GetApps(bool needAppIcon, SyncCompletedHandler callback)
        {
            return Run(delegate(AsyncTask task, object state)
            {
                DeviceFolder folder = CheckFolder(m_device);
                List<AppRecord> apps = folder.Load().Apps;
                List<IAppItem> userApps = new List<IAppItem>();
                for (int i = 0; i < apps.Count; i++)
                {
                    if (task.IsCancelled)
                    {
                        return false;
                    }
                    AppRecord app = apps[i];
                    if (!app.System && !app.Deleted)
                    {
                        IOSAppItem item = new IOSAppItem(app, folder);
                        string icon = Path.Combine(folder.AppFolder(app.BundleId), "Icon.png");
                        if (needAppIcon && File.Exists(icon))
                        {
                            item.ImageData = File.ReadAllBytes(icon);
                        }
                        userApps.Add(item);
                    }
                    task.OnProgress((i + 1) * 100 / apps.Count);
                }
                m_userApps = userApps;
                m_invalidAppsCount = apps.Count - userApps.Count;
                return true;
            }, callback, null);
        }

        public List<IAppItem> UserApps { get { return m_userApps; } }

        public int InvalidAppsCount { get { return m_invalidAppsCount; } }

        public IAsyncTask ScanAppsData(SyncCompletedHandler callback, object userState)
        {
            throw new NotSupportedException();
        }

        public IAsyncTask GetAppIcon(SyncCompletedHandler callback, bool isAllIcon, int needIconAppCount)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
