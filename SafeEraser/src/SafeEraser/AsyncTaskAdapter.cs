/*
 * Presents an IAsyncTask as an SEAsyncTask by forwarding Cancel and both WaitDone calls to the
 * wrapped task. While no task is set, these calls do nothing, so an adapter handed out before its
 * task starts, or without one, can still be cancelled or waited on.
 */
using SafeEraser.Wipe;
using ZALRELIN.Device;
using ZALRELIN.Device.IOS;

namespace SafeEraser
{
	public class AsyncTaskAdapter:SEAsyncTask
	{
		private IAsyncTask m_task;

		public AsyncTaskAdapter ()
		{
		}
		public IAsyncTask Task{
			set
			{
				if(value!=m_task)
				{
					m_task=value;
				}
			}
			get
			{
				return m_task;
			}
		}
		bool IsTaskValid ()
		{
			return (m_task != null);
		}
		public override void Cancel()
		{
			if (this.IsTaskValid())
				m_task.Cancel();
		}

		public override void WaitDone()
		{
			if (this.IsTaskValid())
				m_task.WaitDone();
		}

		public override void WaitDone (int nWaitTime)
		{
			if (this.IsTaskValid())
				m_task.WaitDone (nWaitTime);
		}
	}
}
