// Stand-in for MonoMac.Foundation: NSObject and the Foundation classes the bindings and the app
// use, kept as objects of the stand-in runtime (Runtime.cs).
using System;
using System.Collections.Generic;
using System.IO;
using MonoMac.AppKit;
using MonoMac.ObjCRuntime;

namespace MonoMac.Foundation
{
	/// <summary>Names the Objective-C class of a managed class; isWrapper marks a binding of a native class.</summary>
	[AttributeUsage (AttributeTargets.Class)]
	public class RegisterAttribute : Attribute
	{
		public RegisterAttribute ()
		{
		}

		public RegisterAttribute (string name)
		{
			Name = name;
		}

		public RegisterAttribute (string name, bool isWrapper)
		{
			Name = name;
			IsWrapper = isWrapper;
		}

		public string Name { get; set; }
		public bool IsWrapper { get; set; }
	}

	[AttributeUsage (AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property)]
	public class ExportAttribute : Attribute
	{
		public ExportAttribute (string selector)
		{
			Selector = selector;
		}

		public string Selector { get; set; }
	}

	[AttributeUsage (AttributeTargets.Method)]
	public class ActionAttribute : ExportAttribute
	{
		public ActionAttribute (string selector) : base (selector)
		{
		}
	}

	/// <summary>Marks a protocol class whose methods the app implements.</summary>
	[AttributeUsage (AttributeTargets.Class)]
	public class ModelAttribute : Attribute
	{
	}

	public class You_Should_Not_Call_base_In_This_Method : Exception
	{
	}

	public class NSObjectFlag
	{
		public static readonly NSObjectFlag Empty = null;
	}

	[Register ("NSObject", true)]
	public class NSObject : IDisposable
	{
		IntPtr handle;

		public NSObject ()
		{
			handle = Runtime.Alloc (this);
		}

		public NSObject (NSObjectFlag x)
		{
			handle = Runtime.Alloc (this);
		}

		public NSObject (IntPtr handle)
		{
			this.handle = handle;
			Runtime.Attach (this, handle);
		}

		public IntPtr Handle {
			get { return handle; }
		}

		/// <summary>Messages sent through objc_msgSendSuper to this go to the object's native side.</summary>
		public IntPtr SuperHandle {
			// Gives the object's own handle, unlike MonoMac, where SuperHandle points at an
			// objc_super record so that the message reaches the superclass implementation.
			get { return handle; }
		}

		public virtual IntPtr ClassHandle {
			get { return Class.GetHandle (Runtime.ClassName (GetType ())); }
		}

		protected bool IsDirectBinding { get; set; }

		protected void InitializeHandle (IntPtr handle, string initSelector)
		{
			if (handle == IntPtr.Zero)
				throw new Exception (string.Format ("Could not initialize an instance of the type '{0}': the native '{1}' method returned nil.", GetType ().FullName, initSelector));
			if (handle != this.handle) {
				Runtime.Detach (this, this.handle);
				this.handle = handle;
				Runtime.Attach (this, handle);
			}
		}

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		protected virtual void Dispose (bool disposing)
		{
			Runtime.Detach (this, handle);
			handle = IntPtr.Zero;
		}
	}

	[Register ("NSString", true)]
	public class NSString : NSObject
	{
		public NSString (string str)
		{
			Runtime.SetValue (Handle, str);
		}

		public NSString (IntPtr handle) : base (handle)
		{
		}

		/// <summary>A native string for one message; the caller releases it with ReleaseNative.</summary>
		public static IntPtr CreateNative (string str)
		{
			return str == null ? IntPtr.Zero : Runtime.NewNative ("NSString", str, 1);
		}

		public static void ReleaseNative (IntPtr handle)
		{
			Runtime.Release (handle);
		}

		public static string FromHandle (IntPtr handle)
		{
			return Runtime.ValueOf (handle) as string;
		}

		public NSString ExpandTildeInPath ()
		{
			string s = ToString ();
			// Only a leading ~ is replaced, by the current user's home folder joined on with no
			// separator added, so ~name/x does not become that user's home as it does in Cocoa.
			if (s.StartsWith ("~", StringComparison.Ordinal))
				s = Environment.GetFolderPath (Environment.SpecialFolder.UserProfile, Environment.SpecialFolderOption.DoNotVerify) + s.Substring (1);
			return new NSString (s);
		}

