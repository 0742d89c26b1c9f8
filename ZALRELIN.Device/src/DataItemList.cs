/*
 * Stores items as T but exposes them as TI through IList<TI>, casting every incoming TI to T, so a
 * TI that is not a T throws InvalidCastException. Public adds attach the item and raise Add
 * events. Public removals drop an Added item at once but only mark other items deleted, leaving
 * them in place until their own AcceptChanges calls back to remove them. Items report edits
 * through the explicit IDataItemList methods, which raise the public events, and each commit bumps
 * a version counter read through SyncVersion. The List-prefixed methods change storage without
 * raising events.
 */
using System;
using System.Collections.Generic;

namespace ZALRELIN.Device
{
	public class DataItemList<T, TI> : IList<TI>, System.Collections.ICollection, IDataItemList where T : IDataItem, TI
	{
		/// <summary>
		/// Wraps the inner List&lt;T&gt; enumerator and yields each element as TI; Dispose does
		/// nothing.
		/// </summary>
		[Serializable]
		public struct TIEnumerator : IEnumerator<TI>, System.Collections.IEnumerator, IDisposable
		{
			private IEnumerator<T> inner;

			internal TIEnumerator(IEnumerator<T> inner)
			{
				this.inner = inner;
			}

			public void Dispose()
			{
			}

			public bool MoveNext()
			{
				return this.inner.MoveNext();
			}

			public TI Current
			{
				get
				{
					return this.inner.Current;
				}
			}

			object System.Collections.IEnumerator.Current
			{
				get
				{
					return this.inner.Current;
				}
			}

			void System.Collections.IEnumerator.Reset()
			{
				this.inner.Reset();
			}
		}

		private List<T> list;

		private int version;

		public event DataItemChangeEventHandler ItemChanging;

		public event DataItemChangeEventHandler ItemChanged;

		public event DataItemCommitedEventHandler ItemCommited;

		public DataItemList()
		{
			this.list = new List<T>();
		}

		public void AcceptChanges()
		{
			// This iterates a copy because committing a deleted item removes it from this list,
			// which would break a live enumeration.
			T[] snapshot = this.list.ToArray();

			for (int i = 0; i < snapshot.Length; i++)
			{
				snapshot[i].AcceptChanges();
			}
		}

		public void RejectChanges()
		{
			// A copy is needed here too, since rejecting an Added item removes it.
			T[] snapshot = this.list.ToArray();

			for (int i = 0; i < snapshot.Length; i++)
			{
				snapshot[i].RejectChanges();
			}
		}

		/// <summary>
		/// When the parent item is Added, every sub-item needs saving, so all are returned; a
		/// Modified parent gets only the changed sub-items, and any other state gets none.
		/// </summary>
		public T[] GetSubChanges(DataItemState mainItemState)
		{
			if (mainItemState == DataItemState.Added)
			{
				return this.list.ToArray();
			}
			if (mainItemState == DataItemState.Modified)
			{
				return this.GetChanges(DataItemState.Added | DataItemState.Deleted | DataItemState.Modified);
			}
			return new T[0];
		}

		public T[] GetChanges()
		{
			return this.GetChanges(DataItemState.Added | DataItemState.Deleted | DataItemState.Modified);
		}

		public bool Modified
		{
			get
			{
				DataItemState dataItemState = DataItemState.Added | DataItemState.Deleted | DataItemState.Modified;

				foreach (T current in this.list)
				{
					// This is a bitwise test, so an item matches if its state shares any flag with
					// the mask.
					if ((current.ItemState & dataItemState) != 0)
					{
						return true;
					}
				}

				return false;
			}
		}

		public T[] GetChanges(DataItemState states)
		{
			List<T> changes = new List<T>(this.Count);

			foreach (T current in this.list)
			{
				if ((current.ItemState & states) != 0)
				{
					changes.Add(current);
				}
			}

			return changes.ToArray();
		}

		void IDataItemList.ListRemove(IDataItem item)
		{
			this.list.Remove((T)item);
		}

		public void ListAdd(T item)
		{
			item.Attach(this);
			this.list.Add(item);
		}

		public void ListRemove(T item)
		{
			this.list.Remove(item);
		}

		public void ListRemoveAt(int index)
		{
			this.list.RemoveAt(index);
		}

		public void ListClear()
		{
			// The version is bumped before clearing; no events are raised and the items are not
			// detached.
			this.IncVersion();
			this.list.Clear();
		}

		private void AddInternal(T item)
		{
			item.Attach(this);
			((IDataItemList)this).RaiseItemChanging(item, DataItemAction.Add);
			this.ListAdd(item);
			((IDataItemList)this).RaiseItemChanged(item, DataItemAction.Add);
		}

