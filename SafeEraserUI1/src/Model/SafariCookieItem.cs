/*
 * Binds a native class registered as SafariCookieItem that holds a page title and a page URL, both
 * as strings. Each property getter reads through its selector and converts the returned NSString
 * handle with NSString.FromHandle. Each setter builds a temporary native string, sends it, and
 * then releases it. IsDirectBinding, set first in every constructor, decides between a direct send
 * to Handle and a superclass send to SuperHandle.
 */
using System;
using System.ComponentModel;
using MonoMac.Foundation;
using MonoMac.AppKit;
using MonoMac.CoreGraphics;
using MonoMac.ObjCRuntime;
using System.Security;
using System.Collections.Concurrent;
using SafeEraserUI1;

namespace SafeEraser.Model
{
	[Register ("SafariCookieItem", true)]
	public class SafariCookieItem : BaseItem
	{
		#region Constructors

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public SafariCookieItem () : base(NSObjectFlag.Empty)
		{
			// Compares against the Messaging assembly, so types declared in other assemblies get
			// superclass sends.
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
			if (IsDirectBinding) {
				// init is sent here, and its returned handle becomes Handle through
				// InitializeHandle.
				InitializeHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.Init), "init");
			} else {
				InitializeHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.Init), "init");
			}
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("initWithCoder:")]
		public SafariCookieItem (NSCoder coder) : base(NSObjectFlag.Empty)
		{
			// Archiving is not supported; any initWithCoder: call throws.
			throw new InvalidOperationException ("Type does not conform to NSCoding");
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public SafariCookieItem (NSObjectFlag t) : base(t)
		{
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public SafariCookieItem (IntPtr handle) : base(handle)
		{
			// Adopts an existing native handle without sending init.
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
		}

		#endregion

		public override IntPtr ClassHandle { get { return class_ptr; } }
		/// <summary>
		/// Obtained once by registered name and shared through ClassHandle.
		/// </summary>
		static readonly IntPtr class_ptr = Class.GetHandle ("SafariCookieItem");

		#region Properties

		const string selPageTitle = "PageTitle";
		const string selPageURL = "PageURL";
		const string selSetPageTitle_ = "setPageTitle:";
		const string selSetPageURL_ = "setPageURL:";

		static readonly IntPtr selPageTitleHandle = Selector.GetHandle ("PageTitle");

		static readonly IntPtr selPageURLHandle = Selector.GetHandle ("PageURL");

		static readonly IntPtr selSetPageTitle_Handle = Selector.GetHandle ("setPageTitle:");

		static readonly IntPtr selSetPageURL_Handle = Selector.GetHandle ("setPageURL:");

		// property

		public virtual string PageTitle {
			// These getter selectors begin with an upper-case letter, PageTitle and PageURL, while
			// the setters are setPageTitle: and setPageURL:. The native class must export exactly
			// these names.
			[Export ("PageTitle")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selPageTitleHandle));
				} else {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selPageTitleHandle));
				}
			}
			[Export ("setPageTitle:")]
			set {
				// The native string must stay alive through the send, so it is released only
				// afterwards.
				IntPtr arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetPageTitle_Handle, arg0);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetPageTitle_Handle, arg0);
				}
				NSString.ReleaseNative (arg0);
			}
		}

		// property

		public virtual string PageURL {
			[Export ("PageURL")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selPageURLHandle));
				} else {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selPageURLHandle));
				}
			}
			[Export ("setPageURL:")]
			set {
				IntPtr arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetPageURL_Handle, arg0);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetPageURL_Handle, arg0);
				}
				// Releases the temporary native URL string once setPageURL: has been sent.
				NSString.ReleaseNative (arg0);
			}
		}

		#endregion
	}
}
