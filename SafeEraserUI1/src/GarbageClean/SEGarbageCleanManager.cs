/*
 * Exposes an Objective-C garbage-clean manager and its delegate to C#, turning each managed call
 * into a message sent to the native object. SEGarbageCleanManager forwards garbage files, phone
 * applications, ignore dictionaries and async-task notifications to native selectors whose handles
 * are looked up once per type. SEGarbageCleanManagerDelegate is a model class whose exported
 * methods the native side can call to scan, clean, ignore, un-ignore and dispose tasks. Every
 * wrapper chooses between objc_msgSend and objc_msgSendSuper based on IsDirectBinding, which each
 * constructor sets. Managed strings become native NSStrings only for the length of one message,
 * and the delegate set on a manager is also held in a managed field.
 */
using System;
using System.ComponentModel;
using MonoMac;
using MonoMac.Foundation;
using MonoMac.AppKit;
using MonoMac.ObjCRuntime;
using SafeEraser.PrivacyClean;
using SafeEraser.Model;
using SafeEraser.Wipe;
using Messaging = SafeEraserUI1.Messaging;

namespace SafeEraser.GarbageClean
{
	/// <summary>
	/// A subclass must override each exported method that native code may invoke, because every
	/// base implementation here throws You_Should_Not_Call_base_In_This_Method. The second Register
	/// argument marks this type as a wrapper for the Objective-C class of the same name.
	/// </summary>
	[Register ("SEGarbageCleanManagerDelegate", true)]
	[Model]
	public class SEGarbageCleanManagerDelegate : NSObject
	{
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public SEGarbageCleanManagerDelegate () : base (NSObjectFlag.Empty)
		{
			// This is true only when the runtime type lives in the assembly that
			// Messaging.this_assembly refers to. A subclass declared elsewhere gets false, so init
			// goes through objc_msgSendSuper and runs the superclass implementation instead of
			// dispatching back into the subclass.
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
			if (IsDirectBinding) {
				InitializeHandle (Messaging.IntPtr_objc_msgSend (this.Handle, Selector.Init), "init");
			} else {
				InitializeHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.Init), "init");
			}
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("initWithCoder:")]
		public SEGarbageCleanManagerDelegate (NSCoder coder) : base (NSObjectFlag.Empty)
		{
			// Decoding from an archive is always refused, so an instance can never be recreated
			// through NSCoder.
			throw new InvalidOperationException ("Type does not conform to NSCoding");
		}

		/// <summary>
		/// Sends no init message; the derived type is left to complete native initialization.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public SEGarbageCleanManagerDelegate (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}

		/// <summary>
		/// Wraps an already existing native object by adopting its handle, without sending init.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public SEGarbageCleanManagerDelegate (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}

		[Export ("cancelIgnoreApp:garbageCategory:")]
		public virtual bool CancelIgnore (string identifier, ApplicationGarbageCategory type)
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}

		/// <summary>
		/// The override returns the SEAsyncTask that performs the cleanup for the given category;
		/// calling base here always throws.
		/// </summary>
		[Export ("clearupGarbage:")]
		public virtual SEAsyncTask ClearupGarbage (GarbageFileCategory nCategory)
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}

		[Export ("disposeTask:")]
		public virtual void DisposeTask (SEAsyncTask task)
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}

		[Export ("ignoreApp:garbageCategory:")]
		public virtual bool Ignore (string identifier, ApplicationGarbageCategory type)
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}

		[Export ("scanGarbage:")]
		public virtual SEAsyncTask ScanGarbage (GarbageFileCategory nCategory)
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}
	}

	[Register ("SEGarbageCleanManager", true)]
	public class SEGarbageCleanManager : NSObject
	{
		/// <summary>
		/// Selector handles are resolved once when the type is first used and then reused for every
		/// message send, so no string lookup happens per call.
		/// </summary>
		static readonly IntPtr selAddGarbageFileInAppInCategory_Handle = Selector.GetHandle ("addGarbageFile:inApp:inCategory:");
		static readonly IntPtr selAddGarbageFileInCategory_Handle = Selector.GetHandle ("addGarbageFile:inCategory:");
		static readonly IntPtr selAddPhoneApplication_Handle = Selector.GetHandle ("addPhoneApplication:");
		static readonly IntPtr selApplicationForIdentifier_Handle = Selector.GetHandle ("applicationForIdentifier:");
		static readonly IntPtr selAsyncTaskContentChanged_Handle = Selector.GetHandle ("asyncTask:contentChanged:");
		static readonly IntPtr selAsyncTaskContentChangedAppName_Handle = Selector.GetHandle ("asyncTask:contentChanged:appName:");
		static readonly IntPtr selAsyncTaskProgressChanged_Handle = Selector.GetHandle ("asyncTask:progressChanged:");
		static readonly IntPtr selAsyncTaskTaskFinished_Handle = Selector.GetHandle ("asyncTask:taskFinished:");
		static readonly IntPtr selSetDelegate_Handle = Selector.GetHandle ("setDelegate:");
		static readonly IntPtr selSetGarbageIgnoreForApp_Handle = Selector.GetHandle ("setGarbageIgnore:forApp:");
		/// <summary>
		/// This native class handle is returned from ClassHandle so the runtime ties this wrapper
		/// to the Objective-C class named SEGarbageCleanManager.
		/// </summary>
		static readonly IntPtr class_ptr = Class.GetHandle ("SEGarbageCleanManager");
		/// <summary>
		/// Holds the last delegate passed to the Delegate setter, which keeps that managed object
		/// reachable while this manager is. Dispose clears it once the handle is gone.
		/// </summary>
		object __mt_Delegate_var;

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public SEGarbageCleanManager () : base (NSObjectFlag.Empty)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
			if (IsDirectBinding) {
				InitializeHandle (Messaging.IntPtr_objc_msgSend (this.Handle, Selector.Init), "init");
			} else {
				InitializeHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.Init), "init");
			}
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("initWithCoder:")]
		public SEGarbageCleanManager (NSCoder coder) : base (NSObjectFlag.Empty)
		{
			throw new InvalidOperationException ("Type does not conform to NSCoding");
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public SEGarbageCleanManager (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public SEGarbageCleanManager (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}

		public override IntPtr ClassHandle {
			get { return class_ptr; }
		}

		[Export ("addGarbageFile:inApp:inCategory:")]
		public virtual void AddApplicationGarbageFile (SEGarbageFile aFile, string identifier, ApplicationGarbageCategory nCategory)
		{
			// Both reference arguments are checked before any native string is allocated, so a
			// null argument throws without leaking an NSString.
			if (aFile == null)
				throw new ArgumentNullException ("aFile");
			if (identifier == null)
				throw new ArgumentNullException ("identifier");
			// The identifier is copied into a native NSString that exists only for this one
			// message. It is released right after the send.
			IntPtr native_identifier = NSString.CreateNative (identifier);
			if (IsDirectBinding) {
				// The category enum crosses to native code as its plain int value, for example a
				// member whose value is 3 arrives as 3.
				Messaging.void_objc_msgSend_IntPtr_IntPtr_int (base.Handle, selAddGarbageFileInAppInCategory_Handle, aFile.Handle, native_identifier, (int) nCategory);
			} else {
				Messaging.void_objc_msgSendSuper_IntPtr_IntPtr_int (base.SuperHandle, selAddGarbageFileInAppInCategory_Handle, aFile.Handle, native_identifier, (int) nCategory);
			}
			NSString.ReleaseNative (native_identifier);
		}

		[Export ("addGarbageFile:inCategory:")]
		public virtual void AddCommonGarbageFile (SEGarbageFile aFile, GarbageFileCategory nCategory)
		{
			if (aFile == null)
				throw new ArgumentNullException ("aFile");
			if (IsDirectBinding) {
				Messaging.void_objc_msgSend_IntPtr_int (base.Handle, selAddGarbageFileInCategory_Handle, aFile.Handle, (int) nCategory);
			} else {
				Messaging.void_objc_msgSendSuper_IntPtr_int (base.SuperHandle, selAddGarbageFileInCategory_Handle, aFile.Handle, (int) nCategory);
			}
		}

		[Export ("addPhoneApplication:")]
		public virtual void AddPhoneApplication (SEPhoneApplication application)
		{
			if (application == null)
				throw new ArgumentNullException ("application");
			if (IsDirectBinding) {
				// Only the application's handle is passed; the native manager receives the same
				// object this wrapper points to.
				Messaging.void_objc_msgSend_IntPtr (base.Handle, selAddPhoneApplication_Handle, application.Handle);
			} else {
				Messaging.void_objc_msgSendSuper_IntPtr (base.SuperHandle, selAddPhoneApplication_Handle, application.Handle);
			}
		}

		[Export ("asyncTask:contentChanged:")]
		public virtual void ContentChanged (SEAsyncTask task, SEGarbageFile fileInfo)
		{
			// Unlike the delegate setter, a null fileInfo is rejected here, so the native selector
			// never receives a zero pointer through this overload.
			if (task == null)
				throw new ArgumentNullException ("task");
			if (fileInfo == null)
				throw new ArgumentNullException ("fileInfo");
			if (IsDirectBinding) {
				Messaging.void_objc_msgSend_IntPtr_IntPtr (base.Handle, selAsyncTaskContentChanged_Handle, task.Handle, fileInfo == null ? IntPtr.Zero : fileInfo.Handle);
			} else {
				Messaging.void_objc_msgSendSuper_IntPtr_IntPtr (base.SuperHandle, selAsyncTaskContentChanged_Handle, task.Handle, fileInfo == null ? IntPtr.Zero : fileInfo.Handle);
			}
		}

		[Export ("asyncTask:contentChanged:appName:")]
		public virtual void ContentChanged (SEAsyncTask task, SEGarbageFile fileInfo, string appName)
		{
			if (task == null)
				throw new ArgumentNullException ("task");
			if (fileInfo == null)
				throw new ArgumentNullException ("fileInfo");
			if (appName == null)
				throw new ArgumentNullException ("appName");
			// appName is converted only after all three null checks pass, and the converted string
			// is released once the message returns.
			IntPtr native_appName = NSString.CreateNative (appName);
			if (IsDirectBinding) {
				Messaging.void_objc_msgSend_IntPtr_IntPtr_IntPtr (base.Handle, selAsyncTaskContentChangedAppName_Handle, task.Handle, fileInfo == null ? IntPtr.Zero : fileInfo.Handle, native_appName);
			} else {
				Messaging.void_objc_msgSendSuper_IntPtr_IntPtr_IntPtr (base.SuperHandle, selAsyncTaskContentChangedAppName_Handle, task.Handle, fileInfo == null ? IntPtr.Zero : fileInfo.Handle, native_appName);
			}
			NSString.ReleaseNative (native_appName);
		}

		[Export ("applicationForIdentifier:")]
		public virtual SEPhoneApplication GetApplicationItem (string identifier)
		{
			if (identifier == null)
				throw new ArgumentNullException ("identifier");
			IntPtr native_identifier = NSString.CreateNative (identifier);
			SEPhoneApplication ret;
			if (IsDirectBinding) {
				// Runtime.GetNSObject turns the returned native pointer into a managed
				// SEPhoneApplication, so the caller gets a wrapper rather than a raw pointer.
				ret = Runtime.GetNSObject<SEPhoneApplication> (Messaging.IntPtr_objc_msgSend_IntPtr (base.Handle, selApplicationForIdentifier_Handle, native_identifier));
			} else {
				ret = Runtime.GetNSObject<SEPhoneApplication> (Messaging.IntPtr_objc_msgSendSuper_IntPtr (base.SuperHandle, selApplicationForIdentifier_Handle, native_identifier));
			}
			// The native identifier string is released only after the lookup has returned and its
			// result has been wrapped.
			NSString.ReleaseNative (native_identifier);
			return ret;
		}

		[Export ("setGarbageIgnore:forApp:")]
		public virtual void SetGarbageIgnore (NSMutableDictionary ignoreDic, SEPhoneApplication application)
		{
			// The mutable dictionary is sent by its native handle and is not converted, so native
			// code works on the same dictionary object the caller holds.
			if (ignoreDic == null)
				throw new ArgumentNullException ("ignoreDic");
			if (application == null)
				throw new ArgumentNullException ("application");
			if (IsDirectBinding) {
				Messaging.void_objc_msgSend_IntPtr_IntPtr (base.Handle, selSetGarbageIgnoreForApp_Handle, ignoreDic.Handle, application.Handle);
			} else {
				Messaging.void_objc_msgSendSuper_IntPtr_IntPtr (base.SuperHandle, selSetGarbageIgnoreForApp_Handle, ignoreDic.Handle, application.Handle);
			}
		}

		[Export ("asyncTask:taskFinished:")]
		public virtual void TaskFinished (SEAsyncTask task, SETaskProgress progress)
		{
			if (task == null)
				throw new ArgumentNullException ("task");
			if (progress == null)
				throw new ArgumentNullException ("progress");
			// Forwards a finished-task notification with its final SETaskProgress; task and
			// progress must both be non-null.
			if (IsDirectBinding) {
				Messaging.void_objc_msgSend_IntPtr_IntPtr (base.Handle, selAsyncTaskTaskFinished_Handle, task.Handle, progress.Handle);
			} else {
				Messaging.void_objc_msgSendSuper_IntPtr_IntPtr (base.SuperHandle, selAsyncTaskTaskFinished_Handle, task.Handle, progress.Handle);
			}
		}

		[Export ("asyncTask:progressChanged:")]
		public virtual void TaskProgressChanged (SEAsyncTask task, SETaskProgress progress)
		{
			if (task == null)
				throw new ArgumentNullException ("task");
			if (progress == null)
				throw new ArgumentNullException ("progress");
			// This follows the same path as TaskFinished but with the progressChanged selector, so
			// callers can report intermediate progress through it.
			if (IsDirectBinding) {
				Messaging.void_objc_msgSend_IntPtr_IntPtr (base.Handle, selAsyncTaskProgressChanged_Handle, task.Handle, progress.Handle);
			} else {
				Messaging.void_objc_msgSendSuper_IntPtr_IntPtr (base.SuperHandle, selAsyncTaskProgressChanged_Handle, task.Handle, progress.Handle);
			}
		}

		/// <summary>
		/// The property is write-only, so a caller that needs the delegate later must keep its own
		/// reference. Assigning null sends a zero pointer and also clears the managed field.
		/// </summary>
		public virtual SEGarbageCleanManagerDelegate Delegate {
			[Export ("setDelegate:")]
			set {
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (base.Handle, selSetDelegate_Handle, value == null ? IntPtr.Zero : value.Handle);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (base.SuperHandle, selSetDelegate_Handle, value == null ? IntPtr.Zero : value.Handle);
				}
				// The field is assigned after the native send, so it always matches the value the
				// native side was last given.
				__mt_Delegate_var = value;
			}
		}

		protected override void Dispose (bool disposing)
		{
			base.Dispose (disposing);
			// The delegate reference is dropped only when the handle has become zero after
			// base.Dispose. While the handle is still set, the reference is kept.
			if (Handle == IntPtr.Zero) {
				__mt_Delegate_var = null;
			}
		}
	}
}
