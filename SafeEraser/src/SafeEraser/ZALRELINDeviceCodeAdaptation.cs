/*
 * Bridges the Cocoa UI layer and the ZALRELIN device layer for one connected device.
 * WipeEnumAdapter converts the UI's wipe step, level and category enums to and from the
 * lower-layer enums. DeviceAdapter owns a SmartDevice, builds an IOSDevice and an SEDevice from
 * it, and registers itself as the SEDevice delegate. The UI then calls its overrides: Connect, the
 * Determine and Load methods, and one Create method per feature screen. Results go back by setting
 * SEDevice properties and calling its Connected, StorageInfoLoaded and BaseInfoLoaded callbacks.
 * DisposeResources undoes each Create and releases the device objects last.
 */
using System;
using MonoMac.AppKit;
using MonoMac.Foundation;

using ZALRELIN.Device;
using ZALRELIN.Device.IOS;
using SafeEraserCocoa;

using SafeEraser.ImageCompress;
using SafeEraser.GarbageClean;
using SafeEraser.PrivacyClean;
using SafeEraser.AppUninstall;
using SafeEraser.Scan;

namespace SafeEraser
{
    /// <summary>
    /// Holds only static conversions between the SafeEraser.Wipe UI enums and the lower-layer wipe
    /// enums. Each method builds its result from the argument alone and shares no state.
    /// </summary>
    public static class WipeEnumAdapter
    {
        /// <summary>
        /// Always returns WipeStep.None, whatever uiStep is.
        /// </summary>
        private static WipeStep ConvertToLowerWipeStep(SafeEraser.Wipe.WipeStep uiStep)
        {
            return WipeStep.None;  // Return a default valid enum value
        }

        /// <summary>
        /// lowerStep 转化为 uiStep
        /// </summary>
        /// <param name="lowerStep"></param>
        public static SafeEraser.Wipe.WipeStep ConvertToUIWipeStep(WipeStep lowerStep)
        {
            // Steps are matched by name, since the two enums order them differently.
            SafeEraser.Wipe.WipeStep NewStep = SafeEraser.Wipe.WipeStep.kWipeStep_None;
            // Example: WipeStep.Photo returns kWipeStep_Photo. The lower step is looked up once
            // and the UI value is returned unchanged, so this method has no side effects.
            switch (lowerStep)
            {
                case WipeStep.None:
                    NewStep = SafeEraser.Wipe.WipeStep.kWipeStep_None;
                    break;
                case WipeStep.Backup:
                    NewStep = SafeEraser.Wipe.WipeStep.kWipeStep_Backup;
                    break;
                case WipeStep.OpenFindMyiPhone:
                    NewStep = SafeEraser.Wipe.WipeStep.kWipeStep_OpenFindMyiPhone;
                    break;
                case WipeStep.Media:
                    NewStep = SafeEraser.Wipe.WipeStep.kWipeStep_Media;
                    break;
                case WipeStep.Photo:
                    NewStep = SafeEraser.Wipe.WipeStep.kWipeStep_Photo;
                    break;
                case WipeStep.App:
                    NewStep = SafeEraser.Wipe.WipeStep.kWipeStep_App;
                    break;
                case WipeStep.Setting:
                    NewStep = SafeEraser.Wipe.WipeStep.kWipeStep_Setting;
                    break;
                case WipeStep.Contacts:
                    NewStep = SafeEraser.Wipe.WipeStep.kWipeStep_Contacts;
                    break;
                case WipeStep.Messages:
                    NewStep = SafeEraser.Wipe.WipeStep.kWipeStep_Messages;
                    break;
                case WipeStep.CallHistory:
                    NewStep = SafeEraser.Wipe.WipeStep.kWipeStep_CallHistory;
                    break;
                case WipeStep.CalendarAndReminder:
                    NewStep = SafeEraser.Wipe.WipeStep.kWipeStep_CalendarAndReminder;
                    break;
                case WipeStep.Notes:
                    NewStep = SafeEraser.Wipe.WipeStep.kWipeStep_Notes;
                    break;
                case WipeStep.VoiceMemo:
                    NewStep = SafeEraser.Wipe.WipeStep.kWipeStep_VoiceMemo;
                    break;
                case WipeStep.SafariBookmark:
                    NewStep = SafeEraser.Wipe.WipeStep.kWipeStep_SafariBookmark;
                    break;
                case WipeStep.EraserPhoto:
                    NewStep = SafeEraser.Wipe.WipeStep.kWipeStep_EraserPhoto;
                    break;
                case WipeStep.EraseriTunesBackup:
                    NewStep = SafeEraser.Wipe.WipeStep.kWipeStep_EraseriTunesBackup;
                    break;
                case WipeStep.Reboot:
                    NewStep = SafeEraser.Wipe.WipeStep.kWipeStep_Reboot;
                    break;
                case WipeStep.WipeData:
                    NewStep = SafeEraser.Wipe.WipeStep.kWipeStep_WipeData;
                    break;
                case WipeStep.BackupiDevice:
                    NewStep = SafeEraser.Wipe.WipeStep.kWipeStep_BackupiDevice;
                    break;
                case WipeStep.RestoreiDevice:
                    NewStep = SafeEraser.Wipe.WipeStep.kWipeStep_RestoreiDevice;
                    break;
                case WipeStep.ImportPhotoLibrary:
                    NewStep = SafeEraser.Wipe.WipeStep.kWipeStep_ImportPhotoLibrary;
                    break;
                case WipeStep.RebootEfficient:
                    NewStep = SafeEraser.Wipe.WipeStep.kWipeStep_RebootEfficient;
                    break;

                // A lower value with no case here, such as an int cast to the enum, becomes
                // kWipeStep_None rather than throwing, so callers cannot tell it apart from a real
                // None.
                default:
                    NewStep = SafeEraser.Wipe.WipeStep.kWipeStep_None;
                    break;
            }
            return NewStep;
        }

