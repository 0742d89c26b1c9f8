/*
 * Scans and uninstalls apps as background work. Each call returns an IAsyncTask, reports per-app
 * progress through AppItemChangedHandler callbacks, signals the end through a
 * SyncCompletedHandler, and takes a userState object.
 */
using System.Collections.Generic;

namespace ZALRELIN.Device
{
    public interface IAppUninstallManager
    {
        /// <summary>
        /// Takes two per-app callbacks, one while an item is being scanned and one when it changes.
        /// </summary>
        IAsyncTask ScanApps(int limitedDays, AppItemChangedHandler scaningChanged, AppItemChangedHandler changed, SyncCompletedHandler complete, object userState);

        /// <summary>
        /// 开始卸载App
        /// </summary>
        /// <returns></returns>
        IAsyncTask UninstallApps(List<IAppItem> items, AppItemChangedHandler uninstallChanging, UninstallAppItemCompletedHandler uninstallChanged, SyncCompletedHandler complete, object userState);
        List<IAppItem> UninstallingApps
        {
            get;
        }

        /// <summary>
        /// 设备已安装App数量
        /// </summary>
        int AppTotalCount
        {
            get;
        }

        List<IAppItem> DeviceApps
        {
            get;
        }
    }
}
