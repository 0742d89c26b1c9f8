namespace ZALRELIN.Device
{
    /// <summary>
    /// 智能卸载每一条App条目事件
    /// </summary>
    /// <param name="uninstallItem"></param>
    /// <param name="success"></param>
    public delegate void UninstallAppItemCompletedHandler(IAppItem uninstallItem, bool success);
}
