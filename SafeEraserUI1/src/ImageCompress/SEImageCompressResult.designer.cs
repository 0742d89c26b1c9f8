using System;
using System.ComponentModel;
using MonoMac.Foundation;
using MonoMac.ObjCRuntime;

namespace SafeEraser.ImageCompress
{
	[Register ("SEImageCompressResult", true)]
	public class SEImageCompressResult : NSObject
	{
		const string selCancelled = "cancelled";
		static readonly IntPtr selCancelledHandle = Selector.GetHandle ("cancelled");

		const string selErrorCode = "errorCode";
		static readonly IntPtr selErrorCodeHandle = Selector.GetHandle ("errorCode");

		const string selErrorText = "errorText";
		static readonly IntPtr selErrorTextHandle = Selector.GetHandle ("errorText");

		const string selPhotoCount = "photoCount";
		static readonly IntPtr selPhotoCountHandle = Selector.GetHandle ("photoCount");

		const string selProgress = "progress";
		static readonly IntPtr selProgressHandle = Selector.GetHandle ("progress");

		const string selResult = "result";
		static readonly IntPtr selResultHandle = Selector.GetHandle ("result");

		const string selSetCancelled_ = "setCancelled:";
		static readonly IntPtr selSetCancelled_Handle = Selector.GetHandle ("setCancelled:");

		const string selSetErrorCode_ = "setErrorCode:";
		static readonly IntPtr selSetErrorCode_Handle = Selector.GetHandle ("setErrorCode:");

		const string selSetErrorText_ = "setErrorText:";
		static readonly IntPtr selSetErrorText_Handle = Selector.GetHandle ("setErrorText:");

		const string selSetPhotoCount_ = "setPhotoCount:";
		static readonly IntPtr selSetPhotoCount_Handle = Selector.GetHandle ("setPhotoCount:");

		const string selSetProgress_ = "setProgress:";
		static readonly IntPtr selSetProgress_Handle = Selector.GetHandle ("setProgress:");

		const string selSetResult_ = "setResult:";
		static readonly IntPtr selSetResult_Handle = Selector.GetHandle ("setResult:");


		static readonly IntPtr class_ptr = Class.GetHandle ("SEImageCompressResult");


		[Export ("init")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public SEImageCompressResult () : base (NSObjectFlag.Empty)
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
		public SEImageCompressResult (NSCoder coder) : base (NSObjectFlag.Empty)
		{
			throw new InvalidOperationException ("Type does not conform to NSCoding");
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public SEImageCompressResult (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public SEImageCompressResult (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
		}

		public override IntPtr ClassHandle {
			get { return class_ptr; }
		}

		public virtual bool Cancelled {
			[Export ("cancelled")]
			get {
				if (IsDirectBinding) {
					return SafeEraserUI1.Messaging.bool_objc_msgSend (this.Handle, selCancelledHandle);
				} else {
					return SafeEraserUI1.Messaging.bool_objc_msgSendSuper (this.SuperHandle, selCancelledHandle);
				}
			}
			[Export ("setCancelled:")]
			set {
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_bool (this.Handle, selSetCancelled_Handle, value);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetCancelled_Handle, value);
				}
			}
		}

		public virtual int ErrorCode {
			[Export ("errorCode")]
			get {
				if (IsDirectBinding) {
					return SafeEraserUI1.Messaging.int_objc_msgSend (this.Handle, selErrorCodeHandle);
				} else {
					return SafeEraserUI1.Messaging.int_objc_msgSendSuper (this.SuperHandle, selErrorCodeHandle);
				}
			}
			[Export ("setErrorCode:")]
			set {
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_int (this.Handle, selSetErrorCode_Handle, value);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_int (this.SuperHandle, selSetErrorCode_Handle, value);
				}
			}
		}

		public virtual string ErrorText {
			[Export ("errorText")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selErrorTextHandle));
				} else {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selErrorTextHandle));
				}
			}
			[Export ("setErrorText:")]
			set {
				IntPtr arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetErrorText_Handle, arg0);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetErrorText_Handle, arg0);
				}
				NSString.ReleaseNative (arg0);
			}
		}

		public virtual int PhotoCount {
			[Export ("photoCount")]
			get {
				if (IsDirectBinding) {
					return SafeEraserUI1.Messaging.int_objc_msgSend (this.Handle, selPhotoCountHandle);
				} else {
					return SafeEraserUI1.Messaging.int_objc_msgSendSuper (this.SuperHandle, selPhotoCountHandle);
				}
			}
			[Export ("setPhotoCount:")]
			set {
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_int (this.Handle, selSetPhotoCount_Handle, value);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_int (this.SuperHandle, selSetPhotoCount_Handle, value);
				}
			}
		}

		public virtual int ProgressPercentage {
			[Export ("progress")]
			get {
				if (IsDirectBinding) {
					return SafeEraserUI1.Messaging.int_objc_msgSend (this.Handle, selProgressHandle);
				} else {
					return SafeEraserUI1.Messaging.int_objc_msgSendSuper (this.SuperHandle, selProgressHandle);
				}
			}
			[Export ("setProgress:")]
			set {
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_int (this.Handle, selSetProgress_Handle, value);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_int (this.SuperHandle, selSetProgress_Handle, value);
				}
			}
		}

		public virtual ImageCompressResult Result {
			[Export ("result")]
			get {
				if (IsDirectBinding) {
					return (ImageCompressResult) SafeEraserUI1.Messaging.int_objc_msgSend (this.Handle, selResultHandle);
				} else {
					return (ImageCompressResult) SafeEraserUI1.Messaging.int_objc_msgSendSuper (this.SuperHandle, selResultHandle);
				}
			}
			[Export ("setResult:")]
			set {
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_int (this.Handle, selSetResult_Handle, (int) value);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_int (this.SuperHandle, selSetResult_Handle, (int) value);
				}
			}
		}
		
	}
}
