namespace ZALRELIN.Device
{
    /// <summary>
    /// 发生改变时
    /// </summary>
    /// <param name="appItem"></param>
    public delegate void AppItemChangedHandler(IAppItem appItem);

}
