// Stand-in for the iOS device library's device listener (Apple's MobileDevice connection
// notifications). Listening watches the folder named by $SAFEERASER_DEVICES: each subfolder is a
// device, reported by the mode in its device.json (Normal, DFU, Recovery, Unknown; a subfolder
// without device.json is Unknown) when listening starts, and later when it is added or removed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace ZALRELIN.Device.IOS
{
    public enum DeviceConnectAction
    {
        ConnectAction,
        DisconnectAction
    }

    public class DeviceConnectEventArgs : EventArgs
    {
        private SmartDevice m_device;
        private DeviceConnectAction m_action;

        public DeviceConnectEventArgs(SmartDevice device, DeviceConnectAction action)
        {
            m_device = device;
            m_action = action;
        }

        public SmartDevice Device { get { return m_device; } }
        public DeviceConnectAction ConnectionAction { get { return m_action; } }
    }

    public delegate void DeviceConnectEventHandler(object sender, DeviceConnectEventArgs e);

    public class IOSDeviceManager
    {
        /// <summary>How often the devices folder is looked at while listening (milliseconds).</summary>
        public const int PollInterval = 500;

        private static IOSDeviceManager s_instance;
        private static readonly object s_lock = new object();

        private readonly object m_lock = new object();
        private Timer m_timer;
        private string m_root;
        private Dictionary<string, SmartDevice> m_devices = new Dictionary<string, SmartDevice>();
        private DeviceConnectEventHandler m_connect;
        private DeviceConnectEventHandler m_dfuConnect;
        private DeviceConnectEventHandler m_recoveryConnect;
        private DeviceConnectEventHandler m_unknowConnect;

        private IOSDeviceManager()
        {
        }

        public static IOSDeviceManager GetInstance()
        {
            lock (s_lock)
            {
                if (s_instance == null)
                {
                    s_instance = new IOSDeviceManager();
                }
                return s_instance;
            }
        }

        // A handler added while listening is told at once of the devices already reported, so the
        // order of StartListen and subscribing does not matter.
        public event DeviceConnectEventHandler Connect
        {
            add { lock (m_lock) { m_connect += value; Replay(value, DeviceMode.Normal); } }
            remove { lock (m_lock) { m_connect -= value; } }
        }

        public event DeviceConnectEventHandler DfuConnect
        {
            add { lock (m_lock) { m_dfuConnect += value; Replay(value, DeviceMode.DFU); } }
            remove { lock (m_lock) { m_dfuConnect -= value; } }
        }

        public event DeviceConnectEventHandler RecoveryConnect
        {
            add { lock (m_lock) { m_recoveryConnect += value; Replay(value, DeviceMode.Recovery); } }
            remove { lock (m_lock) { m_recoveryConnect -= value; } }
        }

        public event DeviceConnectEventHandler UnknowConnect
        {
            add { lock (m_lock) { m_unknowConnect += value; Replay(value, DeviceMode.Unknown); } }
            remove { lock (m_lock) { m_unknowConnect -= value; } }
        }

        public bool IsListening { get { return m_timer != null; } }

        /// <summary>
        /// Starts watching $SAFEERASER_DEVICES; false when the variable is not set. The devices
        /// present now are reported before this returns.
        /// </summary>
        public bool StartListen()
        {
            lock (m_lock)
            {
                if (m_timer != null)
                {
                    return true;
                }
                m_root = DeviceFolder.DevicesRoot;
                if (m_root == null)
                {
                    return false;
                }
                Poll();
                m_timer = new Timer(OnTimer, null, PollInterval, PollInterval);
                return true;
            }
        }

        /// <summary>Stops watching; the devices reported are forgotten (a new start reports them again).</summary>
        public bool StopListen()
        {
            lock (m_lock)
            {
                if (m_timer == null)
                {
                    return false;
                }
                m_timer.Dispose();
                m_timer = null;
                m_devices.Clear();
                return true;
            }
        }

        /// <summary>The devices reported as connected.</summary>
        public List<SmartDevice> Devices
        {
            get { lock (m_lock) { return new List<SmartDevice>(m_devices.Values); } }
        }

        private void OnTimer(object state)
        {
            lock (m_lock)
            {
                if (m_timer != null)
                {
                    try
                    {
                        Poll();
                    }
                    catch (Exception e)
                    {
                        System.Diagnostics.Trace.WriteLine(e.Message);
                    }
                }
            }
        }

        /// <summary>Compares the subfolders with the devices reported and raises the differences.</summary>
        private void Poll()
        {
            Dictionary<string, DeviceMode> present = new Dictionary<string, DeviceMode>();
            if (Directory.Exists(m_root))
            {
                foreach (string dir in Directory.GetDirectories(m_root))
                {
                    DeviceMode mode;
                    try
                    {
                        DeviceData data = DeviceFolder.Read(Path.Combine(dir, DeviceFolder.DeviceFile));
                        mode = data == null ? DeviceMode.Unknown : data.Mode;
                    }
                    catch (Exception)
                    {
                        // device.json is being written or is not valid: look again next time.
                        if (m_devices.ContainsKey(dir))
                        {
                            present[dir] = m_devices[dir].Mode;
                        }
                        continue;
                    }
                    present[dir] = mode;
                }
            }

            foreach (string dir in new List<string>(m_devices.Keys))
            {
                SmartDevice device = m_devices[dir];
                DeviceMode mode;
                if (!present.TryGetValue(dir, out mode) || mode != device.Mode)
                {
                    m_devices.Remove(dir);
                    Raise(device, DeviceConnectAction.DisconnectAction);
                }
            }

            List<string> added = new List<string>();
            foreach (string dir in present.Keys)
            {
                if (!m_devices.ContainsKey(dir))
                {
                    added.Add(dir);
                }
            }
            added.Sort(StringComparer.Ordinal);
            foreach (string dir in added)
            {
                SmartDevice device = new SmartDevice(dir);
                m_devices[dir] = device;
                Raise(device, DeviceConnectAction.ConnectAction);
            }
        }

        private DeviceConnectEventHandler HandlerFor(DeviceMode mode)
        {
            switch (mode)
            {
                case DeviceMode.Normal:
                    return m_connect;
                case DeviceMode.DFU:
                    return m_dfuConnect;
                case DeviceMode.Recovery:
                    return m_recoveryConnect;
                default:
                    return m_unknowConnect;
            }
        }

        private void Raise(SmartDevice device, DeviceConnectAction action)
        {
            DeviceConnectEventHandler handler = HandlerFor(device.Mode);
            if (handler != null)
            {
                handler(this, new DeviceConnectEventArgs(device, action));
            }
        }

        private void Replay(DeviceConnectEventHandler handler, DeviceMode mode)
        {
            if (handler == null || m_timer == null)
            {
                return;
            }
            List<string> dirs = new List<string>(m_devices.Keys);
            dirs.Sort(StringComparer.Ordinal);
            foreach (string dir in dirs)
            {
                SmartDevice device = m_devices[dir];
                if (device.Mode == mode)
                {
                    handler(this, new DeviceConnectEventArgs(device, DeviceConnectAction.ConnectAction));
                }
            }
        }
    }
}
