/*
 * Queues tasks through Add and, once started, takes them out one at a time on the work thread in
 * OnWork. A child that is an AsyncTask runs inline through StartWithStatus, and any other task is
 * waited on. Either way, each child finishes before the next is taken. Child progress becomes one
 * combined percent built from doneCount and taskCount. Each AsyncTask child's completion is passed
 * on as an item-completed event. Any failing child or thrown exception makes the whole run report
 * failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace ZALRELIN.Device
{
    /// <summary>
    /// Runs queued tasks one after another on its own work thread and reports combined progress.
    /// </summary>
    public class MultiAsyncTask:AsyncTask,IMultiAsyncTask
    {
        /// <summary>
        /// Total used as the progress divisor; set from the queue size when the run starts.
        /// </summary>
        int taskCount;
        /// <summary>
        /// Number of children taken and processed so far in the current run, counting failed ones.
        /// </summary>
        int doneCount;
        Queue<IAsyncTask> tasks;
        /// <summary>
        /// Called from OnCompleted before the inherited completion steps run.
        /// </summary>
        SyncCompletedHandler allCompleteHandler;
        SyncItemCompletedHandler itemCompleted;

        public MultiAsyncTask(SyncCompletedHandler completed, object userState)
            : base(completed, userState)
        {
            tasks = new Queue<IAsyncTask>();
        }
        public MultiAsyncTask(SyncCompletedHandler allCompleted, SyncCompletedHandler completed, SyncItemCompletedHandler itemCompleted, object userState)
            : base(completed, userState)
        {
            this.allCompleteHandler = allCompleted;
            this.itemCompleted = itemCompleted;
            tasks = new Queue<IAsyncTask>();
        }

        /// <summary>
        /// Null is ignored. The lock is needed because the work thread may be dequeuing at the same
        /// moment.
        /// </summary>
        public void Add(IAsyncTask task)
        {
            if (task != null)
                lock (tasks)
                    tasks.Enqueue(task);
        }

        protected override bool OnWork(object workUserState)
        {
            // Tasks added after this point still run because the loop rechecks the queue, but they
            // raise taskCount only through the doneCount check below.
            taskCount = tasks.Count;
            doneCount = 0;
            while (tasks.Count > 0)
            {
                try
                {
                    IAsyncTask task;
                    lock (tasks)
                        task = tasks.Dequeue();
                    task.ProgressChanged += OnTaskProgressChanged;

                    AsyncTask asyncTask = task as AsyncTask;
                    if (asyncTask != null)
                    {
                        // The child's completion is turned into an item-completed event for this
                        // task's item handler.
                        asyncTask.Completed += OnItemCompleted;
                        // The child inherits this task's failure and cancel state, so after one
                        // failure the later children start already failed.
                        asyncTask.StartWithStatus(true, isSuccess, isCancelled, errorCode, errorText, error);
                        if (!asyncTask.IsSuccess)
                            isSuccess = false;
                    }
                    else
                    {
                        // Also fails when this task is already cancelled, since WaitTaskDone then
                        // returns false without waiting.
                        if (!WaitTaskDone(task))
                            isSuccess = false;
                    }
                }
                catch (Exception e)
                {
                    // The exception is caught for each child, so the loop goes on to the next
                    // queued task.
                    System.Diagnostics.Trace.WriteLine("ERROR: "+e.ToString());
                    isSuccess = false;
                }
                doneCount++;
                // Tasks added while the run is in progress can raise the count, so the total is
                // kept at least the number done.
                if (doneCount > taskCount)
                    taskCount = doneCount;
            }


            return isSuccess;
        }

        void OnTaskProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int taskPercent = Math.Min(100, e.ProgressPercentage);
            // For example with 4 tasks, 2 done and the third at 50%: (200 + 50) / 4 = 62.
            int percent = (doneCount * 100 + taskPercent)/taskCount;
            OnProgress(percent);
        }

        protected override void OnCompleted(SyncCompletedEventArgs e)
        {
            SyncCompletedHandler handler = allCompleteHandler;
            if (handler != null)
                handler(this,e);
            base.OnCompleted(e);
        }

        protected void OnItemCompleted(object sender, SyncCompletedEventArgs e)
        {
            SyncItemCompletedHandler handler = itemCompleted;
            if (handler != null)
            {
                // The child's user state, sync object, result and error are carried over
                // unchanged.
                SyncItemCompletedEventArgs args = new SyncItemCompletedEventArgs(e.UserState, e.SyncObject, e.Result, e.ErrorCode, e.ErrorText, SyncItemAction.None);
                handler(sender, args);
            }
        }
        /// <summary>
        /// Returns a copy of the tasks still waiting in the queue; tasks already dequeued are not
        /// included.
        /// </summary>
        public IAsyncTask[] Tasks
        {
            get
            {
                lock (tasks)
                    return tasks.ToArray();
            }
        }
    }
}
