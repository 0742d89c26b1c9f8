/*
 * Gives managed code read and write access to the fields of a native note object: author, content,
 * title, summary, and the creation and modification times, all carried as strings. No value is
 * cached in C#; each accessor sends its selector to the native object, using handles resolved once
 * per type. The constructors record whether the runtime type belongs to the bindings assembly.
 * That flag steers every accessor between a direct send and a send to the superclass
 * implementation. Setters convert the string to a temporary NSString, send it, then release it.
 */
using System;
using System.ComponentModel;

using MonoMac.Foundation;
using MonoMac.ObjCRuntime;

using SafeEraserCocoa;

namespace SafeEraser.Model
{
	[Register("NoteItem", true)]
	public class NoteItem : BaseItem
	{
		/// <summary>
		/// Getter and setter selectors are paired by name, for example author with setAuthor:. A
		/// mismatch within a pair would make reads and writes hit different native properties.
		/// </summary>
		const string selAuthor = @"author";
		static readonly IntPtr selAuthorHandle = Selector.GetHandle ("author");

		const string selContent = @"content";
		static readonly IntPtr selContentHandle = Selector.GetHandle ("content");

		const string selSetAuthor_ = @"setAuthor:";
		static readonly IntPtr selSetAuthor_Handle = Selector.GetHandle ("setAuthor:");

		const string selSetContent_ = @"setContent:";
		static readonly IntPtr selSetContent_Handle = Selector.GetHandle ("setContent:");

		const string selSetStrCreateTime_ = @"setStrCreateTime:";
		static readonly IntPtr selSetStrCreateTime_Handle = Selector.GetHandle ("setStrCreateTime:");

		const string selSetStrModifiedTime_ = @"setStrModifiedTime:";
		static readonly IntPtr selSetStrModifiedTime_Handle = Selector.GetHandle ("setStrModifiedTime:");

		const string selSetSummary_ = @"setSummary:";
		static readonly IntPtr selSetSummary_Handle = Selector.GetHandle ("setSummary:");

		const string selSetTitle_ = @"setTitle:";
		static readonly IntPtr selSetTitle_Handle = Selector.GetHandle ("setTitle:");

		const string selStrCreateTime = @"strCreateTime";
		static readonly IntPtr selStrCreateTimeHandle = Selector.GetHandle ("strCreateTime");

		const string selStrModifiedTime = @"strModifiedTime";
		static readonly IntPtr selStrModifiedTimeHandle = Selector.GetHandle ("strModifiedTime");

		const string selSummary = @"summary";
		static readonly IntPtr selSummaryHandle = Selector.GetHandle ("summary");

		const string selTitle = @"title";
		static readonly IntPtr selTitleHandle = Selector.GetHandle ("title");

		/// <summary>
		/// The native class is resolved by name when the type is initialized. ClassHandle returns
		/// it, so the wrapper is tied to the native NoteItem class.
		/// </summary>
		static readonly IntPtr class_ptr = Class.GetHandle ("NoteItem");

		/// <summary>
		/// In default construction, the base skips native allocation via NSObjectFlag.Empty. The
		/// body then sends init (through super when a subclass from another assembly is being
		/// built) and adopts the returned handle.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Export("init")]
		public NoteItem () : base (NSObjectFlag.Empty)
		{
			// This must be set before the init send below, because the branch that follows reads
			// it.
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
			if (IsDirectBinding) {
				InitializeHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, global::MonoMac.ObjCRuntime.Selector.Init), "init");
 			} else {
				InitializeHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, global::MonoMac.ObjCRuntime.Selector.Init), "init");
 			}
		}

		[EditorBrowsableAttribute (EditorBrowsableState.Advanced)]
		[Export ("initWithCoder:")]
		public NoteItem (NSCoder coder) : base (NSObjectFlag.Empty)
		{
			// Archived notes cannot be rebuilt through this constructor; it throws instead of
			// returning a partly built object.
			throw new InvalidOperationException ("Type does not conform to NSCoding");
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public NoteItem (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
		}

		/// <summary>
		/// Adopts an existing native handle without sending init, so the native object keeps
		/// whatever field values it already has.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public NoteItem (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
		}

		public override IntPtr ClassHandle
		{
			get { return class_ptr; }
		}

		public virtual string Author
		{
			[Export("author")]
			get
			{
				if (IsDirectBinding) {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selAuthorHandle));
				} else {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selAuthorHandle));
				}

			}
			[Export("setAuthor:")]			
			set
			{
				var arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetAuthor_Handle, arg0);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetAuthor_Handle, arg0);
				}
				NSString.ReleaseNative (arg0);
			}
		}

		public virtual string Content
		{
			[Export("content")]
			get
			{
				if (IsDirectBinding) {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selContentHandle));
				} else {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selContentHandle));
				}

			}
			[Export("setContent:")]			
			set
			{
				var arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetContent_Handle, arg0);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetContent_Handle, arg0);
				}
				NSString.ReleaseNative (arg0);
			}
		}
		
		/// <summary>
		/// This property is bound to strCreateTime and setStrCreateTime:, so the C# name differs
		/// from the native one. The time is held as preformatted text, and no parsing or validation
		/// happens here.
		/// </summary>
		public virtual string CreateTime
		{
			[Export("strCreateTime")]
			get
			{
				if (IsDirectBinding) {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selStrCreateTimeHandle));
				} else {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selStrCreateTimeHandle));
				}

			}
			[Export("setStrCreateTime:")]			
			set
			{
				// As with every setter in this type, the NSString lives only across the send and
				// is released after it returns.
				var arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetStrCreateTime_Handle, arg0);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetStrCreateTime_Handle, arg0);
				}
				NSString.ReleaseNative (arg0);
			}
		}
		
		/// <summary>
		/// Like CreateTime, this is bound to the str-prefixed native names and carried as text.
		/// Nothing in this wrapper relates it to the creation time.
		/// </summary>
		public virtual string ModifiedTime
		{
			[Export("strModifiedTime")]
			get
			{
				if (IsDirectBinding) {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selStrModifiedTimeHandle));
				} else {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selStrModifiedTimeHandle));
				}

			}
			[Export("setStrModifiedTime:")]			
			set
			{
				var arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetStrModifiedTime_Handle, arg0);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetStrModifiedTime_Handle, arg0);
				}
				NSString.ReleaseNative (arg0);
			}
		}
		
		/// <summary>
		/// Summary is stored apart from Content, and this wrapper does not derive either one from
		/// the other.
		/// </summary>
		public virtual string Summary
		{
			[Export("summary")]
			get
			{
				if (IsDirectBinding) {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selSummaryHandle));
				} else {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selSummaryHandle));
				}

			}
			[Export("setSummary:")]			
			set
			{
				var arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetSummary_Handle, arg0);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetSummary_Handle, arg0);
				}
				NSString.ReleaseNative (arg0);
			}
		}

		public virtual string Title
		{
			[Export("title")]
			get
			{
				if (IsDirectBinding) {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selTitleHandle));
				} else {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selTitleHandle));
				}

			}
			[Export("setTitle:")]			
			set
			{
				var arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetTitle_Handle, arg0);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetTitle_Handle, arg0);
				}
				NSString.ReleaseNative (arg0);
			}
		}
		
	}
}
