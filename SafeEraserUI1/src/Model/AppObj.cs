/*
 * Exposes a native Objective-C AppObj object to managed code. Each property getter and setter
 * sends the matching Objective-C selector through the Messaging helpers and converts the result.
 * String properties cross the boundary as NSString handles, TotalSize as a raw 64-bit integer, and
 * ImageIcon as an NSImage wrapper that is also cached in a field. Every accessor sends its message
 * either to Handle or to SuperHandle, depending on IsDirectBinding, which the constructors set
 * before any message is sent. Dispose clears the cached image reference once the native handle is
 * gone.
 */
using System;
using System.ComponentModel;
using MonoMac.Foundation;
using MonoMac.ObjCRuntime;
using MonoMac.AppKit;
using Messaging = global::SafeEraserUI1.Messaging;

namespace SafeEraser.Model
{
	/// <summary>
	/// Binds to an existing Objective-C class named AppObj. The true flag marks this type as a
	/// wrapper, so the runtime looks the class up by name instead of defining a new native class
	/// from this managed type.
	/// </summary>
	[Register("AppObj", true)]
	public class AppObj : NSObject
	{
		/// <summary>
		/// Each selector handle is resolved once, when the type is initialized, and reused on every
		/// property access, so no selector lookup happens per call.
		/// </summary>
		static readonly IntPtr selDisplayNameHandle = Selector.GetHandle ("displayName");
		static readonly IntPtr selIconHandle = Selector.GetHandle ("icon");
		static readonly IntPtr selIdentifierHandle = Selector.GetHandle ("identifier");
		static readonly IntPtr selImageIconHandle = Selector.GetHandle ("imageIcon");
		static readonly IntPtr selInstallDateHandle = Selector.GetHandle ("installDate");
		static readonly IntPtr selLastUseDateHandle = Selector.GetHandle ("lastUseDate");
		static readonly IntPtr selPathHandle = Selector.GetHandle ("path");
		static readonly IntPtr selSetDisplayName_Handle = Selector.GetHandle ("setDisplayName:");
		static readonly IntPtr selSetIcon_Handle = Selector.GetHandle ("setIcon:");
		static readonly IntPtr selSetIdentifier_Handle = Selector.GetHandle ("setIdentifier:");
		static readonly IntPtr selSetImageIcon_Handle = Selector.GetHandle ("setImageIcon:");
		static readonly IntPtr selSetInstallDate_Handle = Selector.GetHandle ("setInstallDate:");
		static readonly IntPtr selSetLastUseDate_Handle = Selector.GetHandle ("setLastUseDate:");
		static readonly IntPtr selSetPath_Handle = Selector.GetHandle ("setPath:");
		static readonly IntPtr selSetTotalSize_Handle = Selector.GetHandle ("setTotalSize:");
		static readonly IntPtr selSetVersion_Handle = Selector.GetHandle ("setVersion:");
		static readonly IntPtr selTotalSizeHandle = Selector.GetHandle ("totalSize");
		static readonly IntPtr selVersionHandle = Selector.GetHandle ("version");
		
		/// <summary>
		/// Native class handle found by name. ClassHandle returns it so the base NSObject code
		/// allocates and identifies instances as this Objective-C class.
		/// </summary>
		static readonly IntPtr class_ptr = Class.GetHandle ("AppObj");
		
		public override IntPtr ClassHandle { get { return class_ptr; } }
		
