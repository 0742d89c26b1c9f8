/*
 * Each public task method wraps one ClearUpManager call in an AsyncTaskAdapter that is handed back
 * to the native UI. If the call throws before a task exists, a DummyAsyncTask carries the
 * exception message instead, built with the same completion handler and user state. startTask
 * forwards progress, and onTaskCompleted reports the finish by casting the user state back to that
 * adapter. Loading turns each device item into a model and records the model handle against the
 * device item in m_itemDictionary; DeletePrivacy and the photo copy read that through
 * findDeviceItem, so they only work on items from an earlier load and not after ResetPrivacyData.
 * m_lock guards that dictionary and the list of photo-copy tasks, which both UI calls and
 * completion callbacks touch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using global::SafeEraser.Model;
using SafeEraser.PrivacyClean;
using SafeEraser.Wipe;
using ZALRELIN.Device;
using ZALRELIN.Device.IOS;
using MonoMac.Foundation;

namespace SafeEraser
{
	/// <summary>
	/// Adapts the native privacy-clean delegate to the device's ClearUpManager. PrivacyCategory and
	/// ClearUpType share their bits. Loaded items reach the UI as models; the UI names items back
	/// by those model objects, whose handles map to the device items.
	/// </summary>
	public class ClearupManagerAdapter : SEPrivacyCleanManagerDelegate
	{
		/// <summary>
		/// Set only by the device constructor. After the parameterless one it stays null, and each
		/// task method's try turns the resulting exception into a failed dummy task.
		/// </summary>
		private IMobileDevice m_device;
		/// <summary>
		/// Receives the items, progress and finish notices, so set it through CleanUI before
		/// starting tasks. Every call on it sits in a try that drops errors, including the one a
		/// null reference raises.
		/// </summary>
		private SEPrivacyCleanManager m_SEPrivacyCleanManager;

		// model handle -> device item, filled by loadPrivacy:
		private Dictionary<IntPtr,object> m_itemDictionary;
		/// <summary>
		/// Tasks started by saveImage. Nothing here removes a finished one; only StopSaveImage
		/// empties the list.
		/// </summary>
		private List<IAsyncTask> m_saveImageTasks;
		private Object m_lock;

		public ClearupManagerAdapter()
		{
			this.m_itemDictionary = new Dictionary<IntPtr, object>();
			this.m_saveImageTasks = new List<IAsyncTask>();
			this.m_lock = new System.Object();
		}

		public ClearupManagerAdapter(IOSDevice device) : this()
		{
			this.m_device = device;
		}

		public SEPrivacyCleanManager CleanUI{
			get{
				return this.m_SEPrivacyCleanManager;
			}
			set{
				this.m_SEPrivacyCleanManager = value;
			}
		}

		/// <summary>
		/// Loads the category, then hands each item of its list to the UI before the task finishes.
		/// </summary>
		public override SEAsyncTask LoadPrivacy (PrivacyCategory nCategory)
		{
			// Created before the device call so it can go in as the user state; onTaskCompleted
			// casts args.UserState back to it to tell the UI which task finished.
			AsyncTaskAdapter ocTask = new AsyncTaskAdapter ();
			ClearUpType type = (ClearUpType)nCategory;
			IAsyncTask task;
			try {
				// The delegate captures type, so the completion callback knows which flags to
				// walk; the loaded items are then read back through TryGetList rather than from
				// the event args.
				task = this.m_device.ClearUpManager.Load (type, delegate(object sender, SyncCompletedEventArgs e) {
					onLoadCompleted (type, sender, e);
				}, ocTask);
			} catch (System.Exception ex) {
				// The UI always gets an adapter whether or not the device call started, and the
				// exception message travels in the dummy task instead of being thrown.
				task = new DummyAsyncTask (false, ex.Message, new SyncCompletedHandler (onTaskCompleted), ocTask);
			}
			return startTask (ocTask, task);
		}

		private void onLoadCompleted(ClearUpType type, Object sender, SyncCompletedEventArgs args)
		{
			try {
				// A combined category is handed out one flag at a time, each with its own list.
				foreach (ClearUpType flag in Enum.GetValues (typeof(ClearUpType))) {
					// Example: with type Contact|SMS, Contact and SMS pass and Note is skipped
					// because (type & Note) != Note. None is excluded by name, so it never reaches
					// convertToModel.
					if (flag == ClearUpType.None || (type & flag) != flag) {
						continue;
					}
					// A null list means that flag has nothing to hand out; the flag is skipped,
					// not reported as a failure.
					IList list = this.m_device.ClearUpManager.TryGetList (flag);
					if (list == null) {
						continue;
					}
					foreach (object deviceItem in list) {
						NSObject model = convertToModel (flag, deviceItem);
						lock (m_lock) {
							// The indexer replaces an entry whose handle is already present rather
							// than throwing.
							this.m_itemDictionary [model.Handle] = deviceItem;
						}
						// The entry is stored before the UI sees the model, so a delete or copy
						// request for it can already be resolved.
						this.m_SEPrivacyCleanManager.AddPrivacyItem (model, (PrivacyCategory)flag);
					}
				}
			} catch (System.Exception) {
			}
			// Runs even when a conversion or UI call threw above, so the load always reaches a
			// finish. Items already added stay added, and the remaining ones are not sent.
			onTaskCompleted (sender, args);
		}

		public override SEAsyncTask ClearPrivacy (PrivacyCategory nCategory)
		{
			AsyncTaskAdapter ocTask = new AsyncTaskAdapter ();
			IAsyncTask task;
			try {
				// Needs no loaded items; the category goes to the device as given.
				task = this.m_device.ClearUpManager.ClearAll ((ClearUpType)nCategory, new SyncCompletedHandler (onTaskCompleted), ocTask);
			} catch (System.Exception ex) {
				task = new DummyAsyncTask (false, ex.Message, new SyncCompletedHandler (onTaskCompleted), ocTask);
			}
			return startTask (ocTask, task);
		}

		/// <summary>
		/// deleteItemIDs holds model objects handed out by loadPrivacy:. One that names no loaded
		/// item fails the whole task and nothing is deleted.
		/// </summary>
		public override SEAsyncTask DeletePrivacy (PrivacyCategory nCategory, NSArray deleteItemIDs)
		{
			AsyncTaskAdapter ocTask = new AsyncTaskAdapter ();
			IAsyncTask task;
			try {
				List<object> deletingList = new List<object> ();
				// NSArray.Count is unsigned, hence the uint index.
				for (uint index = 0; index < deleteItemIDs.Count; index++) {
					// ValueAt yields the raw native pointer, which is the same value as the
					// model's Handle used as the key in onLoadCompleted, so no managed wrapper is
					// needed for the lookup.
					deletingList.Add (findDeviceItem (deleteItemIDs.ValueAt (index)));
				}
				task = this.m_device.ClearUpManager.Delete ((ClearUpType)nCategory, deletingList, new SyncCompletedHandler (onTaskCompleted), ocTask);
			} catch (System.Exception ex) {
				task = new DummyAsyncTask (false, ex.Message, new SyncCompletedHandler (onTaskCompleted), ocTask);
			}
			return startTask (ocTask, task);
		}

		public override SEAsyncTask Restore ()
		{
			AsyncTaskAdapter ocTask = new AsyncTaskAdapter ();
			IAsyncTask task;
			try {
				task = this.m_device.ClearUpManager.Restore (new SyncCompletedHandler (onTaskCompleted), ocTask);
			} catch (System.Exception ex) {
				task = new DummyAsyncTask (false, ex.Message, new SyncCompletedHandler (onTaskCompleted), ocTask);
			}
			return startTask (ocTask, task);
		}

		/// <summary>
		/// photoPaths holds the paths of photo files on this computer to import into the phone's
		/// photo library.
		/// </summary>
		public override SEAsyncTask SavePhotoLibrary (NSArray photoPaths)
		{
			AsyncTaskAdapter ocTask = new AsyncTaskAdapter ();
			IAsyncTask task;
			try {
				List<string> pathList = new List<string> ();
				for (uint index = 0; index < photoPaths.Count; index++) {
					// GetNSObject wraps the pointer. An element that is not an NSString makes the
					// cast throw, which fails the whole task just as an unknown item does in
					// DeletePrivacy.
					NSString path = (NSString)MonoMac.ObjCRuntime.Runtime.GetNSObject (photoPaths.ValueAt (index));
					pathList.Add (path.ToString ());
				}
				task = this.m_device.ClearUpManager.SavePhotoLibrary (pathList, new SyncCompletedHandler (onTaskCompleted), ocTask);
			} catch (System.Exception ex) {
				task = new DummyAsyncTask (false, ex.Message, new SyncCompletedHandler (onTaskCompleted), ocTask);
			}
			return startTask (ocTask, task);
		}

		/// <summary>
		/// Copies each loaded photo into backupPath; when a copy is done the item reads Loaded, with
		/// LocalPath naming the copy.
		/// </summary>
		public override void SaveImage (NSArray items, string backupPath)
		{
			// Each item has its own try, so one that is not a photo or was never loaded is skipped
			// and the rest are still copied.
			for (uint index = 0; index < items.Count; index++) {
				try {
					PhotoItem item = (PhotoItem)MonoMac.ObjCRuntime.Runtime.GetNSObject (items.ValueAt (index));
					saveImage (item, backupPath);
				} catch (System.Exception) {
				}
			}
		}

		/// <summary>
		/// The photo's path already comes from this device, so the system version is not needed to
		/// find it.
		/// </summary>
		public override void SaveImageItem (PhotoItem item, string backupPath, int version)
		{
			try {
				saveImage (item, backupPath);
			} catch (System.Exception) {
			}
		}

		private void saveImage(PhotoItem item, string backupPath)
		{
			// Throws if the model was not handed out by a load or was dropped by a reset, and the
			// cast throws if the loaded item is not an IPhoto; callers swallow both.
			IPhoto photo = (IPhoto)findDeviceItem (item.Handle);
			string localPath = Path.Combine (backupPath, photo.FileName);
			// Created before Read so the copy has a folder to land in; an existing folder is left
			// as it is.
			Directory.CreateDirectory (backupPath);
			item.Loading = true;
			item.Loaded = false;
			// The user state is null because this completion is handled by the closure, not by
			// onTaskCompleted, so the UI gets no TaskFinished for photo copies.
			IAsyncTask task = photo.Read (localPath, delegate(object sender, SyncCompletedEventArgs e) {
				try {
					item.Loading = false;
					// On failure or cancel only Loading clears; Loaded stays false and LocalPath
					// keeps its earlier value.
					if (e.Result == SyncResult.Success) {
						item.LocalPath = localPath;
						item.Loaded = true;
					}
				} catch (System.Exception) {
				}
			}, null);
			lock (m_lock) {
				this.m_saveImageTasks.Add (task);
			}
		}

		public override void StopSaveImage ()
		{
			List<IAsyncTask> tasks;
			lock (m_lock) {
				// Snapshot and clear under the lock, then cancel outside it, so no device call
				// runs while the lock is held. A Cancel that throws does not stop the others.
				tasks = new List<IAsyncTask> (this.m_saveImageTasks);
				this.m_saveImageTasks.Clear ();
			}
			foreach (IAsyncTask task in tasks) {
				try {
					task.Cancel ();
				} catch (System.Exception) {
				}
			}
		}

		public override void ReportPrivacyWipeType (PrivacyCategory nCategory)
		{
			try {
				// Errors are dropped, and the method returns nothing to the UI either way.
				this.m_device.ClearUpManager.ReportWipeType ((ClearUpType)nCategory, WipeSomeCategory.None);
			} catch (System.Exception) {
			}
		}

		/// <summary>
		/// Drops every loaded list; items handed out before can no longer be named.
		/// </summary>
		public override void ResetPrivacyData ()
		{
			try {
				lock (m_lock) {
					// Cleared before the device lists are reinitialized, so if InitializeAllList
					// throws the dictionary is already empty.
					this.m_itemDictionary.Clear ();
				}
				this.m_device.ClearUpManager.InitializeAllList ();
			} catch (System.Exception) {
			}
		}

		/// <summary>
		/// Disposing a task that has not finished cancels it.
		/// </summary>
		public override void DisposeTask (SEAsyncTask task)
		{
			DisposeTaskAdapter (task);
		}

		internal static void DisposeTaskAdapter(SEAsyncTask task)
		{
			try {
				// Anything that is not an AsyncTaskAdapter, or an adapter whose Task is already
				// null, is left untouched.
				AsyncTaskAdapter ocTask = task as AsyncTaskAdapter;
				if (ocTask != null && ocTask.Task != null) {
					IDisposable disposable = ocTask.Task as IDisposable;
					// Cleared before Dispose, so a second call for the same adapter does nothing.
					ocTask.Task = null;
					if (disposable != null) {
						disposable.Dispose ();
					}
				}
			} catch (System.Exception) {
			}
		}

		private object findDeviceItem(IntPtr handle)
		{
			lock (m_lock) {
				object deviceItem;
				if (!this.m_itemDictionary.TryGetValue (handle, out deviceItem)) {
					// The message names the handle, so a failed task shows which item was missing.
					throw new KeyNotFoundException (String.Format ("No loaded item #{0}", handle));
				}
				return deviceItem;
			}
		}

		private AsyncTaskAdapter startTask(AsyncTaskAdapter ocTask, IAsyncTask task)
		{
			ocTask.Task = task;
			// Each progress event becomes a fresh SETaskProgress with only the percentage set; the
			// finish arrives through onTaskCompleted instead.
			task.ProgressChanged += delegate(object sender, ProgressChangedEventArgs e) {
				try {
					SETaskProgress progress = new SETaskProgress ();
					progress.ProgressPercentage = e.ProgressPercentage;
					this.m_SEPrivacyCleanManager.TaskProgressChanged (ocTask, progress);
				} catch (System.Exception) {
				}
			};
			return ocTask;
		}

		private void onTaskCompleted(Object sender, SyncCompletedEventArgs args)
		{
			try {
				// Works only for tasks started with an AsyncTaskAdapter as user state;
				// CreateTaskProgress carries over result, error and cancel state.
				this.m_SEPrivacyCleanManager.TaskFinished ((AsyncTaskAdapter)args.UserState, ScanDataTransformer.CreateTaskProgress (args));
			} catch (System.Exception) {
			}
		}

		private NSObject convertToModel(ClearUpType type, object deviceItem)
		{
			// Called with one flag at a time. Calendar and Reminder share one builder.
			switch (type) {
			case ClearUpType.Contact:
				return ScanDataTransformer.CreateDeletedContact ((IDeletedContact)deviceItem);
			case ClearUpType.SMS:
				return ScanDataTransformer.CreateDeletedMessage ((IThreadItem)deviceItem);
			case ClearUpType.CallHistory:
				return ScanDataTransformer.CreateDeletedCallHistory ((ICallHistory)deviceItem);
			case ClearUpType.Calendar:
			case ClearUpType.Reminder:
				return ScanDataTransformer.CreateDeletedCalendarReminder ((IDeletedCalendarReminder)deviceItem);
			case ClearUpType.Note:
				return ScanDataTransformer.CreateDeletedNotes ((INote)deviceItem);
			case ClearUpType.Photo:
				return ScanDataTransformer.CreatePhoto ((IPhoto)deviceItem);
			case ClearUpType.BrowserHistory:
				IBrowserHistory history = (IBrowserHistory)deviceItem;
				SafariHistoryItem historyItem = new SafariHistoryItem ();
				historyItem.Name = history.PageName;
				historyItem.URL = history.Url;
				historyItem.Date = ScanDataTransformer.DateText (history.Date);
				return historyItem;
			case ClearUpType.BrowserCache:
				IBrowserCache cache = (IBrowserCache)deviceItem;
				SafariCacheItem cacheItem = new SafariCacheItem ();
				cacheItem.Name = cache.Name;
				cacheItem.Size = cache.Size;
				cacheItem.Date = ScanDataTransformer.DateText (cache.CreateTime);
				cacheItem.DevPath = cache.DevPath;
				return cacheItem;
			case ClearUpType.Cookies:
				IBrowserCookie cookie = (IBrowserCookie)deviceItem;
				SafariCookieItem cookieItem = new SafariCookieItem ();
				cookieItem.PageTitle = cookie.PageTitle;
				cookieItem.PageURL = cookie.PageUrl;
				return cookieItem;
			default:
				// Every flag not listed above falls here and is read as a keyboard record.
				IKeyboardRecord record = (IKeyboardRecord)deviceItem;
				KeyBoardCacheItem keyboardItem = new KeyBoardCacheItem ();
				keyboardItem.Input = record.Input;
				keyboardItem.Words = record.Words;
				keyboardItem.Times = record.Times;
				keyboardItem.DBFileName = record.DBFileName;
				return keyboardItem;
			}
		}
	}
}
