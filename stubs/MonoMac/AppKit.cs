// Stand-in for MonoMac.AppKit (Cocoa's application, menus and images). The application's run
// loop is the console (UserConsole.cs), which plays the user at the native UI.
using System;
using System.Collections.Generic;
using System.IO;
using MonoMac.Foundation;
using MonoMac.ObjCRuntime;

namespace MonoMac.AppKit
{
	public enum NSApplicationTerminateReply
	{
		Cancel = 0,
		Now = 1,
		Later = 2,
	}

	[Register ("NSApplication", true)]
	public class NSApplication : NSObject
	{
		internal static bool Terminated;

		public NSApplication (IntPtr handle) : base (handle)
		{
		}

		NSApplication ()
		{
		}

		public static NSApplication SharedApplication { get; private set; }

		public NSObject Delegate { get; set; }

		public NSMenu MainMenu { get; set; }

		public static void Init ()
		{
			if (SharedApplication == null)
				SharedApplication = new NSApplication ();
		}

		public static void Main (string[] args)
		{
			Main (args, Console.In);
		}

		/// <summary>
		/// Loads the main nib named in Info.plist (NSMainNibFile) from the program's folder, launches
		/// the application delegate, then runs the console on the given input until quit, the end of
		/// the input or termination.
		/// </summary>
		public static void Main (string[] args, TextReader input)
		{
			Init ();
			var app = SharedApplication;
			var nib = NSBundle.MainBundle.ObjectForInfoDictionary ("NSMainNibFile");
			if (nib != null)
				NibReader.LoadNib (Path.Combine (AppDomain.CurrentDomain.BaseDirectory, nib + ".xib"), app);
			if (app.Delegate != null) {
				Runtime.objc_msgSend (app.Delegate.Handle, Selector.GetHandle ("applicationWillFinishLaunching:"), NSNotification.CreateNative ("NSApplicationWillFinishLaunchingNotification"));
				Runtime.objc_msgSend (app.Delegate.Handle, Selector.GetHandle ("applicationDidFinishLaunching:"), NSNotification.CreateNative ("NSApplicationDidFinishLaunchingNotification"));
			}
			UserConsole.Run (input);
			if (!Terminated)
				app.Terminate (app);
		}

		/// <summary>Asks the delegate whether to quit; when it agrees, tells it and ends the run loop.</summary>
		public void Terminate (NSObject sender)
		{
			if (Delegate != null) {
				object reply = Runtime.objc_msgSend<object> (Delegate.Handle, Selector.GetHandle ("applicationShouldTerminate:"), Handle);
				// Any reply other than Now, Later included, cancels the quit here, whereas Cocoa
				// waits on Later for replyToApplicationShouldTerminate:. A null reply counts as
				// agreement.
				if (reply != null && Convert.ToInt64 (reply) != (long) NSApplicationTerminateReply.Now)
					return;
				Runtime.objc_msgSend (Delegate.Handle, Selector.GetHandle ("applicationWillTerminate:"), NSNotification.CreateNative ("NSApplicationWillTerminateNotification"));
			}
			// Only sets the flag that ends Main, whereas Cocoa's terminate: exits the process and
			// does not return.
			Terminated = true;
		}
	}

	[Register ("NSApplicationDelegate", true)]
	[Model]
	public class NSApplicationDelegate : NSObject
	{
		public NSApplicationDelegate ()
		{
		}

		public NSApplicationDelegate (IntPtr handle) : base (handle)
		{
		}

		[Export ("applicationWillFinishLaunching:")]
		public virtual void WillFinishLaunching (NSNotification notification)
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}

		[Export ("applicationDidFinishLaunching:")]
		public virtual void FinishedLaunching (NSObject notification)
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}

		[Export ("applicationShouldTerminate:")]
		public virtual NSApplicationTerminateReply ApplicationShouldTerminate (NSApplication sender)
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}

		[Export ("applicationWillTerminate:")]
		public virtual void WillTerminate (NSNotification notification)
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}
	}

	[Register ("NSMenu", true)]
	public class NSMenu : NSObject
	{
		readonly List<NSMenuItem> items = new List<NSMenuItem> ();

		public NSMenu ()
		{
		}

		public NSMenu (IntPtr handle) : base (handle)
		{
		}

		public string Title { get; set; }

		public int Count {
			get { return items.Count; }
		}

		public NSMenuItem ItemAt (int index)
		{
			return items [index];
		}

		public NSMenuItem[] ItemArray ()
		{
			return items.ToArray ();
		}

		internal void AddItem (NSMenuItem item)
		{
			items.Add (item);
		}
	}

	[Register ("NSMenuItem", true)]
	public class NSMenuItem : NSObject
	{
		public NSMenuItem ()
		{
		}

		public NSMenuItem (IntPtr handle) : base (handle)
		{
		}

		public string Title { get; set; }
		public NSObject Target { get; set; }
		public Selector Action { get; set; }
		public NSMenu Submenu { get; set; }
		public bool Hidden { get; set; }

		public bool HasSubmenu {
			get { return Submenu != null; }
		}
	}

	[Register ("NSImage", true)]
	public class NSImage : NSObject
	{
		public NSImage (IntPtr handle) : base (handle)
		{
		}

		public NSImage (NSData data)
		{
			Runtime.SetValue (Handle, Runtime.ValueOf (data.Handle));
		}
	}
}
