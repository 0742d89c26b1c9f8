// Stand-in for the iOS device library's IImageCompressManager: re-encodes the JPEG photos under
// Media/DCIM of the simulated iPhone's folder (see DeviceFolder.cs) at a lower quality. The JPEG
// work is done by the managed packages StbImageSharp (decode) and StbImageWriteSharp (encode).
// Every asynchronous call runs as one of the device library's AsyncTasks.
using System;
using System.Collections.Generic;
using System.IO;
using StbImageSharp;
using StbImageWriteSharp;

namespace ZALRELIN.Device.IOS
{
    public class IOSImageCompressManager : IImageCompressManager
    {
        /// <summary>The JPEG quality photos are re-encoded at.</summary>
        public const int Quality = 60;

        private IOSDevice m_device;
        private IOSPhotoList m_compressingPhotos = new IOSPhotoList();

        public IOSImageCompressManager(IOSDevice device)
        {
            m_device = device;
        }

        /// <summary>The JPEG photos of the device.</summary>
        private static List<IOSPhoto> JpegPhotos(DeviceFolder folder)
        {
            return IOSPhoto.PhotosOf(folder).FindAll(p => p.IsJpeg);
        }

        /// <summary>The photo re-encoded at Quality (null when it cannot be decoded).</summary>
        public static byte[] Compress(string file)
        {
            ImageResult image;
            try
            {
                image = ImageResult.FromMemory(File.ReadAllBytes(file), StbImageSharp.ColorComponents.RedGreenBlue);
            }
            catch (Exception)
            {
                return null;
            }
            using (MemoryStream ms = new MemoryStream())
            {
                new ImageWriter().WriteJpg(image.Data, image.Width, image.Height, StbImageWriteSharp.ColorComponents.RedGreenBlue, ms, Quality);
                return ms.ToArray();
            }
        }

        /// <summary>Counts the JPEG photos; complete gets the count.</summary>
        public IAsyncTask ReadyCompressScan(BeforeCompressScanHandler complete, object userState)
        {
            int count = 0;
            return IOSScanManager.Run(delegate(AsyncTask task, object state)
            {
                count = JpegPhotos(IOSScanManager.CheckFolder(m_device)).Count;
                return true;
            }, delegate(object sender, SyncCompletedEventArgs e)
            {
                if (complete != null)
                {
                    complete(this, e.Result == SyncResult.Success ? new BeforeCompressScanArgs(e.Result, count) : new BeforeCompressScanArgs(e.Result, e.ErrorText, e.ErrorCode, count));
                }
            }, userState);
        }

        /// <summary>
        /// Re-encodes each JPEG photo in memory (scanChange before each); a photo the re-encode
        /// shrinks by at least a tenth (one that cannot be decoded does not) gets NeedCompress, AfterCompressSize and CompressRatio and is
        /// reported through needcompressChange with its size after.
        /// </summary>
        public IAsyncTask ScanCompressImage(ScaningImageHandler scanChange, ScanImagerChangedHandler needcompressChange, SyncCompletedHandler complete, object userState)
        {
            return IOSScanManager.Run(delegate(AsyncTask task, object state)
            {
                List<IOSPhoto> photos = JpegPhotos(IOSScanManager.CheckFolder(m_device));
                Version os = m_device.Device.OSVersion;
                for (int i = 0; i < photos.Count; i++)
                {
                    if (task.IsCancelled)
                    {
                        return false;
                    }
                    IOSPhoto photo = photos[i];
                    if (scanChange != null)
                    {
                        scanChange(photo);
                    }
                    long size = photo.Size;
                    byte[] compressed = Compress(photo.FullPath);
                    long after = compressed == null ? size : compressed.Length;
                    photo.AfterCompressSize = after;
                    photo.CompressRatio = size == 0 ? 1 : (double)after / size;
                    photo.NeedCompress = after * 10 <= size * 9;
                    if (photo.NeedCompress && needcompressChange != null)
                    {
                        needcompressChange(after, photo, os == null ? 0 : os.Major);
                    }
                    task.OnProgress((i + 1) * 100 / photos.Count);
                }
                return true;
            }, complete, userState);
        }

