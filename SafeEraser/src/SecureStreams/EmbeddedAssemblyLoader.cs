/*
 * Supplies an assembly that is stored encrypted as a manifest resource of the executing assembly.
 * The static constructor hooks AssemblyResolve and ResourceResolve before calling Assembly.Load.
 * That load then fails normal lookup and is served by ResolveAssembly, which decrypts the resource
 * bytes. Initialize is empty: calling it only forces the static constructor to run.
 */
using System;

using System.IO;
using System.Reflection;

using ZALRELIN.Common.Log;
using MonoMac.Foundation;
using MonoMac.AppKit;

namespace SecureStreams
{
	using System;

	class EmbeddedAssemblyLoader
	{
		static readonly System.Reflection.Assembly embeddedAssembly;
		
		static EmbeddedAssemblyLoader ()
		{
			AppDomain.CurrentDomain.ResourceResolve += new System.ResolveEventHandler (ResolveResource);
			AppDomain.CurrentDomain.AssemblyResolve += new System.ResolveEventHandler (ResolveAssembly);
			Assembly executing_assembly = System.Reflection.Assembly.GetExecutingAssembly ();
			string assemblyName = GetEmbeddedAssemblyName (executing_assembly);
			embeddedAssembly = System.Reflection.Assembly.Load (assemblyName);
		}
		
		internal static void Initialize ()
		{
		}
		
		static Assembly ResolveAssembly (object sender, ResolveEventArgs args)
		{
			Assembly executing_assembly = System.Reflection.Assembly.GetExecutingAssembly ();
			string assemblyName = GetEmbeddedAssemblyName (executing_assembly);
			// StartsWith accepts full names such as "Name&, Version=..." as well as the bare name.
			if (args.Name.StartsWith (assemblyName))
			{
				// The resource name and the assembly name are the same string, so the lookup needs
				// no mapping.
				using (System.IO.Stream resourceStream = executing_assembly.GetManifestResourceStream (assemblyName))
				{
				byte[] assemblyBytes = ZALRELIN.Device.Internal.ResourceDecryptor.Decrypt(97, resourceStream);
				return System.Reflection.Assembly.Load (assemblyBytes);
				}
			}
			return null;
		}
		
		static string GetEmbeddedAssemblyName (Assembly assembly)
		{
			string assemblyName = assembly.FullName;
			int pos = assemblyName.IndexOf (',');
			if (pos >= 0)
				assemblyName = assemblyName.Substring (0, pos);
			return assemblyName + '&';
		}

		static Assembly ResolveResource (object sender, ResolveEventArgs args)
		{
			// A resource is resolved only on an exact name match in the embedded assembly. If that
			// assembly is null, the method still returns null.
			if (embeddedAssembly != null)
			{
				foreach (var resourceName in embeddedAssembly.GetManifestResourceNames ())
				{
					if (resourceName == args.Name)
					{
						return embeddedAssembly;
					}
				}
				return null;
			}
			return embeddedAssembly;
		}
	}
}
