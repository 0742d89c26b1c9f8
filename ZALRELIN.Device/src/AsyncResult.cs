/*
 * Implements IAsyncResult with a wait handle that is created lazily under lockObj, so no event
 * object is allocated unless someone actually waits. Subclasses record completion in isCompleted
 * and then signal handle if it exists. Because of this, the getter must also cover completion that
 * happened before the handle was created. Dispose closes the handle only on explicit disposal, and
 * the finalizer path releases nothing here.
 */
#region using

using System;
using System.Threading;

#endregion

namespace ZALRELIN.Device
{
    /// <summary>
    /// IAsyncResult interface implementation.
    /// </summary>
    public class AsyncResult : IAsyncResult, IDisposable
    {
        #region Fields

        /// <summary>
        /// Null until AsyncWaitHandle is first read and again after Dispose. Code that completes
        /// the operation should set isCompleted and then Set this handle under lockObj.
        /// </summary>
        internal ManualResetEvent handle;

        internal bool isCompleted;

        /// <summary>
        /// Guards creation and signalling of handle, and is exposed to callers as SyncRoot.
        /// </summary>
        internal object lockObj = new object();

        /// <summary>
        /// 指示异步任务是否以同步方式完成。
        /// </summary>
        protected bool synchronous;

        /// <summary>
        /// 用户自定义的附加信息
        /// </summary>
        protected object userState;

        #endregion

        #region Constructors

        public AsyncResult()
        {
        }

        #endregion

        #region Destructors

        ~AsyncResult()
        {
            // Passing false leaves the handle untouched, since another finalizable object must not
            // be accessed from a finalizer.
            Dispose(false);
        }

        #endregion

        #region Function

        #region Public Method

        public void Dispose()
        {
            Dispose(true);
            // Managed cleanup is already done, so the finalizer would add nothing.
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Protected Method

        /// <summary>
        /// 释放非托管资源，清理可能正在被使用的任何托管资源。
        /// </summary>
        /// <param name="disposing">为 true 表示释放托管和非托管资源；为 false 表示仅释放非托管资源。</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (handle != null)
                {
                    handle.Close();
                    // Clearing the field means a later read of AsyncWaitHandle creates a fresh
                    // event instead of returning a closed one.
                    handle = null;
                }
            }
        }

        #endregion

        #endregion

        #region IAsyncResult Members

        WaitHandle IAsyncResult.AsyncWaitHandle
        {
            get { return AsyncWaitHandle; }
        }

        /// <summary>
        /// 获取一个用于等待异步操作完成的 WaitHandle。
        /// </summary>
        public EventWaitHandle AsyncWaitHandle
        {
            get
            {
                // The outer check skips the lock once the handle exists. The inner check stops two
                // racing threads from each creating an event.
                if (handle == null)
                {
                    lock (lockObj)
                    {
                        if (handle == null)
                        {
                            handle = new ManualResetEvent(false);
                            // If completion came first, nothing would ever signal the new handle,
                            // so it is set here and waiters return at once.
                            if (isCompleted) { handle.Set(); }
                        }
                    }
                }
                return handle;
            }
        }

        /// <summary>
        /// 如果异步操作以同步方式完成，则为 true；否则为 false。
        /// </summary>
        public bool CompletedSynchronously
        {
            // Stays false while the operation runs, even when synchronous is already true.
            get { return isCompleted && synchronous; }
        }

        /// <summary>
        /// 如果异步操作以同步方式执行，则为 true；否则为 false。
        /// </summary>
        public bool Synchronous
        {
            get { return this.synchronous; }
        }

        /// <summary>
        /// 如果异步操作已完成，则为 true；否则为 false。
        /// </summary>
        public Boolean IsCompleted
        {
            get { return isCompleted; }
        }

        /// <summary>
        /// 获取用户定义的对象，它限定或包含关于异步操作的信息。
        /// </summary>
        public object AsyncState
        {
            // AsyncState and UserState both return the same userState field.
            get { return userState; }
        }

        /// <summary>
        /// 获取用户定义的对象，它限定或包含关于异步操作的信息。
        /// </summary>
        public object UserState
        {
            get { return userState; }
        }

        /// <summary>
        /// Gets the syncRoot object.
        /// </summary>
        /// <value>The syncRoot.</value>
        public object SyncRoot
        {
            get { return lockObj; }
        }

        #endregion
    }
}
