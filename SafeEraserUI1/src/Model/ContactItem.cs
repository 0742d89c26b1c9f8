/*
 * Binds a native Objective-C class named ContactItem, a subtype of BaseItem, so managed code can
 * read and write contact data held by the native object: Company, Email, FirstName, LastName,
 * MiddleName, Phone and ShowName as strings, plus EmailCount and PhoneCount as ints, alongside the
 * inherited BackupPath, isHidden and isSelected. Each accessor sends one selector through
 * Messaging and stores nothing in managed fields. Selector handles are resolved once in static
 * fields. The constructors set IsDirectBinding, which every accessor reads to pick a direct send
 * or a send to the superclass.
 */
using System;
using System.ComponentModel;
using MonoMac;
using MonoMac.Foundation;
using MonoMac.AppKit;
using MonoMac.ObjCRuntime;
using System.Reflection;
using System.Runtime.CompilerServices;
using SafeEraserUI1;
using System.ComponentModel;
using System.Security.Cryptography;

namespace SafeEraser.Model
{
	/// <summary>
	/// As with BaseItem, the true argument binds an existing native class of this name rather than
	/// exporting a new one.
	/// </summary>
	[global::MonoMac.Foundation.Register("ContactItem", true)]
	public class ContactItem : BaseItem
	{
		const string selCompany = "company";
		const string selEmail = "email";
		const string selEmailCount = "emailCount";
		const string selFirstName = "firstName";
		const string selLastName = "lastName";
		const string selMiddleName = "middleName";
		const string selPhone = "phone";
		const string selPhoneCount = "phoneCount";
		const string selSetCompany_ = "setCompany:";
		const string selSetEmail_ = "setEmail:";
		const string selSetEmailCount_ = "setEmailCount:";
		const string selSetFirstName_ = "setFirstName:";
		const string selSetLastName_ = "setLastName:";
		const string selSetMiddleName_ = "setMiddleName:";
		const string selSetPhone_ = "setPhone:";
		const string selSetPhoneCount_ = "setPhoneCount:";
		const string selSetShowName_ = "setShowName:";
		const string selShowName = "showName";

