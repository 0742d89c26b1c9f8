// Stand-in for Cocoa's bundle and nib loading: reads Info.plist and the main .xib with System.Xml.
//
// Supported subset:
// - Info.plist: a <plist><dict> of <key> followed by <string>, <integer>, <real>, <true/> or <false/>.
// - .xib: Interface Builder's document format. Under <objects>:
//   <customObject id=… customClass=…/>: id -1 (First Responder) is no object (the responder chain:
//     the app delegate when it implements the action, else the application); id -2 (File's Owner),
//     -3 (Application) and customClass "NSApplication" are the application; any other customClass
//     is created from the managed class registered under that name, or as a native object of that
//     class. <connections><outlet property="delegate" destination="ID"/></connections> on the
//     application sets its delegate.
//   <menu title=… systemMenu="main"> (else the first top-level <menu>) becomes the main menu: its
//     <items> hold <menuItem title=… hidden="YES"?> with <connections><action selector="hide:"
//     target="ID"/></connections> and an optional submenu <menu key="submenu" title=…>.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using MonoMac.Foundation;
using MonoMac.ObjCRuntime;

namespace MonoMac.AppKit
{
	static class NibReader
	{
		internal static Dictionary<string, object> ReadPlist (string path)
		{
			var info = new Dictionary<string, object> ();
			if (!File.Exists (path))
				return info;
			var dict = XDocument.Load (path).Root.Element ("dict");
			string key = null;
			foreach (var e in dict.Elements ()) {
				if (e.Name == "key") {
					key = e.Value;
					continue;
				}
				switch (e.Name.LocalName) {
				case "string": info [key] = e.Value; break;
				case "integer": info [key] = long.Parse (e.Value, CultureInfo.InvariantCulture); break;
				case "real": info [key] = double.Parse (e.Value, CultureInfo.InvariantCulture); break;
				case "true": info [key] = true; break;
				case "false": info [key] = false; break;
				}
			}
			return info;
		}

		internal static void LoadNib (string path, NSApplication app)
		{
			var objects = XDocument.Load (path).Root.Element ("objects");
			var byId = new Dictionary<string, NSObject> ();
			foreach (var e in objects.Descendants ("customObject")) {
				string id = (string) e.Attribute ("id"), cls = (string) e.Attribute ("customClass");
				if (id == "-1")
					continue;
				if (id == "-2" || id == "-3" || cls == "NSApplication") {
					byId [id] = app;
					continue;
				}
				var type = cls == null ? null : Runtime.RegisteredType (cls);
				byId [id] = type != null ? (NSObject) Activator.CreateInstance (type, true)
					: Runtime.GetNSObject (Runtime.NewNative (cls ?? "NSObject", null));
			}
			foreach (var outlet in objects.Descendants ("outlet")) {
				var owner = outlet.Parent.Parent;
				NSObject obj;
				if ((string) outlet.Attribute ("property") == "delegate" && byId.TryGetValue ((string) owner.Attribute ("id"), out obj) && obj == app)
					app.Delegate = byId [(string) outlet.Attribute ("destination")];
			}
			var menu = objects.Elements ("menu").FirstOrDefault (m => (string) m.Attribute ("systemMenu") == "main")
				?? objects.Elements ("menu").FirstOrDefault ();
			if (menu != null)
				app.MainMenu = BuildMenu (menu, byId);
		}

		static NSMenu BuildMenu (XElement e, Dictionary<string, NSObject> byId)
		{
			var menu = new NSMenu { Title = (string) e.Attribute ("title") };
			var items = e.Element ("items");
			if (items == null)
				return menu;
			foreach (var i in items.Elements ("menuItem")) {
				var item = new NSMenuItem { Title = (string) i.Attribute ("title") ?? "", Hidden = (string) i.Attribute ("hidden") == "YES" };
				var action = i.Element ("connections")?.Element ("action");
				if (action != null) {
					NSObject target;
					item.Action = new Selector ((string) action.Attribute ("selector"));
					byId.TryGetValue ((string) action.Attribute ("target") ?? "-1", out target);
					item.Target = target;
				}
				var submenu = i.Element ("menu");
				if (submenu != null)
					item.Submenu = BuildMenu (submenu, byId);
				menu.AddItem (item);
			}
			return menu;
		}
	}
}
