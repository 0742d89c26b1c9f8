/*
 * Groups existing tasks and completes when all of them have finished, or when the first one
 * finishes, as ParallelResult selects. The child tasks are not started here; WaitDone only waits
 * on their handles through AsyncTask's WaitAll or WaitAny, which also lets Cancel reach them
 * during the wait. With All, any failed child clears isSuccess; otherwise the first child to
 * finish decides the outcome, optionally compared with oneTask, and Result then passes on that
 * child's result.
 */
using System.Linq;

namespace ZALRELIN.Device
{
    public class ParallelAsyncTask : AsyncTask, IMultiAsyncTask
    {
        public enum ParallelResult
        {
            All,            // wait for all tasks to complete
            OneSuccess,     // succeeds when the first completed task succeeds and is oneTask
            OneFailure,     // succeeds when the first completed task succeeds and is not oneTask
        }
        /// <summary>
        /// Set to null by Dispose.
        /// </summary>
        IAsyncTask[] tasks;

        ParallelResult parallelResult;
        IAsyncTask oneTask;
        /// <summary>
        /// First child to finish in the one-of modes; read by Result.
        /// </summary>
        IAsyncTask completedTask;

        public ParallelAsyncTask(IAsyncTask[] tasks, ParallelResult parallelResult, IAsyncTask oneTask,  SyncCompletedHandler completed, object userState)
            : base(completed, userState)
        {
            this.tasks = tasks;
            this.parallelResult = parallelResult;
            this.oneTask = oneTask;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing cancels every child task still in the array; a second call finds none.
            if (tasks != null)
                foreach (IAsyncTask task in tasks)
                    task.Cancel();
            tasks = null;

            base.Dispose(disposing);
        }


        /// <summary>
        /// In All mode a timeout leaves the group incomplete. In the other modes a finite timeout
        /// with no finished child also leaves it open, so WaitDone can be called again, while an
        /// infinite wait that yields nothing, as when this task is cancelled, completes it as
        /// failed.
        /// </summary>
        public override bool WaitDone(int millisecondsTimeout)
        {
            if (parallelResult == ParallelResult.All)
            {
                bool result = WaitAll(tasks, millisecondsTimeout);
                if (result)
                {
                    foreach (IAsyncTask task in tasks)
                    {
                        if (!task.IsSuccessCompleted)
                            isSuccess = false;
                    }
                    Complete();
                }
            }
            else 
            {
                IAsyncTask result = WaitAny(tasks, millisecondsTimeout);
                if (result != null)
                {
                    completedTask = result;
                    // The field isSuccess is unchanged; the outcome goes only through DoComplete.
                    bool succeeded = result.IsSuccessCompleted;
                    // For example, in OneSuccess with oneTask B, a successful A finishing first
                    // gives true and false, so the group fails and A's error details are copied.
                    // With no oneTask, both one-of modes simply take the first child's success.
                    if (oneTask != null)
                    {
                        if (parallelResult == ParallelResult.OneSuccess)
                            succeeded &= result == oneTask;
                        else
                            succeeded &= result != oneTask;

                        if (!succeeded)
                        {
                            IAsyncTask2 asyncTask2=result as IAsyncTask2;
                            if (asyncTask2 != null)
                            {
                                errorText = asyncTask2.ErrorText;
                                errorCode = asyncTask2.ErrorCode;
                                error = asyncTask2.Error;
                            }
                        }
                    }
                    DoComplete(succeeded);
                }
                else if (millisecondsTimeout == System.Threading.Timeout.Infinite)
                {
                    DoComplete(false);
                }
            }
            return IsSuccessCompleted;
        }
        /// <summary>
        /// The child's result is used only after a successful completion and only if that child
        /// implements IAsyncTask2.
        /// </summary>
        public override object Result
        {
            get
            {
                if (completedTask != null && IsSuccessCompleted)
                {
                    IAsyncTask2 asyncTask = completedTask as IAsyncTask2;
                    if (asyncTask != null)
                        return asyncTask.Result;
                }
                return base.Result;
            }
        }
        public IAsyncTask[] Tasks
        {
            get
            {
                return tasks;
            }
        }
    }
}
