using System;

namespace ZALRELIN.Device
{
    /// <summary>
    /// 已经删除的录音详情
    /// </summary>
    public interface IDeletedVoiceMemo
    {
        /// <summary>
        /// 标题
        /// </summary>
        string Title
        {
            // Recovered memo details; Duration is in seconds as a double.
            get;
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        DateTime CreateTime
        {
            get;
        }
        /// <summary>
        /// 持续时间
        /// </summary>
        double Duration
        {
            get;
        }
    }
}
