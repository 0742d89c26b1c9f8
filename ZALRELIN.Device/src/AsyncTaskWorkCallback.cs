using System;

namespace ZALRELIN.Device
{
    /// <summary>
    /// 异步任务工作函数
    /// </summary>
    /// <param name="sender">异步任务对象</param>
    /// <param name="userState">用户自定义对象</param>
    /// <returns>执行是否成功</returns>
    public delegate bool AsyncTaskWorkCallback(AsyncTask sender, Object userState);
}
