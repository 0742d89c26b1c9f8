using System;
using System.ComponentModel;
using MonoMac.ObjCRuntime;
using MonoMac.Foundation;
using MonoMac.AppKit;

namespace SafeEraserCocoa {
	// @interface SafeEraserUI : NSObject
	[Register("SafeEraserUI", true)]
	public class SafeEraserUI : NSObject {
		#region Selectors
		const string selApplicationShouldTerminate = "applicationShouldTerminate";
		const string selApplicationWillTerminate = "applicationWillTerminate";
		const string selClickAboutMenuItem = "clickAboutMenuItem";
		const string selClickCheckUpdateMenuItem = "clickCheckUpdateMenuItem";
		const string selClickCustomServiceMenuItem = "clickCustomServiceMenuItem";
		const string selClickLiveChatMenuItem = "clickLiveChatMenuItem";
		const string selClickOnlineHelpMenuItem = "clickOnlineHelpMenuItem";
		const string selClickOrderMenuItem = "clickOrderMenuItem";
		const string selClickRegistMenuItem = "clickRegistMenuItem";
		const string selClickSupportCenter = "clickSupportCenter";
		const string selCShapLogPath = "cShapLogPath";
		const string selDelegate = "delegate";
		const string selDeviceManagerUI = "deviceManagerUI";
		const string selDownloadAppConfigFile = "downloadAppConfigFile";
		const string selSetDelegate_ = "setDelegate:";
		const string selSetDeviceManagerUI_ = "setDeviceManagerUI:";
		const string selShowMainWindow = "showMainWindow";
		const string selShowPreference = "showPreference";
		static readonly IntPtr selApplicationShouldTerminateHandle = Selector.GetHandle ("applicationShouldTerminate");
		static readonly IntPtr selApplicationWillTerminateHandle = Selector.GetHandle ("applicationWillTerminate");
		static readonly IntPtr selClickAboutMenuItemHandle = Selector.GetHandle ("clickAboutMenuItem");
		static readonly IntPtr selClickCheckUpdateMenuItemHandle = Selector.GetHandle ("clickCheckUpdateMenuItem");
		static readonly IntPtr selClickCustomServiceMenuItemHandle = Selector.GetHandle ("clickCustomServiceMenuItem");
		static readonly IntPtr selClickLiveChatMenuItemHandle = Selector.GetHandle ("clickLiveChatMenuItem");
		static readonly IntPtr selClickOnlineHelpMenuItemHandle = Selector.GetHandle ("clickOnlineHelpMenuItem");
		static readonly IntPtr selClickOrderMenuItemHandle = Selector.GetHandle ("clickOrderMenuItem");
		static readonly IntPtr selClickRegistMenuItemHandle = Selector.GetHandle ("clickRegistMenuItem");
		static readonly IntPtr selClickSupportCenterHandle = Selector.GetHandle ("clickSupportCenter");
		static readonly IntPtr selCShapLogPathHandle = Selector.GetHandle ("cShapLogPath");
		static readonly IntPtr selDelegateHandle = Selector.GetHandle ("delegate");
		static readonly IntPtr selDeviceManagerUIHandle = Selector.GetHandle ("deviceManagerUI");
		static readonly IntPtr selDownloadAppConfigFileHandle = Selector.GetHandle ("downloadAppConfigFile");
		static readonly IntPtr selSetDelegate_Handle = Selector.GetHandle ("setDelegate:");
		static readonly IntPtr selSetDeviceManagerUI_Handle = Selector.GetHandle ("setDeviceManagerUI:");
		static readonly IntPtr selShowMainWindowHandle = Selector.GetHandle ("showMainWindow");
		static readonly IntPtr selShowPreferenceHandle = Selector.GetHandle ("showPreference");
		#endregion
		#region Private Variables
		static readonly IntPtr class_ptr = Class.GetHandle ("SafeEraserUI");
		public override IntPtr ClassHandle { get { return class_ptr; } }
		object __mt_Delegate_var;
		object __mt_DeviceManagerUI_var;
		#endregion
		[EditorBrowsable (EditorBrowsableState.Never)]
		[Export ("init")]
		public SafeEraserUI () : base (NSObjectFlag.Empty)
		{
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
			if (IsDirectBinding) {
				InitializeHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.Init), "init");
			} else {
				InitializeHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.Init), "init");
			}
		}

		[EditorBrowsable (EditorBrowsableState.Never)]
		[Export ("initWithCoder:")]
		public SafeEraserUI (NSCoder coder) : base (NSObjectFlag.Empty)
		{
			throw new InvalidOperationException ("Type does not conform to NSCoding");
		}

		[EditorBrowsable (EditorBrowsableState.Never)]
		public SafeEraserUI (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
		}

		[EditorBrowsable (EditorBrowsableState.Never)]
		public SafeEraserUI (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
		}

		[Export ("applicationShouldTerminate")]
		public virtual bool applicationShouldTerminate ()
		{
			if (IsDirectBinding) {
				return SafeEraserUI1.Messaging.bool_objc_msgSend (this.Handle, selApplicationShouldTerminateHandle);
			} else {
				return SafeEraserUI1.Messaging.bool_objc_msgSendSuper (this.SuperHandle, selApplicationShouldTerminateHandle);
			}
		}

		[Export ("applicationWillTerminate")]
		public virtual void applicationWillTerminate ()
		{
			if (IsDirectBinding) {
				SafeEraserUI1.Messaging.void_objc_msgSend (this.Handle, selApplicationWillTerminateHandle);
			} else {
				SafeEraserUI1.Messaging.void_objc_msgSendSuper (this.SuperHandle, selApplicationWillTerminateHandle);
			}
		}

		[Export ("clickAboutMenuItem")]
		public virtual void clickAboutMenuItem ()
		{
			if (IsDirectBinding) {
				SafeEraserUI1.Messaging.void_objc_msgSend (this.Handle, selClickAboutMenuItemHandle);
			} else {
				SafeEraserUI1.Messaging.void_objc_msgSendSuper (this.SuperHandle, selClickAboutMenuItemHandle);
			}
		}

		[Export ("clickCheckUpdateMenuItem")]
		public virtual void clickCheckUpdateMenuItem ()
		{
			if (IsDirectBinding) {
				SafeEraserUI1.Messaging.void_objc_msgSend (this.Handle, selClickCheckUpdateMenuItemHandle);
			} else {
				SafeEraserUI1.Messaging.void_objc_msgSendSuper (this.SuperHandle, selClickCheckUpdateMenuItemHandle);
			}
		}

		[Export ("clickCustomServiceMenuItem")]
		public virtual void clickCustomServiceMenuItem ()
		{
			if (IsDirectBinding) {
				SafeEraserUI1.Messaging.void_objc_msgSend (this.Handle, selClickCustomServiceMenuItemHandle);
			} else {
				SafeEraserUI1.Messaging.void_objc_msgSendSuper (this.SuperHandle, selClickCustomServiceMenuItemHandle);
			}
		}

		[Export ("clickLiveChatMenuItem")]
		public virtual void clickLiveChatMenuItem ()
		{
			if (IsDirectBinding) {
				SafeEraserUI1.Messaging.void_objc_msgSend (this.Handle, selClickLiveChatMenuItemHandle);
			} else {
				SafeEraserUI1.Messaging.void_objc_msgSendSuper (this.SuperHandle, selClickLiveChatMenuItemHandle);
			}
		}

		[Export ("clickOnlineHelpMenuItem")]
		public virtual void clickOnlineHelpMenuItem ()
		{
			if (IsDirectBinding) {
				SafeEraserUI1.Messaging.void_objc_msgSend (this.Handle, selClickOnlineHelpMenuItemHandle);
			} else {
				SafeEraserUI1.Messaging.void_objc_msgSendSuper (this.SuperHandle, selClickOnlineHelpMenuItemHandle);
			}
		}

		[Export ("clickOrderMenuItem")]
		public virtual void clickOrderMenuItem ()
		{
			if (IsDirectBinding) {
				SafeEraserUI1.Messaging.void_objc_msgSend (this.Handle, selClickOrderMenuItemHandle);
			} else {
				SafeEraserUI1.Messaging.void_objc_msgSendSuper (this.SuperHandle, selClickOrderMenuItemHandle);
			}
		}

		[Export ("clickRegistMenuItem")]
		public virtual void clickRegistMenuItem ()
		{
			if (IsDirectBinding) {
				SafeEraserUI1.Messaging.void_objc_msgSend (this.Handle, selClickRegistMenuItemHandle);
			} else {
				SafeEraserUI1.Messaging.void_objc_msgSendSuper (this.SuperHandle, selClickRegistMenuItemHandle);
			}
		}

		[Export ("clickSupportCenter")]
		public virtual void clickSupportCenter ()
		{
			if (IsDirectBinding) {
				SafeEraserUI1.Messaging.void_objc_msgSend (this.Handle, selClickSupportCenterHandle);
			} else {
				SafeEraserUI1.Messaging.void_objc_msgSendSuper (this.SuperHandle, selClickSupportCenterHandle);
			}
		}

		[Export ("cShapLogPath")]
		public static string CShapLogPath ()
		{
			return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (class_ptr, selCShapLogPathHandle));
		}

		[Export ("downloadAppConfigFile")]
		public virtual void DownloadAppConfigFile ()
		{
			if (IsDirectBinding) {
				SafeEraserUI1.Messaging.void_objc_msgSend (this.Handle, selDownloadAppConfigFileHandle);
			} else {
				SafeEraserUI1.Messaging.void_objc_msgSendSuper (this.SuperHandle, selDownloadAppConfigFileHandle);
			}
		}

		[Export ("showMainWindow")]
		public virtual void ShowMainWindow ()
		{
			if (IsDirectBinding) {
				SafeEraserUI1.Messaging.void_objc_msgSend (this.Handle, selShowMainWindowHandle);
			} else {
				SafeEraserUI1.Messaging.void_objc_msgSendSuper (this.SuperHandle, selShowMainWindowHandle);
			}
		}

		[Export ("showPreference")]
		public virtual void showPreference ()
		{
			if (IsDirectBinding) {
				SafeEraserUI1.Messaging.void_objc_msgSend (this.Handle, selShowPreferenceHandle);
			} else {
				SafeEraserUI1.Messaging.void_objc_msgSendSuper (this.SuperHandle, selShowPreferenceHandle);
			}
		}

		public virtual NSObject Delegate {
			[Export ("delegate")]
			get {
				NSObject ret;
				if (IsDirectBinding) {
					ret = Runtime.GetNSObject (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selDelegateHandle));
				} else {
					ret = Runtime.GetNSObject (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selDelegateHandle));
				}
				__mt_Delegate_var = ret;
				return ret;
			}
			[Export ("setDelegate:")]
			set {
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetDelegate_Handle, value == null ? IntPtr.Zero : value.Handle);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetDelegate_Handle, value == null ? IntPtr.Zero : value.Handle);
				}
				__mt_Delegate_var = value;
			}
		}

		public virtual SEDeviceManager DeviceManagerUI {
			[Export ("deviceManagerUI")]
			get {
				SEDeviceManager ret;
				if (IsDirectBinding) {
					ret = Runtime.GetNSObject<SEDeviceManager> (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selDeviceManagerUIHandle));
				} else {
					ret = Runtime.GetNSObject<SEDeviceManager> (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selDeviceManagerUIHandle));
				}
				__mt_DeviceManagerUI_var = ret;
				return ret;
			}
			[Export ("setDeviceManagerUI:")]
			set {
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetDeviceManagerUI_Handle, value == null ? IntPtr.Zero : value.Handle);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetDeviceManagerUI_Handle, value == null ? IntPtr.Zero : value.Handle);
				}
				__mt_DeviceManagerUI_var = value;
			}
		}

		protected override void Dispose (bool disposing)
		{
			base.Dispose (disposing);
			if (Handle == IntPtr.Zero) {
				__mt_Delegate_var = null;
				__mt_DeviceManagerUI_var = null;
			}
		}
	}
}
