// Stand-in for the data items that the iOS device library hands out (records of the simulated
// iPhone, read from a device folder's device.json; see DeviceFolder.cs). Each item wraps its record
// (Record) and the folder it was read from, so a manager can find the record again by its Id.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace ZALRELIN.Device.IOS
{
    static class ItemFormat
    {
        public static string Text(DateTime? date)
        {
            return date.HasValue ? date.Value.ToString("yyyy-MM-dd HH:mm:ss") : string.Empty;
        }

        public static string Join(List<string> values)
        {
            return values == null ? string.Empty : string.Join(";", values);
        }
    }

    public class IOSContact : IDeletedContact, IIntIdKeyDataItem
    {
        private ContactRecord m_record;

        public IOSContact(ContactRecord record)
        {
            m_record = record;
        }

        public ContactRecord Record { get { return m_record; } }
        public int Id { get { return m_record.Id; } }
        public int PhonesCount { get { return m_record.Phones == null ? 0 : m_record.Phones.Count; } }
        public int EmailsCount { get { return m_record.Emails == null ? 0 : m_record.Emails.Count; } }
        public string FirstName { get { return m_record.FirstName; } }
        public string MiddleName { get { return m_record.MiddleName; } }
        public string LastName { get { return m_record.LastName; } }
        public string Company { get { return m_record.Company; } }
        public string Phones { get { return ItemFormat.Join(m_record.Phones); } }
        public string Emails { get { return ItemFormat.Join(m_record.Emails); } }

        public string ShowName
        {
            get
            {
                string name = string.Join(" ", new string[] { m_record.FirstName, m_record.MiddleName, m_record.LastName }).Trim();
                while (name.Contains("  "))
                {
                    name = name.Replace("  ", " ");
                }
                if (name.Length == 0)
                {
                    name = m_record.Company ?? (PhonesCount > 0 ? m_record.Phones[0] : string.Empty);
                }
                return name;
            }
        }
    }

    public class IOSPhoneAddress : IPhoneAddress
    {
        private string m_address;
        private string m_name;

        public IOSPhoneAddress(string address, string name)
        {
            m_address = address;
            m_name = name;
        }

        public string Address { get { return m_address; } }
        public string Name { get { return m_name; } }
    }

    public class IOSAttachment : IAttachment
    {
        private AttachmentRecord m_record;
        private int m_smsId;
        private DeviceFolder m_folder;

        public IOSAttachment(AttachmentRecord record, int smsId, DeviceFolder folder)
        {
            m_record = record;
            m_smsId = smsId;
            m_folder = folder;
        }

        public AttachmentRecord Record { get { return m_record; } }
        public int Id { get { return m_record.Id; } }
        public int SmsId { get { return m_smsId; } }
        public DateTime CreateTime { get { return m_record.Created ?? DateTime.MinValue; } }
        /// <summary>The path on the device.</summary>
        public string Path { get { return m_record.File; } }
        public string NameInDev { get { return m_record.File == null ? null : System.IO.Path.GetFileName(m_record.File); } }
        /// <summary>The full path of the file in the folder it was read from (device or backup).</summary>
        public string BackupName { get { return m_folder.FullPath(m_record.File); } }
        public long Size { get { return m_folder.FileBytes(m_record.File); } }
    }

    public class IOSSms : ISmsItem
    {
        private MessageRecord m_record;
        private MessageThreadRecord m_thread;
        private List<IAttachment> m_attachments = new List<IAttachment>();

        public IOSSms(MessageThreadRecord thread, MessageRecord record, DeviceFolder folder)
        {
            m_thread = thread;
            m_record = record;
            if (record.Attachments != null)
            {
                foreach (AttachmentRecord a in record.Attachments)
                {
                    m_attachments.Add(new IOSAttachment(a, record.Id, folder));
                }
            }
        }

        public MessageRecord Record { get { return m_record; } }
        public int ThreadId { get { return m_thread.Id; } }
        public int Id { get { return m_record.Id; } }

        /// <summary>The index of the sender's address in the thread's addresses (0 when not listed).</summary>
        public int HandleId
        {
            get
            {
                int index = m_thread.Addresses == null ? -1 : m_thread.Addresses.FindIndex(a => a.Address == m_record.Address);
                return index < 0 ? 0 : index + 1;
            }
        }

        public IPhoneAddress IAddress
        {
            get
            {
                AddressRecord found = m_thread.Addresses == null ? null : m_thread.Addresses.Find(a => a.Address == m_record.Address);
                return new IOSPhoneAddress(m_record.Address, found == null ? null : found.Name);
            }
        }

        public string Subject { get { return m_record.Subject; } }
        public string Text { get { return m_record.Text; } }
        public DateTime Createtime { get { return m_record.Date ?? DateTime.MinValue; } }
        public bool SendedByMe { get { return m_record.FromMe; } }
        public bool SendSuccess { get { return m_record.Sent; } }
        public MessageType Type { get { return m_thread.Type; } }
        public bool HasAttachments { get { return m_attachments.Count > 0; } }
        public List<IAttachment> Attchments { get { return m_attachments; } }
    }

    public class IOSThread : IThreadItem
    {
        private MessageThreadRecord m_record;
        private List<IPhoneAddress> m_addresses = new List<IPhoneAddress>();
        private List<ISmsItem> m_items = new List<ISmsItem>();

        /// <summary>
        /// The thread with the given messages of it (all of them when messages is null).
        /// </summary>
        public IOSThread(MessageThreadRecord record, IEnumerable<MessageRecord> messages, DeviceFolder folder)
        {
            m_record = record;
            if (record.Addresses != null)
            {
                foreach (AddressRecord a in record.Addresses)
                {
                    m_addresses.Add(new IOSPhoneAddress(a.Address, a.Name));
                }
            }
            foreach (MessageRecord m in messages ?? record.Messages ?? new List<MessageRecord>())
            {
                m_items.Add(new IOSSms(record, m, folder));
            }
        }

        public MessageThreadRecord Record { get { return m_record; } }
        public int Id { get { return m_record.Id; } }

        public DateTime LastSmsTime
        {
            get
            {
                DateTime last = DateTime.MinValue;
                foreach (ISmsItem item in m_items)
                {
                    if (item.Createtime > last)
                    {
                        last = item.Createtime;
                    }
                }
                return last;
            }
        }

        public string Threadname
        {
            get
            {
                if (!string.IsNullOrEmpty(m_record.Name))
                {
                    return m_record.Name;
                }
                return m_addresses.Count > 0 ? (m_addresses[0].Name ?? m_addresses[0].Address) : string.Empty;
            }
        }

        public MessageType Type { get { return m_record.Type; } }
        public List<IPhoneAddress> Addresses { get { return m_addresses; } }
        public List<ISmsItem> SmsItems { get { return m_items; } }
    }

    public class IOSCallHistory : ICallHistory
    {
        private CallRecord m_record;

        public IOSCallHistory(CallRecord record)
        {
            m_record = record;
        }

        public CallRecord Record { get { return m_record; } }
        public object Id { get { return m_record.Id; } }
        public string Name { get { return m_record.Name; } set { m_record.Name = value; } }
        public string Company { get { return m_record.Company; } set { m_record.Company = value; } }
        public string Phone { get { return m_record.Phone; } set { m_record.Phone = value; } }
        public DateTime? Date { get { return m_record.Date; } set { m_record.Date = value; } }
        public int Duration { get { return m_record.Duration; } set { m_record.Duration = value; } }
        public CallHistoryType HistoryType { get { return m_record.Type; } set { m_record.Type = value; } }
    }

    /// <summary>A calendar event or a reminder, as a deleted-data scan hands it out.</summary>
    public class IOSCalendarReminder : IDeletedCalendarReminder, IIntIdKeyDataItem
    {
        private CalendarEventRecord m_event;
        private ReminderRecord m_reminder;

        public IOSCalendarReminder(CalendarEventRecord record)
        {
            m_event = record;
        }

        public IOSCalendarReminder(ReminderRecord record)
        {
            m_reminder = record;
        }

        public CalendarEventRecord EventRecord { get { return m_event; } }
        public ReminderRecord ReminderRecord { get { return m_reminder; } }
        public int Id { get { return m_event != null ? m_event.Id : m_reminder.Id; } }
        public bool IsReminder { get { return m_reminder != null; } }
        public string Title { get { return m_event != null ? m_event.Title : m_reminder.Title; } }
        public string StartTime { get { return m_event != null ? ItemFormat.Text(m_event.Start) : ItemFormat.Text(m_reminder.Created); } }
        public string EndTime { get { return m_event != null ? ItemFormat.Text(m_event.End) : ItemFormat.Text(m_reminder.Due); } }
        public string Note { get { return m_event != null ? m_event.Note : m_reminder.Note; } }
        public string List { get { return m_event != null ? m_event.Calendar : m_reminder.List; } }
        public string CreateTime { get { return ItemFormat.Text(m_event != null ? m_event.Created : m_reminder.Created); } }
        public string Location { get { return m_event != null ? m_event.Location : null; } }
        public bool ShowDefaultList { get { return string.IsNullOrEmpty(List); } }
    }

    public class IOSNote : INote
    {
        private NoteRecord m_record;

        public IOSNote(NoteRecord record)
        {
            m_record = record;
        }

        public NoteRecord Record { get { return m_record; } }
        public int Id { get { return m_record.Id; } }
        public DateTime CreateTime { get { return m_record.Created ?? DateTime.MinValue; } }
        public DateTime ModifiedTime { get { return m_record.Modified ?? CreateTime; } }
        public string Author { get { return m_record.Author; } }
        public string Title { get { return m_record.Title; } }
        public string Content { get { return m_record.Content; } }

        public string Summary
        {
            get
            {
                string content = m_record.Content ?? string.Empty;
                return content.Length > 100 ? content.Substring(0, 100) : content;
            }
        }
    }

    public class IOSBookmark : IDeletedSafariBookMark, IIntIdKeyDataItem
    {
        private BookmarkRecord m_record;

        public IOSBookmark(BookmarkRecord record)
        {
            m_record = record;
        }

        public BookmarkRecord Record { get { return m_record; } }
        public int Id { get { return m_record.Id; } }
        public string Name { get { return m_record.Name; } }
        public string Url { get { return m_record.Url; } }
        public string FolderName { get { return m_record.Folder; } }
    }

    public class IOSBrowserHistory : IBrowserHistory, IIntIdKeyDataItem
    {
        private SafariHistoryRecord m_record;

        public IOSBrowserHistory(SafariHistoryRecord record)
        {
            m_record = record;
        }

        public SafariHistoryRecord Record { get { return m_record; } }
        public int Id { get { return m_record.Id; } }
        public string PageName { get { return m_record.Title; } set { m_record.Title = value; } }
        public string Url { get { return m_record.Url; } set { m_record.Url = value; } }
        public DateTime Date { get { return m_record.Date ?? DateTime.MinValue; } set { m_record.Date = value; } }
        public BrowserAppType BrowserType { get { return BrowserAppType.Safari; } set { throw new NotSupportedException(); } }
    }

    public class IOSBrowserCookie : IBrowserCookie, IIntIdKeyDataItem
    {
        private CookieRecord m_record;

        public IOSBrowserCookie(CookieRecord record)
        {
            m_record = record;
        }

        public CookieRecord Record { get { return m_record; } }
        public int Id { get { return m_record.Id; } }
        public string PageUrl { get { return m_record.PageUrl; } set { m_record.PageUrl = value; } }
        public string PageTitle { get { return m_record.PageTitle; } set { m_record.PageTitle = value; } }
    }

    public class IOSBrowserCache : IBrowserCache, IIntIdKeyDataItem
    {
        private SafariCacheRecord m_record;
        private DeviceFolder m_folder;

        public IOSBrowserCache(SafariCacheRecord record, DeviceFolder folder)
        {
            m_record = record;
            m_folder = folder;
        }

        public SafariCacheRecord Record { get { return m_record; } }
        public int Id { get { return m_record.Id; } }
        public string Name { get { return m_record.Name ?? Path.GetFileName(m_record.File); } }
        public long Size { get { return m_folder.FileBytes(m_record.File); } }
        public DateTime CreateTime { get { return m_record.Created ?? DateTime.MinValue; } }
        public string DevPath { get { return m_record.File; } }
    }

    public class IOSKeyboardRecord : IKeyboardRecord
    {
        private KeyboardEntryRecord m_record;
        private DeviceFolder m_folder;

        public IOSKeyboardRecord(KeyboardEntryRecord record, DeviceFolder folder)
        {
            m_record = record;
            m_folder = folder;
        }

        public KeyboardEntryRecord Record { get { return m_record; } }
        public object Id { get { return m_record.Id; } }
        public string Input { get { return m_record.Input; } set { m_record.Input = value; } }
        public string Words { get { return m_record.Words; } set { m_record.Words = value; } }
        public int Times { get { return m_record.Times; } set { m_record.Times = value; } }
        public string DBFileName { get { return m_record.DbFile; } set { m_record.DbFile = value; } }

        public byte[] KeyboardCacheByte
        {
            get
            {
                string file = m_folder.FullPath(m_record.DbFile);
                return !string.IsNullOrEmpty(m_record.DbFile) && File.Exists(file) ? File.ReadAllBytes(file) : null;
            }
            set { throw new NotSupportedException(); }
        }
    }

    /// <summary>A photo file that was deleted on the phone (under Media/PhotoData/Deleted).</summary>
    public class IOSDeletedPhoto : IDeletedPhoto
    {
        private string m_path;

        public IOSDeletedPhoto(string fullPath)
        {
            m_path = fullPath;
        }

        public string Name { get { return System.IO.Path.GetFileName(m_path); } }
        public string Date { get { return ItemFormat.Text(File.GetLastWriteTime(m_path)); } }
        public int Size { get { return (int)new FileInfo(m_path).Length; } }
        /// <summary>The full path of the file in the folder it was read from.</summary>
        public string Path { get { return m_path; } }
    }

    public class IOSVoiceMemo : IDeletedVoiceMemo, IIntIdKeyDataItem
    {
        private VoiceMemoRecord m_record;

        public IOSVoiceMemo(VoiceMemoRecord record)
        {
            m_record = record;
        }

        public VoiceMemoRecord Record { get { return m_record; } }
        public int Id { get { return m_record.Id; } }
        public string Title { get { return m_record.Title; } }
        public DateTime CreateTime { get { return m_record.Created ?? DateTime.MinValue; } }
        public double Duration { get { return m_record.Duration; } }
    }

    public class IOSAppItem : IAppItem
    {
        private AppRecord m_record;
        private DeviceFolder m_folder;
        private byte[] m_imageData;

        public IOSAppItem(AppRecord record, DeviceFolder folder)
        {
            m_record = record;
            m_folder = folder;
        }

        public AppRecord Record { get { return m_record; } }
        public string DisplayName { get { return m_record.Name ?? m_record.BundleId; } }
        public string Indentifier { get { return m_record.BundleId; } }
        /// <summary>The app's folder on the device (Applications/&lt;bundleId&gt;).</summary>
        public string Path { get { return DeviceFolder.ApplicationsDir + "/" + m_record.BundleId; } }
        /// <summary>No Bitmap can be made on Linux.</summary>
        public Bitmap Icon { get { return null; } }
        public DateTime LastUseTime { get { return m_record.LastUsed ?? m_record.InstallDate ?? DateTime.MinValue; } }
        /// <summary>The bundle's size plus the bytes of the app's folder.</summary>
        public long AppSize { get { return m_record.Size + DeviceFolder.DirectoryBytes(m_folder.AppFolder(m_record.BundleId)); } }
        public string Version { get { return m_record.Version; } }
        public string InstallTime { get { return ItemFormat.Text(m_record.InstallDate); } }
        public byte[] ImageData { get { return m_imageData; } set { m_imageData = value; } }
    }
}
