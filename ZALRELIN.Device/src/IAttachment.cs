using System;

namespace ZALRELIN.Device
{
    /// <summary>
    /// 短信附件接口
    /// </summary>
    public interface IAttachment
    {
        /// <summary>
        /// 附件编号
        /// </summary>
        int Id
        {
            get;
        }
        /// <summary>
        /// 关联的短信编号
        /// </summary>
        int SmsId
        {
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
        /// 文件路径
        /// </summary>
        string Path
        {
            // Path, NameInDev and BackupName are three names: device path, file name on device,
            // and name in the backup.
            get;
        }
        /// <summary>
        /// 设备中文件名
        /// </summary>
        string NameInDev
        {
            get;
        }
        /// <summary>
        /// 备份名
        /// </summary>
        string BackupName
        {
            get;
        }
        /// <summary>
        /// 大小
        /// </summary>
        long Size
        {
            // Size in bytes.
            get;
        }
    }
}
