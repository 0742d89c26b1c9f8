/*
 * Extends the standard progress event arguments with two flags that handlers may set, Cancel and
 * Pause.
 */
namespace ZALRELIN.Device
{
    using System.ComponentModel;

    public class CancelableProgressChangedEventArgs : ProgressChangedEventArgs
    {
        /// <summary>
        /// Both flags start false and are only stored here; acting on them is left to the code that
        /// raised the event.
        /// </summary>
        private bool cancel;
        private bool pause;

        public CancelableProgressChangedEventArgs(int progressPercentage, object userState) : base(progressPercentage, userState)
        {
        }

        public bool Cancel
        {
            get
            {
                return this.cancel;
            }
            set
            {
                this.cancel = value;
            }
        }

        public bool Pause
        {
            get
            {
                return this.pause;
            }
            set
            {
                this.pause = value;
            }
        }
    }
}
