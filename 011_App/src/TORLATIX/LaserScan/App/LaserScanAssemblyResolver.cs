/*
 * Narrows the shared assembly resolver by skipping one fixed name, and loads native libraries from
 * the resolver's assemblies directory.
 */
using TORLATIX.Core;
using System;
using System.Runtime;

namespace TORLATIX.LaserScan.App
{
    internal class LaserScanAssemblyResolver : AssemblyResolver
    {
        private const string eyeshotFakeAssemblyName = "35a7b7f4-69fd-4815-aa76-6e9dba1a6fad";

        /// <summary>
        /// Any assembly whose name contains the constant above is not resolved here.
        /// </summary>
        protected override bool ShouldResolveAssembly(string assemblyName) => !assemblyName.Contains(eyeshotFakeAssemblyName);


        internal IntPtr LoadUnmanagedAssembly(string name)
        {
            // A new load context is built on every call, bound to the current assemblies path.
            var context = new LaserScanAssemblyLoadContext(this.GetAssembliesPath());
            return context.LoadUnmanagedDllFromName(name);
        }
    }
}
