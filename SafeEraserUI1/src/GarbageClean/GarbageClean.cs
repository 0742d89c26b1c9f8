/*
 * Two sets of bit values naming kinds of application garbage and garbage files.
 */
using System.Xml.Serialization;
using MonoMac.ObjCRuntime;
using MonoMac.Foundation;
using MonoMac.AppKit;

namespace SafeEraser.GarbageClean {
	/// <summary>
	/// Each value is a single bit, so categories combine with OR, e.g. Cache|Temp = 0x5; None (0)
	/// selects no category.
	/// </summary>
	public enum ApplicationGarbageCategory {
		kApplicationGarbageCategory_None = 0,
		kApplicationGarbageCategory_Cache = 0x1,
		kApplicationGarbageCategory_Cookie = 0x2,
		kApplicationGarbageCategory_Temp = 0x4,
	}

	/// <summary>
	/// Same scheme with eight bits from 0x1 to 0x80; all eight together make 0xFF.
	/// </summary>
	public enum GarbageFileCategory {
		kGarbageFileCategory_None = 0,
		kGarbageFileCategory_LogFile = 0x1,
		kGarbageFileCategory_PhotoVideoCache = 0x2,
		kGarbageFileCategory_iTunesRadio = 0x4,
		kGarbageFileCategory_iTunesMediaSync = 0x8,
		kGarbageFileCategory_iTunesPhotoSync = 0x10,
		kGarbageFileCategory_AppRubbish = 0x20,
		kGarbageFileCategory_DownloadCache = 0x40,
		kGarbageFileCategory_UninstallingApp = 0x80,
	}
}
