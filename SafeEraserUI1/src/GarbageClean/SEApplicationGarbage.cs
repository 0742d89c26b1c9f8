/*
 * Wraps the native SEApplicationGarbage class so managed code can hand it garbage files in three
 * groups (cache, cookie and temp) and read or set its normal and total count and size figures.
 * Each member sends an Objective-C message through the SafeEraserUI1.Messaging helpers, using a
 * selector handle cached in a static field. No data is kept on the managed side; all state lives
 * in the native object behind Handle. Every call chooses objc_msgSend or objc_msgSendSuper
 * according to IsDirectBinding, which each constructor except the coder one sets. An SEGarbageFile
 * reaches the add methods only as its native handle.
 */
using MonoMac.Foundation;
using MonoMac.ObjCRuntime;
using System;
using System.ComponentModel;
using SafeEraserUI1;


namespace SafeEraser.GarbageClean {
	// @interface SEApplicationGarbage : NSObject
	[Register("SEApplicationGarbage", true)]
	public class SEApplicationGarbage : NSObject {
		/// <summary>
		/// Selector handles are looked up once, when the type is first used, and all instances
		/// share them. Each string must match the native method name exactly, or the native object
		/// will not recognise the message.
		/// </summary>
		static readonly IntPtr selAddCache_Handle = Selector.GetHandle ("addCache:");

		static readonly IntPtr selAddCookie_Handle = Selector.GetHandle ("addCookie:");

		static readonly IntPtr selAddTemp_Handle = Selector.GetHandle ("addTemp:");

		static readonly IntPtr selNormalCountHandle = Selector.GetHandle ("normalCount");

		static readonly IntPtr selNormalSizeHandle = Selector.GetHandle ("normalSize");

		static readonly IntPtr selSetNormalCount_Handle = Selector.GetHandle ("setNormalCount:");

		static readonly IntPtr selSetNormalSize_Handle = Selector.GetHandle ("setNormalSize:");

		static readonly IntPtr selSetTotalCount_Handle = Selector.GetHandle ("setTotalCount:");

		static readonly IntPtr selSetTotalSize_Handle = Selector.GetHandle ("setTotalSize:");

		static readonly IntPtr selTotalCountHandle = Selector.GetHandle ("totalCount");

		static readonly IntPtr selTotalSizeHandle = Selector.GetHandle ("totalSize");


		/// <summary>
		/// This is the handle of the native class registered under the same name. ClassHandle
		/// returns it, so the base NSObject knows which native class this wrapper stands for.
		/// </summary>
		static readonly IntPtr class_ptr = Class.GetHandle ("SEApplicationGarbage");

		public override IntPtr ClassHandle { get { return class_ptr; } }

