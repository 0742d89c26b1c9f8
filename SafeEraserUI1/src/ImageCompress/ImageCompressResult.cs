/*
 * Outcome codes of an image-compression task, numbered 0 to 4 like the other task-result enums.
 */
using System.Xml.Serialization;
using MonoMac.ObjCRuntime;
using MonoMac.Foundation;
using MonoMac.AppKit;

namespace SafeEraser.ImageCompress {
	public enum ImageCompressResult
	{
		kTaskResult_Unknown = 0,
		kTaskResult_Success = 1,
		kTaskResult_Failed = 2,
		kTaskResult_Timeout = 3,
		kTaskResult_Cancelled = 4,
	}
}
