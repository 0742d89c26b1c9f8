/*
 * Runs one unit of work, either inline on the caller's thread or on a thread-pool thread, moving
 * taskState from None through Waiting and Working to Completed and End, and finishes through the
 * base's DoComplete path. The work comes from an OnWork override or from a work callback passed to
 * a constructor. The same instance can also wait for or run other tasks: meanwhile the childrens
 * field holds them so Cancel reaches them, and with StepCount set their progress is folded into
 * this task's percentage. Start acts only while the state is None; later calls fall through to
 * WaitDone.
 */
using System;
using System.Linq;
using System.Threading;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALRELIN.Device
{
    public class AsyncTask : BaseAsyncTask
    {
        /// <summary>
        /// Called with this task from OnCompleted, before the base completion handlers run.
        /// </summary>
        private AsyncCallback callback;
        private AsyncTaskWorkCallback workCallback;
        /// <summary>
        /// Argument handed to the work callback; the Start overloads may replace it.
        /// </summary>
        private object workUserState;
        /// <summary>
        /// Number of equal progress slices, with stepIndex marking the slice now running; when
        /// stepCount is zero, child progress is passed through unchanged.
        /// </summary>
        private int stepCount;
        private int stepIndex;
        /// <summary>
        /// Set by ExecuteTask on the child task, which then skips the automatic 0 and 100 progress
        /// reports in ThreadProc.
        /// </summary>
        private bool calledWithTask;
        /// <summary>
        /// Tasks being waited on or executed right now, so Cancel can forward to them; null outside
        /// those calls.
        /// </summary>
        private IAsyncTask[] childrens;

        public AsyncTask()
        {
        }
        public AsyncTask(object userState)
        {
            this.userState = userState;
        }
        public AsyncTask(AsyncCallback callback, object userState)
        {
            this.userState = userState;
            this.callback = callback;
        }
        public AsyncTask(bool synchronous, AsyncCallback callback, object userState)
        {
            this.synchronous = synchronous;
            this.userState = userState;
            this.callback = callback;
        }

        public AsyncTask(SyncCompletedHandler complete, object userState)
            : base(complete, userState)
        {
        }

        public AsyncTask(AsyncTaskWorkCallback workCallback, object workUserState)
            : this(workCallback, workUserState, (SyncCompletedHandler)null, null)
        {
        }
        public AsyncTask(AsyncTaskWorkCallback workCallback, object workUserState, SyncCompletedHandler complete, object completeUserState)
            : base(complete, completeUserState)
        {
            this.workCallback = workCallback;
            this.workUserState = workUserState;
        }
        public AsyncTask(AsyncTaskWorkCallback workCallback, object workUserState, AsyncCallback complete, object completeUserState)
        {
            this.workCallback = workCallback;
            this.workUserState = workUserState;
            this.callback = complete;
            this.userState = completeUserState;
        }

        /// <summary>
        /// Returns the state to None so Start runs the work again; the success flag and error
        /// fields are left as they are, and Start clears the step counters.
        /// </summary>
        protected void Reset()
        {
            taskState = AsyncTaskState.None;
            isCompleted = false;
        }

        public override void Cancel()
        {
            // Copied to a local first because the waiting thread clears the field in its finally
            // block, possibly at the same time.
            IAsyncTask[] waited = childrens;
            if (waited != null)
            {
                foreach (IAsyncTask child in waited)
                    child.Cancel();
                childrens = null;
            }
            base.Cancel();
        }

        protected override void OnCanceling(EventArgs e)
        {
            base.OnCanceling(e);
            // A task cancelled before it ever started would never reach completion on its own, so
            // an asynchronous one is completed here on a thread-pool thread.
            if (taskState == AsyncTaskState.None)
            {
                if (!synchronous)
                {
                    ThreadPool.QueueUserWorkItem(delegate(object userState)
                    {
                        Complete();
                    });
                }
            }
        }

        public bool WaitTaskDone(IAsyncTask task, int millisecondsTimeout)
        {
            return WaitTaskDone(task, new IAsyncTask[] { task }, millisecondsTimeout);
        }
        public bool WaitTaskDone(IAsyncTask task, IAsyncTask[] childrens)
        {
            return WaitTaskDone(task, childrens, Timeout.Infinite);
        }
        /// <summary>
        /// Waits for task and, once it has completed and implements IAsyncTask2, copies its error
        /// code, text and exception into this task. Returns false without waiting if this task is
        /// cancelled or task is null; otherwise returns the task's own WaitDone result.
        /// </summary>
        public bool WaitTaskDone(IAsyncTask task, IAsyncTask[] childrens, int millisecondsTimeout)
        {
            if (!IsCancelled)
            {
                if (task != null)
                {
                    // Progress is forwarded only when steps are in use; removing before adding
                    // keeps a single subscription if the same task is waited on twice.
                    if (stepCount > 0)
                    {
                        task.ProgressChanged -= OnStepProgressChanged;
                        task.ProgressChanged += OnStepProgressChanged;
                    }

                    // The children list may differ from the awaited task, so Cancel can reach a
                    // whole group while only one task is waited on.
                    if (childrens != null)
                        this.childrens = childrens;
                    else
                        this.childrens = new IAsyncTask[] { task };

                    try
                    {
                        return task.WaitDone(millisecondsTimeout);
                    }
                    finally
                    {
                        task.ProgressChanged -= OnStepProgressChanged;
                        if (task.IsCompleted)
                        {
                            IAsyncTask2 asyncTask2 = task as IAsyncTask2;
                            if (asyncTask2 != null)
                            {
                                errorCode = asyncTask2.ErrorCode;
                                errorText = asyncTask2.ErrorText;
                                error = asyncTask2.Error;
                            }
                        }
                        this.childrens = null;
                    }
                }
            }

            return false;
        }
        public bool WaitTaskDone(IAsyncTask task)
        {
            return WaitTaskDone(task, Timeout.Infinite);
        }
        public bool WaitAll(params IAsyncTask[] tasks)
        {
            return WaitAll(tasks, Timeout.Infinite);
        }
        /// <summary>
        /// Returns true only if every handle is signalled before the timeout, and false at once
        /// when this task is already cancelled. WaitHandle.WaitAll throws if given more than 64
        /// handles.
        /// </summary>
        public bool WaitAll(IAsyncTask[] tasks, int millisecondsTimeout)
        {
            if (IsCancelled)
                return false;

            childrens = tasks;

            try
            {
                WaitHandle[] waitHandles = new WaitHandle[tasks.Length];

                int i = 0;
                foreach (IAsyncTask task in tasks)
                {
                    waitHandles[i] = task.AsyncWaitHandle;
                    i++;
                }

                // The handles array must be non-empty; with Timeout.Infinite the wait has no limit.
                return WaitHandle.WaitAll(waitHandles, millisecondsTimeout, true);
            }
            finally
            {
                childrens = null;
            }
        }

        public IAsyncTask WaitAny(params IAsyncTask[] tasks)
        {
            return WaitAny(tasks, Timeout.Infinite);
        }

        /// <summary>
        /// Returns the first task whose handle is signalled, or null on timeout or when this task
        /// is already cancelled.
        /// </summary>
        public IAsyncTask WaitAny(IAsyncTask[] tasks, int millisecondsTimeout)
        {
            if (IsCancelled)
                return null;

            childrens = tasks;

            try
            {
                WaitHandle[] waitHandles = new WaitHandle[tasks.Length];
                int i = 0;
                foreach (IAsyncTask task in tasks)
                {
                    waitHandles[i] = task.AsyncWaitHandle;
                    i++;
                }

                int index = WaitHandle.WaitAny(waitHandles, millisecondsTimeout, true);
                // WaitHandle.WaitAny returns WaitHandle.WaitTimeout when time runs out; both the
                // range test and the explicit comparison turn that into null.
                if (index >= 0 && index < tasks.Length && index != WaitHandle.WaitTimeout)
                    return tasks[index];
                else
                    return null;
            }
            finally
            {
                childrens = null;
            }
        }

        /// <summary>
        /// Starts the work once; in synchronous mode the result is the task's outcome, in
        /// asynchronous mode true only means the work was queued. Step counters are cleared so a
        /// reused task counts progress from zero. When the task has already started, nothing runs
        /// again and the result comes from WaitDone.
        /// </summary>
        public bool Start(bool synchronous, object workUserState)
        {
            if (taskState == AsyncTaskState.None)
            {
                this.stepCount = 0;
                this.stepIndex = 0;
                taskState = AsyncTaskState.Waiting;
                this.synchronous = synchronous;
                this.workUserState = workUserState;
                if (synchronous)
                {
                    ThreadProc(workUserState);
                    return IsSuccessCompleted;
                }
                else
                {
                    ThreadPool.QueueUserWorkItem(new WaitCallback(ThreadProc), workUserState);
                    return true;
                }
            }
            return WaitDone();
        }

        public bool Start(bool synchronous)
        {
            return Start(synchronous, workUserState);
        }

        /// <summary>
        /// Seeds the outcome before starting: the &amp;= can only lower isSuccess, so a failure
        /// already recorded stays, and error details are stored only for a failed seed. ThreadProc
        /// starts from this value, so a false seed fails the run even if the work succeeds. Returns
        /// false without starting if already started.
        /// </summary>
        public bool StartWithStatus(bool synchronous, bool isSuccess, bool isCancelled, int errorCode, string errorText, Exception error)
        {
            if (taskState == AsyncTaskState.None)
            {
                this.isSuccess &= isSuccess;
                this.isCancelled = isCancelled;
                if (!isSuccess)
                {
                    this.errorCode = errorCode;
                    this.errorText = errorText;
                    this.error = error;
                }
                return Start(synchronous);
            }
            return false;
        }

        public bool Start()
        {
            return Start(false);
        }

        /// <summary>
        /// A not-yet-started AsyncTask is run inline through the typed overload; any other task, or
        /// one already started, is only waited for, and workUserState is then unused.
        /// </summary>
        public bool ExecuteTask(IAsyncTask task, object workUserState)
        {
            AsyncTask asyncTask = task as AsyncTask;
            if (asyncTask != null)
            {
                if (!asyncTask.IsStarted)
                    return ExecuteTask(asyncTask, workUserState);
            }
            return WaitTaskDone(task);
        }

        public bool ExecuteTask(IAsyncTask task)
        {
            return ExecuteTask(task, null);
        }

        public bool ExecuteTask(AsyncTask task)
        {
            if (task != null)
                return ExecuteTask(task, task.WorkUserState);

            return false;
        }
        /// <summary>
        /// Runs task synchronously on the current thread as a child of this one, with its progress
        /// mapped into this task's steps. Error code, text and exception are copied back afterwards
        /// whatever the outcome. A null workUserState leaves the child's stored one in use. Returns
        /// false without running if task is null or this task is cancelled.
        /// </summary>
        public bool ExecuteTask(AsyncTask task, object workUserState)
        {
            if (task != null)
            {
                if (!IsCancelled)
                {
                    task.calledWithTask = true;
                    task.ProgressChanged -= OnStepProgressChanged;
                    task.ProgressChanged += OnStepProgressChanged;
                    try
                    {
                        childrens = new IAsyncTask[] { task };
                        if (workUserState != null)
                            return task.Start(true, workUserState);
                        else
                            return task.Start(true);
                    }
                    finally
                    {
                        task.ProgressChanged -= OnStepProgressChanged;
                        childrens = null;

                        errorCode = task.ErrorCode;
                        errorText = task.ErrorText;
                        error = task.Error;
                    }
                }
            }

            return false;
        }

        private void ThreadProc(object workUserState)
        {
            taskState = AsyncTaskState.Working;
            if (!IsCancelled)
            {
                if (LastPercent == 0 && !calledWithTask)
                    OnProgress(0);
            }

            // Starting from isSuccess keeps a failure seeded by StartWithStatus.
            bool tryResult = isSuccess;

            try
            {
                if (!IsCancelled)
                {
                    tryResult &= OnWork(workUserState);
                }
                else
                    tryResult = false;
            }
            catch (Exception e)
            {
                // Exceptions from the work are stored as the error and traced instead of leaving
                // the thread, and the run counts as failed.
                error = e;
                errorText = e.Message;
                Trace.WriteLine(e.Message);
                Trace.Write(e.StackTrace);
                tryResult = false;
            }
            finally
            {
                // A successful run that never reported 100 is topped up so listeners see it
                // finish.
                if (tryResult && LastPercent < 100)
                {
                    if (!IsCancelled && !calledWithTask)
                        OnProgress(100);
                }

                // State is Completed while completion handlers run and End only afterwards; a
                // cancellation during the work also turns the outcome into failure.
                taskState = AsyncTaskState.Completed;
                DoComplete(tryResult && !IsCancelled);
                taskState = AsyncTaskState.End;
            }
        }

        /// <summary>
        /// With no callback the outcome is the current isSuccess, so a task without work ends as
        /// seeded.
        /// </summary>
        protected virtual bool OnWork(object workUserState)
        {
            taskState = AsyncTaskState.Working;
            if (workCallback != null)
                return workCallback(this, workUserState);
            return isSuccess;
        }

        protected override void OnCompleted(SyncCompletedEventArgs e)
        {
            taskState = AsyncTaskState.Completed;

            if (callback != null)
                callback(this);

            base.OnCompleted(e);
        }

        public void OnStepProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ReportStepProgress(e.ProgressPercentage);
        }

        /// <summary>
        /// Maps a child's percent into the current slice: with stepCount 4, stepIndex 1 and percent
        /// 50, (100 + 50) / 4 gives 37. Values above 100 are capped first.
        /// </summary>
        public void ReportStepProgress(int percent)
        {
            int progress = Math.Min(100, percent);

            int smallProgress;
            if (stepCount > 0)
                smallProgress = Math.Min(100, (stepIndex * 100 + progress) / stepCount);
            else
                smallProgress = progress;
            OnProgress(smallProgress);
        }

        /// <summary>
        /// Moves to the next slice and reports its start, such as 25 after the first of four steps,
        /// only if that exceeds the last reported percent. Does nothing once stepIndex reaches
        /// stepCount, including when stepCount is zero, so the division never sees zero.
        /// </summary>
        public void IncStep()
        {
            if (stepIndex < stepCount)
            {
                stepIndex++;
                int progress = Math.Min(100, (stepIndex * 100) / stepCount);
                if (progress > LastPercent)
                    OnProgress(progress);
            }
        }

        /// <summary>
        /// Raises the slice count; a larger count only affects percentages computed afterwards.
        /// </summary>
        public void IncStepCount(int inc)
        {
            stepCount += inc;
        }
        public void IncStepCount()
        {
            stepCount++;
        }

        public int StepCount
        {
            get { return stepCount; }
            set { stepCount = value; }
        }
        public int StepIndex
        {
            get { return stepIndex; }
        }
        public object WorkUserState
        {
            get { return workUserState; }
        }
        /// <summary>
        /// True from the moment Start accepts a run until Reset.
        /// </summary>
        public bool IsStarted
        {
            get { return taskState != AsyncTaskState.None; }
        }

    }
}
