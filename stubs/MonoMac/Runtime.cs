// Stand-in for the Objective-C runtime behind MonoMac: every object has a handle, and a message
// sent to a handle reaches either a managed [Export]/[Action] method or the native side
// (NativeSide.cs, standing in for Cocoa and the SafeEraserCocoa framework).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using MonoMac.Foundation;

namespace MonoMac.ObjCRuntime
{
	/// <summary>
	/// One object of the runtime: an instance (with its managed peer, if any) or a class.
	/// Values holds what setFoo: stored; Value is the content of an NSString, NSNumber, NSArray
	/// or NSData.
	/// </summary>
	class ObjCObject
	{
		public string ClassName;
		public bool IsClass;
		public NSObject Managed;
		public object Value;
		public int Retains;
		public readonly Dictionary<string, object> Values = new Dictionary<string, object> ();
	}

	public static class Runtime
	{
		static readonly Dictionary<IntPtr, ObjCObject> objects = new Dictionary<IntPtr, ObjCObject> ();
		static readonly Dictionary<string, IntPtr> classes = new Dictionary<string, IntPtr> ();
		static long nextObject = 1, nextClass = 1L << 40;
		static readonly ConcurrentDictionary<(Type, string), (MethodInfo, bool)> methods = new ConcurrentDictionary<(Type, string), (MethodInfo, bool)> ();
		static readonly object printLock = new object ();
		static TextWriter output;

		/// <summary>Where the native side prints its lines and the console its answers (standard output unless set).</summary>
		public static TextWriter Output {
			get { return output ?? Console.Out; }
			set { output = value; }
		}

		/// <summary>Raised for every line the native side prints, with the handle of the object that received the message.</summary>
		public static event Action<IntPtr, string> Printed;

		#region objects and handles
		internal static IntPtr Alloc (NSObject obj)
		{
			return Add (new ObjCObject { ClassName = ClassName (obj.GetType ()), Managed = obj });
		}

		internal static IntPtr NewNative (string className, object value, int retains = 0)
		{
			return Add (new ObjCObject { ClassName = className, Value = value, Retains = retains });
		}

		static IntPtr Add (ObjCObject o)
		{
			lock (objects) {
				var h = (IntPtr) nextObject++;
				objects [h] = o;
				return h;
			}
		}

		internal static void Attach (NSObject obj, IntPtr handle)
		{
			lock (objects) {
				ObjCObject o;
				if (!objects.TryGetValue (handle, out o))
					objects [handle] = o = new ObjCObject { ClassName = ClassName (obj.GetType ()) };
				if (o.Managed == null)
					o.Managed = obj;
			}
		}

		internal static void Detach (NSObject obj, IntPtr handle)
		{
			lock (objects) {
				ObjCObject o;
				if (objects.TryGetValue (handle, out o) && o.Managed == obj)
					o.Managed = null;
			}
		}

		internal static ObjCObject Find (IntPtr handle)
		{
			lock (objects) {
				ObjCObject o;
				return objects.TryGetValue (handle, out o) ? o : null;
			}
		}

		internal static object ValueOf (IntPtr handle)
		{
			var o = Find (handle);
			return o == null ? null : o.Value;
		}

		internal static void SetValue (IntPtr handle, object value)
		{
			Find (handle).Value = value;
		}

		internal static void Retain (IntPtr handle)
		{
			lock (objects) {
				ObjCObject o;
				if (objects.TryGetValue (handle, out o))
					o.Retains++;
			}
		}

		/// <summary>A native-only object goes away when nothing holds it any more.</summary>
		internal static void Release (IntPtr handle)
		{
			lock (objects) {
				ObjCObject o;
				if (objects.TryGetValue (handle, out o) && --o.Retains <= 0 && o.Managed == null && !o.IsClass)
					objects.Remove (handle);
			}
		}

		internal static IntPtr GetClassHandle (string name)
		{
			lock (objects) {
				IntPtr h;
				if (!classes.TryGetValue (name, out h)) {
					h = (IntPtr) nextClass++;
					classes [name] = h;
					objects [h] = new ObjCObject { ClassName = name, IsClass = true };
				}
				return h;
			}
		}

		/// <summary>The newest object of a class, its subclasses included.</summary>
		internal static IntPtr Newest (string className)
		{
			lock (objects) {
				foreach (var pair in objects.OrderByDescending (p => (long) p.Key)) {
					var o = pair.Value;
					if (o.IsClass)
						continue;
					if (o.ClassName == className)
						return pair.Key;
					for (var t = o.Managed == null ? null : o.Managed.GetType (); t != null; t = t.BaseType)
						if (ClassName (t) == className)
							return pair.Key;
				}
				return IntPtr.Zero;
			}
		}

