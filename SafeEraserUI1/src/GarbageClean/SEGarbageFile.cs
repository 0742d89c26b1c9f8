/*
 * Wraps the native SEGarbageFile class, a record of one file found as garbage: its category, name,
 * path and size. Each property getter and setter sends the matching Objective-C accessor message
 * using a selector handle cached in a static field. The constructors set IsDirectBinding, which
 * decides between objc_msgSend and objc_msgSendSuper. Each string set creates a native string that
 * is released right after the call, and the category travels as a plain int.
 * SEApplicationGarbage's add methods take these objects and pass them on by handle.
 */
using MonoMac.Foundation;
using MonoMac.ObjCRuntime;
using System;
using System.ComponentModel;
using SafeEraserUI1;


namespace SafeEraser.GarbageClean {
	// @interface SEGarbageFile : NSObject
	[Register("SEGarbageFile", true)]
	public class SEGarbageFile : NSObject {
		/// <summary>
		/// All instances share these handles, which are resolved once per type; each must match the
		/// native accessor name exactly.
		/// </summary>
		static readonly IntPtr selCategoryHandle = Selector.GetHandle ("category");

		static readonly IntPtr selFileNameHandle = Selector.GetHandle ("fileName");

		static readonly IntPtr selFilePathHandle = Selector.GetHandle ("filePath");

		static readonly IntPtr selFileSizeHandle = Selector.GetHandle ("fileSize");

		static readonly IntPtr selSetCategory_Handle = Selector.GetHandle ("setCategory:");

		static readonly IntPtr selSetFileName_Handle = Selector.GetHandle ("setFileName:");

		static readonly IntPtr selSetFilePath_Handle = Selector.GetHandle ("setFilePath:");

		static readonly IntPtr selSetFileSize_Handle = Selector.GetHandle ("setFileSize:");


		/// <summary>
		/// ClassHandle returns this handle of the native class with the same registered name, so
		/// the base NSObject knows which native class to use.
		/// </summary>
		static readonly IntPtr class_ptr = Class.GetHandle ("SEGarbageFile");

		public override IntPtr ClassHandle { get { return class_ptr; } }

		[EditorBrowsable (EditorBrowsableState.Never)]
		[Export ("init")]
		public SEGarbageFile () : base(NSObjectFlag.Empty)
		{
			// This is true only when the runtime type comes from Messaging's assembly. Otherwise,
			// calls use objc_msgSendSuper so that a managed override is not re-entered.
			IsDirectBinding = GetType ().Assembly == global::SafeEraserUI1.Messaging.this_assembly;
			if (IsDirectBinding) {
				InitializeHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, MonoMac.ObjCRuntime.Selector.Init), "init");
			} else {
				InitializeHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, MonoMac.ObjCRuntime.Selector.Init), "init");
			}
		}

		[EditorBrowsableAttribute (EditorBrowsableState.Never)]
		[Export ("initWithCoder:")]
		public SEGarbageFile (NSCoder coder) : base(NSObjectFlag.Empty)
		{
			// After the null check, this constructor always throws, so instances cannot be decoded
			// from an archive.
			if (coder == null)
				throw new ArgumentNullException ("coder");
			throw new System.InvalidOperationException("Type does not conform to NSCoding");
		}

		[EditorBrowsableAttribute (EditorBrowsableState.Never)]
		public SEGarbageFile (NSObjectFlag t) : base(t)
		{
			IsDirectBinding = GetType ().Assembly == global::SafeEraserUI1.Messaging.this_assembly;
		}

		[EditorBrowsableAttribute (EditorBrowsableState.Never)]
		public SEGarbageFile (IntPtr handle) : base(handle)
		{
			IsDirectBinding = GetType ().Assembly == global::SafeEraserUI1.Messaging.this_assembly;
		}

		/// <summary>
		/// The native value is an int cast to GarbageFileCategory. C# enum casts do not check
		/// range, so an int with no matching member comes back as that raw number instead of
		/// failing.
		/// </summary>
		[Export ("category")]
		public virtual SafeEraser.GarbageClean.GarbageFileCategory Category {
			get {
				if (IsDirectBinding) {
					return (SafeEraser.GarbageClean.GarbageFileCategory)global::SafeEraserUI1.Messaging.int_objc_msgSend (this.Handle, selCategoryHandle);
				} else {
					return (SafeEraser.GarbageClean.GarbageFileCategory)global::SafeEraserUI1.Messaging.int_objc_msgSendSuper (this.SuperHandle, selCategoryHandle);
				}
			}
			set {
				if (IsDirectBinding) {
					// The enum goes back to the native side as its underlying int, so the member
					// values must agree with the native ones.
					global::SafeEraserUI1.Messaging.void_objc_msgSend_int (this.Handle, selSetCategory_Handle, (int)value);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_int (this.SuperHandle, selSetCategory_Handle, (int)value);
				}
			}
		}

		[Export ("fileName")]
		public virtual string FileName {
			get {
				if (IsDirectBinding) {
					return global::MonoMac.Foundation.NSString.FromHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selFileNameHandle));
				} else {
					return global::MonoMac.Foundation.NSString.FromHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selFileNameHandle));
				}
			}
			set {
				// A null name is sent as IntPtr.Zero, that is nil; otherwise a native string is
				// created for this call only.
				var nsv = value == null ? IntPtr.Zero : MonoMac.Foundation.NSString.CreateNative (value);
				if (IsDirectBinding) {
					global::SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetFileName_Handle, nsv);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetFileName_Handle, nsv);
				}
				// The string is released only after the message returns, because the native setter
				// must still see it during the call.
				MonoMac.Foundation.NSString.ReleaseNative (nsv);
			}
		}

		[Export ("filePath")]
		public virtual string FilePath {
			get {
				if (IsDirectBinding) {
					return global::MonoMac.Foundation.NSString.FromHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selFilePathHandle));
				} else {
					return global::MonoMac.Foundation.NSString.FromHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selFilePathHandle));
				}
			}
			set {
				// Follows the same null-to-nil conversion as FileName; the native string lives
				// only for this call.
				var nsv = value == null ? IntPtr.Zero : MonoMac.Foundation.NSString.CreateNative (value);
				if (IsDirectBinding) {
					global::SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetFilePath_Handle, nsv);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetFilePath_Handle, nsv);
				}
				MonoMac.Foundation.NSString.ReleaseNative (nsv);
			}
		}

		/// <summary>
		/// Carried as a 64-bit value in both directions, with no range check on the managed side.
		/// </summary>
		[Export ("fileSize")]
		public virtual long FileSize {
			get {
				if (IsDirectBinding) {
					return global::SafeEraserUI1.Messaging.Int64_objc_msgSend (this.Handle, selFileSizeHandle);
				} else {
					return global::SafeEraserUI1.Messaging.Int64_objc_msgSendSuper (this.SuperHandle, selFileSizeHandle);
				}
			}
			set {
				if (IsDirectBinding) {
					global::SafeEraserUI1.Messaging.void_objc_msgSend_Int64 (this.Handle, selSetFileSize_Handle, value);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_Int64 (this.SuperHandle, selSetFileSize_Handle, value);
				}
			}
		}
	}
}
