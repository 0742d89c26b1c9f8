namespace ZALRELIN.Device
{
    /// <summary>
    /// 已经删除的Safari书签
    /// </summary>
    public interface IDeletedSafariBookMark
    {
        /// <summary>
        /// 书签名称
        /// </summary>
        string Name
        {
            get;
        }
        /// <summary>
        /// 页面URL
        /// </summary>
        string Url
        {
            get;
        }
        /// <summary>
        /// 文件夹名称
        /// </summary>
        string FolderName
        {
            get;
        }
    }
}
