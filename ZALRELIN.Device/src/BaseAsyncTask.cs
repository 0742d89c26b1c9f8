#region using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;

#endregion

namespace ZALRELIN.Device
{
    /// <summary>
    /// 异步任务基类
    /// </summary>
    public class BaseAsyncTask : AsyncResult, IAsyncTask2
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseAsyncTask"/> class.
        /// </summary>
        public BaseAsyncTask()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseAsyncTask"/> class.
        /// </summary>
        /// <param name="completed">The completed callback.</param>
        /// <param name="userState">The users state.</param>
        public BaseAsyncTask(SyncCompletedHandler completed, object userState)
        {
            this.completed = completed;
            this.userState = userState;
        }

        #endregion

        #region Fields

        #region Task Fields

        /// <summary>
        /// The is succeed
        /// </summary>
        protected Boolean isSuccess = true;

        /// <summary>
        /// 任务是否已取消
        /// </summary>
        protected bool isCancelled = false;

        private int lastPercent;

        /// <summary>
        /// 错误码。
        /// </summary>
        internal int errorCode;

        /// <summary>
        /// 错误描述。
        /// </summary>
        internal string errorText;

        /// <summary>
        /// 异常。
        /// </summary>
        internal Exception error;

        /// <summary>
        /// 异步任务状态回调方法。
        /// </summary>
        internal SyncCompletedHandler completed;

        /// <summary>
        /// Within this class, taskState is read only by Cancel, and only the None value is checked.
        /// </summary>
        protected AsyncTaskState taskState = AsyncTaskState.None;

        /// <summary>
        /// Key is the callback and value is the userState passed back to that callback. A duplicate
        /// callback keeps its first userState.
        /// </summary>
        private Dictionary<SyncCompletedHandler, object> completedCallbackList = new Dictionary<SyncCompletedHandler, object>();

        #endregion

        #endregion

        #region Enumerations

        /// <summary>
        /// Asynchronous process status.
        /// </summary>
        protected enum AsyncTaskState
        {
            /// <summary>
            /// 起始
            /// </summary>
            None = 0,

            /// <summary>
            /// 等待中。
            /// </summary>
            Waiting = 1,

            Working = 2,

            /// <summary>
            /// 已完成。
            /// </summary>
            Completed = 3,

            /// <summary>
            /// End
            /// </summary>
            End = 4
        }

        #endregion

        #region Function

