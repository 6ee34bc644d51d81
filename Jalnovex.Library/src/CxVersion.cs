using System.Reflection;
using Jalnovex.Library.Logging;
using System.Linq;
using Jalnovex.Library.Extensions;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Jalnovex.Library
{
    /// <summary>
    /// Version Management
    /// </summary>
    public static class CxVersion
    {
        /// <summary>
        /// Returns the version of the calling assembly.
        /// </summary>        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetVersion()
        {
            // GetCallingAssembly reports the assembly of the caller, which is why this method is
            // kept from being inlined.
            return Assembly.GetCallingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// Returns the version of the calling assembly and all loaded Jalnovex assemblies.
        /// </summary>        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string[] GetAllVersions()
        {
            Assembly[] loadedAssemblies = AppDomain.CurrentDomain.GetAssemblies();

            List<string> versionStrings = new List<string>();

            foreach (Assembly asm in loadedAssemblies)
            {
                AssemblyName name = asm.GetName();

                // Only add the calling assembly, assemblies with an entry point, or assemblies whose name begins with "Jalnovex"

                if (asm == Assembly.GetCallingAssembly() ||
                    asm.EntryPoint != null ||
                    name.Name.StartsWith("Jalnovex", StringComparison.OrdinalIgnoreCase))
                {
                    versionStrings.Add(String.Format("{0} {1}", name.Name, name.Version));
                }
            }

            return versionStrings.ToArray();
        }
    }
}
