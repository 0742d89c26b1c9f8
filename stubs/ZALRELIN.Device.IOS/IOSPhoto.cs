// Stand-in for the photo items of the iOS device library: a photo or video file under Media/DCIM of
// the simulated iPhone's folder (see DeviceFolder.cs), as the clean-up and image compress managers
// hand it out. Its Id and Path are the path on the device ('/' separated, relative to the folder).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using StbImageSharp;

namespace ZALRELIN.Device.IOS
{
    public class IOSPhoto : IPhoto
    {
        static readonly string[] s_photoExtensions = new string[] { ".jpg", ".jpeg", ".png", ".heic", ".gif" };
        static readonly string[] s_videoExtensions = new string[] { ".mov", ".mp4", ".m4v" };

        private DeviceFolder m_folder;
        private string m_path;
        private string m_title;
        private uint m_width;
        private uint m_height;
        private uint m_bitRate;
        private int m_compatibility;
        private string m_rawPath;
        private string m_decompatibilityPath;
        private bool m_needCompress;
        private long m_afterCompressSize;
        private double m_compressRatio;

        public IOSPhoto(DeviceFolder folder, string fullPath)
        {
            m_folder = folder;
            m_path = folder.RelativePath(fullPath);
            m_rawPath = m_path;
            m_title = System.IO.Path.GetFileNameWithoutExtension(fullPath);
        }

        /// <summary>The photos and videos under Media/DCIM of a device folder.</summary>
        public static List<IOSPhoto> PhotosOf(DeviceFolder folder)
        {
            List<IOSPhoto> photos = new List<IOSPhoto>();
            foreach (string file in folder.FilesUnder(DeviceFolder.PhotosDir))
            {
                string ext = System.IO.Path.GetExtension(file).ToLowerInvariant();
                if (Array.IndexOf(s_photoExtensions, ext) >= 0 || Array.IndexOf(s_videoExtensions, ext) >= 0)
                {
                    photos.Add(new IOSPhoto(folder, file));
                }
            }
            return photos;
        }

        /// <summary>The file in the device folder.</summary>
        public string FullPath { get { return m_folder.FullPath(m_path); } }

        public bool IsJpeg
        {
            get
            {
                string ext = Extension.ToLowerInvariant();
                return ext == ".jpg" || ext == ".jpeg";
            }
        }

        public object Id { get { return m_path; } }

        public PhotoType PhotoType
        {
            get { return Array.IndexOf(s_videoExtensions, Extension.ToLowerInvariant()) >= 0 ? PhotoType.Video : PhotoType.Photo; }
        }

        public PhotoOrientation Orientation { get { return PhotoOrientation.Up; } }
        public MediaCategoryType Category { get { return MediaCategoryType.Camera; } }
        public string FileName { get { return System.IO.Path.GetFileName(m_path); } }
        public string Path { get { return m_path; } }
        public string Extension { get { return System.IO.Path.GetExtension(m_path); } }

        public string MimeType
        {
            get
            {
                switch (Extension.ToLowerInvariant())
                {
                    case ".jpg":
                    case ".jpeg":
                        return "image/jpeg";
                    case ".mov":
                        return "video/quicktime";
                    case ".mp4":
                    case ".m4v":
                        return "video/mp4";
                    default:
                        return "image/" + Extension.TrimStart('.').ToLowerInvariant();
                }
            }
        }

        public MediaAttributes Attributes { get { return MediaAttributes.CanRemove | MediaAttributes.CanModify; } }
        public string Title { get { return m_title; } set { m_title = value; } }
        public long Size { get { return m_folder.FileBytes(m_path); } }
        public DateTime AddedTime { get { return File.GetCreationTime(FullPath); } }
        public DateTime ModifiedTime { get { return File.GetLastWriteTime(FullPath); } }
        public double Duration { get { return 0; } }

        /// <summary>Width and Height are read from the image's header the first time they are asked.</summary>
        public uint Width
        {
            get { ReadDimensions(); return m_width; }
            set { m_width = value; }
        }

        public uint Height
        {
            get { ReadDimensions(); return m_height; }
            set { m_height = value; }
        }

        public uint BitRate { get { return m_bitRate; } set { m_bitRate = value; } }
        public int Compatibility { get { return m_compatibility; } set { m_compatibility = value; } }
        public string RawPath { get { return m_rawPath; } set { m_rawPath = value; } }
        public string DecompatibilityPath { get { return m_decompatibilityPath; } set { m_decompatibilityPath = value; } }
        public bool NeedCompress { get { return m_needCompress; } set { m_needCompress = value; } }
        public long AfterCompressSize { get { return m_afterCompressSize; } set { m_afterCompressSize = value; } }
        public double CompressRatio { get { return m_compressRatio; } set { m_compressRatio = value; } }

        private void ReadDimensions()
        {
            if (m_width == 0 && PhotoType == PhotoType.Photo && File.Exists(FullPath))
            {
                try
                {
                    using (FileStream fs = File.OpenRead(FullPath))
                    {
                        ImageInfo? info = ImageInfo.FromStream(fs);
                        if (info.HasValue)
                        {
                            m_width = (uint)info.Value.Width;
                            m_height = (uint)info.Value.Height;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>Copies the photo's file to the stream.</summary>
        public IAsyncTask Read(Stream destStream, SyncCompletedHandler completed, object userState)
        {
            return IOSScanManager.Run(delegate(AsyncTask task, object state)
            {
                using (FileStream fs = File.OpenRead(FullPath))
                {
                    fs.CopyTo(destStream);
                }
                return true;
            }, completed, userState);
        }

        /// <summary>Copies the photo's file to destPath (a file path; its folder is made).</summary>
        public IAsyncTask Read(string destPath, SyncCompletedHandler completed, object userState)
        {
            return IOSScanManager.Run(delegate(AsyncTask task, object state)
            {
                string dir = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(destPath));
                Directory.CreateDirectory(dir);
                File.Copy(FullPath, destPath, true);
                return true;
            }, completed, userState);
        }

        public IAsyncTask GetThumbnail(Stream destStream, Size resolution, SyncCompletedHandler completed, object userState)
        {
            throw new NotSupportedException();
        }

        public bool GetThumbnail(string path)
        {
            throw new NotSupportedException();
        }
    }

    public class IOSPhotoList : List<IPhoto>, IPhotoList
    {
        public IOSPhotoList()
        {
        }

        public IOSPhotoList(IEnumerable<IPhoto> photos) : base(photos)
        {
        }

        public IPhoto Find(object id)
        {
            return base.Find(p => object.Equals(p.Id, id));
        }
    }
}
