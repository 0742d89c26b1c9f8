using System;
using System.Collections;
using System.Collections.Generic;

/**
 *  DeviceInfo.cs
 *  基本设备信息
 * */
namespace ZALRELIN.Device
{
    /// <summary>
    /// Unknown is the first member and so the zero value, which a default-initialised field holds
    /// before the ADB state has been read.
    /// </summary>
    public enum AndroidADBStatus
    {
        /// <summary>
        /// 未知
        /// </summary>
        Unknown,
        /// <summary>
        /// 开启
        /// </summary>
        Enabled,
        /// <summary>
        /// 未开启
        /// </summary>
        Disabled
    }
    /// <summary>
    /// The device info is both a node in the device tree and a read-only dictionary of raw
    /// properties, so callers can use typed getters or look up keys directly.
    /// </summary>
    public interface IDeviceInfo : IDeviceNodeInfo, IMobileReadSync, IDeviceInfoDictionary, ICollection, IEnumerable
    {
        /// <summary>
        /// 加载设备基本信息
        /// </summary>
        /// <param name="baseInfo"></param>
        void LoadBaseInfo(DeviceBaseInfo baseInfo);
        /// <summary>
        /// 获取需要依赖的本次连接的接口
        /// </summary>
        /// <param name="classGuid"></param>
        /// <param name="classId"></param>
        /// <param name="subClassId"></param>
        /// <param name="protId"></param>
        /// <returns>true需要依赖是本次连接到的接口</returns>
        bool GetExpectInterfaceCompat(out Guid classGuid, out int classId, out int subClassId, out int protId);

        /// <summary>
        /// 获取
        /// </summary>
        /// <returns></returns>
        IDeviceNodeInfo FindExpectInterface();
        /// <summary>
        /// Status of the interface named by GetExpectInterfaceCompat, kept apart from this node's
        /// own Status.
        /// </summary>
        DeviceNodeStatus ExpectInterfaceStatus
        {
            get;
        }
        /// <summary>
        /// 备份时显示给用户的名字，如果有昵称则为昵称，否则是IOS Alias.
        /// </summary>
        string DisplayName
        {
            get;
        }
        /// <summary>
        /// 用户自定义名字
        /// </summary>
        string CustomName
        {
            get;
            set;
        }
        /// <summary>
        /// 设备别名（昵称）
        /// </summary>
        string Alias
        {
            get;
        }
        /// <summary>
        /// 制造商
        /// </summary>
        string Manufacturer
        {
            get;
        }
        /// <summary>
        /// 品牌 Apple
        /// </summary>
        string Brand
        {
            get;
        }
        /// <summary>
        /// 型号
        /// </summary>
        string Model
        {
            get;
        }
        /// <summary>
        /// 载波商，移动联通电信
        /// </summary>
        string Carrier
        {
            get;
        }
        /// <summary>
        /// 电话号码
        /// </summary>
        string PhoneNumber
        {
            get;
        }
        /// <summary>
        /// 设备序列号
        /// </summary>
        string SerialNumber
        {
            get;
        }
        /// <summary>
        ///WiFi地址
        /// </summary>
        string WiFiAddress
        {
            get;
        }
        /// <summary>
        /// IMEI
        /// </summary>
        string IMEI
        {
            get;
        }
        /// <summary>
        /// IMSI has no setter here, like the other identity fields, so it is filled only by loading
        /// device info.
        /// </summary>
        string IMSI { get; }
        /// <summary>
        /// 操作系统平台
        /// </summary>
        OSPlatformType OSPlatform
        {
            get;
        }
        /// <summary>
        /// 操作系统版本
        /// </summary>
        string OSVersion
        {
            get;
        }
        /// <summary>
        /// 固件版本
        /// </summary>
        string FirmwareVersion
        {
            get;
        }
        /// <summary>
        /// 小图标
        /// </summary>
        string SmallIcon
        {
            get;
        }
        /// <summary>
        /// 大图标
        /// </summary>
        string LargeIcon
        {
            get;
        }
        /// <summary>
        /// 屏幕尺寸
        /// </summary>
        System.Drawing.Size ScreenSize
        {
            get;
        }
        /// <summary>
        /// 语言
        /// </summary>
        string Language
        {
            get;
        }
        /// <summary>
        /// 国家
        /// </summary>
        string Country
        {
            get;
        }
        /// <summary>
        /// BootLoader版本号
        /// </summary>
        string Bootloader
        {
            get;
        }
        /// <summary>
        /// 基带版本
        /// </summary>
        string Baseband
        {
            get;
        }
        /// <summary>
        /// 电池电量
        /// </summary>
        string BatteryLevel
        {
            get;
        }
        /// <summary>
        /// 电池状态
        /// </summary>
        BatteryStatus BatteryStatus
        {
            get;
        }
        /// <summary>
        /// 是否已获取Root权限
        /// </summary>
        bool HasRoot
        {
            get;
        }
        /// <summary>
        /// 设备信息没有被加载
        /// </summary>
        bool IsUnknown
        {
            get;
        }
        /// <summary>
        /// 加载完成
        /// </summary>
        event SyncCompletedHandler Loaded;
        /// <summary>
        /// 当设备处于未加载状态时，安装信息变动，触发此事件
        /// </summary>
        event EventHandler Changed;
        /// <summary>
        /// Raised with BatteryNotifyEventArgs whose kind is a BatteryNotifyType value (low, normal,
        /// ok).
        /// </summary>
        event BatteryNotifyEventHandler BatteryNotification;
        /// <summary>
        /// Unlike the other device facts this state has a setter, so driver install code outside
        /// the device can update it.
        /// </summary>
        DeviceDriverInstallState DriverInstallState
        {
            get;
            set;
        }
    }
    /// <summary>
    /// Keys are strings for lookup, but Contains and the enumerator take plain objects as
    /// IDictionary does.
    /// </summary>
    public interface IDeviceInfoDictionary : ICollection, IEnumerable
    {
        ICollection Keys { get; }
        ICollection Values { get; }
        bool Contains(object key);
        IDictionaryEnumerator GetEnumerator();

        bool ContainsKey(string key);

        bool ContainsValue(object value);

        bool TryGetValue(string key, out object value);

        /// <summary>
        /// Read-only indexer; the interface has no way to add or replace entries.
        /// </summary>
        object this[string key] { get; }
    }
}
