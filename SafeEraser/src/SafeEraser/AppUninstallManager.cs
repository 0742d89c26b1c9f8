/*
 * Connects an app-uninstall UI object to an iOS device's uninstall manager. ScanApps starts an
 * asynchronous scan whose callbacks record each discovered app by identifier and pass converted
 * AppObj records to the UI. UninstallApp maps identifiers coming back from the UI to those
 * recorded items and starts an uninstall task whose callbacks report per-app and overall results.
 * The UI object and the device must both be set before either call. The latest task is kept so
 * Cancel can stop it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using global::SafeEraser.Model;
using SafeEraser.AppUninstall;
using ZALRELIN.Device;
using ZALRELIN.Device.IOS;
using MonoMac.AppKit;
using MonoMac.Foundation;

namespace SafeEraser
{
	public class AppUninstallManager : CSharpAppUninstallDelegate
	{
		private SEAppUninstallManager m_SEAppUninstallManager;
		private IMobileDevice m_iosDevice;

		// 因为多线程存储锁，所以要存储一下数据
		private IAsyncTask m_uninstallTask;
		/// <summary>
		/// Keyed by the device item's Indentifier and filled only by scan callbacks, so
		/// UninstallApp can resolve only apps seen in the latest scan.
		/// </summary>
		private Dictionary<string,IAppItem> m_appItemDictionary;
		private Object m_lock;

		/// <summary>
		/// Leaves the device null, so Mobiledevice must be assigned before ScanApps, AppCount or
		/// UninstallingApps, or they throw.
		/// </summary>
		public AppUninstallManager()
		{
			this.m_appItemDictionary = new Dictionary<string, IAppItem>();
			this.m_lock = new System.Object();
		}

		public AppUninstallManager(IOSDevice device){
			this.m_iosDevice = device;
			this.m_appItemDictionary = new Dictionary<string, IAppItem>();
			this.m_lock = new System.Object();
		}

		public SEAppUninstallManager AppUninstallManagerUI{
			get{
				return this.m_SEAppUninstallManager;
			}
			set{
				this.m_SEAppUninstallManager = value;
			}
		}

		public IMobileDevice Mobiledevice{
			get{
				return this.m_iosDevice;
			}
			set{
				this.m_iosDevice = value;
			}
		}

		public override void ScanApps (){
			try {
				// Clears identifiers from the previous scan so an identifier from a previous scan
				// can't resolve during uninstall; like the adds, this clear and the lookup in
				// UninstallApp are locked.
				lock (m_lock) {
					this.m_appItemDictionary.Clear ();
				}
				this.m_uninstallTask = null;
				// The three handlers fire in the order discovered, scanned, completed; the
				// returned task replaces any earlier one, so Cancel targets this scan.
				m_uninstallTask = this.m_iosDevice.AppUninstallManager.ScanApps(15,new AppItemChangedHandler(onAppItemDiscovered),new AppItemChangedHandler(onSingleAppScan),new SyncCompletedHandler(onScanAppCompleted),null);
			} catch (System.Exception e) 
			{
				// A scan that could not start still reaches the UI, as failed.
				onScanAppCompleted(this, new SyncCompletedEventArgs(null, SyncResult.Failed, 0, e.Message));
			}
		}

		/// <summary>
		/// Reads the device's count directly rather than the dictionary's size.
		/// </summary>
		public override int AppCount (){
			return this.m_iosDevice.AppUninstallManager.AppTotalCount;
		}

		/// <summary>
		/// Dictionary.Add throws on a duplicate identifier; the catch then swallows it, so the UI
		/// is not told the repeated app started scanning.
		/// </summary>
		private void onAppItemDiscovered(IAppItem appItem){
			try {
				lock (m_lock) {
					this.m_appItemDictionary.Add (appItem.Indentifier, appItem);
				}
				AppObj appObj = convetIAppItemToAppObj(appItem);
				this.m_SEAppUninstallManager.StartScanSingleApp (appObj);
			} catch (System.Exception) {
			}

		}

		/// <summary>
		/// Only forwards to the UI; the dictionary entry was already made when the app was
		/// discovered.
		/// </summary>
		private void onSingleAppScan(IAppItem appItem){
			try {
				AppObj appObj = convetIAppItemToAppObj(appItem);
				this.m_SEAppUninstallManager.ScanSingleAppFinish(appObj);
			} catch (System.Exception) {
			}

		}

		/// <summary>
		/// Copies the device's completion fields and maps each known SyncResult to the matching UI
		/// result; any other value becomes the enum's default.
		/// </summary>
		private void onScanAppCompleted(Object sender, SyncCompletedEventArgs args){
			try {
				SEAppUninstallResult appUninstallResult = new SEAppUninstallResult();
				appUninstallResult.Cancelled = args.Cancelled;
				appUninstallResult.ErrorCode = args.ErrorCode;
				appUninstallResult.ErrorText = args.ErrorText;
				appUninstallResult.ProgressPercentage = args.ProgressPercentage;

				switch (args.Result)
				{
				case ZALRELIN.Device.SyncResult.Unknown:
					appUninstallResult.Result = SafeEraser.AppUninstall.AppUninstallResult.kTaskResult_Unknown;
					break;
				case ZALRELIN.Device.SyncResult.Failed:
					appUninstallResult.Result = SafeEraser.AppUninstall.AppUninstallResult.kTaskResult_Failed;
					break;
				case ZALRELIN.Device.SyncResult.Success:
					appUninstallResult.Result = SafeEraser.AppUninstall.AppUninstallResult.kTaskResult_Success;
					break;
				case ZALRELIN.Device.SyncResult.Cancelled:
					appUninstallResult.Result = SafeEraser.AppUninstall.AppUninstallResult.kTaskResult_Cancelled;
					break;
				default:
					appUninstallResult.Result = default(SafeEraser.AppUninstall.AppUninstallResult);
					break;
				}
				this.m_SEAppUninstallManager.ScanAllAppFinish(appUninstallResult);
			} catch (System.Exception) {
			}

		}

		/// <summary>
		/// One unknown identifier throws KeyNotFoundException inside the loop, and the catch then
		/// drops the whole batch: for identifiers [a, b] with b unscanned, no uninstall starts and
		/// m_uninstallTask is left as before.
		/// </summary>
		public override void UninstallApp (NSArray appArray){
			if (appArray == null) {
				return;
			}
			try {
				List<IAppItem> appItemList = new List<IAppItem> ();
				uint index = 0;

				while(index < appArray.Count)
				{
					// Each array element is a native pointer that is wrapped back into an NSString
					// to get the lookup key.
					NSString identifier = (NSString)MonoMac.ObjCRuntime.Runtime.GetNSObject(appArray.ValueAt (index));

					IAppItem appItem;
					lock (m_lock) {
						appItem = this.m_appItemDictionary [identifier.ToString()];
					}
					appItemList.Add (appItem);

					index ++;
				}

				// Cleared before the call, so if UninstallApps throws, Cancel finds null and does
				// nothing instead of cancelling an older task.
				this.m_uninstallTask = null;
				m_uninstallTask = this.m_iosDevice.AppUninstallManager.UninstallApps(appItemList,new AppItemChangedHandler(onStartUninstallSingleApp),new UninstallAppItemCompletedHandler(onUninstallAppItemCompleted),new SyncCompletedHandler(onStartUninstallAllAppCompleted),null);
			} catch (System.Exception) {
			}
		}

		private void onStartUninstallSingleApp(IAppItem appItem){
			try {
				AppObj appObj = convetIAppItemToAppObj(appItem);
				this.m_SEAppUninstallManager.StartUninstallSingleApp(appObj);

			} catch (System.Exception) {
			}
		}

		/// <summary>
		/// The converted AppObj comes from the item in the event args, not from the dictionary.
		/// </summary>
		private void onUninstallAppItemCompleted(Object sender, UninstallAppItemCompleteEventargs args){
			try {
				AppObj appObj = convetIAppItemToAppObj(args.AppItem);
				SyncResult result = args.Result;
				SEAppUninstallResult seUninstallResult = new SEAppUninstallResult();
				// Any result other than Success, including Cancelled, is reported to the UI as
				// Failed for a single app.
				if (result == SyncResult.Success) {
					seUninstallResult.Result = SafeEraser.AppUninstall.AppUninstallResult.kTaskResult_Success;
				} else {
					seUninstallResult.Result = SafeEraser.AppUninstall.AppUninstallResult.kTaskResult_Failed;
				}
				this.m_SEAppUninstallManager.UninstallSingleAppFinish(appObj,seUninstallResult);

			} catch (System.Exception) {
			}
		}

		/// <summary>
		/// Same mapping as scan completion, reported through UninstallAllAppFinish instead.
		/// </summary>
		private void onStartUninstallAllAppCompleted(Object sender, SyncCompletedEventArgs args ){
			try {
				SEAppUninstallResult appUninstallResult = new SEAppUninstallResult();
				appUninstallResult.Cancelled = args.Cancelled;
				appUninstallResult.ErrorCode = args.ErrorCode;
				appUninstallResult.ErrorText = args.ErrorText;
				appUninstallResult.ProgressPercentage = args.ProgressPercentage;

				switch (args.Result)
				{
				case ZALRELIN.Device.SyncResult.Unknown:
					appUninstallResult.Result = SafeEraser.AppUninstall.AppUninstallResult.kTaskResult_Unknown;
					break;
				case ZALRELIN.Device.SyncResult.Failed:
					appUninstallResult.Result = SafeEraser.AppUninstall.AppUninstallResult.kTaskResult_Failed;
					break;
				case ZALRELIN.Device.SyncResult.Success:
					appUninstallResult.Result = SafeEraser.AppUninstall.AppUninstallResult.kTaskResult_Success;
					break;
				case ZALRELIN.Device.SyncResult.Cancelled:
					appUninstallResult.Result = SafeEraser.AppUninstall.AppUninstallResult.kTaskResult_Cancelled;
					break;
				default:
					appUninstallResult.Result = default(SafeEraser.AppUninstall.AppUninstallResult);
					break;
				}
				this.m_SEAppUninstallManager.UninstallAllAppFinish (appUninstallResult);
			} catch (System.Exception) {
			}
		}

		/// <summary>
		/// Builds a new array on each call with no try block, so device errors reach the caller;
		/// each conversion also rewrites that app's icon file.
		/// </summary>
		public override NSArray UninstallingApps()
		{
			NSMutableArray appObjs = new NSMutableArray ();
			List<IAppItem> appItems = this.m_iosDevice.AppUninstallManager.UninstallingApps;
			foreach (IAppItem item in appItems) {
				appObjs.Add (convetIAppItemToAppObj (item));
			}
			return appObjs;
		}

		/// <summary>
		/// Cancels whichever task, scan or uninstall, was started last.
		/// </summary>
		public override void Cancel()
		{
			try {
				if (null != m_uninstallTask) {
					m_uninstallTask.Cancel ();
				}
			} catch (System.Exception) {
			}
		}

		/// <summary>
		/// Called for every callback, so icon files are rewritten each time an app is reported.
		/// </summary>
		private AppObj convetIAppItemToAppObj(IAppItem appItem){
			AppObj appObj = new AppObj ();
			appObj.DisplayName = appItem.DisplayName;
			appObj.Path = appItem.Path;
			appObj.Identifier = appItem.Indentifier;
			DateTime time = appItem.LastUseTime;
			// Keeps only the date with zero padding: year 7, month 3, day 9 gives "0007-03-09".
			appObj.LastUseDate = string.Format ("{0:D4}-{1:D2}-{2:D2}", time.Year, time.Month, time.Day);
			appObj.InstallDate = appItem.InstallTime;
			appObj.Version = appItem.Version;
			appObj.TotalSize = appItem.AppSize;
			if (null != appItem.ImageData) {

				// Icons go to one fixed directory, created on first use; the file name is the
				// identifier plus ".png".
				String directory = "/Library/Application Support/ZALRELIN";
				String iconUrl = String.Format ("{0}/{1}.png", directory, appItem.Indentifier);
				if (!Directory.Exists (directory)) {
					Directory.CreateDirectory (directory);
				}
				// The result is ignored, so Icon is set to the path even when the write failed.
				ByteArrayToFile (iconUrl,appItem.ImageData);		
				appObj.Icon = iconUrl;
			}

			return appObj;
		}

		/// <summary>
		/// Returns true only after the whole array is written; FileMode.Create truncates an
		/// existing file, and a null array throws inside the try, giving false.
		/// </summary>
		public bool ByteArrayToFile(string _FileName, byte[] _ByteArray)
		{
			try
			{
				// Open file for writing; using closes it even when the write fails
				using (System.IO.FileStream _FileStream = new System.IO.FileStream(_FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
				{
				// Writes a block of bytes to this stream using data from a byte array.
				_FileStream.Write(_ByteArray, 0, _ByteArray.Length);

				// close file stream
				_FileStream.Close();
				}

				return true;
			}
			catch (Exception _Exception)
			{

				// Error
				Console.WriteLine("Exception caught in process: {0}", _Exception.ToString());
			}

			// error occured, return false
			return false;
		}

		/// <summary>
		/// Wraps the bytes in NSData and builds an NSImage from them.
		/// </summary>
		public NSImage GetImagefromByteArray(byte[] byteArrayIn)
		{
			return new NSImage(NSData.FromArray (byteArrayIn));
		}
	}
} 
