using System;

namespace ZALRELIN.Device
{
    /// <summary>
    /// 数据项状态
    /// </summary>
    [Flags]
    public enum DataItemState
    {
        /// <summary>
        /// 未被创建
        /// </summary>
        None = 0,
        /// <summary>
        /// 被创建，未存储
        /// </summary>
        Detached = 1,
        /// <summary>
        /// 创建并存储， 验证未改变
        /// </summary>
        Unchanged = 2,
        /// <summary>
        /// 创建未存储， 被接受，标记为添加。
        /// </summary>
        Added = 4,
        /// <summary>
        /// 创建并存储， 被接受， 被调用Delete，标记为删除。
        /// </summary>
        Deleted = 8,
        /// <summary>
        /// 创建并存储，被接受 ， 属性改变，标记为改变。
        /// </summary>
        Modified = 16
    }
    /// <summary>
    /// Flags enum, so actions can be combined, for example Change|Commit = 10.
    /// </summary>
    [Flags]
    public enum DataItemAction
    {
        /// <summary>
        /// 无动作
        /// </summary>
        Nothing = 0,
        /// <summary>
        /// 删除
        /// </summary>
        Delete = 1,
        /// <summary>
        /// 改变
        /// </summary>
        Change = 2,
        /// <summary>
        /// 取消编辑
        /// </summary>
        Rollback = 4,
        /// <summary>
        /// 提交
        /// </summary>
        Commit = 8,
        /// <summary>
        /// 添加
        /// </summary>
        Add = 16
    }
    /// <summary>
    /// 设备支持的功能
    /// </summary>
    public enum DeviceCapacitabilities
    {
        /// <summary>
        /// Capability bits; values are powers of two so they can be combined even though the type
        /// has no Flags attribute.
        /// </summary>
        None=0,
        /// <summary>
        /// 支持的设备,启动EXE后台服务
        /// </summary>
        ProcessManager = 1,
        /// <summary>
        /// 支持的设备,启动服务允许
        /// </summary>
        Daemon = 2,
        /// <summary>
        /// 支持的设备,启动文件管理
        /// </summary>
        FileManagable = 4,
        /// <summary>
        /// 支持的设备,启动App管理
        /// </summary>
        AppManagable = 8,
        /// <summary>
        /// 通讯录
        /// </summary>
        Contact = 16,
        /// <summary>
        /// 短信
        /// </summary>
        Sms = 32,
        /// <summary>
        /// 通话记录
        /// </summary>
        CallLog = 64,
        /// <summary>
        /// 日历
        /// </summary>
        Calender = 128,
        /// <summary>
        /// 闹钟
        /// </summary>
        Alarm = 256,
        /// <summary>
        /// 书签
        /// </summary>
        BrowserMark = 512,
        /// <summary>
        /// 笔记
        /// </summary>
        Notes = 1024,
        /// <summary>
        /// email
        /// </summary>
        Email = 2048,
        /// <summary>
        /// 照片
        /// </summary>
        Photo = 4096,
        /// <summary>
        /// 音乐
        /// </summary>
        Music = 8192,
        /// <summary>
        /// 电影
        /// </summary>
        Movie = 16384,
        /// <summary>
        /// 铃声
        /// </summary>
        RingTone = 32768,
        /// <summary>
        /// 录音
        /// </summary>
        Recording = 65536,
        /// <summary>
        /// 快照
        /// </summary>
        Snapshot = 131072,
        /// <summary>
        /// 媒体
        /// </summary>
        Media = 262144,
        /// <summary>
        /// 内存卡
        /// </summary>
        Memory = 524288,
        /// <summary>
        /// 卡
        /// </summary>
        Card = 1048576,
        /// <summary>
        /// 外置卡
        /// </summary>
        ExternalCard = 2097152,
        /// <summary>
        /// 重命名
        /// </summary>
        Rename = 4194304
    }
    /// <summary>
    /// 设备连接准备状态
    /// </summary>
    [Flags]
    public enum DeviceConnectPrepareStatus
    {
        None =0 ,
        DriverOk=1,
        DeviceInterfaceOk=2,
        ServiceOk=4,
        SoftwareOk=8,
        /// <summary>
        /// AllOk = 1|2|4|8 = 15; a connection is ready only when all four bits are set.
        /// </summary>
        AllOk=DriverOk|DeviceInterfaceOk|ServiceOk|SoftwareOk
    }
    /// <summary>
    /// 备份和恢复范围
    /// </summary>
    [Flags]
    public enum ClearUpType
    {
        /// <summary>
        /// Bits can be ORed to pick several categories, for example Contact|SMS = 0x18.
        /// </summary>
        None = 0x00000000,
        BrowserHistory = 0x01,
        Calendar = 0x02,
        CallHistory = 0x04,
        Contact = 0x08,
        SMS = 0x10,//短信
        Note = 0x20,
        Photo = 0x40,
        Reminder = 0x80,
        BrowserCache = 0x100,
        Cookies = 0x200,
        KeyboardRecords = 0x400
    }

