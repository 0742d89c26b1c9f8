using System;
using System.ComponentModel;

namespace ZALRELIN.Device
{
    /// <summary>
    /// Extends IAsyncResult, so a task can be waited on via AsyncWaitHandle as well as through
    /// WaitDone.
    /// </summary>
    public interface IAsyncTask : IAsyncResult
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        bool IsSuccessCompleted
        {
            get;
        }
        /// <summary>
        /// 是否取消
        /// </summary>
        bool IsCancelled
        {
            get;
        }
        /// <summary>
        /// 异步锁对象
        /// </summary>
        object SyncRoot
        {
            get;
        }
        /// <summary>
        /// 取消任务
        /// </summary>
        void Cancel();
        /// <summary>
        /// 等待异步操作完成
        /// </summary>
        /// <returns>操作是否成功</returns>
        bool WaitDone();
        /// <summary>
        /// 等待异步操作完成
        /// </summary>
        /// <param name="millisecondsTimeout"></param>
        /// <returns>操作是否成功</returns>
        bool WaitDone(int millisecondsTimeout);
        /// <summary>
        /// 进度发生改变时
        /// </summary>
        event ProgressChangedEventHandler ProgressChanged;
    }
    /// <summary>
    /// Adds a result value, error details and Dispose; callers that own the task should dispose it
    /// after reading Result.
    /// </summary>
    public interface IAsyncTask2 : IAsyncTask, IDisposable
    {
        /// <summary>
        /// Waits up to the given milliseconds and returns the result object.
        /// </summary>
        object WaitResult(int millisecondsTimeout);
        object Result
        {
            get;
        }
        int ErrorCode
        {
            get;
        }
        string ErrorText
        {
            get;
        }
        Exception Error
        {
            get;
        }
       
        /// <summary>
        /// Fires once the task ends, whether it succeeded or not; the SyncCompletedEventArgs in
        /// SyncCompletedHandler tells which.
        /// </summary>
        event SyncCompletedHandler Completed;
        /// <summary>
        /// Raised when cancellation starts, before IsCancelled can be relied on.
        /// </summary>
        event EventHandler Canceling;
    }
}
