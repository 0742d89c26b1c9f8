using System;
using System.ComponentModel;
using MonoMac.Foundation;
using MonoMac.ObjCRuntime;
using SafeEraser.Model;

namespace SafeEraser.ImageCompress
{
	// Generated from the API definition SEImageCompressManager.cs.
	[Register ("SEImageCompressManager", true)]
	public class SEImageCompressManager : NSObject
	{
		const string selCompressAllImageFinish_ = "compressAllImageFinish:";
		static readonly IntPtr selCompressAllImageFinish_Handle = Selector.GetHandle ("compressAllImageFinish:");

		const string selCompressImageFinishPhotoPath_ = "compressImageFinish:photoPath:";
		static readonly IntPtr selCompressImageFinishPhotoPath_Handle = Selector.GetHandle ("compressImageFinish:photoPath:");

		const string selCompressSingleImageFinishPhoto_ = "compressSingleImageFinish:photo:";
		static readonly IntPtr selCompressSingleImageFinishPhoto_Handle = Selector.GetHandle ("compressSingleImageFinish:photo:");

		const string selReadyCompressScanFinish_ = "readyCompressScanFinish:";
		static readonly IntPtr selReadyCompressScanFinish_Handle = Selector.GetHandle ("readyCompressScanFinish:");

		const string selScanAllImageFinish_ = "scanAllImageFinish:";
		static readonly IntPtr selScanAllImageFinish_Handle = Selector.GetHandle ("scanAllImageFinish:");

		const string selScanSingleImageFinishPhoto_ = "scanSingleImageFinish:photo:";
		static readonly IntPtr selScanSingleImageFinishPhoto_Handle = Selector.GetHandle ("scanSingleImageFinish:photo:");

		const string selSetCSharpImageCompressDelegate_ = "setCSharpImageCompressDelegate:";
		static readonly IntPtr selSetCSharpImageCompressDelegate_Handle = Selector.GetHandle ("setCSharpImageCompressDelegate:");

		const string selStartScanSingleImage_ = "startScanSingleImage:";
		static readonly IntPtr selStartScanSingleImage_Handle = Selector.GetHandle ("startScanSingleImage:");


		static readonly IntPtr class_ptr = Class.GetHandle ("SEImageCompressManager");

		object __mt_ImageCompressDelegate_var;

		[Export ("init")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public SEImageCompressManager () : base (NSObjectFlag.Empty)
		{
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
			if (IsDirectBinding) {
				InitializeHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (Handle, Selector.Init), "init");
			} else {
				InitializeHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (SuperHandle, Selector.Init), "init");
			}
		}

		[Export ("initWithCoder:")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public SEImageCompressManager (NSCoder coder) : base (NSObjectFlag.Empty)
		{
			throw new InvalidOperationException ("Type does not conform to NSCoding");
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public SEImageCompressManager (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public SEImageCompressManager (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
		}

		public override IntPtr ClassHandle {
			get { return class_ptr; }
		}

		[Export ("compressAllImageFinish:")]
		public virtual void CompressAllImageFinish (SEImageCompressResult result)
		{
			if (result == null)
				throw new ArgumentNullException ("result");
			if (IsDirectBinding) {
				SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selCompressAllImageFinish_Handle, result.Handle);
			} else {
				SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selCompressAllImageFinish_Handle, result.Handle);
			}
		}

		[Export ("compressImageFinish:photoPath:")]
		public virtual void CompressImageFinish (long size, string imagePath)
		{
			if (imagePath == null)
				throw new ArgumentNullException ("imagePath");
			IntPtr arg1 = NSString.CreateNative (imagePath);
			if (IsDirectBinding) {
				SafeEraserUI1.Messaging.void_objc_msgSend_Int64_IntPtr (this.Handle, selCompressImageFinishPhotoPath_Handle, size, arg1);
			} else {
				SafeEraserUI1.Messaging.void_objc_msgSendSuper_Int64_IntPtr (this.SuperHandle, selCompressImageFinishPhotoPath_Handle, size, arg1);
			}
			NSString.ReleaseNative (arg1);
		}

		[Export ("compressSingleImageFinish:photo:")]
		public virtual void CompressSingleImageFinish (long size, PhotoItem photo)
		{
			if (photo == null)
				throw new ArgumentNullException ("photo");
			if (IsDirectBinding) {
				SafeEraserUI1.Messaging.void_objc_msgSend_Int64_IntPtr (this.Handle, selCompressSingleImageFinishPhoto_Handle, size, photo.Handle);
			} else {
				SafeEraserUI1.Messaging.void_objc_msgSendSuper_Int64_IntPtr (this.SuperHandle, selCompressSingleImageFinishPhoto_Handle, size, photo.Handle);
			}
		}

		[Export ("readyCompressScanFinish:")]
		public virtual void ReadyCompressScanFinish (SEImageCompressResult result)
		{
			if (result == null)
				throw new ArgumentNullException ("result");
			if (IsDirectBinding) {
				SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selReadyCompressScanFinish_Handle, result.Handle);
			} else {
				SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selReadyCompressScanFinish_Handle, result.Handle);
			}
		}

		[Export ("scanAllImageFinish:")]
		public virtual void ScanAllImageFinish (SEImageCompressResult result)
		{
			if (result == null)
				throw new ArgumentNullException ("result");
			if (IsDirectBinding) {
				SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selScanAllImageFinish_Handle, result.Handle);
			} else {
				SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selScanAllImageFinish_Handle, result.Handle);
			}
		}

		[Export ("scanSingleImageFinish:photo:")]
		public virtual void ScanSingleImageFinish (long size, PhotoItem photo)
		{
			if (photo == null)
				throw new ArgumentNullException ("photo");
			if (IsDirectBinding) {
				SafeEraserUI1.Messaging.void_objc_msgSend_Int64_IntPtr (this.Handle, selScanSingleImageFinishPhoto_Handle, size, photo.Handle);
			} else {
				SafeEraserUI1.Messaging.void_objc_msgSendSuper_Int64_IntPtr (this.SuperHandle, selScanSingleImageFinishPhoto_Handle, size, photo.Handle);
			}
		}

		[Export ("startScanSingleImage:")]
		public virtual void StartScanSingleImage (PhotoItem photo)
		{
			if (photo == null)
				throw new ArgumentNullException ("photo");
			if (IsDirectBinding) {
				SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selStartScanSingleImage_Handle, photo.Handle);
			} else {
				SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selStartScanSingleImage_Handle, photo.Handle);
			}
		}

		public virtual CSharpImageCompressDelegate ImageCompressDelegate {
			[Export ("setCSharpImageCompressDelegate:")]
			set {
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetCSharpImageCompressDelegate_Handle, value == null ? IntPtr.Zero : value.Handle);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetCSharpImageCompressDelegate_Handle, value == null ? IntPtr.Zero : value.Handle);
				}
				__mt_ImageCompressDelegate_var = value;
			}
		}

		protected override void Dispose (bool disposing)
		{
			base.Dispose (disposing);
			if (Handle == IntPtr.Zero) {
				__mt_ImageCompressDelegate_var = null;
			}
		}
	}
}
