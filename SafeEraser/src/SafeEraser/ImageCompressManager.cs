/*
 * Connects UI requests to the device's CompressManager in three stages: a ready scan that counts
 * photos, a scan that records each photo by path, and compression of photos chosen from that scan.
 * Device callbacks are turned into calls on m_SEImageCompressManager, and each callback catches
 * its own exceptions so a failing UI call does not reach the device task. The path dictionary is
 * written by scan callbacks and read by compress requests, so every access takes m_lock. ScanImage
 * has to run before CompressImage or CompressSingleImage, because those find their photos in that
 * dictionary.
 */
using System;
using System.Collections.Generic;
using global::SafeEraser.Model;
using SafeEraser.ImageCompress;
using ZALRELIN.Device;
using ZALRELIN.Device.IOS;
using MonoMac.Foundation;

namespace SafeEraser
{
	/// <summary>
	/// Adapts the native image-compress delegate to the device's CompressManager. Photos go to the
	/// UI as PhotoItem; the UI names them back by their path on the device.
	/// </summary>
	public class ImageCompressManager : CSharpImageCompressDelegate
	{
		private SEImageCompressManager m_SEImageCompressManager;
		private IMobileDevice m_iosDevice;

		// Only the latest readyCompressScan, scanImage or compress task is kept for Cancel.
		private IAsyncTask m_currentTask;
		// photo path -> photo, filled by scanImage
		private Dictionary<string,IPhoto> m_photoDictionary;
		/// <summary>
		/// Guards m_photoDictionary, which scan callbacks write while compress requests read it.
		/// </summary>
		private Object m_lock;

		public ImageCompressManager()
		{
			this.m_photoDictionary = new Dictionary<string, IPhoto>();
			this.m_lock = new System.Object();
		}

		/// <summary>
		/// The chained constructor creates the dictionary and lock first; with the parameterless
		/// constructor m_iosDevice stays null, and each device call then throws inside its own try
		/// and is swallowed.
		/// </summary>
		public ImageCompressManager(IOSDevice device) : this()
		{
			this.m_iosDevice = device;
		}

		public SEImageCompressManager ImageCompressManagerUI{
			get{
				return this.m_SEImageCompressManager;
			}
			set{
				this.m_SEImageCompressManager = value;
			}
		}

		public override void ReadyCompressScan ()
		{
			try {
				// Nulling first means that if the new call throws, Cancel finds no task rather
				// than cancelling the older one.
				this.m_currentTask = null;
				this.m_currentTask = this.m_iosDevice.CompressManager.ReadyCompressScan (new BeforeCompressScanHandler (onReadyCompressScanFinished), null);
			} catch (System.Exception) {
			}
		}

		private void onReadyCompressScanFinished(Object sender, BeforeCompressScanArgs args)
		{
			try {
				SEImageCompressResult result = new SEImageCompressResult ();
				// Cancelled is derived from Result here, and no progress percentage is copied,
				// unlike convertToResult.
				result.Cancelled = args.Result == SyncResult.Cancelled;
				result.ErrorCode = args.ErrorCode;
				result.ErrorText = args.ErrorText;
				result.PhotoCount = args.PhotoCount;
				// An enum cast converts by underlying value, so each SyncResult arrives as the
				// ImageCompressResult with the same number.
				result.Result = (ImageCompressResult)args.Result;
				this.m_SEImageCompressManager.ReadyCompressScanFinish (result);
			} catch (System.Exception) {
			}
		}

		/// <summary>
		/// Each photo is announced when its scan starts and reported again with its size when the
		/// scan finds it worth compressing.
		/// </summary>
		public override void ScanImage ()
		{
			try {
				lock (m_lock) {
					// Paths from an earlier scan must not resolve in a later CompressImage.
					this.m_photoDictionary.Clear ();
				}
				this.m_currentTask = null;
				this.m_currentTask = this.m_iosDevice.CompressManager.ScanCompressImage (new ScaningImageHandler (onScaningImage), new ScanImagerChangedHandler (onScanImageChanged), new SyncCompletedHandler (onScanCompleted), null);
			} catch (System.Exception) {
			}
		}

		private void onScaningImage(IPhoto photo)
		{
			try {
				lock (m_lock) {
					// The indexer overwrites rather than throwing on a repeated path, so the
					// latest IPhoto for a path wins.
					this.m_photoDictionary [photo.Path] = photo;
				}
				this.m_SEImageCompressManager.StartScanSingleImage (ScanDataTransformer.CreatePhoto (photo));
			} catch (System.Exception) {
			}
		}

