using System;
using System.ComponentModel;
using MonoMac.Foundation;
using MonoMac.ObjCRuntime;

namespace SafeEraser.AppUninstall
{
	[Model]
	[Register ("CSharpAppUninstallDelegate", true)]
	public class CSharpAppUninstallDelegate : NSObject
	{
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Export ("init")]
		public CSharpAppUninstallDelegate () : base (NSObjectFlag.Empty)
		{
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
			if (IsDirectBinding) {
				InitializeHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (Handle, Selector.Init), "init");
			} else {
				InitializeHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (SuperHandle, Selector.Init), "init");
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Export ("initWithCoder:")]
		public CSharpAppUninstallDelegate (NSCoder coder) : base (NSObjectFlag.Empty)
		{
			throw new InvalidOperationException ("Type does not conform to NSCoding");
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public CSharpAppUninstallDelegate (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public CSharpAppUninstallDelegate (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
		}

		[Export ("appCount")]
		public virtual int AppCount () { throw new You_Should_Not_Call_base_In_This_Method (); }

		[Export ("cancel")]
		public virtual void Cancel () { throw new You_Should_Not_Call_base_In_This_Method (); }

		[Export ("scanApp")]
		public virtual void ScanApps () { throw new You_Should_Not_Call_base_In_This_Method (); }

		[Export ("uninstallApp:")]
		public virtual void UninstallApp (NSArray appArray) { throw new You_Should_Not_Call_base_In_This_Method (); }

		[Export ("uninstallingApps")]
		public virtual NSArray UninstallingApps () { throw new You_Should_Not_Call_base_In_This_Method (); }
	}
}
