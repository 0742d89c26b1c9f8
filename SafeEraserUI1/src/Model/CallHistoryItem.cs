/*
 * Wraps a native Objective-C class of call-log records so managed code can read and write its
 * fields. No field is stored in C#: each property getter and setter forwards to the matching
 * Objective-C selector. Selector and class handles are resolved once when the type is initialized
 * and reused on each call. Each constructor sets IsDirectBinding, which later picks between a
 * plain message send to this object and a send to its superclass implementation. String values
 * cross the boundary as temporary native NSStrings, created before the send and released right
 * after it.
 */
using System;
using System.ComponentModel;

using MonoMac.Foundation;
using MonoMac.ObjCRuntime;

using SafeEraserCocoa;

namespace SafeEraser.Model
{
	[Register("CallHistoryItem", true)]
	public class CallHistoryItem : BaseItem
	{
		/// <summary>
		/// Each selector handle below is looked up once at type initialization, so an accessor does
		/// no string lookup per call. The handle strings must match the native method names
		/// exactly, or the send targets a different method.
		/// </summary>
		const string selCallHistoryType = @"callHistoryType";
		static readonly IntPtr selCallHistoryTypeHandle = Selector.GetHandle ("callHistoryType");

		const string selCompany = @"company";
		static readonly IntPtr selCompanyHandle = Selector.GetHandle ("company");

		const string selDuration = @"duration";
		static readonly IntPtr selDurationHandle = Selector.GetHandle ("duration");

		const string selName = @"name";
		static readonly IntPtr selNameHandle = Selector.GetHandle ("name");

		const string selPhone = @"phone";
		static readonly IntPtr selPhoneHandle = Selector.GetHandle ("phone");

		const string selSetCallHistoryType_ = @"setCallHistoryType:";
		static readonly IntPtr selSetCallHistoryType_Handle = Selector.GetHandle ("setCallHistoryType:");

		const string selSetCompany_ = @"setCompany:";
		static readonly IntPtr selSetCompany_Handle = Selector.GetHandle ("setCompany:");

		const string selSetDuration_ = @"setDuration:";
		static readonly IntPtr selSetDuration_Handle = Selector.GetHandle ("setDuration:");

		const string selSetName_ = @"setName:";
		static readonly IntPtr selSetName_Handle = Selector.GetHandle ("setName:");

		const string selSetPhone_ = @"setPhone:";
		static readonly IntPtr selSetPhone_Handle = Selector.GetHandle ("setPhone:");

		const string selSetStrDate_ = @"setStrDate:";
		static readonly IntPtr selSetStrDate_Handle = Selector.GetHandle ("setStrDate:");

		const string selStrDate = @"strDate";
		static readonly IntPtr selStrDateHandle = Selector.GetHandle ("strDate");

		/// <summary>
		/// The native class is looked up by its registered name and returned through ClassHandle.
		/// The true flag on Register marks this type as a wrapper over an existing native class.
		/// </summary>
		static readonly IntPtr class_ptr = Class.GetHandle ("CallHistoryItem");

		/// <summary>
		/// The base is called with NSObjectFlag.Empty, so no native object exists yet. This
		/// constructor then sends init itself and adopts the resulting handle through
		/// InitializeHandle.
		/// </summary>
		[EditorBrowsableAttribute (EditorBrowsableState.Advanced)]
		[Export("init")]
		public CallHistoryItem () : base (NSObjectFlag.Empty)
		{
			// This is true only when the runtime type is declared in the same assembly as the
			// bindings. A managed subclass from another assembly gets false, and every accessor
			// then uses the super send, so the native implementation runs instead of the
			// subclass's own exported overrides.
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
			if (IsDirectBinding) {
				InitializeHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, global::MonoMac.ObjCRuntime.Selector.Init), "init");
 			} else {
				InitializeHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, global::MonoMac.ObjCRuntime.Selector.Init), "init");
 			}
		}

		[EditorBrowsableAttribute (EditorBrowsableState.Advanced)]
		[Export ("initWithCoder:")]
		public CallHistoryItem (NSCoder coder) : base (NSObjectFlag.Empty)
		{
			// Decoding from an archive is not supported, so any such attempt fails at once.
			throw new InvalidOperationException ("Type does not conform to NSCoding");
		}

		/// <summary>
		/// For subclasses that create and initialize the native object themselves; only the binding
		/// mode is set here.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public CallHistoryItem (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
		}

		/// <summary>
		/// Wraps a native object that already exists, such as one handed back from Objective-C; no
		/// init message is sent.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public CallHistoryItem (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
		}

		public override IntPtr ClassHandle
		{
			get { return class_ptr; }
		}

		/// <summary>
		/// The value is stored natively as an int. The getter casts the raw int back to the enum
		/// and the setter casts the enum down to int, so a member with value 2 travels as 2. An int
		/// with no matching member still comes back as an unnamed enum value.
		/// </summary>
		public virtual SafeEraserCocoa.SECallHistoryType CallHistoryType
		{
			[Export("callHistoryType")]
			get
			{
				if (IsDirectBinding) {
					return (SafeEraserCocoa.SECallHistoryType)SafeEraserUI1.Messaging.int_objc_msgSend (this.Handle, selCallHistoryTypeHandle);
				} else {
					return (SafeEraserCocoa.SECallHistoryType)SafeEraserUI1.Messaging.int_objc_msgSendSuper (this.SuperHandle, selCallHistoryTypeHandle);
				}

			}
			[Export("setCallHistoryType:")]			
			set
			{
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_int (this.Handle, selSetCallHistoryType_Handle, (int)value);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_int (this.SuperHandle, selSetCallHistoryType_Handle, (int)value);
				}

			}
		}

		public virtual string Company
		{
			[Export("company")]
			get
			{
				if (IsDirectBinding) {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selCompanyHandle));
				} else {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selCompanyHandle));
				}

			}
			[Export("setCompany:")]			
			set
			{
				// The native string exists only for the duration of the send and is released right
				// after it, so a native setter that keeps the value must retain or copy it.
				var arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetCompany_Handle, arg0);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetCompany_Handle, arg0);
				}
				NSString.ReleaseNative (arg0);
			}
		}

		/// <summary>
		/// This property is exposed to Objective-C as strDate, not date, and key-value bindings and
		/// native callers must use that name. The value is text, not a parsed date.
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
				var arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetStrDate_Handle, arg0);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetStrDate_Handle, arg0);
				}
				NSString.ReleaseNative (arg0);
			}
		}
		
		/// <summary>
		/// A plain int is passed through unchanged in both directions, with no conversion or range
		/// check applied here.
		/// </summary>
		public virtual int Duration
		{
			[Export("duration")]
			get
			{
				if (IsDirectBinding) {
					return SafeEraserUI1.Messaging.int_objc_msgSend (this.Handle, selDurationHandle);
				} else {
					return SafeEraserUI1.Messaging.int_objc_msgSendSuper (this.SuperHandle, selDurationHandle);
				}

			}
			[Export("setDuration:")]			
			set
			{
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_int (this.Handle, selSetDuration_Handle, value);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_int (this.SuperHandle, selSetDuration_Handle, value);
				}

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
		
		public virtual string Phone
		{
			[Export("phone")]
			get
			{
				if (IsDirectBinding) {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selPhoneHandle));
				} else {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selPhoneHandle));
				}

			}
			[Export("setPhone:")]			
			set
			{
				var arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetPhone_Handle, arg0);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetPhone_Handle, arg0);
				}
				NSString.ReleaseNative (arg0);
			}
		}
		
	}
}