		private void RemoveInternal(T item)
		{
			// An item that was never committed has nothing to roll back, so it is dropped
			// directly; other items stay as Deleted until they are committed or rejected.
			if (item.ItemState == DataItemState.Added)
			{
				this.ListRemove(item);
				return;
			}
			item.Delete();
		}

		public void Add(TI item)
		{
			this.AddInternal((T)item);
		}

		public void Insert(int index, T item)
		{
			item.Attach(this);
			((IDataItemList)this).RaiseItemChanging(item, DataItemAction.Add);
			this.list.Insert(index, item);
			((IDataItemList)this).RaiseItemChanged(item, DataItemAction.Add);
		}

		public void Insert(int index, TI item)
		{
			this.Insert(index, (T)item);
		}

		public bool Remove(TI item)
		{
			// If the item is absent, this returns false and raises no event.
			bool found = this.IndexOf(item) >= 0;
			if (found)
			{
				this.RemoveInternal((T)item);
			}
			return found;
		}

		public void RemoveAt(int index)
		{
			this.RemoveInternal(this.list[index]);
		}

		public void Clear()
		{
			// This iterates a copy because removing Added items changes the list during the loop.
			foreach (T current in this.list.ToArray())
			{
				this.RemoveInternal(current);
			}
		}

		public int IndexOf(TI item)
		{
			return this.list.IndexOf((T)item);
		}

		public bool Contains(TI item)
		{
			return this.list.Contains((T)item);
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			this.list.CopyTo(array, arrayIndex);
		}

		/// <summary>
		/// Elements are copied one by one because List&lt;T&gt;.CopyTo needs a T array; the target
		/// must hold Count elements starting at arrayIndex.
		/// </summary>
		public void CopyTo(TI[] array, int arrayIndex)
		{
			for (int i = 0; i < this.list.Count; i++)
			{
				array[i + arrayIndex] = this.list[i];
			}
		}

		public void CopyTo(Array array, int arrayIndex)
		{
			((System.Collections.ICollection)this.list).CopyTo(array, arrayIndex);
		}

		public TI this[int index]
		{
			get
			{
				return this.list[index];
			}
			set
			{
				// The slot is replaced without attaching the item or raising events.
				this.list[index] = (T)value;
			}
		}

		public int Count
		{
			get
			{
				return this.list.Count;
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return ((System.Collections.IList)this.list).IsReadOnly;
			}
		}

		public bool IsSynchronized
		{
			get
			{
				return ((System.Collections.ICollection)this.list).IsSynchronized;
			}
		}

		public object SyncRoot
		{
			get
			{
				return ((System.Collections.ICollection)this.list).SyncRoot;
			}
		}

		public IEnumerator<TI> GetEnumerator()
		{
			return new DataItemList<T, TI>.TIEnumerator(this.list.GetEnumerator());
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return ((System.Collections.IEnumerable)this.list).GetEnumerator();
		}

		void IDataItemList.RaiseItemChanging(IDataItem row, DataItemAction action)
		{
			DataItemChangeEventArgs args = new DataItemChangeEventArgs(row, action);
			this.OnItemChanging(args);
		}

		void IDataItemList.RaiseItemChanged(IDataItem row, DataItemAction action)
		{
			DataItemChangeEventArgs e = new DataItemChangeEventArgs(row, action);
			this.OnItemChanged(e);
		}

		void IDataItemList.RaiseItemCommited(IDataItem row, DataItemState state)
		{
			DataItemCommitedEventArgs e = new DataItemCommitedEventArgs(row, state);
			this.OnItemCommited(e);
		}

		protected virtual void OnItemChanging(DataItemChangeEventArgs e)
		{
			// The delegate is copied to a local so that the null check and the call see the same
			// delegate.
			DataItemChangeEventHandler itemChanging = this.ItemChanging;
			if (itemChanging != null)
			{
				itemChanging(this, e);
			}
		}

		protected virtual void OnItemChanged(DataItemChangeEventArgs e)
		{
			DataItemChangeEventHandler itemChanged = this.ItemChanged;
			if (itemChanged != null)
			{
				itemChanged(this, e);
			}
		}

		protected virtual void OnItemCommited(DataItemCommitedEventArgs e)
		{
			DataItemCommitedEventHandler itemCommited = this.ItemCommited;
			if (itemCommited != null)
			{
				itemCommited(this, e);
			}
			// This runs after the handlers, so SyncVersion advances once per committed item.
			this.IncVersion();
		}

		public int IncVersion()
		{
			return ++this.version;
		}

		public int SyncVersion
		{
			get
			{
				return this.version;
			}
		}
	}
}
