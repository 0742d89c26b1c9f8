/*
 * Describes calendar events and their list. Each ICalendar is keyed through IObjectIdKeyDataItem,
 * and ICalendarList finds one by that id.
 */
using System;
using System.Collections.Generic;

namespace ZALRELIN.Device
{
    /// <summary>
    /// 日历类型
    /// </summary>
    public enum CalendarType
    {
        Normal, 
        Birthday
    }

    /// <summary>
    /// 日历事件
    /// </summary>
    public interface ICalendar : IObjectIdKeyDataItem
    {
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
        /// Start, end and creation dates are all nullable, so an event may lack any of them.
        /// </summary>
        DateTime? StartDate
        {
            get;
            set;
        }
        DateTime? EndDate
        {
            get;
            set;
        }
        DateTime? CreateDate
        {
            get;
            set;
        }
        string Location
        {
            get;
            set;
        }
        string StoreName
        {
            get;
            set;
        }
        /// <summary>
        /// Normal is 0, so an event whose type is never set counts as Normal, not Birthday.
        /// </summary>
        CalendarType CalendarType
        {
            get;
            set;
        }
    }

    public interface ICalendarList : IList<ICalendar>
    {
        ICalendar Find(object id);
    }
}
