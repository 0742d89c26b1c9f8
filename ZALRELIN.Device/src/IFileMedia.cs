/*
 * Layers the media interfaces. IBaseMedia holds title, size, times and duration; IFileMedia adds
 * file name, path, type data and transfer calls; and IMedia adds a category. Reads, and thumbnails
 * written to a stream, run as an IAsyncTask with a completion callback and user state.
 * GetThumbnail to a path is a plain call that returns a bool.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Drawing;

namespace ZALRELIN.Device
{
    /// <summary>
    /// 媒体基本信息
    /// </summary>
    public interface IBaseMedia
    {
        /// <summary>
        /// The only settable member of the base interface.
        /// </summary>
        string Title
        {
            get;
            set;
        }
        long Size
        {
            get;
        }
        DateTime AddedTime
        {
            get;
        }
        DateTime ModifiedTime
        {
            get;
        }
        double Duration
        {
            get;
        }
    }

    /// <summary>
    /// 文件媒体
    /// </summary>
    public interface IFileMedia : IBaseMedia
    {
        string FileName
        {
            get;
        }
        string Path
        {
            get;
        }
        string Extension
        {
            get;
        }
        string MimeType
        {
            get;
        }
        MediaAttributes Attributes
        {
            get;
        }
        /// <summary>
        /// Sends the file either into a caller's stream or to a destination path.
        /// </summary>
        IAsyncTask Read(Stream destStream, SyncCompletedHandler completed, object userState);
        IAsyncTask Read(string destPath, SyncCompletedHandler completed, object userState);
        /// <summary>
        /// The resolution is a System.Drawing.Size.
        /// </summary>
        IAsyncTask GetThumbnail(Stream destStream, Size resolution, SyncCompletedHandler completed, object userState);
        bool GetThumbnail(string path);
    }

    /// <summary>
    /// 版本Media类
    /// </summary>
    public interface IMedia : IFileMedia, IBaseMedia
    {
        MediaCategoryType Category
        {
            get;
        }
    }
}
