/*
 * Shared codes for device connection, device state, backup kind, scan data types, scan outcomes,
 * call kinds and message kinds.
 */
using System.Xml.Serialization;
using MonoMac.ObjCRuntime;
using MonoMac.Foundation;
using MonoMac.AppKit;

namespace SafeEraserCocoa {
	/// <summary>
	/// Success is 0 here, unlike the task and scan result enums, where 0 means Unknown.
	/// </summary>
	public enum SEConnectResult
	{
		kConnectResult_OK = 0,
		kConnectResult_UnknowError = 1,
		kConnectResult_AMDeviceConnectError = 2,
		kConnectResult_PairError = 3,
	}

	public enum DeviceState
	{
		kDeviceNormal = 0,
		kDeviceDFU = 1,
		kDeviceRecovery = 2,
	}

    public enum SEBackupKind {
        PrivacyClear = 0,
        PartWipe = 1,
        Other = 2,
    }

    /// <summary>
    /// Each type after SE_NONE is a power of two from 1 to 262144, so a selection is an OR of bits,
    /// e.g. SE_Contact|SE_Message = 3.
    /// </summary>
    public enum ScanDataType {
        SE_NONE = 0,
        SE_Contact = 1,
        SE_Message = 2,
        SE_CallHistory = 4,
        SE_CalendarReminder = 8,
        SE_Notes = 16,
        SE_SafariBookmark = 32,
        SE_VoiceEmail = 64,
        SE_WhatsappMessage = 128,
        SE_VoiceMemo = 256,
        SE_PhotoStream = 512,
        SE_CameraRoll = 1024,
        SE_MsgAttachment = 2048,
        SE_WhatsappAttachment = 4096,
        SE_Photos = 8192,
        SE_Music = 16384,
        SE_SafariCookie = 32768,
        SE_Keyboard = 65536,
        SE_SafariHistory = 131072,
        SE_SafariCache = 262144,
    }

    public enum ScanTaskResult {
        kScanResult_Unknown = 0,
        kScanResult_Success = 1,
        kScanResult_Failed = 2,
        kScanResult_Timeout = 3,
        kScanResult_Cancelled = 4,
    }

    /// <summary>
    /// Sequential codes, not bits: combining them lands on another member, e.g. Outgoing|Incoming =
    /// 3 = OutgoingFaceTime.
    /// </summary>
    public enum SECallHistoryType {
        CallHistoryType_Unknown = 0,
        CallHistoryType_Outgoing = 1,
        CallHistoryType_Incoming = 2,
        CallHistoryType_OutgoingFaceTime = 3,
        CallHistoryType_IngoingFaceTime = 4,
        CallHistoryType_OutgoingFaceTimeAudio = 5,
        CallHistoryType_IngoingFaceTimeAudio = 6,
    }

    public enum SEMessageType {
        MessageType_SMS = 0,
        MessageType_iMessage = 1,
    }
}
