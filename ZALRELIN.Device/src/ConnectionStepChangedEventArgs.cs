/*
 * Wraps a single ConnectionStep value so that a change of connection step can be passed to event
 * handlers; the value cannot change after construction.
 */
namespace ZALRELIN.Device
{
    using System;

    public class ConnectionStepChangedEventArgs : EventArgs
    {
        private ConnectionStep step;

        public ConnectionStepChangedEventArgs(ConnectionStep step)
        {
            this.step = step;
        }

        public ConnectionStep Step
        {
            get
            {
                return this.step;
            }
        }
    }
}
