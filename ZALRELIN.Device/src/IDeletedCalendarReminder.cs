/*
 * Describes a deleted calendar event or reminder as read-only values, with IsReminder telling the
 * two apart.
 */
namespace ZALRELIN.Device
{
    /// <summary>
    /// 已经删除的日历或提醒事项
    /// </summary>
    public interface IDeletedCalendarReminder
    {
        /// <summary>
        /// 是否为提醒事项
        /// </summary>
        bool IsReminder
        {
            get;
        }
        string Title
        {
            get;
        }
        /// <summary>
        /// Start, end and creation times are strings, not DateTime, so parse them before comparing.
        /// </summary>
        string StartTime
        {
            get;
        }
        string EndTime
        {
            get;
        }
        string Note
        {
            get;
        }
        string List
        {
            get;
        }
        string CreateTime
        {
            get;
        }
        string Location
        {
            get;
        }
        bool ShowDefaultList
        {
            get;
        }
    }
}