		internal static string ClassName (Type type)
		{
			var reg = type.GetCustomAttribute<RegisterAttribute> (false);
			return reg != null && reg.Name != null ? reg.Name : type.Name;
		}

		static bool IsWrapper (Type type)
		{
			var reg = type.GetCustomAttribute<RegisterAttribute> (false);
			return reg != null && reg.IsWrapper;
		}

		/// <summary>The managed type registered under a class name, in any loaded assembly.</summary>
		internal static Type RegisteredType (string className)
		{
			foreach (var asm in AppDomain.CurrentDomain.GetAssemblies ()) {
				Type[] types;
				try {
					types = asm.GetTypes ();
				} catch (ReflectionTypeLoadException e) {
					types = e.Types.Where (t => t != null).ToArray ();
				}
				foreach (var t in types)
					if (typeof (NSObject).IsAssignableFrom (t) && t.GetCustomAttribute<RegisterAttribute> (false)?.Name == className)
						return t;
			}
			return null;
		}

		public static NSObject GetNSObject (IntPtr ptr)
		{
			return GetNSObject (ptr, typeof (NSObject));
		}

		public static T GetNSObject<T> (IntPtr ptr) where T : NSObject
		{
			return (T) GetNSObject (ptr, typeof (T));
		}

		/// <summary>The existing managed object of a handle, else a new wrapper of its registered class.</summary>
		static NSObject GetNSObject (IntPtr ptr, Type type)
		{
			if (ptr == IntPtr.Zero)
				return null;
			var o = Find (ptr);
			if (o != null && o.Managed != null && type.IsInstanceOfType (o.Managed))
				return o.Managed;
			if (o != null) {
				var registered = RegisteredType (o.ClassName);
				if (registered != null && type.IsAssignableFrom (registered))
					type = registered;
			}
			return (NSObject) Activator.CreateInstance (type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object [] { ptr }, null);
		}
		#endregion

		#region sending messages
		public static T objc_msgSend<T> (IntPtr receiver, IntPtr selector, params object[] args)
		{
			return As<T> (Send (receiver, selector, args, false));
		}

		public static void objc_msgSend (IntPtr receiver, IntPtr selector, params object[] args)
		{
			Send (receiver, selector, args, false);
		}

		/// <summary>A send to the superclass always reaches the native side.</summary>
		public static T objc_msgSendSuper<T> (IntPtr receiver, IntPtr selector, params object[] args)
		{
			return As<T> (Send (receiver, selector, args, true));
		}

		public static void objc_msgSendSuper (IntPtr receiver, IntPtr selector, params object[] args)
		{
			Send (receiver, selector, args, true);
		}

		/// <summary>
		/// Arguments and answers travel as handles (objects and strings), bool, int, long or
		/// double; a null answer means the message had none.
		/// </summary>
		internal static object Send (IntPtr receiver, IntPtr selector, object[] args, bool super)
		{
			if (receiver == IntPtr.Zero)
				return null;
			var o = Find (receiver);
			if (o == null)
				return null;
			string sel = Selector.GetName (selector);
			var obj = o.Managed;
			if (!super && obj != null) {
				var (method, model) = Lookup (obj.GetType (), sel);
				if (method != null)
					return Invoke (obj, method, args);
				if (model) {
					Print (receiver, string.Format ("-[{0} {1}] not implemented", o.ClassName, sel));
					return null;
				}
			}
			return NativeSide.Receive (o, receiver, sel, args);
		}

		/// <summary>Whether a managed method answers the selector on this object.</summary>
		internal static bool Implements (NSObject obj, IntPtr selector)
		{
			return obj != null && Lookup (obj.GetType (), Selector.GetName (selector)).Item1 != null;
		}

		/// <summary>
		/// Finds the method carrying the selector and the most-derived override of it. It is
		/// called only when that override is declared outside a wrapper class; otherwise the
		/// answer tells whether the selector belongs to a [Model] protocol class.
		/// </summary>
		static (MethodInfo, bool) Lookup (Type type, string sel)
		{
			return methods.GetOrAdd ((type, sel), key => {
				const BindingFlags all = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
				for (var t = type; t != null && t != typeof (object); t = t.BaseType) {
					foreach (var m in t.GetMethods (all)) {
						if (SelectorOf (m) != sel)
							continue;
						var impl = m;
						if (m.IsVirtual) {
							var root = m.GetBaseDefinition ().MethodHandle;
							impl = null;
							for (var d = type; impl == null; d = d.BaseType)
								impl = d.GetMethods (all).FirstOrDefault (x => x.GetBaseDefinition ().MethodHandle == root);
						}
						if (!IsWrapper (impl.DeclaringType))
							return (impl, false);
						return (null, impl.DeclaringType.IsDefined (typeof (ModelAttribute), false));
					}
				}
				return (null, false);
			});
		}

