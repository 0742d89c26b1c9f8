// Stand-in for the iOS device library's connected-device class (Apple's MobileDevice connection,
// pairing and AFC file service). The device is a folder under $SAFEERASER_DEVICES (see
// DeviceFolder.cs); every answer is read from its device.json.
using System;
using System.IO;

namespace ZALRELIN.Device.IOS
{
    public enum AFCTYPE
    {
        Root
    }

    public class SmartDevice
    {
        private DeviceFolder m_folder;
        private string m_udid;
        private string m_deviceName;
        private string m_serialNumber;
        private string m_productType;
        private string m_builtVersion;
        private string m_deviceClass;
        private Version m_osVersion;
        private DeviceMode m_mode;
        private string m_systemBackupDir;
        private bool m_connected;

        public SmartDevice(string folderPath)
        {
            m_folder = new DeviceFolder(folderPath);
            LoadInfo();
        }

        public DeviceFolder Folder { get { return m_folder; } }

        /// <summary>The mode read by the last LoadInfo.</summary>
        public DeviceMode Mode { get { return m_mode; } }

        public string UDID { get { return m_udid; } }
        public string UUID { get { return m_udid; } }
        public string DeviceName { get { return m_deviceName; } }
        public string SerialNumber { get { return m_serialNumber; } }
        public string ProductType { get { return m_productType; } }
        public string BuiltVersion { get { return m_builtVersion; } }
        public string DeviceClass { get { return m_deviceClass; } }
        public Version OSVersion { get { return m_osVersion; } }

        /// <summary>The folder under which backups of devices are kept (set by the app).</summary>
        public string SystemBackupDir
        {
            get { return m_systemBackupDir; }
            set { m_systemBackupDir = value; }
        }

        /// <summary>This device's backup folder: SystemBackupDir/&lt;UDID&gt;.</summary>
        public string BackupDir
        {
            get
            {
                if (string.IsNullOrEmpty(m_systemBackupDir))
                {
                    return null;
                }
                return Path.Combine(m_systemBackupDir, m_udid);
            }
        }

        public bool IsConnected { get { return m_connected && m_folder.Exists; } }

        public bool Jailbreaked { get { return Facts().Jailbroken; } }
        public int LockScreen { get { return Facts().LockScreen; } }
        public bool FindMyiPhone { get { return Facts().FindMyiPhone; } }
        public bool IsBackupEncrypt { get { return Facts().BackupEncrypted; } }
        public bool IsRebootNoPasswordProtect { get { return Facts().RebootWithoutPasscode; } }

        /// <summary>device.json as it is now (empty facts when the folder has gone).</summary>
        private DeviceData Facts()
        {
            return m_folder.Load() ?? new DeviceData { Connectable = false, Paired = false, Trusted = false };
        }

        /// <summary>Reads the device's identity from device.json.</summary>
        public void LoadInfo()
        {
            DeviceData data = m_folder.Load();
            string folderName = Path.GetFileName(m_folder.FolderPath.TrimEnd(Path.DirectorySeparatorChar));
            if (data == null)
            {
                m_udid = folderName;
                m_mode = DeviceMode.Unknown;
                return;
            }
            m_udid = string.IsNullOrEmpty(data.Udid) ? folderName : data.Udid;
            m_deviceName = data.Name;
            m_serialNumber = data.SerialNumber;
            m_productType = data.ProductType;
            m_builtVersion = data.BuildVersion;
            m_deviceClass = data.DeviceClass;
            m_mode = data.Mode;
            m_osVersion = ParseVersion(data.OsVersion);
        }

        static Version ParseVersion(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            string[] parts = text.Split('.');
            int[] numbers = new int[3];
            for (int i = 0; i < parts.Length && i < 3; i++)
            {
                int.TryParse(parts[i], out numbers[i]);
            }
            return new Version(numbers[0], numbers[1], numbers[2]);
        }

        /// <summary>Connects when the folder is there, the device is in normal mode and "connectable".</summary>
        public bool Connect()
        {
            DeviceData data = m_folder.Load();
            m_connected = data != null && data.Mode == DeviceMode.Normal && data.Connectable;
            return m_connected;
        }

        public bool DisConnect()
        {
            bool was = m_connected;
            m_connected = false;
            return was;
        }

        /// <summary>Pairs when connected and device.json says "paired".</summary>
        public bool Pair()
        {
            return IsConnected && Facts().Paired;
        }
    }

    public class SmartFileSystem
    {
        private string m_root;

        public SmartFileSystem()
        {
        }

        /// <summary>The folder the service opened (null before CreateAfcService succeeds).</summary>
        public string RootPath { get { return m_root; } }

        /// <summary>
        /// Opens the file service (Root: the whole device folder) on a connected device whose
        /// device.json says "trusted".
        /// </summary>
        public bool CreateAfcService(SmartDevice device, AFCTYPE type)
        {
            if (device == null || !device.IsConnected)
            {
                return false;
            }
            DeviceData data = device.Folder.Load();
            if (data == null || !data.Trusted)
            {
                return false;
            }
            m_root = device.Folder.FolderPath;
            return true;
        }
    }
}
