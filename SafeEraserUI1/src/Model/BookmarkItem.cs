/*
 * Wraps a native Objective-C class registered as BookmarkItem so managed code can read and write
 * its folder name, name and URL as strings. Every accessor sends its selector through the
 * SafeEraserUI1.Messaging helpers. IsDirectBinding decides whether each send goes to Handle or to
 * SuperHandle, and every constructor sets it before any message is sent. Strings go out as
 * temporary native NSStrings that each setter releases after its send, and they come back through
 * NSString.FromHandle. No value is cached on the managed side, so each read asks the native
 * object.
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
	[Register ("BookmarkItem", true)]
	public class BookmarkItem : BaseItem
	{
		#region Constructors

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public BookmarkItem () : base(NSObjectFlag.Empty)
		{
			// True when the runtime type is defined in the same assembly as Messaging. For a
			// subclass from another assembly it is false, so messages go to the superclass
			// implementation through SuperHandle and do not loop back into that subclass's own
			// exported overrides.
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
			if (IsDirectBinding) {
				// The base constructor was given NSObjectFlag.Empty, so init is sent here.
				// InitializeHandle takes the handle that init returns, with "init" named as the
				// selector for its messages.
				InitializeHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.Init), "init");
			} else {
				InitializeHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.Init), "init");
			}
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("initWithCoder:")]
		public BookmarkItem (NSCoder coder) : base(NSObjectFlag.Empty)
		{
			// Decoding from an archive is refused: every initWithCoder: call ends in this
			// exception, and no native object is set up.
			throw new InvalidOperationException ("Type does not conform to NSCoding");
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public BookmarkItem (NSObjectFlag t) : base(t)
		{
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public BookmarkItem (IntPtr handle) : base(handle)
		{
			// Wraps a native object that already exists, so no init is sent and only the binding
			// mode is recorded.
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
		}

		#endregion

		public override IntPtr ClassHandle { get { return class_ptr; } }
		/// <summary>
		/// Looked up once by the registered name and shared by all instances through the
		/// ClassHandle override.
		/// </summary>
		static readonly IntPtr class_ptr = Class.GetHandle ("BookmarkItem");

		#region Properties

		const string selFolderName = "folderName";
		const string selName = "name";
		const string selSetFolderName_ = "setFolderName:";
		const string selSetName_ = "setName:";
		const string selSetURL_ = "setURL:";
		const string selURL = "URL";

		/// <summary>
		/// Selector handles are resolved once when the type is initialised, then reused by every
		/// getter and setter below.
		/// </summary>
		static readonly IntPtr selFolderNameHandle = Selector.GetHandle ("folderName");

		static readonly IntPtr selNameHandle = Selector.GetHandle ("name");

		static readonly IntPtr selSetFolderName_Handle = Selector.GetHandle ("setFolderName:");

		static readonly IntPtr selSetName_Handle = Selector.GetHandle ("setName:");

		static readonly IntPtr selSetURL_Handle = Selector.GetHandle ("setURL:");

		static readonly IntPtr selURLHandle = Selector.GetHandle ("URL");

		// property

		public virtual string FolderName {
			[Export ("folderName")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selFolderNameHandle));
				} else {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selFolderNameHandle));
				}
			}
			[Export ("setFolderName:")]
			set {
				// CreateNative builds a native copy of the string for the send. It is released
				// only after the call, because releasing it earlier would hand the receiver a
				// freed object.
				IntPtr arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetFolderName_Handle, arg0);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetFolderName_Handle, arg0);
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

		public virtual string URL {
			[Export ("URL")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selURLHandle));
				} else {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selURLHandle));
				}
			}
			[Export ("setURL:")]
			set {
				IntPtr arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetURL_Handle, arg0);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetURL_Handle, arg0);
				}
				NSString.ReleaseNative (arg0);
			}
		}

		#endregion
	}
}
