/*
 * Builds tasks that are finished at construction and report a fixed result. Three constructors
 * call the given handler directly and set isCompleted themselves; the one that takes only an item
 * handler keeps it and calls Complete, so OnCompleted turns completion into an item event.
 */
using System;

namespace ZALRELIN.Device
{
    public class DummyAsyncTask : BaseAsyncTask
    {
        /// <summary>
        /// Item handler kept only by the constructor that completes through Complete.
        /// </summary>
        SyncItemCompletedHandler itemCompleted;
        /// <summary>
        /// Unlike the other direct overloads, isCompleted is set here only after the handler has
        /// returned.
        /// </summary>
        public DummyAsyncTask(bool result, SyncItemCompletedHandler completed, object userState)
        {
            isSuccess = result;
            this.userState = userState;
            if (completed != null)
            {
                SyncResult sResult =  result ? SyncResult.Success : SyncResult.Failed;
                // The handler is called during construction, before the caller gets the task back.
                completed(this, new SyncItemCompletedEventArgs(userState, null, sResult, 0, string.Empty, SyncItemAction.None));
            }
            isCompleted = true;
        }
        /// <summary>
        /// This overload takes no result, so the reported outcome comes from isSuccess as the base
        /// leaves it.
        /// </summary>
        public DummyAsyncTask(SyncItemCompletedHandler completed, object userState)
        {
            itemCompleted = completed;
            this.userState = userState;
            Complete();
        }
        public DummyAsyncTask(bool result, SyncCompletedHandler completed, object userState)
            : this(result, string.Empty, completed, userState)
        {
        }
        /// <summary>
        /// The handler gets this errorText as given, with error code 0 and no exception.
        /// </summary>
        public DummyAsyncTask(bool result, string errorText, SyncCompletedHandler completed, object userState)
        {
            isSuccess = result;
            this.userState = userState;
            isCompleted = true;
            if (completed != null)
            {
                SyncResult sResult = result ? SyncResult.Success : SyncResult.Failed;
                completed(this, new SyncCompletedEventArgs(userState, null, sResult, 0, errorText, null));
            }
        }
        public DummyAsyncTask(bool result,  AsyncCallback callback, object userState)
        {
            isSuccess = result;
            this.userState = userState;
            isCompleted = true;
            if (callback != null)
            {
                callback(this);
            }
        }


        protected override void OnCompleted(SyncCompletedEventArgs e)
        {
            if (itemCompleted != null)
            {
                // Success takes precedence, then cancellation, otherwise failure.
                SyncResult sResult = isSuccess ? SyncResult.Success : IsCancelled ? SyncResult.Cancelled : SyncResult.Failed;
                itemCompleted(this, new SyncItemCompletedEventArgs(userState, null, sResult, 0, string.Empty, SyncItemAction.None));
            }
            base.OnCompleted(e);
        }
    }
}
