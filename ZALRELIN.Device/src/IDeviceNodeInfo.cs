/*
 * Describes one node of the device tree. It carries string identifiers, a driver key, vendor,
 * product, class, subclass and protocol numbers, mounted drives, a status and capabilities, and
 * Children gives the nodes below it. IsCompatible checks the node against class numbers, from the
 * full GUID-plus-protocol form down to a class id alone or a compatible-id string.
 */
using System;

namespace ZALRELIN.Device
{
    public interface IDeviceNodeInfo
    {
        void Refresh(bool rescan);
        /// <summary>
        /// DeviceNodeStateChange is not a flags enum. Restart is 3 and Stop is 5, the same bits as
        /// Enable|Disable and Enable|Start, so pass exactly one member.
        /// </summary>
        bool ChangeState(DeviceNodeStateChange stateChange);
        /// <summary>
        /// Reports success as a bool; DeviceNodeCapacility.Removable marks the nodes that can be
        /// ejected.
        /// </summary>
        bool Eject();
        /// <summary>
        /// Changes the id and PID together; OldPID is the only identifier on the node with a
        /// setter.
        /// </summary>
        void ChangeId(string id, int pid);
        /// <summary>
        /// 是否满足兼容条件
        /// </summary>
        /// <param name="classGuid"></param>
        /// <param name="classId"></param>
        /// <param name="subClassId"></param>
        /// <param name="protId"></param>
        /// <returns></returns>
        bool IsCompatible(Guid classGuid, int classId, int subClassId, int protId);
        /// <summary>
        /// 是否满足兼容条件
        /// </summary>
        /// <param name="classId"></param>
        /// <param name="subClassId"></param>
        /// <returns></returns>
        bool IsCompatible(int classId, int subClassId, int protId);
        /// <summary>
        /// 是否满足兼容条件
        /// </summary>
        /// <param name="classId"></param>
        /// <param name="subClassId"></param>
        /// <returns></returns>
        bool IsCompatible(int classId, int subClassId);

        /// <summary>
        /// 是否满足兼容条件
        /// </summary>
        /// <param name="classId"></param>
        /// <returns></returns>
        bool IsCompatible(int classId);

        /// <summary>
        /// 是否满足兼容条件
        /// </summary>
        /// <param name="compatibleId"></param>
        /// <returns></returns>
        bool IsCompatible(string compatibleId);

        string Id
        {
            get;
        }
        string HardwareId
        {
            get;
        }
        string WpdName
        {
            get;
        }
        string FriendlyName
        {
            get;
        }
        string Description
        {
            get;
        }
        string BusDescription
        {
            get;
        }
        string DevicePath
        {
            get;
        }
        string DriverKey
        {
            get;
        }
        Guid ClassGuid
        {
            get;
        }
        int VID
        {
            get;
        }
        int PID
        {
            get;
        }
        int OldPID
        {
            get;
            set;
        }
        string PSN
        {
            get;
        }
        /// <summary>
        /// These three numbers are what IsCompatible and IDeviceNodeInfoList.Find(classId,
        /// subClassId, protId) take.
        /// </summary>
        int ClassId
        {
            get;
        }
        int SubClassId
        {
            get;
        }
        int ProtocolId
        {
            get;
        }
        string[] MountDrives
        {
            get;
        }
        string[] CDROMDrives
        {
            get;
        }
        /// <summary>
        /// Unknown is -1 and OK is 0, so a default int value reads as OK, not Unknown.
        /// </summary>
        DeviceNodeStatus Status
        {
            get;
        }
        /// <summary>
        /// The members are separate bits (0x2000, 0x4000, 0x40000), but the enum lacks [Flags]. A
        /// combined value such as 0x6000 has no named member, so test bits with AND.
        /// </summary>
        DeviceNodeCapacility Capacility
        {
            get;
        }
        /// <summary>
        /// Children turns the nodes into a tree, with each level held in an IDeviceNodeInfoList.
        /// </summary>
        IDeviceNodeInfoList Children
        {
            get;
        }
    }
}
