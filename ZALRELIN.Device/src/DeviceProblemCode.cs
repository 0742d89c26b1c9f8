/*
 * Holds device-node problem codes as int constants. Each equals the DeviceNodeStatus member of the
 * same meaning, so a code can be cast straight to that enum.
 */
namespace ZALRELIN.Device
{
    /// <summary>
    /// 设备节点问题代码
    /// </summary>
    internal static class DeviceProblemCode
    {
        public const int NotConfigured = 1;
        /// <summary>
        /// 14 is 0x0E, the value of DeviceNodeStatus.NeedRestart.
        /// </summary>
        public const int NeedRestart = 14;
        public const int Reinstall = 18;
        /// <summary>
        /// Not the same number as DeviceNodeCapacility.WillBeRemoved, which is 0x00040000.
        /// </summary>
        public const int WillBeRemoved = 21;
        public const int Disabled = 22;
        public const int DeviceNotThere = 24;
        public const int FailedInstall = 28;
        public const int DriverFailedPriorUnload = 38;
        public const int DriverFailedLoad = 39;
        public const int HeldForEject = 47;
        public const int FailedStart = 10;
        public const int WaitingOnDependency = 51;
        public const int UnsignedDriver = 52;
    }
}
