/*
 * Binds a native browsing-history record to managed code with three text properties: a name, a URL
 * and a date. Nothing is stored on the managed side. Getters send the read selector and convert
 * the returned NSString, while setters build a temporary NSString, send it and release it. The
 * constructors decide once per instance whether accessors message the object directly or go to the
 * superclass implementation, depending on whether the runtime type comes from the bindings
 * assembly.
 */
using System;
using System.ComponentModel;

using MonoMac.Foundation;
using MonoMac.ObjCRuntime;

using SafeEraserCocoa;

namespace SafeEraser.Model
{
	[Register("SafariHistoryItem", true)]
	public class SafariHistoryItem : BaseItem
	{
		const string selName = @"name";
		static readonly IntPtr selNameHandle = Selector.GetHandle ("name");

		const string selSetName_ = @"setName:";
		static readonly IntPtr selSetName_Handle = Selector.GetHandle ("setName:");

		const string selSetStrDate_ = @"setStrDate:";
		static readonly IntPtr selSetStrDate_Handle = Selector.GetHandle ("setStrDate:");

		const string selSetUrl_ = @"setUrl:";
		static readonly IntPtr selSetUrl_Handle = Selector.GetHandle ("setUrl:");

		const string selStrDate = @"strDate";
		static readonly IntPtr selStrDateHandle = Selector.GetHandle ("strDate");

		const string selUrl = @"url";
		static readonly IntPtr selUrlHandle = Selector.GetHandle ("url");

		/// <summary>
		/// Looked up once by its registered name; ClassHandle hands it to the runtime for this
		/// wrapper type.
		/// </summary>
		static readonly IntPtr class_ptr = Class.GetHandle ("SafariHistoryItem");

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Export("init")]
		public SafariHistoryItem () : base (NSObjectFlag.Empty)
		{
			// This compares the concrete type's assembly, not this class's, so a subclass declared
			// elsewhere switches every accessor to super sends.
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
			if (IsDirectBinding) {
				InitializeHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, global::MonoMac.ObjCRuntime.Selector.Init), "init");
 			} else {
				InitializeHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, global::MonoMac.ObjCRuntime.Selector.Init), "init");
 			}
		}

		[EditorBrowsableAttribute (EditorBrowsableState.Advanced)]
		[Export ("initWithCoder:")]
		public SafariHistoryItem (NSCoder coder) : base (NSObjectFlag.Empty)
		{
			throw new InvalidOperationException ("Type does not conform to NSCoding");
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public SafariHistoryItem (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public SafariHistoryItem (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
		}

		public override IntPtr ClassHandle
		{
			get { return class_ptr; }
		}
		
		/// <summary>
		/// The native name is strDate; the date is exchanged as text and never parsed here.
		/// </summary>
		public virtual string Date
		{
			[Export("strDate")]
			get
			{
				if (IsDirectBinding) {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selStrDateHandle));
				} else {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selStrDateHandle));
				}

			}
			[Export("setStrDate:")]			
			set
			{
				// Each set allocates its own temporary native string and frees it once the send
				// returns.
				var arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetStrDate_Handle, arg0);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetStrDate_Handle, arg0);
				}
				NSString.ReleaseNative (arg0);
			}
		}
		
		public virtual string Name
		{
			[Export("name")]
			get
			{
				if (IsDirectBinding) {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selNameHandle));
				} else {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selNameHandle));
				}

			}
			[Export("setName:")]			
			set
			{
				var arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetName_Handle, arg0);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetName_Handle, arg0);
				}
				NSString.ReleaseNative (arg0);
			}
		}

		/// <summary>
		/// The C# name URL maps to the lowercase url selector pair. The value is a plain string,
		/// not an NSUrl, so this wrapper does no URL validation on either read or write.
		/// </summary>
		public virtual string URL
		{
			[Export("url")]
			get
			{
				if (IsDirectBinding) {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selUrlHandle));
				} else {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selUrlHandle));
				}

			}
			[Export("setUrl:")]			
			set
			{
				var arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetUrl_Handle, arg0);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetUrl_Handle, arg0);
				}
				NSString.ReleaseNative (arg0);
			}
		}
	}
}
