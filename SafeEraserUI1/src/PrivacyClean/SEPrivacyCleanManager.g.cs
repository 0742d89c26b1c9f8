using System;
using System.ComponentModel;
using MonoMac;
using MonoMac.Foundation;
using MonoMac.AppKit;
using MonoMac.ObjCRuntime;
using SafeEraser.Wipe;
using Messaging = SafeEraserUI1.Messaging;

namespace SafeEraser.PrivacyClean
{
	/// <summary>
	/// Managed wrapper around the native SEPrivacyCleanManager, generated from the API definition
	/// SEPrivacyCleanManager.cs. Every call is forwarded either straight to the object or, for
	/// subclasses, to the superclass implementation.
	/// </summary>
	[Register ("SEPrivacyCleanManager", true)]
	public class SEPrivacyCleanManager : NSObject
	{
		static readonly IntPtr selAddPrivacyItemInCategory_Handle = Selector.GetHandle ("addPrivacyItem:inCategory:");
		static readonly IntPtr selAsyncTaskProgressChanged_Handle = Selector.GetHandle ("asyncTask:progressChanged:");
		static readonly IntPtr selAsyncTaskTaskFinished_Handle = Selector.GetHandle ("asyncTask:taskFinished:");
		static readonly IntPtr selSetDelegate_Handle = Selector.GetHandle ("setDelegate:");
		static readonly IntPtr class_ptr = Class.GetHandle ("SEPrivacyCleanManager");
		/// <summary>
		/// Keeps a managed reference to the delegate so it stays alive while the native object
		/// holds only a pointer to it.
		/// </summary>
		object __mt_Delegate_var;

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public SEPrivacyCleanManager () : base (NSObjectFlag.Empty)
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
		public SEPrivacyCleanManager (NSCoder coder) : base (NSObjectFlag.Empty)
		{
			throw new InvalidOperationException ("Type does not conform to NSCoding");
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public SEPrivacyCleanManager (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public SEPrivacyCleanManager (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}

		public override IntPtr ClassHandle {
			get { return class_ptr; }
		}

		[Export ("addPrivacyItem:inCategory:")]
		public virtual void AddPrivacyItem (NSObject anItem, PrivacyCategory ownedCategory)
		{
			if (anItem == null)
				throw new ArgumentNullException ("anItem");
			if (IsDirectBinding) {
				Messaging.void_objc_msgSend_IntPtr_int (base.Handle, selAddPrivacyItemInCategory_Handle, anItem.Handle, (int) ownedCategory);
			} else {
				Messaging.void_objc_msgSendSuper_IntPtr_int (base.SuperHandle, selAddPrivacyItemInCategory_Handle, anItem.Handle, (int) ownedCategory);
			}
		}

		[Export ("asyncTask:taskFinished:")]
		public virtual void TaskFinished (SEAsyncTask task, SETaskProgress progress)
		{
			if (task == null)
				throw new ArgumentNullException ("task");
			if (progress == null)
				throw new ArgumentNullException ("progress");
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
			if (IsDirectBinding) {
				Messaging.void_objc_msgSend_IntPtr_IntPtr (base.Handle, selAsyncTaskProgressChanged_Handle, task.Handle, progress.Handle);
			} else {
				Messaging.void_objc_msgSendSuper_IntPtr_IntPtr (base.SuperHandle, selAsyncTaskProgressChanged_Handle, task.Handle, progress.Handle);
			}
		}

		public virtual SEPrivacyCleanManagerDelegate Delegate {
			[Export ("setDelegate:")]
			set {
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (base.Handle, selSetDelegate_Handle, value == null ? IntPtr.Zero : value.Handle);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (base.SuperHandle, selSetDelegate_Handle, value == null ? IntPtr.Zero : value.Handle);
				}
				__mt_Delegate_var = value;
			}
		}

		protected override void Dispose (bool disposing)
		{
			base.Dispose (disposing);
			if (Handle == IntPtr.Zero) {
				__mt_Delegate_var = null;
			}
		}
	}
}
