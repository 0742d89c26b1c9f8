/*
 * Carries one battery notification to event handlers: the kind of notification, the battery status
 * and the level. All three are fixed at construction and exposed through read-only properties.
 */
namespace ZALRELIN.Device
{
    using ZALRELIN.Device.Internal;
    using System;

    public class BatteryNotifyEventArgs : EventArgs
    {
        private BatteryNotifyType notifyType;
        private BatteryStatus batteryStatus;
        /// <summary>
        /// Stored exactly as passed, because the constructor applies no range check to the level.
        /// </summary>
        private int batteryLevel;

        public BatteryNotifyEventArgs(BatteryNotifyType notifyType, BatteryStatus batteryStatus, int batteryLevel)
        {
            this.notifyType = notifyType;
            this.batteryStatus = batteryStatus;
            this.batteryLevel = batteryLevel;
        }

        public int BatteryLevel
        {
            get
            {
                return this.batteryLevel;
            }
        }

        public BatteryStatus BatteryStatus
        {
            get
            {
                return this.batteryStatus;
            }
        }

        public BatteryNotifyType NotifyType
        {
            get
            {
                return this.notifyType;
            }
        }
    }
}
