/*
 * Reports how a sync finished: the outcome, an error code, text and exception, the percentage
 * reached, the object synced and an optional result object, plus the caller's user state. The
 * shorter constructors fill in 100 for the percentage and null for the other values they omit.
 * Clone copies everything under a new user state.
 */
namespace ZALRELIN.Device
{
    using System;

    public class SyncCompletedEventArgs : EventArgs
    {
        private object userState;
        private object syncObject;
        private object syncResult;
        private SyncResult result;
        private int errorCode;
        private string errorText;
        private Exception error;
        private int percent;

        /// <summary>
        /// Used for outcomes that have no sync object or exception: both stay null and the
        /// percentage is 100.
        /// </summary>
        public SyncCompletedEventArgs(object userState, SyncResult result, int errorCode, string errorText) : this(userState, null, result, errorCode, errorText, null, 100, null)
        {
        }

        public SyncCompletedEventArgs(object userState, object syncObject, SyncResult result, int errorCode, string errorText, Exception error) : this(userState, syncObject, result, errorCode, errorText, error, 100, null)
        {
        }

        public SyncCompletedEventArgs(object userState, object syncObject, SyncResult result, int errorCode, string errorText, Exception error, int percent, object syncResult = null)
        {
            this.userState = userState;
            this.syncObject = syncObject;
            this.errorText = errorText;
            this.result = result;
            this.errorCode = errorCode;
            this.error = error;
            this.percent = percent;
            this.syncResult = syncResult;
        }

        /// <summary>
        /// Copies every value except the user state, so the same outcome can be reported again with
        /// different state; SyncObject and the result object are shared, not copied.
        /// </summary>
        public SyncCompletedEventArgs Clone(object newUserState)
        {
            return new SyncCompletedEventArgs(newUserState, this.SyncObject, this.Result, this.ErrorCode, this.ErrorText, this.Error, this.percent, this.syncResult);
        }

        public bool Cancelled
        {
            get
            {
                // Qualified with its namespace because inside this class the bare name SyncResult
                // resolves to the object-typed property, not to the type.
                return (this.result == ZALRELIN.Device.SyncResult.Cancelled);
            }
        }

        public int ErrorCode
        {
            get
            {
                return this.errorCode;
            }
        }

        public string ErrorText
        {
            get
            {
                // Falls back to the exception's Message when no text was given, so a caller that
                // passes only an exception still gets readable text.
                if (string.IsNullOrEmpty(this.errorText) && (this.error != null))
                {
                    return this.error.Message;
                }
                return this.errorText;
            }
        }

        public System.Exception Error
        {
            get
            {
                return this.error;
            }
        }

        public int ProgressPercentage
        {
            get
            {
                return this.percent;
            }
        }

        public SyncResult Result
        {
            get
            {
                return this.result;
            }
        }

        public object SyncObject
        {
            get
            {
                return this.syncObject;
            }
            set
            {
                this.syncObject = value;
            }
        }

        public object SyncResult
        {
            get
            {
                return this.syncResult;
            }
            // Only derived classes can replace the result object after construction, whereas any
            // caller may set SyncObject.
            protected set
            {
                this.syncResult = value;
            }
        }

        public object UserState
        {
            get
            {
                return this.userState;
            }
        }
    }
}
