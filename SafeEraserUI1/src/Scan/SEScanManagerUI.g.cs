using System;
using System.ComponentModel;
using MonoMac.ObjCRuntime;
using MonoMac.Foundation;
using MonoMac.AppKit;
using SafeEraserCocoa;
using SafeEraserUI1;

namespace SafeEraser.Scan {
	[Register ("SEScanManagerUI", true)]
	public class SEScanManagerUI : NSObject {
		static readonly IntPtr selBackupCompleted_Handle = Selector.GetHandle ("backupCompleted:");
		static readonly IntPtr selBackupDataType_Handle = Selector.GetHandle ("backupDataType:");
		static readonly IntPtr selBackupFinish_Handle = Selector.GetHandle ("backupFinish:");
		static readonly IntPtr selBackupPath_Handle = Selector.GetHandle ("backupPath:");
		static readonly IntPtr selBackupProgress_Handle = Selector.GetHandle ("backupProgress:");
		static readonly IntPtr selCSharpScanDelegateHandle = Selector.GetHandle ("cSharpScanDelegate");
		static readonly IntPtr selGetAppsFinishHandle = Selector.GetHandle ("getAppsFinish");
		static readonly IntPtr selGetAppsProgress_Handle = Selector.GetHandle ("getAppsProgress:");
		static readonly IntPtr selScanDeletedDataResultCountType_Handle = Selector.GetHandle ("scanDeletedData:result:count:type:");
		static readonly IntPtr selScanDeletedDataFinish_Handle = Selector.GetHandle ("scanDeletedDataFinish:");
		static readonly IntPtr selScanDeletedDataProgress_Handle = Selector.GetHandle ("scanDeletedDataProgress:");
		static readonly IntPtr selScanDeletedDataTypeChangedToOldStep_Handle = Selector.GetHandle ("scanDeletedDataTypeChangedTo:oldStep:");
		static readonly IntPtr selSetCSharpScanDelegate_Handle = Selector.GetHandle ("setCSharpScanDelegate:");
		const string selBackupCompleted_ = "backupCompleted:";
		const string selBackupDataType_ = "backupDataType:";
		const string selBackupFinish_ = "backupFinish:";
		const string selBackupPath_ = "backupPath:";
		const string selBackupProgress_ = "backupProgress:";
		const string selCSharpScanDelegate = "cSharpScanDelegate";
		const string selGetAppsFinish = "getAppsFinish";
		const string selGetAppsProgress_ = "getAppsProgress:";
		const string selScanDeletedDataResultCountType_ = "scanDeletedData:result:count:type:";
		const string selScanDeletedDataFinish_ = "scanDeletedDataFinish:";
		const string selScanDeletedDataProgress_ = "scanDeletedDataProgress:";
		const string selScanDeletedDataTypeChangedToOldStep_ = "scanDeletedDataTypeChangedTo:oldStep:";
		const string selSetCSharpScanDelegate_ = "setCSharpScanDelegate:";
		static readonly IntPtr class_ptr = Class.GetHandle ("SEScanManagerUI");

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public SEScanManagerUI () : base (NSObjectFlag.Empty)
		{
			IsDirectBinding = GetType () == SafeEraserUI1.Messaging.this_assembly.GetType ("SafeEraser.Scan.SEScanManagerUI");
			if (IsDirectBinding) {
				InitializeHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.Init), "init");
			} else {
				InitializeHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.Init), "init");
			}
		}
		
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("initWithCoder:")]
		public SEScanManagerUI (NSCoder coder) : base (NSObjectFlag.Empty)
		{
			throw new InvalidOperationException ("Type does not conform to NSCoding");
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public SEScanManagerUI (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType () == SafeEraserUI1.Messaging.this_assembly.GetType ("SafeEraser.Scan.SEScanManagerUI");
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public SEScanManagerUI (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType () == SafeEraserUI1.Messaging.this_assembly.GetType ("SafeEraser.Scan.SEScanManagerUI");
		}
		
		public override IntPtr ClassHandle { get { return class_ptr; } }
		
		[Export ("backupCompleted:")]
		public virtual void BackupCompleted (SEScanResult result)
		{
			if (result == null)
				throw new ArgumentNullException ("result");
			if (IsDirectBinding) {
				SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selBackupCompleted_Handle, result.Handle);
			} else {
				SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selBackupCompleted_Handle, result.Handle);
			}
		}
		
		[Export ("backupDataType:")]
		public virtual void BackupDataType (ScanDataType newType)
		{
			if (IsDirectBinding) {
				SafeEraserUI1.Messaging.void_objc_msgSend_int (this.Handle, selBackupDataType_Handle, (int) newType);
			} else {
				SafeEraserUI1.Messaging.void_objc_msgSendSuper_int (this.SuperHandle, selBackupDataType_Handle, (int) newType);
			}
		}
		
		[Export ("backupFinish:")]
		public virtual void BackupFinish (bool result)
		{
			if (IsDirectBinding) {
				SafeEraserUI1.Messaging.void_objc_msgSend_bool (this.Handle, selBackupFinish_Handle, result);
			} else {
				SafeEraserUI1.Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selBackupFinish_Handle, result);
			}
		}
		
		[Export ("backupPath:")]
		public virtual void BackupPath (string path)
		{
			if (path == null)
				throw new ArgumentNullException ("path");
			var arg1_ptr = NSString.CreateNative (path);
			if (IsDirectBinding) {
				SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selBackupPath_Handle, arg1_ptr);
			} else {
				SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selBackupPath_Handle, arg1_ptr);
			}
			NSString.ReleaseNative (arg1_ptr);
		}
		
		[Export ("backupProgress:")]
		public virtual void BackupProgress (int progress)
		{
			if (IsDirectBinding) {
				SafeEraserUI1.Messaging.void_objc_msgSend_int (this.Handle, selBackupProgress_Handle, progress);
			} else {
				SafeEraserUI1.Messaging.void_objc_msgSendSuper_int (this.SuperHandle, selBackupProgress_Handle, progress);
			}
		}
		
		[Export ("getAppsFinish")]
		public virtual void GetAppsFinish ()
		{
			if (IsDirectBinding) {
				SafeEraserUI1.Messaging.void_objc_msgSend (this.Handle, selGetAppsFinishHandle);
			} else {
				SafeEraserUI1.Messaging.void_objc_msgSendSuper (this.SuperHandle, selGetAppsFinishHandle);
			}
		}
		
		[Export ("getAppsProgress:")]
		public virtual void GetAppsProgress (int progress)
		{
			if (IsDirectBinding) {
				SafeEraserUI1.Messaging.void_objc_msgSend_int (this.Handle, selGetAppsProgress_Handle, progress);
			} else {
				SafeEraserUI1.Messaging.void_objc_msgSendSuper_int (this.SuperHandle, selGetAppsProgress_Handle, progress);
			}
		}
		
		[Export ("scanDeletedData:result:count:type:")]
		public virtual void ScanDeletedDataContentChanged (NSObject item, NSObject result, int total, ScanDataType newType)
		{
			if (item == null)
				throw new ArgumentNullException ("item");
			if (result == null)
				throw new ArgumentNullException ("result");
			if (IsDirectBinding) {
				SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr_IntPtr_int_int (this.Handle, selScanDeletedDataResultCountType_Handle, item.Handle, result.Handle, total, (int) newType);
			} else {
				SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr_IntPtr_int_int (this.SuperHandle, selScanDeletedDataResultCountType_Handle, item.Handle, result.Handle, total, (int) newType);
			}
		}
		
		[Export ("scanDeletedDataFinish:")]
		public virtual void ScanDeletedDataFinish (SEScanResult result)
		{
			if (result == null)
				throw new ArgumentNullException ("result");
			if (IsDirectBinding) {
				SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selScanDeletedDataFinish_Handle, result.Handle);
			} else {
				SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selScanDeletedDataFinish_Handle, result.Handle);
			}
		}
		
		[Export ("scanDeletedDataProgress:")]
		public virtual void ScanDeletedDataProgress (int progress)
		{
			if (IsDirectBinding) {
				SafeEraserUI1.Messaging.void_objc_msgSend_int (this.Handle, selScanDeletedDataProgress_Handle, progress);
			} else {
				SafeEraserUI1.Messaging.void_objc_msgSendSuper_int (this.SuperHandle, selScanDeletedDataProgress_Handle, progress);
			}
		}
		
		[Export ("scanDeletedDataTypeChangedTo:oldStep:")]
		public virtual void ScanDeletedDataTypeChanged (ScanDataType newType, ScanDataType oldType)
		{
			if (IsDirectBinding) {
				SafeEraserUI1.Messaging.void_objc_msgSend_int_int (this.Handle, selScanDeletedDataTypeChangedToOldStep_Handle, (int) newType, (int) oldType);
			} else {
				SafeEraserUI1.Messaging.void_objc_msgSendSuper_int_int (this.SuperHandle, selScanDeletedDataTypeChangedToOldStep_Handle, (int) newType, (int) oldType);
			}
		}

		object __mt_CSharpScanDelegate_var;
		[Export ("cSharpScanDelegate")]
		public virtual CSharpScanDelegate CSharpScanDelegate {
			get {
				CSharpScanDelegate ret;
				if (IsDirectBinding) {
					ret = Runtime.GetNSObject<CSharpScanDelegate> (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selCSharpScanDelegateHandle));
				} else {
					ret = Runtime.GetNSObject<CSharpScanDelegate> (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selCSharpScanDelegateHandle));
				}
				__mt_CSharpScanDelegate_var = ret;
				return ret;
			}
			[Export ("setCSharpScanDelegate:")]
			set {
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetCSharpScanDelegate_Handle, value == null ? IntPtr.Zero : value.Handle);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetCSharpScanDelegate_Handle, value == null ? IntPtr.Zero : value.Handle);
				}
				__mt_CSharpScanDelegate_var = value;
			}
		}

		protected override void Dispose (bool disposing)
		{
			base.Dispose (disposing);
			if (Handle == IntPtr.Zero) {
				__mt_CSharpScanDelegate_var = null;
			}
		}
	}
}
