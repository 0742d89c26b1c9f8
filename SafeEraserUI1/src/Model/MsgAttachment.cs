/*
 * Wraps the native Objective-C class MsgAttachment so managed code can read and write an
 * attachment record's id, parent id, size, name, backup name, creation time and path. Every
 * accessor sends the matching Objective-C selector through the Messaging helpers. It chooses
 * between a direct send to this object's Handle and a send to SuperHandle according to
 * IsDirectBinding, which each constructor sets. String values cross the boundary as temporary
 * native NSString objects, while integer values are passed as plain ints.
 */
using System;
using System.ComponentModel;
using MonoMac.Foundation;
using MonoMac.ObjCRuntime;
using SafeEraserUI1;
namespace SafeEraser.Model
{
	// @interface MsgAttachment : BaseItem
	[Register ("MsgAttachment", true)]
	public class MsgAttachment : BaseItem
	{
		// Constructors
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public MsgAttachment () : base (NSObjectFlag.Empty)
		{
			// Direct binding holds only when the runtime type is defined in the same assembly as
			// the Messaging helpers; a subclass from another assembly gets false here.
			IsDirectBinding = GetType ().Assembly == global::SafeEraserUI1.Messaging.this_assembly;
			if (IsDirectBinding) {
				// The base constructor was given NSObjectFlag.Empty, so no native object exists
				// yet; the handle returned by sending init becomes this wrapper's native object.
				InitializeHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, MonoMac.ObjCRuntime.Selector.Init), "init");
			} else {
				// For an outside subclass, init is sent to the superclass implementation through
				// SuperHandle, so the native MsgAttachment initializer runs rather than dispatch
				// going back through the subclass.
				InitializeHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (base.SuperHandle, MonoMac.ObjCRuntime.Selector.Init), "init");
			}
		}

		/// <summary>
		/// Decoding from an archive is not supported by this type.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("initWithCoder:")]
		public MsgAttachment (NSCoder coder) : base (NSObjectFlag.Empty)
		{
			// Every call to this constructor fails, whatever coder is passed.
			throw new InvalidOperationException ("Type does not conform to NSCoding");
		}

		/// <summary>
		/// Lets a subclass skip the default init and create or attach its native object itself;
		/// only the binding mode is recorded here.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public MsgAttachment (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == global::SafeEraserUI1.Messaging.this_assembly;
		}

		/// <summary>
		/// Wraps a native MsgAttachment that already exists, given its pointer, without sending
		/// init.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public MsgAttachment (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == global::SafeEraserUI1.Messaging.this_assembly;
		}

		// Static properties
		static readonly IntPtr selAttachmentIdHandle = MonoMac.ObjCRuntime.Selector.GetHandle ("attachmentId");

		/// <summary>
		/// Each selector handle is looked up once, when the type is first used, and reused by every
		/// later accessor call instead of resolving the name again.
		/// </summary>
		static readonly IntPtr selBackupNameHandle = MonoMac.ObjCRuntime.Selector.GetHandle ("backupName");

		static readonly IntPtr selCreateTimeHandle = MonoMac.ObjCRuntime.Selector.GetHandle ("createTime");

		static readonly IntPtr selNameHandle = MonoMac.ObjCRuntime.Selector.GetHandle ("name");

		static readonly IntPtr selParentIdHandle = MonoMac.ObjCRuntime.Selector.GetHandle ("parentId");

		static readonly IntPtr selPathHandle = MonoMac.ObjCRuntime.Selector.GetHandle ("path");

		static readonly IntPtr selSetAttachmentId_Handle = MonoMac.ObjCRuntime.Selector.GetHandle ("setAttachmentId:");

		static readonly IntPtr selSetBackupName_Handle = MonoMac.ObjCRuntime.Selector.GetHandle ("setBackupName:");

		static readonly IntPtr selSetCreateTime_Handle = MonoMac.ObjCRuntime.Selector.GetHandle ("setCreateTime:");

		static readonly IntPtr selSetName_Handle = MonoMac.ObjCRuntime.Selector.GetHandle ("setName:");

		static readonly IntPtr selSetParentId_Handle = MonoMac.ObjCRuntime.Selector.GetHandle ("setParentId:");

		static readonly IntPtr selSetPath_Handle = MonoMac.ObjCRuntime.Selector.GetHandle ("setPath:");

		static readonly IntPtr selSetSize_Handle = MonoMac.ObjCRuntime.Selector.GetHandle ("setSize:");

		static readonly IntPtr selSizeHandle = MonoMac.ObjCRuntime.Selector.GetHandle ("size");

		/// <summary>
		/// Native class looked up by name; ClassHandle returns it so the runtime can tie this
		/// managed type to the Objective-C class.
		/// </summary>
		static readonly IntPtr class_ptr = MonoMac.ObjCRuntime.Class.GetHandle ("MsgAttachment");

		public override IntPtr ClassHandle { get { return class_ptr; } }

		/// <summary>
		/// These constant strings hold the same selector names as the handles above, kept as
		/// compile-time values.
		/// </summary>
		const string selAttachmentId = "attachmentId";

		const string selBackupName = "backupName";

		const string selCreateTime = "createTime";

		const string selName = "name";

		const string selParentId = "parentId";

		const string selPath = "path";

		const string selSetAttachmentId_ = "setAttachmentId:";

		const string selSetBackupName_ = "setBackupName:";

		const string selSetCreateTime_ = "setCreateTime:";

		const string selSetName_ = "setName:";

		const string selSetParentId_ = "setParentId:";

		const string selSetPath_ = "setPath:";

		const string selSetSize_ = "setSize:";

		const string selSize = "size";

		// Properties
		public virtual int AttachmentId {
			// The Export attributes map each getter and setter onto the native selector names used
			// by the Objective-C side.
			[Export ("attachmentId")]
			get {
				// Both branches send the same selector and differ only in the receiver: the object
				// itself or its superclass implementation.
				if (IsDirectBinding) {
					// The native value is read as a 32-bit int and returned unchanged.
					return global::SafeEraserUI1.Messaging.int_objc_msgSend (this.Handle, selAttachmentIdHandle);
				} else {
					return global::SafeEraserUI1.Messaging.int_objc_msgSendSuper (base.SuperHandle, selAttachmentIdHandle);
				}
			}
			[Export ("setAttachmentId:")]
			set {
				if (IsDirectBinding) {
					// The value is passed as an int argument to setAttachmentId:.
					global::SafeEraserUI1.Messaging.void_objc_msgSend_int (this.Handle, selSetAttachmentId_Handle, value);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_int (base.SuperHandle, selSetAttachmentId_Handle, value);
				}
			}
		}

		public virtual string BackupName {
			[Export ("backupName")]
			get {
				if (IsDirectBinding) {
					// The returned NSString pointer is converted into a managed string for the
					// caller.
					return NSString.FromHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selBackupNameHandle));
				} else {
					return NSString.FromHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (base.SuperHandle, selBackupNameHandle));
				}
			}
			[Export ("setBackupName:")]
			set {
				// A native NSString copy of the managed string is created for the length of this
				// call.
				IntPtr native_value = NSString.CreateNative (value);
				if (IsDirectBinding) {
					global::SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetBackupName_Handle, native_value);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (base.SuperHandle, selSetBackupName_Handle, native_value);
				}
				// The temporary native string is released right after the send, so the native
				// setter must keep its own reference if it needs the value later; releasing before
				// the send would pass a dead object.
				NSString.ReleaseNative (native_value);
			}
		}

		public virtual string CreateTime {
			[Export ("createTime")]
			get {
				if (IsDirectBinding) {
					// Read the same way as BackupName: the native string handle from createTime is
					// converted to a managed string, with no date parsing here.
					return NSString.FromHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selCreateTimeHandle));
				} else {
					return NSString.FromHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (base.SuperHandle, selCreateTimeHandle));
				}
			}
			[Export ("setCreateTime:")]
			set {
				// As in BackupName, the native copy lives only until ReleaseNative below.
				IntPtr native_value = NSString.CreateNative (value);
				if (IsDirectBinding) {
					global::SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetCreateTime_Handle, native_value);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (base.SuperHandle, selSetCreateTime_Handle, native_value);
				}
				NSString.ReleaseNative (native_value);
			}
		}

		public virtual string Name {
			[Export ("name")]
			get {
				if (IsDirectBinding) {
					// The getter returns a fresh managed string on every call, not a cached value.
					return NSString.FromHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selNameHandle));
				} else {
					return NSString.FromHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (base.SuperHandle, selNameHandle));
				}
			}
			[Export ("setName:")]
			set {
				// Same create, send, release order as the other string setters.
				IntPtr native_value = NSString.CreateNative (value);
				if (IsDirectBinding) {
					global::SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetName_Handle, native_value);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (base.SuperHandle, selSetName_Handle, native_value);
				}
				NSString.ReleaseNative (native_value);
			}
		}

		public virtual int ParentId {
			[Export ("parentId")]
			get {
				if (IsDirectBinding) {
					// Read as a plain int, like AttachmentId.
					return global::SafeEraserUI1.Messaging.int_objc_msgSend (this.Handle, selParentIdHandle);
				} else {
					return global::SafeEraserUI1.Messaging.int_objc_msgSendSuper (base.SuperHandle, selParentIdHandle);
				}
			}
			[Export ("setParentId:")]
			set {
				if (IsDirectBinding) {
					// Sets parentId by passing the int directly; no check links it to another
					// record.
					global::SafeEraserUI1.Messaging.void_objc_msgSend_int (this.Handle, selSetParentId_Handle, value);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_int (base.SuperHandle, selSetParentId_Handle, value);
				}
			}
		}

		public virtual string Path {
			[Export ("path")]
			get {
				if (IsDirectBinding) {
					// The path comes back as a plain string; this wrapper neither checks nor
					// touches the file system.
					return NSString.FromHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selPathHandle));
				} else {
					return NSString.FromHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (base.SuperHandle, selPathHandle));
				}
			}
			[Export ("setPath:")]
			set {
				IntPtr native_value = NSString.CreateNative (value);
				if (IsDirectBinding) {
					global::SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetPath_Handle, native_value);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (base.SuperHandle, selSetPath_Handle, native_value);
				}
				// Release after the send, as with the other string setters.
				NSString.ReleaseNative (native_value);
			}
		}

		public virtual int Size {
			[Export ("size")]
			get {
				if (IsDirectBinding) {
					// Size is a 32-bit int, so any native value outside its range cannot be
					// represented here.
					return global::SafeEraserUI1.Messaging.int_objc_msgSend (this.Handle, selSizeHandle);
				} else {
					return global::SafeEraserUI1.Messaging.int_objc_msgSendSuper (base.SuperHandle, selSizeHandle);
				}
			}
			[Export ("setSize:")]
			set {
				if (IsDirectBinding) {
					// Passes the new size to setSize: as an int, with no range check on the
					// managed side.
					global::SafeEraserUI1.Messaging.void_objc_msgSend_int (this.Handle, selSetSize_Handle, value);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_int (base.SuperHandle, selSetSize_Handle, value);
				}
			}
		}
	}
}
