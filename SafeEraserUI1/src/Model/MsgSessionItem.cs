/*
 * Wraps the native MsgSessionItem class as managed properties: several strings, an int identifier,
 * an SEMessageType value and two NSMutableArray values. The managed class derives from BaseItem.
 * Each accessor sends its selector either to Handle or to SuperHandle, depending on
 * IsDirectBinding, and converts NSString handles to strings, ints to SEMessageType, and array
 * pointers to NSMutableArray wrappers. Both array wrappers are cached in fields on every get and
 * set, and Dispose drops those fields once the native handle is zero.
 */
using System;
using System.ComponentModel;
using MonoMac.Foundation;
using SafeEraserCocoa;
using MonoMac.ObjCRuntime;
using Messaging = global::SafeEraserUI1.Messaging;

namespace SafeEraser.Model
{
	/// <summary>
	/// Registered as a wrapper over an existing Objective-C class of the same name, not as a new
	/// class defined by this managed type.
	/// </summary>
	[Register("MsgSessionItem", true)]
	public class MsgSessionItem : BaseItem
	{
		/// <summary>
		/// Selector handles are resolved once when the type is initialized and shared by every
		/// instance.
		/// </summary>
		static readonly IntPtr selLastSmsTimeHandle = Selector.GetHandle ("lastSmsTime");
		static readonly IntPtr selMsgAddressesHandle = Selector.GetHandle ("msgAddresses");
		static readonly IntPtr selMsgItemsHandle = Selector.GetHandle ("msgItems");
		static readonly IntPtr selSessionIdHandle = Selector.GetHandle ("sessionId");
		static readonly IntPtr selSessionNameHandle = Selector.GetHandle ("sessionName");
		static readonly IntPtr selSetLastSmsTime_Handle = Selector.GetHandle ("setLastSmsTime:");
		static readonly IntPtr selSetMsgAddresses_Handle = Selector.GetHandle ("setMsgAddresses:");
		static readonly IntPtr selSetMsgItems_Handle = Selector.GetHandle ("setMsgItems:");
		static readonly IntPtr selSetSessionId_Handle = Selector.GetHandle ("setSessionId:");
		static readonly IntPtr selSetSessionName_Handle = Selector.GetHandle ("setSessionName:");
		static readonly IntPtr selSetType_Handle = Selector.GetHandle ("setType:");
		static readonly IntPtr selTypeHandle = Selector.GetHandle ("type");
		
		static readonly IntPtr class_ptr = Class.GetHandle ("MsgSessionItem");
		
		public override IntPtr ClassHandle { get { return class_ptr; } }
		
