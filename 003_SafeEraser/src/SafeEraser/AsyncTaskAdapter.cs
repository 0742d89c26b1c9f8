using SafeEraser.Wipe;
using ZALRELIN.Device;
using ZALRELIN.Device.IOS;

namespace SafeEraser
{
	/// <summary>
	/// Wraps one device-layer task for the native UI; every call does nothing while Task is null.
	/// </summary>
	public class AsyncTaskAdapter:SEAsyncTask
	{
		private IAsyncTask m_currentWipeTask;

		public AsyncTaskAdapter ()
		{
		}
		public IAsyncTask Task{
			set
			{
				if(value!=m_currentWipeTask)
				{
					m_currentWipeTask=value;
				}
			}
			get
			{
				return m_currentWipeTask;
			}
		}
		bool IsCurrentWipeTaskValid ()
		{
			return (m_currentWipeTask != null);
		}
		public override void Cancel()
		{
			if (this.IsCurrentWipeTaskValid())
				m_currentWipeTask.Cancel();
		}

		public override void WaitDone()
		{
			if (this.IsCurrentWipeTaskValid())
				m_currentWipeTask.WaitDone();
		}

		/// <summary>
		/// Passes nWaitTime unchanged; its unit and timeout behaviour come from the wrapped task.
		/// </summary>
		public override void WaitDone (int nWaitTime)
		{
			if (this.IsCurrentWipeTaskValid())
				m_currentWipeTask.WaitDone (nWaitTime);
		}
	}
}
