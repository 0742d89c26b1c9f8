/*
 * Defines an edit-tracked data item and the list that owns it. An item is attached to an
 * IDataItemList, and its ItemState takes DataItemState values as it is edited, accepted, rejected
 * or deleted. The owner exposes ListRemove and Raise hooks that take the item and a DataItemAction
 * or DataItemState.
 */
namespace ZALRELIN.Device
{
    /// <summary>
    /// 数据项
    /// </summary>
    public interface IDataItem
    {
        /// <summary>
        /// Links the item to its owning list; Detach removes the link.
        /// </summary>
        void Attach(IDataItemList owner);
        void Detach();
        /// <summary>
        /// BeginEdit opens an edit that EndEdit keeps and CancelEdit drops.
        /// </summary>
        void BeginEdit();
        void EndEdit();
        void CancelEdit();
        void AcceptChanges();
        void RejectChanges();
        void Delete();
        void SetModified();
        DataItemState ItemState
        {
            get;
        }
    }

    /// <summary>
    /// 数据项集合
    /// </summary>
    public interface IDataItemList
    {
        void ListRemove(IDataItem row);
        void RaiseItemChanging(IDataItem row, DataItemAction action);
        void RaiseItemChanged(IDataItem row, DataItemAction action);
        /// <summary>
        /// Takes the resulting DataItemState, while the Changing and Changed hooks take a
        /// DataItemAction.
        /// </summary>
        void RaiseItemCommited(IDataItem row, DataItemState state);
    }

    public interface IDataItemListEvent
    {
        event DataItemCommitedEventHandler ItemCommited;
    }

    /// <summary>
    /// 以整型编号为键的数据项
    /// </summary>
    public interface IIntIdKeyDataItem
    {
        int Id
        {
            get;
        }
    }
}
