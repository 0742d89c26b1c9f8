/*
 * Starts the Cocoa app and connects its menus to the UI object. On launch it first sets up file
 * tracing, then creates the UI and has it download its config file. Next it gives the UI a
 * device-manager bridge, retitles and localizes the main menu, and finally shows the main window.
 * Quitting is decided by the UI object, and each menu action forwards to one UI method. Every menu
 * handler except Quit uses _safeEraserUI without a null check, so those handlers rely on
 * FinishedLaunching having already run.
 */
using System;
using System.Diagnostics;
using System.IO;

using MonoMac.Foundation;
using MonoMac.AppKit;
using MonoMac.ObjCRuntime;

using SafeEraserCocoa;
using ZALRELIN.Device.IOS;
using ZALRELIN.Common.Log;

namespace SafeEraser
{
	[Register ("AppDelegate")]
	public class AppDelegate : NSApplicationDelegate
	{		
		/// <summary>
		/// Stays null until FinishedLaunching. The terminate handlers check for that null before
		/// using it.
		/// </summary>
		private SafeEraserUI _safeEraserUI;
		private DeviceManager _deviceManager;
		
		public AppDelegate ()
		{
		}
		
		public override void WillFinishLaunching (NSNotification notification)
		{
		}
		
		public override void FinishedLaunching (NSObject notification)
		{
			// Tracing is set up first so that the steps after it can already write to the log
			// file.
			InitLogTrace ();
			
			_safeEraserUI = new SafeEraserUI();
			_safeEraserUI.Delegate = this;
			_safeEraserUI.DownloadAppConfigFile();
			 
			// The UI's device manager is assigned before DeviceManager is built, because
			// DeviceManager's constructor registers itself as that object's listen delegate.
			_safeEraserUI.DeviceManagerUI = new SEDeviceManager();
			_deviceManager = new DeviceManager(_safeEraserUI.DeviceManagerUI);
			
			// The menu titles are fixed before the window appears, so the user never sees the raw
			// nib titles.
			correctMainMenu();
			_safeEraserUI.ShowMainWindow();
		}
	
		public override NSApplicationTerminateReply ApplicationShouldTerminate (NSApplication sender)
		{
			// If launching never created the UI, there is nothing to ask, so the app quits at
			// once.
			if(_safeEraserUI != null) {
				// The UI decides whether to quit: false gives Cancel and the app keeps running.
				if(_safeEraserUI.applicationShouldTerminate()) {
					return NSApplicationTerminateReply.Now;
				}
				return NSApplicationTerminateReply.Cancel;
			}		
			
			return NSApplicationTerminateReply.Now;
		}	
		
		public override void WillTerminate (NSNotification notification)
		{
			if(_safeEraserUI != null) {
				_safeEraserUI.applicationWillTerminate();
			}	
		}
		
		#region Clicked Menu Action
		[Action("clickQuitMenu:")]
		private void clickQuitMenu(NSObject sender)
		{
			NSApplication.SharedApplication.Terminate (sender);
		}
		
		[Action("clickAboutMenu:")]
		private void clickAboutMenu(NSObject sender)
		{
			_safeEraserUI.clickAboutMenuItem();
		}
		
		[Action("clickContctCustomMenu:")]
		private void clickContctCustomMenu(NSObject sender)
		{
			_safeEraserUI.clickCustomServiceMenuItem();		
		}
		
		[Action("clickLiveChatMenu:")]
		private void clickLiveChatMenu(NSObject sender)
		{
			_safeEraserUI.clickLiveChatMenuItem();
		}
		
		[Action("clickOnlineHelpMenu:")]
		private void clickOnlineHelpMenu(NSObject sender)
		{
			_safeEraserUI.clickOnlineHelpMenuItem();
		}
		
		[Action("clickOrderMenu:")]
		private void clickOrderMenu(NSObject sender)
		{
			_safeEraserUI.clickOrderMenuItem();
		}
		
		[Action("clickPreferencesMenu:")]
		private void clickPreferencesMenu(NSObject sender)
		{
			_safeEraserUI.showPreference();
		}

		[Action("clickSupportCenter:")]
		private void clickSupportCenter(NSObject sender)
		{
			_safeEraserUI.clickSupportCenter();		
		}

		[Action("clickRegisterMenu:")]
		private void clickRegisterMenu(NSObject sender)
		{
			_safeEraserUI.clickRegistMenuItem();
		}

		[Action("clickUpdateMenu:")]
		private void clickUpdateMenu(NSObject sender)
		{
			_safeEraserUI.clickCheckUpdateMenuItem();
		}
				
		#endregion
				
		#region app log
		// 判断文件是否存在 (判断文件是否大于maxSzie,如果大于则删除文件)
		private void DeleteLogFileIfTooLarge(string filePath,long maxSzie)
		{
			// An empty path skips the check. Any exception from FileInfo or Delete is swallowed so
			// that logging setup still continues.
			if (filePath.Length > 0) {
				if (File.Exists(filePath)) {
					try {
						FileInfo fileInfo= new FileInfo(filePath);
						// The test is strictly greater, so a file of exactly maxSzie bytes is kept
						// and the whole file is deleted only when it is larger.
						if(fileInfo.Length > maxSzie){
							File.Delete (filePath);
						}
					}
					catch {}
				}
			}
		}
		