		public virtual string DisplayName {
			[Export ("displayName")]
			get {
				// IsDirectBinding is true when the object's runtime type is declared in the
				// assembly that holds Messaging. For a managed subclass from another assembly, the
				// message goes to SuperHandle so the native implementation runs instead of being
				// routed back into an override of this export. Every accessor in this class uses
				// the same split.
				if (IsDirectBinding) {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selDisplayNameHandle));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selDisplayNameHandle));
				}
			}
			[Export ("setDisplayName:")]
			set {
				// A temporary native NSString is built from the managed value just for this call.
				// All the other string setters below use the same create, send, release sequence.
				IntPtr arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetDisplayName_Handle, arg0);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetDisplayName_Handle, arg0);
				}
				// Released only after the message returns, because the native setter must receive
				// a live object. Without this release, every assignment would leave one native
				// string behind.
				NSString.ReleaseNative (arg0);
			}
		}
		
		public virtual string Icon {
			[Export ("icon")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selIconHandle));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selIconHandle));
				}
			}
			[Export ("setIcon:")]
			set {
				IntPtr arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetIcon_Handle, arg0);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetIcon_Handle, arg0);
				}
				NSString.ReleaseNative (arg0);
			}
		}
		
		public virtual string Identifier {
			[Export ("identifier")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selIdentifierHandle));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selIdentifierHandle));
				}
			}
			[Export ("setIdentifier:")]
			set {
				IntPtr arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetIdentifier_Handle, arg0);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetIdentifier_Handle, arg0);
				}
				NSString.ReleaseNative (arg0);
			}
		}
		
		/// <summary>
		/// Holds the last NSImage wrapper read or written through ImageIcon, so this managed object
		/// keeps a reference to it. Dispose drops the reference.
		/// </summary>
		object __mt_ImageIcon_var;
		public virtual NSImage ImageIcon {
			[Export ("imageIcon")]
			get {
				NSImage __result;
				if (IsDirectBinding) {
					__result = Runtime.GetNSObject<NSImage> (Messaging.IntPtr_objc_msgSend (this.Handle, selImageIconHandle));
				} else {
					__result = Runtime.GetNSObject<NSImage> (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selImageIconHandle));
				}
				// The getter also refreshes the cache, so the field always matches the most recent
				// value seen in either direction.
				__mt_ImageIcon_var = __result;
				return __result;
			}
			[Export ("setImageIcon:")]
			set {
				if (IsDirectBinding) {
					// A null image is sent as a zero pointer, which clears the native property
					// instead of dereferencing value.
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetImageIcon_Handle, value == null ? IntPtr.Zero : value.Handle);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetImageIcon_Handle, value == null ? IntPtr.Zero : value.Handle);
				}
				__mt_ImageIcon_var = value;
			}
		}
		
		public virtual string InstallDate {
			[Export ("installDate")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selInstallDateHandle));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selInstallDateHandle));
				}
			}
			[Export ("setInstallDate:")]
			set {
				IntPtr arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetInstallDate_Handle, arg0);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetInstallDate_Handle, arg0);
				}
				NSString.ReleaseNative (arg0);
			}
		}
		
		public virtual string LastUseDate {
			[Export ("lastUseDate")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selLastUseDateHandle));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selLastUseDateHandle));
				}
			}
			[Export ("setLastUseDate:")]
			set {
				IntPtr arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetLastUseDate_Handle, arg0);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetLastUseDate_Handle, arg0);
				}
				NSString.ReleaseNative (arg0);
			}
		}
		
		public virtual string Path {
			[Export ("path")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selPathHandle));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selPathHandle));
				}
			}
			[Export ("setPath:")]
			set {
				IntPtr arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetPath_Handle, arg0);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetPath_Handle, arg0);
				}
				NSString.ReleaseNative (arg0);
			}
		}
		
		/// <summary>
		/// Stored natively as a 64-bit integer and passed by value through the Int64 messaging
		/// variants. Unlike the string properties, no native object is created or released.
		/// </summary>
		public virtual long TotalSize {
			[Export ("totalSize")]
			get {
				if (IsDirectBinding) {
					return Messaging.Int64_objc_msgSend (this.Handle, selTotalSizeHandle);
				} else {
					return Messaging.Int64_objc_msgSendSuper (this.SuperHandle, selTotalSizeHandle);
				}
			}
			[Export ("setTotalSize:")]
			set {
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_Int64 (this.Handle, selSetTotalSize_Handle, value);
				} else {
					Messaging.void_objc_msgSendSuper_Int64 (this.SuperHandle, selSetTotalSize_Handle, value);
				}
			}
		}
		
		public virtual string Version {
			[Export ("version")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selVersionHandle));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selVersionHandle));
				}
			}
			[Export ("setVersion:")]
			set {
				IntPtr arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetVersion_Handle, arg0);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetVersion_Handle, arg0);
				}
				NSString.ReleaseNative (arg0);
			}
		}
		
		#region Constructors
		
		// Called when created from unmanaged code
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public AppObj (IntPtr handle) : base (handle) { IsDirectBinding = GetType ().Assembly == global::SafeEraserUI1.Messaging.this_assembly; }
		
		// Called when created directly from a XIB file
		[Export ("initWithCoder:")]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public AppObj (NSCoder coder) : base (NSObjectFlag.Empty)
		{
			// Decoding from an archive or XIB is refused outright, so usable instances come only
			// from the other constructors.
			throw new InvalidOperationException ("Type does not conform to NSCoding");
		}
		
		[Export ("init")]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public AppObj () : base (NSObjectFlag.Empty)
		{
			// Must be set before the init message below, because the branch chooses between Handle
			// and SuperHandle from it.
			IsDirectBinding = GetType ().Assembly == global::SafeEraserUI1.Messaging.this_assembly;
			
			if (IsDirectBinding) {
				// The base constructor received NSObjectFlag.Empty, so it did not initialize the
				// native object itself. Here init is sent, and InitializeHandle stores the handle
				// that init returns.
				InitializeHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.Init), "init");
			} else {
				InitializeHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.Init), "init");
			}
		}
		
		// Call for arbitrary flags; used by the binding system internally
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public AppObj (NSObjectFlag t) : base (t) { IsDirectBinding = GetType ().Assembly == global::SafeEraserUI1.Messaging.this_assembly; }
		
		#endregion
		protected override void Dispose (bool disposing) {
			base.Dispose (disposing);
			// Runs after base.Dispose so it can see whether the native handle was released. Only
			// then is the cached image reference cleared.
			if (Handle == IntPtr.Zero) {
				__mt_ImageIcon_var = null;
			}
		}
	}
}
