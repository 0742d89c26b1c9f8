/*
 * Describes call-log records and their list. Each ICallHistory takes its id from
 * IObjectIdKeyDataItem and carries a name, company, number, optional time, duration and
 * CallHistoryType. ICallHistoryList adds lookup by that id on top of IList.
 */
using System;
using System.Collections.Generic;

namespace ZALRELIN.Device
{
    /// <summary>
    /// 通话记录类型
    /// </summary>
    public enum CallHistoryType
    {
        /// <summary>
        /// 未知
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// 去电
        /// </summary>
        Outgoing = 1,
        /// <summary>
        /// 来电
        /// </summary>
        Incoming = 2,
        /// <summary>
        /// ，视频未接通，没有去电
        /// </summary>
        OutgoingFaceTime = 3,
        /// <summary>
        /// 视频未接通，没有来电
        /// </summary>
        IngoingFaceTime = 4,
        /// <summary>
        /// 音频去电记录
        /// </summary>
        OutgoingFaceTimeAudio = 5,
        /// <summary>
        /// 音频来电记录
        /// </summary>
        IngoingFaceTimeAudio = 6       
    }

    /// <summary>
    /// 通话记录
    /// </summary>
    public interface ICallHistory : IObjectIdKeyDataItem
    {
        string Name
        {
            get;
            set;
        }
        string Company
        {
            get;
            set;
        }
        string Phone
        {
            get;
            set;
        }
        /// <summary>
        /// Nullable, so a record may have no time; check HasValue before sorting or formatting.
        /// </summary>
        DateTime? Date
        {
            get;
            set;
        }
        int Duration
        {
            get;
            set;
        }
        /// <summary>
        /// An unassigned CallHistoryType reads as Unknown, because that member is 0.
        /// </summary>
        CallHistoryType HistoryType
        {
            get;
            set;
        }
    }

    public interface ICallHistoryList : IList<ICallHistory>
    {
        /// <summary>
        /// Takes the id as object, matching the object-keyed base interface.
        /// </summary>
        ICallHistory Find(object id);
    }
}
