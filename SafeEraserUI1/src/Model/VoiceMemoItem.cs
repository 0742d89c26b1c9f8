/*
 * Wraps the native Objective-C class VoiceMemoItem with three properties: a date string, a
 * duration held as a double, and a title string, each forwarded as a message to the native object.
 * The constructors set IsDirectBinding from the runtime type's assembly. Every accessor uses that
 * flag to choose between objc_msgSend on Handle and objc_msgSendSuper on SuperHandle. Selector and
 * class handles live in static fields resolved once per process.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using MonoMac.Foundation;
using MonoMac.ObjCRuntime;
using MonoMac.AppKit;

namespace SafeEraser.Model
{
	[Register("VoiceMemoItem", true)]
	public class VoiceMemoItem : BaseItem
	{
		const string selDuration = "duration";
		const string selSetDuration_ = "setDuration:";
		const string selSetStrDate_ = "setStrDate:";
		const string selSetTitle_ = "setTitle:";
		const string selStrDate = "strDate";
		const string selTitle = "title";

		/// <summary>
		/// ClassHandle returns this handle, tying every instance to the native class VoiceMemoItem,
		/// which is looked up by name.
		/// </summary>
		static readonly IntPtr class_ptr = Class.GetHandle ("VoiceMemoItem");

		public override IntPtr ClassHandle { get { return class_ptr; } }

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Export ("init")]
		public VoiceMemoItem () : base (NSObjectFlag.Empty)
		{
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
			if (IsDirectBinding) {
				InitializeHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.Init), "init");
			} else {
				InitializeHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.Init), "init");
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Export ("initWithCoder:")]
		public VoiceMemoItem (NSCoder coder) : base (NSObjectFlag.Empty)
		{
			// Always throws, so a VoiceMemoItem cannot be created by decoding an NSCoder archive.
			throw new InvalidOperationException ("Type does not conform to NSCoding");
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public VoiceMemoItem (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
		}

		/// <summary>
		/// Adopts an existing native handle without sending init, for when a native VoiceMemoItem
		/// has already been allocated.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public VoiceMemoItem (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
		}

		/// <summary>
		/// Named Date but bound to strDate and setStrDate:, so it holds text rather than a
		/// DateTime, and callers parse or format it themselves.
		/// </summary>
		public virtual string Date {
			[Export ("strDate")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selStrDateHandle));
				}
				return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selStrDateHandle));
			}
			[Export ("setStrDate:")]
			set {
				// The temporary NSString lives only until ReleaseNative after the send; the native
				// object must retain or copy it to keep the date.
				IntPtr nsvalue = NSString.CreateNative (value);
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetStrDate_Handle, nsvalue);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetStrDate_Handle, nsvalue);
				}
				NSString.ReleaseNative (nsvalue);
			}
		}

		/// <summary>
		/// Uses the Double send helpers so the value travels in native double form; a value such as
		/// 12.5 is passed as 12.5 rather than truncated.
		/// </summary>
		public virtual double Duration {
			[Export ("duration")]
			get {
				if (IsDirectBinding) {
					return SafeEraserUI1.Messaging.Double_objc_msgSend (this.Handle, selDurationHandle);
				}
				return SafeEraserUI1.Messaging.Double_objc_msgSendSuper (this.SuperHandle, selDurationHandle);
			}
			[Export ("setDuration:")]
			set {
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_Double (this.Handle, selSetDuration_Handle, value);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_Double (this.SuperHandle, selSetDuration_Handle, value);
				}
			}
		}

		public virtual string Title {
			[Export ("title")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selTitleHandle));
				}
				return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selTitleHandle));
			}
			[Export ("setTitle:")]
			set {
				// As with Date, the native string is released as soon as setTitle: returns.
				IntPtr nsvalue = NSString.CreateNative (value);
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetTitle_Handle, nsvalue);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetTitle_Handle, nsvalue);
				}
				NSString.ReleaseNative (nsvalue);
			}
		}

		#region Selectors
		static readonly IntPtr selDurationHandle = Selector.GetHandle ("duration");
		static readonly IntPtr selSetDuration_Handle = Selector.GetHandle ("setDuration:");
		static readonly IntPtr selSetStrDate_Handle = Selector.GetHandle ("setStrDate:");
		static readonly IntPtr selSetTitle_Handle = Selector.GetHandle ("setTitle:");
		static readonly IntPtr selStrDateHandle = Selector.GetHandle ("strDate");
		static readonly IntPtr selTitleHandle = Selector.GetHandle ("title");
			#endregion
	}
}
