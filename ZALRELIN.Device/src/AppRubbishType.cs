namespace ZALRELIN.Device
{
    /// <summary>
    /// 垃圾类型
    /// </summary>
    public enum AppRubbishType
    {
        /// <summary>
        /// 所有垃圾
        /// </summary>
        All,
        /// <summary>
        /// cookie 垃圾
        /// </summary>
        Cookie,
        /// <summary>
        /// cache 垃圾
        /// </summary>
        Cache,
        /// <summary>
        /// tmp 垃圾
        /// </summary>
        Tmp
    }
}
