/*
 * Runs scan or clean passes on the device's CleanManager for each rubbish kind named in a
 * GarbageFileCategory flag set, and reports to SEGarbageCleanManager. ScanGarbage and
 * ClearupGarbage both start an AsyncTask whose work loops over the chosen kinds, waits for each
 * device task, and after a scan pushes the found files to the UI. The AsyncTaskAdapter returned to
 * the caller travels with progress, per-file changes and completion, so the UI can tell tasks
 * apart. Ignore and CancelIgnore switch per-app categories on the latest scanned app list, using
 * the two paired static arrays.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SafeEraser.GarbageClean;
using SafeEraser.Wipe;
using ZALRELIN.Device;
using ZALRELIN.Device.IOS;
using MonoMac.AppKit;
using MonoMac.Foundation;

namespace SafeEraser
{
	/// <summary>
	/// Adapts the native garbage-clean delegate to the device's CleanManager. GarbageFileCategory
	/// flag 1 &lt;&lt; (n - 1) names RubbishFileType n (LogFile = 1 ... UninstallingApp = 8).
	/// </summary>
	public class RubbishCleanManagerAdapter : SEGarbageCleanManagerDelegate
	{
		/// <summary>
		/// There is no setter; the parameterless constructor leaves this null, and any work that
		/// then reads CleanManager throws.
		/// </summary>
		private IMobileDevice m_device;
		private SEGarbageCleanManager m_SEGarbageCleanManager;

		// ApplicationGarbageCategory flags and their AppRubbishType namesakes, pair by pair.
		private static readonly ApplicationGarbageCategory[] s_appCategories = {
			ApplicationGarbageCategory.kApplicationGarbageCategory_Cache,
			ApplicationGarbageCategory.kApplicationGarbageCategory_Cookie,
			ApplicationGarbageCategory.kApplicationGarbageCategory_Temp
		};
		/// <summary>
		/// Must keep the same length and order as s_appCategories, because setIgnore pairs them by
		/// index.
		/// </summary>
		private static readonly AppRubbishType[] s_appRubbishTypes = {
			AppRubbishType.Cache,
			AppRubbishType.Cookie,
			AppRubbishType.Tmp
		};

		public RubbishCleanManagerAdapter()
		{
		}

		public RubbishCleanManagerAdapter(IOSDevice device)
		{
			this.m_device = device;
		}

		public SEGarbageCleanManager CleanUI{
			get{
				return this.m_SEGarbageCleanManager;
			}
			set{
				this.m_SEGarbageCleanManager = value;
			}
		}

		/// <summary>
		/// Scans every kind the flags name, one after another; when a kind is done its files (apps
		/// with their files, for AppRubbish) go to the UI.
		/// </summary>
		public override SEAsyncTask ScanGarbage (GarbageFileCategory nCategory)
		{
			return startTask (nCategory, true);
		}

		public override SEAsyncTask ClearupGarbage (GarbageFileCategory nCategory)
		{
			return startTask (nCategory, false);
		}

		private AsyncTaskAdapter startTask(GarbageFileCategory nCategory, bool isScan)
		{
			// Created before the task so the work delegate and progress handler can capture it; it
			// is also passed as user state, which onTaskCompleted casts back.
			AsyncTaskAdapter ocTask = new AsyncTaskAdapter ();
			AsyncTask task = new AsyncTask (delegate(AsyncTask sender, object state) {
				return onWork (sender, ocTask, nCategory, isScan);
			}, null, new SyncCompletedHandler (onTaskCompleted), ocTask);
			ocTask.Task = task;
			// Attached before Start, so progress from the start of the work reaches the handler.
			task.ProgressChanged += delegate(object sender, ProgressChangedEventArgs e) {
				try {
					SETaskProgress progress = new SETaskProgress ();
					progress.ProgressPercentage = e.ProgressPercentage;
					this.m_SEGarbageCleanManager.TaskProgressChanged (ocTask, progress);
				} catch (System.Exception) {
				}
			};
			task.Start ();
			return ocTask;
		}

		/// <summary>
		/// Runs on the task's thread. Cancelling the task cancels the kind in progress; the first
		/// kind that does not succeed ends the task with its error.
		/// </summary>
		private bool onWork(AsyncTask sender, AsyncTaskAdapter ocTask, GarbageFileCategory nCategory, bool isScan)
		{
			IRubbishCleanManager manager = this.m_device.CleanManager;
			// Each file worked on reaches the UI once, through cleaningChanged, with its app.
			CleaningItemChangedHandler cleaningChanged = delegate(string appName, IRubbishFileInfo fileInfo) {
				onContentChanged (ocTask, fileInfo, appName);
			};

			List<RubbishFileType> types = new List<RubbishFileType> ();
			// Enum.GetValues lists values in ascending order, so kinds run in that order; for
			// example flags 1 | 4 select kinds 1 and 3, since toCategory gives 1 << 0 and 1 << 2.
			foreach (RubbishFileType type in Enum.GetValues (typeof(RubbishFileType))) {
				if (type != RubbishFileType.None && (nCategory & toCategory (type)) != 0) {
					types.Add (type);
				}
			}
			// One IncStep per kind fills the whole progress range; an empty flag set leaves the
			// loop unrun and the task returns true.
			sender.StepCount = types.Count;
			foreach (RubbishFileType type in types) {
				IAsyncTask typeTask;
				if (isScan) {
					// Only the per-file handler is passed; the device task is awaited below
					// instead of through callbacks.
					typeTask = manager.ScanRubbish (type, cleaningChanged, null, null, null);
				} else {
					typeTask = manager.CleanUp (type, cleaningChanged, null, null, null);
				}
				// A failed or cancelled kind skips every later kind, but files from earlier kinds
				// of a scan were already sent to the UI.
				if (!sender.WaitTaskDone (typeTask) || !typeTask.IsSuccessCompleted) {
					return false;
				}
				if (isScan) {
					addGarbage (manager, type);
				}
				sender.IncStep ();
			}
			return true;
		}

		private void addGarbage(IRubbishCleanManager manager, RubbishFileType type)
		{
			// Each file of an ordinary kind is reported under its kind's flag; a null list reports
			// nothing.
			if (type != RubbishFileType.AppRubbish) {
				IRubbishFileList list = manager.GetRubbishList (type);
				if (list != null) {
					foreach (IRubbishFileInfo fileInfo in list) {
						this.m_SEGarbageCleanManager.AddCommonGarbageFile (convertToGarbageFile (fileInfo), toCategory (type));
					}
				}
				return;
			}
			foreach (IAppRubbish app in manager.AppJunkList) {
				SEPhoneApplication application = new SEPhoneApplication ();
				application.Identifier = app.Indentifier;
				application.DisplayName = app.DisplayName;
				application.Path = app.Path;
				if (null != app.ImageData) {
					// The icon is built from the raw image bytes; apps without image data keep no
					// icon.
					application.UpdateImageIcon (new NSImage (NSData.FromArray (app.ImageData)));
				}
				application.UpdateTotalSize (app.TotalSize);
				this.m_SEGarbageCleanManager.AddPhoneApplication (application);

				// Cache, cookie, temp order matches s_appCategories, so index i gives each list's
				// category; null lists are skipped.
				IRubbishFileList[] lists = { app.CacheList, app.CookieList, app.TempList };
				for (int i = 0; i < lists.Length; i++) {
					if (lists [i] == null) {
						continue;
					}
					foreach (IRubbishFileInfo fileInfo in lists [i]) {
						this.m_SEGarbageCleanManager.AddApplicationGarbageFile (convertToGarbageFile (fileInfo), app.Indentifier, s_appCategories [i]);
					}
				}
			}
		}

		/// <summary>
		/// The file being worked on, with the app it belongs to when there is one.
		/// </summary>
		private void onContentChanged(AsyncTaskAdapter ocTask, IRubbishFileInfo fileInfo, string appName)
		{
			try {
				SEGarbageFile file = convertToGarbageFile (fileInfo);
				// A null appName means the file belongs to no app, so the overload without an app
				// is used.
				if (appName != null) {
					this.m_SEGarbageCleanManager.ContentChanged (ocTask, file, appName);
				} else {
					this.m_SEGarbageCleanManager.ContentChanged (ocTask, file);
				}
			} catch (System.Exception) {
			}
		}

		private void onTaskCompleted(Object sender, SyncCompletedEventArgs args)
		{
			try {
				this.m_SEGarbageCleanManager.TaskFinished ((AsyncTaskAdapter)args.UserState, ScanDataTransformer.CreateTaskProgress (args));
			} catch (System.Exception) {
			}
		}

		/// <summary>
		/// Works on the apps of the latest AppRubbish scan; an identifier it did not find answers
		/// false.
		/// </summary>
		public override bool Ignore (string identifier, ApplicationGarbageCategory type)
		{
			return setIgnore (identifier, type, true);
		}

		public override bool CancelIgnore (string identifier, ApplicationGarbageCategory type)
		{
			return setIgnore (identifier, type, false);
		}

		private bool setIgnore(string identifier, ApplicationGarbageCategory type, bool ignore)
		{
			try {
				// When type sets none of the three flags, app is never used and the result stays
				// false; if Find yields null, the first call on app throws and the catch returns
				// false.
				IAppRubbish app = this.m_device.CleanManager.AppJunkList.Find (identifier);
				bool result = false;
				for (int i = 0; i < s_appCategories.Length; i++) {
					if ((type & s_appCategories [i]) != 0) {
						result = ignore ? app.Ignore (s_appRubbishTypes [i]) : app.CancelIgnore (s_appRubbishTypes [i]);
						// Stops at the first failing category; categories already changed stay
						// changed, so Cache | Temp with a failing Temp returns false with Cache
						// still applied.
						if (!result) {
							break;
						}
					}
				}
				return result;
			} catch (System.Exception) {
				return false;
			}
		}

		public override void DisposeTask (SEAsyncTask task)
		{
			ClearupManagerAdapter.DisposeTaskAdapter (task);
		}

		private static GarbageFileCategory toCategory(RubbishFileType type)
		{
			if (type == RubbishFileType.None) {
				return GarbageFileCategory.kGarbageFileCategory_None;
			}
			// Kind n maps to bit n - 1; for example kind 8 gives 1 << 7 = 128.
			return (GarbageFileCategory)(1 << ((int)type - 1));
		}

		private SEGarbageFile convertToGarbageFile(IRubbishFileInfo fileInfo)
		{
			SEGarbageFile file = new SEGarbageFile ();
			file.FileName = fileInfo.FileName;
			file.FilePath = fileInfo.FilePath;
			file.FileSize = fileInfo.FileSize;
			// The category comes from the file's own FileType, not from the kind being scanned.
			file.Category = toCategory (fileInfo.FileType);
			return file;
		}
	}
}
