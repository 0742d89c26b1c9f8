/*
 * Completion arguments for one synced item, adding the action taken on it; the base values are set
 * with no exception, a percentage of 100 and no result object.
 */
namespace ZALRELIN.Device
{
    using System;

    public class SyncItemCompletedEventArgs : SyncCompletedEventArgs
    {
        private SyncItemAction action;

        public SyncItemCompletedEventArgs(object userState, object syncObject, SyncResult result, int errorCode, string errorText, SyncItemAction action) : base(userState, syncObject, result, errorCode, errorText, null, 100, null)
        {
            this.action = action;
        }

        public SyncItemAction Action
        {
            get
            {
                return this.action;
            }
        }
    }
}
