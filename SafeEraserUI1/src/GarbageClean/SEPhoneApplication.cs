/*
 * Wraps the native SEPhoneApplication class, which describes one application by display name,
 * identifier, path and icon image. It also exposes two update messages, one for the icon and one
 * for the total size. Every member forwards to the native object with a cached selector handle,
 * choosing objc_msgSend or objc_msgSendSuper according to IsDirectBinding set in the constructors.
 * Strings are converted for each call and released afterwards. The Icon property also keeps a
 * managed reference to the last NSImage read or assigned, in __mt_Icon_var, and Dispose drops that
 * reference once the native handle is zero.
 */
using MonoMac.Foundation;
using MonoMac.ObjCRuntime;
using System;
using System.ComponentModel;
using MonoMac.AppKit;
using SafeEraserUI1;


namespace SafeEraser.GarbageClean {
	// @interface SEPhoneApplication : NSObject
	[Register("SEPhoneApplication", true)]
	public class SEPhoneApplication : NSObject {
		/// <summary>
		/// These handles are resolved once per type and shared by all instances; each string must
		/// match the native method name exactly.
		/// </summary>
		static readonly IntPtr selDisplayNameHandle = Selector.GetHandle ("displayName");

		static readonly IntPtr selIconHandle = Selector.GetHandle ("icon");

		static readonly IntPtr selIdentifierHandle = Selector.GetHandle ("identifier");

		static readonly IntPtr selPathHandle = Selector.GetHandle ("path");

		static readonly IntPtr selSetDisplayName_Handle = Selector.GetHandle ("setDisplayName:");

		static readonly IntPtr selSetIcon_Handle = Selector.GetHandle ("setIcon:");

		static readonly IntPtr selSetIdentifier_Handle = Selector.GetHandle ("setIdentifier:");

		static readonly IntPtr selSetPath_Handle = Selector.GetHandle ("setPath:");

		static readonly IntPtr selUpdateImageIcon_Handle = Selector.GetHandle ("updateImageIcon:");

		static readonly IntPtr selUpdateTotalSize_Handle = Selector.GetHandle ("updateTotalSize:");


		/// <summary>
		/// ClassHandle returns this handle of the native class registered under the same name, so
		/// the base NSObject uses the right native class.
		/// </summary>
		static readonly IntPtr class_ptr = Class.GetHandle ("SEPhoneApplication");

		public override IntPtr ClassHandle { get { return class_ptr; } }