        #region Wipe level
        /// <summary>
        /// uiLevel 转化为 lowerLevel
        /// </summary>
        /// <param name="uiLevel"></param>
        public static WipeLevel ConvertToLowerWipeLevel(SafeEraser.Wipe.WipeLevel uiLevel)
        {
            // An unknown UI level maps to Medium, even though the variable starts at High.
            WipeLevel NewLevel = WipeLevel.High;
            // Example: kWipeLevel_Lower returns WipeLevel.Lower. Every branch assigns NewLevel, so
            // the starting value is never what comes back.
            switch (uiLevel)
            {
                case SafeEraser.Wipe.WipeLevel.kWipeLevel_High:
                    NewLevel = WipeLevel.High;
                    break;
                case SafeEraser.Wipe.WipeLevel.kWipeLevel_Medium:
                    NewLevel = WipeLevel.Medium;
                    break;
                case SafeEraser.Wipe.WipeLevel.kWipeLevel_Lower:
                    NewLevel = WipeLevel.Lower;
                    break;
                default:
                    NewLevel = WipeLevel.Medium;
                    break;

            }
            return NewLevel;
        }
        #endregion

        #region Wipe category
        /// <summary>
        /// uiCategory 转化为 lowerCategory
        /// </summary>
        /// <param name="uiCategories"></param>
        public static WipeCategory ConvertToLowerWipeCategories(SafeEraser.Wipe.WipeCategories uiCategories)
        {
            // Each flag is mapped separately, so UI flags with no case here are dropped. An empty
            // input returns None.
            WipeCategory newCategories = WipeCategory.None;
            // HasFlag is true only when all bits of the tested flag are set. Each test is
            // independent and ORs one bit in, so their order does not matter. Example: a UI value
            // with BackupEncry and Photo set returns BackupEncry | Photo.
            if (uiCategories.HasFlag(SafeEraser.Wipe.WipeCategories.kWipeCategory_BackupEncry))
            {
                newCategories |= WipeCategory.BackupEncry;
            }

            if (uiCategories.HasFlag(SafeEraser.Wipe.WipeCategories.kWipeCategory_App))
            {
                newCategories |= WipeCategory.App;
            }

            if (uiCategories.HasFlag(SafeEraser.Wipe.WipeCategories.kWipeCategory_Media))
            {
                newCategories |= WipeCategory.Media;
            }

            if (uiCategories.HasFlag(SafeEraser.Wipe.WipeCategories.kWipeCategory_Photo))
            {
                newCategories |= WipeCategory.Photo;
            }

            if (uiCategories.HasFlag(SafeEraser.Wipe.WipeCategories.kWipeCategory_Setting))
            {
                newCategories |= WipeCategory.Setting;
            }

            if (uiCategories.HasFlag(SafeEraser.Wipe.WipeCategories.kWipeCategory_WipeData))
            {
                newCategories |= WipeCategory.WipeData;
            }

            // Seven UI flags are tested in this method, against sixteen in the partial-wipe
            // conversion below.
            if (uiCategories.HasFlag(SafeEraser.Wipe.WipeCategories.kWipeCategory_OpenFindMyiPhone))
            {
                newCategories |= WipeCategory.OpenFindMyiPhone;
            }

            return newCategories;
        }

