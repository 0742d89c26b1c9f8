/*
 * Serves as the program entry point. It loads native libraries from the bundle's Lib folder in a
 * fixed order and stops at the first one that fails. Only after all five load does it start the
 * Cocoa application loop. AssemblyInfoAttribute accepts a string and discards it.
 */
using System;
using System.Linq;

using System.IO;

namespace SecureStreams 
{
	using System;
	
	class AssemblyInfoAttribute : Attribute
	{
		public AssemblyInfoAttribute (string str)
		{
		}
	}

	class LaunchChecker
	{
		static bool LoadFramework (string frameworkName)
		{                        
			// GetParent is applied twice to the base directory. If the base ends with a separator,
			// the first call only strips that separator.
			System.IO.DirectoryInfo bundleDirectory = System.IO.Directory.GetParent (System.IO.Directory.GetParent(AppDomain.CurrentDomain.BaseDirectory).ToString());
			// Builds "<bundle>/Lib/<name>.framework/<name>", so each library is expected as a file
			// named like its framework folder.
			String frameworkPath = String.Format("{0}/Lib/{1}.framework/{2}", bundleDirectory, frameworkName, frameworkName);
			Console.WriteLine("trying to load framework {0} from {1}", frameworkName, frameworkPath);
			// dlopen is called with mode 0. Any non-null handle counts as success.
			return IntPtr.Zero != MonoMac.ObjCRuntime.Dlfcn.dlopen(frameworkPath, 0);
		}
		
		static void Main (string[] args)
		{
			if (!LoadFramework ("SafeEraserCocoa"))
			{	
				Console.WriteLine ("Could not initialize SafeEraserCocoa" );
				return;
			}
			
			if (!LoadFramework ("System.Console&"))
			{	
				Console.WriteLine ("Could not initialize libSystem.Console" );
				return;
			}
			
			if (!LoadFramework ("ZALRELIN&"))
			{	
				Console.WriteLine ("Could not initialize libZALRELIN" );
				return;
			}
			
			if (!LoadFramework ("System.Core&"))
			{	
				Console.WriteLine ("Could not initialize libSystem.Core" );
				return;
			}
			
			// Only this failure also prints dlerror's message.
			if (!LoadFramework ("libmonoai64.dylib"))
			{	
				Console.WriteLine ("Could not initialize libmonoai64: {0}", MonoMac.ObjCRuntime.Dlfcn.dlerror());
				return;
			}
			// NSApplication.Init must come before Main, which runs the event loop and does not
			// return until the app ends.
			MonoMac.AppKit.NSApplication.Init ();
			
			MonoMac.AppKit.NSApplication.Main (args);
		}
	}
}
