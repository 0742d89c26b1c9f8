/*
 * Event payloads raised by the item list. A change event carries the item and the action
 * performed; a commit event carries the item and the state it had just before AcceptChanges
 * committed it.
 */
using System;

namespace ZALRELIN.Device
{
	public class DataItemCommitedEventArgs : EventArgs
	{
		private IDataItem item;

		private DataItemState state;

		public IDataItem DataItem
		{
			get
			{
				return this.item;
			}
		}

		public DataItemState ItemState
		{
			get
			{
				return this.state;
			}
		}

		public DataItemCommitedEventArgs(IDataItem item, DataItemState state)
		{
			this.item = item;
			this.state = state;
		}
	}

	public class DataItemChangeEventArgs : EventArgs
	{
		private DataItemAction action;

		private IDataItem row;

		public DataItemAction Action
		{
			get
			{
				return this.action;
			}
		}

		public IDataItem DataItem
		{
			get
			{
				return this.row;
			}
		}

		public DataItemChangeEventArgs(IDataItem row, DataItemAction action)
		{
			this.row = row;
			this.action = action;
		}
	}
}