        /// <summary>
        /// uiCategory 转化为 lowerCategory
        /// </summary>
        /// <param name="uiCategories"></param>
        public static WipeSomeCategory ConvertToLowerWipeSomeCategories(SafeEraser.Wipe.PartiallyWipeCategories uiCategories)
        {
            // Both enums use the same names and bit values. An empty input gives None.
            WipeSomeCategory newCategories = WipeSomeCategory.None;

            // Example: a UI value with Contacts and Notes set returns Contacts | Notes, and every
            // other bit stays clear.
            if (uiCategories.HasFlag(SafeEraser.Wipe.PartiallyWipeCategories.kPartiallyWipeCategory_BackupEncry))
            {
                newCategories |= WipeSomeCategory.BackupEncry;
            }
            if (uiCategories.HasFlag(SafeEraser.Wipe.PartiallyWipeCategories.kPartiallyWipeCategory_Contacts))
            {
                newCategories |= WipeSomeCategory.Contacts;
            }
            if (uiCategories.HasFlag(SafeEraser.Wipe.PartiallyWipeCategories.kPartiallyWipeCategory_Messages))
            {
                newCategories |= WipeSomeCategory.Messages;
            }
            if (uiCategories.HasFlag(SafeEraser.Wipe.PartiallyWipeCategories.kPartiallyWipeCategory_CallHistory))
            {
                newCategories |= WipeSomeCategory.CallHistory;
            }
            if (uiCategories.HasFlag(SafeEraser.Wipe.PartiallyWipeCategories.kPartiallyWipeCategory_CalendarAndReminder))
            {
                newCategories |= WipeSomeCategory.CalendarAndReminder;
            }
            if (uiCategories.HasFlag(SafeEraser.Wipe.PartiallyWipeCategories.kPartiallyWipeCategory_Notes))
            {
                newCategories |= WipeSomeCategory.Notes;
            }
            if (uiCategories.HasFlag(SafeEraser.Wipe.PartiallyWipeCategories.kPartiallyWipeCategory_VoiceMemo))
            {
                newCategories |= WipeSomeCategory.VoiceMemo;
            }
            if (uiCategories.HasFlag(SafeEraser.Wipe.PartiallyWipeCategories.kPartiallyWipeCategory_SafariBookmark))
            {
                newCategories |= WipeSomeCategory.SafariBookmark;
            }
            if (uiCategories.HasFlag(SafeEraser.Wipe.PartiallyWipeCategories.kPartiallyWipeCategory_Photo))
            {
                newCategories |= WipeSomeCategory.Photo;
            }
            if (uiCategories.HasFlag(SafeEraser.Wipe.PartiallyWipeCategories.kPartiallyWipeCategory_App))
            {
                newCategories |= WipeSomeCategory.App;
            }
            // RestoreiDevice, ImportPhotoLibrary and RebootEfficient are also step names in the
            // step conversion above, so a partial wipe can ask for those steps here.
            if (uiCategories.HasFlag(SafeEraser.Wipe.PartiallyWipeCategories.kPartiallyWipeCategory_RestoreiDevice))
            {
                newCategories |= WipeSomeCategory.RestoreiDevice;
            }
            if (uiCategories.HasFlag(SafeEraser.Wipe.PartiallyWipeCategories.kPartiallyWipeCategory_WipeData))
            {
                newCategories |= WipeSomeCategory.WipeData;
            }
            if (uiCategories.HasFlag(SafeEraser.Wipe.PartiallyWipeCategories.kPartiallyWipeCategory_ImportPhotoLibrary))
            {
                newCategories |= WipeSomeCategory.ImportPhotoLibrary;
            }
            if (uiCategories.HasFlag(SafeEraser.Wipe.PartiallyWipeCategories.kPartiallyWipeCategory_iTunesBackup))
            {
                newCategories |= WipeSomeCategory.iTunesBackup;
            }
            if (uiCategories.HasFlag(SafeEraser.Wipe.PartiallyWipeCategories.kPartiallyWipeCategory_OpenFindMyiPhone))
            {
                newCategories |= WipeSomeCategory.OpenFindMyiPhone;
            }
            if (uiCategories.HasFlag(SafeEraser.Wipe.PartiallyWipeCategories.kPartiallyWipeCategory_RebootEfficient))
            {
                newCategories |= WipeSomeCategory.RebootEfficient;
            }

            // The result holds only the flags tested above. Any other bit in the input is lost.
            return newCategories;
        }
        #endregion
    }

}

