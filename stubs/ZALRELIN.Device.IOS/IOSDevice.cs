// Stand-in for the iOS device library's IMobileDevice implementation: the simulated iPhone (a device
// folder, see DeviceFolder.cs) with its storage figures and its six managers.
using System;
using System.Drawing;

namespace ZALRELIN.Device.IOS
{
    public class IOSDevice : IMobileDevice, IDisposable
    {
        private SmartDevice m_device;
        private IOSStorageSpaceInfos m_storageInfos;
        private IOSScanManager m_scanManager;
        private IOSWipeManager m_wipeManager;
        private IOSClearUpManager m_clearUpManager;
        private IOSRubbishCleanManager m_cleanManager;
        private IOSImageCompressManager m_compressManager;
        private IOSAppUninstallManager m_appUninstallManager;

        /// <summary>device may be null; the managers then fail their tasks.</summary>
        public IOSDevice(SmartDevice device)
        {
            m_device = device;
        }

        public SmartDevice Device { get { return m_device; } }

        /// <summary>The device folder (null without a device).</summary>
        public DeviceFolder Folder { get { return m_device == null ? null : m_device.Folder; } }

        /// <summary>Drops the managers; the SmartDevice stays connected (the app keeps using it).</summary>
        public void Dispose()
        {
            m_scanManager = null;
            m_wipeManager = null;
            m_clearUpManager = null;
            m_cleanManager = null;
            m_compressManager = null;
            m_appUninstallManager = null;
        }

        public IStorageSpaceInfos StorageInfos
        {
            get
            {
                if (m_storageInfos == null)
                {
                    m_storageInfos = new IOSStorageSpaceInfos(this);
                }
                return m_storageInfos;
            }
        }

        public IScanManager ScanManager
        {
            get
            {
                if (m_scanManager == null)
                {
                    m_scanManager = new IOSScanManager(this);
                }
                return m_scanManager;
            }
        }

        public IWipeManager WipeManager
        {
            get
            {
                if (m_wipeManager == null)
                {
                    m_wipeManager = new IOSWipeManager(this);
                }
                return m_wipeManager;
            }
        }

        public IClearUpManager ClearUpManager
        {
            get
            {
                if (m_clearUpManager == null)
                {
                    m_clearUpManager = new IOSClearUpManager(this);
                }
                return m_clearUpManager;
            }
        }

        public IRubbishCleanManager CleanManager
        {
            get
            {
                if (m_cleanManager == null)
                {
                    m_cleanManager = new IOSRubbishCleanManager(this);
                }
                return m_cleanManager;
            }
        }

        public IImageCompressManager CompressManager
        {
            get
            {
                if (m_compressManager == null)
                {
                    m_compressManager = new IOSImageCompressManager(this);
                }
                return m_compressManager;
            }
        }

        public IAppUninstallManager AppUninstallManager
        {
            get
            {
                if (m_appUninstallManager == null)
                {
                    m_appUninstallManager = new IOSAppUninstallManager(this);
                }
                return m_appUninstallManager;
            }
        }

        public bool IsOnline { get { return m_device != null && m_device.IsConnected; } }
        public bool Jailbreaked { get { return m_device != null && m_device.Jailbreaked; } }
        public bool OpenFindMyiPhone { get { return m_device != null && m_device.FindMyiPhone; } }

        public bool Connect()
        {
            return m_device != null && m_device.Connect();
        }

        public bool DisConnect()
        {
            return m_device != null && m_device.DisConnect();
        }

        public DeviceConnectPrepareStatus ConnectPrepareCheck() { throw new NotSupportedException(); }
        public IAsyncTask BeginConnect(AsyncCallback callback, object state) { throw new NotSupportedException(); }
        public void EndConnect(IAsyncTask task, bool isCancel) { throw new NotSupportedException(); }
        public void CancelConnect() { throw new NotSupportedException(); }
        public IAsyncTask WaitReady(WaitReadyState expectState, SyncCompletedHandler callback, object state) { throw new NotSupportedException(); }
        public bool Eject() { throw new NotSupportedException(); }
        public bool EnterRestoreMode() { throw new NotSupportedException(); }
        public bool LeaveRestoreMode() { throw new NotSupportedException(); }
        public bool Shutdown() { throw new NotSupportedException(); }
        public bool Reboot() { throw new NotSupportedException(); }
        public Bitmap GetScreenshot() { throw new NotSupportedException(); }
        public bool IsSDCardExists { get { throw new NotSupportedException(); } }
        public bool IsRestoreMode { get { throw new NotSupportedException(); } }
        public DeviceConnectionStatus Status { get { throw new NotSupportedException(); } }
        public DeviceConnectionMode ConnectionMode { get { return DeviceConnectionMode.USB; } }
        public string Address { get { throw new NotSupportedException(); } }
        public int Port { get { throw new NotSupportedException(); } }
        public IDeviceInfo DeviceInfo { get { throw new NotSupportedException(); } }
        public DeviceCapacitabilities Capacitabilities { get { throw new NotSupportedException(); } }

        public event EventHandler BeginConnected;
        public event EventHandler EndConnected;
        public event ConnectionStepChangedEventHandler ConnectStepChanged;
        public event EventHandler Connected;
        public event EventHandler DisConnected;
        public event EventHandler EnteredRestoreMode;
        public event EventHandler LeavedRestoreMode;
    }

    public class IOSStorageSpaceInfo : IStorageSpaceInfo
    {
        private long m_total;
        private long m_used;
        private string m_rootPath;

        public IOSStorageSpaceInfo(long total, long used, string rootPath)
        {
            m_total = total;
            m_used = used;
            m_rootPath = rootPath;
        }

        public long Total { get { return m_total; } }
        public long Used { get { return m_used; } }
        public long Available { get { return Math.Max(0, m_total - m_used); } }
        public string RootPath { get { return m_rootPath; } }
    }

    /// <summary>
    /// The phone's storage: Card (the phone's own storage; Memory is the same figures) has Total
    /// from device.json's totalCapacity and Used = the bytes of the device folder.
    /// </summary>
    public class IOSStorageSpaceInfos : IStorageSpaceInfos
    {
        private IOSDevice m_device;
        private IOSStorageSpaceInfo m_card;
        private SyncState m_syncState = SyncState.None;

        public IOSStorageSpaceInfos(IOSDevice device)
        {
            m_device = device;
        }

        public IStorageSpaceInfo Memory { get { return m_card; } }
        public IStorageSpaceInfo Card { get { return m_card; } }
        public IStorageSpaceInfo ExternalCard { get { return null; } }
        public SyncState SyncState { get { return m_syncState; } }

        public event EventHandler MountedChanged;

        public IAsyncTask Load(SyncCompletedHandler callback, object userState)
        {
            m_syncState = SyncState.Loading;
            AsyncTask task = new AsyncTask(new AsyncTaskWorkCallback(OnLoad), null, callback, userState);
            task.Start();
            return task;
        }

        private bool OnLoad(AsyncTask task, object state)
        {
            DeviceFolder folder = m_device.Folder;
            DeviceData data = folder == null ? null : folder.Load();
            if (data == null)
            {
                m_syncState = SyncState.Error;
                task.ErrorText = "The device is not connected.";
                return false;
            }
            m_card = new IOSStorageSpaceInfo(data.TotalCapacity, folder.UsedBytes(), folder.FolderPath);
            m_syncState = SyncState.Loaded;
            return true;
        }
    }
}