		static string SelectorOf (MethodInfo m)
		{
			var export = m.GetCustomAttribute<ExportAttribute> (false);
			if (export != null)
				return export.Selector;
			if (!m.IsSpecialName)
				return null;
			var prop = m.DeclaringType.GetProperties (BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault (p => p.GetMethod == m || p.SetMethod == m);
			export = prop == null ? null : prop.GetCustomAttribute<ExportAttribute> (false);
			if (export == null)
				return null;
			if (prop.GetMethod == m)
				return export.Selector;
			return "set" + char.ToUpperInvariant (export.Selector [0]) + export.Selector.Substring (1) + ":";
		}

		static object Invoke (NSObject obj, MethodInfo method, object[] args)
		{
			var parameters = method.GetParameters ();
			var values = new object [parameters.Length];
			for (int i = 0; i < values.Length; i++)
				values [i] = FromWire (i < args.Length ? args [i] : null, parameters [i].ParameterType);
			object ret;
			try {
				ret = method.Invoke (obj, values);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
			return method.ReturnType == typeof (void) ? null : ToWire (ret);
		}

		static object FromWire (object value, Type type)
		{
			if (value is IntPtr && typeof (NSObject).IsAssignableFrom (type))
				return GetNSObject ((IntPtr) value, type);
			if (type == typeof (string))
				return value is IntPtr ? NSString.FromHandle ((IntPtr) value) : null;
			if (type == typeof (IntPtr))
				return value is IntPtr ? value : IntPtr.Zero;
			if (value == null)
				return type.IsValueType ? Activator.CreateInstance (type) : null;
			if (value is IntPtr)
				value = (long) (IntPtr) value;
			if (type.IsEnum)
				return Enum.ToObject (type, Convert.ToInt64 (value));
			if (type == typeof (bool))
				return value is bool ? value : Convert.ToInt64 (value) != 0;
			return Convert.ChangeType (value, type, CultureInfo.InvariantCulture);
		}

		static object ToWire (object value)
		{
			if (value == null)
				return IntPtr.Zero;
			if (value is NSObject)
				return ((NSObject) value).Handle;
			if (value is string)
				return NSString.CreateNative ((string) value);
			if (value is Enum)
				return Convert.ChangeType (value, Enum.GetUnderlyingType (value.GetType ()));
			return value;
		}

		static T As<T> (object value)
		{
			if (typeof (T) == typeof (object))
				return (T) value;
			if (value == null)
				return default (T);
			if (typeof (T) == typeof (IntPtr))
				return (T) (object) (value is IntPtr ? (IntPtr) value : IntPtr.Zero);
			return (T) FromWire (value, typeof (T));
		}
		#endregion

		#region printing
		internal static void Print (IntPtr receiver, string line)
		{
			lock (printLock)
				Output.WriteLine (line);
			var printed = Printed;
			if (printed != null)
				printed (receiver, line);
		}

		/// <summary>
		/// A value as the native side shows it: strings quoted, arrays in brackets, objects as
		/// Class#handle followed, down to the given depth, by their stored values.
		/// </summary>
		internal static string Format (object value, int depth)
		{
			if (value == null)
				return "nil";
			if (value is bool)
				return (bool) value ? "true" : "false";
			if (value is IntPtr)
				return FormatObject ((IntPtr) value, depth);
			if (value is IFormattable)
				return ((IFormattable) value).ToString (null, CultureInfo.InvariantCulture);
			return value.ToString ();
		}

		static string FormatObject (IntPtr handle, int depth)
		{
			if (handle == IntPtr.Zero)
				return "nil";
			var o = Find (handle);
			if (o == null)
				return "#" + (long) handle;
			if (o.Value is string)
				return Quote ((string) o.Value);
			if (o.Value is List<IntPtr>) {
				IntPtr[] items;
				lock (o.Value)
					items = ((List<IntPtr>) o.Value).ToArray ();
				return "[" + string.Join (", ", items.Select (i => FormatObject (i, depth - 1))) + "]";
			}
			if (o.Value is ValueType)
				return Format (o.Value, depth);
			var text = new StringBuilder (o.ClassName).Append ('#').Append ((long) handle);
			KeyValuePair<string, object>[] values;
			lock (o.Values)
				values = o.Values.ToArray ();
			if (depth > 0 && values.Length > 0)
				text.Append (" {").Append (string.Join (", ", values.Select (v => v.Key + ": " + Format (v.Value, depth - 1)))).Append ('}');
			return text.ToString ();
		}

		static string Quote (string s)
		{
			return "\"" + s.Replace ("\\", "\\\\").Replace ("\"", "\\\"").Replace ("\n", "\\n").Replace ("\r", "\\r") + "\"";
		}
		#endregion
	}
}