		[EditorBrowsable (EditorBrowsableState.Never)]
		[Export ("init")]
		public SEPhoneApplication () : base(NSObjectFlag.Empty)
		{
			// This is true only for types from Messaging's assembly. A subclass from elsewhere
			// goes through objc_msgSendSuper, so its own overrides are not called back
			// recursively.
			IsDirectBinding = GetType ().Assembly == global::SafeEraserUI1.Messaging.this_assembly;
			if (IsDirectBinding) {
				InitializeHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, MonoMac.ObjCRuntime.Selector.Init), "init");
			} else {
				InitializeHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, MonoMac.ObjCRuntime.Selector.Init), "init");
			}
		}

		[EditorBrowsableAttribute (EditorBrowsableState.Never)]
		[Export ("initWithCoder:")]
		public SEPhoneApplication (NSCoder coder) : base(NSObjectFlag.Empty)
		{
			// After the null check, this constructor always throws: the type cannot be decoded
			// from an archive.
			if (coder == null)
				throw new ArgumentNullException ("coder");
			throw new System.InvalidOperationException("Type does not conform to NSCoding");
		}

		[EditorBrowsableAttribute (EditorBrowsableState.Never)]
		public SEPhoneApplication (NSObjectFlag t) : base(t)
		{
			// Only records IsDirectBinding; no init message is sent here.
			IsDirectBinding = GetType ().Assembly == global::SafeEraserUI1.Messaging.this_assembly;
		}

		[EditorBrowsableAttribute (EditorBrowsableState.Never)]
		public SEPhoneApplication (IntPtr handle) : base(handle)
		{
			// Wraps an existing native object given by handle, without sending init.
			IsDirectBinding = GetType ().Assembly == global::SafeEraserUI1.Messaging.this_assembly;
		}

		[Export ("updateImageIcon:")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		public virtual void UpdateImageIcon (global::MonoMac.AppKit.NSImage image)
		{
			// A null image is rejected here, unlike the Icon setter, which accepts null and sends
			// nil.
			if (image == null)
				throw new ArgumentNullException ("image");
			if (IsDirectBinding) {
				global::SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selUpdateImageIcon_Handle, image.Handle);
			} else {
				global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selUpdateImageIcon_Handle, image.Handle);
			}
		}

		/// <summary>
		/// The size is passed as a 64-bit value with no range check, so zero and negative values
		/// reach the native side unchanged.
		/// </summary>
		[Export ("updateTotalSize:")]
		public virtual void UpdateTotalSize (long size)
		{
			if (IsDirectBinding) {
				global::SafeEraserUI1.Messaging.void_objc_msgSend_Int64 (this.Handle, selUpdateTotalSize_Handle, size);
			} else {
				global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_Int64 (this.SuperHandle, selUpdateTotalSize_Handle, size);
			}
		}

		[Export ("displayName")]
		public virtual string DisplayName {
			get {
				if (IsDirectBinding) {
					return global::MonoMac.Foundation.NSString.FromHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selDisplayNameHandle));
				} else {
					return global::MonoMac.Foundation.NSString.FromHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selDisplayNameHandle));
				}
			}
			set {
				// A null display name is sent as nil; any other value becomes a native string that
				// exists only for this call.
				var nsv = value == null ? IntPtr.Zero : MonoMac.Foundation.NSString.CreateNative (value);
				if (IsDirectBinding) {
					global::SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetDisplayName_Handle, nsv);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetDisplayName_Handle, nsv);
				}
				// The string is released after the message returns, because the setter needs it
				// during the call.
				MonoMac.Foundation.NSString.ReleaseNative (nsv);
			}
		}

		[Export ("icon")]
		public virtual global::MonoMac.AppKit.NSImage Icon {
			get {
				object ret;
				if (IsDirectBinding) {
					// Runtime.GetNSObject returns the managed NSImage wrapper for the handle that
					// the icon message returned.
					ret = global::MonoMac.ObjCRuntime.Runtime.GetNSObject<global::MonoMac.AppKit.NSImage> (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selIconHandle));
				} else {
					ret = global::MonoMac.ObjCRuntime.Runtime.GetNSObject<global::MonoMac.AppKit.NSImage> (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selIconHandle));
				}
				// The wrapper is stored in __mt_Icon_var before being returned, so this object
				// keeps a reference to it for as long as the field holds it.
				__mt_Icon_var = ret;
				return (NSImage) ret;
			}
			set {
				if (IsDirectBinding) {
					// A null value is sent as IntPtr.Zero; otherwise the image's own handle is
					// passed, with no copy made here.
					global::SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetIcon_Handle, value == null ? IntPtr.Zero : value.Handle);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetIcon_Handle, value == null ? IntPtr.Zero : value.Handle);
				}
				// The assigned value is kept, including null, so the held reference always matches
				// the last value set.
				__mt_Icon_var = value;
			}
		}
		/// <summary>
		/// Holds the last NSImage read or assigned through Icon. It is typed object so that it can
		/// also hold null, and Dispose clears it.
		/// </summary>
		object __mt_Icon_var;

		[Export ("identifier")]
		public virtual string Identifier {
			get {
				if (IsDirectBinding) {
					return global::MonoMac.Foundation.NSString.FromHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selIdentifierHandle));
				} else {
					return global::MonoMac.Foundation.NSString.FromHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selIdentifierHandle));
				}
			}
			set {
				// Follows the same nil-for-null conversion and per-call native string as
				// DisplayName.
				var nsv = value == null ? IntPtr.Zero : MonoMac.Foundation.NSString.CreateNative (value);
				if (IsDirectBinding) {
					global::SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetIdentifier_Handle, nsv);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetIdentifier_Handle, nsv);
				}
				MonoMac.Foundation.NSString.ReleaseNative (nsv);
			}
		}

		[Export ("path")]
		public virtual string Path {
			get {
				if (IsDirectBinding) {
					return global::MonoMac.Foundation.NSString.FromHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selPathHandle));
				} else {
					return global::MonoMac.Foundation.NSString.FromHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selPathHandle));
				}
			}
			set {
				// Follows the same conversion as the other string setters; the native string is
				// released once setPath: returns.
				var nsv = value == null ? IntPtr.Zero : MonoMac.Foundation.NSString.CreateNative (value);
				if (IsDirectBinding) {
					global::SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetPath_Handle, nsv);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetPath_Handle, nsv);
				}
				MonoMac.Foundation.NSString.ReleaseNative (nsv);
			}
		}

		protected override void Dispose (bool disposing)
		{
			// Base disposal runs first. The held icon reference is cleared only if that left
			// Handle at zero, so a wrapper whose handle is still set keeps its icon reference.
			base.Dispose (disposing);
			if (Handle == IntPtr.Zero) {
				__mt_Icon_var = null;
			}
		}
	}
}
