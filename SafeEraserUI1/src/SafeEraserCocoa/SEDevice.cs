/*
 * Exposes an Objective-C class named SEDevice to C# so the rest of the program can read and set
 * its device details, capacities, status flags and helper objects, and can send it the
 * baseInfoLoaded, connected: and capacityLoaded messages. Each member resolves to a fixed selector
 * handle that is computed once when the type loads. Each call is sent either straight to the
 * native object or, for subclasses declared in another assembly, to the superclass implementation,
 * depending on IsDirectBinding. Object-valued properties also keep the last managed wrapper they
 * returned or assigned in a private field, and Dispose clears those fields once the native handle
 * is gone.
 */
using System;
using System.ComponentModel;
using MonoMac.Foundation;
using MonoMac.AppKit;
using MonoMac.ObjCRuntime;

namespace SafeEraserCocoa
{
	/// <summary>
	/// The second argument marks this type as a wrapper around an Objective-C class named SEDevice
	/// that already exists, rather than a new class to create, so class_ptr below looks that class
	/// up by name.
	/// </summary>
	[Register("SEDevice", true)]
	public class SEDevice : NSObject
	{
		/// <summary>
		/// Objective-C selector names, one per message this wrapper sends; each string must match
		/// the native method name exactly or the message will not reach the intended method.
		/// </summary>
		const string selAppUninstallManager = "appUninstallManager";
		const string selAvailableCapacity = "availableCapacity";
		const string selBackupEncrypted = "backupEncrypted";
		const string selBackupPath = "backupPath";
		const string selBaseInfoLoaded = "baseInfoLoaded";
		const string selBuildOSVersion = "buildOSVersion";
		const string selBuildVersion = "buildVersion";
		const string selCapacityLoaded = "capacityLoaded";
		/// <summary>
		/// The trailing colon is part of the selector and means the message takes one argument,
		/// here the connect result passed as an int.
		/// </summary>
		const string selConnected_ = "connected:";
		const string selDelegate = "delegate";
		const string selDeviceClass = "deviceClass";
		const string selDeviceName = "deviceName";
		const string selEraserManager = "eraserManager";
		const string selFindMyiPhoneOpened = "findMyiPhoneOpened";
		const string selGarbageManager = "garbageManager";
		const string selImageCompressManager = "imageCompressManager";
		const string selJailBreaked = "jailBreaked";
		const string selMajorOSVersion = "majorOSVersion";
		const string selMinorOSVersion = "minorOSVersion";
		const string selPrivacyManager = "privacyManager";
		const string selProductType = "productType";
		const string selScanManager = "scanManager";
		const string selScreenLocked = "screenLocked";
		const string selSerialNumber = "serialNumber";
		/// <summary>
		/// Setter selectors follow the Objective-C pattern set&lt;Name&gt;: with one argument; each
		/// pairs with a getter selector above of the same property name.
		/// </summary>
		const string selSetAppUninstallManager_ = "setAppUninstallManager:";
		const string selSetAvailableCapacity_ = "setAvailableCapacity:";
		const string selSetBackupEncrypted_ = "setBackupEncrypted:";
		const string selSetBackupPath_ = "setBackupPath:";
		const string selSetBuildOSVersion_ = "setBuildOSVersion:";
		const string selSetBuildVersion_ = "setBuildVersion:";
		const string selSetDelegate_ = "setDelegate:";
		const string selSetDeviceClass_ = "setDeviceClass:";
		const string selSetDeviceName_ = "setDeviceName:";
		const string selSetEraserManager_ = "setEraserManager:";
		const string selSetFindMyiPhoneOpened_ = "setFindMyiPhoneOpened:";
		const string selSetGarbageManager_ = "setGarbageManager:";
		const string selSetImageCompressManager_ = "setImageCompressManager:";
		const string selSetJailBreaked_ = "setJailBreaked:";
		const string selSetMajorOSVersion_ = "setMajorOSVersion:";
		const string selSetMinorOSVersion_ = "setMinorOSVersion:";
		const string selSetPrivacyManager_ = "setPrivacyManager:";
		const string selSetProductType_ = "setProductType:";
		const string selSetScanManager_ = "setScanManager:";
		const string selSetScreenLocked_ = "setScreenLocked:";
		const string selSetSerialNumber_ = "setSerialNumber:";
		const string selSetTotalCapacity_ = "setTotalCapacity:";
		const string selSetTrusted_ = "setTrusted:";
		const string selSetUdid_ = "setUdid:";
		const string selTotalCapacity = "totalCapacity";
		const string selTrusted = "trusted";
		const string selUdid = "udid";

