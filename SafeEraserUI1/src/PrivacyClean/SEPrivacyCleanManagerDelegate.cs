/*
 * Declares the callback model the native privacy-clean manager uses to have managed code load,
 * clear, delete, restore or reset privacy data and save images or photo libraries. Several of
 * these methods return an SEAsyncTask for the work they start. Construction follows the same init
 * and IsDirectBinding pattern as other NSObject wrappers. Every exported method's base
 * implementation throws, so a subclass must override each one that can be invoked.
 */
using System;
using System.ComponentModel;
using MonoMac;
using MonoMac.Foundation;
using MonoMac.AppKit;
using MonoMac.ObjCRuntime;
using SafeEraser.Wipe;
using SafeEraser.Model;
using Messaging = SafeEraserUI1.Messaging;

namespace SafeEraser.PrivacyClean
{
	/// <summary>
	/// Registered as a wrapper for the Objective-C class of the same name; as a model, it is meant
	/// to be subclassed rather than used directly.
	/// </summary>
	[Register ("SEPrivacyCleanManagerDelegate", true)]
	[Model]
	public class SEPrivacyCleanManagerDelegate : NSObject
	{
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public SEPrivacyCleanManagerDelegate () : base (NSObjectFlag.Empty)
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
		public SEPrivacyCleanManagerDelegate (NSCoder coder) : base (NSObjectFlag.Empty)
		{
			// Archived instances cannot be decoded; this constructor always throws
			// InvalidOperationException.
			throw new InvalidOperationException ("Type does not conform to NSCoding");
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public SEPrivacyCleanManagerDelegate (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public SEPrivacyCleanManagerDelegate (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}

		[Export ("clearPrivacy:")]
		public virtual SEAsyncTask ClearPrivacy (PrivacyCategory nCategory)
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}

		/// <summary>
		/// The identifiers arrive as an untyped NSArray, so the override must read and cast each
		/// element itself.
		/// </summary>
		[Export ("deletePrivacy:itemIdentifiers:")]
		public virtual SEAsyncTask DeletePrivacy (PrivacyCategory nCategory, NSArray deleteItemIDs)
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}

		[Export ("disposeTask:")]
		public virtual void DisposeTask (SEAsyncTask task)
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}

		[Export ("loadPrivacy:")]
		public virtual SEAsyncTask LoadPrivacy (PrivacyCategory nCategory)
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}

		[Export ("reportPrivacyWipeType:")]
		public virtual void ReportPrivacyWipeType (PrivacyCategory nCategory)
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}

		[Export ("resetPrivacyData")]
		public virtual void ResetPrivacyData ()
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}

		[Export ("restore")]
		public virtual SEAsyncTask Restore ()
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}

		[Export ("saveImage:backupPath:")]
		public virtual void SaveImage (NSArray items, string backupPath)
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}

		/// <summary>
		/// The Export string must match the native selector character for character, so its third
		/// label stays as written even though the C# parameter is named version.
		/// </summary>
		[Export ("saveImageItem:backupPath:osMajorVesion:")]
		public virtual void SaveImageItem (PhotoItem item, string backupPath, int version)
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}

		[Export ("savePhotoLibrary:")]
		public virtual SEAsyncTask SavePhotoLibrary (NSArray photoPaths)
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}

		[Export ("stopSaveImage")]
		public virtual void StopSaveImage ()
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}
	}
}
