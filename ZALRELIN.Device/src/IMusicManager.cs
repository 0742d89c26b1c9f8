using System;
using System.Collections.Generic;

namespace ZALRELIN.Device
{
    public interface IMusicList
    {
    }

    public interface IPlaylist
    {
    }

    public interface IAsyncTask4 : IAsyncTask
    {
    }

    public delegate void SyncStateChangedEventHandler(object sender, EventArgs e);

    /// <summary>
    /// 音乐管理器 接口
    /// </summary>
    public interface IMusicManager
    {
        /// <summary>
        /// 扫描本地备份路径，获取已经创建的专辑
        /// </summary>
        /// <returns></returns>
        IMusicList ScanAlbums();

        /// <summary>
        /// 扫描手机设备列表数据，获取专辑列表
        /// </summary>
        /// <param name="complete">扫描完成事件</param>
        /// <returns></returns>
        IMusicList ScanPhoneAlbums(SyncCompletedHandler complete);

        /// <summary>
        /// 删除本地备份数据
        /// </summary>
        /// <param name="distPath"></param>
        void Remove(IPlaylist distPath);
        /// <summary>
        /// 扫描，与手机同步数据
        /// </summary>
        /// <param name="stateChanged"></param>
        /// <param name="complete"></param>
        /// <returns></returns>
        IAsyncTask4 ScanPhoneMusic(SyncStateChangedEventHandler stateChanged, SyncCompletedHandler complete);

        /// <summary>
        /// 获取备份文件列表，条目列表，专辑列表
        /// </summary>
        /// <returns></returns>
        IMusicList Retrieve(IMusicList oldAlbums);

        /// <summary>
        /// 获取专辑封皮的本地路径
        /// </summary>
        IAsyncTask4 GetAlbumCoverPath();

        /// <summary>
        /// 恢复数据到手机中
        /// </summary>
        /// <param name="restoreTargets">恢复目标</param>
        /// <param name="removeOldTarget">是否清除设备中原有数据</param>
        /// <param name="stateChanged">状态改变事件</param>
        /// <param name="complete">完成事件</param>
        /// <returns></returns>
        IAsyncTask4 Restore(IList<IPlaylist> restoreTargets, bool removeOldTarget, SyncStateChangedEventHandler stateChanged, SyncCompletedHandler complete);       
    }
}
