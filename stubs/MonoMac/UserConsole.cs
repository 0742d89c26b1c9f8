// Stand-in for the user at the native SafeEraserCocoa UI: one command a line, sent as the UI
// would send it.
//   <object> <selector> [args…]   object: app (the application delegate), #N (handle N) or a class
//                                 name (its newest object), each optionally followed by .key.key
//                                 (stored values or exported getters);
//                                 args: integers, true/false, words or "quoted strings", #N,
//                                 [a,b] (an NSArray of NSNumber / NSString / objects)
//   <object>                      shows the object
//   click <menu title>            sends the menu item's action to its target
//   quit                          ends
// An answer is printed as "=> value".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using MonoMac.Foundation;
using MonoMac.ObjCRuntime;

namespace MonoMac.AppKit
{
	public static class UserConsole
	{
		/// <summary>Runs commands from input until quit, the end of the input or the application's termination.</summary>
		public static void Run (TextReader input)
		{
			string line;
			NSApplication.Terminated = false;
			while (!NSApplication.Terminated && (line = input.ReadLine ()) != null) {
				line = line.Trim ();
				if (line.Length == 0)
					continue;
				if (line == "quit")
					break;
				string answer;
				try {
					answer = Execute (line);
				} catch (Exception e) {
					answer = "! " + e.Message;
				}
				if (answer != null)
					Runtime.Output.WriteLine (answer.StartsWith ("! ", StringComparison.Ordinal) ? answer : "=> " + answer);
			}
		}

		/// <summary>Runs one command; returns its answer as the console shows it, or null when it has none.</summary>
		public static string Execute (string line)
		{
			var words = Split (line.Trim (), ' ');
			if (words [0] == "click")
				return Click (Unquote (line.Trim ().Substring (5).Trim ()));
			IntPtr receiver = Resolve (words [0]);
			if (words.Count == 1)
				return Runtime.Format (receiver, 1);
			var args = words.Skip (2).Select (Argument).ToArray ();
			object answer = Runtime.Send (receiver, Selector.GetHandle (words [1]), args, false);
			return answer == null ? null : Runtime.Format (answer, 1);
		}

		static string Click (string title)
		{
			var app = NSApplication.SharedApplication;
			var item = app == null ? null : Find (app.MainMenu, title);
			if (item == null)
				throw new InvalidOperationException ("no menu item " + title);
			var target = item.Target;
			if (target == null)
				target = Runtime.Implements (app.Delegate, item.Action.Handle) ? app.Delegate : app;
			object answer = Runtime.Send (target.Handle, item.Action.Handle, new object [] { item.Handle }, false);
			return answer == null ? null : Runtime.Format (answer, 1);
		}

		static NSMenuItem Find (NSMenu menu, string title)
		{
			if (menu == null)
				return null;
			foreach (var item in menu.ItemArray ()) {
				if (item.Hidden)
					continue;
				if (!item.HasSubmenu && string.Equals (item.Title, title, StringComparison.OrdinalIgnoreCase))
					return item;
				var found = Find (item.Submenu, title);
				if (found != null)
					return found;
			}
			return null;
		}

		static IntPtr Resolve (string path)
		{
			var keys = path.Split ('.');
			IntPtr handle;
			if (keys [0] == "app") {
				var app = NSApplication.SharedApplication;
				handle = app == null || app.Delegate == null ? IntPtr.Zero : app.Delegate.Handle;
			} else if (keys [0].StartsWith ("#", StringComparison.Ordinal)) {
				handle = (IntPtr) long.Parse (keys [0].Substring (1), CultureInfo.InvariantCulture);
			} else {
				handle = Runtime.Newest (keys [0]);
			}
			for (int i = 0; ; i++) {
				if (handle == IntPtr.Zero || Runtime.Find (handle) == null)
					throw new InvalidOperationException ("no object " + string.Join (".", keys.Take (i + 1)));
				if (i + 1 == keys.Length)
					return handle;
				handle = Runtime.objc_msgSend<IntPtr> (handle, Selector.GetHandle (keys [i + 1]));
			}
		}

		static object Argument (string word)
		{
			long n;
			if (word.StartsWith ("[", StringComparison.Ordinal) && word.EndsWith ("]", StringComparison.Ordinal)) {
				var items = new List<IntPtr> ();
				foreach (var w in Split (word.Substring (1, word.Length - 2), ','))
					items.Add (Handle (Argument (w.Trim ())));
				return NSArray.CreateNative (items);
			}
			if (word.StartsWith ("\"", StringComparison.Ordinal))
				return Runtime.NewNative ("NSString", Unquote (word));
			if (word == "true" || word == "false")
				return word == "true";
			if (word.StartsWith ("#", StringComparison.Ordinal) && long.TryParse (word.Substring (1), NumberStyles.Integer, CultureInfo.InvariantCulture, out n))
				return (IntPtr) n;
			if (long.TryParse (word, NumberStyles.Integer, CultureInfo.InvariantCulture, out n))
				return n >= int.MinValue && n <= int.MaxValue ? (object) (int) n : n;
			return Runtime.NewNative ("NSString", word);
		}

		/// <summary>An array element as an object: numbers and booleans become NSNumbers.</summary>
		static IntPtr Handle (object value)
		{
			return value is IntPtr ? (IntPtr) value : Runtime.NewNative ("NSNumber", value);
		}

		/// <summary>Splits at the separator outside quotes and brackets.</summary>
		static List<string> Split (string text, char separator)
		{
			var parts = new List<string> ();
			var part = new StringBuilder ();
			int depth = 0;
			bool quoted = false;
			for (int i = 0; i < text.Length; i++) {
				char c = text [i];
				if (quoted) {
					if (c == '\\' && i + 1 < text.Length)
						part.Append (c).Append (text [++i]);
					else {
						quoted = c != '"';
						part.Append (c);
					}
					continue;
				}
				if (c == separator && depth == 0) {
					if (part.Length > 0 || separator != ' ')
						parts.Add (part.ToString ());
					part.Clear ();
					continue;
				}
				if (c == '"')
					quoted = true;
				else if (c == '[')
					depth++;
				else if (c == ']')
					depth--;
				part.Append (c);
			}
			if (part.Length > 0 || (separator != ' ' && parts.Count > 0))
				parts.Add (part.ToString ());
			return parts;
		}

		static string Unquote (string word)
		{
			if (word.Length < 2 || word [0] != '"' || word [word.Length - 1] != '"')
				return word;
			var s = new StringBuilder ();
			for (int i = 1; i < word.Length - 1; i++) {
				char c = word [i];
				if (c == '\\' && i + 1 < word.Length - 1) {
					c = word [++i];
					if (c == 'n')
						c = '\n';
				}
				s.Append (c);
			}
			return s.ToString ();
		}
	}
}
