/*
 * Lets an assembly carried as an encrypted manifest resource of the executing assembly be loaded
 * on demand by hooking the current AppDomain's assembly and resource resolution. The static
 * constructor registers both handlers, then loads the embedded assembly by name. That load is
 * answered by OnAssemblyResolve, which reads the resource named after the executing assembly,
 * decrypts it through ResourceDecryptor and loads the bytes. OnResourceResolve then answers
 * resource lookups with that loaded assembly. Initialize is empty and only forces the static
 * constructor to run.
 */
using System;
using System.IO;

namespace A
{
    internal class AssemblyInfoAttribute : Attribute
    {
        /// <summary>
        /// The argument is discarded, so the attribute carries no data.
        /// </summary>
        public AssemblyInfoAttribute(string str)
        {
        }
    }

    class EmbeddedAssemblyLoader
    {
        static readonly System.Reflection.Assembly resourceAssembly;

        // Automatically called when an object of the type is first accessed
        static EmbeddedAssemblyLoader()
        {
            // Both handlers must be registered before the Load below, since that load can only
            // succeed through OnAssemblyResolve.
            AppDomain.CurrentDomain.ResourceResolve +=
                new ResolveEventHandler(OnResourceResolve);
            AppDomain.CurrentDomain.AssemblyResolve += 
                new ResolveEventHandler(OnAssemblyResolve);
            System.Reflection.Assembly executingAssembly = 
                System.Reflection.Assembly.GetExecutingAssembly();
            string embeddedName = GetEmbeddedAssemblyName(executingAssembly);
            resourceAssembly = System.Reflection.Assembly.Load(embeddedName);
        }

        public EmbeddedAssemblyLoader()
        {
        }

        // Must exist to trigger invoking the static constructor
        internal static void Initialize()
        {
        }

        static System.Reflection.Assembly OnAssemblyResolve(object sender,
            ResolveEventArgs args)
        {
            System.Reflection.Assembly executingAssembly = 
                System.Reflection.Assembly.GetExecutingAssembly();
            string embeddedName = GetEmbeddedAssemblyName(executingAssembly);

            // A prefix match lets a full display name such as "Name, Version=..." match the bare
            // embedded name.
            if (args.Name.StartsWith(embeddedName)) {

                using (Stream resourceStream = executingAssembly.GetManifestResourceStream(embeddedName))
                {
                byte[] rawAssembly = ZALRELIN.Device.Internal.ResourceDecryptor.Decrypt(0x61, resourceStream);

                return System.Reflection.Assembly.Load(rawAssembly);
                }
            }
            // Null lets the runtime carry on with its normal handling for any other name.
            return null;
        }

        static string GetEmbeddedAssemblyName(System.Reflection.Assembly assembly)
        {
            string name = assembly.FullName;
            int commaIndex = name.IndexOf(',');
            if (commaIndex >= 0) {
                name = name.Substring(0, commaIndex);
            }
            return name + IMLIBRARYNAME;
        }

        static System.Reflection.Assembly OnResourceResolve(object sender,
            ResolveEventArgs args)
        {
            // The field stays null until the static constructor finishes assigning it.
            if (resourceAssembly == null) {
                return null;
            }

            string[] resourceNames = resourceAssembly.GetManifestResourceNames();
            foreach (string name in resourceNames) {
                if (name != args.Name) {
                    continue;
                }

                return resourceAssembly;
            }
            return null;
        }

        /// <summary>
        /// Static field initializers run before the static constructor body, so this is set before
        /// GetEmbeddedAssemblyName is first called.
        /// </summary>
        static readonly string IMLIBRARYNAME = @"&";
    }
}
