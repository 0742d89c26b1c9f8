/*
 * Wraps a native Objective-C class registered as CalendarItem, exposing its calendar-entry data as
 * C# properties: create, start and end time strings, title, note, list, location and a reminder
 * flag. No values are held in managed fields. Every accessor sends a selector cached at type load
 * to the native object through the Messaging helpers, and strings are converted to and from
 * NSString handles on each call. The constructors set IsDirectBinding once per instance, and every
 * accessor then uses it to choose between objc_msgSend on Handle and objc_msgSendSuper on
 * SuperHandle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using MonoMac.Foundation;
using MonoMac.ObjCRuntime;
using MonoMac.AppKit;

using SafeEraserUI1;
using Messaging = SafeEraserUI1.Messaging;

namespace SafeEraser.Model
{
	/// <summary>
	/// The true argument marks this type as a wrapper for an existing native class named
	/// CalendarItem, not a new class for the runtime to create.
	/// </summary>
	[Register ("CalendarItem", true)]
	public class CalendarItem : BaseItem {
		/// <summary>
		/// Each selector is resolved once and reused by every call; the strings must match the
		/// native method names exactly, so renaming the C# property does not change which native
		/// method is called.
		/// </summary>
		static readonly IntPtr selIsReminder = Selector.GetHandle ("isReminder");
		static readonly IntPtr selList = Selector.GetHandle ("list");
		static readonly IntPtr selLocaton = Selector.GetHandle ("locaton");
		static readonly IntPtr selNote = Selector.GetHandle ("note");
		static readonly IntPtr selSetIsReminder_ = Selector.GetHandle ("setIsReminder:");
		static readonly IntPtr selSetList_ = Selector.GetHandle ("setList:");
		static readonly IntPtr selSetLocaton_ = Selector.GetHandle ("setLocaton:");
		static readonly IntPtr selSetNote_ = Selector.GetHandle ("setNote:");
		static readonly IntPtr selSetStrCreateTime_ = Selector.GetHandle ("setStrCreateTime:");
		static readonly IntPtr selSetStrEndTime_ = Selector.GetHandle ("setStrEndTime:");
		static readonly IntPtr selSetStrStartTime_ = Selector.GetHandle ("setStrStartTime:");
		static readonly IntPtr selSetTitle_ = Selector.GetHandle ("setTitle:");
		static readonly IntPtr selStrCreateTime = Selector.GetHandle ("strCreateTime");
		static readonly IntPtr selStrEndTime = Selector.GetHandle ("strEndTime");
		static readonly IntPtr selStrStartTime = Selector.GetHandle ("strStartTime");
		static readonly IntPtr selTitle = Selector.GetHandle ("title");
		/// <summary>
		/// Handle of the native class, returned by ClassHandle so the runtime can match instances
		/// to this wrapper.
		/// </summary>
		static readonly IntPtr class_ptr = Class.GetHandle ("CalendarItem");
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Export ("init")]
		public CalendarItem () : base (NSObjectFlag.Empty)
		{
			// The test is true only when the runtime type is in the same assembly as
			// Messaging.this_assembly, so a managed subclass from another assembly gets false.
			// Such subclasses send to SuperHandle, which reaches the native superclass
			// implementation, so an exported override that calls base does not dispatch back into
			// itself.
			this.IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
			if (this.IsDirectBinding) {
				// The base constructor was given NSObjectFlag.Empty, which skips native
				// initialisation, so init is sent here exactly once and its result becomes this
				// object's handle.
				InitializeHandle (Messaging.IntPtr_objc_msgSend (this.Handle, Selector.Init), "init");
			} else {
				InitializeHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.Init), "init");
			}
		}

		[Export ("initWithCoder:")]
		[EditorBrowsableAttribute (EditorBrowsableState.Advanced)]
		public CalendarItem (NSCoder coder) : base (NSObjectFlag.Empty)
		{
			// Decoding from an archive is not supported: this constructor always throws.
			throw new InvalidOperationException ("Type does not conform to NSCoding");
		}
		[EditorBrowsableAttribute (EditorBrowsableState.Advanced)]
		public CalendarItem (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}
		[EditorBrowsableAttribute (EditorBrowsableState.Advanced)]
		public CalendarItem (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}
		public override System.IntPtr ClassHandle { get { return class_ptr; } }
		public virtual string CreateTime { 
			[Export ("strCreateTime")]
			get {
				if (IsDirectBinding) {
					// The native getter returns an NSString handle, which is converted into a
					// managed string here.
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selStrCreateTime));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selStrCreateTime));
				}
			}
			[Export ("setStrCreateTime:")]
			set {
				// A temporary native NSString is created for the send and released right
				// afterwards, so the native setter must retain or copy it to keep the value.
				var nsvalue_value = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetStrCreateTime_, nsvalue_value);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetStrCreateTime_, nsvalue_value);
				}
				NSString.ReleaseNative (nsvalue_value);
			}
		}
		public virtual string EndTime { 
			[Export ("strEndTime")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selStrEndTime));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selStrEndTime));
				}
			}
			[Export ("setStrEndTime:")]
			set {
				var nsvalue_value = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetStrEndTime_, nsvalue_value);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetStrEndTime_, nsvalue_value);
				}
				NSString.ReleaseNative (nsvalue_value);
			}
		}
		/// <summary>
		/// The bool is passed and returned directly, so unlike the string properties it needs no
		/// native allocation or release.
		/// </summary>
		public virtual bool IsReminder { 
			[Export ("isReminder")]
			get {
				if (IsDirectBinding) {
					return Messaging.bool_objc_msgSend (this.Handle, selIsReminder);
				} else {
					return Messaging.bool_objc_msgSendSuper (this.SuperHandle, selIsReminder);
				}
			}
			[Export ("setIsReminder:")]
			set {
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_bool (this.Handle, selSetIsReminder_, value);
				} else {
					Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetIsReminder_, value);
				}
			}
		}
		public virtual string List { 
			[Export ("list")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selList));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selList));
				}
			}
			[Export ("setList:")]
			set {
				var nsvalue_value = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetList_, nsvalue_value);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetList_, nsvalue_value);
				}
				NSString.ReleaseNative (nsvalue_value);
			}
		}
		/// <summary>
		/// The getter and setter use the locaton and setLocaton: selectors cached above.
		/// </summary>
		public virtual string Locaton { 
			[Export ("locaton")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selLocaton));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selLocaton));
				}
			}
			[Export ("setLocaton:")]
			set {
				var nsvalue_value = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetLocaton_, nsvalue_value);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetLocaton_, nsvalue_value);
				}
				NSString.ReleaseNative (nsvalue_value);
			}
		}
		/// <summary>
		/// Same pattern as CreateTime: the getter converts the returned handle, and the setter
		/// passes a temporary NSString and releases it after the send.
		/// </summary>
		public virtual string Note { 
			[Export ("note")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selNote));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selNote));
				}
			}
			[Export ("setNote:")]
			set {
				var nsvalue_value = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetNote_, nsvalue_value);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetNote_, nsvalue_value);
				}
				NSString.ReleaseNative (nsvalue_value);
			}
		}
		/// <summary>
		/// Exposed under the name StartTime but bound to strStartTime and setStrStartTime: on the
		/// native side, matching CreateTime and EndTime.
		/// </summary>
		public virtual string StartTime { 
			[Export ("strStartTime")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selStrStartTime));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selStrStartTime));
				}
			}
			[Export ("setStrStartTime:")]
			set {
				var nsvalue_value = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetStrStartTime_, nsvalue_value);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetStrStartTime_, nsvalue_value);
				}
				NSString.ReleaseNative (nsvalue_value);
			}
		}
		public virtual string Title { 
			[Export ("title")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selTitle));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selTitle));
				}
			}
			[Export ("setTitle:")]
			set {
				// The release below runs after the send in both branches, so the temporary lives
				// only for the duration of that one call.
				var nsvalue_value = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetTitle_, nsvalue_value);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetTitle_, nsvalue_value);
				}
				NSString.ReleaseNative (nsvalue_value);
			}
		}
	}
}