		public string CocoaLogPath()
		{
			string currentDirectory= AppDomain.CurrentDomain.BaseDirectory.TrimEnd(System.IO.Path.DirectorySeparatorChar);
			// Going up three directory levels from the base directory (without its trailing
			// separator) places the log outside the app bundle.
			for( int i=0;i<3;i++) {
				// Example: a base "/A/X.app/Contents/Resources/" is trimmed to
				// "/A/X.app/Contents/Resources", then becomes "/A/X.app/Contents", "/A/X.app" and
				// finally "/A".
				currentDirectory= System.IO.Path.GetDirectoryName(currentDirectory);
			}
			return System.IO.Path.Combine(currentDirectory,"SafeEraser_cocoa.log");
		}
		
		public string TransLowLogPath()
		{			
			// InitLogTrace logs to this path, not to CocoaLogPath.
			return SafeEraserUI.CShapLogPath();
		}
		
		private void InitLogTrace()
		{
			string logFilePath = TransLowLogPath();
			// The limit is 3 * 1024 * 1024 = 3,145,728 bytes, checked before the listener opens
			// the file.
			DeleteLogFileIfTooLarge (logFilePath, 3 * 1024 * 1024);
			
			// With AutoFlush on, each trace write reaches the file without an explicit Flush call.
			Trace.AutoFlush = true;		
			TextWriterTraceListener logTraceListener = new TextWriterTraceListener (logFilePath);
			logTraceListener.TraceOutputOptions |= TraceOptions.DateTime;					
			Trace.Listeners.Add (logTraceListener);
			
			// Writes the bundle's CFBundleName and CFBundleVersion as the first trace entry.
			Loger.WriteLine (String.Format("|Version|: {0}.{1}",NSBundle.MainBundle.ObjectForInfoDictionary("CFBundleName"),NSBundle.MainBundle.ObjectForInfoDictionary("CFBundleVersion")), LogerLevel.Critical);
		}
		#endregion
		
		/// <summary>
		/// Searches depth first and returns the first match, or null if none is found. A null
		/// target matches any target. An item that has a submenu is never matched itself; only its
		/// descendants are searched.
		/// </summary>
		private NSMenuItem findMenuItem(NSMenu menu, NSObject target, Selector selector) {
			
			foreach (var item in menu.ItemArray()) {
				if (!item.HasSubmenu){
					if(item.Target == target || target == null){
						if(item.Action == selector) {
							return item;
						}	
					}	
				}
				else {
					NSMenuItem menuItem = findMenuItem(item.Submenu, target, selector);
					if (menuItem != null) {
						return menuItem;
					}
				}
			}
			
			return null;
		}
		
		private void localizedStringMenu(NSMenu menu) {
			// Each title is used as its own lookup key. NSBundle gives the key back unchanged when
			// no translation exists.
			if (menu.Title != null) {
				menu.Title= NSBundle.MainBundle.LocalizedString(menu.Title, "");
			}
			for (int i = 0; i < menu.Count; i++)  {
				NSMenuItem menuItem = menu.ItemAt (i);
				menuItem.Title= NSBundle.MainBundle.LocalizedString (menuItem.Title, "");
				if (menuItem.HasSubmenu)  {
					localizedStringMenu (menuItem.Submenu);
				}
			}
		}
		
		private void correctMainMenu()
		{
			// Setup MainMenu Items
			NSString appName = (NSString)NSBundle.MainBundle.ObjectForInfoDictionary ("CFBundleName");
			// These three items must exist in the main menu, because their results are used
			// without a null check.
			NSMenuItem quitMenuItem = findMenuItem(NSApplication.SharedApplication.MainMenu, this, new Selector("clickQuitMenu:"));  
			NSMenuItem aboutMenuItem = findMenuItem (NSApplication.SharedApplication.MainMenu, null, new Selector ("orderFrontStandardAboutPanel:"));
			NSMenuItem hideMenuItem = findMenuItem(NSApplication.SharedApplication.MainMenu, NSApplication.SharedApplication, new Selector("hide:"));
			// The Cocoa "%@" placeholder becomes "{0}" so String.Format can insert the app name.
			// For example, "Quit %@" becomes "Quit {0}".
			quitMenuItem.Title = String.Format(NSBundle.MainBundle.LocalizedString ("Quit %@", "").Replace ("%@", "{0}"), appName);
			aboutMenuItem.Title = String.Format(NSBundle.MainBundle.LocalizedString ("About %@", "").Replace ("%@", "{0}"), appName);
			hideMenuItem.Title = String.Format(NSBundle.MainBundle.LocalizedString ("Hide %@", "").Replace ("%@", "{0}"), appName);
			
			// This runs after the three titles above are set, so those already formatted titles
			// are looked up once more as keys.
			localizedStringMenu(NSApplication.SharedApplication.MainMenu);
			
			// This item may be absent, and it is hidden only when found.
			NSMenuItem  dockQuitMenuItem = findMenuItem(NSApplication.SharedApplication.MainMenu, this, new Selector("clickDockQuitMenu:"));
			if (dockQuitMenuItem != null) {
				dockQuitMenuItem.Hidden = true;
			}
			
			// 设置 app 菜单名字
			NSApplication.SharedApplication.MainMenu.ItemAt(0).Title= (String)appName;
			// Item 0 is taken to be the application menu, so both it and its submenu get the
			// bundle name.
			NSApplication.SharedApplication.MainMenu.ItemAt(0).Submenu.Title= (String)appName;
		}
	}
}
