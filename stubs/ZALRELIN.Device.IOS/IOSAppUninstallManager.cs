// Stand-in for the iOS device library's IAppUninstallManager: finds the apps of the simulated
// iPhone's folder (see DeviceFolder.cs) that have not been used for a while and uninstalls apps (the
// app leaves device.json and its folder Applications/<bundleId> is deleted). Every call runs as one
// of the device library's AsyncTasks.
using System;
using System.Collections.Generic;
using System.IO;

namespace ZALRELIN.Device.IOS
{
    public class IOSAppUninstallManager : IAppUninstallManager
    {
        private IOSDevice m_device;
        private List<IAppItem> m_deviceApps = new List<IAppItem>();
        private List<IAppItem> m_uninstallingApps = new List<IAppItem>();

        public IOSAppUninstallManager(IOSDevice device)
        {
            m_device = device;
        }

        /// <summary>The user apps of device.json (installed, not system apps), with their Icon.png as ImageData.</summary>
        private static List<IAppItem> UserApps(DeviceFolder folder)
        {
            List<IAppItem> apps = new List<IAppItem>();
            foreach (AppRecord app in folder.Load().Apps.FindAll(a => !a.System && !a.Deleted))
            {
                IOSAppItem item = new IOSAppItem(app, folder);
                string icon = Path.Combine(folder.AppFolder(app.BundleId), "Icon.png");
                if (File.Exists(icon))
                {
                    item.ImageData = File.ReadAllBytes(icon);
                }
                apps.Add(item);
            }
            return apps;
        }

        /// <summary>
        /// Reads the user apps (DeviceApps); each app not used for at least limitedDays days is
        /// reported through scaningChanged and then changed.
        /// </summary>
        public IAsyncTask ScanApps(int limitedDays, AppItemChangedHandler scaningChanged, AppItemChangedHandler changed, SyncCompletedHandler complete, object userState)
        {
            return IOSScanManager.Run(delegate(AsyncTask task, object state)
            {
                List<IAppItem> apps = UserApps(IOSScanManager.CheckFolder(m_device));
                lock (m_uninstallingApps)
                {
                    m_deviceApps = apps;
                }
                for (int i = 0; i < apps.Count; i++)
                {
                    if (task.IsCancelled)
                    {
                        return false;
                    }
                    IAppItem app = apps[i];
                    if ((DateTime.Now - app.LastUseTime).TotalDays >= limitedDays)
                    {
                        if (scaningChanged != null)
                        {
                            scaningChanged(app);
                        }
                        if (changed != null)
                        {
                            changed(app);
                        }
                    }
                    task.OnProgress((i + 1) * 100 / apps.Count);
                }
                return true;
            }, complete, userState);
        }

        /// <summary>
        /// Uninstalls the apps in turn: uninstallChanging before each, uninstallChanged with its
        /// result after (Failed for an app that is not installed). UninstallingApps holds the apps
        /// not done yet. The task succeeds when every app was uninstalled.
        /// </summary>
        public IAsyncTask UninstallApps(List<IAppItem> items, AppItemChangedHandler uninstallChanging, UninstallAppItemCompletedHandler uninstallChanged, SyncCompletedHandler complete, object userState)
        {
            List<IAppItem> apps = new List<IAppItem>(items);
            return IOSScanManager.Run(delegate(AsyncTask task, object state)
            {
                lock (m_uninstallingApps)
                {
                    m_uninstallingApps.AddRange(apps);
                }
                try
                {
                    DeviceFolder folder = IOSScanManager.CheckFolder(m_device);
                    bool all = true;
                    for (int i = 0; i < apps.Count; i++)
                    {
                        if (task.IsCancelled)
                        {
                            return false;
                        }
                        IAppItem app = apps[i];
                        if (uninstallChanging != null)
                        {
                            uninstallChanging(app);
                        }
                        bool removed = false;
                        folder.Update(delegate(DeviceData data)
                        {
                            removed = data.Apps.RemoveAll(a => a.BundleId == app.Indentifier && !a.Deleted) > 0;
                        });
                        if (removed)
                        {
                            DeviceFolder.EraseDirectory(folder.AppFolder(app.Indentifier), 0);
                        }
                        else
                        {
                            task.ErrorText = "Not installed: " + app.Indentifier;
                        }
                        all &= removed;
                        lock (m_uninstallingApps)
                        {
                            m_uninstallingApps.Remove(app);
                            m_deviceApps.RemoveAll(a => a.Indentifier == app.Indentifier);
                        }
                        if (uninstallChanged != null)
                        {
                            uninstallChanged(this, new UninstallAppItemCompleteEventargs(app, removed ? SyncResult.Success : SyncResult.Failed));
                        }
                        task.OnProgress((i + 1) * 100 / apps.Count);
                    }
                    return all;
                }
                finally
                {
                    lock (m_uninstallingApps)
                    {
                        apps.ForEach(a => m_uninstallingApps.Remove(a));
                    }
                }
            }, complete, userState);
        }

        /// <summary>The apps of running UninstallApps calls not done yet.</summary>
        public List<IAppItem> UninstallingApps
        {
            get
            {
                lock (m_uninstallingApps)
                {
                    return new List<IAppItem>(m_uninstallingApps);
                }
            }
        }

        /// <summary>The number of user apps now on the device.</summary>
        public int AppTotalCount
        {
            get
            {
                DeviceFolder folder = IOSScanManager.CheckFolder(m_device);
                return folder.Load().Apps.FindAll(a => !a.System && !a.Deleted).Count;
            }
        }

        /// <summary>The user apps of the last ScanApps, less the ones uninstalled since.</summary>
        public List<IAppItem> DeviceApps
        {
            get
            {
                lock (m_uninstallingApps)
                {
                    return new List<IAppItem>(m_deviceApps);
                }
            }
        }
    }
}
