/*
 * Serves as the eraser delegate. It starts full or partial wipes on the device's WipeManager and
 * passes their progress, step changes and completion to an SEEraserManager. Each start returns a
 * new AsyncTaskAdapter; if the device or its WipeManager is missing, that adapter has no task.
 * ocTask holds the adapter of the most recent started wipe, and every UI callback reports against
 * it. Partial-wipe categories build up through ReportPartiallyWipeType and are reported before a
 * part wipe begins.
 */
using SafeEraser.Wipe;
using ZALRELIN.Device;
using ZALRELIN.Device.IOS;
using System.ComponentModel;


namespace SafeEraser
{
	public class WipeAdapter:SEEraserManagerDelegate
	{
		private IMobileDevice m_device;
		private SEEraserManager m_SEEraserManager;
		private AsyncTaskAdapter ocTask;
		private IAsyncTask m_currentWipeTask;

		// Categories reported for a partial wipe.
		private WipeSomeCategory partWipeCategory;

		/// <summary>
		/// With this constructor m_device stays null, so both start methods return adapters with no
		/// task.
		/// </summary>
		public WipeAdapter()
		{
			
		}
		
		public WipeAdapter(IOSDevice device)
		{
			m_device = device;			
		}
		/// <summary>
		/// The setter has no getter; until it is set, IsUIValid is false and every handler sends
		/// nothing.
		/// </summary>
		public SEEraserManager WipeUI {
			set
			{
				if(value!=m_SEEraserManager)
				{
					m_SEEraserManager = value;
				}
			}
		}
		public bool IsWipeManagerValid ()
		{
			return ((m_device != null) && (m_device.WipeManager != null));
		}
		public bool IsUIValid()
		{
			return (m_SEEraserManager != null);
		}
		public override SEAsyncTask StartFullWipe(SafeEraser.Wipe.WipeLevel nLevel,WipeCategories nCategories)
		{
			// This local hides the field of the same name. The field is assigned only once the
			// WipeManager check passes, so a failed start leaves the previous adapter in place.
			AsyncTaskAdapter ocTask = new AsyncTaskAdapter();
			if (this.IsWipeManagerValid())
			{
				var wipeManager = m_device.WipeManager;
				this.ocTask = ocTask;
				// The adapter is given to FullWipe before its Task is set, and its Task is filled
				// from the returned task right after.
				this.m_currentWipeTask = wipeManager.FullWipe (WipeEnumAdapter.ConvertToLowerWipeLevel (nLevel), WipeEnumAdapter.ConvertToLowerWipeCategories (nCategories),SyncCompletedHandler, WipeStepChangedHandler, ocTask);
				ocTask.Task = this.m_currentWipeTask;
				this.m_currentWipeTask.ProgressChanged+=ProgressChanged;
			}
			return ocTask;
		}
		public override SEAsyncTask StartPartWipe(SafeEraser.Wipe.WipeLevel nLevel,PartiallyWipeCategories nCategories)
		{
			AsyncTaskAdapter ocTask = new AsyncTaskAdapter();
			if (this.IsWipeManagerValid()) {
				var wipeManager = m_device.WipeManager;
				this.ocTask = ocTask;
				// partWipeCategory is only ever ORed into, so categories reported for earlier part
				// wipes stay set here.
				wipeManager.ReportWipeType (this.partWipeCategory);
				this.m_currentWipeTask = wipeManager.PartWipe (WipeEnumAdapter.ConvertToLowerWipeLevel (nLevel), WipeEnumAdapter.ConvertToLowerWipeSomeCategories (nCategories),SyncCompletedHandler, WipeStepChangedHandler, ocTask, true);
				this.m_currentWipeTask.ProgressChanged+=ProgressChanged;
				ocTask.Task = this.m_currentWipeTask;
			}
			return ocTask;
		}
		/// <summary>
		/// Sends only the percentage, tagged with the current adapter; nothing is sent when the UI
		/// is unset or e is null.
		/// </summary>
		private void ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
		{
			if(IsUIValid())
			{
			if(e != null)
			{
				SETaskProgress progress = new SETaskProgress ();
				AsyncTaskAdapter task = this.ocTask;
				progress.ProgressPercentage = e.ProgressPercentage;
				m_SEEraserManager.TaskProgressChanged(task,progress);
			}

			}
		}
		/// <summary>
		/// Any result without a matching case, such as Timeout, is reported as Unknown. Nothing is sent if the UI
		/// is unset or the event args are null.
		/// </summary>
		private void SyncCompletedHandler(object sender, SyncCompletedEventArgs e)
		{
			if(IsUIValid())
			{
			if (e != null)
			{
				SETaskProgress progress = new SETaskProgress ();
				AsyncTaskAdapter task = this.ocTask;
				progress.Cancelled = e.Cancelled;
				progress.ErrorCode = e.ErrorCode;
				progress.ErrorText = e.ErrorText;
				progress.ProgressPercentage = e.ProgressPercentage;
				switch (e.Result) 
				{
				case SyncResult.Unknown:
					{
						progress.Result = TaskResult.kTaskResult_Unknown;
						break;
					}
				case SyncResult.Cancelled:
					{
						progress.Result = TaskResult.kTaskResult_Cancelled;
						break;
					}
				case SyncResult.Success:
					{
						progress.Result = TaskResult.kTaskResult_Success;
						break;
					}
				case SyncResult.Failed:
					{
						progress.Result = TaskResult.kTaskResult_Failed;
						break;
					}
				default:
				{
					progress.Result = TaskResult.kTaskResult_Unknown;
					break;
				}
				}
				m_SEEraserManager.TaskStepFinished(task,progress);
			}
			}
		}
		private void WipeStepChangedHandler(object sender, WipeStepChangedEventArgs e)
		{
			if(IsUIValid())
			{
			if (e != null)
			{
				// Both the new step and the old step are converted to UI steps before
				// TaskStepChanged is called.
				m_SEEraserManager.TaskStepChanged (this.ocTask, WipeEnumAdapter.ConvertToUIWipeStep (e.Step), WipeEnumAdapter.ConvertToUIWipeStep (e.OldStep));
			}
			}
		}
		public override void ReportPartiallyWipeType(PartiallyWipeCategories nCategory)
		{
			// Each call adds a converted category with a bitwise OR, so reporting two categories
			// one after another leaves both set.
			partWipeCategory |= WipeEnumAdapter.ConvertToLowerWipeSomeCategories(nCategory);
		}
	}
}