		public override string ToString ()
		{
			return FromHandle (Handle);
		}

		public static explicit operator string (NSString str)
		{
			return str == null ? null : str.ToString ();
		}

		public static explicit operator NSString (string str)
		{
			return str == null ? null : new NSString (str);
		}
	}

	[Register ("NSNumber", true)]
	public class NSNumber : NSObject
	{
		internal NSNumber (object value)
		{
			Runtime.SetValue (Handle, value);
		}

		public NSNumber (IntPtr handle) : base (handle)
		{
		}

		public int IntValue {
			get { return Convert.ToInt32 (Runtime.ValueOf (Handle)); }
		}
	}

	[Register ("NSArray", true)]
	public class NSArray : NSObject
	{
		internal NSArray ()
		{
			Runtime.SetValue (Handle, new List<IntPtr> ());
		}

		public NSArray (IntPtr handle) : base (handle)
		{
		}

		/// <summary>A native array holding the given handles.</summary>
		internal static IntPtr CreateNative (List<IntPtr> items)
		{
			foreach (var item in items)
				Runtime.Retain (item);
			return Runtime.NewNative ("NSArray", items);
		}

		List<IntPtr> Items {
			get { return (List<IntPtr>) Runtime.ValueOf (Handle); }
		}

		public uint Count {
			get { lock (Items) return (uint) Items.Count; }
		}

		public IntPtr ValueAt (uint idx)
		{
			lock (Items)
				return Items [(int) idx];
		}

		protected void AddHandle (IntPtr item)
		{
			Runtime.Retain (item);
			lock (Items)
				Items.Add (item);
		}
	}

	[Register ("NSMutableArray", true)]
	public class NSMutableArray : NSArray
	{
		public NSMutableArray ()
		{
		}

		public NSMutableArray (IntPtr handle) : base (handle)
		{
		}

		public void Add (NSObject obj)
		{
			AddHandle (obj.Handle);
		}
	}

	[Register ("NSMutableDictionary", true)]
	public class NSMutableDictionary : NSObject
	{
		public NSMutableDictionary (IntPtr handle) : base (handle)
		{
		}
	}

	[Register ("NSData", true)]
	public class NSData : NSObject
	{
		public NSData (IntPtr handle) : base (handle)
		{
		}

		NSData (byte[] bytes)
		{
			Runtime.SetValue (Handle, bytes);
		}

		public static NSData FromArray (byte[] buffer)
		{
			return new NSData ((byte[]) buffer.Clone ());
		}
	}

	[Register ("NSCoder", true)]
	public class NSCoder : NSObject
	{
		public NSCoder (IntPtr handle) : base (handle)
		{
		}
	}

	[Register ("NSNotification", true)]
	public class NSNotification : NSObject
	{
		public NSNotification (IntPtr handle) : base (handle)
		{
		}

		internal static IntPtr CreateNative (string name)
		{
			var h = Runtime.NewNative ("NSNotification", null);
			var arg = NSString.CreateNative (name);
			Runtime.objc_msgSend (h, Selector.GetHandle ("setName:"), arg);
			NSString.ReleaseNative (arg);
			return h;
		}
	}

	/// <summary>The program's bundle: Info.plist from the program's folder; no strings table ships.</summary>
	[Register ("NSBundle", true)]
	public class NSBundle : NSObject
	{
		static NSBundle main;
		Dictionary<string, object> info;

		public NSBundle (IntPtr handle) : base (handle)
		{
		}

		NSBundle (Dictionary<string, object> info)
		{
			this.info = info;
		}

		public static NSBundle MainBundle {
			get {
				if (main == null)
					main = new NSBundle (NibReader.ReadPlist (Path.Combine (AppDomain.CurrentDomain.BaseDirectory, "Info.plist")));
				return main;
			}
		}

		public NSObject ObjectForInfoDictionary (string key)
		{
			object value;
			if (!info.TryGetValue (key, out value))
				return null;
			if (value is string)
				return new NSString ((string) value);
			// Every non-string value is wrapped as an NSNumber, while Cocoa returns the plist's
			// own type, such as an NSArray or NSDictionary.
			return new NSNumber (value);
		}

		public string LocalizedString (string key, string comment)
		{
			// Always returns the key and ignores comment, whereas Cocoa looks the key up in the
			// bundle's strings table and falls back to the key only when it is missing.
			return key;
		}
	}
}