		/// <summary>
		/// ContactItem keeps its own set of handles because BaseItem's handle fields are private
		/// and cover only its own selectors.
		/// </summary>
		static readonly IntPtr selCompanyHandle = Selector.GetHandle ("company");
		static readonly IntPtr selEmailHandle = Selector.GetHandle ("email");
		static readonly IntPtr selEmailCountHandle = Selector.GetHandle ("emailCount");
		static readonly IntPtr selFirstNameHandle = Selector.GetHandle ("firstName");
		static readonly IntPtr selLastNameHandle = Selector.GetHandle ("lastName");
		static readonly IntPtr selMiddleNameHandle = Selector.GetHandle ("middleName");
		static readonly IntPtr selPhoneHandle = Selector.GetHandle ("phone");
		static readonly IntPtr selPhoneCountHandle = Selector.GetHandle ("phoneCount");
		static readonly IntPtr selSetCompany_Handle = Selector.GetHandle ("setCompany:");
		static readonly IntPtr selSetEmail_Handle = Selector.GetHandle ("setEmail:");
		static readonly IntPtr selSetEmailCount_Handle = Selector.GetHandle ("setEmailCount:");
		static readonly IntPtr selSetFirstName_Handle = Selector.GetHandle ("setFirstName:");
		static readonly IntPtr selSetLastName_Handle = Selector.GetHandle ("setLastName:");
		static readonly IntPtr selSetMiddleName_Handle = Selector.GetHandle ("setMiddleName:");
		static readonly IntPtr selSetPhone_Handle = Selector.GetHandle ("setPhone:");
		static readonly IntPtr selSetPhoneCount_Handle = Selector.GetHandle ("setPhoneCount:");
		static readonly IntPtr selSetShowName_Handle = Selector.GetHandle ("setShowName:");
		static readonly IntPtr selShowNameHandle = Selector.GetHandle ("showName");
		/// <summary>
		/// Hides BaseItem's private class_ptr; ClassHandle below returns this one, so instances are
		/// identified as ContactItem, not BaseItem.
		/// </summary>
		static readonly IntPtr class_ptr = Class.GetHandle ("ContactItem");

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public ContactItem () : base (NSObjectFlag.Empty)
		{
			// Recomputed for the runtime type: a subclass of ContactItem declared in another
			// assembly gets false here.
			IsDirectBinding = this.GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
			if (IsDirectBinding) {
				// init is sent only here, because the base constructor chained with
				// NSObjectFlag.Empty sends nothing, so the native object is not initialized twice.
				InitializeHandle (Messaging.IntPtr_objc_msgSend (this.Handle, Selector.Init), "init");
			} else {
				InitializeHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.Init), "init");
			}
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("initWithCoder:")]
		public ContactItem (NSCoder coder) : base (NSObjectFlag.Empty)
		{
			// Decoding from an archive always throws, just as in BaseItem.
			throw new InvalidOperationException("Type does not conform to NSCoding");
		}

		/// <summary>
		/// Lets a subclass chain without sending init, so it can run its own initializer instead.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public ContactItem (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = this.GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
		}

		/// <summary>
		/// Used to wrap a native ContactItem pointer that already exists; IsDirectBinding is still
		/// set, since every accessor depends on it.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public ContactItem (IntPtr handle) : base (handle)
		{
			IsDirectBinding = this.GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
		}

		/// <summary>
		/// Returning the ContactItem class here is what points the runtime at this native class
		/// instead of BaseItem.
		/// </summary>
		public override IntPtr ClassHandle { get { return class_ptr; } }

		public virtual string Company {
			[Export ("company")]
			get {
				if (IsDirectBinding) {
					// FromHandle turns the returned native string into a managed string; a nil
					// reply comes back as null.
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selCompanyHandle));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selCompanyHandle));
				}
			}

			[Export ("setCompany:")]
			set {
				// A temporary native NSString is built from the value, sent, then released at the
				// end of the setter in either branch.
				IntPtr valuePointer = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetCompany_Handle, valuePointer);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetCompany_Handle, valuePointer);
				}
				NSString.ReleaseNative (valuePointer);
			}
		}

		public virtual string Email {
			[Export ("email")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selEmailHandle));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selEmailHandle));
				}
			}

			[Export ("setEmail:")]
			set {
				IntPtr valuePointer = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetEmail_Handle, valuePointer);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetEmail_Handle, valuePointer);
				}
				NSString.ReleaseNative (valuePointer);
			}
		}

		public virtual int EmailCount {
			[Export ("emailCount")]
			get {
				if (IsDirectBinding) {
					// The int-returning send variant is used, so the count arrives as a 32-bit
					// value with no range check in this wrapper.
					return Messaging.int_objc_msgSend (this.Handle, selEmailCountHandle);
				} else {
					return Messaging.int_objc_msgSendSuper (this.SuperHandle, selEmailCountHandle);
				}
			}

			[Export ("setEmailCount:")]
			set {
				if (IsDirectBinding) {
					// The value is passed on unchecked; zero or negative counts reach the native
					// object exactly as given.
					Messaging.void_objc_msgSend_int (this.Handle, selSetEmailCount_Handle, value);
				} else {
					Messaging.void_objc_msgSendSuper_int (this.SuperHandle, selSetEmailCount_Handle, value);
				}
			}
		}

		public virtual string FirstName {
			[Export ("firstName")]
			get {
				if (IsDirectBinding) {
					// Same pattern as Company: one send per read and no managed caching, so each
					// read reflects the current native value.
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selFirstNameHandle));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selFirstNameHandle));
				}
			}

			[Export ("setFirstName:")]
			set {
				// The native string is released after the send; this setter keeps no reference to
				// it.
				IntPtr valuePointer = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetFirstName_Handle, valuePointer);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetFirstName_Handle, valuePointer);
				}
				NSString.ReleaseNative (valuePointer);
			}
		}

		public virtual string LastName {
			[Export ("lastName")]
			get {
				if (IsDirectBinding) {
					// Read through the superclass path when IsDirectBinding is false, so an
					// overriding subclass still reaches the native storage.
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selLastNameHandle));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selLastNameHandle));
				}
			}

			[Export ("setLastName:")]
			set {
				IntPtr valuePointer = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetLastName_Handle, valuePointer);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetLastName_Handle, valuePointer);
				}
				NSString.ReleaseNative (valuePointer);
			}
		}

		public virtual string MiddleName {
			[Export ("middleName")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selMiddleNameHandle));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selMiddleNameHandle));
				}
			}

			[Export ("setMiddleName:")]
			set {
				// Built, sent and released in sequence; the release must stay after the send, or
				// the pointer would be freed before the native side receives it.
				IntPtr valuePointer = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetMiddleName_Handle, valuePointer);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetMiddleName_Handle, valuePointer);
				}
				NSString.ReleaseNative (valuePointer);
			}
		}

		public virtual string Phone {
			[Export ("phone")]
			get {
				if (IsDirectBinding) {
					// A nil phone on the native side comes back as null, not as an empty string.
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selPhoneHandle));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selPhoneHandle));
				}
			}

			[Export ("setPhone:")]
			set {
				IntPtr valuePointer = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetPhone_Handle, valuePointer);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetPhone_Handle, valuePointer);
				}
				NSString.ReleaseNative (valuePointer);
			}
		}

		public virtual int PhoneCount {
			[Export ("phoneCount")]
			get {
				if (IsDirectBinding) {
					// Like EmailCount, this is read separately from the Phone string; nothing in
					// this class keeps the two consistent.
					return Messaging.int_objc_msgSend (this.Handle, selPhoneCountHandle);
				} else {
					return Messaging.int_objc_msgSendSuper (this.SuperHandle, selPhoneCountHandle);
				}
			}

			[Export ("setPhoneCount:")]
			set {
				if (IsDirectBinding) {
					// Sent through the int-argument variant, which matches the 32-bit int
					// signature of the property.
					Messaging.void_objc_msgSend_int (this.Handle, selSetPhoneCount_Handle, value);
				} else {
					Messaging.void_objc_msgSendSuper_int (this.SuperHandle, selSetPhoneCount_Handle, value);
				}
			}
		}

		/// <summary>
		/// ShowName is a stored string with its own setter; nothing in this class derives it from
		/// FirstName, MiddleName or LastName.
		/// </summary>
		public virtual string ShowName {
			[Export ("showName")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selShowNameHandle));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selShowNameHandle));
				}
			}

			[Export ("setShowName:")]
			set {
				IntPtr valuePointer = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetShowName_Handle, valuePointer);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetShowName_Handle, valuePointer);
				}
				// Released after the send in both branches, so repeated assignments do not pile up
				// native strings held by this wrapper.
				NSString.ReleaseNative (valuePointer);
			}
		}
	}
}
