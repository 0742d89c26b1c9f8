/*
 * Declares the contracts for working with a connected mobile device: connecting and tracking
 * connection state, reading device and storage details, and running long operations such as
 * scanning, backup, junk cleanup, image compression, app uninstall and wiping through manager
 * interfaces that IMobileDevice exposes. Long-running calls return an IAsyncTask and report
 * through the delegate types at the end of the file, usually with a completion handler plus a
 * caller-supplied userState object. Data sets share a small sync hierarchy: IMobileReadSync loads
 * and reports SyncState, and IMobileSync and IMobileListSync add Save. The enums supply options
 * and results, and many are bit values meant to be combined with | and tested with &.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Collections;
using System.Drawing;

namespace ZALRELIN.Device
{
    /// <summary>
    /// Central device contract; besides connection control it hands out one manager per operation
    /// family, so callers reach scanning, cleanup or wiping through these properties rather than on
    /// the device itself.
    /// </summary>
    public interface IMobileDevice
    {
        #region Common Operations

        DeviceConnectPrepareStatus ConnectPrepareCheck();

        bool Connect();
        /// <summary>
        /// Asynchronous counterpart to Connect; the IAsyncTask returned here is the one to pass
        /// back to EndConnect, while CancelConnect takes no task.
        /// </summary>
        IAsyncTask BeginConnect(AsyncCallback callback, object state);
        /// <summary>
        /// isCancel lets the caller close the pending connect as cancelled rather than completed,
        /// using the same task handle from BeginConnect.
        /// </summary>
        void EndConnect(IAsyncTask task, bool isCancel);
        void CancelConnect();

        bool DisConnect();

        /// <summary>
        /// The expected state is one of the WaitReadyState values, and completion is reported
        /// through the SyncCompletedHandler with the given state object.
        /// </summary>
        IAsyncTask WaitReady(WaitReadyState expectState, SyncCompletedHandler callback, object state);

        bool Eject();
        bool EnterRestoreMode();
        bool LeaveRestoreMode();
        bool Shutdown();
        bool Reboot();

        Bitmap GetScreenshot();
        #endregion

        #region Properties
        bool IsOnline { get; }
        bool IsSDCardExists { get; }
        bool IsRestoreMode { get; }
        bool Jailbreaked { get; }

        DeviceConnectionStatus Status { get; }

        DeviceConnectionMode ConnectionMode { get; }

        string Address { get; }
        int Port { get; }

        IDeviceInfo DeviceInfo { get; }
        DeviceCapacitabilities Capacitabilities { get; }
        IStorageSpaceInfos StorageInfos { get; }
        #endregion

        #region Events

        event EventHandler BeginConnected;
        event EventHandler EndConnected;
        event ConnectionStepChangedEventHandler ConnectStepChanged;
        event EventHandler Connected;
        event EventHandler DisConnected;

        event EventHandler EnteredRestoreMode;
        event EventHandler LeavedRestoreMode;
        #endregion

        #region Operations
        IWipeManager WipeManager { get; }
        IScanManager ScanManager { get; }

        IClearUpManager ClearUpManager { get; }

        IRubbishCleanManager CleanManager { get; }

        IImageCompressManager CompressManager { get; }

        IAppUninstallManager AppUninstallManager { get; }
        /// <summary>
        /// Read-only flag beside the managers; WipeCategory and WipeSomeCategory both have an
        /// OpenFindMyiPhone bit, and WipeStep has a matching step.
        /// </summary>
        bool OpenFindMyiPhone { get; }

        #endregion

    }

    /// <summary>
    /// Stand-alone single-item save; it does not extend IMobileReadSync, so it has no Load or
    /// SyncState.
    /// </summary>
    public interface IMobileItemSync
    {
        /// <summary>
        /// Save
        /// </summary>
        IAsyncTask Save(SyncItemCompletedHandler callback, object userState);
    }

    /// <summary>
    /// Listing IMobileReadSync again adds nothing, since IMobileSync already extends it; an
    /// implementer must supply both Save overloads, the inherited one with a single completion
    /// handler and this one that also reports each item.
    /// </summary>
    public interface IMobileListSync: IMobileSync, IMobileReadSync
    {
        /// <summary>
        /// Save
        /// </summary>
        IAsyncTask Save(SyncCompletedHandler allCompleted,
            SyncItemCompletedHandler itemCompleted, object userState);
    }

    /// <summary>
    /// Root of the sync hierarchy: Load starts an asynchronous read and SyncState exposes progress
    /// through None, Loading, Loaded, Saving or Error.
    /// </summary>
    public interface IMobileReadSync
    {
        /// <summary>
        /// Load
        /// </summary>
        IAsyncTask Load(SyncCompletedHandler callback, object userState);
        SyncState SyncState { get; }
    }

    /// <summary>
    /// Adds a whole-set Save to the load-only contract it extends.
    /// </summary>
    public interface IMobileSync : IMobileReadSync
    {
        /// <summary>
        /// Save
        /// </summary>
        IAsyncTask Save(SyncCompletedHandler callback, object userState);
    }

    /// <summary>
    /// A typed list that also creates entries, either by free-text name or by a numeric label id.
    /// </summary>
    public interface INamedPropertyList<T> : IContactPropertyList<T>, IList<T> where T : INamedProperty
    {
        T Add(string name);

        /// <summary>
        /// Overload resolution picks this version for an int argument and the string version for a
        /// string, so a label id passed as text creates a named entry instead.
        /// </summary>
        T Add(int labelId);
    }

    [Flags]
    public enum MobileSyncMethods
    {
        /// <summary>
        /// All is declared before the values it combines, which C# enums allow; it equals 0x3, so a
        /// check with &amp; against All matches either method.
        /// </summary>
        All = Full | Smart,
        Full = 0x00000001,
        Smart = 0x00000002,
    }

    public interface INamedProperty : IContactProperty, IIntIdKeyDataItem
    {
        string Name { get; set; }
    }

    public interface INote : IIntIdKeyDataItem
    {
        DateTime CreateTime { get; }
        DateTime ModifiedTime { get; }
        string Author { get; }
        string Summary { get; }
        string Title { get; }
        string Content { get; }
    }

    public delegate void ScanContentChangedHandler(object sender, ScanContentChangedEventArgs args);

    public interface INoteList : System.Collections.Generic.IList<INote> 
    {
        INote Find(int noteId);
    }

    public interface IObjectIdKeyDataItem
    {
        object Id { get; }
    }

    /// <summary>
    /// Repeating IContactProperty is redundant because INamedProperty already extends it; the
    /// members add organization fields on top of the inherited Name.
    /// </summary>
    public interface IOrganizationProperty : INamedProperty, IContactProperty
    {

        string Company { get; set; }
        string Department { get; set; }
        string Job { get; set; }
        string Title { get; set; }
        string Symbol { get; set; }

        string CompanyPronunciation { get; set; }
        string OfficeLocation { get; set; }

    }

    public interface IPhoneAddress
    {
        string Address { get; }
        string Name { get; }
    }

    /// <summary>
    /// Values are multiples of 90 rather than 0 to 3, and declaration order differs from numeric
    /// order: Down is 180, between Left at 90 and Right at 270.
    /// </summary>
    public enum PhotoOrientation
    {
        Up = 0,
        Left = 90,
        Right = 270,
        Down = 180
    }
    public enum PhotoType
    {
        Photo = 0,
        Video = 1
    }
    public interface IPhotoList : System.Collections.Generic.IList<IPhoto>
    {
        IPhoto Find(object id);
    }

    public interface IReminderList : System.Collections.Generic.IList<IReminder> 
    {
        IReminder Find(object id, int tag);
    }
    /// <summary>
    /// Each scan and cleanup call takes the same callback set: a handler for the item being
    /// processed, one for content changes, a completion handler and a userState object.
    /// </summary>
    public interface IRubbishCleanManager
    {
        IAsyncTask ScanRubbish(RubbishFileType rubbishType, CleaningItemChangedHandler cleaningChanged, CleanContentChangedHandler contentChanged,
            SyncCompletedHandler complete, object userState);

        /// <summary>
        /// leftDays is passed through as an int; its effect is defined by the implementation.
        /// </summary>
        IAsyncTask ScanUninstallingApps(int leftDays, CleaningItemChangedHandler cleaningChanged, CleanContentChangedHandler contentChanged, 
            SyncCompletedHandler complete, object userState);

        IAsyncTask CleanUp(RubbishFileType rubbishType, CleaningItemChangedHandler cleaningChanged, CleanContentChangedHandler contentChanged,
            SyncCompletedHandler complete, object userState);
        /// <summary>
        /// Unlike CleanUp, which selects by RubbishFileType, this takes an explicit list of entries
        /// to clean.
        /// </summary>
        IAsyncTask CleanUpApps(IList<IRubbishFileInfo> appRubbishList, CleaningItemChangedHandler cleaningChanged, CleanContentChangedHandler contentChanged,
            SyncCompletedHandler complete, object userState);

        /// <summary>
        /// Returns the list for one RubbishFileType, so lists for different types are fetched
        /// separately.
        /// </summary>
        IRubbishFileList GetRubbishList(RubbishFileType type);
        IAppRubbishList AppJunkList { get; }
    }

    public delegate void ScanImagerChangedHandler(long size ,IPhoto photo, int osVersionMajor);
    public delegate void SingleCompletedHandler(long size, IPhoto photo);
    public delegate void ScaningImageHandler(IPhoto photo);

    public delegate void UninstallAppItemCompletedHandler(object sender, UninstallAppItemCompleteEventargs args);
    /// <summary>
    /// TotalCounts and TotalFileSize are separate properties from the inherited IList Count, so
    /// this contract does not tie them to the entries held in the list.
    /// </summary>
    public interface IRubbishFileList : System.Collections.Generic.IList<IRubbishFileInfo>
    {
        /// <summary>
        /// total size
        /// </summary>
        long TotalFileSize { get; }

        /// <summary>
        /// total counts
        /// </summary>
        int TotalCounts { get; }

        IRubbishFileInfo Find(string filePath);

        AppIgnoreType IgnoreType { get; }
    }
    public interface IRubbishFileInfo
    {
        string FileName { get; }
        long FileSize { get; }
        string FilePath { get; }
        RubbishFileType FileType { get; }
        AppIgnoreType IgnoreType { get; }
        Bitmap AppIcon { get; }
    }

    public enum RubbishFileType
    {
        None,
        LogFile,
        PhotoVideoCache,
        iTunesRadio,
        iTunesMediaSync,
        iTunesPhotoSync,
        AppRubbish,
        DownloadCache,
        UninstallingApp,
    }

    public interface IScanManager
    {
        /// <summary>
        /// Takes four progress handlers in addition to the completion handler, covering path
        /// changes, per-type completion and overall finish.
        /// </summary>
        IAsyncTask BackupData(BackupFunctionKind functionKind, bool isTrialVersion, BackupPathChangedHandler pathChanged, BackupDataTypeFinishedHandler typeFinished, SyncCompletedHandler callback, BackupFinishedHandler backupFinish, object userState);

        /// <summary>
        /// Multi-type overload: it adds a handler for the change from one RecoverDataType to the
        /// next, which the single-type overload below does not need.
        /// </summary>
        IAsyncTask ScanPrivacyData(IList<RecoverDataType> scanDataTypes, ScanPrivacyTypeChangedHandler ScanTypeChanged,
            ScanContentChangedHandler ScanContentChanged, SyncCompletedHandler callback, object userState);
        IAsyncTask ScanPrivacyData(RecoverDataType scanDataType, ScanContentChangedHandler ScanContentChanged,
            SyncCompletedHandler callback, object userState);

        IAsyncTask ScanAppsData(SyncCompletedHandler callback, object userState);

        string DeviceBackupPath { get; }

        IAsyncTask GetApps(bool needAppIcon, SyncCompletedHandler callback);
        /// <summary>
        /// Parameter order differs from the other calls here: the callback comes first and there is
        /// no userState argument.
        /// </summary>
        IAsyncTask GetAppIcon(SyncCompletedHandler callback, bool isAllIcon, int needIconAppCount);

        System.Collections.Generic.List<IAppItem> UserApps { get; }

        int InvalidAppsCount { get; }

        /// <summary>
        /// Typed as RecoverDataType, a [Flags] enum, so one value can report several supported data
        /// types at once.
        /// </summary>
        RecoverDataType ScanCompatibilities { get; }

        long BackupAppSize { get; }
        long BackupAttachSize { get; }
        long BackupTotalSize { get; }
    }
    public interface ISmsItem
    {
        int ThreadId { get; }
        int Id { get; }
        int HandleId { get; }
        IPhoneAddress IAddress { get; }
        string Subject { get; }
        string Text { get; }
        DateTime Createtime { get; }
        bool SendedByMe { get; }
        bool SendSuccess { get; }

        MessageType Type { get; }
        bool HasAttachments { get; }

        System.Collections.Generic.List<IAttachment> Attchments { get; }
    }

    public enum MessageType
    {
        Sms = 0,
        iMessage = 1
    }

    public interface ISmsThreadList : System.Collections.Generic.IList<IThreadItem> 
    {
        IThreadItem Find(int threadId);
    }

    public interface IStatItem
    {
        int Count { get; }
        long Size { get; }
    }

    public interface IStorageSpaceInfo
    {
        long Total { get; }
        long Available { get; }
        long Used { get; }
        string RootPath { get; }
    }

    /// <summary>
    /// Load-only view of storage with three areas and a MountedChanged event; it has no Save
    /// because it extends IMobileReadSync directly.
    /// </summary>
    public interface IStorageSpaceInfos : IMobileReadSync
    {
        IStorageSpaceInfo Memory { get; }
        IStorageSpaceInfo Card { get; }        
        IStorageSpaceInfo ExternalCard { get; }
        event EventHandler MountedChanged;
    }

    public enum StorageCardState
    {
        Mounted = 0,
        Unmounted = 1,
        Shared = 2,
        Removed = 3
    }
    public interface ITaskProgresser
    {
        void OnProgress(int percent);
        int ProgressPercentage { get; }
    }

    public interface IThreadItem
    {
        int Id { get; }
        DateTime LastSmsTime { get; }
        string Threadname { get; }
        MessageType Type
        {
            get;
        }
        List<IPhoneAddress> Addresses { get; }

        List<ISmsItem> SmsItems { get; }
    }

    public interface IWipeManager
    {
        /// <summary>
        /// FullWipe chooses content with WipeCategory and PartWipe with the finer WipeSomeCategory;
        /// both put the completion callback before the step handler, and PartWipe adds isNoData
        /// after the state object.
        /// </summary>
        IAsyncTask FullWipe(WipeLevel level, WipeCategory category, SyncCompletedHandler callback, WipeStepChangedEventHandler stepChanged, object state);
        IAsyncTask PartWipe(WipeLevel level,WipeSomeCategory somecategory, SyncCompletedHandler callback, WipeStepChangedEventHandler stepChanged, object state, bool isNoData);
        bool DeEncryBackup(string backupPassword);
        void ReportWipeType(WipeSomeCategory totalCategory);
    }

    public interface IMultiAsyncTask
    {
        IAsyncTask[] Tasks { get; }
    }

    public enum OperationType
    {
        None,
        Backup,
        Restore,
        AddPassword,
        ChangePassword,
        CleanPassword
    }

    /// <summary>
    /// Not marked [Flags], yet All is Preset | User, which is 3.
    /// </summary>
    public enum PropertyLabelKind : int
    {
        None = 0,
        Preset = 0x00000001,
        User = 0x00000002,
        All = Preset | User
    }

    /// <summary>
    /// 0x10 has no name, and All sets the low twelve bits (0xFFF), which covers every named flag,
    /// the highest being Dates at 0x400.
    /// </summary>
    [System.Flags]
    public enum PropertyLabelType : int
    {
        None = 0x00000000,
        Custom = 0x00000001,
        Number = 0x00000002,
        Email = 0x00000004,
        Im = 0x00000008,
        Address = 0x00000020,
        Organization = 0x00000040,
        SipAddress = 0x00000080,
        WebSites = 0x00000100,
        IMProviders = 0x000000200,
        Dates = 0x000000400,
        All = 0x00000FFF,
    }

    /// <summary>
    /// There is no zero member, so default(WaitReadyState) is 0 and matches neither name.
    /// </summary>
    public enum WaitReadyState
    {
        Exists = 1,
        Online = 2
    }

    public enum WipeLevel : int
    {
        High = 0,
        Medium = 1,
        Lower = 2
    }

    /// <summary>
    /// Every member except None is a single bit, so categories can be combined, for example App |
    /// Photo gives 0x000A, though the enum lacks [Flags].
    /// </summary>
    public enum WipeCategory : int
    {
        None,
        BackupEncry = 0x0001,
        App = 0x0002, 
        Media = 0x0004,
        Photo = 0x0008,
        Setting = 0x0010,
        WipeData = 0x0020,
        OpenFindMyiPhone = 0x0040
    }

    /// <summary>
    /// Sixteen single-bit categories from 0x0001 to 0x8000 fit in the low 16 bits of the int;
    /// ReportWipeType takes a value of this type named totalCategory.
    /// </summary>
    public enum WipeSomeCategory : int
    {
        None,
        BackupEncry = 0x0001,
        Contacts = 0x0002,
        Messages = 0x0004,
        CallHistory = 0x0008,
        CalendarAndReminder = 0x0010,
        Notes = 0x0020,
        VoiceMemo = 0x0040,
        SafariBookmark = 0x0080,
        Photo = 0x0100,

        App = 0x0200,
        RestoreiDevice = 0x0400,
        WipeData = 0x0800,
        ImportPhotoLibrary = 0x1000,
        iTunesBackup = 0x2000,
        OpenFindMyiPhone = 0x4000,
        RebootEfficient = 0x8000
    }

    /// <summary>
    /// The low four bits name what may be done to an item and the next three name an operation in
    /// progress, so both kinds can be set in one value.
    /// </summary>
    [Flags]
    public enum MediaAttributes : int
    {
        None = 0x00,
        CanRemove= 0x0001,
        CanRename = 0x0002,
        CanModify = 0x0004,
        NewAdded = 0x0008,

        IsUploading = 0x0010,
        IsDeleteting = 0x0020,
        IsMovingPlace = 0x0040,
    }

    /// <summary>
    /// Most members are single bits, but Media is Audio | Video, which is 3.
    /// </summary>
    public enum MediaType : int
    {
        Unknown = 0,
        Audio = 0x00000001,
        Video = 0x00000002,
        Image = 0x00000004,
        App = 0x00000008,
        Text = 0x00000010,
        Book = 0x00000020,
        Playlist = 0x00000040,
        Archive = 0x00000080,
        Media = Audio | Video,

        vCard = 0x00000100,
        TextFile = 0x00000200
    }

    [Flags]
    public enum MediaCategoryType
    {
        Unknown = 0x0000,
        Music = 0x00000001,
        Movie = 0x00000002,        
        /// <summary>
        /// Lib and Photo share 0x4, so they are the same value and a test for either also matches
        /// the other.
        /// </summary>
        Lib = 0x00000004,
        Photo = 0x00000004,
        Camera = 0x00000008,
        Stream = 0x00000010,
        Tones = 0x00000020,
        VoiceMemos = 0x00000040,
        Podcast = 0x00000080,
        iTunesU = 0x00000100,
        MusicVideo = 0x00000200,
        TVShow = 0x00000400,
        AudioBook = 0x00000800,
        HomeVideos = 0x00001000,
        Book = 0x00002000,
        Data = 0x00004000,
        Keybag  = 0x00008000,      
        /// <summary>
        /// Media works out to 0x1F83: Music 0x1, Movie 0x2, Podcast 0x80, iTunesU 0x100, MusicVideo
        /// 0x200, TVShow 0x400, AudioBook 0x800 and HomeVideos 0x1000. It leaves out Photo, Camera,
        /// Stream, Tones, VoiceMemos, Book, Data and Keybag, and All has the same value.
        /// </summary>
        Media = Music | Movie | Podcast | iTunesU | TVShow | MusicVideo | AudioBook | HomeVideos,
        All = Media 
    }
    /// <summary>
    /// Eighteen named values, SE_NONE plus single bits up to 0x20000, so a set of data types fits
    /// in one int.
    /// </summary>
    [Flags]
    public enum RecoverDataType
    {
        SE_NONE = 0x0000,
        SE_Contact = 0x00000001,
        SE_Message = 0x00000002,
        SE_CallHistory = 0x00000004,
        SE_CalendarReminder = 0x00000008,
        SE_Notes = 0x00000010,
        SE_SafariBookmark = 0x00000020,
        SE_VoiceEmail = 0x00000040,
        SE_WhatsappMessage = 0x00000080,
        SE_VoiceMemo = 0x00000100,
        SE_PhotoStream = 0x00000200,
        SE_CameraRoll = 0x00000400,
        SE_MsgAttachment = 0x00000800,
        SE_WhatsappAttachment = 0x00001000,
        SE_Photos = 0x00002000,

        SE_Music = 0x00004000,

        SE_SafariCookie = 0x00008000,
        SE_Keyboard = 0x00010000,

        SE_SafariHistory = 0x00020000
    }

    /// <summary>
    /// None is 0, so a newly created or default value reads as None.
    /// </summary>
    public enum SyncState
    {
        None,
        Loading,
        Loaded,
        Saving,
        Error,
    }

    public enum SyncItemAction
    {
        None,
        Add,
        Delete,
        Change,
    }

    /// <summary>
    /// Unknown is 0, so a result that has never been assigned reads as Unknown, not Success.
    /// </summary>
    public enum SyncResult : int
    {
        Unknown,
        Success,
        Failed,
        Timeout,
        Cancelled,
    }

    /// <summary>
    /// Declared in sequence without explicit values, so inserting a member renumbers all the
    /// members after it.
    /// </summary>
    public enum WipeStep
    {
        None,
        Backup,
        OpenFindMyiPhone,

        Media,
        Photo,
        App,
        Setting,

        Contacts,
        Messages,
        CallHistory,
        CalendarAndReminder,
        Notes,
        VoiceMemo,
        SafariBookmark,
        EraserPhoto,
        EraseriTunesBackup,
        Reboot,
        WipeData,

        BackupiDevice,
        RestoreiDevice,
        ImportPhotoLibrary,
        RebootEfficient
    }

    /// <summary>
    /// Completion and progress delegates used by the async calls above follow the usual (sender,
    /// args) event pattern.
    /// </summary>
    public delegate void SyncCompletedHandler(object sender, SyncCompletedEventArgs e);

    public delegate void SyncItemCompletedHandler(object sender, SyncItemCompletedEventArgs e);

    public delegate void SyncPageReadHandler(object sender, SyncPageReadEventArgs e);

    public delegate void WipeStepChangedEventHandler(object sender, WipeStepChangedEventArgs e);

    public delegate void ScanPrivacyTypeChangedHandler(object sender, ScanPrivacyTypeChangedEventArgs e);
}
