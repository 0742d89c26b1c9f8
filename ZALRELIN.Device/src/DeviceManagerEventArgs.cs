/*
 * Holds the event-argument classes for scans, backups, wipe steps, the scan that runs before photo
 * compression, and app uninstalls. Each constructor copies its arguments into private fields, and
 * properties hand them back with no null or range checks. The backup classes also let handlers
 * overwrite their single value. The two step-change classes carry an old and a new value and,
 * unlike the rest, don't derive from EventArgs. Only the uninstall class alters a value on the way
 * out.
 */
using System;

namespace ZALRELIN.Device
{
	public class ScanContentChangedEventArgs : EventArgs
	{
		private RecoverDataType curType;

		private int scanCount;


		private SyncResult result;

		private object scanObj;

		/// <summary>
		/// Used when no scanned object or count goes with the event, so scanObj stays null and
		/// scanCount stays 0.
		/// </summary>
		public ScanContentChangedEventArgs(RecoverDataType curType, SyncResult result)
		{
			this.result = result;
			this.curType = curType;
		}

		/// <summary>
		/// Runs the two-argument constructor first for the type and result, then adds the scanned
		/// object and the count.
		/// </summary>
		public ScanContentChangedEventArgs(object scanObj, RecoverDataType curType, int scanCount, SyncResult result) : this(curType, result)
		{
			this.scanObj = scanObj;
			this.scanCount = scanCount;
		}

		public object ScanObject
		{
			get
			{
				return this.scanObj;
			}
		}

		public RecoverDataType CurrentDataType
		{
			get
			{
				return this.curType;
			}
		}

		public int ScanCount
		{
			get
			{
				return this.scanCount;
			}
		}

		public SyncResult Result
		{
			get
			{
				return this.result;
			}
		}
	}

	public class BackupPathChangedEventArgs : EventArgs
	{
		private string backupPath;

		public string Path
		{
			get
			{
				return this.backupPath;
			}
			set
			{
				// Every handler gets the same args object, so whatever a handler sets here is what
				// any later reader of Path sees.
				this.backupPath = value;
			}
		}

		public BackupPathChangedEventArgs(string path)
		{
			this.Path = path;
		}
	}

	public class BackupDataTypeFinishedEventargs : EventArgs
	{
		private RecoverDataType finishedDataType;


		public RecoverDataType FinishedDataType
		{
			get
			{
				return this.finishedDataType;
			}
			set
			{
				this.finishedDataType = value;
			}
		}

		public BackupDataTypeFinishedEventargs(RecoverDataType completedDataType)
		{
			this.FinishedDataType = completedDataType;
		}
	}

	public class BackupFinishedEventargs : EventArgs
	{
		private bool completed;

		public bool BackupFinished
		{
			get
			{
				return this.completed;
			}
			set
			{
				this.completed = value;
			}
		}

		public BackupFinishedEventargs(bool completed)
		{
			this.BackupFinished = completed;
		}
	}

	public class ScanPrivacyTypeChangedEventArgs
	{
		private RecoverDataType oldStep;

		private RecoverDataType newStep;

		public RecoverDataType OldStep
		{
			get
			{
				return this.oldStep;
			}
		}

		public RecoverDataType NewStep
		{
			get
			{
				return this.newStep;
			}
		}

		public ScanPrivacyTypeChangedEventArgs(RecoverDataType oldType, RecoverDataType newType)
		{
			// The constructor's oldType and newType are stored under the step names. Argument
			// order matters: both have the same type, so a swapped call still compiles.
			this.oldStep = oldType;
			this.newStep = newType;
		}
	}

	public class WipeStepChangedEventArgs
	{
		private WipeStep oldStep;

		private WipeStep step;

		public WipeStep OldStep
		{
			get
			{
				return this.oldStep;
			}
		}

		public WipeStep Step
		{
			get
			{
				return this.step;
			}
		}

		public WipeStepChangedEventArgs(WipeStep oldStep, WipeStep step)
		{
			this.oldStep = oldStep;
			this.step = step;
		}
	}

	public class BeforeCompressScanArgs : EventArgs
	{
		private const int DefaultErrorCode = -1;

		private SyncResult result;

		private string errorText;

		private int erroCode;

		private int photoCount;

		public SyncResult Result
		{
			get
			{
				return this.result;
			}
		}

		public string ErrorText
		{
			get
			{
				return this.errorText;
			}
		}

		public int ErrorCode
		{
			get
			{
				return this.erroCode;
			}
		}

		public int PhotoCount
		{
			get
			{
				return this.photoCount;
			}
		}

		public BeforeCompressScanArgs(SyncResult result, string errorText, int errorCode, int photoCount)
		{
			this.result = result;
			this.errorText = errorText;
			this.erroCode = errorCode;
			// Nothing is validated, so a null errorText or a negative photoCount is stored as
			// given.
			this.photoCount = photoCount;
		}

		/// <summary>
		/// The default error code is -1 with empty error text, for results that carry no error.
		/// </summary>
		public BeforeCompressScanArgs(SyncResult result, int photoCount) : this(result, string.Empty, DefaultErrorCode, photoCount)
		{
		}
	}

	public class UninstallAppItemCompleteEventargs : EventArgs
	{
		private IAppItem appItem;

		private SyncResult result;

		public IAppItem AppItem
		{
			get
			{
				return this.appItem;
			}
		}


		public SyncResult Result
		{
			get
			{
				// Any result other than Success or Failed is reported as Failed, so handlers only
				// ever see these two values.
				if (this.result == SyncResult.Success || this.result == SyncResult.Failed)
				{
					return this.result;
				}
				return SyncResult.Failed;
			}
		}

		public UninstallAppItemCompleteEventargs(IAppItem app, SyncResult result)
		{
			this.appItem = app;
			// The result is kept raw and narrowed each time Result is read, so any value other
			// than Success or Failed stored here reads back as Failed.
			this.result = result;
		}
	}
}
