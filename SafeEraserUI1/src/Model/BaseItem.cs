/*
 * Binds a native Objective-C class named BaseItem so managed code can use it, exposing a string
 * BackupPath and two flags, isHidden and isSelected. Every accessor sends the matching selector to
 * the native object through Messaging, so the values live on the native side and the wrapper keeps
 * no field state of its own. Selector and class handles are looked up once in static fields that
 * all instances share. Each constructor sets IsDirectBinding first, and every accessor branches on
 * it to choose between objc_msgSend and objc_msgSendSuper.
 */
using System;
using System.ComponentModel;
using MonoMac;
using MonoMac.Foundation;
using MonoMac.AppKit;
using MonoMac.ObjCRuntime;
using System.Reflection;
using System.Runtime.CompilerServices;
using SafeEraserUI1;
using System.ComponentModel;
using System.Security.Cryptography;

namespace SafeEraser.Model
{
	/// <summary>
	/// The true argument marks this as a wrapper over an existing native class of that name, not a
	/// new class exported from managed code.
	/// </summary>
	[global::MonoMac.Foundation.Register("BaseItem", true)]
	public class BaseItem : global::MonoMac.Foundation.NSObject
	{
		const string selBackupPath = "backupPath";
		const string selIsHidden = "isHidden";
		const string selIsSelected = "isSelected";
		const string selSetBackupPath_ = "setBackupPath:";
		const string selSetHidden_ = "setHidden:";
		const string selSetSelected_ = "setSelected:";

		/// <summary>
		/// Resolved once when the type initializes, so no accessor has to look up a selector name
		/// per call.
		/// </summary>
		static readonly IntPtr selBackupPathHandle = Selector.GetHandle ("backupPath");
		static readonly IntPtr selIsHiddenHandle = Selector.GetHandle ("isHidden");
		static readonly IntPtr selIsSelectedHandle = Selector.GetHandle ("isSelected");
		static readonly IntPtr selSetBackupPath_Handle = Selector.GetHandle ("setBackupPath:");
		static readonly IntPtr selSetHidden_Handle = Selector.GetHandle ("setHidden:");
		static readonly IntPtr selSetSelected_Handle = Selector.GetHandle ("setSelected:");
		static readonly IntPtr class_ptr = Class.GetHandle ("BaseItem");

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public BaseItem () : base (NSObjectFlag.Empty)
		{
			// True only when the runtime type's assembly equals Messaging.this_assembly; a
			// subclass from another assembly gets false, and its calls then go to the superclass
			// implementation instead of re-entering an overriding managed export.
			IsDirectBinding = this.GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
			if (IsDirectBinding) {
				// Chaining with NSObjectFlag.Empty skips the base initializer, so init is sent
				// here and the pointer it returns becomes the handle.
				InitializeHandle (Messaging.IntPtr_objc_msgSend (this.Handle, Selector.Init), "init");
			} else {
				InitializeHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.Init), "init");
			}
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("initWithCoder:")]
		public BaseItem (NSCoder coder) : base (NSObjectFlag.Empty)
		{
			// Unarchiving is refused: this constructor always throws.
			throw new InvalidOperationException("Type does not conform to NSCoding");
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public BaseItem (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = this.GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
		}

		/// <summary>
		/// Wraps a native instance that already exists; no init is sent.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public BaseItem (IntPtr handle) : base (handle)
		{
			IsDirectBinding = this.GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
		}

		public override IntPtr ClassHandle { get { return class_ptr; } }

		public virtual string BackupPath {
			[Export ("backupPath")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selBackupPathHandle));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selBackupPathHandle));
				}
			}

			[Export ("setBackupPath:")]
			set {
				// The managed string is copied into a native NSString only for this call and
				// released straight after the send.
				IntPtr valuePointer = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetBackupPath_Handle, valuePointer);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetBackupPath_Handle, valuePointer);
				}
				NSString.ReleaseNative (valuePointer);
			}
		}

		public virtual bool isHidden {
			[Export ("isHidden")]
			get {
				if (IsDirectBinding) {
					return Messaging.bool_objc_msgSend (this.Handle, selIsHiddenHandle);
				} else {
					return Messaging.bool_objc_msgSendSuper (this.SuperHandle, selIsHiddenHandle);
				}
			}

			[Export ("setHidden:")]
			set {
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_bool (this.Handle, selSetHidden_Handle, value);
				} else {
					Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetHidden_Handle, value);
				}
			}
		}

		public virtual bool isSelected {
			[Export ("isSelected")]
			get {
				if (IsDirectBinding) {
					return Messaging.bool_objc_msgSend (this.Handle, selIsSelectedHandle);
				} else {
					return Messaging.bool_objc_msgSendSuper (this.SuperHandle, selIsSelectedHandle);
				}
			}

			[Export ("setSelected:")]
			set {
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_bool (this.Handle, selSetSelected_Handle, value);
				} else {
					Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetSelected_Handle, value);
				}
			}
		}
	}
}
