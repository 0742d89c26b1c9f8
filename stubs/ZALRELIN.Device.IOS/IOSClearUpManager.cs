// Stand-in for the iOS device library's IClearUpManager (privacy clean): lists the existing records
// of the simulated iPhone's folder (see DeviceFolder.cs) per ClearUpType, erases chosen or all of
// them (the records leave device.json, their files are overwritten and deleted), restores the
// device from its backup and copies files into its photo library. Every call runs as one of the
// device library's AsyncTasks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace ZALRELIN.Device.IOS
{
    public class IOSClearUpManager : IClearUpManager
    {
        /// <summary>The photo library folder that SavePhotoLibrary copies into.</summary>
        public const string PhotoLibraryDir = DeviceFolder.PhotosDir + "/100APPLE";

        static readonly ClearUpType[] s_types = new ClearUpType[]
        {
            ClearUpType.BrowserHistory, ClearUpType.Calendar, ClearUpType.CallHistory, ClearUpType.Contact,
            ClearUpType.SMS, ClearUpType.Note, ClearUpType.Photo, ClearUpType.Reminder,
            ClearUpType.BrowserCache, ClearUpType.Cookies, ClearUpType.KeyboardRecords
        };

        private IOSDevice m_device;
        private Dictionary<ClearUpType, IList> m_lists = new Dictionary<ClearUpType, IList>();
        private Dictionary<ClearUpType, SyncState> m_states = new Dictionary<ClearUpType, SyncState>();
        private ClearUpType m_totalType;
        private WipeSomeCategory m_totalCategory;

        public IOSClearUpManager(IOSDevice device)
        {
            m_device = device;
            InitializeAllList();
        }

        /// <summary>Empties every list; each type must then be loaded again.</summary>
        public void InitializeAllList()
        {
            lock (m_lists)
            {
                foreach (ClearUpType type in s_types)
                {
                    m_lists[type] = NewList(type);
                    m_states[type] = SyncState.None;
                }
            }
        }

        public SyncState GetSyncState(ClearUpType type)
        {
            lock (m_lists)
            {
                SyncState state;
                return m_states.TryGetValue(type, out state) ? state : SyncState.None;
            }
        }

        public IList TryGetList(ClearUpType type)
        {
            lock (m_lists)
            {
                return GetSyncState(type) == SyncState.Loaded ? m_lists[type] : null;
            }
        }

        private IList List(ClearUpType type)
        {
            lock (m_lists)
            {
                return m_lists[type];
            }
        }

        private void SetList(ClearUpType type, IList list, SyncState state)
        {
            lock (m_lists)
            {
                if (list != null)
                {
                    m_lists[type] = list;
                }
                m_states[type] = state;
            }
        }

        /// <summary>The single types whose bits are set in type.</summary>
        private static List<ClearUpType> TypesOf(ClearUpType type)
        {
            return new List<ClearUpType>(Array.FindAll(s_types, t => (type & t) != 0));
        }

        #region load
        /// <summary>Reads the existing (not deleted) records of each type in type into its list.</summary>
        public IAsyncTask Load(ClearUpType type, SyncCompletedHandler callback, object userState)
        {
            List<ClearUpType> types = TypesOf(type);
            return IOSScanManager.Run(delegate(AsyncTask task, object state)
            {
                types.ForEach(t => SetList(t, null, SyncState.Loading));
                try
                {
                    DeviceFolder folder = IOSScanManager.CheckFolder(m_device);
                    DeviceData data = folder.Load();
                    task.StepCount = types.Count;
                    foreach (ClearUpType t in types)
                    {
                        if (task.IsCancelled)
                        {
                            return false;
                        }
                        SetList(t, BuildList(t, folder, data), SyncState.Loaded);
                        task.IncStep();
                    }
                }
                finally
                {
                    foreach (ClearUpType t in types)
                    {
                        if (GetSyncState(t) == SyncState.Loading)
                        {
                            SetList(t, null, task.IsCancelled ? SyncState.None : SyncState.Error);
                        }
                    }
                }
                return true;
            }, callback, userState);
        }

        private static IList NewList(ClearUpType type)
        {
            switch (type)
            {
                case ClearUpType.BrowserHistory:
                    return new IOSBrowserHistoryList();
                case ClearUpType.Calendar:
                    return new IOSCalendarList();
                case ClearUpType.CallHistory:
                    return new IOSCallHistoryList();
                case ClearUpType.Contact:
                    return new IOSContactList();
                case ClearUpType.SMS:
                    return new IOSSmsThreadList();
                case ClearUpType.Note:
                    return new IOSNoteList();
                case ClearUpType.Photo:
                    return new IOSPhotoList();
                case ClearUpType.Reminder:
                    return new IOSReminderList();
                case ClearUpType.BrowserCache:
                    return new IOSBrowserCacheList();
                case ClearUpType.Cookies:
                    return new IOSBrowserCookieList();
                default:
                    return new IOSKeyboardRecordList();
            }
        }

        /// <summary>The existing records of one type as data items (photos: the files under Media/DCIM).</summary>
        private static IList BuildList(ClearUpType type, DeviceFolder folder, DeviceData data)
        {
            IList list = NewList(type);
            switch (type)
            {
                case ClearUpType.BrowserHistory:
                    data.SafariHistory.FindAll(r => !r.Deleted).ForEach(r => list.Add(new IOSBrowserHistory(r)));
                    break;
                case ClearUpType.Calendar:
                    data.CalendarEvents.FindAll(r => !r.Deleted).ForEach(r => list.Add(new IOSCalendarEvent(r)));
                    break;
                case ClearUpType.CallHistory:
                    data.CallHistory.FindAll(r => !r.Deleted).ForEach(r => list.Add(new IOSCallHistory(r)));
                    break;
                case ClearUpType.Contact:
                    data.Contacts.FindAll(r => !r.Deleted).ForEach(r => list.Add(new IOSClearUpContact(r)));
                    break;
                case ClearUpType.SMS:
                    foreach (MessageThreadRecord thread in data.Messages.FindAll(r => !r.Deleted))
                    {
                        List<MessageRecord> messages = thread.Messages.FindAll(m => !m.Deleted);
                        if (messages.Count > 0)
                        {
                            list.Add(new IOSThread(thread, messages, folder));
                        }
                    }
                    break;
                case ClearUpType.Note:
                    data.Notes.FindAll(r => !r.Deleted).ForEach(r => list.Add(new IOSNote(r)));
                    break;
                case ClearUpType.Photo:
                    IOSPhoto.PhotosOf(folder).ForEach(p => list.Add(p));
                    break;
                case ClearUpType.Reminder:
                    data.Reminders.FindAll(r => !r.Deleted).ForEach(r => list.Add(new IOSReminder(r)));
                    break;
                case ClearUpType.BrowserCache:
                    data.SafariCache.FindAll(r => !r.Deleted).ForEach(r => list.Add(new IOSBrowserCache(r, folder)));
                    break;
                case ClearUpType.Cookies:
                    data.SafariCookies.FindAll(r => !r.Deleted).ForEach(r => list.Add(new IOSBrowserCookie(r)));
                    break;
                case ClearUpType.KeyboardRecords:
                    data.KeyboardCache.FindAll(r => !r.Deleted).ForEach(r => list.Add(new IOSKeyboardRecord(r, folder)));
                    break;
            }
            return list;
        }
        #endregion

        #region delete
        /// <summary>
        /// Erases the given items of one type: their records leave device.json and their files
        /// (message attachments, Safari cache files, photos) are overwritten and deleted. The list is
        /// read again afterwards.
        /// </summary>
        public IAsyncTask Delete(ClearUpType type, ICollection deletingList, SyncCompletedHandler callback, object userState)
        {
            List<object> items = new List<object>();
            foreach (object item in deletingList)
            {
                items.Add(item);
            }
            return IOSScanManager.Run(delegate(AsyncTask task, object state)
            {
                return Erase(task, type, items);
            }, callback, userState);
        }

        /// <summary>Erases every record of the types in type (the deleted ones as well) and reads the lists again.</summary>
        public IAsyncTask ClearAll(ClearUpType type, SyncCompletedHandler callback, object userState)
        {
            List<ClearUpType> types = TypesOf(type);
            return IOSScanManager.Run(delegate(AsyncTask task, object state)
            {
                task.StepCount = types.Count;
                foreach (ClearUpType t in types)
                {
                    if (!Erase(task, t, null))
                    {
                        return false;
                    }
                    task.IncStep();
                }
                return true;
            }, callback, userState);
        }

        /// <summary>Erases items (all records of the type when items is null).</summary>
        private bool Erase(AsyncTask task, ClearUpType type, List<object> items)
        {
            DeviceFolder folder = IOSScanManager.CheckFolder(m_device);
            List<string> files = new List<string>();
            if (type == ClearUpType.Photo)
            {
                if (items == null)
                {
                    IOSPhoto.PhotosOf(folder).ForEach(p => files.Add(p.Path));
                }
                else
                {
                    items.ForEach(p => files.Add(((IPhoto)p).Path));
                }
            }
            else
            {
                HashSet<int> ids = null;
                if (items != null)
                {
                    ids = new HashSet<int>();
                    items.ForEach(i => ids.Add(ItemId(i)));
                }
                folder.Update(delegate(DeviceData data)
                {
                    IList records = Records(data, type);
                    for (int i = records.Count - 1; i >= 0; i--)
                    {
                        RecordBase record = (RecordBase)records[i];
                        if (ids == null || ids.Contains(record.Id))
                        {
                            files.AddRange(FilesOf(record));
                            records.RemoveAt(i);
                        }
                    }
                });
            }
            for (int i = 0; i < files.Count; i++)
            {
                if (task.IsCancelled)
                {
                    return false;
                }
                DeviceFolder.EraseFile(folder.FullPath(files[i]), 1);
                task.ReportStepProgress((i + 1) * 100 / files.Count);
            }
            SetList(type, BuildList(type, folder, folder.Load()), SyncState.Loaded);
            return true;
        }

        private static int ItemId(object item)
        {
            IIntIdKeyDataItem intItem = item as IIntIdKeyDataItem;
            if (intItem != null)
            {
                return intItem.Id;
            }
            IThreadItem thread = item as IThreadItem;
            if (thread != null)
            {
                return thread.Id;
            }
            return (int)((IObjectIdKeyDataItem)item).Id;
        }

        /// <summary>The records of device.json that a type lists.</summary>
        private static IList Records(DeviceData data, ClearUpType type)
        {
            switch (type)
            {
                case ClearUpType.BrowserHistory:
                    return data.SafariHistory;
                case ClearUpType.Calendar:
                    return data.CalendarEvents;
                case ClearUpType.CallHistory:
                    return data.CallHistory;
                case ClearUpType.Contact:
                    return data.Contacts;
                case ClearUpType.SMS:
                    return data.Messages;
                case ClearUpType.Note:
                    return data.Notes;
                case ClearUpType.Reminder:
                    return data.Reminders;
                case ClearUpType.BrowserCache:
                    return data.SafariCache;
                case ClearUpType.Cookies:
                    return data.SafariCookies;
                case ClearUpType.KeyboardRecords:
                    return data.KeyboardCache;
                default:
                    throw new NotSupportedException(type.ToString());
            }
        }

        /// <summary>The device paths of the files that belong to a record.</summary>
        private static List<string> FilesOf(RecordBase record)
        {
            List<string> files = new List<string>();
            MessageThreadRecord thread = record as MessageThreadRecord;
            if (thread != null)
            {
                thread.Messages.ForEach(m => m.Attachments.ForEach(a => files.Add(a.File)));
            }
            SafariCacheRecord cache = record as SafariCacheRecord;
            if (cache != null)
            {
                files.Add(cache.File);
            }
            files.RemoveAll(f => string.IsNullOrEmpty(f));
            return files;
        }
        #endregion

        #region restore, photo library
        /// <summary>
        /// Copies the device's backup (SmartDevice.BackupDir under SystemBackupDir) back over its
        /// folder, device.json last; the lists must then be loaded again.
        /// </summary>
        public IAsyncTask Restore(SyncCompletedHandler callback, object userState)
        {
            return IOSScanManager.Run(delegate(AsyncTask task, object state)
            {
                DeviceFolder folder = IOSScanManager.CheckFolder(m_device);
                string backup = m_device.Device.BackupDir;
                if (string.IsNullOrEmpty(backup) || !File.Exists(Path.Combine(backup, DeviceFolder.DeviceFile)))
                {
                    throw new InvalidOperationException("The device has no backup to restore.");
                }
                DeviceFolder source = new DeviceFolder(backup);
                List<string> files = source.FilesUnder(null);
                files.Remove(source.DataFile);
                for (int i = 0; i < files.Count; i++)
                {
                    if (task.IsCancelled)
                    {
                        return false;
                    }
                    string target = folder.FullPath(source.RelativePath(files[i]));
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(files[i], target, true);
                    task.OnProgress((i + 1) * 100 / (files.Count + 1));
                }
                folder.Save(source.Load());
                InitializeAllList();
                return true;
            }, callback, userState);
        }

        /// <summary>Copies the files of pathList (paths on this computer) into the photo library (Media/DCIM/100APPLE).</summary>
        public IAsyncTask SavePhotoLibrary(IList<string> pathList, SyncCompletedHandler callback, object userState)
        {
            List<string> paths = new List<string>(pathList);
            return IOSScanManager.Run(delegate(AsyncTask task, object state)
            {
                DeviceFolder folder = IOSScanManager.CheckFolder(m_device);
                string library = folder.FullPath(PhotoLibraryDir);
                Directory.CreateDirectory(library);
                for (int i = 0; i < paths.Count; i++)
                {
                    if (task.IsCancelled)
                    {
                        return false;
                    }
                    string name = Path.GetFileNameWithoutExtension(paths[i]);
                    string ext = Path.GetExtension(paths[i]);
                    string target = Path.Combine(library, name + ext);
                    for (int n = 1; File.Exists(target); n++)
                    {
                        target = Path.Combine(library, name + "_" + n + ext);
                    }
                    File.Copy(paths[i], target);
                    task.OnProgress((i + 1) * 100 / paths.Count);
                }
                if (GetSyncState(ClearUpType.Photo) == SyncState.Loaded)
                {
                    SetList(ClearUpType.Photo, BuildList(ClearUpType.Photo, folder, null), SyncState.Loaded);
                }
                return true;
            }, callback, userState);
        }
        #endregion

        #region lists
        public IBrowserHistoryList BrowserHistoryList { get { return (IBrowserHistoryList)List(ClearUpType.BrowserHistory); } }
        public ICalendarList CalendarList { get { return (ICalendarList)List(ClearUpType.Calendar); } }
        public ICallHistoryList CallHistoryList { get { return (ICallHistoryList)List(ClearUpType.CallHistory); } }
        public IContactList Contacts { get { return (IContactList)List(ClearUpType.Contact); } }
        public INoteList Notes { get { return (INoteList)List(ClearUpType.Note); } }
        public IPhotoList PhotoList { get { return (IPhotoList)List(ClearUpType.Photo); } }
        public IReminderList ReminderList { get { return (IReminderList)List(ClearUpType.Reminder); } }
        public ISmsThreadList SmsThreads { get { return (ISmsThreadList)List(ClearUpType.SMS); } }
        public IKeyboardRecordList KeyboardRecordList { get { return (IKeyboardRecordList)List(ClearUpType.KeyboardRecords); } }
        public IContactGroupList Groups { get { throw new NotSupportedException(); } }
        public IContactAccountList Accounts { get { throw new NotSupportedException(); } }
        public IContactPropertyLabelList Labels { get { throw new NotSupportedException(); } }

        public long PhotoSize
        {
            get
            {
                long total = 0;
                foreach (IPhoto photo in PhotoList)
                {
                    total += photo.Size;
                }
                return total;
            }
        }

        public ClearUpType ClearUpCompatibilities
        {
            get
            {
                ClearUpType all = ClearUpType.None;
                Array.ForEach(s_types, t => all |= t);
                return all;
            }
        }
        #endregion

        #region report
        /// <summary>The types last reported through ReportWipeType.</summary>
        public ClearUpType TotalType { get { return m_totalType; } }

        /// <summary>The wipe categories last reported through ReportWipeType.</summary>
        public WipeSomeCategory TotalCategory { get { return m_totalCategory; } }

        public void ReportWipeType(ClearUpType totalType, WipeSomeCategory totalCategory)
        {
            m_totalType = totalType;
            m_totalCategory = totalCategory;
            Trace.WriteLine(string.Format("Privacy clean covered {0} ({1})", totalType, totalCategory));
        }
        #endregion
    }

    #region items
    /// <summary>A contact of the clean-up list: the scan's contact with the IContact members the app reads.</summary>
    public class IOSClearUpContact : IOSContact, IContact
    {
        private IOSContactPropertyList m_phones = new IOSContactPropertyList();
        private IOSContactPropertyList m_emails = new IOSContactPropertyList();
        private IOSOrganizationList m_organizations = new IOSOrganizationList();

        public IOSClearUpContact(ContactRecord record) : base(record)
        {
            if (record.Phones != null)
            {
                record.Phones.ForEach(p => m_phones.Add(new IOSContactProperty(m_phones.Count + 1, "mobile", p)));
            }
            if (record.Emails != null)
            {
                record.Emails.ForEach(e => m_emails.Add(new IOSContactProperty(m_emails.Count + 1, "email", e)));
            }
            if (!string.IsNullOrEmpty(record.Company))
            {
                m_organizations.Add(new IOSOrganizationProperty(1, record.Company));
            }
        }

        string IContact.GivenName { get { return Record.FirstName; } set { Record.FirstName = value; } }
        string IContact.MiddleName { get { return Record.MiddleName; } set { Record.MiddleName = value; } }
        string IContact.FamilyName { get { return Record.LastName; } set { Record.LastName = value; } }
        string IContact.FullName { get { return ShowName; } set { throw new NotSupportedException(); } }
        string IContact.FormalName { get { return ShowName; } set { throw new NotSupportedException(); } }
        DateTime IContact.CreateTime { get { return Record.Created ?? DateTime.MinValue; } set { Record.Created = value; } }
        DateTime IContact.ModifiedTime { get { return Record.Modified ?? Record.Created ?? DateTime.MinValue; } set { Record.Modified = value; } }
        string IAccount.AccountName { get { return string.Empty; } set { throw new NotSupportedException(); } }
        AccountKind IAccount.AccountKind { get { return AccountKind.Local; } set { throw new NotSupportedException(); } }
        public IContactNormalPropertyList PhoneNumbers { get { return m_phones; } }
        IContactNormalPropertyList IContact.Emails { get { return m_emails; } }
        public IContactOrganizationPropertyList Organizations { get { return m_organizations; } }

        byte[] IContact.PictureData { get { return null; } set { throw new NotSupportedException(); } }
        string IContact.Picture { get { return null; } set { throw new NotSupportedException(); } }
        string IContact.RingTone { get { return null; } set { throw new NotSupportedException(); } }
        string IContact.Prefix { get { return null; } set { throw new NotSupportedException(); } }
        string IContact.Suffix { get { return null; } set { throw new NotSupportedException(); } }
        string IContact.GivenPronunciation { get { return null; } set { throw new NotSupportedException(); } }
        string IContact.FamilyPronunciation { get { return null; } set { throw new NotSupportedException(); } }
        string IContact.MiddlePronunciation { get { return null; } set { throw new NotSupportedException(); } }
        bool IContact.Favorited { get { return false; } set { throw new NotSupportedException(); } }
        IContactGroupPropertyList IContact.Groups { get { throw new NotSupportedException(); } }
        IContactIMPropertyList IContact.IMAddresses { get { throw new NotSupportedException(); } }
        IContactAddressPropertyList IContact.Addresses { get { throw new NotSupportedException(); } }
        IContactNormalPropertyList IContact.Websites { get { throw new NotSupportedException(); } }
        IContactStringPropertyList IContact.NickNames { get { throw new NotSupportedException(); } }
        IContactStringPropertyList IContact.Notes { get { throw new NotSupportedException(); } }
        IContactDatePropertyList IContact.Dates { get { throw new NotSupportedException(); } }
        IContactNormalPropertyList IContact.Sips { get { throw new NotSupportedException(); } }
    }

    /// <summary>A phone number or e-mail address of a contact.</summary>
    public class IOSContactProperty : IContactNormalProperty
    {
        private int m_id;
        private string m_name;
        private string m_value;

        public IOSContactProperty(int id, string name, string value)
        {
            m_id = id;
            m_name = name;
            m_value = value;
        }

        public int Id { get { return m_id; } }
        public string Name { get { return m_name; } set { m_name = value; } }
        public string Value { get { return m_value; } set { m_value = value; } }
        public int Primary { get { return m_id == 1 ? 1 : 0; } set { throw new NotSupportedException(); } }
    }

    public class IOSContactPropertyList : List<IContactNormalProperty>, IContactNormalPropertyList
    {
        public IContactNormalProperty Find(int id)
        {
            return base.Find(p => p.Id == id);
        }

        public IContactNormalProperty Add(string name, string value) { throw new NotSupportedException(); }
        public IContactNormalProperty Add(int labelId, string value) { throw new NotSupportedException(); }
        public IContactNormalProperty Add(string name) { throw new NotSupportedException(); }
        public IContactNormalProperty Add(int labelId) { throw new NotSupportedException(); }
        public IContactNormalProperty Add() { throw new NotSupportedException(); }
    }

    /// <summary>A contact's company.</summary>
    public class IOSOrganizationProperty : IOrganizationProperty
    {
        private int m_id;
        private string m_company;

        public IOSOrganizationProperty(int id, string company)
        {
            m_id = id;
            m_company = company;
        }

        public int Id { get { return m_id; } }
        public string Name { get { return "work"; } set { throw new NotSupportedException(); } }
        public string Company { get { return m_company; } set { m_company = value; } }
        public string Department { get { return null; } set { throw new NotSupportedException(); } }
        public string Job { get { return null; } set { throw new NotSupportedException(); } }
        public string Title { get { return null; } set { throw new NotSupportedException(); } }
        public string Symbol { get { return null; } set { throw new NotSupportedException(); } }
        public string CompanyPronunciation { get { return null; } set { throw new NotSupportedException(); } }
        public string OfficeLocation { get { return null; } set { throw new NotSupportedException(); } }
    }

    public class IOSOrganizationList : List<IOrganizationProperty>, IContactOrganizationPropertyList
    {
        public IOrganizationProperty Find(int id)
        {
            return base.Find(p => p.Id == id);
        }

        public IOrganizationProperty Add(string name, string company, string title) { throw new NotSupportedException(); }
        public IOrganizationProperty Add(int labelId, string company, string title) { throw new NotSupportedException(); }
        public IOrganizationProperty Add(string name) { throw new NotSupportedException(); }
        public IOrganizationProperty Add(int labelId) { throw new NotSupportedException(); }
        public IOrganizationProperty Add() { throw new NotSupportedException(); }
    }

    /// <summary>A calendar event of the clean-up list (also readable as the scan's IDeletedCalendarReminder).</summary>
    public class IOSCalendarEvent : IOSCalendarReminder, ICalendar
    {
        public IOSCalendarEvent(CalendarEventRecord record) : base(record)
        {
        }

        object IObjectIdKeyDataItem.Id { get { return EventRecord.Id; } }
        string ICalendar.Title { get { return EventRecord.Title; } set { EventRecord.Title = value; } }
        string ICalendar.Note { get { return EventRecord.Note; } set { EventRecord.Note = value; } }
        public DateTime? StartDate { get { return EventRecord.Start; } set { EventRecord.Start = value; } }
        public DateTime? EndDate { get { return EventRecord.End; } set { EventRecord.End = value; } }
        public DateTime? CreateDate { get { return EventRecord.Created; } set { EventRecord.Created = value; } }
        string ICalendar.Location { get { return EventRecord.Location; } set { EventRecord.Location = value; } }
        public string StoreName { get { return EventRecord.Calendar; } set { EventRecord.Calendar = value; } }

        public CalendarType CalendarType
        {
            get { return EventRecord.Calendar == "Birthdays" ? CalendarType.Birthday : CalendarType.Normal; }
            set { throw new NotSupportedException(); }
        }
    }

    /// <summary>A reminder of the clean-up list (also readable as the scan's IDeletedCalendarReminder).</summary>
    public class IOSReminder : IOSCalendarReminder, IReminder
    {
        public IOSReminder(ReminderRecord record) : base(record)
        {
        }

        object IObjectIdKeyDataItem.Id { get { return ReminderRecord.Id; } }
        string IReminder.Title { get { return ReminderRecord.Title; } set { ReminderRecord.Title = value; } }
        string IReminder.Note { get { return ReminderRecord.Note; } set { ReminderRecord.Note = value; } }
        string IReminder.List { get { return ReminderRecord.List; } set { ReminderRecord.List = value; } }
        public string Completed { get { return ReminderRecord.Completed ? "1" : "0"; } set { ReminderRecord.Completed = value == "1"; } }
        public DateTime CreateDate { get { return ReminderRecord.Created ?? DateTime.MinValue; } set { ReminderRecord.Created = value; } }
        public DateTime LastModified { get { return ReminderRecord.Modified ?? CreateDate; } set { ReminderRecord.Modified = value; } }
        public DateTime DueDate { get { return ReminderRecord.Due ?? DateTime.MinValue; } set { ReminderRecord.Due = value; } }
        public DateTime? Date { get { return ReminderRecord.Due; } set { ReminderRecord.Due = value; } }
        public string Priority { get { return ReminderRecord.Priority; } set { ReminderRecord.Priority = value; } }
        public int Tag { get { return 0; } set { throw new NotSupportedException(); } }
        public string StoreName { get { return ReminderRecord.List; } set { ReminderRecord.List = value; } }
    }
    #endregion

    #region lists
    public class IOSBrowserHistoryList : List<IBrowserHistory>, IBrowserHistoryList
    {
        public IBrowserHistory Find(string url) { return base.Find(h => h.Url == url); }
    }

    public class IOSCalendarList : List<ICalendar>, ICalendarList
    {
        public ICalendar Find(object id) { return base.Find(c => object.Equals(c.Id, id)); }
    }

    public class IOSCallHistoryList : List<ICallHistory>, ICallHistoryList
    {
        public ICallHistory Find(object id) { return base.Find(c => object.Equals(c.Id, id)); }
    }

    public class IOSContactList : List<IContact>, IContactList
    {
        public IContact Find(int id) { return base.Find(c => c.Id == id); }

        public IContact FindByNumber(string number)
        {
            return base.Find(delegate(IContact c)
            {
                foreach (IContactNormalProperty p in c.PhoneNumbers)
                {
                    if (p.Value == number)
                    {
                        return true;
                    }
                }
                return false;
            });
        }
    }

    public class IOSSmsThreadList : List<IThreadItem>, ISmsThreadList
    {
        public IThreadItem Find(int threadId) { return base.Find(t => t.Id == threadId); }
    }

    public class IOSNoteList : List<INote>, INoteList
    {
        public INote Find(int noteId) { return base.Find(n => n.Id == noteId); }
    }

    public class IOSReminderList : List<IReminder>, IReminderList
    {
        public IReminder Find(object id, int tag) { return base.Find(r => object.Equals(r.Id, id) && r.Tag == tag); }
    }

    public class IOSBrowserCacheList : List<IBrowserCache>, IBrowserCacheList
    {
        public IBrowserCache FindByName(string name) { return base.Find(c => c.Name == name); }
    }

    public class IOSBrowserCookieList : List<IBrowserCookie>, IBrowserCookieList
    {
        public IBrowserCookie Find(string pageUrl) { return base.Find(c => c.PageUrl == pageUrl); }
    }

    public class IOSKeyboardRecordList : List<IKeyboardRecord>, IKeyboardRecordList
    {
        public IKeyboardRecord Find(object id) { return base.Find(k => object.Equals(k.Id, id)); }
    }
    #endregion
}
