using System;
using System.ComponentModel;
using MonoMac.Foundation;
using MonoMac.ObjCRuntime;

namespace SafeEraser.AppUninstall
{
	[Register ("SEAppUninstallManager", true)]
	public class SEAppUninstallManager : NSObject
	{
		const string selScanAllAppFinish_ = "scanAllAppFinish:";
		static readonly IntPtr selScanAllAppFinish_Handle = Selector.GetHandle ("scanAllAppFinish:");

		const string selScanSingleAppFinish_ = "scanSingleAppFinish:";
		static readonly IntPtr selScanSingleAppFinish_Handle = Selector.GetHandle ("scanSingleAppFinish:");

		const string selSetCSharpAppUninstallDelegate_ = "setCSharpAppUninstallDelegate:";
		static readonly IntPtr selSetCSharpAppUninstallDelegate_Handle = Selector.GetHandle ("setCSharpAppUninstallDelegate:");

		const string selStartScanSingleApp_ = "startScanSingleApp:";
		static readonly IntPtr selStartScanSingleApp_Handle = Selector.GetHandle ("startScanSingleApp:");

		const string selStartUninstallSingleApp_ = "startUninstallSingleApp:";
		static readonly IntPtr selStartUninstallSingleApp_Handle = Selector.GetHandle ("startUninstallSingleApp:");

		const string selUninstallAllAppFinish_ = "uninstallAllAppFinish:";
		static readonly IntPtr selUninstallAllAppFinish_Handle = Selector.GetHandle ("uninstallAllAppFinish:");

		const string selUninstallSingleAppFinishResult_ = "uninstallSingleAppFinish:result:";
		static readonly IntPtr selUninstallSingleAppFinishResult_Handle = Selector.GetHandle ("uninstallSingleAppFinish:result:");


		static readonly IntPtr class_ptr = Class.GetHandle ("SEAppUninstallManager");


		[Export ("init")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public SEAppUninstallManager () : base (NSObjectFlag.Empty)
		{
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
			if (IsDirectBinding) {
				InitializeHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (Handle, Selector.Init), "init");
			} else {
				InitializeHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (SuperHandle, Selector.Init), "init");
			}
		}
		
		[Export ("initWithCoder:")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public SEAppUninstallManager (NSCoder coder) : base (NSObjectFlag.Empty)
		{
			throw new InvalidOperationException ("Type does not conform to NSCoding");
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public SEAppUninstallManager (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public SEAppUninstallManager (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
		}

		public override IntPtr ClassHandle {
			get { return class_ptr; }
		}

		[Export ("scanAllAppFinish:")]
		public virtual void ScanAllAppFinish (SEAppUninstallResult result)
		{
			if (result == null)
				throw new ArgumentNullException ("result");
			if (IsDirectBinding) {
				SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selScanAllAppFinish_Handle, result.Handle);
			} else {
				SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selScanAllAppFinish_Handle, result.Handle);
			}
		}

		[Export ("scanSingleAppFinish:")]
		public virtual void ScanSingleAppFinish (SafeEraser.Model.AppObj app)
		{
			if (app == null)
				throw new ArgumentNullException ("app");
			if (IsDirectBinding) {
				SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selScanSingleAppFinish_Handle, app.Handle);
			} else {
				SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selScanSingleAppFinish_Handle, app.Handle);
			}
		}

		[Export ("startScanSingleApp:")]
		public virtual void StartScanSingleApp (SafeEraser.Model.AppObj app)
		{
			if (app == null)
				throw new ArgumentNullException ("app");
			if (IsDirectBinding) {
				SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selStartScanSingleApp_Handle, app.Handle);
			} else {
				SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selStartScanSingleApp_Handle, app.Handle);
			}
		}

		[Export ("startUninstallSingleApp:")]
		public virtual void StartUninstallSingleApp (SafeEraser.Model.AppObj app)
		{
			if (app == null)
				throw new ArgumentNullException ("app");
			if (IsDirectBinding) {
				SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selStartUninstallSingleApp_Handle, app.Handle);
			} else {
				SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selStartUninstallSingleApp_Handle, app.Handle);
			}
		}

		[Export ("uninstallAllAppFinish:")]
		public virtual void UninstallAllAppFinish (SEAppUninstallResult result)
		{
			if (result == null)
				throw new ArgumentNullException ("result");
			if (IsDirectBinding) {
				SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selUninstallAllAppFinish_Handle, result.Handle);
			} else {
				SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selUninstallAllAppFinish_Handle, result.Handle);
			}
		}

		[Export ("uninstallSingleAppFinish:result:")]
		public virtual void UninstallSingleAppFinish (SafeEraser.Model.AppObj app, SEAppUninstallResult result)
		{
			if (app == null)
				throw new ArgumentNullException ("app");
			if (result == null)
				throw new ArgumentNullException ("result");
			if (IsDirectBinding) {
				SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr_IntPtr (this.Handle, selUninstallSingleAppFinishResult_Handle, app.Handle, result.Handle);
			} else {
				SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr_IntPtr (this.SuperHandle, selUninstallSingleAppFinishResult_Handle, app.Handle, result.Handle);
			}
		}
		
		public virtual CSharpAppUninstallDelegate AppUninstallDelegate {
			[Export ("setCSharpAppUninstallDelegate:")]
			set {
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetCSharpAppUninstallDelegate_Handle, value == null ? IntPtr.Zero : value.Handle);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetCSharpAppUninstallDelegate_Handle, value == null ? IntPtr.Zero : value.Handle);
				}
				this.__mt_AppUninstallDelegate_var = value;
			}
		}

		object __mt_AppUninstallDelegate_var;

		protected override void Dispose (bool disposing)
		{
			base.Dispose (disposing);
			if (Handle == IntPtr.Zero) {
				__mt_AppUninstallDelegate_var = null;
			}
		}
	}
}
