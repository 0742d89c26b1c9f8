/*
 * Exposes four Objective-C classes to managed code through MonoMac, so the UI can start wipes and
 * follow their progress. SEEraserManagerDelegate and SEAsyncTask are model types: their exported
 * methods throw in the base class, so a managed subclass has to implement StartFullWipe,
 * StartPartWipe, WaitDone, Cancel and the rest. SEEraserManager sends task progress, step-changed
 * and step-finished messages to its native object, and each message carries an SEAsyncTask and
 * sometimes an SETaskProgress. SETaskProgress properties read and write the native object's
 * progress, cancel flag, error and result. Every call first checks IsDirectBinding, which each
 * constructor sets, to choose a normal send or a send to the superclass.
 */
using System;
using System.ComponentModel;
using MonoMac.Foundation;
using MonoMac.AppKit;
using MonoMac.ObjCRuntime;
using Messaging = SafeEraserUI1.Messaging;

namespace SafeEraser.Wipe
{
	// @interface SEAsyncTask : NSObject
	[Register ("SEAsyncTask", true)]
	[Model]
	public class SEAsyncTask : NSObject {
		/// <summary>
		/// Passing NSObjectFlag.Empty to the base constructor stops it from creating the native
		/// object. This constructor then sends init itself and adopts the returned pointer through
		/// InitializeHandle.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public SEAsyncTask ()
		: base (NSObjectFlag.Empty)
		{
			// The value is true only when the runtime type is declared in the binding assembly. A
			// managed subclass from another assembly gets false, so calls go through
			// objc_msgSendSuper and reach the native implementation instead of being dispatched
			// back into the managed override.
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
			if (IsDirectBinding) {
				InitializeHandle (Messaging.IntPtr_objc_msgSend (this.Handle, Selector.Init), "init");
			} else {
				InitializeHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.Init), "init");
			}
		}

		/// <summary>
		/// Archiving is not supported, so building an instance from an NSCoder always throws before
		/// any native object exists.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("initWithCoder:")]
		public SEAsyncTask (NSCoder coder)
		: base (NSObjectFlag.Empty)
		{
			throw new InvalidOperationException ("Type does not conform to NSCoding");
		}

		/// <summary>
		/// Used by subclasses that create the native object themselves; it only records the binding
		/// mode and sends no init.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public SEAsyncTask (NSObjectFlag t)
		: base (t)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}

		/// <summary>
		/// Wraps a native object that already exists, such as one handed in by a native callback;
		/// no init is sent.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public SEAsyncTask (IntPtr handle)
		: base (handle)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}

		// -(void) waitDone;
		[Export ("waitDone")]
		public virtual void WaitDone ()
		{
			// The base method only throws, so a subclass that answers waitDone must override it
			// and must not call base.
			throw new You_Should_Not_Call_base_In_This_Method();
		}

		// -(void) waitDone:(int)nWaitTime;
		[Export ("waitDone:")]
		public virtual void WaitDone (int nWaitTime)
		{
			throw new You_Should_Not_Call_base_In_This_Method();
		}

		// -(void) cancel;
		[Export ("cancel")]
		public virtual void Cancel ()
		{
			throw new You_Should_Not_Call_base_In_This_Method();
		}
	}

	// @interface SETaskProgress : NSObject
	[Register ("SETaskProgress", true)]
	public class SETaskProgress : NSObject {
		const string selCancelled = "cancelled";
		const string selErrorCode = "errorCode";
		const string selErrorText = "errorText";
		const string selProgress = "progress";
		const string selResult = "result";
		const string selSetCancelled_ = "setCancelled:";
		const string selSetErrorCode_ = "setErrorCode:";
		const string selSetErrorText_ = "setErrorText:";
		const string selSetProgress_ = "setProgress:";
		const string selSetResult_ = "setResult:";

		/// <summary>
		/// Looked up once by its registered Objective-C name; ClassHandle returns it so instances
		/// of this type are created and matched as SETaskProgress on the native side.
		/// </summary>
		static readonly IntPtr class_ptr = Class.GetHandle ("SETaskProgress");

		public override IntPtr ClassHandle { get { return class_ptr; } }

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public SETaskProgress ()
		: base (NSObjectFlag.Empty)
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
		public SETaskProgress (NSCoder coder)
		: base (NSObjectFlag.Empty)
		{
			throw new InvalidOperationException ("Type does not conform to NSCoding");
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public SETaskProgress (NSObjectFlag t)
		: base (t)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public SETaskProgress (IntPtr handle)
		: base (handle)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}

		/// <summary>
		/// Selector handles are resolved once per type, so each property access needs no selector
		/// lookup.
		/// </summary>
		static readonly IntPtr selProgressHandle = Selector.GetHandle ("progress");

		static readonly IntPtr selSetProgress_Handle = Selector.GetHandle ("setProgress:");

		// -(void) setProgress:(int)nProgress;
		public virtual int ProgressPercentage {
			[Export ("progress")]
			get {
				// A direct binding messages its own handle; a foreign subclass messages its
				// superclass so any managed override of the getter is bypassed.
				if (IsDirectBinding) {
					return Messaging.int_objc_msgSend (this.Handle, selProgressHandle);
				} else {
					return Messaging.int_objc_msgSendSuper (this.SuperHandle, selProgressHandle);
				}
			}
			[Export ("setProgress:")]
			set {
				if (IsDirectBinding) {
					// The value goes through as a plain int with no range check, so a percentage
					// such as 150 or -1 reaches the native object unchanged.
					Messaging.void_objc_msgSend_int (this.Handle, selSetProgress_Handle, value);
				} else {
					Messaging.void_objc_msgSendSuper_int (this.SuperHandle, selSetProgress_Handle, value);
				}
			}
		}

		static readonly IntPtr selCancelledHandle = Selector.GetHandle ("cancelled");

		static readonly IntPtr selSetCancelled_Handle = Selector.GetHandle ("setCancelled:");

		// -(void) setCancelled:(BOOL)bCancel;
		public virtual bool Cancelled {
			[Export ("cancelled")]
			get {
				if (IsDirectBinding) {
					// The native BOOL is marshaled straight to a managed bool; the setter below
					// sends the managed value back the same way.
					return Messaging.bool_objc_msgSend (this.Handle, selCancelledHandle);
				} else {
					return Messaging.bool_objc_msgSendSuper (this.SuperHandle, selCancelledHandle);
				}
			}
			[Export ("setCancelled:")]
			set {
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_bool (this.Handle, selSetCancelled_Handle, value);
				} else {
					Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetCancelled_Handle, value);
				}
			}
		}

		static readonly IntPtr selErrorTextHandle = Selector.GetHandle ("errorText");

		static readonly IntPtr selSetErrorText_Handle = Selector.GetHandle ("setErrorText:");

		// -(void) setErrorText:(NSString*)strErrorText;
		public virtual string ErrorText {
			[Export ("errorText")]
			get {
				if (IsDirectBinding) {
					// NSString.FromHandle turns a zero handle into null, so a task with no error
					// text reads as null.
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selErrorTextHandle));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selErrorTextHandle));
				}
			}
			[Export ("setErrorText:")]
			set {
				// A temporary native string is made for the call and released right after it, so
				// the pointer is valid only while setErrorText: runs.
				IntPtr ns_value =  NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetErrorText_Handle, ns_value);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetErrorText_Handle, ns_value);
				}
				// Released whether the direct or the super send was used; the native side gets no
				// pointer it could rely on after this line unless it kept its own reference.
				NSString.ReleaseNative (ns_value);
			}
		}

		static readonly IntPtr selErrorCodeHandle = Selector.GetHandle ("errorCode");

		static readonly IntPtr selSetErrorCode_Handle = Selector.GetHandle ("setErrorCode:");

		// -(void) setErrorCode:(int)nErrorCode;
		public virtual int ErrorCode {
			[Export ("errorCode")]
			get {
				if (IsDirectBinding) {
					return Messaging.int_objc_msgSend (this.Handle, selErrorCodeHandle);
				} else {
					return Messaging.int_objc_msgSendSuper (this.SuperHandle, selErrorCodeHandle);
				}
			}
			[Export ("setErrorCode:")]
			set {
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_int (this.Handle, selSetErrorCode_Handle, value);
				} else {
					Messaging.void_objc_msgSendSuper_int (this.SuperHandle, selSetErrorCode_Handle, value);
				}
			}
		}

		static readonly IntPtr selResultHandle = Selector.GetHandle ("result");

		static readonly IntPtr selSetResult_Handle = Selector.GetHandle ("setResult:");

		// -(void) setResult:(TaskResult)tResult;
		public virtual TaskResult Result {
			[Export ("result")]
			get {
				if (IsDirectBinding) {
					// The native int is cast to TaskResult without checking it, so a number with
					// no enum member still comes back as a TaskResult value.
					return (TaskResult) Messaging.int_objc_msgSend (this.Handle, selResultHandle);
				} else {
					return (TaskResult) Messaging.int_objc_msgSendSuper (this.SuperHandle, selResultHandle);
				}
			}
			[Export ("setResult:")]
			set {
				if (IsDirectBinding) {
					// The enum goes over as its int value, the same form the getter reads back.
					Messaging.void_objc_msgSend_int (this.Handle, selSetResult_Handle, (int) value);
				} else {
					Messaging.void_objc_msgSendSuper_int (this.SuperHandle, selSetResult_Handle, (int) value);
				}
			}
		}
	}

	// @interface SEEraserManagerDelegate : NSObject
	[Register ("SEEraserManagerDelegate", true)]
	[Model]
	public class SEEraserManagerDelegate : NSObject {
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public SEEraserManagerDelegate ()
		: base (NSObjectFlag.Empty)
		{
			// Same pattern as the other wrappers: the binding mode decides whether init goes to
			// this handle or to the superclass.
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
			if (IsDirectBinding) {
				InitializeHandle (Messaging.IntPtr_objc_msgSend (this.Handle, Selector.Init), "init");
			} else {
				InitializeHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.Init), "init");
			}
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("initWithCoder:")]
		public SEEraserManagerDelegate (NSCoder coder)
		: base (NSObjectFlag.Empty)
		{
			throw new InvalidOperationException ("Type does not conform to NSCoding");
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public SEEraserManagerDelegate (NSObjectFlag t)
		: base (t)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public SEEraserManagerDelegate (IntPtr handle)
		: base (handle)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}

		// -(SEAsyncTask*) fullWipe:(WipeLevel)nLevel categories:(WipeCategories)nCategories;
		[Export ("fullWipe:categories:")]
		public virtual SEAsyncTask StartFullWipe (WipeLevel nLevel, WipeCategories nCategories)
		{
			// A subclass has to start the wipe at level nLevel for the categories given and return
			// the SEAsyncTask that tracks it.
			throw new You_Should_Not_Call_base_In_This_Method();
		}

		// -(SEAsyncTask*) partWipe:(WipeLevel)nLevel categories:(PartiallyWipeCategories)nCategories;
		[Export ("partWipe:categories:")]
		public virtual SEAsyncTask StartPartWipe (WipeLevel nLevel, PartiallyWipeCategories nCategories)
		{
			// Same contract for a partial wipe, which takes PartiallyWipeCategories instead of
			// WipeCategories.
			throw new You_Should_Not_Call_base_In_This_Method();
		}

		// -(void) reportPartiallyWipeType:(PartiallyWipeCategories)nCategory;
		[Export ("reportPartiallyWipeType:")]
		public virtual void ReportPartiallyWipeType (PartiallyWipeCategories nCategory)
		{
			// Reports one PartiallyWipeType category; the base only throws, so a subclass must
			// handle it.
			throw new You_Should_Not_Call_base_In_This_Method();
		}

		// -(void) disposeTask:(SEAsyncTask*)task;
		[Export ("disposeTask:")]
		public virtual void DisposeTask (SEAsyncTask task)
		{
			// Receives a task to dispose; the base only throws, so a subclass has to provide the
			// cleanup.
			throw new You_Should_Not_Call_base_In_This_Method();
		}
	}

	// @interface SEEraserManager : NSObject
	[Register ("SEEraserManager", true)]
	public class SEEraserManager : NSObject {
		/// <summary>
		/// These names match the selector strings that the cached handles below are resolved from.
		/// </summary>
		const string selAsyncTaskProgressChanged_ = "asyncTask:progressChanged:";
		const string selAsyncTaskStepChangedOldStep_ = "asyncTask:stepChanged:oldStep:";
		const string selAsyncTaskStepFinished_ = "asyncTask:stepFinished:";
		const string selSetDelegate_ = "setDelegate:";

		// -(id) init;
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public SEEraserManager ()
		: base (NSObjectFlag.Empty)
		{
			// Once init returns, the native manager exists but has no delegate until the Delegate
			// setter is called.
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
			if (IsDirectBinding) {
				InitializeHandle (Messaging.IntPtr_objc_msgSend (this.Handle, Selector.Init), "init");
			} else {
				InitializeHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.Init), "init");
			}
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("initWithCoder:")]
		public SEEraserManager (NSCoder coder)
		: base (NSObjectFlag.Empty)
		{
			throw new InvalidOperationException ("Type does not conform to NSCoding");
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public SEEraserManager (NSObjectFlag t)
		: base (t)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public SEEraserManager (IntPtr handle)
		: base (handle)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}

		static readonly IntPtr selAsyncTaskProgressChanged_Handle = Selector.GetHandle ("asyncTask:progressChanged:");

		// -(void) asyncTask:(SEAsyncTask*)task progressChanged:(SETaskProgress*)progress;
		[Export ("asyncTask:progressChanged:")]
		public virtual void TaskProgressChanged (SEAsyncTask task, SETaskProgress progress)
		{
			// The checks run before any message is sent, because task.Handle and progress.Handle
			// are read for the call; a null argument fails here with ArgumentNullException instead
			// of sending a zero pointer.
			if (task == null)
				throw new ArgumentNullException ("task");
			if (progress == null)
				throw new ArgumentNullException ("progress");
			if (IsDirectBinding) {
				Messaging.void_objc_msgSend_IntPtr_IntPtr (this.Handle, selAsyncTaskProgressChanged_Handle, task.Handle, progress.Handle);
			} else {
				Messaging.void_objc_msgSendSuper_IntPtr_IntPtr (this.SuperHandle, selAsyncTaskProgressChanged_Handle, task.Handle, progress.Handle);
			}
		}

		static readonly IntPtr selAsyncTaskStepChangedOldStep_Handle = Selector.GetHandle ("asyncTask:stepChanged:oldStep:");

		// -(void) asyncTask:(SEAsyncTask*)task stepChanged:(WipeStep)newStep oldStep:(WipeStep)oldStep;
		[Export ("asyncTask:stepChanged:oldStep:")]
		public virtual void TaskStepChanged (SEAsyncTask task, WipeStep newStep, WipeStep oldStep)
		{
			if (task == null)
				throw new ArgumentNullException ("task");
			if (IsDirectBinding) {
				// Both steps go over as ints in selector order, new before old; swapping them
				// would report the transition backwards.
				Messaging.void_objc_msgSend_IntPtr_int_int (this.Handle, selAsyncTaskStepChangedOldStep_Handle, task.Handle, (int) newStep, (int) oldStep);
			} else {
				Messaging.void_objc_msgSendSuper_IntPtr_int_int (this.SuperHandle, selAsyncTaskStepChangedOldStep_Handle, task.Handle, (int) newStep, (int) oldStep);
			}
		}

		static readonly IntPtr selAsyncTaskStepFinished_Handle = Selector.GetHandle ("asyncTask:stepFinished:");

		// -(void) asyncTask:(SEAsyncTask*)task stepFinished:(SETaskProgress*)progress;
		[Export ("asyncTask:stepFinished:")]
		public virtual void TaskStepFinished (SEAsyncTask task, SETaskProgress progress)
		{
			if (task == null)
				throw new ArgumentNullException ("task");
			if (progress == null)
				throw new ArgumentNullException ("progress");
			if (IsDirectBinding) {
				// Each call passes only the two handles, so task and progress must stay alive on
				// the managed side until the call returns.
				Messaging.void_objc_msgSend_IntPtr_IntPtr (this.Handle, selAsyncTaskStepFinished_Handle, task.Handle, progress.Handle);
			} else {
				Messaging.void_objc_msgSendSuper_IntPtr_IntPtr (this.SuperHandle, selAsyncTaskStepFinished_Handle, task.Handle, progress.Handle);
			}
		}

		// -(void) setDelegate:(id)wObserver;
		static readonly IntPtr selSetDelegate_Handle = Selector.GetHandle ("setDelegate:");

		/// <summary>
		/// The property is write-only; there is no getter, so the managed side can assign a
		/// delegate but cannot read it back through this property.
		/// </summary>
		public virtual SEEraserManagerDelegate Delegate {
			[Export ("setDelegate:")]
			set {
				if (IsDirectBinding) {
					// A null value sends IntPtr.Zero, which clears the delegate on the native
					// manager.
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetDelegate_Handle, value == null ? IntPtr.Zero : value.Handle);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetDelegate_Handle, value == null ? IntPtr.Zero : value.Handle);
				}
				// Keeps a managed reference to the delegate object so it stays reachable for as
				// long as this wrapper holds it, whatever the native side does with the pointer.
				__mt_Delegate_var = value;
			}
		}
		
		static readonly IntPtr class_ptr = Class.GetHandle ("SEEraserManager");

		public override IntPtr ClassHandle { get { return class_ptr; } }

		/// <summary>
		/// Stored as object and written only by the Delegate setter; cleared again in Dispose.
		/// </summary>
		object __mt_Delegate_var;

		protected override void Dispose (bool disposing) {
			// The base runs first and may release the native object. Only when the handle is zero
			// afterwards is the stored delegate dropped, so a wrapper whose native object is still
			// alive keeps its delegate referenced.
			base.Dispose (disposing);
			
			if (this.Handle == IntPtr.Zero) {
				__mt_Delegate_var = null;
			}
		}
				
	}
}
