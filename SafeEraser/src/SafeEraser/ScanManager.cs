/*
 * Connects the device layer's scan manager to an SEScanManagerUI for three operations: backup,
 * deleted-data scans and app listing. Each start method asks m_mobiledevice.ScanManager for a
 * task, keeps it for cancelling, and passes in handler methods. Those handlers turn device event
 * args into UI types (SEScanResult, ScanDataType, Cocoa objects) and call the UI. Mobiledevice and
 * SEScanManagerUI must be set before any operation starts. If a backup or scan cannot start, the
 * exception becomes a Failed completion sent through the normal handler. Content events from every
 * instance pass through one static lock.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using SafeEraser.Scan;
using SafeEraserCocoa;

using ZALRELIN.Device;
using ZALRELIN.Device.IOS;
using System.IO;
using MonoMac.Foundation;
using MonoMac.AppKit;
using MonoMac.CoreGraphics;

namespace SafeEraser
{
	public class ScanManager:CSharpScanDelegate
	{
		SEScanManagerUI m_SEScanManagerUI;
		IMobileDevice m_mobiledevice;
		IAsyncTask m_currentBackupTask;
		IAsyncTask m_currentScanTask;
		/// <summary>
		/// This lock is static, so it is shared by all ScanManager instances, and content handlers
		/// of different instances also run one at a time.
		/// </summary>
		static object lockobject = new object();

		public ScanManager ()
		{
		}
		public SEScanManagerUI SEScanManagerUI{
			set{
				m_SEScanManagerUI=value;
			}
			get{
				return m_SEScanManagerUI;
			}
		}
		public IMobileDevice Mobiledevice{
			set{
				m_mobiledevice=value;
			}
			get{
				return m_mobiledevice;
			}
		}
		#region backup
		public override void Backup (SEBackupKind kind, bool isTrial)
		{
			try
			{
			// The field is cleared before the call, so if BackupData throws, no earlier task is
			// left behind for CancelBackup to cancel.
			m_currentBackupTask = null;
			// kind is cast by numeric value, so SEBackupKind and BackupFunctionKind must keep
			// matching values.
			m_currentBackupTask =m_mobiledevice.ScanManager.BackupData((BackupFunctionKind)kind,isTrial,m_backupPathChangedEventhandler,m_backupTypeCompletedEventHandler,m_backupSyncCompletedEventHandler,m_backupCompletedEventHandler,null);
			m_currentBackupTask.ProgressChanged+=m_progressChangedEventHandler;
			}
			catch (Exception ex)
			{
				// A backup that could not start still reaches the UI, as failed.
				m_backupSyncCompletedEventHandler(this, new SyncCompletedEventArgs(null, SyncResult.Failed, 0, ex.Message));
			}

		}

		/// <summary>
		/// Exceptions thrown by the UI are caught here and dropped, so they do not reach the device
		/// layer that raised the event; the other handlers below do the same.
		/// </summary>
		void m_progressChangedEventHandler(object sender, System.ComponentModel.ProgressChangedEventArgs e)
		{
			try
			{
				m_SEScanManagerUI.BackupProgress(e.ProgressPercentage);
			}
			catch (Exception ex)
			{
			}
		}
		void m_backupPathChangedEventhandler(object sender, BackupPathChangedEventArgs e)
		{
			try
			{
				m_SEScanManagerUI.BackupPath(e.Path);
			}
			catch (Exception ex)
			{
			}
			return;
		}
		void m_backupTypeCompletedEventHandler(object sender, BackupDataTypeFinishedEventargs e)
		{
			try{
			// The finished type is cast to ScanDataType by numeric value, so the two enums must
			// keep matching values.
			m_SEScanManagerUI.BackupDataType((ScanDataType)e.FinishedDataType);
			}
			catch (Exception ex)
			{
			}
		}
		/// <summary>
		/// Maps the device-layer SyncResult onto ScanTaskResult; any value without a case, such as
		/// Timeout, becomes kScanResult_Unknown.
		/// </summary>
		void m_backupSyncCompletedEventHandler(object sender, SyncCompletedEventArgs e)
		{
			try{
				var scanResult = new SEScanResult();
				scanResult.Cancelled = e.Cancelled;
				scanResult.ErrorCode = e.ErrorCode;
				scanResult.ErrorText = e.ErrorText;
				scanResult.ProgressPercentage = e.ProgressPercentage;
				switch (e.Result)
				{
				case SyncResult.Cancelled:
					scanResult.Result= ScanTaskResult.kScanResult_Cancelled;
					break;
				case SyncResult.Success:
					scanResult.Result= ScanTaskResult.kScanResult_Success;
					break;
				case SyncResult.Failed:
					scanResult.Result= ScanTaskResult.kScanResult_Failed;
					break;
				default:
					scanResult.Result=ScanTaskResult.kScanResult_Unknown;
					break;
				}

			// Backup completion goes to BackupCompleted; the separate backup-finished event is
			// sent to BackupFinish below.
			m_SEScanManagerUI.BackupCompleted(scanResult);
			}
			catch (Exception ex)
			{
			}
		}
		void m_backupCompletedEventHandler(object sender, BackupFinishedEventargs e)
		{
			try{
			m_SEScanManagerUI.BackupFinish(e.BackupFinished);
			}
			catch (Exception ex)
			{
			}
		}
		public override void CancelBackup()
		{
			try{
			// If no backup has started, or the last start failed, the field is null, and the
			// resulting exception is caught, so the call does nothing.
			m_currentBackupTask.Cancel();
			}
			catch (Exception ex)
			{
			}
		}

		public override string DeviceBackupPath()
		{
			System.Console.WriteLine("[CSharpScanDelegate DeviceBackupPath] backup path = ");
			return m_mobiledevice.ScanManager.DeviceBackupPath;
		}

		#endregion

		#region scandata
		public override void ScanDeletedData(MonoMac.Foundation.NSArray dataTypes, string scanPath)
		{
			try{
			System.Collections.Generic.List<RecoverDataType> scanTypesList = new System.Collections.Generic.List<RecoverDataType>();
			// Each element is read as an NSNumber and cast to RecoverDataType. For example, an
			// array holding 1 and 3 gives a list with RecoverDataType values 1 and 3, and an empty
			// array gives an empty list.
			for(uint index=0;index<dataTypes.Count;index++)
			{
				NSNumber number = new NSNumber(dataTypes.ValueAt(index));
				scanTypesList.Add((RecoverDataType)number.IntValue);
			}
			m_currentScanTask = null;
			// This multi-type overload also takes a type-changed handler, which reports each move
			// from one data type to the next; the single-type scan below omits it.
			m_currentScanTask =m_mobiledevice.ScanManager.ScanPrivacyData(scanTypesList,m_scanPrivacyTypeChangedEventHandler,m_scanContentChangedEventHandler,m_syncCompletedEventHandler,null);
			m_currentScanTask.ProgressChanged+=m_scanProgressChanged;
			}
			catch (Exception ex)
			{
				// A scan that could not start still reaches the UI, as failed.
				m_syncCompletedEventHandler(this, new SyncCompletedEventArgs(null, SyncResult.Failed, 0, ex.Message));
			}

		}
		public override void ScanDeletedPrivacyData(ScanDataType dataType, string scanPath)
		{
			try{
			m_currentScanTask = null;
			// This scans a single type; dataType is cast to RecoverDataType by numeric value.
			m_currentScanTask =m_mobiledevice.ScanManager.ScanPrivacyData((RecoverDataType)dataType,m_scanContentChangedEventHandler,m_syncCompletedEventHandler,null);
			m_currentScanTask.ProgressChanged+=m_scanProgressChanged;
			}
			catch (Exception ex)
			{
				// A scan that could not start still reaches the UI, as failed.
				m_syncCompletedEventHandler(this, new SyncCompletedEventArgs(null, SyncResult.Failed, 0, ex.Message));
			}
		}
		void m_scanProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
		{
			try
			{
				m_SEScanManagerUI.ScanDeletedDataProgress(e.ProgressPercentage);
			}
			catch (Exception ex)
			{
			}
		}

		void m_scanPrivacyTypeChangedEventHandler(object sender, ScanPrivacyTypeChangedEventArgs e)
		{
			try{
			m_SEScanManagerUI.ScanDeletedDataTypeChanged((ScanDataType)e.NewStep,(ScanDataType)e.OldStep);
			}
			catch (Exception ex)
			{
			}
		}

		void m_scanContentChangedEventHandler(object sender, ScanContentChangedEventArgs e)
		{
			try{
			// The whole conversion and UI call run inside the lock, so a new content event waits
			// until the UI has taken the previous item.
			lock(lockobject){
			var currentDataType = e.CurrentDataType;
			var count = e.ScanCount;
			var deletedData = e.ScanObject;

			
			// An event that carries no object is dropped without a UI call, whatever its Result.
			if(deletedData == null)
				return;
			
			var scanResult = new SEScanResult();
			
			switch (e.Result)
			{
			case SyncResult.Cancelled:
				scanResult.Result= ScanTaskResult.kScanResult_Cancelled;
				break;
			case SyncResult.Success:
				scanResult.Result= ScanTaskResult.kScanResult_Success;
				break;
			case SyncResult.Failed:
				scanResult.Result= ScanTaskResult.kScanResult_Failed;
				break;
			default:
				scanResult.Result=ScanTaskResult.kScanResult_Unknown;
				break;
			}
			
			// data starts as an empty NSObject, and the default case leaves it that way. A type
			// without a case therefore still reaches the UI as an empty object; only a Create call
			// that returns null is filtered out below.
			NSObject data = new NSObject();
			switch (currentDataType)
			{
			case RecoverDataType.SE_Contact:
				data = ScanDataTransformer.CreateDeletedContact((IDeletedContact)deletedData);
				break;
			case RecoverDataType.SE_Message:
				data = ScanDataTransformer.CreateDeletedMessage((IThreadItem)deletedData);
				// Each message adds a 5 ms pause while the lock is held, which delays any other
				// content event waiting on it.
				System.Threading.Thread.Sleep(5);
				break;
			case RecoverDataType.SE_CallHistory:
				data = ScanDataTransformer.CreateDeletedCallHistory((ICallHistory)deletedData);
				break;
			case RecoverDataType.SE_CalendarReminder:
				data = ScanDataTransformer.CreateDeletedCalendarReminder((IDeletedCalendarReminder)deletedData);
				break;
			case RecoverDataType.SE_Notes:
				data = ScanDataTransformer.CreateDeletedNotes((INote)deletedData);
				break;
			case RecoverDataType.SE_SafariBookmark:
				data = ScanDataTransformer.CreateDeletedSafariBookmark((IDeletedSafariBookMark)deletedData);
				break;
			case RecoverDataType.SE_Photos:
				data = ScanDataTransformer.CreateDeletedPhotos((IDeletedPhoto)deletedData);
				break;
			case RecoverDataType.SE_VoiceMemo:
				data = ScanDataTransformer.CreateDeletedVoiceMemo((IDeletedVoiceMemo)deletedData);
				break;
			default:
				break;
			}
			if(data != null)
			{
				// The running count and the data type, cast back to ScanDataType, go out with each
				// item.
				m_SEScanManagerUI.ScanDeletedDataContentChanged(data,scanResult,count,(ScanDataType)currentDataType);
			}
			}
			}
			catch (Exception ex)
			{
			}
		}
		
		/// <summary>
		/// Ends a scan with the same SyncResult-to-ScanTaskResult mapping that backup completion
		/// uses, and sends the outcome to ScanDeletedDataFinish.
		/// </summary>
		void m_syncCompletedEventHandler(object sender, SyncCompletedEventArgs e)
		{
			try{
			var scanResult = new SEScanResult();
			scanResult.Cancelled = e.Cancelled;
			scanResult.ErrorCode = e.ErrorCode;
			scanResult.ErrorText = e.ErrorText;
			scanResult.ProgressPercentage = e.ProgressPercentage;
			switch (e.Result)
			{
			case SyncResult.Cancelled:
				scanResult.Result= ScanTaskResult.kScanResult_Cancelled;
				break;
			case SyncResult.Success:
				scanResult.Result= ScanTaskResult.kScanResult_Success;
				break;
			case SyncResult.Failed:
				scanResult.Result= ScanTaskResult.kScanResult_Failed;
				break;
			default:
				scanResult.Result=ScanTaskResult.kScanResult_Unknown;
				break;
			}
			
			m_SEScanManagerUI.ScanDeletedDataFinish(scanResult);
			}
			catch (Exception ex)
			{
			}
		}
		public override void CancelScan()
		{
			try{
			// GetApps also stores its task in m_currentScanTask, so CancelScan after GetApps
			// cancels the app listing. With no task set, the exception is caught and nothing
			// happens.
			m_currentScanTask.Cancel();
			}
			catch (Exception ex)
			{
			}
		}

		#endregion
		 
		#region GetApps
		public override void GetApps(bool isGetIcon)
		{
			// Unlike backup and scans, this has no try/catch, so a failure to start reaches the
			// caller and no completion is sent to the UI.
			m_currentScanTask = m_mobiledevice.ScanManager.GetApps(isGetIcon,OnGetAppsCompleted);
			m_currentScanTask.ProgressChanged += OnGetAppsProgressChanged;
		}
		public void OnGetAppsProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
		{
			m_SEScanManagerUI.GetAppsProgress(e.ProgressPercentage);
		}
		public void OnGetAppsCompleted(object sender, SyncCompletedEventArgs e)
		{
			// The completion args are not read, so the UI learns that listing ended but not
			// whether it succeeded.
			m_SEScanManagerUI.GetAppsFinish();
		}
		public override int AppCount()
		{
			// Returns the scan manager's InvalidAppsCount, not the length of UserApps.
			return m_mobiledevice.ScanManager.InvalidAppsCount;
		}
		/// <summary>
		/// Returns false when writing fails and logs the exception; the stream is closed either way.
		/// </summary>
		public bool ByteArrayToFile(string _FileName, byte[] _ByteArray)
		{
			try
			{
				// Open file for writing
				using (System.IO.FileStream _FileStream =
					new System.IO.FileStream(_FileName, System.IO.FileMode.Create,
					                         System.IO.FileAccess.Write))
				{
				// Writes a block of bytes to this stream using data from
				// a byte array.
				_FileStream.Write(_ByteArray, 0, _ByteArray.Length);

				// close file stream
				_FileStream.Close();
				}

				return true;
			}
			catch (Exception _Exception)
			{
				// Error
				Console.WriteLine("Exception caught in process: {0}",
				                  _Exception.ToString());
			}

			// error occured, return false
			return false;
		}
		/// <summary>
		/// Wraps the bytes in NSData and builds an NSImage from them.
		/// </summary>
		public NSImage GetImagefromByteArray(byte[] byteArrayIn)
		{
			NSData data =  NSData.FromArray(byteArrayIn);
			return new NSImage(data);
		}
		public override NSArray AllApps()
		{
			NSMutableArray appList = new NSMutableArray();
			// Builds one AppObj per user app in the device's order. An app without image data gets
			// no icon, and an empty list gives an empty array.
			List<IAppItem> items = m_mobiledevice.ScanManager.UserApps;
			foreach (IAppItem app in items)
			{					
				var appitem = new SafeEraser.Model.AppObj();
				appitem.DisplayName = app.DisplayName;
				appitem.Identifier = app.Indentifier;

				appitem.Path = app.Path;
				if (app.ImageData!= null)
				{
					appitem.ImageIcon = GetImagefromByteArray(app.ImageData);
				}
				appList.Add(appitem);
			}
			return appList;
		}
		#endregion
	}
}
