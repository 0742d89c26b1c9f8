namespace ZALRELIN.Device
{
    /// <summary>
    /// 异步任务完成事件处理函数
    /// </summary>
    /// <param name="sender">具体异步操作，详细说明参见异步操作说明</param>
    /// <param name="userState">用户自定义对象</param>
    /// <param name="success">是否任务成功</param>
    public delegate void SyncCompletedHandler(object sender, object userState, bool success);
}
