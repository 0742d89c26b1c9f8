/*
 * Finds and compresses device photos through IAsyncTask calls that each take a completion callback
 * and user state. CompressSinglePhoto handles one IPhoto and hands its compressed size and image
 * to a CompressPhotoCompleted callback.
 */
using System;
using System.Collections.Generic;

namespace ZALRELIN.Device
{
    public interface IImageCompressManager
    {
        IAsyncTask ReadyCompressScan(BeforeCompressScanHandler complete, object userState);

        /// <summary>
        /// Takes two progress callbacks in addition to the completion callback.
        /// </summary>
        IAsyncTask ScanCompressImage(ScaningImageHandler scanChange, ScanImagerChangedHandler needcompressChange, SyncCompletedHandler complete, object userState);

        /// <summary>
        /// Takes the chosen photos and a backup directory string, and reports each finished photo
        /// through SingleCompletedHandler.
        /// </summary>
        IAsyncTask CompressImage(IList<IPhoto> SelectCompresslist, String photoBackupDir, SingleCompletedHandler singleComplete, SyncCompletedHandler complete, object userState);

        void CompressSinglePhoto(IPhoto compressingPhoto, CompressPhotoCompleted finished);
        IPhotoList CompressingPhotos
        {
            get;
        }

        string PhotoDBDir
        {
            get;
        }
    }//end IImageCompressManager

}//end namespace ZALRELIN.Device
