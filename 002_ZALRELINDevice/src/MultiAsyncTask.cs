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
        int completeTask;
        int doneTask;
        Queue<IAsyncTask> tasks;
        SyncCompletedHandler allCompleteHandler;
        SyncItemCompletedHandler itemCompleted;

        public MultiAsyncTask(SyncCompletedHandler allComplete1, object userState)
            : base(allComplete1, userState)
        {
            tasks = new Queue<IAsyncTask>();
        }
        public MultiAsyncTask(SyncCompletedHandler allComplete1, SyncCompletedHandler allComplete2, SyncItemCompletedHandler itemCompleted, object userState)
            : base(allComplete2, userState)
        {
            this.allCompleteHandler = allComplete1;
            this.itemCompleted = itemCompleted;
            tasks = new Queue<IAsyncTask>();
        }

        public void Add(IAsyncTask task)
        {
            if (task != null)
                lock (tasks)
                    tasks.Enqueue(task);
        }

        protected override bool OnWork(object workUserState)
        {
            completeTask = tasks.Count;
            doneTask = 0;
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
                        asyncTask.Completed += OnItemCompleted;
                        // The child inherits this task's failure and cancel state, so after one
                        // failure the later children start already failed.
                        asyncTask.StartWithStatus(true, isSuccess, isCancelled, errorCode, errorText, error);
                        if (!asyncTask.IsSuccess)
                            isSuccess = false;
                    }
                    else
                    {
                        if (!WaitTaskDone(task))
                            isSuccess = false;
                    }
                }
                catch (Exception e)
                {
                    System.Diagnostics.Trace.WriteLine("ERROR: "+e.ToString());
                    isSuccess = false;
                }
                doneTask++;
                // Tasks added while the run is in progress can raise the count, so the total is
                // kept at least the number done.
                if (doneTask > completeTask)
                    completeTask = doneTask;
            }


            return isSuccess;
        }

        void OnTaskProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int p = Math.Min(100, e.ProgressPercentage);
            // For example with 4 tasks, 2 done and the third at 50%: (200 + 50) / 4 = 62.
            int percent = (doneTask * 100 + p)/completeTask;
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
                SyncItemCompletedEventArgs args = new SyncItemCompletedEventArgs(e.UserState, e.SyncObject, e.Result, e.ErrorCode, e.ErrorText, SyncItemAction.None);
                handler(sender, args);
            }
        }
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