namespace SafeEraser
{
    /// <summary>
    /// Serves one device for the UI. The constructor links this object to a new SEDevice as its
    /// delegate, and the UI then drives the work by calling the overrides. Feature screens each get
    /// a pair made of a UI manager and a lower-layer adapter. The pair members point at each other,
    /// and the manager is also attached to the SEDevice. The Dispose methods clear those links
    /// again.
    /// </summary>
    public class DeviceAdapter : SafeEraserCocoa.SEDeviceDelegate
    {
        /// <summary>
        /// The device given to the constructor, which may be null. Connect, DetermineTrusted,
        /// DetermineScreenLocked, DetermineBackupEncrypted and LoadBaseInfo check it before use.
        /// </summary>
        private SmartDevice mDevice;
        /// <summary>
        /// Built from mDevice in the constructor and passed to every feature adapter. Disposed only
        /// by DisposeDevice.
        /// </summary>
        private IOSDevice mIOSDevice;
        /// <summary>
        /// The UI-side device object. Every result this class produces is written to its properties
        /// or reported through its callbacks.
        /// </summary>
        private SafeEraserCocoa.SEDevice mUIDevice;

        /// <summary>
        /// Non-null only while a storage load started by LoadStorageInfo is waiting for
        /// OnStorageInfosLoaded. LoadStorageInfo uses it to avoid starting a second load.
        /// </summary>
        private IStorageSpaceInfos mStorageSpaceInfos;

        //UI框架
        private SafeEraser.Wipe.SEEraserManager mEraserManager;
        /// <summary>
        /// Each UI manager field below is paired with the adapter field that follows it. Both are
        /// set by a Create method and cleared by the matching Dispose method.
        /// </summary>
        private WipeAdapter mEraserAdapter;

        private SafeEraser.Scan.SEScanManagerUI mScanManager;
        /// <summary>
        /// Unlike the other adapters, the scan adapter gets the IOSDevice through its Mobiledevice
        /// property instead of its constructor.
        /// </summary>
        private ScanManager mScanAdapter;

        private SafeEraser.PrivacyClean.SEPrivacyCleanManager mPrivacyManager;
        private ClearupManagerAdapter mClearupAdapter;

        private SafeEraser.GarbageClean.SEGarbageCleanManager mGarbageManager;
        private RubbishCleanManagerAdapter mRubbishAdapter;

        //图片压缩界面
        private SafeEraser.ImageCompress.SEImageCompressManager mImageCompressManager;
        private ImageCompressManager mImageCompressAdapter;

        //App管理界面
        private SafeEraser.AppUninstall.SEAppUninstallManager mAppUninstallManager;
        private AppUninstallManager mAppUninstallAdapter;

        public DeviceAdapter(SmartDevice device)
        {
            mDevice = device;

            // The user's MobileSync backup folder. ExpandTildeInPath replaces the leading ~ with
            // the home directory before the path is given to the device.
            NSString bakPath = new NSString("~/Library/Application Support/MobileSync/Backup");
            bakPath = bakPath.ExpandTildeInPath();
            if (mDevice != null)
            {
                mDevice.SystemBackupDir = bakPath.ToString();
            }

            // Built even when the device is null, so the UI object below always exists and
            // UIDevice() has something to return.
            mIOSDevice = new IOSDevice(mDevice);

            mUIDevice = new SafeEraserCocoa.SEDevice();
            // Setting the delegate routes the SEDevice's requests to the overrides in this class.
            mUIDevice.Delegate = this;

            if (mDevice != null)
            {
                // Only the UDID is copied at construction. SyncBaseInfo later fills the other
                // fields and replaces this value with the device's UUID.
                mUIDevice.UDID = mDevice.UDID;
            }
        }

        /// <summary>
        /// Returns the SEDevice made in the constructor, or null once DisposeDevice has run.
        /// </summary>
        public SafeEraserCocoa.SEDevice UIDevice()
        {
            return mUIDevice;
        }

