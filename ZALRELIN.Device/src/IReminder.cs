/*
 * Defines the contract for a reminder entry, an IObjectIdKeyDataItem with read-write title, note,
 * list, dates, tag, store name and string-typed completion and priority values.
 */
using System;
using System.Collections.Generic;

namespace ZALRELIN.Device
{
    /// <summary>
    /// 提醒事项
    /// </summary>
    public interface IReminder : IObjectIdKeyDataItem
    {
        /// <summary>
        /// Date is nullable, so a reminder can have no date, while DueDate, CreateDate and
        /// LastModified are plain DateTime and always hold a value.
        /// </summary>
        DateTime? Date { get; set; }
        int Tag { get; set; }
        string StoreName { get; set; }

        string Title
        {
            get;
            set;
        }
        string Note
        {
            get;
            set;
        }
        /// <summary>
        /// Completed and Priority are strings, not bool or enum.
        /// </summary>
        string Completed
        {
            get;
            set;
        }
        DateTime CreateDate
        {
            get;
            set;
        }
        DateTime LastModified
        {
            get;
            set;
        }
        string List
        {
            get;
            set;
        }
        DateTime DueDate
        {
            get;
            set;
        }
        string Priority
        {
            get;
            set;
        }
    }
}