    /// <summary>
    /// 设备连接方式
    /// </summary>
    public enum DeviceConnectionMode
    {
        /// <summary>
        /// Order fixes the numbers, from USB = 0 to SerialPort = 4; do not reorder.
        /// </summary>
        USB,
        WiFi,
        BlueTooth,
        Infrared,
        SerialPort
    }

    /// <summary>
    /// 设备连接
    /// </summary>
    public enum DeviceConnectionStatus
    {
        /// <summary>
        /// 设备未连接
        /// </summary>
        Offline,
        /// <summary>
        /// 设备正在连接中
        /// </summary>
        Connecting,
        /// <summary>
        /// 设备已连接管理
        /// </summary>
        Online,
        /// <summary>
        /// 设备休眠中
        /// </summary>
        Sleep,
        /// <summary>
        /// 用户确认中
        /// </summary>
        Auth,
        /// <summary>
        /// 设备配对密码不符合
        /// </summary>
        Password
    }

    /// <summary>
    /// Not bit flags: Stop = 5 and Restart = 3 overlap other members, so values must be compared
    /// whole.
    /// </summary>
    public enum DeviceNodeStateChange
    {
        Enable=0x00000001,
        Disable=0x00000002,
        Start=0x00000004,
        Stop=0x00000005,
        Restart=0x00000003
    }
    /// <summary>
    /// Bits are tested one by one; a node can be both Disableable and Removable.
    /// </summary>
    public enum DeviceNodeCapacility
    {
        None=0x00000000,
        /// <summary>
        /// 可临时改变状态
        /// </summary>
        Disableable = 0x00002000,
        /// <summary>
        /// 可弹出
        /// </summary>
        Removable = 0x00004000,
        /// <summary>
        /// 即将被移除
        /// </summary>
        WillBeRemoved = 0x00040000
    }

    /// <summary>
    /// 设备节点状态
    /// </summary>
    public enum DeviceNodeStatus
    {
        /// <summary>
        /// Unknown = -1 stays outside the problem code range; OK = 0 means the node has no problem.
        /// </summary>
        Unknown=-1,
        //==搜到的所有设备和服务的信息

        /// <summary>
        /// 节点正常，设备没有问题
        /// </summary>
        OK = 0,

        //症状
        /// <summary>
        /// 驱动程序未加载
        /// </summary>
        NotConfured = 1,
        /// <summary>
        /// 需要重新启动
        /// </summary>
        NeedRestart = 0X0000000E,  // DN_NEED_RESTART
        /// <summary>
        /// Same value as NeedRestart (14), so switch statements cannot list both.
        /// </summary>
        [Obsolete]
        NeedReboot=NeedRestart,
        /// <summary>
        /// Hex and decimal values here match DeviceProblemCode: 21, 22, 47, 28, 18, 38, 39, 24, 10,
        /// 51, 52.
        /// </summary>
        Disabled=22,
        WillBeRemoved = 21,//0x00000015
        HeldForEject = 0x0000002F,

