/*
 * Holds device nodes with index access and lookup by id string, by class, subclass and protocol
 * numbers, or by class GUID.
 */
using System;
using System.Collections;

namespace ZALRELIN.Device
{
    /// <summary>
    /// 设备节点集合
    /// </summary>
    public interface IDeviceNodeInfoList : ICollection
    {
        IDeviceNodeInfo Find(string Id);
        IDeviceNodeInfo Find(int classId, int subClassId, int protId);
        IDeviceNodeInfo Find(Guid classGuid);
        IDeviceNodeInfo this[int index]
        {
            get;
        }
    }
}