        /// <summary>
        /// Connect is the only caller. It uses this check to skip every connection stage when no
        /// device was given.
        /// </summary>
        bool CheckDevice()
        {
            if (mDevice == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 连接设备,并做连接前的初始化操作
        /// </summary>
        public override void Connect()
        {
            // Starts as UnknowError, so a null device reports UnknowError and never reaches
            // AMDeviceConnectError.
            SafeEraserCocoa.SEConnectResult result = SafeEraserCocoa.SEConnectResult.kConnectResult_UnknowError;
            if (CheckDevice())
            {
                // currDevice is a local copy. Setting it to null after a failed connect leaves
                // mDevice untouched.
                SmartDevice currDevice = mDevice;

                //一、连接手机
                bool succeeded;
                // There are three stages, each run only if the one before it succeeds: connect,
                // pair, then open the root file service. Example: connect succeeds and Pair()
                // fails, so the result is PairError and no file service is opened.
                succeeded = currDevice.Connect();
                if (!succeeded) //连接失败
                {
                    // DisConnect runs after a failed connect. Its return value is stored in
                    // succeeded but never read, and the result is AMDeviceConnectError either way.
                    succeeded = currDevice.DisConnect();
                    currDevice = null;
                    result = SEConnectResult.kConnectResult_AMDeviceConnectError;
                }
                else
                {
                    //二、信任手机
                    succeeded = currDevice.Pair();
                    if (!succeeded)
                    {
                        result = SEConnectResult.kConnectResult_PairError;
                    }
                    else
                    {
                        //提前连接文件系统，使点击功能按钮的时候不用再进行连接
                        SmartFileSystem rootFileSystem = new SmartFileSystem();
                        // A root AFC service is opened here so the feature screens do not have to
                        // connect later. Failure at this stage is reported as PairError,
                        // like a failed Pair().
                        bool isSuccess = rootFileSystem.CreateAfcService(currDevice, AFCTYPE.Root);
                        if (!isSuccess)  //Untrusted
                        {
                            result = SEConnectResult.kConnectResult_PairError;
                        }
                        else
                        {
                            // Only this path reports OK. The SmartFileSystem object is a local and
                            // is not kept in any field.
                            result = SEConnectResult.kConnectResult_OK;
                        }
                    }
                }
            }

            // This runs on every path, including a null device. Each Connect call therefore
            // produces exactly one Connected callback.
            OnConnected(result);
        }

        /// <summary>
        /// 检查设备重启后是否无密码保护
        /// </summary>
        public override bool CheckRebootIsNoPassword()
        {
            // Reads mDevice with no null check, so it needs a device passed to the constructor.
            return mDevice.IsRebootNoPasswordProtect;
        }

        /// <summary>
        /// 连接设备
        /// </summary>
        /// <param name="nResult">连接结果</param>
        public void OnConnected(SafeEraserCocoa.SEConnectResult nResult)
        {
            // An exception thrown by the UI's Connected handler is caught and dropped here, so it
            // never propagates out of Connect.
            try
            {
                //设置回调对象
                mUIDevice.Connected(nResult);
            }
            catch (System.Exception)
            {
            }

        }

        /// <summary>
        /// 同步ctrl设备的基本信息
        /// </summary>
        public void SyncBaseInfo()
        {
            // Takes the UUID property of the device, replacing the UDID value the constructor set.
            mUIDevice.UDID = mDevice.UUID;
            mUIDevice.DeviceName = mDevice.DeviceName;
            mUIDevice.SerialNumber = mDevice.SerialNumber;
            mUIDevice.ProductType = mDevice.ProductType;
            mUIDevice.BuildVersion = mDevice.BuiltVersion;
            mUIDevice.DeviceClass = mDevice.DeviceClass;
            mUIDevice.BackupPath = mDevice.BackupDir;

            // When the device reports no OS version, the three version fields on the UI object
            // keep whatever values they had before.
            if (mDevice.OSVersion != null)
            {
                mUIDevice.MajorOSVersion = mDevice.OSVersion.Major;
                mUIDevice.MinorOSVersion = mDevice.OSVersion.Minor;
                mUIDevice.BuildOSVersion = mDevice.OSVersion.Build;
            }
        }

        /// <summary>
        /// 提前完成ScanManager对象的创建，避免进入操作界面的卡顿
        /// </summary>
        public override void CreateScanInterface()
        {
            //创建序列
            mScanManager = new SafeEraser.Scan.SEScanManagerUI();
            // Each Create method runs in the same order: make the UI manager, make the adapter,
            // link them both ways, then attach the manager to the SEDevice.
            mScanAdapter = new ScanManager();

            mScanAdapter.Mobiledevice = mIOSDevice;

            mScanAdapter.SEScanManagerUI = mScanManager;
            // The link runs both ways: the adapter reports to the UI manager, and the UI manager
            // calls back into the adapter.
            mScanManager.CSharpScanDelegate = mScanAdapter;

            // Attaching the manager lets the UI reach it through the SEDevice.
            // DisposeScanResources clears this property.
            mUIDevice.scanManager = mScanManager;
        }

        /// <summary>
        /// 提前完成EraserManager对象的创建，避免进入操作界面的卡顿
        /// </summary>
        public override void CreateEraserInterface()
        {
            //创建序列
            mEraserManager = new SafeEraser.Wipe.SEEraserManager();
            mEraserAdapter = new WipeAdapter(mIOSDevice);

            // The UI manager sends its requests to the wipe adapter, which works on the shared
            // IOSDevice.
            mEraserManager.Delegate = mEraserAdapter;
            mEraserAdapter.WipeUI = mEraserManager;

            mUIDevice.eraserManager = mEraserManager;
        }

        /// <summary>
        /// 提前完成ClearupManager对象的创建，避免进入操作界面的卡顿
        /// </summary>
        public override void CreatePrivacyCleanInterface()
        {
            //创建序列
            mPrivacyManager = new SafeEraser.PrivacyClean.SEPrivacyCleanManager();
            mClearupAdapter = new ClearupManagerAdapter(mIOSDevice);

            // The privacy-clean manager sends requests to the cleanup adapter, and the adapter
            // reports back through CleanUI.
            mPrivacyManager.Delegate = mClearupAdapter;
            mClearupAdapter.CleanUI = mPrivacyManager;

            mUIDevice.privacyManager = mPrivacyManager;
        }

        /// <summary>
        /// 提前完成GarbageManager对象的创建，避免进入操作界面的卡顿
        /// </summary>
        public override void CreateGarbageCleanInterface()
        {
            //创建序列
            mGarbageManager = new SafeEraser.GarbageClean.SEGarbageCleanManager();
            mRubbishAdapter = new RubbishCleanManagerAdapter(mIOSDevice);

            // This pair uses the same CleanUI property name as the privacy pair, but its adapter
            // is a separate RubbishCleanManagerAdapter.
            mGarbageManager.Delegate = mRubbishAdapter;
            mRubbishAdapter.CleanUI = mGarbageManager;

            mUIDevice.garbageManager = mGarbageManager;
        }


        /// <summary>
        /// 提前完成ImageCompressManager对象的创建，避免进入操作界面的卡顿
        /// </summary>
        public override void CreateImageCompressInterface()
        {
            //创建序列
            mImageCompressManager = new SafeEraser.ImageCompress.SEImageCompressManager();
            mImageCompressAdapter = new ImageCompressManager(mIOSDevice);

            // The image-compress manager and adapter use their own property names for the two-way
            // link.
            mImageCompressManager.ImageCompressDelegate = mImageCompressAdapter;
            mImageCompressAdapter.ImageCompressManagerUI = mImageCompressManager;

            mUIDevice.imageCompressManager = mImageCompressManager;
        }

        /// <summary>
        /// 提前完成AppUninstallManager对象的创建，避免进入操作界面的卡顿
        /// </summary>
        public override void CreateAppUninstallInterface()
        {
            //创建序列
            mAppUninstallManager = new SafeEraser.AppUninstall.SEAppUninstallManager();
            mAppUninstallAdapter = new AppUninstallManager(mIOSDevice);

            // The app-uninstall manager and adapter use their own property names for the two-way
            // link.
            mAppUninstallManager.AppUninstallDelegate = mAppUninstallAdapter;
            mAppUninstallAdapter.AppUninstallManagerUI = mAppUninstallManager;

            mUIDevice.appUninstallManager = mAppUninstallManager;
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        private void DisposeGarbageCleanResources()
        {
            // Every dereference in the Dispose methods is null-checked. A Dispose method can
            // therefore run when its Create was never called, and a second run does nothing
            // further.
            if (mRubbishAdapter != null)
            {
                mRubbishAdapter.CleanUI = null;
                mRubbishAdapter = null;
            }

            if (mGarbageManager != null)
            {
                mGarbageManager.Delegate = null;
                mGarbageManager = null;
            }

            // Only the manager property is cleared. The SEDevice itself stays until DisposeDevice
            // runs.
            if (mUIDevice != null)
            {
                mUIDevice.garbageManager = null;
            }
        }

        void DisposePrivacyCleanResources()
        {
            if (mClearupAdapter != null)
            {
                mClearupAdapter.CleanUI = null;
                mClearupAdapter = null;
            }

            if (mPrivacyManager != null)
            {
                mPrivacyManager.Delegate = null;
                mPrivacyManager = null;
            }

            if (mUIDevice != null)
            {
                mUIDevice.privacyManager = null;
            }

        }

        void DisposeScanResources()
        {
            if (mUIDevice != null)
            {
                mUIDevice.scanManager = null;
            }

            if (mScanAdapter != null)
            {
                mScanAdapter.Mobiledevice = null;
                mScanAdapter.SEScanManagerUI = null;
            }
            // The two-way links are broken before the fields are dropped, so neither object keeps
            // a reference to the other.
            if (mScanManager != null)
            {
                mScanManager.CSharpScanDelegate = null;
            }

            mScanManager = null;
            mScanAdapter = null;
        }

        void DisposeEraserResources()
        {
            if (mUIDevice != null)
            {
                mUIDevice.eraserManager = null;
            }
            // The UI side is detached first, then the adapter's reference to the manager, then the
            // manager's delegate.
            if (mEraserAdapter != null)
            {
                mEraserAdapter.WipeUI = null;
            }
            if (mEraserManager != null)
            {
                mEraserManager.Delegate = null;
            }
            mEraserManager = null;
            mEraserAdapter = null;
        }

        void DisposeImageCompressResources()
        {
            if (mUIDevice != null)
            {
                mUIDevice.imageCompressManager = null;
            }
            if (mImageCompressAdapter != null)
            {
                mImageCompressAdapter.ImageCompressManagerUI = null;
            }
            if (mImageCompressManager != null)
            {
                mImageCompressManager.ImageCompressDelegate = null;
            }

            mImageCompressManager = null;
            mImageCompressAdapter = null;
        }

        void DisposeAppUninstallResources()
        {
            if (mUIDevice != null)
            {
                mUIDevice.appUninstallManager = null;
            }
            if (mAppUninstallAdapter != null)
            {
                mAppUninstallAdapter.AppUninstallManagerUI = null;
            }
            if (mAppUninstallManager != null)
            {
                mAppUninstallManager.AppUninstallDelegate = null;
            }

            mAppUninstallManager = null;
            mAppUninstallAdapter = null;
        }

        void DisposeDevice()
        {                                      //DisposeDevice
            // Clearing the delegate stops the SEDevice from calling back into this object after
            // disposal.
            if (mUIDevice != null)
            {
                mUIDevice.Delegate = null;
            }
            mUIDevice = null;

            if (mIOSDevice != null)
            {
                // The IOSDevice is disposed here. mDevice is neither disposed nor set to null.
                mIOSDevice.Dispose();
            }
            mIOSDevice = null;
        }

        public override void DisposeResources()
        {
            // The feature pairs are released first because DisposeDevice sets mUIDevice to null.
            // If it ran earlier, the null checks would skip clearing the manager properties on the
            // SEDevice.
            DisposeEraserResources();
            DisposeScanResources();
            DisposeGarbageCleanResources();
            DisposePrivacyCleanResources();
            DisposeImageCompressResources();
            DisposeAppUninstallResources();
            DisposeDevice();
        }

        public override void DetermineTrusted() //DetermineTrusted
        {
            // Starts as trusted, so a null device or a successful Pair() reports Trusted = true.
            bool status = true;
            SmartDevice currDevice = mDevice;
            if (currDevice != null)
            {
                // Pair() is called again here rather than reusing the result from Connect.
                if (!currDevice.Pair()) //检查设备是否已信任
                {
                    // Pairing can fail on any version, but only devices reporting major version 7
                    // or later, or no version yet, are marked untrusted. Older systems always show
                    // as trusted even when Pair() returns false.
                    if (currDevice.OSVersion == null || currDevice.OSVersion.Major >= 7)//ios7以下系统(不包括ios7)直接显示为已信任，成功率要比ios7以上系统好很多
                    {
                        // Examples: Pair() fails on major version 6, so the device stays trusted.
                        // Pair() fails on version 8 or with no version known, so it is marked
                        // untrusted.
                        status = false; //设备未信任
                    }
                }
            }

            // Writes to mUIDevice without a null check, so it must not run after DisposeDevice.
            mUIDevice.Trusted = status;
        }

        public override void DetermineJailBreaked()
        {
            // Copies the device's jailbreak flag straight to the UI. There is no null check on
            // either object.
            mUIDevice.JailBreaked = mDevice.Jailbreaked;
        }

        /// <summary>
        /// 检查设备是否锁屏了
        /// </summary>
        public override void DetermineScreenLocked()
        {
            bool isScreenLocked = false;
            SmartDevice currDevice = mDevice;
            if (currDevice != null)
            {
                int lockScreenCode = currDevice.LockScreen;

                // Only these three codes count as locked. Any other value, including zero, and a
                // null device both report unlocked.
                if (lockScreenCode == -35 || lockScreenCode == -19 || lockScreenCode == -2)
                {
                    isScreenLocked = true; //判定设备被锁屏了
                }
            }

            mUIDevice.ScreenLocked = isScreenLocked;
        }

        /// <summary>
        /// 检查设备是否开启了“查找我的iPhone”
        /// </summary>
        public override void DetermineFindMyiPhoneOpened()
        {
            // Copies the flag straight from mDevice, so this needs a non-null device.
            mUIDevice.FindMyiPhoneOpened = mDevice.FindMyiPhone;
        }

        /// <summary>
        /// 检查设备是否已经加密备份了
        /// </summary>
        public override void DetermineBackupEncrypted()
        {
            bool isBackupEncrypted = false;
            if (mDevice != null)
            {
                // A null device reports the backup as not encrypted.
                isBackupEncrypted = mDevice.IsBackupEncrypt;
            }

            mUIDevice.BackupEncrypted = isBackupEncrypted;
        }

        /// <summary>
        /// 获取存储容量信息
        /// </summary>
        public override void LoadStorageInfo()
        {
            try
            {
                // While a load is pending the field is non-null. A second call then does nothing
                // and gets no StorageInfoLoaded callback of its own.
                if (mStorageSpaceInfos == null)
                {
                    //1. 获取存储空间信息
                    mStorageSpaceInfos = mIOSDevice.StorageInfos;
                    // The load runs asynchronously and finishes in OnStorageInfosLoaded, which
                    // clears the field so a later call can start a new load.
                    mStorageSpaceInfos.Load(new SyncCompletedHandler(OnStorageInfosLoaded), null); //异步方式
                }
            }
            catch (System.Exception)
            {
                // A load that could not start is over: a later call may start another.
                mStorageSpaceInfos = null;
                if (mUIDevice != null)
                    mUIDevice.StorageInfoLoaded();
            }
        }

        void OnStorageInfosLoaded(object sender, SyncCompletedEventArgs e)
        {
            try
            {
                if (mStorageSpaceInfos != null)
                {
                    // Only the Card entry is reported. Its Total and Available values are copied
                    // unchanged into the UI's capacity fields.
                    IStorageSpaceInfo internalCap = mStorageSpaceInfos.Card;
                    mUIDevice.TotalCapacity = internalCap.Total;
                    mUIDevice.AvailableCapacity = internalCap.Available;
                }
                //销毁对象资源
                mStorageSpaceInfos = null;

                // StorageInfoLoaded is also signalled when mStorageSpaceInfos was already null, and
                // when the figures could not be read (the catch below).
                mUIDevice.StorageInfoLoaded();
            }
            catch (System.Exception)
            {
                // Clearing the field here as well means a failed completion does not block the
                // next LoadStorageInfo call.
                mStorageSpaceInfos = null;
                if (mUIDevice != null)
                    mUIDevice.StorageInfoLoaded();
            }
        }

        /// <summary>
        /// 获取手机基本信息
        /// </summary>
        public override void LoadBaseInfo()
        {
            try
            {
                //1. 加载基本信息
                if (mDevice != null)
                {
                    // LoadInfo runs first so that SyncBaseInfo copies freshly loaded values.
                    mDevice.LoadInfo();
                    SyncBaseInfo();
                }

                // BaseInfoLoaded is still signalled when the device is null. If LoadInfo or
                // SyncBaseInfo throws, the catch below swallows the exception and this callback is
                // skipped.
                if (mUIDevice != null)
                {
                    //回调方法
                    mUIDevice.BaseInfoLoaded();
                }
            }
            catch (System.Exception)
            {
            }
        }
    }
}
