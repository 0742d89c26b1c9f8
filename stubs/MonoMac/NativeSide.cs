// Stand-in for the native side: Cocoa and the SafeEraserCocoa framework (its windows and views),
// which are not rebuilt here. A native object keeps what is set on it and prints every other
// message it receives as one line, e.g.
//   -[SEScanManagerUI scanDeletedDataFinish:] SEScanResult#23 {result: 1, progress: 100}
using System;
using System.IO;
using System.Linq;
using MonoMac.AppKit;
using MonoMac.Foundation;

namespace MonoMac.ObjCRuntime
{
	static class NativeSide
	{
		internal static object Receive (ObjCObject o, IntPtr receiver, string sel, object[] args)
		{
			if (sel == "init")
				return receiver;
			// The few answers the C# side needs to go on.
			if (o.ClassName == "SafeEraserUI" && o.IsClass && sel == "cShapLogPath")
				return NSString.CreateNative (Path.Combine (Path.GetTempPath (), "SafeEraser_csharp.log"));
			if (o.Managed is NSApplication && sel == "terminate:") {
				((NSApplication) o.Managed).Terminate (Runtime.GetNSObject ((IntPtr) args [0]));
				return null;
			}

			// setFoo: stores foo; foo or isFoo answers it.
			if (args.Length == 1 && sel.Length > 4 && sel.StartsWith ("set", StringComparison.Ordinal) && char.IsUpper (sel [3]) && sel.IndexOf (':') == sel.Length - 1) {
				string key = char.ToLowerInvariant (sel [3]) + sel.Substring (4, sel.Length - 5);
				object old;
				lock (o.Values) {
					o.Values.TryGetValue (key, out old);
					o.Values [key] = args [0];
				}
				if (args [0] is IntPtr)
					Runtime.Retain ((IntPtr) args [0]);
				if (old is IntPtr)
					Runtime.Release ((IntPtr) old);
				return null;
			}
			if (args.Length == 0) {
				lock (o.Values) {
					object value;
					if (o.Values.TryGetValue (sel, out value))
						return value;
					if (sel.Length > 2 && sel.StartsWith ("is", StringComparison.Ordinal) && char.IsUpper (sel [2])
					    && o.Values.TryGetValue (char.ToLowerInvariant (sel [2]) + sel.Substring (3), out value))
						return value;
				}
			}
			// YES unless a value was set.
			if (o.ClassName == "SafeEraserUI" && !o.IsClass && sel == "applicationShouldTerminate")
				return true;

			string line = string.Format ("{0}[{1} {2}]", o.IsClass ? "+" : "-", o.ClassName, sel);
			if (args.Length > 0)
				line += " " + string.Join (" ", args.Select (a => Runtime.Format (a, 1)));
			Runtime.Print (receiver, line);
			return null;
		}
	}
}
