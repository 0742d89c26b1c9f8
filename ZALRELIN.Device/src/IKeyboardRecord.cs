/*
 * Describes keyboard input records and their list. Each IKeyboardRecord pairs an input with words
 * and a Times count, names its DB file and keeps raw cache bytes, and IKeyboardRecordList finds a
 * record by its object id.
 */
using System.Collections.Generic;

namespace ZALRELIN.Device
{
    /// <summary>
    /// 键盘输入记录
    /// </summary>
    public interface IKeyboardRecord : IObjectIdKeyDataItem
    {
        string Input
        {
            get;
            set;
        }
        string Words
        {
            get;
            set;
        }
        int Times
        {
            get;
            set;
        }
        string DBFileName
        {
            get;
            set;
        }
        byte[] KeyboardCacheByte
        {
            get;
            set;
        }
    }

    public interface IKeyboardRecordList : IList<IKeyboardRecord>
    {
        IKeyboardRecord Find(object id);
    }
}
