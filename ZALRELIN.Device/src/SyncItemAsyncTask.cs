/*
 * Runs a work callback for one data item and, when it completes, commits the item's pending
 * changes on success and raises an item-level event carrying the sync action. The action is either
 * passed in or derived from the item's state. Completion follows a fixed order: the base handlers
 * first, then AcceptChanges, then the item event.
 */
using System;

namespace ZALRELIN.Device
{
    public class SyncItemAsyncTask : AsyncTask
    {
        SyncItemAction action;
        IDataItem dataItem;
        SyncItemCompletedHandler itemCompleted;
        public SyncItemAsyncTask(AsyncTaskWorkCallback workCallback, object workUserState, SyncCompletedHandler completed, object completeUserState, SyncItemCompletedHandler itemCompleted, SyncItemAction action, IDataItem dataItem)
            : base(workCallback, workUserState, completed, completeUserState)
        {
            this.itemCompleted = itemCompleted;
            this.action = action;
            this.dataItem = dataItem;
            SyncObject = dataItem;
        }
        /// <summary>
        /// An item state other than Added, Modified or Deleted, or a null item, leaves action at
        /// its default value.
        /// </summary>
        public SyncItemAsyncTask(AsyncTaskWorkCallback workCallback, object workUserState, SyncCompletedHandler completed, object completeUserState, SyncItemCompletedHandler itemCompleted, IDataItem dataItem)
            : base(workCallback, workUserState, completed, completeUserState)
        {
            this.dataItem = dataItem;
            this.itemCompleted = itemCompleted;
            SyncObject = dataItem;
            if (dataItem != null)
            {
                switch (dataItem.ItemState)
                {
                    case DataItemState.Added:
                        this.action = SyncItemAction.Add;
                        break;
                    case DataItemState.Modified:
                        this.action = SyncItemAction.Change;
                        break;
                    case DataItemState.Deleted:
                        this.action = SyncItemAction.Delete;
                        break;
                }
            }
        }

        public IDataItem DataItem { get { return dataItem; } }
        public SyncItemAction Action { get { return action; } }
        public event SyncItemCompletedHandler ItemCompleted
        {
            add { itemCompleted += value; }
            remove { itemCompleted -= value; }
        }

        /// <summary>
        /// AcceptChanges runs only on Success, so a failed or cancelled item keeps its pending
        /// state. The item event reuses the user state, error code and text from the completion
        /// arguments, adding the item and its action.
        /// </summary>
        protected override void OnCompleted(SyncCompletedEventArgs e)
        {
            base.OnCompleted(e);
            if (dataItem != null)
            {
                if (e.Result == SyncResult.Success)
                    dataItem.AcceptChanges();
            }
            if (itemCompleted != null)
                itemCompleted(this, new SyncItemCompletedEventArgs(e.UserState, dataItem, e.Result, e.ErrorCode, e.ErrorText, action));
        }
    }
}
