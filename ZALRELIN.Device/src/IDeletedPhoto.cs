/*
 * Describes a deleted photo by name, date string, int size and path.
 */
namespace ZALRELIN.Device
{
    /// <summary>
    /// 已经删除的照片
    /// </summary>
    public interface IDeletedPhoto
    {
        string Name
        {
            get;
        }
        string Date
        {
            get;
        }
        int Size
        {
            get;
        }
        string Path
        {
            get;
        }
    }
}
