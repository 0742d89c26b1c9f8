/*
 * Manages privacy clean-up by category. ClearUpType values choose what to load, delete or clear,
 * and each of those calls returns an IAsyncTask with a completion callback and user state. Loaded
 * data is reached through typed list properties, or untyped through TryGetList.
 */
using System.Collections;
using System.Collections.Generic;

namespace ZALRELIN.Device
{
    /// <summary>
    /// 隐私清理管理
    /// </summary>
    public interface IClearUpManager
    {
        void InitializeAllList();
        SyncState GetSyncState(ClearUpType type);
        IAsyncTask Load(ClearUpType type, SyncCompletedHandler callback, object userState);
        /// <summary>
        /// Takes an untyped ICollection, so the compiler does not check that the items belong to
        /// the chosen category.
        /// </summary>
        IAsyncTask Delete(ClearUpType type, ICollection deletingList, SyncCompletedHandler callback, object userState);
        IAsyncTask ClearAll(ClearUpType type, SyncCompletedHandler callback, object userState);
        IAsyncTask Restore(SyncCompletedHandler callback, object userState);
        IAsyncTask SavePhotoLibrary(IList<string> pathList, SyncCompletedHandler callback, object userState);
        /// <summary>
        /// Returns a non-generic IList, so callers cast its elements themselves.
        /// </summary>
        IList TryGetList(ClearUpType type);
        IBrowserHistoryList BrowserHistoryList
        {
            get;
        }
        ICalendarList CalendarList
        {
            get;
        }
        ICallHistoryList CallHistoryList
        {
            get;
        }
        IContactList Contacts
        {
            get;
        }
        IContactGroupList Groups
        {
            get;
        }
        IContactAccountList Accounts
        {
            get;
        }
        IContactPropertyLabelList Labels
        {
            get;
        }
        INoteList Notes
        {
            get;
        }
        IPhotoList PhotoList
        {
            get;
        }
        long PhotoSize
        {
            get;
        }
        IReminderList ReminderList
        {
            get;
        }
        ISmsThreadList SmsThreads
        {
            get;
        }
        /// <summary>
        /// A ClearUpType value, and the enum is [Flags], so several categories fit in one; for
        /// example Contact|SMS is 0x08|0x10 = 0x18. Test a category with a bitwise AND.
        /// </summary>
        ClearUpType ClearUpCompatibilities
        {
            get;
        }
        IKeyboardRecordList KeyboardRecordList
        {
            get;
        }
        ClearUpType TotalType
        {
            get;
        }
        void ReportWipeType(ClearUpType totalType, WipeSomeCategory totalCategory);
    }
}