        /// <summary>
        /// For each photo: copies the original to photoBackupDir (its path under Media/DCIM kept),
        /// then replaces it by the re-encoded JPEG when that is smaller; singleComplete gets the
        /// photo's new size. CompressingPhotos holds the photos not done yet.
        /// </summary>
        public IAsyncTask CompressImage(IList<IPhoto> SelectCompresslist, string photoBackupDir, SingleCompletedHandler singleComplete, SyncCompletedHandler complete, object userState)
        {
            List<IPhoto> photos = new List<IPhoto>(SelectCompresslist);
            return IOSScanManager.Run(delegate(AsyncTask task, object state)
            {
                lock (m_compressingPhotos)
                {
                    m_compressingPhotos.AddRange(photos);
                }
                try
                {
                    DeviceFolder folder = IOSScanManager.CheckFolder(m_device);
                    if (string.IsNullOrEmpty(photoBackupDir))
                    {
                        throw new ArgumentException("No folder is given for the original photos.");
                    }
                    string dcim = folder.FullPath(DeviceFolder.PhotosDir);
                    for (int i = 0; i < photos.Count; i++)
                    {
                        if (task.IsCancelled)
                        {
                            return false;
                        }
                        string file = folder.FullPath(photos[i].Path);
                        string backup = Path.Combine(photoBackupDir, Path.GetRelativePath(dcim, file));
                        Directory.CreateDirectory(Path.GetDirectoryName(backup));
                        File.Copy(file, backup, true);
                        byte[] compressed = Compress(file);
                        if (compressed != null && compressed.Length < new FileInfo(file).Length)
                        {
                            File.WriteAllBytes(file + ".tmp", compressed);
                            File.Move(file + ".tmp", file, true);
                        }
                        long size = new FileInfo(file).Length;
                        photos[i].AfterCompressSize = size;
                        photos[i].NeedCompress = false;
                        lock (m_compressingPhotos)
                        {
                            m_compressingPhotos.Remove(photos[i]);
                        }
                        if (singleComplete != null)
                        {
                            singleComplete(size, photos[i]);
                        }
                        task.OnProgress((i + 1) * 100 / photos.Count);
                    }
                    return true;
                }
                finally
                {
                    lock (m_compressingPhotos)
                    {
                        photos.ForEach(p => m_compressingPhotos.Remove(p));
                    }
                }
            }, complete, userState);
        }

        /// <summary>
        /// Re-encodes one photo in memory (the photo on the device stays as it is) and reports the
        /// size it would have; no Image is made (System.Drawing cannot make one here), so it is null.
        /// </summary>
        public void CompressSinglePhoto(IPhoto compressingPhoto, CompressPhotoCompleted finished)
        {
            DeviceFolder folder = IOSScanManager.CheckFolder(m_device);
            byte[] compressed = Compress(folder.FullPath(compressingPhoto.Path));
            long size = compressed == null ? compressingPhoto.Size : compressed.Length;
            compressingPhoto.AfterCompressSize = size;
            if (finished != null)
            {
                finished(size, null);
            }
        }

        /// <summary>The photos of a running CompressImage not done yet.</summary>
        public IPhotoList CompressingPhotos
        {
            get
            {
                lock (m_compressingPhotos)
                {
                    return new IOSPhotoList(m_compressingPhotos);
                }
            }
        }

        /// <summary>The device's photo database folder (Media/PhotoData).</summary>
        public string PhotoDBDir
        {
            get
            {
                DeviceFolder folder = m_device == null ? null : m_device.Folder;
                return folder == null ? null : folder.FullPath("Media/PhotoData");
            }
        }
    }
}
