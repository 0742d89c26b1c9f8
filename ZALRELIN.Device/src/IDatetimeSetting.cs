/*
 * Exposes a device's date and time settings as a read-write format, time and network-time switch,
 * on top of IMobileReadSync.
 */
using System;

namespace ZALRELIN.Device
{

    public interface IDatetimeSetting : IMobileReadSync
    {
        string Format
        {
            get;
            set;
        }
        DateTime Time
        {
            get;
            set;
        }
        bool UseNetworkTime
        {
            get;
            set;
        }
    }
}
