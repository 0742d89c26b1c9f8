// Stand-in for MonoMac.ObjCRuntime and the Objective-C runtime: selectors, classes and the
// dynamic loader. Objects, handles and message dispatch live in Runtime.cs.
using System;
using System.Collections.Generic;

namespace MonoMac.ObjCRuntime
{
	public class Selector
	{
		static readonly Dictionary<string, IntPtr> handles = new Dictionary<string, IntPtr> ();
		static readonly Dictionary<IntPtr, string> names = new Dictionary<IntPtr, string> ();
		// Selector handles have their own range, apart from object and class handles.
		static long next = 1L << 48;

		public static readonly IntPtr Init = GetHandle ("init");

		IntPtr handle;

		public Selector (string name)
		{
			handle = GetHandle (name);
		}

		public Selector (IntPtr sel)
		{
			handle = sel;
		}

		public IntPtr Handle {
			get { return handle; }
		}

		public string Name {
			get { return GetName (handle); }
		}

		public static IntPtr GetHandle (string name)
		{
			lock (handles) {
				IntPtr h;
				if (!handles.TryGetValue (name, out h)) {
					h = (IntPtr) next++;
					handles [name] = h;
					names [h] = name;
				}
				return h;
			}
		}

		internal static string GetName (IntPtr sel)
		{
			lock (handles) {
				string name;
				return names.TryGetValue (sel, out name) ? name : null;
			}
		}

		public static bool operator == (Selector a, Selector b)
		{
			if (ReferenceEquals (a, null))
				return ReferenceEquals (b, null);
			return !ReferenceEquals (b, null) && a.handle == b.handle;
		}

		public static bool operator != (Selector a, Selector b)
		{
			return !(a == b);
		}

		public override bool Equals (object obj)
		{
			return this == (obj as Selector);
		}

		public override int GetHashCode ()
		{
			return handle.GetHashCode ();
		}
	}

	public class Class
	{
		public static IntPtr GetHandle (string name)
		{
			return Runtime.GetClassHandle (name);
		}
	}

	/// <summary>
	/// The bundle's frameworks are stood in by stubs/, so every library opens: each path gets a
	/// handle of its own, the same one when opened again.
	/// </summary>
	public static class Dlfcn
	{
		static readonly List<string> opened = new List<string> ();

		public static IntPtr dlopen (string path, int mode)
		{
			lock (opened) {
				int i = opened.IndexOf (path);
				if (i < 0) {
					opened.Add (path);
					i = opened.Count - 1;
				}
				return (IntPtr) (i + 1);
			}
		}

		public static string dlerror ()
		{
			return null;
		}
	}
}