		private void onScanImageChanged(long size, IPhoto photo, int osVersionMajor)
		{
			try {
				lock (m_lock) {
					// Stores the photo again, so the object reported with its size replaces the
					// one stored when its scan started.
					this.m_photoDictionary [photo.Path] = photo;
				}
				this.m_SEImageCompressManager.ScanSingleImageFinish (size, ScanDataTransformer.CreatePhoto (photo));
			} catch (System.Exception) {
			}
		}

		private void onScanCompleted(Object sender, SyncCompletedEventArgs args)
		{
			try {
				this.m_SEImageCompressManager.ScanAllImageFinish (convertToResult (args));
			} catch (System.Exception) {
			}
		}

		/// <summary>
		/// compresslist holds photos of the latest scan, as PhotoItem or as their paths; one the scan
		/// did not find means nothing is compressed. The originals are kept in photoBackupDir.
		/// </summary>
		public override void CompressImage (NSArray compresslist, string photoBackupDir)
		{
			if (compresslist == null) {
				return;
			}
			try {
				List<IPhoto> photos = new List<IPhoto> ();
				for (uint index = 0; index < compresslist.Count; index++) {
					NSObject obj = MonoMac.ObjCRuntime.Runtime.GetNSObject (compresslist.ValueAt (index));
					PhotoItem item = obj as PhotoItem;
					// A PhotoItem contributes its Path; any other object, such as an NSString, is
					// looked up by its string form.
					photos.Add (findPhoto (item != null ? item.Path : obj.ToString ()));
				}
				this.m_currentTask = null;
				this.m_currentTask = this.m_iosDevice.CompressManager.CompressImage (photos, photoBackupDir, new SingleCompletedHandler (onSingleCompressed), new SyncCompletedHandler (onCompressCompleted), null);
			} catch (System.Exception) {
			}
		}

		private void onSingleCompressed(long size, IPhoto photo)
		{
			try {
				this.m_SEImageCompressManager.CompressImageFinish (size, photo.Path);
			} catch (System.Exception) {
			}
		}

		private void onCompressCompleted(Object sender, SyncCompletedEventArgs args)
		{
			try {
				this.m_SEImageCompressManager.CompressAllImageFinish (convertToResult (args));
			} catch (System.Exception) {
			}
		}

		/// <summary>
		/// photoId is the photo's path, as the scan reported it.
		/// </summary>
		public override void CompressSingleImage (string photoId)
		{
			try {
				IPhoto photo = findPhoto (photoId);
				// This request does not set m_currentTask, so Cancel cannot stop it; the UI gets
				// the photo found by the lookup, not compressedImg.
				this.m_iosDevice.CompressManager.CompressSinglePhoto (photo, delegate(long compressedSize, System.Drawing.Image compressedImg) {
					try {
						this.m_SEImageCompressManager.CompressSingleImageFinish (compressedSize, ScanDataTransformer.CreatePhoto (photo));
					} catch (System.Exception) {
					}
				});
			} catch (System.Exception) {
			}
		}

		public override NSArray CompressingPhotos ()
		{
			NSMutableArray photoItems = new NSMutableArray ();
			try {
				// If enumeration throws, the photos added so far are still returned, so the UI may
				// get a partial array.
				foreach (IPhoto photo in this.m_iosDevice.CompressManager.CompressingPhotos) {
					photoItems.Add (ScanDataTransformer.CreatePhoto (photo));
				}
			} catch (System.Exception) {
			}
			return photoItems;
		}

		public override void Cancel ()
		{
			try {
				if (null != m_currentTask) {
					m_currentTask.Cancel ();
				}
			} catch (System.Exception) {
			}
		}

		/// <summary>
		/// An unknown path throws KeyNotFoundException, which each caller catches, abandoning the
		/// whole request.
		/// </summary>
		private IPhoto findPhoto(string path)
		{
			lock (m_lock) {
				return this.m_photoDictionary [path];
			}
		}

		/// <summary>
		/// Shared by scan and compress completion; unlike the ready-scan handler it copies
		/// Cancelled directly and includes ProgressPercentage.
		/// </summary>
		private SEImageCompressResult convertToResult(SyncCompletedEventArgs args)
		{
			SEImageCompressResult result = new SEImageCompressResult ();
			result.Cancelled = args.Cancelled;
			result.ErrorCode = args.ErrorCode;
			result.ErrorText = args.ErrorText;
			result.ProgressPercentage = args.ProgressPercentage;
			result.Result = (ImageCompressResult)args.Result;
			return result;
		}
	}
}
