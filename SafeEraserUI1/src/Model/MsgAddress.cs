/*
 * Exposes a native Objective-C class registered as MsgAddress to managed code, with two string
 * properties, name and phone, that are read and written by sending Objective-C messages to the
 * wrapped native object. Each constructor records whether the runtime type lives in the same
 * assembly as Messaging.this_assembly. Every accessor then uses that flag to choose a direct send
 * to Handle or a super send to SuperHandle. The class and selector handles are looked up once into
 * static fields and shared by all instances.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using MonoMac.Foundation;
using MonoMac.ObjCRuntime;
using MonoMac.AppKit;

namespace SafeEraser.Model
{
	[Register("MsgAddress", true)]
	public class MsgAddress : BaseItem
	{
		const string selName = "name";
		const string selPhone = "phone";
		const string selSetName_ = "setName:";
		const string selSetPhone_ = "setPhone:";

		/// <summary>
		/// Native class handle resolved by name once per process; ClassHandle returns it so the
		/// base type works against the native class MsgAddress.
		/// </summary>
		static readonly IntPtr class_ptr = Class.GetHandle ("MsgAddress");

		public override IntPtr ClassHandle { get { return class_ptr; } }

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Export ("init")]
		public MsgAddress () : base (NSObjectFlag.Empty)
		{
			// True for MsgAddress itself or for a subclass in this same assembly. For a subclass
			// from another assembly it is false, and calls go through objc_msgSendSuper, which
			// reaches this class's native implementation rather than a managed override exported
			// under the same selector.
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
			if (IsDirectBinding) {
				InitializeHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.Init), "init");
			} else {
				InitializeHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.Init), "init");
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Export ("initWithCoder:")]
		public MsgAddress (NSCoder coder) : base (NSObjectFlag.Empty)
		{
			// Decoding from an archive is refused: any attempt to create this object from an
			// NSCoder throws.
			throw new InvalidOperationException ("Type does not conform to NSCoding");
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public MsgAddress (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public MsgAddress (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
		}

		public virtual string Name {
			[Export ("name")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selNameHandle));
				}
				return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selNameHandle));
			}
			[Export ("setName:")]
			set {
				// The native NSString exists only for the send and is released right after it, so
				// the receiving object must copy or retain it to keep the name.
				IntPtr nsvalue = NSString.CreateNative (value);
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetName_Handle, nsvalue);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetName_Handle, nsvalue);
				}
				NSString.ReleaseNative (nsvalue);
			}
		}

		public virtual string Phone {
			[Export ("phone")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selPhoneHandle));
				}
				return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selPhoneHandle));
			}
			[Export ("setPhone:")]
			set {
				IntPtr nsvalue = NSString.CreateNative (value);
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetPhone_Handle, nsvalue);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetPhone_Handle, nsvalue);
				}
				NSString.ReleaseNative (nsvalue);
			}
		}

		#region Selectors
		static readonly IntPtr selNameHandle = Selector.GetHandle ("name");
		static readonly IntPtr selPhoneHandle = Selector.GetHandle ("phone");
		static readonly IntPtr selSetName_Handle = Selector.GetHandle ("setName:");
		static readonly IntPtr selSetPhone_Handle = Selector.GetHandle ("setPhone:");
			#endregion
	}
}