        #region Public Method

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposing an unfinished task cancels it first, which may complete it and run the
                // completion callbacks on the disposing thread.
                if (!this.isCompleted)
                {
                    Cancel();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 取消任务
        /// </summary>
        public virtual void Cancel()
        {
            if (!this.IsCompleted && !this.isCancelled)
            {
                this.isCancelled = true;
                this.isSuccess = false;
                this.OnCanceling(EventArgs.Empty);
                // The task is completed here only if it is synchronous or still in state None.
                // Otherwise it stays incomplete until something else calls Complete, and waiters
                // keep waiting.
                if (this.synchronous || this.taskState == AsyncTaskState.None)
                {
                    this.Complete();
                }
            }
        }

        /// <summary>
        /// 线程挂起指定的毫秒数。线程不会执行任何操作。
        /// </summary>
        /// <param name="millisecondsTimeout">线程被阻止的毫秒数。指定零 (0) 指示该线程应挂起至可用的下一个线程。</param>
        public void Sleep(int millisecondsTimeout)
        {
            // Short timeouts wait once. Longer ones wait in 500 ms slices, so a cancellation that
            // never signals the handle is noticed within about half a second. For example, 1200 ms
            // means at most three waits.
            if (millisecondsTimeout <= 500)
            {
                DoWaitResult(millisecondsTimeout);
            }
            else
            {
                int tickCount = System.Environment.TickCount;
                // Subtracting TickCount values in int arithmetic stays correct when TickCount
                // wraps around.
                while (!this.IsCancelled && !this.IsCompleted && System.Environment.TickCount - tickCount < millisecondsTimeout)
                {
                    DoWaitResult(500);
                }
            }
        }

        /// <summary>
        /// Waits the done.
        /// </summary>
        public Boolean WaitDone()
        {
            return WaitDone(Timeout.Infinite);
        }

        /// <summary>
        /// Waits the done.
        /// </summary>
        /// <param name="millisecondsTimeout">The milliseconds timeout. If exceeded, whether it is completed.</param>
        /// <returns>Whether it is completed.</returns>
        public virtual Boolean WaitDone(int millisecondsTimeout)
        {
            this.OnWaiting(EventArgs.Empty);
            return DoWaitResult(millisecondsTimeout);
        }

        /// <summary>
        /// Waits the result.
        /// </summary>
        /// <param name="millisecondsTimeout">The milliseconds timeout. If exceeded, whether it is completed.</param>
        /// <returns></returns>
        public object WaitResult(int millisecondsTimeout)
        {
            if (this.WaitDone(millisecondsTimeout))
            {
                return this.Result;
            }
            return null;
        }
        #endregion

        #region Private Method

        /// <summary>
        /// Do the wait for complete.
        /// </summary>
        /// <param name="millisecondsTimeout">The milliseconds timeout when it is waiting.</param>
        /// <returns>Whether it is completed.</returns>
        private bool DoWaitResult(int millisecondsTimeout)
        {
            System.Threading.WaitHandle handle = null;
            lock (this.lockObj)
            {
                // No handle is taken once the task is completed or cancelled, so the wait returns
                // at once.
                if (!this.IsCompleted)
                {
                    if (!this.IsCancelled)
                    {
                        handle = this.AsyncWaitHandle;
                    }
                }
            }
            if (handle != null)
            {
                handle.WaitOne(millisecondsTimeout, false);
            }
            // A timeout, a failure and a cancellation all return false.
            return this.IsSuccessCompleted;
        }

        /// <summary>
        /// Raises the specified event.
        /// </summary>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected virtual void OnCanceling(EventArgs e)
        {
            if (this.Canceling != null)
            {
                this.Canceling(this, e);
            }
        }

        /// <summary>
        /// 通知异步任务的进度。
        /// </summary>
        /// <param name="e">进度参数。</param>
        public void ReportProgress(ProgressChangedEventArgs e)
        {
            this.OnProgress(e);
        }
        /// <summary>
        /// 通知异步任务的进度。
        /// </summary>
        /// <param name="percent">进度百分比（0～100）。</param>
        public void OnProgress(int percent)
        {
            this.OnProgress(percent, this.userState);
        }

        /// <summary>
        /// 通知异步任务的进度。
        /// </summary>
        /// <param name="percent">进度百分比（0～100）。</param>
        /// <param name="userState">用户状态。</param>
        public void OnProgress(int percent, object userState)
        {
            var e = new CancelableProgressChangedEventArgs(percent, userState);
            OnProgress(e);

            // Checked after every handler has run, so any handler can request cancellation by
            // setting Cancel.
            if (e.Cancel) { Cancel(); }
        }

        /// <summary>
        /// 通知异步任务的进度。
        /// </summary>
        /// <param name="e">进度参数。</param>
        protected virtual void OnProgress(ProgressChangedEventArgs e)
        {
            // Stored before raising the event, so handlers already see the new LastPercent. The
            // value is not range-checked.
            this.lastPercent = e.ProgressPercentage;
            if (this.ProgressChanged != null)
            {
                this.ProgressChanged(this, e);
            }
        }
         
        /// <summary>
        /// Raises the specified event.
        /// </summary>
        /// <param name="e">The <see cref="SyncCompletedEventArgs" /> instance containing the event data.</param>
        protected virtual void OnCompleted(SyncCompletedEventArgs e)
        {
            // The Completed-event handlers run before the callbacks registered with
            // AddCompleteEvent.
            if (this.completed != null)
            {
                this.completed(this, e);
            }
            FireCompletedCallbacks();
        }

        /// <summary>
        /// Raises the specified event.
        /// </summary>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        protected virtual void OnWaiting(EventArgs e)
        {
            if (this.Waiting != null)
            {
                this.Waiting(this, e);
            }
        }

        /// <summary>
        /// Fires the completed.
        /// </summary>
        /// <param name="isSuccess">if set to <c>true</c> [is success].</param>
        public void FireCompleted(Boolean isSuccess)
        {
            DoComplete(isSuccess);
        }

        /// <summary>
        /// Fires the completed.
        /// </summary>
        /// <param name="exception">The exception.</param>
        public void FireCompleted(Exception exception)
        {
            DoComplete(false, exception);
        }

        /// <summary>
        /// Fires the completed.
        /// </summary>
        /// <param name="e">The <see cref="SyncCompletedEventArgs"/> instance containing the event data.</param>
        public void FireCompleted(SyncCompletedEventArgs e)
        {
            // The first completion wins. This guard keeps a later call from overwriting the stored
            // result and error fields.
            if (this.IsCompleted)
            {
                return;
            }

            // Assigning SyncResult converts it into isSuccess and isCancelled, so Timeout is
            // stored as a plain failure.
            this.SyncResult = e.Result;
            this.error = e.Error;
            this.errorCode = e.ErrorCode;
            this.errorText = e.ErrorText;
            Complete();
        }

        /// <summary>
        /// Completeds the specified IsSucceed.
        /// </summary>
        /// <param name="isSucceed"></param>
        protected void DoComplete(Boolean isSucceed)
        {
            this.isSuccess = isSucceed;
            Complete();
        }

        /// <summary>
        /// Completeds the specified IsSucceed.
        /// </summary>
        /// <param name="isSucceed"></param>
        /// <param name="exception"></param>
        protected void DoComplete(Boolean isSucceed, Exception exception)
        {
            this.isSuccess = isSucceed;
            if (exception != null)
            {
                // ErrorText changes only when an exception is given. A null exception clears Error
                // but keeps any earlier text.
                this.ErrorText = exception.Message;
            }
            this.error = exception;
            Complete();
        }

        /// <summary>
        /// Completeds this instance.
        /// </summary>
        protected void Complete(SyncCompletedEventArgs e)
        {
            bool wasCompleted;
            lock (this.lockObj)
            {
                // Read and set under the lock, so only one caller raises OnCompleted.
                wasCompleted = this.isCompleted;
                this.isCompleted = true;
            }

            // When the set for isCompleted field, there is the chance that two Complete called. 
            // To avoid complete event called twice or more.
            if (!wasCompleted)
            {
                OnCompleted(e);
            }

            lock (this.lockObj)
            {
                // The handle is set only after the completion handlers return, so waiters wake
                // after the callbacks finish.
                if (this.handle != null) { this.handle.Set(); }
            }
        }

        /// <summary>
        /// Completed event.
        /// </summary>
        protected void Complete()
        {
            // The arguments reflect isSuccess and isCancelled at the moment of completion.
            Complete(GetCompltedEventArgs(this.isSuccess));
        }

        /// <summary>
        /// 根据状态获取异步完成的参数。
        /// </summary>
        /// <returns>SyncCompletedEventArgs</returns>
        public SyncCompletedEventArgs GetCompltedEventArgs()
        {
            return GetCompltedEventArgs(this.SyncResult);
        }
        /// <summary>
        /// 根据状态获取异步完成的参数。
        /// </summary>
        /// <param name="isSucceed">最后的处理是否成功。</param>
        /// <returns>SyncCompletedEventArgs</returns>
        public SyncCompletedEventArgs GetCompltedEventArgs(bool isSucceed)
        {
            // Cancellation takes precedence over the isSucceed argument.
            SyncResult syncResult = this.isCancelled ? SyncResult.Cancelled :
                isSucceed ? SyncResult.Success : SyncResult.Failed;
            return GetCompltedEventArgs(syncResult);
        }
        /// <summary>
        /// 根据状态获取异步完成的参数。
        /// </summary>
        /// <param name="syncResult">最后的处理结果。</param>
        /// <returns>SyncCompletedEventArgs</returns>
        public SyncCompletedEventArgs GetCompltedEventArgs(SyncResult syncResult)
        {
            // lastPercent and Result are captured at call time.
            return new SyncCompletedEventArgs(userState, syncObject, syncResult, errorCode, errorText, error, this.lastPercent, this.Result);
        }

        /// <summary>
        /// Adds the complete event.
        /// </summary>
        /// <param name="completed">The completed.</param>
        /// <param name="userState">State of the user.</param>
        public void AddCompleteEvent(SyncCompletedHandler completed, object userState)
        {
            if (completed == null)
            {
                return;
            }

            lock (this.lockObj)
            {
                // Adding the same callback again is ignored and keeps its original userState.
                if (!this.completedCallbackList.ContainsKey(completed))
                {
                    this.completedCallbackList.Add(completed, userState);
                }
            }

            // If already completed, the callback is invoked at once on the caller's thread,
            // outside the lock. It also stays in the list, so a later FireCompletedCallbacks call
            // invokes it again.
            if (this.IsCompleted)
            {
                completed(this, new SyncCompletedEventArgs(userState, syncObject, this.SyncResult, errorCode, errorText, error, this.lastPercent, this.Result));
            }
        }

        /// <summary>
        /// Removes the complete event.
        /// </summary>
        /// <param name="completed">The completed.</param>
        public void RemoveCompleteEvent(SyncCompletedHandler completed)
        {
            if (completed != null)
            {
                lock (this.lockObj)
                {
                    this.completedCallbackList.Remove(completed);
                }
            }
        }

        /// <summary>
        /// Fires the completed callbacks.
        /// </summary>
        public void FireCompletedCallbacks()
        {
            Dictionary<SyncCompletedHandler, object> callbacks;
            lock (this.lockObj)
            {
                // The list is copied under the lock, so callbacks can add or remove entries while
                // this loop runs without breaking the enumeration.
                callbacks = new Dictionary<SyncCompletedHandler, object>(this.completedCallbackList);
            }

            foreach (var info in callbacks)
            {
                if (info.Key != null)
                {
                    // Progress is always reported as 100 here, unlike the other completion
                    // arguments, which use lastPercent.
                    info.Key(this, new SyncCompletedEventArgs(info.Value, syncObject, SyncResult, errorCode, errorText, error, 100, Result));
                }
            }
        }

        #endregion
        #endregion

        #region IAsyncTask Members

        /// <summary>
        /// Gets the result.
        /// </summary>
        /// <value>The state of the sync.</value>
        public SyncResult SyncResult
        {
            // Success is checked first, and Cancelled is reported only while isSuccess is false.
            // Timeout never comes back out of this getter; a timed-out task reads as Failed.
            get { return this.isSuccess ? SyncResult.Success : this.isCancelled ? SyncResult.Cancelled : SyncResult.Failed; }
            set
            {
                // Values not listed leave both flags unchanged. Setting Success does not clear
                // isCancelled.
                switch (value)
                {
                    case SyncResult.Failed:
                        this.isSuccess = false;
                        break;
                    case SyncResult.Success:
                        this.isSuccess = true;
                        break;
                    case SyncResult.Timeout:
                        this.isSuccess = false;
                        break;
                    case SyncResult.Cancelled:
                        this.isCancelled = true;
                        this.isSuccess = false;
                        break;
                }
            }
        }

        #region Fields

        /// <summary>
        /// Object (name, tag...) you can set each-other.
        /// </summary>
        private object syncObject;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the name of the object name, it can be set to anything to id an object.
        /// </summary>
        public object SyncObject
        {
            get { return this.syncObject; }
            protected set { this.syncObject = value; }
        }


        /// <summary>
        /// Gets a value indicating whether this instance is success.
        /// </summary>
        /// <value><c>true</c> if this instance is success; otherwise, <c>false</c>.</value>
        public bool IsSuccess
        {
            get { return this.isSuccess; }
            protected set { this.isSuccess = value; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is completed success.
        /// </summary>
        /// <value>
        /// 任务是否已成功完成。
        /// </value>
        public bool IsSuccessCompleted
        {
            get { return this.isCompleted && this.isSuccess; }
        }

        /// <summary>
        /// 任务进度值
        /// </summary>
        public int LastPercent
        {
            get { return this.lastPercent; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is cancelled.
        /// </summary>
        /// <value><c>true</c> if this instance is cancelled; otherwise, <c>false</c>.</value>
        public bool IsCancelled
        {
            get { return this.isCancelled; }
        }

        /// <summary>
        /// Gets the result.
        /// </summary>
        /// <value>
        /// Success or not.
        /// </value>
        public virtual object Result
        {
            get
            {
                // In the base class this is just the boxed isSuccess value; subclasses override it
                // to return their own data.
                return this.isSuccess;
            }
        }

        /// <summary>
        /// Gets the error text description values.
        /// </summary>
        public string ErrorText
        {
            // Never returns null; an unset error text reads as an empty string.
            get { return this.errorText == null ? string.Empty : this.errorText; }
            set { this.errorText = value; }
        }

        /// <summary>
        /// Gets the error code.
        /// </summary>
        /// <value>The error code.</value>
        public int ErrorCode
        {
            get { return this.errorCode; }
            set { this.errorCode = value; }
        }

        /// <summary>
        /// Gets the error.
        /// </summary>
        /// <value>The error.</value>
        public Exception Error
        {
            get { return this.error; }
            protected set { this.error = value; }
        }

        #endregion

        #region Event

        public event ProgressChangedEventHandler ProgressChanged;

        public event SyncCompletedHandler Completed
        {
            add
            {
                lock (this.lockObj)
                {
                    // The check and the add share the lock with the flag update in Complete. A
                    // handler added before completion is called by Complete; one added after is
                    // called here, so none is missed.
                    if (!this.isCompleted)
                    {
                        this.completed += value;
                    }
                    else if(value != null)
                    {
                        // Invoked immediately on the subscriber's thread while lockObj is held.
                        // The handler is not stored, so removing it later has no effect.
                        value(this, GetCompltedEventArgs(isSuccess));
                    }
                }
            }
            remove { this.completed -= value; }
        }

        public event EventHandler Canceling;

        /// <summary>
        /// Occurs when [waiting].
        /// </summary>
        public event EventHandler  Waiting;

        #endregion

        #endregion
    }
}