        //解决措施
        FailedInstall = 0X0000001C,   // DN_FAILED_INSTALL
        ReInstall = 0X00000012,    // DN_REINSTALL
        //设备管理器没有表现出来
        DriverFailedPriorUnload = 0x00000026,
        DriverFailedLoad = 0x00000027,

        //WPD没有与之对应的设备
        DeviceNotThere = 0x00000018,
        FailedStart = 0x0000000A,

        //系统服务
        WaitingOnDependency = 51,
        UnsignedDriver = 52,
    }

    /// <summary>
    /// 设备驱动安装状态
    /// </summary>
    public enum DeviceDriverInstallState
    {
        /// <summary>
        /// None is the zero default when no install has been tried.
        /// </summary>
        None,
        Installed,
        Installing,
        NeedsReinstall,
        FailedInstall,
        FinishInstall
    }

    /// <summary>
    /// 账户类型
    /// </summary>
    public enum AccountKind
    {
        /// <summary>
        /// Stored as numbers, so the values must stay fixed.
        /// </summary>
        Unknown = 0,
        Local = 1,
        iCloud = 2,
        Aol = 3,
        Exchange = 4,
        Google = 5,
        Yahoo = 6,
        Facebook = 7
    }

    /// <summary>
    /// 设备平台
    /// </summary>
    public enum DevicePlatform
    {
        Unknown = 0,
        iOS = 1,
        Android = 2
    }

    /// <summary>
    /// 操作系统平台
    /// </summary>
    public enum OSPlatformType
    {
        Unknown = 0,
        iOS = 1,
        Android = 2
    }

    /// <summary>
    /// 电池状态
    /// </summary>
    public enum BatteryStatus
    {
        Unknown = 0,
        Charging = 1,
        DisCharging = 2,
        NotCharging = 3,
        Full = 4
    }

    /// <summary>
    /// 电池通知类型
    /// </summary>
    public enum BatteryNotifyType
    {
        /// <summary>
        /// Lower-case names; callers compare by value.
        /// </summary>
        low = 0,
        normal = 1,
        ok = 2
    }

    /// <summary>
    /// App忽略类型
    /// </summary>
    public enum AppIgnoreType
    {
        Normal = 0,
        Ignore = 1,
        Protect = 2
    }

    /// <summary>
    /// 备份文件类型
    /// </summary>
    public enum BackupFileType
    {
        /// <summary>
        /// Powers of two so backup kinds can be combined, though the enum has no Flags attribute.
        /// </summary>
        NONE = 0,
        Contact = 1,
        ContactImage = 2,
        Message = 4,
        CallHistory = 8,
        CalendarReminder = 16,
        Notes = 32,
        SafariBookmark = 64,
        VoiceEmail = 128,
        VoiceMemo = 256,
        MsgAttachment = 512,
        Photos = 1024,
        SafariCookie = 2048
    }

    /// <summary>
    /// 备份功能类型
    /// </summary>
    public enum BackupFunctionKind
    {
        PrivacyClear = 0,
        PartWipe = 1,
        Other = 2
    }

    /// <summary>
    /// 连接步骤
    /// </summary>
    public enum ConnectionStep
    {
        /// <summary>
        /// Steps are numbered in the order a connection runs through them, ending at Finished = 9.
        /// </summary>
        None = 0,
        StopDaemon = 1,
        StartDaemon = 2,
        StartSession = 3,
        UpdateDaemon = 4,
        NeedAllowUnknownSource = 5,
        ConfirmUpdateDaemon = 6,
        PairError = 7,
        Loading = 8,
        Finished = 9
    }

    /// <summary>
    /// 文件流访问方式
    /// </summary>
    public enum FileStreamAccess
    {
        /// <summary>
        /// Create = 3 is a separate mode from ReadWrite, not a bit combination.
        /// </summary>
        None = 0,
        Read = 1,
        ReadWrite = 2,
        Create = 3
    }
}
