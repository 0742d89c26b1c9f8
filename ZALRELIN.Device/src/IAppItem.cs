/*
 * Describes one installed app as read-only details plus settable icon bytes; IAppRubbish extends
 * it, and AppItemChangedHandler hands it to callbacks.
 */
using System;
using System.Drawing;
using System.IO;

namespace ZALRELIN.Device
{
    /// <summary>
    /// App项接口
    /// </summary>
    public interface IAppItem
    {
        string DisplayName
        {
            get;
        }
        string Indentifier
        {
            get;
        }
        string Path
        {
            get;
        }
        Bitmap Icon
        {
            get;
        }
        /// <summary>
        /// Not nullable, unlike InstallTime, which is a string and so orders as text rather than by
        /// date.
        /// </summary>
        DateTime LastUseTime
        {
            get;
        }
        long AppSize
        {
            get;
        }
        string Version
        {
            get;
        }
        string InstallTime
        {
            get;
        }
        /// <summary>
        /// App图标数据（此接口只对IOS5.0或IOS5.0以上设备可用）
        /// </summary>
        byte[] ImageData
        {
            get;
            // The only member with a setter, so callers can assign icon bytes to an existing item.
            set;
        }
    }
}
