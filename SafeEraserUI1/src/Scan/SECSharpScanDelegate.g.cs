using System;
using System.ComponentModel;
using MonoMac.ObjCRuntime;
using MonoMac.Foundation;
using MonoMac.AppKit;
using SafeEraserCocoa;
using SafeEraserUI1;

namespace SafeEraser.Scan {
	[Register ("CSharpScanDelegate", true)]
	[Model]
	public class CSharpScanDelegate : NSObject {

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public CSharpScanDelegate () : base (NSObjectFlag.Empty)
		{
			IsDirectBinding = GetType () == SafeEraserUI1.Messaging.this_assembly.GetType ("SafeEraser.Scan.CSharpScanDelegate");
			if (IsDirectBinding) {
				InitializeHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.Init), "init");
			} else {
				InitializeHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.Init), "init");
			}
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("initWithCoder:")]
		public CSharpScanDelegate (NSCoder coder) : base (NSObjectFlag.Empty)
		{
			throw new InvalidOperationException ("Type does not conform to NSCoding");
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public CSharpScanDelegate (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType () == SafeEraserUI1.Messaging.this_assembly.GetType ("SafeEraser.Scan.CSharpScanDelegate");
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public CSharpScanDelegate (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType () == SafeEraserUI1.Messaging.this_assembly.GetType ("SafeEraser.Scan.CSharpScanDelegate");
		}
		
		[Export ("allApps")]
		public virtual NSArray AllApps ()
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}
		
		[Export ("appCount")]
		public virtual int AppCount ()
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}
		
		[Export ("backup:isTrial:")]
		public virtual void Backup (SEBackupKind kind, bool isTrial)
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}
		
		[Export ("cancelBackup")]
		public virtual void CancelBackup ()
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}
		
		[Export ("cancelScan")]
		public virtual void CancelScan ()
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}
		
		[Export ("deviceBackupPath")]
		public virtual string DeviceBackupPath ()
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}
		
		[Export ("getApps:")]
		public virtual void GetApps (bool isGetIcon)
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}
		
		[Export ("scanDeletedDataWithDataTypes:scanPath:")]
		public virtual void ScanDeletedData (NSArray dataTypes, string scanPath)
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}
		
		[Export ("scanDeletedPrivacyDataWithDataType:scanPath:")]
		public virtual void ScanDeletedPrivacyData (ScanDataType dataType, string scanPath)
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}
	}
}