		public virtual string LastSmsTime {
			[Export ("lastSmsTime")]
			get {
				// Direct messaging is used only when the runtime type comes from the assembly that
				// holds Messaging. A managed subclass from elsewhere goes through SuperHandle, so
				// the native implementation answers instead of an override.
				if (IsDirectBinding) {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selLastSmsTimeHandle));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selLastSmsTimeHandle));
				}
			}
			[Export ("setLastSmsTime:")]
			set {
				// Follows the same create, send, release sequence as the other string setters. The
				// temporary NSString lives only for the duration of this call.
				IntPtr arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetLastSmsTime_Handle, arg0);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetLastSmsTime_Handle, arg0);
				}
				NSString.ReleaseNative (arg0);
			}
		}
		
		/// <summary>
		/// Cache of the MsgAddresses wrapper, which keeps it referenced from this item. The getter
		/// hands out a wrapper for the native array itself, so changes made through it reach the
		/// native side.
		/// </summary>
		object __mt_MsgAddresses_var;
		public virtual NSMutableArray MsgAddresses {
			[Export ("msgAddresses")]
			get {
				NSMutableArray __result;
				if (IsDirectBinding) {
					__result = Runtime.GetNSObject<NSMutableArray> (Messaging.IntPtr_objc_msgSend (this.Handle, selMsgAddressesHandle));
				} else {
					__result = Runtime.GetNSObject<NSMutableArray> (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selMsgAddressesHandle));
				}
				__mt_MsgAddresses_var = __result;
				return __result;
			}
			[Export ("setMsgAddresses:")]
			set {
				if (IsDirectBinding) {
					// A null array is sent as a zero pointer, which clears the native property.
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetMsgAddresses_Handle, value == null ? IntPtr.Zero : value.Handle);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetMsgAddresses_Handle, value == null ? IntPtr.Zero : value.Handle);
				}
				__mt_MsgAddresses_var = value;
			}
		}
		
		object __mt_MsgItems_var;
		public virtual NSMutableArray MsgItems {
			[Export ("msgItems")]
			get {
				NSMutableArray __result;
				if (IsDirectBinding) {
					__result = Runtime.GetNSObject<NSMutableArray> (Messaging.IntPtr_objc_msgSend (this.Handle, selMsgItemsHandle));
				} else {
					__result = Runtime.GetNSObject<NSMutableArray> (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selMsgItemsHandle));
				}
				__mt_MsgItems_var = __result;
				return __result;
			}
			[Export ("setMsgItems:")]
			set {
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetMsgItems_Handle, value == null ? IntPtr.Zero : value.Handle);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetMsgItems_Handle, value == null ? IntPtr.Zero : value.Handle);
				}
				__mt_MsgItems_var = value;
			}
		}
		
		/// <summary>
		/// Passed as a plain int through the int messaging variants, with no conversion or range
		/// check on either side.
		/// </summary>
		public virtual int SessionId {
			[Export ("sessionId")]
			get {
				if (IsDirectBinding) {
					return Messaging.int_objc_msgSend (this.Handle, selSessionIdHandle);
				} else {
					return Messaging.int_objc_msgSendSuper (this.SuperHandle, selSessionIdHandle);
				}
			}
			[Export ("setSessionId:")]
			set {
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_int (this.Handle, selSetSessionId_Handle, value);
				} else {
					Messaging.void_objc_msgSendSuper_int (this.SuperHandle, selSetSessionId_Handle, value);
				}
			}
		}
		
		public virtual string SessionName {
			[Export ("sessionName")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selSessionNameHandle));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selSessionNameHandle));
				}
			}
			[Export ("setSessionName:")]
			set {
				IntPtr arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetSessionName_Handle, arg0);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetSessionName_Handle, arg0);
				}
				NSString.ReleaseNative (arg0);
			}
		}
		
		public virtual SEMessageType Type {
			[Export ("type")]
			get {
				if (IsDirectBinding) {
					// The native int is cast straight to SEMessageType, so a value with no
					// matching enum member still comes through as that number.
					return (SEMessageType) Messaging.int_objc_msgSend (this.Handle, selTypeHandle);
				} else {
					return (SEMessageType) Messaging.int_objc_msgSendSuper (this.SuperHandle, selTypeHandle);
				}
			}
			[Export ("setType:")]
			set {
				if (IsDirectBinding) {
					// The enum is sent as its underlying int, the reverse of the getter's cast.
					Messaging.void_objc_msgSend_int (this.Handle, selSetType_Handle, (int) value);
				} else {
					Messaging.void_objc_msgSendSuper_int (this.SuperHandle, selSetType_Handle, (int) value);
				}
			}
		}
		
		#region Constructors
		
		// Called when created from unmanaged code
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public MsgSessionItem (IntPtr handle) : base (handle) { IsDirectBinding = GetType ().Assembly == global::SafeEraserUI1.Messaging.this_assembly; }
		
		// Called when created directly from a XIB file
		[Export ("initWithCoder:")]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public MsgSessionItem (NSCoder coder) : base (NSObjectFlag.Empty)
		{
			// Archive and XIB decoding is rejected, so only the handle, flag and init constructors
			// produce usable instances.
			throw new InvalidOperationException ("Type does not conform to NSCoding");
		}
		
		[Export ("init")]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public MsgSessionItem () : base (NSObjectFlag.Empty)
		{
			// Set before the init message, because the branch below depends on it.
			IsDirectBinding = GetType ().Assembly == global::SafeEraserUI1.Messaging.this_assembly;
			
			if (IsDirectBinding) {
				// NSObjectFlag.Empty kept the base constructor from initializing the native
				// object. InitializeHandle adopts the handle that init returns.
				InitializeHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.Init), "init");
			} else {
				InitializeHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.Init), "init");
			}
		}
		
		// Call for arbitrary flags; used by the binding system internally
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public MsgSessionItem (NSObjectFlag t) : base (t) { IsDirectBinding = GetType ().Assembly == global::SafeEraserUI1.Messaging.this_assembly; }
		
		#endregion
		protected override void Dispose (bool disposing) {
			base.Dispose (disposing);
			// Both cached array references are cleared together, and only after base.Dispose has
			// brought the native handle to zero.
			if (Handle == IntPtr.Zero) {
				__mt_MsgAddresses_var = null;
				__mt_MsgItems_var = null;
			}
		}
	}
}
