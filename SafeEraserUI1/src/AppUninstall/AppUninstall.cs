/*
 * Wraps an Objective-C class named SEAppUninstallResult so managed code can read and set an
 * uninstall task's outcome, error code and text, progress and cancelled flag. Each property
 * accessor sends a cached selector through the Messaging helpers. The IsDirectBinding flag set in
 * every constructor decides whether that send goes directly to Handle or to the superclass through
 * SuperHandle. Class and selector handles are looked up once, when the type initializes, and are
 * shared by all instances.
 */
using System;
using System.Xml.Serialization;
using MonoMac.ObjCRuntime;
using MonoMac.Foundation;
using MonoMac.AppKit;
using Messaging = SafeEraserUI1.Messaging;


namespace SafeEraser.AppUninstall {
	/// <summary>
	/// Outcome codes for an uninstall task; Unknown is 0, the enum's default in managed code, and
	/// the 0 to 4 numbering matches ImageCompressResult, TaskResult and ScanTaskResult.
	/// </summary>
	public enum AppUninstallResult {
		kTaskResult_Unknown = 0,
		kTaskResult_Success = 1,
		kTaskResult_Failed = 2,
		kTaskResult_Timeout = 3,
		kTaskResult_Cancelled = 4,
	}

	/// <summary>
	/// The second Register argument marks this type as a wrapper for an existing Objective-C class
	/// of the same name, not a new class to register.
	/// </summary>
	[MonoMac.Foundation.Register("SEAppUninstallResult", true)]
	public class SEAppUninstallResult : NSObject {

		#region Constructors

		// The IntPtr and initWithCoder constructors are required for items that need
		// to be able to be created from a xib rather than from managed code.

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		[Export("init")]
		public SEAppUninstallResult()
			: base(NSObjectFlag.Empty) {
			// True only when the runtime type is defined in the assembly Messaging.this_assembly
			// names. A subclass from another assembly gets false, and every accessor then goes
			// through SuperHandle so a managed override of the same selector is not called back
			// into.
			IsDirectBinding = GetType().Assembly == Messaging.this_assembly;
			if (IsDirectBinding) {
				// init is sent to the object itself and the returned pointer becomes this
				// wrapper's handle; the else branch runs the superclass init instead.
				InitializeHandle(Messaging.IntPtr_objc_msgSend(this.Handle, Selector.Init), "init");
			} else {
				InitializeHandle(Messaging.IntPtr_objc_msgSendSuper(this.SuperHandle, Selector.Init), "init");
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		[Export("initWithCoder:")]
		public SEAppUninstallResult(NSCoder coder)
			: base(NSObjectFlag.Empty) {
			// Building this type from an NSCoder always throws, even though the initWithCoder:
			// export lets native code reach this constructor.
			throw new System.InvalidOperationException("Type does not conform to NSCoding");
		}

		/// <summary>
		/// Only sets the binding flag and creates no native object, leaving handle setup to a
		/// derived constructor.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public SEAppUninstallResult(NSObjectFlag t) : base(t) {
			IsDirectBinding = GetType().Assembly == Messaging.this_assembly;
		}

		/// <summary>
		/// Wraps an existing native object by its pointer instead of creating one through init.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public SEAppUninstallResult(IntPtr handle) : base(handle) {
			IsDirectBinding = GetType().Assembly == Messaging.this_assembly;
		}

		#endregion

		/// <summary>
		/// Resolved once by class name; ClassHandle returns this same value for every instance.
		/// </summary>
		static readonly IntPtr class_ptr =
			Class.GetHandle("SEAppUninstallResult");

		public override System.IntPtr ClassHandle { get { return class_ptr; } }

		#region Properties

		/// <summary>
		/// Each selector is resolved once here and reused by the getters and setters below, so no
		/// accessor looks up a name per call.
		/// </summary>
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
		// property Cancelled
		const string selCancelled = "cancelled";
		const string selSetCancelled_ = "setCancelled:";
		[Export("cancelled")]
		public virtual bool Cancelled {
			get {
				if (IsDirectBinding) {
					return Messaging.bool_objc_msgSend (this.Handle, selCancelledHandle);
				} else {
					return Messaging.bool_objc_msgSendSuper (this.SuperHandle, selCancelledHandle);
				}
			}
			[Export("setCancelled:")]
			set {
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_bool (this.Handle, selSetCancelled_Handle, value);
				} else {
					Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetCancelled_Handle, value);
				}
			}
		}

		// property ErrorCode
		const string selErrorCode = "errorCode";
		const string selSetErrorCode_ = "setErrorCode:";
		[Export("errorCode")]
		public virtual int ErrorCode {
			get {
				if (IsDirectBinding) {
					return Messaging.int_objc_msgSend (this.Handle, selErrorCodeHandle);
				} else {
					return Messaging.int_objc_msgSendSuper (this.SuperHandle, selErrorCodeHandle);
				}
			}
			[Export("setErrorCode:")]
			set {
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_int (this.Handle, selSetErrorCode_Handle, value);
				} else {
					Messaging.void_objc_msgSendSuper_int (this.SuperHandle, selSetErrorCode_Handle, value);
				}
			}
		}

		// property ErrorText
		const string selErrorText = "errorText";
		const string selSetErrorText_ = "setErrorText:";
		[Export("errorText")]
		public virtual string ErrorText {
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selErrorTextHandle));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selErrorTextHandle));
				}
			}
			[Export("setErrorText:")]
			set {
				// A temporary native NSString is made for the call and released right after the
				// send, so the setter does not keep it alive.
				var arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetErrorText_Handle, arg0);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetErrorText_Handle, arg0);
				}
				NSString.ReleaseNative (arg0);
			}
		}

		// property ProgressPercentage
		const string selProgress = "progress";
		const string selSetProgress_ = "setProgress:";

		/// <summary>
		/// Exported as progress; the int passes through unchanged, with no range check on this
		/// side.
		/// </summary>
		[Export("progress")]
		public virtual int ProgressPercentage {
			get {
				if (IsDirectBinding) {
					return Messaging.int_objc_msgSend (this.Handle, selProgressHandle);
				} else {
					return Messaging.int_objc_msgSendSuper (this.SuperHandle, selProgressHandle);
				}
			}
			[Export("setProgress:")]
			set {
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_int (this.Handle, selSetProgress_Handle, value);
				} else {
					Messaging.void_objc_msgSendSuper_int (this.SuperHandle, selSetProgress_Handle, value);
				}
			}
		}

		// property Result
		const string selResult = "result";
		const string selSetResult_ = "setResult:";
		[Export("result")]
		public virtual AppUninstallResult Result {
			get {
				if (IsDirectBinding) {
					// The enum travels as a plain int in both directions with no validation: a
					// native value of 7 comes back as (AppUninstallResult)7, not any named member.
					return (AppUninstallResult) Messaging.int_objc_msgSend (this.Handle, selResultHandle);
				} else {
					return (AppUninstallResult) Messaging.int_objc_msgSendSuper (this.SuperHandle, selResultHandle);
				}
			}
			[Export("setResult:")]
			set {
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_int (this.Handle, selSetResult_Handle, (int) value);
				} else {
					Messaging.void_objc_msgSendSuper_int (this.SuperHandle, selSetResult_Handle, (int) value);
				}
			}
		}

		#endregion
	}
}
