/*
 * Settings and status codes for wiping a device: strength level, full and partial wipe categories
 * as bit flags, numbered wipe steps and the task outcome.
 */
using System.Xml.Serialization;

using MonoMac.ObjCRuntime;
using MonoMac.Foundation;
using MonoMac.AppKit;


namespace SafeEraser.Wipe
{
	/// <summary>
	/// Lower numbers mean a stronger wipe: High is 0 and Lower is 2.
	/// </summary>
	public enum WipeLevel
	{
		kWipeLevel_High = 0,
		kWipeLevel_Medium = 1,
		kWipeLevel_Lower = 2,
	}


	/// <summary>
	/// Bits start at 2, and no member uses 0x1. All is 0x7FFFFFFF, every bit of a positive int, so
	/// it also covers bits that no member names.
	/// </summary>
	public enum WipeCategories
	{
		kWipeCategory_None = 0,
		kWipeCategory_BackupEncry = 2,
		kWipeCategory_App = 4,
		kWipeCategory_Media = 8,
		kWipeCategory_Photo = 0x10,
		kWipeCategory_Setting = 0x20,
		kWipeCategory_WipeData = 0x40,
		kWipeCategory_OpenFindMyiPhone = 0x80,
		kWipeCategory_All = 0x7FFFFFFF,
	}


	/// <summary>
	/// Sixteen single bits from 0x1 to 0x8000; BackupEncry is 1 here but 2 in WipeCategories, so
	/// values from the two enums must not be mixed.
	/// </summary>
	public enum PartiallyWipeCategories
	{
		kPartiallyWipeCategory_None = 0,
		kPartiallyWipeCategory_BackupEncry = 1,
		kPartiallyWipeCategory_Contacts = 2,
		kPartiallyWipeCategory_Messages = 4,
		kPartiallyWipeCategory_CallHistory = 8,
		kPartiallyWipeCategory_CalendarAndReminder = 16,
		kPartiallyWipeCategory_Notes = 32,
		kPartiallyWipeCategory_VoiceMemo = 64,
		kPartiallyWipeCategory_SafariBookmark = 128,
		kPartiallyWipeCategory_Photo = 256,
		kPartiallyWipeCategory_App = 512,
		kPartiallyWipeCategory_RestoreiDevice = 1024,
		kPartiallyWipeCategory_WipeData = 0x800,
		kPartiallyWipeCategory_ImportPhotoLibrary = 0x1000,
		kPartiallyWipeCategory_iTunesBackup = 0x2000,
		kPartiallyWipeCategory_OpenFindMyiPhone = 0x4000,
		kPartiallyWipeCategory_RebootEfficient = 0x8000,
	}


	/// <summary>
	/// Sequential step numbers, not bits, and not aligned with the category values: the photo
	/// category is 0x10 in WipeCategories but the photo step is 5.
	/// </summary>
	public enum WipeStep
	{
		kWipeStep_None = 0,
		kWipeStep_Backup = 1,
		kWipeStep_OpenFindMyiPhone = 2,
		kWipeStep_App = 3,
		kWipeStep_Media = 4,
		kWipeStep_Photo = 5,
		kWipeStep_Setting = 6,
		kWipeStep_Contacts = 7,
		kWipeStep_Messages = 8,
		kWipeStep_CallHistory = 9,
		kWipeStep_CalendarAndReminder = 10,
		kWipeStep_Notes = 11,
		kWipeStep_VoiceMemo = 12,
		kWipeStep_SafariBookmark = 13,
		kWipeStep_EraserPhoto = 14,
		kWipeStep_EraseriTunesBackup = 15,
		kWipeStep_Reboot = 16,
		kWipeStep_WipeData = 17,
		kWipeStep_BackupiDevice = 18,
		kWipeStep_RestoreiDevice = 19,
		kWipeStep_ImportPhotoLibrary = 20,
		kWipeStep_RebootEfficient = 21,
	}


	/// <summary>
	/// Same 0 to 4 outcome codes as AppUninstallResult and ImageCompressResult.
	/// </summary>
	public enum TaskResult
	{
		kTaskResult_Unknown = 0,
		kTaskResult_Success = 1,
		kTaskResult_Failed = 2,
		kTaskResult_Timeout = 3,
		kTaskResult_Cancelled = 4,
	}
}
