using System;
using System.ComponentModel;
using MonoMac.ObjCRuntime;
using MonoMac.Foundation;
using MonoMac.AppKit;
using SafeEraserCocoa;
using SafeEraserUI1;

namespace SafeEraser.Scan {
	[Register ("SEScanResult", true)]
	public class SEScanResult : NSObject {
		static readonly IntPtr selCancelledHandle = Selector.GetHandle ("cancelled");
		static readonly IntPtr selErrorCodeHandle = Selector.GetHandle ("errorCode");
		static readonly IntPtr selErrorTextHandle = Selector.GetHandle ("errorText");
		static readonly IntPtr selProgressHandle = Selector.GetHandle ("progress");
		static readonly IntPtr selResultHandle = Selector.GetHandle ("result");
		static readonly IntPtr selSetCancelled_Handle = Selector.GetHandle ("setCancelled:");
		static readonly IntPtr selSetErrorCode_Handle = Selector.GetHandle ("setErrorCode:");
		static readonly IntPtr selSetErrorText_Handle = Selector.GetHandle ("setErrorText:");
		static readonly IntPtr selSetProgress_Handle = Selector.GetHandle ("setProgress:");
		static readonly IntPtr selSetResult_Handle = Selector.GetHandle ("setResult:");
		const string selCancelled = "cancelled";
		const string selErrorCode = "errorCode";
		const string selErrorText = "errorText";
		const string selProgress = "progress";
		const string selResult = "result";
		const string selSetCancelled_ = "setCancelled:";
		const string selSetErrorCode_ = "setErrorCode:";
		const string selSetErrorText_ = "setErrorText:";
		const string selSetProgress_ = "setProgress:";
		const string selSetResult_ = "setResult:";
		static readonly IntPtr class_ptr = Class.GetHandle ("SEScanResult");

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public SEScanResult () : base (NSObjectFlag.Empty)
		{
			IsDirectBinding = GetType () == SafeEraserUI1.Messaging.this_assembly.GetType ("SafeEraser.Scan.SEScanResult");
			if (IsDirectBinding) {
				InitializeHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.Init), "init");
			} else {
				InitializeHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.Init), "init");
			}
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("initWithCoder:")]
		public SEScanResult (NSCoder coder) : base (NSObjectFlag.Empty)
		{
			throw new InvalidOperationException ("Type does not conform to NSCoding");
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public SEScanResult (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType () == SafeEraserUI1.Messaging.this_assembly.GetType ("SafeEraser.Scan.SEScanResult");
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public SEScanResult (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType () == SafeEraserUI1.Messaging.this_assembly.GetType ("SafeEraser.Scan.SEScanResult");
		}
		
		public override IntPtr ClassHandle { get { return class_ptr; } }
		
		[Export ("cancelled")]
		public virtual bool Cancelled {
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
		
		[Export ("errorCode")]
		public virtual int ErrorCode {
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
		
		[Export ("errorText")]
		public virtual string ErrorText {
			get {
				if (IsDirectBinding) {
				return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selErrorTextHandle));
				} else {
				return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selErrorTextHandle));
				}
			}
			[Export ("setErrorText:")]
			set {
				var arg1_ptr = NSString.CreateNative (value);
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetErrorText_Handle, arg1_ptr);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetErrorText_Handle, arg1_ptr);
				}
				NSString.ReleaseNative (arg1_ptr);
			}
		}
		
		[Export ("progress")]
		public virtual int ProgressPercentage {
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
		
		[Export ("result")]
		public virtual ScanTaskResult Result {
			get {
				if (IsDirectBinding) {
					return (ScanTaskResult) SafeEraserUI1.Messaging.int_objc_msgSend (this.Handle, selResultHandle);
				} else {
					return (ScanTaskResult) SafeEraserUI1.Messaging.int_objc_msgSendSuper (this.SuperHandle, selResultHandle);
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