		[EditorBrowsable (EditorBrowsableState.Never)]
		[Export ("init")]
		public SEApplicationGarbage () : base(NSObjectFlag.Empty)
		{
			// This is true only when the instance's runtime type comes from the same assembly as
			// Messaging. When it is false, every call below goes through objc_msgSendSuper on
			// SuperHandle. That way a managed subclass that overrides an exported member reaches
			// the native implementation instead of dispatching back into its own override.
			IsDirectBinding = GetType ().Assembly == global::SafeEraserUI1.Messaging.this_assembly;
			if (IsDirectBinding) {
				// Sends init to the native object and adopts whatever object init returns as this
				// wrapper's handle.
				InitializeHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, MonoMac.ObjCRuntime.Selector.Init), "init");
			} else {
				InitializeHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, MonoMac.ObjCRuntime.Selector.Init), "init");
			}
		}

		[EditorBrowsableAttribute (EditorBrowsableState.Never)]
		[Export ("initWithCoder:")]
		public SEApplicationGarbage (NSCoder coder) : base(NSObjectFlag.Empty)
		{
			// Decoding from an archive is not supported, so this constructor always throws. A null
			// coder gives ArgumentNullException, and any other coder gives
			// InvalidOperationException.
			if (coder == null)
				throw new ArgumentNullException ("coder");
			throw new System.InvalidOperationException("Type does not conform to NSCoding");
		}

		/// <summary>
		/// Only records IsDirectBinding; unlike the parameterless constructor, it sends no init
		/// message.
		/// </summary>
		[EditorBrowsableAttribute (EditorBrowsableState.Never)]
		public SEApplicationGarbage (NSObjectFlag t) : base(t)
		{
			IsDirectBinding = GetType ().Assembly == global::SafeEraserUI1.Messaging.this_assembly;
		}

		/// <summary>
		/// Wraps an existing native object given by handle, without sending init.
		/// </summary>
		[EditorBrowsableAttribute (EditorBrowsableState.Never)]
		public SEApplicationGarbage (IntPtr handle) : base(handle)
		{
			IsDirectBinding = GetType ().Assembly == global::SafeEraserUI1.Messaging.this_assembly;
		}

		[Export ("addCache:")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		public virtual void AddCache (global::SafeEraser.GarbageClean.SEGarbageFile aFile)
		{
			// Null is rejected before any message is sent, because the native side receives only
			// aFile.Handle and a null file has none to give.
			if (aFile == null)
				throw new ArgumentNullException ("aFile");
			if (IsDirectBinding) {
				global::SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selAddCache_Handle, aFile.Handle);
			} else {
				global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selAddCache_Handle, aFile.Handle);
			}
		}

		[Export ("addCookie:")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		public virtual void AddCookie (global::SafeEraser.GarbageClean.SEGarbageFile aFile)
		{
			// Follows the same null check and dispatch as AddCache, with the addCookie: selector.
			if (aFile == null)
				throw new ArgumentNullException ("aFile");
			if (IsDirectBinding) {
				global::SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selAddCookie_Handle, aFile.Handle);
			} else {
				global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selAddCookie_Handle, aFile.Handle);
			}
		}

		[Export ("addTemp:")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		public virtual void AddTemp (global::SafeEraser.GarbageClean.SEGarbageFile aFile)
		{
			// Follows the same null check and dispatch as AddCache, with the addTemp: selector.
			if (aFile == null)
				throw new ArgumentNullException ("aFile");
			if (IsDirectBinding) {
				global::SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selAddTemp_Handle, aFile.Handle);
			} else {
				global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selAddTemp_Handle, aFile.Handle);
			}
		}

		/// <summary>
		/// Each get and set makes a native call with a 32-bit int, and nothing is cached. A read
		/// therefore reflects the native value at that moment, including any change made on the
		/// native side.
		/// </summary>
		[Export ("normalCount")]
		public virtual int NormalCount {
			get {
				if (IsDirectBinding) {
					return global::SafeEraserUI1.Messaging.int_objc_msgSend (this.Handle, selNormalCountHandle);
				} else {
					return global::SafeEraserUI1.Messaging.int_objc_msgSendSuper (this.SuperHandle, selNormalCountHandle);
				}
			}
			set {
				if (IsDirectBinding) {
					global::SafeEraserUI1.Messaging.void_objc_msgSend_int (this.Handle, selSetNormalCount_Handle, value);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_int (this.SuperHandle, selSetNormalCount_Handle, value);
				}
			}
		}

		/// <summary>
		/// Sizes travel as 64-bit long values, unlike the int counts. The lower-case name is the
		/// managed property name that callers must use as it stands.
		/// </summary>
		[Export ("normalSize")]
		public virtual long normalSize {
			get {
				if (IsDirectBinding) {
					return global::SafeEraserUI1.Messaging.Int64_objc_msgSend (this.Handle, selNormalSizeHandle);
				} else {
					return global::SafeEraserUI1.Messaging.Int64_objc_msgSendSuper (this.SuperHandle, selNormalSizeHandle);
				}
			}
			set {
				if (IsDirectBinding) {
					global::SafeEraserUI1.Messaging.void_objc_msgSend_Int64 (this.Handle, selSetNormalSize_Handle, value);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_Int64 (this.SuperHandle, selSetNormalSize_Handle, value);
				}
			}
		}

		/// <summary>
		/// Goes straight through to the native totalCount and setTotalCount: pair as an int, with
		/// no check tying it to NormalCount.
		/// </summary>
		[Export ("totalCount")]
		public virtual int TotalCount {
			get {
				if (IsDirectBinding) {
					return global::SafeEraserUI1.Messaging.int_objc_msgSend (this.Handle, selTotalCountHandle);
				} else {
					return global::SafeEraserUI1.Messaging.int_objc_msgSendSuper (this.SuperHandle, selTotalCountHandle);
				}
			}
			set {
				if (IsDirectBinding) {
					global::SafeEraserUI1.Messaging.void_objc_msgSend_int (this.Handle, selSetTotalCount_Handle, value);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_int (this.SuperHandle, selSetTotalCount_Handle, value);
				}
			}
		}

		/// <summary>
		/// Goes straight through to the native totalSize and setTotalSize: pair as a 64-bit value.
		/// A set sends the given long unchanged, negative values included.
		/// </summary>
		[Export ("totalSize")]
		public virtual long TotalSize {
			get {
				if (IsDirectBinding) {
					return global::SafeEraserUI1.Messaging.Int64_objc_msgSend (this.Handle, selTotalSizeHandle);
				} else {
					return global::SafeEraserUI1.Messaging.Int64_objc_msgSendSuper (this.SuperHandle, selTotalSizeHandle);
				}
			}
			set {
				if (IsDirectBinding) {
					global::SafeEraserUI1.Messaging.void_objc_msgSend_Int64 (this.Handle, selSetTotalSize_Handle, value);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_Int64 (this.SuperHandle, selSetTotalSize_Handle, value);
				}
			}
		}
	}
}
