/*
 * Unit tests for the task and data-item library, with no device involved. AsyncTask,
 * MultiAsyncTask, ParallelAsyncTask, SyncItemAsyncTask and DummyAsyncTask are checked for result,
 * progress, cancellation and waiting. DataItemList is checked for change tracking, and ContactName
 * and DeviceBaseInfo for derived values. Several tests hold work on its thread with
 * ManualResetEvents, so a cancel or a timeout happens at a known point.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Xunit;
using ZALRELIN.Device;

namespace SafeEraser.Tests
{
    public class DeviceLibraryTests
    {
        /// <summary>
        /// A minimal cloneable record whose Clone is a shallow MemberwiseClone; the end of the
        /// tracking test shows an edit to Record.Name undone by RejectChanges.
        /// </summary>
        class Rec : ICloneable
        {
            public string Name;
            public object Clone() { return MemberwiseClone(); }
        }

        class Item : DataItem<Rec>
        {
        }

        [Fact]
        public void AsyncTaskRunsReportsProgressAndCompletes()
        {
            var progress = new List<int>();
            SyncCompletedEventArgs done = null;
            // The work reports 50 itself and returns true only when it receives the state "work";
            // the last argument, "state", is what comes back in the completion args.
            var task = new AsyncTask((t, s) => { t.OnProgress(50); return (string)s == "work"; }, "work",
                (sender, e) => done = e, "state");
            task.ProgressChanged += (s, e) => { lock (progress) progress.Add(e.ProgressPercentage); };

            Assert.True(task.Start());
            Assert.True(task.WaitDone(5000));
            // Progress is expected as 0 at the start, the work's own 50, then 100 at completion.
            // The lock guards the list because the events can come from the work thread.
            Assert.Equal(new[] { 0, 50, 100 }, progress);
            Assert.Equal(SyncResult.Success, done.Result);
            Assert.Equal("state", done.UserState);
        }

        [Fact]
        public void WorkThatThrowsFailsWithItsMessage()
        {
            var task = new AsyncTask((t, s) => { throw new InvalidOperationException("broken"); }, null);
            // Start(true) is relied on to block until the task ends, so SyncResult and ErrorText
            // are read at once; the thrown message becomes ErrorText.
            task.Start(true);
            Assert.Equal(SyncResult.Failed, task.SyncResult);
            Assert.Equal("broken", task.ErrorText);
        }

        [Fact]
        public void CancelWhileWorkingReportsCancelled()
        {
            var started = new ManualResetEvent(false);
            var release = new ManualResetEvent(false);
            var done = new ManualResetEvent(false);
            SyncResult result = SyncResult.Unknown;
            // The work signals started and then blocks on release, so Cancel lands while it runs.
            // Although the work later returns true, the result must be Cancelled.
            var task = new AsyncTask((t, s) => { started.Set(); release.WaitOne(); return true; }, null,
                (sender, e) => { result = e.Result; done.Set(); }, null);
            task.Start();
            started.WaitOne();
            task.Cancel();
            release.Set();
            Assert.True(done.WaitOne(5000));
            Assert.Equal(SyncResult.Cancelled, result);
            Assert.False(task.IsSuccessCompleted);
        }

        [Fact]
        public void CancelBeforeStartCompletesTheTask()
        {
            SyncResult result = SyncResult.Unknown;
            var task = new AsyncTask((t, s) => true, null, (sender, e) => result = e.Result, null);
            // Cancel on a task that never started completes it at once and fires the handler with
            // Cancelled.
            task.Cancel();
            Assert.True(task.IsCompleted);
            Assert.Equal(SyncResult.Cancelled, result);
            // A fresh task is also disposed without ever starting, which must not throw.
            new AsyncTask((t, s) => true, null).Dispose();
        }

        [Fact]
        public void WaitWithTimeoutReturnsFalseWhileWorkRuns()
        {
            var release = new ManualResetEvent(false);
            var task = new AsyncTask((t, s) => release.WaitOne(), null);
            task.Start();
            // While the work is held, a 50 ms wait returns false; after release the wait returns
            // true.
            Assert.False(task.WaitDone(50));
            release.Set();
            Assert.True(task.WaitDone(5000));
        }

        [Fact]
        public void MultiAsyncTaskRunsChildrenInOrderAndFailsAfterAFailure()
        {
            var order = new List<string>();
            int items = 0;
            SyncCompletedEventArgs all = null;
            // The third handler counts child completions. A count of 3 shows that c still ran
            // after b returned false, while the overall result is Failed.
            var multi = new MultiAsyncTask((s, e) => all = e, null, (s, e) => items++, null);
            multi.Add(new AsyncTask((t, s) => { order.Add("a"); return true; }, null));
            multi.Add(new AsyncTask((t, s) => { order.Add("b"); return false; }, null));
            multi.Add(new AsyncTask((t, s) => { order.Add("c"); return true; }, null));
            multi.Start(true);
            Assert.Equal(new[] { "a", "b", "c" }, order);
            Assert.Equal(3, items);
            Assert.Equal(SyncResult.Failed, all.Result);
        }

        [Fact]
        public void ParallelAsyncTaskWaitsForAllAndDisposesTwice()
        {
            var a = new AsyncTask((t, s) => true, null);
            var b = new AsyncTask((t, s) => true, null);
            // Uses ParallelResult.All with no deciding task; both children are started separately,
            // after the parallel task is built.
            var parallel = new ParallelAsyncTask(new IAsyncTask[] { a, b }, ParallelAsyncTask.ParallelResult.All, null, null, null);
            a.Start();
            b.Start();
            Assert.True(parallel.WaitDone(5000));
            Assert.True(parallel.IsSuccessCompleted);
            parallel.Dispose();
            // A second Dispose must be harmless.
            parallel.Dispose();
        }

        [Fact]
        public void ParallelOneSuccessFailsWhenAnotherTaskEndsFirst()
        {
            var release = new ManualResetEvent(false);
            var one = new AsyncTask((t, s) => release.WaitOne(), null);
            var other = new AsyncTask((t, s) => true, null);
            // The mode is OneSuccess with one as the named task. Because other ends first while
            // one is held, WaitDone is expected to be false after 5 s; release then lets one
            // finish.
            var parallel = new ParallelAsyncTask(new IAsyncTask[] { one, other }, ParallelAsyncTask.ParallelResult.OneSuccess, one, null, null);
            one.Start();
            other.Start();
            Assert.False(parallel.WaitDone(5000));
            release.Set();
        }

        [Fact]
        public void SyncItemAsyncTaskAcceptsTheItemsChangesOnSuccess()
        {
            var list = new DataItemList<Item, Item>();
            var item = new Item();
            list.Add(item);
            SyncItemCompletedEventArgs args = null;
            // The task is built on an item just added to a list, so its Action is Add. Success
            // accepts the item's change, leaving it Unchanged, and the args carry the item as
            // SyncObject.
            var task = new SyncItemAsyncTask((t, s) => true, null, null, null, (s, e) => args = e, item);
            Assert.Equal(SyncItemAction.Add, task.Action);
            task.Start(true);
            Assert.Equal(DataItemState.Unchanged, item.ItemState);
            Assert.Same(item, args.SyncObject);
        }

        [Fact]
        public void DummyAsyncTaskReportsToItsHandlers()
        {
            object sender = null;
            SyncItemCompletedEventArgs itemArgs = null;
            // The handler runs inside the constructor, so sender and args are already set on the
            // next line and the task is already done.
            var itemTask = new DummyAsyncTask((s, e) => { sender = s; itemArgs = e; }, "item");
            Assert.Same(itemTask, sender);
            Assert.Equal("item", itemArgs.UserState);
            Assert.True(itemTask.WaitDone(1000));

            SyncCompletedEventArgs args = null;
            // The overload taking false and a message reports Failed to a whole-task handler,
            // along with the given state.
            var failed = new DummyAsyncTask(false, "no device", (s, e) => { sender = s; args = e; }, "state");
            Assert.Same(failed, sender);
            Assert.Equal(SyncResult.Failed, args.Result);
            Assert.Equal("state", args.UserState);
        }

        [Fact]
        public void DataItemListTracksAddEditDeleteAndCommit()
        {
            var list = new DataItemList<Item, Item>();
            var kept = new Item();
            var removed = new Item();
            list.Add(kept);
            list.Add(removed);
            // Both fresh adds count as Added until AcceptChanges clears Modified.
            Assert.Equal(2, list.GetChanges(DataItemState.Added).Length);
            list.AcceptChanges();
            Assert.False(list.Modified);

            kept.BeginEdit();
            kept.EndEdit();
            // Remove marks the item Deleted rather than dropping it; the next AcceptChanges drops
            // it, leaving one item.
            list.Remove(removed);
            Assert.Equal(DataItemState.Modified, kept.ItemState);
            Assert.Equal(DataItemState.Deleted, removed.ItemState);

            list.AcceptChanges();
            Assert.Single(list);
            Assert.False(list.Modified);

            var added = new Item();
            list.Add(added);
            // RejectChanges drops the add that was never accepted.
            list.RejectChanges();
            Assert.Single(list);

            kept.BeginEdit();
            kept.Record.Name = "edited";
            kept.EndEdit();
            list.Remove(kept);
            // Rejecting after an edit and a remove brings the item back Unchanged, with Name
            // restored to null.
            list.RejectChanges();
            Assert.Equal(DataItemState.Unchanged, kept.ItemState);
            Assert.Null(kept.Record.Name);
        }

        [Fact]
        public void ContactNameJoinsPartsUnlessFullIsSet()
        {
            // Full joins the given parts with single spaces, but a non-null first argument is used
            // as it is.
            Assert.Equal("Ann Lee", new ContactName(null, "Ann", "Lee").Full);
            Assert.Equal("Ann M. Lee", new ContactName(null, "Ann", "M.", "Lee").Full);
            Assert.Equal("Dr. Lee", new ContactName("Dr. Lee", "Ann", "Lee").Full);
        }

        [Fact]
        public void DeviceBaseInfoFallsBackToTheManufacturer()
        {
            // With no brand or id, Brand falls back to the manufacturer and Id becomes empty.
            // DisplayName starts with the manufacturer and ends with the model string.
            var info = new DeviceBaseInfo(null, null, "Apple", "iPhone", DevicePlatform.iOS, null, null, false);
            Assert.Equal("Apple", info.Brand);
            Assert.Equal(string.Empty, info.Id);
            Assert.StartsWith("Apple", info.DisplayName);
            Assert.EndsWith("iPhone", info.DisplayName);
        }
    }
}
