/*
 * Tracks one record through editing and committing using three references: the committed original,
 * the current record and a pending edit copy. The state is never stored; it is worked out by
 * comparing the original and current references. Until Attach links a list, committing an edit,
 * accepting and deleting change nothing, and rejecting only drops the edit copy. Each change that
 * does happen is reported through that list's changing, changed and committed callbacks. The usual
 * order is BeginEdit, change Record, EndEdit, then AcceptChanges or RejectChanges.
 */
using System;

namespace ZALRELIN.Device
{
	public abstract class DataItem<T> : IDataItem where T: class, ICloneable, new()
	{
		private IDataItemList list;

		/// <summary>
		/// Null means the item was never committed, so while a current record is set the item reads
		/// as Added.
		/// </summary>
		private T originalRecord;

		private T currentRecord;

		private T editCurrentCopy;

		public DataItem()
		{
			// A new item holds only a current record, so once it is attached it reads as Added.
			this.currentRecord = Activator.CreateInstance<T>();
		}

		public void Attach(IDataItemList list)
		{
			this.list = list;
		}

		public void Detach()
		{
			// The current record is kept, so an item attached again reads as Added.
			this.editCurrentCopy = default(T);
			this.originalRecord = default(T);
			this.list = null;
		}

		public void BeginEdit()
		{
			this.editCurrentCopy = this.CloneRecord(this.currentRecord);
		}

		public void EndEdit()
		{
			if (this.list == null)
			{
				return;
			}

			if (this.currentRecord != null && this.editCurrentCopy != null)
			{
				this.list.RaiseItemChanging(this, DataItemAction.Change);
				// The clone is a new reference, so an Unchanged item now reads as Modified.
				this.currentRecord = this.editCurrentCopy;
				this.editCurrentCopy = default(T);
				this.list.RaiseItemChanged(this, DataItemAction.Change);
			}
		}

		public void CancelEdit()
		{
			this.editCurrentCopy = default(T);
		}

		public void AcceptChanges()
		{
			this.EndEdit();
			if (this.list == null)
			{
				return;
			}

			if (this.currentRecord != this.originalRecord)
			{
				// The state is read before committing because afterwards the original equals the
				// current record, which gives Unchanged, or Detached for a delete where both are
				// null.
				DataItemState itemState = this.ItemState;
				this.list.RaiseItemChanging(this, DataItemAction.Commit);
				this.originalRecord = this.currentRecord;
				this.list.RaiseItemChanged(this, DataItemAction.Commit);
				this.list.RaiseItemCommited(this, itemState);
				if (itemState == DataItemState.Deleted)
				{
					this.currentRecord = default(T);
					this.list.ListRemove(this);
				}
			}
		}

		private T CloneRecord(T record)
		{
			if (record != null)
			{
				return (T)record.Clone();
			}
			return default(T);
		}

		public void RejectChanges()
		{
			this.CancelEdit();
			if (this.list == null)
			{
				return;
			}

			// A Modified or Deleted item returns to its original; an Added item has no original,
			// so it is removed from the list after the changed event.
			if (this.currentRecord != this.originalRecord)
			{
				this.list.RaiseItemChanging(this, DataItemAction.Rollback);
				if (this.originalRecord != null)
				{
					this.currentRecord = this.originalRecord;
				}
				this.list.RaiseItemChanged(this, DataItemAction.Rollback);
				if (this.originalRecord == null)
				{
					this.currentRecord = default(T);
					this.list.ListRemove(this);
				}
			}
		}

		public void Delete()
		{
			if (this.list == null)
			{
				return;
			}

			if (this.currentRecord != null)
			{
				this.list.RaiseItemChanging(this, DataItemAction.Delete);
				// Keeps the deleted data reachable through Record and OriginalRecord until the
				// delete is committed; a committed original stays, so a rollback restores it.
				if (this.originalRecord == null)
				{
					this.originalRecord = this.currentRecord;
				}
				this.currentRecord = default(T);
				this.list.RaiseItemChanged(this, DataItemAction.Delete);
			}
		}

		public void SetAdded()
		{
			if (this.ItemState != DataItemState.Unchanged)
			{
				throw new Exception("Can't set records in other states to DataItemState.Added. DataItemState has to be DataItemState.Unchanged.");
			}
			this.list.RaiseItemChanging(this, DataItemAction.Change);
			this.originalRecord = default(T);
			this.list.RaiseItemChanged(this, DataItemAction.Change);
		}

		public void SetModified()
		{
			if (this.ItemState != DataItemState.Added)
			{
				if (this.ItemState != DataItemState.Unchanged)
				{
					throw new Exception("Can't set records in other states to DataItemState.Added. DataItemState has to be DataItemState.Unchanged.");
				}
				this.list.RaiseItemChanging(this, DataItemAction.Change);
				// Cloning the original gives the current record a distinct reference, which
				// ItemState reads as Modified; an Added item is left as it is.
				this.currentRecord = this.CloneRecord(this.originalRecord);
				this.list.RaiseItemChanged(this, DataItemAction.Change);
			}
		}

		public T Record
		{
			get
			{
				// The edit copy comes first, then the current record, then the original, so
				// pending edits are visible and a deleted item still exposes its data.
				if (this.editCurrentCopy != null)
				{
					return this.editCurrentCopy;
				}
				if (this.currentRecord != null)
				{
					return this.currentRecord;
				}
				if (this.originalRecord != null)
				{
					return this.originalRecord;
				}
				return default(T);
			}
		
			protected set
			{
				this.currentRecord = value;
			}
		}

		public T OriginalRecord
		{
			get
			{
				if (this.originalRecord == null)
				{
					throw new Exception("OriginalRecord has no value.");
				}
				return this.originalRecord;
			}
		}

		public T CurrentRecord
		{
			get
			{
				if (this.currentRecord == null)
				{
					throw new Exception("CurrentRecord has no value.");
				}
				return this.currentRecord;
			}
		}

		public DataItemState ItemState
		{
			get
			{
				if (this.list == null)
				{
					return DataItemState.Detached;
				}
				// This compares references, not field values: after EndEdit the current record is
				// a fresh clone, so the item reads as Modified even if no field changed.
				if (this.originalRecord == this.currentRecord)
				{
					if (this.originalRecord == null)
					{
						return DataItemState.Detached;
					}
					return DataItemState.Unchanged;
				}
				else
				{
					if (this.originalRecord == null)
					{
						return DataItemState.Added;
					}
					if (this.currentRecord == null)
					{
						return DataItemState.Deleted;
					}
					return DataItemState.Modified;
				}
			}
		}

		public bool HasChange
		{
			get
			{
				// This is true exactly when an attached item would read as Added, Deleted or
				// Modified.
				return this.originalRecord != this.currentRecord;
			}
		}
	}
}
