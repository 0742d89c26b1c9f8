using System;
using System.ComponentModel;
using MonoMac.Foundation;
using MonoMac.ObjCRuntime;

namespace SafeEraser.ImageCompress
{
	// Generated from the API definition CSharpImageCompressDelegate.cs: a protocol the native
	// compress manager calls back into; the app overrides each method it serves.
	[Register ("CSharpImageCompressDelegate", true)]
	[Model]
	public class CSharpImageCompressDelegate : NSObject
	{
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Export ("init")]
		public CSharpImageCompressDelegate () : base (NSObjectFlag.Empty)
		{
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
			if (IsDirectBinding) {
				InitializeHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (Handle, Selector.Init), "init");
			} else {
				InitializeHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (SuperHandle, Selector.Init), "init");
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Export ("initWithCoder:")]
		public CSharpImageCompressDelegate (NSCoder coder) : base (NSObjectFlag.Empty)
		{
			throw new InvalidOperationException ("Type does not conform to NSCoding");
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public CSharpImageCompressDelegate (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public CSharpImageCompressDelegate (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
		}

		[Export ("cancel")]
		public virtual void Cancel () { throw new You_Should_Not_Call_base_In_This_Method (); }

		[Export ("compressImage:scanPath:")]
		public virtual void CompressImage (NSArray compresslist, string photoBackupDir) { throw new You_Should_Not_Call_base_In_This_Method (); }

		[Export ("compressingPhotos")]
		public virtual NSArray CompressingPhotos () { throw new You_Should_Not_Call_base_In_This_Method (); }

		[Export ("compressSingleImage:")]
		public virtual void CompressSingleImage (string photoId) { throw new You_Should_Not_Call_base_In_This_Method (); }

		[Export ("readyCompressScan")]
		public virtual void ReadyCompressScan () { throw new You_Should_Not_Call_base_In_This_Method (); }

		[Export ("scanImage")]
		public virtual void ScanImage () { throw new You_Should_Not_Call_base_In_This_Method (); }
	}
}