		/// <summary>
		/// Selector handles are resolved once in the static initializers and reused on every call,
		/// so no per-call string lookup happens; these fields are readonly and shared by all
		/// instances.
		/// </summary>
		private static readonly nint selAppUninstallManagerHandle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selAppUninstallManager);
		private static readonly nint selAvailableCapacityHandle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selAvailableCapacity);
		private static readonly nint selBackupEncryptedHandle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selBackupEncrypted);
		private static readonly nint selBackupPathHandle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selBackupPath);
		private static readonly nint selBaseInfoLoadedHandle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selBaseInfoLoaded);
		private static readonly nint selBuildOSVersionHandle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selBuildOSVersion);
		private static readonly nint selBuildVersionHandle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selBuildVersion);
		private static readonly nint selCapacityLoadedHandle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selCapacityLoaded);
		private static readonly nint selConnected_Handle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selConnected_);
		private static readonly nint selDelegateHandle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selDelegate);
		private static readonly nint selDeviceClassHandle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selDeviceClass);
		private static readonly nint selDeviceNameHandle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selDeviceName);
		private static readonly nint selEraserManagerHandle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selEraserManager);
		private static readonly nint selFindMyiPhoneOpenedHandle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selFindMyiPhoneOpened);
		private static readonly nint selGarbageManagerHandle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selGarbageManager);
		private static readonly nint selImageCompressManagerHandle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selImageCompressManager);
		private static readonly nint selJailBreakedHandle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selJailBreaked);
		private static readonly nint selMajorOSVersionHandle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selMajorOSVersion);
		private static readonly nint selMinorOSVersionHandle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selMinorOSVersion);
		private static readonly nint selPrivacyManagerHandle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selPrivacyManager);
		private static readonly nint selProductTypeHandle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selProductType);
		private static readonly nint selScanManagerHandle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selScanManager);
		private static readonly nint selScreenLockedHandle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selScreenLocked);
		private static readonly nint selSerialNumberHandle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selSerialNumber);
		private static readonly nint selSetAppUninstallManager_Handle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selSetAppUninstallManager_);
		private static readonly nint selSetAvailableCapacity_Handle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selSetAvailableCapacity_);
		private static readonly nint selSetBackupEncrypted_Handle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selSetBackupEncrypted_);
		private static readonly nint selSetBackupPath_Handle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selSetBackupPath_);
		private static readonly nint selSetBuildOSVersion_Handle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selSetBuildOSVersion_);
		private static readonly nint selSetBuildVersion_Handle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selSetBuildVersion_);
		private static readonly nint selSetDelegate_Handle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selSetDelegate_);
		private static readonly nint selSetDeviceClass_Handle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selSetDeviceClass_);
		private static readonly nint selSetDeviceName_Handle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selSetDeviceName_);
		private static readonly nint selSetEraserManager_Handle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selSetEraserManager_);
		private static readonly nint selSetFindMyiPhoneOpened_Handle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selSetFindMyiPhoneOpened_);
		private static readonly nint selSetGarbageManager_Handle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selSetGarbageManager_);
		private static readonly nint selSetImageCompressManager_Handle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selSetImageCompressManager_);
		private static readonly nint selSetJailBreaked_Handle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selSetJailBreaked_);
		private static readonly nint selSetMajorOSVersion_Handle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selSetMajorOSVersion_);
		private static readonly nint selSetMinorOSVersion_Handle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selSetMinorOSVersion_);
		private static readonly nint selSetPrivacyManager_Handle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selSetPrivacyManager_);
		private static readonly nint selSetProductType_Handle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selSetProductType_);
		private static readonly nint selSetScanManager_Handle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selSetScanManager_);
		private static readonly nint selSetScreenLocked_Handle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selSetScreenLocked_);
		private static readonly nint selSetSerialNumber_Handle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selSetSerialNumber_);
		private static readonly nint selSetTotalCapacity_Handle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selSetTotalCapacity_);
		private static readonly nint selSetTrusted_Handle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selSetTrusted_);
		private static readonly nint selSetUdid_Handle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selSetUdid_);
		private static readonly nint selTotalCapacityHandle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selTotalCapacity);
		private static readonly nint selTrustedHandle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selTrusted);
		private static readonly nint selUdidHandle = global::MonoMac.ObjCRuntime.Selector.GetHandle (selUdid);
		/// <summary>
		/// Native class pointer found by name at type load; ClassHandle returns it so the runtime
		/// treats managed instances as this Objective-C class.
		/// </summary>
		private static readonly nint class_ptr = global::MonoMac.ObjCRuntime.Class.GetHandle ("SEDevice");

		/// <summary>
		/// Cache fields for the object-valued properties; each holds the most recent wrapper
		/// fetched or assigned, so that wrapper stays reachable from this instance. They are typed
		/// object and are only written here, never read back.
		/// </summary>
		object __mt_appUninstallManager_var;
		object __mt_Delegate_var;
		object __mt_eraserManager_var;
		object __mt_garbageManager_var;
		object __mt_imageCompressManager_var;
		object __mt_privacyManager_var;
		object __mt_scanManager_var;

		#region [] Constructors
		/// <summary>
		/// Default constructor: passing NSObjectFlag.Empty to the base skips the base's own native
		/// setup, so this body must send init itself and register the returned handle.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public SEDevice () : base (NSObjectFlag.Empty)
		{
			// True only when the runtime type is declared in the binding's own assembly; a
			// subclass from another assembly gets false, which switches every call below to the
			// super path.
			IsDirectBinding = GetType ().Assembly == global::SafeEraserUI1.Messaging.this_assembly;
			if (IsDirectBinding) {
				// Direct path: sends init to this object's own handle and adopts the returned
				// handle, since init may return a different pointer than the one it received.
				InitializeHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, global::MonoMac.ObjCRuntime.Selector.Init), "init");
			} else {
				// Subclass path: sends init to the superclass implementation through SuperHandle,
				// so the native SEDevice init runs without re-entering any managed override of the
				// subclass.
				InitializeHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, global::MonoMac.ObjCRuntime.Selector.Init), "init");
			}
		}
		
		/// <summary>
		/// Exported for NSCoding decoding, but the body always throws, so instances can never be
		/// restored through initWithCoder:.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("initWithCoder:")]
		public SEDevice (NSCoder coder) : base (NSObjectFlag.Empty)
		{
			throw new InvalidOperationException ("Type does not conform to NSCoding");
		}
		
		/// <summary>
		/// For subclasses that perform their own native initialization; it only records
		/// IsDirectBinding and sends no init message.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public SEDevice (NSObjectFlag t) : base(t)
		{
			IsDirectBinding = GetType ().Assembly == global::SafeEraserUI1.Messaging.this_assembly;
		}

		/// <summary>
		/// Wraps an existing native object from its raw pointer, for example when the runtime maps
		/// a returned pointer to a managed SEDevice; no init is sent.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public SEDevice (nint handle) : base(handle)
		{
			IsDirectBinding = GetType ().Assembly == global::SafeEraserUI1.Messaging.this_assembly;
		}
		#endregion
		
		/// <summary>
		/// Always the class pointer found at type load, for every instance and subclass alike.
		/// </summary>
		public override nint ClassHandle { get { return class_ptr; } }
		
		/// <summary>
		/// Sends baseInfoLoaded with no arguments and no result; it is virtual and exported under
		/// the same selector, so a managed override is what native callers reach.
		/// </summary>
		[Export ("baseInfoLoaded")]
		public virtual void BaseInfoLoaded ()
		{
			// The same two-way choice appears in every member: objc_msgSend to Handle for the
			// direct binding, objc_msgSendSuper to SuperHandle otherwise, so an override that
			// calls base does not loop back into itself.
			if (IsDirectBinding) {
				global::SafeEraserUI1.Messaging.void_objc_msgSend (this.Handle, selBaseInfoLoadedHandle);
			} else {
				global::SafeEraserUI1.Messaging.void_objc_msgSendSuper (this.SuperHandle, selBaseInfoLoadedHandle);
			}
		}
		
		/// <summary>
		/// Forwards the connect result to the native connected: method.
		/// </summary>
		[Export ("connected:")]
		public virtual void Connected (SEConnectResult nResult)
		{
			if (IsDirectBinding) {
				// The enum is cast to int before sending, so the native side receives the raw enum
				// value; enum values must fit in an int and match the native numbering.
				global::SafeEraserUI1.Messaging.void_objc_msgSend_int (this.Handle, selConnected_Handle, (int) nResult);
			} else {
				global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_int (this.SuperHandle, selConnected_Handle, (int) nResult);
			}
			
		}
		
		/// <summary>
		/// The managed name is StorageInfoLoaded, but the message actually sent and exported is
		/// capacityLoaded, the same selector as selCapacityLoaded.
		/// </summary>
		[Export ("capacityLoaded")]
		public virtual void StorageInfoLoaded ()
		{
			if (IsDirectBinding) {
				global::SafeEraserUI1.Messaging.void_objc_msgSend (this.Handle, selCapacityLoadedHandle);
			} else {
				global::SafeEraserUI1.Messaging.void_objc_msgSendSuper (this.SuperHandle, selCapacityLoadedHandle);
			}
		}
		
		/// <summary>
		/// Gets or sets the native appUninstallManager object; reading maps the returned pointer to
		/// a typed managed wrapper, and writing passes that wrapper's handle.
		/// </summary>
		public virtual SafeEraser.AppUninstall.SEAppUninstallManager appUninstallManager {
			[Export ("appUninstallManager")]
			get {
				SafeEraser.AppUninstall.SEAppUninstallManager ret;
				if (IsDirectBinding) {
					// GetNSObject turns the raw pointer from the send into a managed
					// SEAppUninstallManager, reusing an existing wrapper for that pointer where
					// the runtime has one.
					ret = global::MonoMac.ObjCRuntime.Runtime.GetNSObject<SafeEraser.AppUninstall.SEAppUninstallManager> (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selAppUninstallManagerHandle));
				} else {
					ret = global::MonoMac.ObjCRuntime.Runtime.GetNSObject<SafeEraser.AppUninstall.SEAppUninstallManager> (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selAppUninstallManagerHandle));
				}
				// Each read overwrites the cache with what the native side returned, so the field
				// follows the latest value seen in either direction.
				__mt_appUninstallManager_var = ret;
				return ret;
			}
			[Export ("setAppUninstallManager:")]
			set {
				if (IsDirectBinding) {
					// A null value is sent as IntPtr.Zero, so assigning null clears the native
					// property instead of throwing.
					global::SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetAppUninstallManager_Handle, value == null ? IntPtr.Zero : value.Handle);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetAppUninstallManager_Handle, value == null ? IntPtr.Zero : value.Handle);
				}
				// The cache is updated only after the native setter returns.
				__mt_appUninstallManager_var = value;
			}
		}
		
		/// <summary>
		/// Native long value read and written as a 64-bit integer; no unit conversion or range
		/// check is applied here, so the value passes through unchanged.
		/// </summary>
		public virtual long AvailableCapacity {
			[Export ("availableCapacity")]
			get {
				if (IsDirectBinding) {
					// Int64_objc_msgSend reads the native return as a 64-bit value; the selector's
					// native return type must match, or the value read will be wrong.
					return global::SafeEraserUI1.Messaging.Int64_objc_msgSend (this.Handle, selAvailableCapacityHandle);
				} else {
					return global::SafeEraserUI1.Messaging.Int64_objc_msgSendSuper (this.SuperHandle, selAvailableCapacityHandle);
				}
			}
			[Export ("setAvailableCapacity:")]
			set {
				if (IsDirectBinding) {
					// The setter passes the value unchanged, so negative numbers and out-of-range
					// values reach the native side as-is.
					global::SafeEraserUI1.Messaging.void_objc_msgSend_Int64 (this.Handle, selSetAvailableCapacity_Handle, value);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_Int64 (this.SuperHandle, selSetAvailableCapacity_Handle, value);
				}
			}
		}
		
		/// <summary>
		/// Native boolean flag read and written through the bool variants of the message helpers;
		/// there is no caching, so each read queries the native object again.
		/// </summary>
		public virtual bool BackupEncrypted {
			[Export ("backupEncrypted")]
			get {
				if (IsDirectBinding) {
					return global::SafeEraserUI1.Messaging.bool_objc_msgSend (this.Handle, selBackupEncryptedHandle);
				} else {
					return global::SafeEraserUI1.Messaging.bool_objc_msgSendSuper (this.SuperHandle, selBackupEncryptedHandle);
				}
			}
			[Export ("setBackupEncrypted:")]
			set {
				if (IsDirectBinding) {
					global::SafeEraserUI1.Messaging.void_objc_msgSend_bool (this.Handle, selSetBackupEncrypted_Handle, value);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetBackupEncrypted_Handle, value);
				}
			}
		}
		
		/// <summary>
		/// Native string property; the getter converts the returned NSString pointer into a managed
		/// string on every read.
		/// </summary>
		public virtual string BackupPath {
			[Export ("backupPath")]
			get {
				if (IsDirectBinding) {
					// FromHandle builds a new managed string from the native one, so later native
					// changes are not reflected in strings already returned.
					return NSString.FromHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selBackupPathHandle));
				} else {
					return NSString.FromHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selBackupPathHandle));
				}
			}
			[Export ("setBackupPath:")]
			set {
				// The setter creates a temporary native NSString from the managed value before
				// sending it.
				var arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					global::SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetBackupPath_Handle, arg0);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetBackupPath_Handle, arg0);
				}
				// The temporary string is released right after the send, so it lasts only for the
				// call; keeping the value beyond that depends on the native setter retaining or
				// copying it.
				NSString.ReleaseNative (arg0);
			}
		}
		
		/// <summary>
		/// Native int property sent and received as a 32-bit value with no conversion.
		/// </summary>
		public virtual int BuildOSVersion {
			[Export ("buildOSVersion")]
			get {
				if (IsDirectBinding) {
					return global::SafeEraserUI1.Messaging.int_objc_msgSend (this.Handle, selBuildOSVersionHandle);
				} else {
					return global::SafeEraserUI1.Messaging.int_objc_msgSendSuper (this.SuperHandle, selBuildOSVersionHandle);
				}
			}
			[Export ("setBuildOSVersion:")]
			set {
				if (IsDirectBinding) {
					global::SafeEraserUI1.Messaging.void_objc_msgSend_int (this.Handle, selSetBuildOSVersion_Handle, value);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_int (this.SuperHandle, selSetBuildOSVersion_Handle, value);
				}
			}
		}
		
		/// <summary>
		/// String property handled the same way as BackupPath: converted on each read and sent as a
		/// temporary NSString on each write.
		/// </summary>
		public virtual string BuildVersion {
			[Export ("buildVersion")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selBuildVersionHandle));
				} else {
					return NSString.FromHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selBuildVersionHandle));
				}
			}
			[Export ("setBuildVersion:")]
			set {
				// CreateNative is called before the branch so both send paths share one temporary
				// string, which the release after the if/else then frees once.
				var arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					global::SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetBuildVersion_Handle, arg0);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetBuildVersion_Handle, arg0);
				}
				NSString.ReleaseNative (arg0);
			}
		}
		
		/// <summary>
		/// Gets or sets the native delegate object; it is typed as SEDeviceDelegate and cached like
		/// the manager properties.
		/// </summary>
		public virtual SEDeviceDelegate Delegate {
			[Export ("delegate")]
			get {
				SEDeviceDelegate ret;
				if (IsDirectBinding) {
					// The pointer returned by the delegate selector is mapped to an
					// SEDeviceDelegate wrapper; the native object behind it must actually be of
					// that type for the wrapper to be meaningful.
					ret = global::MonoMac.ObjCRuntime.Runtime.GetNSObject<SEDeviceDelegate> (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selDelegateHandle));
				} else {
					ret = global::MonoMac.ObjCRuntime.Runtime.GetNSObject<SEDeviceDelegate> (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selDelegateHandle));
				}
				// The managed delegate is kept in __mt_Delegate_var, so a wrapper assigned from C#
				// stays reachable while this SEDevice instance is alive and has not been disposed.
				__mt_Delegate_var = ret;
				return ret;
			}
			[Export ("setDelegate:")]
			set {
				if (IsDirectBinding) {
					// Null becomes IntPtr.Zero, so assigning null detaches the delegate on the
					// native side.
					global::SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetDelegate_Handle, value == null ? IntPtr.Zero : value.Handle);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetDelegate_Handle, value == null ? IntPtr.Zero : value.Handle);
				}
				__mt_Delegate_var = value;
			}
		}
		
		/// <summary>
		/// String property read and written through the deviceClass and setDeviceClass: selectors,
		/// with the same temporary-string handling as the other string setters.
		/// </summary>
		public virtual string DeviceClass {
			[Export ("deviceClass")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selDeviceClassHandle));
				} else {
					return NSString.FromHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selDeviceClassHandle));
				}
			}
			[Export ("setDeviceClass:")]
			set {
				var arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					global::SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetDeviceClass_Handle, arg0);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetDeviceClass_Handle, arg0);
				}
				NSString.ReleaseNative (arg0);
			}
		}
		
		/// <summary>
		/// String property for the device name; every read asks the native object again, and
		/// nothing is cached on the managed side.
		/// </summary>
		public virtual string DeviceName {
			[Export ("deviceName")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selDeviceNameHandle));
				} else {
					return NSString.FromHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selDeviceNameHandle));
				}
			}
			[Export ("setDeviceName:")]
			set {
				var arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					global::SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetDeviceName_Handle, arg0);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetDeviceName_Handle, arg0);
				}
				NSString.ReleaseNative (arg0);
			}
		}
		
		/// <summary>
		/// Object property for the eraser manager; it follows the same map-then-cache pattern as
		/// appUninstallManager, using its own cache field.
		/// </summary>
		public virtual SafeEraser.Wipe.SEEraserManager eraserManager {
			[Export ("eraserManager")]
			get {
				SafeEraser.Wipe.SEEraserManager ret;
				if (IsDirectBinding) {
					ret = global::MonoMac.ObjCRuntime.Runtime.GetNSObject<SafeEraser.Wipe.SEEraserManager> (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selEraserManagerHandle));
				} else {
					ret = global::MonoMac.ObjCRuntime.Runtime.GetNSObject<SafeEraser.Wipe.SEEraserManager> (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selEraserManagerHandle));
				}
				// Stores the wrapper just returned so it stays reachable until the next read, the
				// next write or Dispose.
				__mt_eraserManager_var = ret;
				return ret;
			}
			[Export ("setEraserManager:")]
			set {
				if (IsDirectBinding) {
					global::SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetEraserManager_Handle, value == null ? IntPtr.Zero : value.Handle);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetEraserManager_Handle, value == null ? IntPtr.Zero : value.Handle);
				}
				__mt_eraserManager_var = value;
			}
		}
		
		/// <summary>
		/// Boolean flag bound to findMyiPhoneOpened and setFindMyiPhoneOpened:; both directions use
		/// the bool message variants.
		/// </summary>
		public virtual bool FindMyiPhoneOpened {
			[Export ("findMyiPhoneOpened")]
			get {
				if (IsDirectBinding) {
					return global::SafeEraserUI1.Messaging.bool_objc_msgSend (this.Handle, selFindMyiPhoneOpenedHandle);
				} else {
					return global::SafeEraserUI1.Messaging.bool_objc_msgSendSuper (this.SuperHandle, selFindMyiPhoneOpenedHandle);
				}
			}
			[Export ("setFindMyiPhoneOpened:")]
			set {
				if (IsDirectBinding) {
					global::SafeEraserUI1.Messaging.void_objc_msgSend_bool (this.Handle, selSetFindMyiPhoneOpened_Handle, value);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetFindMyiPhoneOpened_Handle, value);
				}
			}
		}
		
		/// <summary>
		/// Object property for the garbage-clean manager; it is read through the garbageManager
		/// selector and typed as SEGarbageCleanManager on the managed side.
		/// </summary>
		public virtual SafeEraser.GarbageClean.SEGarbageCleanManager garbageManager {
			[Export ("garbageManager")]
			get {
				SafeEraser.GarbageClean.SEGarbageCleanManager ret;
				if (IsDirectBinding) {
					ret = global::MonoMac.ObjCRuntime.Runtime.GetNSObject<SafeEraser.GarbageClean.SEGarbageCleanManager> (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selGarbageManagerHandle));
				} else {
					ret = global::MonoMac.ObjCRuntime.Runtime.GetNSObject<SafeEraser.GarbageClean.SEGarbageCleanManager> (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selGarbageManagerHandle));
				}
				__mt_garbageManager_var = ret;
				return ret;
			}
			[Export ("setGarbageManager:")]
			set {
				if (IsDirectBinding) {
					global::SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetGarbageManager_Handle, value == null ? IntPtr.Zero : value.Handle);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetGarbageManager_Handle, value == null ? IntPtr.Zero : value.Handle);
				}
				// Assigning replaces the cached wrapper even when null was sent, so clearing the
				// property also drops the managed reference.
				__mt_garbageManager_var = value;
			}
		}
		
		/// <summary>
		/// Object property for the image compress manager, cached in __mt_imageCompressManager_var
		/// on every read and write.
		/// </summary>
		public virtual SafeEraser.ImageCompress.SEImageCompressManager imageCompressManager {
			[Export ("imageCompressManager")]
			get {
				SafeEraser.ImageCompress.SEImageCompressManager ret;
				if (IsDirectBinding) {
					ret = global::MonoMac.ObjCRuntime.Runtime.GetNSObject<SafeEraser.ImageCompress.SEImageCompressManager> (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selImageCompressManagerHandle));
				} else {
					ret = global::MonoMac.ObjCRuntime.Runtime.GetNSObject<SafeEraser.ImageCompress.SEImageCompressManager> (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selImageCompressManagerHandle));
				}
				__mt_imageCompressManager_var = ret;
				return ret;
			}
			[Export ("setImageCompressManager:")]
			set {
				if (IsDirectBinding) {
					global::SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetImageCompressManager_Handle, value == null ? IntPtr.Zero : value.Handle);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetImageCompressManager_Handle, value == null ? IntPtr.Zero : value.Handle);
				}
				__mt_imageCompressManager_var = value;
			}
		}
		
		/// <summary>
		/// Boolean flag under the selectors jailBreaked and setJailBreaked:; the spelling must stay
		/// as written to match the native selector.
		/// </summary>
		public virtual bool JailBreaked {
			[Export ("jailBreaked")]
			get {
				if (IsDirectBinding) {
					return global::SafeEraserUI1.Messaging.bool_objc_msgSend (this.Handle, selJailBreakedHandle);
				} else {
					return global::SafeEraserUI1.Messaging.bool_objc_msgSendSuper (this.SuperHandle, selJailBreakedHandle);
				}
			}
			[Export ("setJailBreaked:")]
			set {
				if (IsDirectBinding) {
					global::SafeEraserUI1.Messaging.void_objc_msgSend_bool (this.Handle, selSetJailBreaked_Handle, value);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetJailBreaked_Handle, value);
				}
			}
		}
		
		/// <summary>
		/// Int property read through majorOSVersion; together with MinorOSVersion and
		/// BuildOSVersion, each is a separate native call, so reading all three takes three sends.
		/// </summary>
		public virtual int MajorOSVersion {
			[Export ("majorOSVersion")]
			get {
				if (IsDirectBinding) {
					return global::SafeEraserUI1.Messaging.int_objc_msgSend (this.Handle, selMajorOSVersionHandle);
				} else {
					return global::SafeEraserUI1.Messaging.int_objc_msgSendSuper (this.SuperHandle, selMajorOSVersionHandle);
				}
			}
			[Export ("setMajorOSVersion:")]
			set {
				if (IsDirectBinding) {
					global::SafeEraserUI1.Messaging.void_objc_msgSend_int (this.Handle, selSetMajorOSVersion_Handle, value);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_int (this.SuperHandle, selSetMajorOSVersion_Handle, value);
				}
			}
		}
		
		/// <summary>
		/// Int property read through minorOSVersion and written through setMinorOSVersion:, with
		/// the same 32-bit handling as MajorOSVersion.
		/// </summary>
		public virtual int MinorOSVersion {
			[Export ("minorOSVersion")]
			get {
				if (IsDirectBinding) {
					return global::SafeEraserUI1.Messaging.int_objc_msgSend (this.Handle, selMinorOSVersionHandle);
				} else {
					return global::SafeEraserUI1.Messaging.int_objc_msgSendSuper (this.SuperHandle, selMinorOSVersionHandle);
				}
			}
			[Export ("setMinorOSVersion:")]
			set {
				if (IsDirectBinding) {
					global::SafeEraserUI1.Messaging.void_objc_msgSend_int (this.Handle, selSetMinorOSVersion_Handle, value);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_int (this.SuperHandle, selSetMinorOSVersion_Handle, value);
				}
			}
		}
		
		/// <summary>
		/// Object property for the privacy-clean manager, typed as SEPrivacyCleanManager and
		/// following the same map-then-cache steps.
		/// </summary>
		public virtual SafeEraser.PrivacyClean.SEPrivacyCleanManager privacyManager {
			[Export ("privacyManager")]
			get {
				SafeEraser.PrivacyClean.SEPrivacyCleanManager ret;
				if (IsDirectBinding) {
					ret = global::MonoMac.ObjCRuntime.Runtime.GetNSObject<SafeEraser.PrivacyClean.SEPrivacyCleanManager> (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selPrivacyManagerHandle));
				} else {
					ret = global::MonoMac.ObjCRuntime.Runtime.GetNSObject<SafeEraser.PrivacyClean.SEPrivacyCleanManager> (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selPrivacyManagerHandle));
				}
				__mt_privacyManager_var = ret;
				return ret;
			}
			[Export ("setPrivacyManager:")]
			set {
				if (IsDirectBinding) {
					global::SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetPrivacyManager_Handle, value == null ? IntPtr.Zero : value.Handle);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetPrivacyManager_Handle, value == null ? IntPtr.Zero : value.Handle);
				}
				__mt_privacyManager_var = value;
			}
		}
		
		/// <summary>
		/// String property for the product type, converted from the native NSString on every read.
		/// </summary>
		public virtual string ProductType {
			[Export ("productType")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selProductTypeHandle));
				} else {
					return NSString.FromHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selProductTypeHandle));
				}
			}
			[Export ("setProductType:")]
			set {
				var arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					global::SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetProductType_Handle, arg0);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetProductType_Handle, arg0);
				}
				NSString.ReleaseNative (arg0);
			}
		}
		
		/// <summary>
		/// Object property typed as SEScanManagerUI; the pointer returned by scanManager is mapped
		/// to that managed type.
		/// </summary>
		public virtual SafeEraser.Scan.SEScanManagerUI scanManager {
			[Export ("scanManager")]
			get {
				SafeEraser.Scan.SEScanManagerUI ret;
				if (IsDirectBinding) {
					ret = global::MonoMac.ObjCRuntime.Runtime.GetNSObject<SafeEraser.Scan.SEScanManagerUI> (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selScanManagerHandle));
				} else {
					ret = global::MonoMac.ObjCRuntime.Runtime.GetNSObject<SafeEraser.Scan.SEScanManagerUI> (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selScanManagerHandle));
				}
				__mt_scanManager_var = ret;
				return ret;
			}
			[Export ("setScanManager:")]
			set {
				if (IsDirectBinding) {
					global::SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetScanManager_Handle, value == null ? IntPtr.Zero : value.Handle);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetScanManager_Handle, value == null ? IntPtr.Zero : value.Handle);
				}
				// Cached like the other managers so Dispose can release this reference along with
				// them.
				__mt_scanManager_var = value;
			}
		}
		
		/// <summary>
		/// Boolean flag through screenLocked and setScreenLocked:, with no managed caching, so each
		/// read reflects the native value at that moment.
		/// </summary>
		public virtual bool ScreenLocked {
			[Export ("screenLocked")]
			get {
				if (IsDirectBinding) {
					return global::SafeEraserUI1.Messaging.bool_objc_msgSend (this.Handle, selScreenLockedHandle);
				} else {
					return global::SafeEraserUI1.Messaging.bool_objc_msgSendSuper (this.SuperHandle, selScreenLockedHandle);
				}
			}
			[Export ("setScreenLocked:")]
			set {
				if (IsDirectBinding) {
					global::SafeEraserUI1.Messaging.void_objc_msgSend_bool (this.Handle, selSetScreenLocked_Handle, value);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetScreenLocked_Handle, value);
				}
			}
		}
		
		/// <summary>
		/// String property for the serial number; setting it passes a temporary NSString that is
		/// released right after the call.
		/// </summary>
		public virtual string SerialNumber {
			[Export ("serialNumber")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selSerialNumberHandle));
				} else {
					return NSString.FromHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selSerialNumberHandle));
				}
			}
			[Export ("setSerialNumber:")]
			set {
				var arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					global::SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetSerialNumber_Handle, arg0);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetSerialNumber_Handle, arg0);
				}
				NSString.ReleaseNative (arg0);
			}
		}
		
		/// <summary>
		/// 64-bit property read and written like AvailableCapacity; the two values are fetched
		/// independently, so nothing here keeps them consistent with each other.
		/// </summary>
		public virtual long TotalCapacity {
			[Export ("totalCapacity")]
			get {
				if (IsDirectBinding) {
					return global::SafeEraserUI1.Messaging.Int64_objc_msgSend (this.Handle, selTotalCapacityHandle);
				} else {
					return global::SafeEraserUI1.Messaging.Int64_objc_msgSendSuper (this.SuperHandle, selTotalCapacityHandle);
				}
			}
			[Export ("setTotalCapacity:")]
			set {
				if (IsDirectBinding) {
					global::SafeEraserUI1.Messaging.void_objc_msgSend_Int64 (this.Handle, selSetTotalCapacity_Handle, value);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_Int64 (this.SuperHandle, selSetTotalCapacity_Handle, value);
				}
			}
		}
		
		/// <summary>
		/// Boolean flag through the trusted and setTrusted: selectors, read directly from the
		/// native object on every access.
		/// </summary>
		public virtual bool Trusted {
			[Export ("trusted")]
			get {
				if (IsDirectBinding) {
					return global::SafeEraserUI1.Messaging.bool_objc_msgSend (this.Handle, selTrustedHandle);
				} else {
					return global::SafeEraserUI1.Messaging.bool_objc_msgSendSuper (this.SuperHandle, selTrustedHandle);
				}
			}
			[Export ("setTrusted:")]
			set {
				if (IsDirectBinding) {
					global::SafeEraserUI1.Messaging.void_objc_msgSend_bool (this.Handle, selSetTrusted_Handle, value);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetTrusted_Handle, value);
				}
			}
		}
		
		/// <summary>
		/// String property exposed as UDID but sent under the lowercase selectors udid and
		/// setUdid:.
		/// </summary>
		public virtual string UDID {
			[Export ("udid")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selUdidHandle));
				} else {
					return NSString.FromHandle (global::SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selUdidHandle));
				}
			}
			[Export ("setUdid:")]
			set {
				// As with the other string setters, the temporary native string is created once
				// and released after whichever send path runs.
				var arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					global::SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetUdid_Handle, arg0);
				} else {
					global::SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetUdid_Handle, arg0);
				}
				NSString.ReleaseNative (arg0);
			}
		}

		/// <summary>
		/// Disposes the native side first, then drops the cached manager and delegate wrappers.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			// The base call comes first so that the Handle check below sees the state after the
			// native object has been released.
			base.Dispose (disposing);

			// The cached references are cleared only when the handle is now zero; if base.Dispose
			// left a live handle, the wrappers stay cached.
			if (this.Handle == IntPtr.Zero) {
				__mt_appUninstallManager_var = null;
				__mt_Delegate_var = null;
				__mt_eraserManager_var = null;
				__mt_garbageManager_var = null;
				__mt_imageCompressManager_var = null;
				__mt_privacyManager_var = null;
				__mt_scanManager_var = null;
			}
		}
	}
}
