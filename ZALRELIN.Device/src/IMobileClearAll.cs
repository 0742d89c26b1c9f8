/*
 * Declares one call that clears all device data as an IAsyncTask with a completion callback.
 */
namespace ZALRELIN.Device
{
    /// <summary>
    /// 清除全部数据
    /// </summary>
    public interface IMobileClearAll
    {
        IAsyncTask ClearAll(SyncCompletedHandler callback, object userState);
    }
}
