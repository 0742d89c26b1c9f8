/*
 * Binds a native class registered as SafariCacheItem with a name, a device path, a date held as a
 * string and a 64-bit size. Each property is exported under its Objective-C selector and forwards
 * reads and writes to the native object through the Messaging send helpers. The string properties
 * convert through NSString, and the size goes through Int64 helpers. IsDirectBinding, set by each
 * constructor, chooses a direct send on Handle or a superclass send on SuperHandle.
 */
using System;
using System.ComponentModel;
using MonoMac.Foundation;
using MonoMac.AppKit;
using MonoMac.CoreGraphics;
using MonoMac.ObjCRuntime;
using System.Security;
using System.Collections.Concurrent;

namespace SafeEraser.Model
{
	[Register ("SafariCacheItem", true)]
	public class SafariCacheItem : BaseItem
	{
		#region Constructors

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public SafariCacheItem () : base(NSObjectFlag.Empty)
		{
			// False for subclasses declared in other assemblies, which then reach the native base
			// implementation through SuperHandle.
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
			if (IsDirectBinding) {
				// Sends init to the newly prepared object, and InitializeHandle records the handle
				// returned.
				InitializeHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.Init), "init");
			} else {
				InitializeHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.Init), "init");
			}
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("initWithCoder:")]
		public SafariCacheItem (NSCoder coder) : base(NSObjectFlag.Empty)
		{
			// No NSCoding support: unarchiving always throws here.
			throw new InvalidOperationException ("Type does not conform to NSCoding");
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public SafariCacheItem (NSObjectFlag t) : base(t)
		{
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public SafariCacheItem (IntPtr handle) : base(handle)
		{
			// Wraps an existing native object; no init is sent.
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
		}

		#endregion

		public override IntPtr ClassHandle { get { return class_ptr; } }
		/// <summary>
		/// Resolved once by the registered class name and returned by ClassHandle.
		/// </summary>
		static readonly IntPtr class_ptr = Class.GetHandle ("SafariCacheItem");

		#region Properties

		const string selDevPath = "devPath";
		const string selName = "name";
		const string selSetDevPath_ = "setDevPath:";
		const string selSetName_ = "setName:";
		const string selSetSize_ = "setSize:";
		const string selSetStrDate_ = "setStrDate:";
		const string selSize = "size";
		const string selStrDate = "strDate";

		/// <summary>
		/// Each selector handle is fetched once here, so accessors never look selectors up by name
		/// at call time.
		/// </summary>
		static readonly IntPtr selDevPathHandle = Selector.GetHandle ("devPath");

		static readonly IntPtr selNameHandle = Selector.GetHandle ("name");

		static readonly IntPtr selSetDevPath_Handle = Selector.GetHandle ("setDevPath:");

		static readonly IntPtr selSetName_Handle = Selector.GetHandle ("setName:");

		static readonly IntPtr selSetSize_Handle = Selector.GetHandle ("setSize:");

		static readonly IntPtr selSetStrDate_Handle = Selector.GetHandle ("setStrDate:");

		static readonly IntPtr selSizeHandle = Selector.GetHandle ("size");

		static readonly IntPtr selStrDateHandle = Selector.GetHandle ("strDate");

		// property

		public virtual string Date {
			// The managed property is called Date, but its selectors are strDate and setStrDate:.
			// It carries whatever string the native side holds, not a parsed date.
			[Export ("strDate")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selStrDateHandle));
				} else {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selStrDateHandle));
				}
			}
			[Export ("setStrDate:")]
			set {
				// The native string made from value is released after the send, on the same path
				// for either binding mode.
				IntPtr arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetStrDate_Handle, arg0);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetStrDate_Handle, arg0);
				}
				NSString.ReleaseNative (arg0);
			}
		}

		// property

		public virtual string DevPath {
			[Export ("devPath")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selDevPathHandle));
				} else {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selDevPathHandle));
				}
			}
			[Export ("setDevPath:")]
			set {
				// Same marshalling as Date: the path string is converted, sent with setDevPath:,
				// then released.
				IntPtr arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetDevPath_Handle, arg0);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetDevPath_Handle, arg0);
				}
				NSString.ReleaseNative (arg0);
			}
		}

		// property

		public virtual string Name {
			[Export ("name")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selNameHandle));
				} else {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selNameHandle));
				}
			}
			[Export ("setName:")]
			set {
				IntPtr arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetName_Handle, arg0);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetName_Handle, arg0);
				}
				NSString.ReleaseNative (arg0);
			}
		}

		// property

		public virtual long Size {
			[Export ("size")]
			get {
				if (IsDirectBinding) {
					// Both directions use Int64 send helpers, so a value beyond int range, such as
					// 5000000000, passes through intact.
					return SafeEraserUI1.Messaging.Int64_objc_msgSend (this.Handle, selSizeHandle);
				} else {
					return SafeEraserUI1.Messaging.Int64_objc_msgSendSuper (this.SuperHandle, selSizeHandle);
				}
			}
			[Export ("setSize:")]
			set {
				if (IsDirectBinding) {
					// A long is passed by value, so there is no native object to create or
					// release.
					SafeEraserUI1.Messaging.void_objc_msgSend_Int64 (this.Handle, selSetSize_Handle, value);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_Int64 (this.SuperHandle, selSetSize_Handle, value);
				}
			}
		}

		#endregion
	}
}
