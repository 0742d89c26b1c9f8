/*
 * MonoMac binding for an Objective-C model object; C# subclasses override these exported selectors
 * so Objective-C code can start a scan, compress photos, list them or cancel.
 */
using System;
using MonoMac.Foundation;

namespace SafeEraser.ImageCompress {
	[BaseType (typeof (NSObject))]
	[Model]
	interface CSharpImageCompressDelegate {
		[Export ("cancel")]
		void Cancel ();

		/// <summary>
		/// Each colon in the selector takes one argument, matched in order to the two parameters.
		/// </summary>
		[Export ("compressImage:scanPath:")]
		void CompressImage (NSArray compresslist, String photoBackupDir);

		[Export ("compressingPhotos")]
		NSArray CompressingPhotos ();

		[Export ("compressSingleImage:")]
		void CompressSingleImage (String photoId);

		[Export ("readyCompressScan")]
		void ReadyCompressScan ();

		[Export ("scanImage")]
		void ScanImage ();
	}
}
