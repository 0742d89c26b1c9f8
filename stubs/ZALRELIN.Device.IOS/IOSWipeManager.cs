// Stand-in for the iOS device library's IWipeManager: erases data of the simulated iPhone's folder.
// A file is overwritten as many times as the level asks (High 7, Medium 3, Lower 1) before it is
// deleted; records are removed from device.json. Every wipe runs as one of the device library's
// AsyncTasks, one step (WipeStepChanged) per category.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace ZALRELIN.Device.IOS
{
    public class IOSWipeManager : IWipeManager
    {
        private IOSDevice m_device;
        private WipeSomeCategory m_reportedCategory;

        public IOSWipeManager(IOSDevice device)
        {
            m_device = device;
        }

        /// <summary>The categories last reported through ReportWipeType.</summary>
        public WipeSomeCategory ReportedCategory { get { return m_reportedCategory; } }

        public static int OverwritePasses(WipeLevel level)
        {
            switch (level)
            {
                case WipeLevel.High:
                    return 7;
                case WipeLevel.Medium:
                    return 3;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Runs the steps of the chosen categories in this order: Backup (BackupEncry),
        /// OpenFindMyiPhone, Media, Photo, App, Setting, WipeData.
        /// </summary>
        public IAsyncTask FullWipe(WipeLevel level, WipeCategory category, SyncCompletedHandler callback, WipeStepChangedEventHandler stepChanged, object state)
        {
            List<WipeStep> steps = new List<WipeStep>();
            AddStep(steps, (category & WipeCategory.BackupEncry) != 0, WipeStep.Backup);
            AddStep(steps, (category & WipeCategory.OpenFindMyiPhone) != 0, WipeStep.OpenFindMyiPhone);
            AddStep(steps, (category & WipeCategory.Media) != 0, WipeStep.Media);
            AddStep(steps, (category & WipeCategory.Photo) != 0, WipeStep.Photo);
            AddStep(steps, (category & WipeCategory.App) != 0, WipeStep.App);
            AddStep(steps, (category & WipeCategory.Setting) != 0, WipeStep.Setting);
            AddStep(steps, (category & WipeCategory.WipeData) != 0, WipeStep.WipeData);
            return RunSteps(steps, OverwritePasses(level), false, callback, stepChanged, state);
        }

        /// <summary>
        /// Erases what was deleted on the phone and can still be found (the records marked deleted,
        /// their files, the deleted photos) for the chosen categories, in WipeStep order.
        /// </summary>
        public IAsyncTask PartWipe(WipeLevel level, WipeSomeCategory somecategory, SyncCompletedHandler callback, WipeStepChangedEventHandler stepChanged, object state, bool isNoData)
        {
            List<WipeStep> steps = new List<WipeStep>();
            AddStep(steps, (somecategory & WipeSomeCategory.BackupEncry) != 0, WipeStep.Backup);
            AddStep(steps, (somecategory & WipeSomeCategory.OpenFindMyiPhone) != 0, WipeStep.OpenFindMyiPhone);
            AddStep(steps, (somecategory & WipeSomeCategory.App) != 0, WipeStep.App);
            AddStep(steps, (somecategory & WipeSomeCategory.Contacts) != 0, WipeStep.Contacts);
            AddStep(steps, (somecategory & WipeSomeCategory.Messages) != 0, WipeStep.Messages);
            AddStep(steps, (somecategory & WipeSomeCategory.CallHistory) != 0, WipeStep.CallHistory);
            AddStep(steps, (somecategory & WipeSomeCategory.CalendarAndReminder) != 0, WipeStep.CalendarAndReminder);
            AddStep(steps, (somecategory & WipeSomeCategory.Notes) != 0, WipeStep.Notes);
            AddStep(steps, (somecategory & WipeSomeCategory.VoiceMemo) != 0, WipeStep.VoiceMemo);
            AddStep(steps, (somecategory & WipeSomeCategory.SafariBookmark) != 0, WipeStep.SafariBookmark);
            AddStep(steps, (somecategory & WipeSomeCategory.Photo) != 0, WipeStep.EraserPhoto);
            AddStep(steps, (somecategory & WipeSomeCategory.iTunesBackup) != 0, WipeStep.EraseriTunesBackup);
            AddStep(steps, (somecategory & WipeSomeCategory.WipeData) != 0, WipeStep.WipeData);
            return RunSteps(steps, OverwritePasses(level), true, callback, stepChanged, state);
        }

        private static void AddStep(List<WipeStep> steps, bool chosen, WipeStep step)
        {
            if (chosen)
            {
                steps.Add(step);
            }
        }

        private IAsyncTask RunSteps(List<WipeStep> steps, int passes, bool deletedOnly, SyncCompletedHandler callback, WipeStepChangedEventHandler stepChanged, object state)
        {
            return IOSScanManager.Run(delegate(AsyncTask task, object workState)
            {
                DeviceFolder folder = IOSScanManager.CheckFolder(m_device);
                task.StepCount = steps.Count;
                WipeStep old = WipeStep.None;
                foreach (WipeStep step in steps)
                {
                    if (task.IsCancelled)
                    {
                        return false;
                    }
                    if (stepChanged != null)
                    {
                        stepChanged(this, new WipeStepChangedEventArgs(old, step));
                    }
                    old = step;
                    if (!RunStep(task, folder, step, passes, deletedOnly))
                    {
                        return false;
                    }
                    task.IncStep();
                }
                return !task.IsCancelled;
            }, callback, state);
        }

        private bool RunStep(AsyncTask task, DeviceFolder folder, WipeStep step, int passes, bool deletedOnly)
        {
            switch (step)
            {
                case WipeStep.Backup:
                    if (folder.Load().BackupEncrypted)
                    {
                        throw new InvalidOperationException("The device's backups are encrypted: give the backup password first.");
                    }
                    return true;
                case WipeStep.OpenFindMyiPhone:
                    if (folder.Load().FindMyiPhone)
                    {
                        throw new InvalidOperationException("Find My iPhone is on: turn it off on the device first.");
                    }
                    return true;
                case WipeStep.Media:
                    // Everything under Media except the photos, and the voice memo records.
                    EraseFiles(task, folder, Under(folder, "Media", DeviceFolder.PhotosDir, "Media/PhotoData"), passes);
                    folder.Update(d => d.VoiceMemos.Clear());
                    break;
                case WipeStep.Photo:
                    EraseFiles(task, folder, Under(folder, DeviceFolder.PhotosDir).Concat(Under(folder, "Media/PhotoData")), passes);
                    break;
                case WipeStep.App:
                    {
                        List<AppRecord> apps = folder.Load().Apps.FindAll(a => deletedOnly ? a.Deleted : !a.System);
                        List<string> files = new List<string>();
                        apps.ForEach(a => files.AddRange(Under(folder, DeviceFolder.ApplicationsDir + "/" + a.BundleId)));
                        EraseFiles(task, folder, files, passes);
                        apps.ForEach(a => RemoveFolder(folder.AppFolder(a.BundleId)));
                        folder.Update(d => d.Apps.RemoveAll(a => apps.Exists(x => x.BundleId == a.BundleId)));
                    }
                    break;
                case WipeStep.Setting:
                    // Preferences and what the keyboard learnt.
                    EraseFiles(task, folder, Under(folder, "Library/Preferences"), passes);
                    folder.Update(d => d.KeyboardCache.Clear());
                    break;
                case WipeStep.WipeData:
                    if (deletedOnly)
                    {
                        DeletedData data = new DeletedData(folder.Load(), folder);
                        EraseFiles(task, folder, data.AllFiles(), passes);
                        folder.Update(d => DeletedData.RemoveAll(d));
                    }
                    else
                    {
                        // All personal records and every file left outside Media and Applications.
                        EraseFiles(task, folder, Under(folder, null, "Media", DeviceFolder.ApplicationsDir), passes);
                        folder.Update(d => ClearRecords(d));
                    }
                    break;
                case WipeStep.Contacts:
                    folder.Update(d => d.Contacts.RemoveAll(r => r.Deleted));
                    break;
                case WipeStep.Messages:
                    EraseFiles(task, folder, new DeletedData(folder.Load(), folder).AttachmentFiles, passes);
                    folder.Update(d => DeletedData.RemoveMessages(d));
                    break;
                case WipeStep.CallHistory:
                    folder.Update(d => d.CallHistory.RemoveAll(r => r.Deleted));
                    break;
                case WipeStep.CalendarAndReminder:
                    folder.Update(d => { d.CalendarEvents.RemoveAll(r => r.Deleted); d.Reminders.RemoveAll(r => r.Deleted); });
                    break;
                case WipeStep.Notes:
                    folder.Update(d => d.Notes.RemoveAll(r => r.Deleted));
                    break;
                case WipeStep.VoiceMemo:
                    EraseFiles(task, folder, new DeletedData(folder.Load(), folder).VoiceMemoFiles, passes);
                    folder.Update(d => d.VoiceMemos.RemoveAll(r => r.Deleted));
                    break;
                case WipeStep.SafariBookmark:
                    folder.Update(d => d.SafariBookmarks.RemoveAll(r => r.Deleted));
                    break;
                case WipeStep.EraserPhoto:
                    EraseFiles(task, folder, Under(folder, DeviceFolder.DeletedPhotosDir), passes);
                    break;
                case WipeStep.EraseriTunesBackup:
                    {
                        string backup = m_device.Device.BackupDir;
                        List<string> files = new List<string>();
                        if (backup != null && Directory.Exists(backup))
                        {
                            files.AddRange(Directory.GetFiles(backup, "*", SearchOption.AllDirectories));
                        }
                        EraseFiles(task, folder, files, passes);
                        RemoveFolder(backup);
                    }
                    break;
            }
            return !task.IsCancelled;
        }

        /// <summary>The files under a device folder, leaving out those under the excluded folders.</summary>
        private static List<string> Under(DeviceFolder folder, string relative, params string[] excluded)
        {
            List<string> files = folder.FilesUnder(relative);
            files.Remove(folder.DataFile);
            foreach (string ex in excluded)
            {
                string prefix = folder.FullPath(ex) + Path.DirectorySeparatorChar;
                files.RemoveAll(f => f.StartsWith(prefix, StringComparison.Ordinal));
            }
            return files;
        }

        /// <summary>Erases the files one by one, reporting the step's progress; stops on cancel.</summary>
        private static void EraseFiles(AsyncTask task, DeviceFolder folder, IEnumerable<string> files, int passes)
        {
            List<string> list = new List<string>(files);
            for (int i = 0; i < list.Count; i++)
            {
                if (task.IsCancelled)
                {
                    return;
                }
                DeviceFolder.EraseFile(list[i], passes);
                RemoveEmptyFolders(folder, Path.GetDirectoryName(list[i]));
                task.ReportStepProgress((i + 1) * 100 / list.Count);
            }
        }

        private static void RemoveEmptyFolders(DeviceFolder folder, string dir)
        {
            string root = Path.GetFullPath(folder.FolderPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            while (dir != null && Path.GetFullPath(dir).StartsWith(root, StringComparison.Ordinal)
                && Directory.Exists(dir) && Directory.GetFileSystemEntries(dir).Length == 0)
            {
                Directory.Delete(dir);
                dir = Path.GetDirectoryName(dir);
            }
        }

        private static void RemoveFolder(string dir)
        {
            if (dir != null && Directory.Exists(dir))
            {
                Directory.Delete(dir, true);
            }
        }

        private static void ClearRecords(DeviceData d)
        {
            d.Contacts.Clear();
            d.Messages.Clear();
            d.CallHistory.Clear();
            d.CalendarEvents.Clear();
            d.Reminders.Clear();
            d.Notes.Clear();
            d.SafariBookmarks.Clear();
            d.SafariHistory.Clear();
            d.SafariCookies.Clear();
            d.SafariCache.Clear();
            d.KeyboardCache.Clear();
            d.VoiceMemos.Clear();
        }

        /// <summary>
        /// Turns the backup encryption off when the password matches device.json's backupPassword.
        /// </summary>
        public bool DeEncryBackup(string backupPassword)
        {
            DeviceFolder folder = m_device == null ? null : m_device.Folder;
            if (folder == null || !folder.Exists)
            {
                return false;
            }
            bool matched = false;
            folder.Update(d =>
            {
                if (!d.BackupEncrypted || (d.BackupPassword ?? string.Empty) == (backupPassword ?? string.Empty))
                {
                    matched = true;
                    d.BackupEncrypted = false;
                }
            });
            return matched;
        }

        /// <summary>Keeps the categories a wipe covered (the real library reports them to its maker).</summary>
        public void ReportWipeType(WipeSomeCategory totalCategory)
        {
            m_reportedCategory = totalCategory;
            Trace.WriteLine("wipe type reported: " + totalCategory);
        }
    }

    /// <summary>The deleted records of a device.json and the files they name.</summary>
    class DeletedData
    {
        public List<string> AttachmentFiles = new List<string>();
        public List<string> VoiceMemoFiles = new List<string>();
        public List<string> CacheFiles = new List<string>();
        public List<string> PhotoFiles;

        public DeletedData(DeviceData data, DeviceFolder folder)
        {
            foreach (MessageThreadRecord thread in data.Messages)
            {
                foreach (MessageRecord m in thread.Messages)
                {
                    foreach (AttachmentRecord a in m.Attachments)
                    {
                        if ((thread.Deleted || m.Deleted || a.Deleted) && !string.IsNullOrEmpty(a.File))
                        {
                            AttachmentFiles.Add(folder.FullPath(a.File));
                        }
                    }
                }
            }
            data.VoiceMemos.FindAll(r => r.Deleted && !string.IsNullOrEmpty(r.File)).ForEach(r => VoiceMemoFiles.Add(folder.FullPath(r.File)));
            data.SafariCache.FindAll(r => r.Deleted && !string.IsNullOrEmpty(r.File)).ForEach(r => CacheFiles.Add(folder.FullPath(r.File)));
            PhotoFiles = folder.FilesUnder(DeviceFolder.DeletedPhotosDir);
        }

        public List<string> AllFiles()
        {
            List<string> all = new List<string>(AttachmentFiles);
            all.AddRange(VoiceMemoFiles);
            all.AddRange(CacheFiles);
            all.AddRange(PhotoFiles);
            return all;
        }

        public static void RemoveMessages(DeviceData d)
        {
            d.Messages.RemoveAll(t => t.Deleted);
            foreach (MessageThreadRecord thread in d.Messages)
            {
                thread.Messages.RemoveAll(m => m.Deleted);
                foreach (MessageRecord m in thread.Messages)
                {
                    m.Attachments.RemoveAll(a => a.Deleted);
                }
            }
        }

        public static void RemoveAll(DeviceData d)
        {
            d.Contacts.RemoveAll(r => r.Deleted);
            RemoveMessages(d);
            d.CallHistory.RemoveAll(r => r.Deleted);
            d.CalendarEvents.RemoveAll(r => r.Deleted);
            d.Reminders.RemoveAll(r => r.Deleted);
            d.Notes.RemoveAll(r => r.Deleted);
            d.SafariBookmarks.RemoveAll(r => r.Deleted);
            d.SafariHistory.RemoveAll(r => r.Deleted);
            d.SafariCookies.RemoveAll(r => r.Deleted);
            d.SafariCache.RemoveAll(r => r.Deleted);
            d.KeyboardCache.RemoveAll(r => r.Deleted);
            d.VoiceMemos.RemoveAll(r => r.Deleted);
            d.Apps.RemoveAll(r => r.Deleted);
        }
    }
}
