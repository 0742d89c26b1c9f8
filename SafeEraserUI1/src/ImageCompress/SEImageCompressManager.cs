using System;
using MonoMac.ObjCRuntime;
using MonoMac.Foundation;
using MonoMac.AppKit;
using MonoMac.CoreGraphics;

namespace SafeEraser.ImageCompress {
	// @interface SEImageCompressManager : NSObject
	[BaseType (typeof(NSObject))]
	interface SEImageCompressManager {
		// -(void)compressAllImageFinish:(SEImageCompressResult *)result;
		[Export ("compressAllImageFinish:")]
		void CompressAllImageFinish (SEImageCompressResult result);

		// -(void)compressImageFinish:(long long)size photoPath:(NSString *)imagePath;
		[Export ("compressImageFinish:photoPath:")]
		void CompressImageFinish (long size, String imagePath);

		// -(void)compressSingleImageFinish:(long long)size photo:(SafeEraser.PhotoItem *)photo;
		[Export ("compressSingleImageFinish:photo:")]
		void CompressSingleImageFinish (long size, SafeEraser.Model.PhotoItem photo);

		// -(void)readyCompressScanFinish:(SEImageCompressResult *)result;
		[Export ("readyCompressScanFinish:")]
		void ReadyCompressScanFinish (SEImageCompressResult result);

		// -(void)scanAllImageFinish:(SEImageCompressResult *)result;
		[Export ("scanAllImageFinish:")]
		void ScanAllImageFinish (SEImageCompressResult result);

		// -(void)scanSingleImageFinish:(long long)size photo:(SafeEraser.PhotoItem *)photo;
		[Export ("scanSingleImageFinish:photo:")]
		void ScanSingleImageFinish (long size, SafeEraser.Model.PhotoItem photo);

		// -(void)startScanSingleImage:(SafeEraser.PhotoItem *)photo;
		[Export ("startScanSingleImage:")]
		void StartScanSingleImage (SafeEraser.Model.PhotoItem photo);

		// @property (nonatomic, unsafe_unretained) CSharpImageCompressDelegate * cSharpImageCompressDelegate;
		[NullAllowed]
		[Export ("cSharpImageCompressDelegate")]
		CSharpImageCompressDelegate ImageCompressDelegate { set; }
	}
}
