/*
 * Loads native libraries by name from one directory fixed at construction, routing the runtime's
 * unmanaged-library requests to that folder.
 */
using System;
using System.Runtime.Loader;

namespace TORLATIX.LaserScan.App
{
    internal class LaserScanAssemblyLoadContext : AssemblyLoadContext
    {
        private string _assembliesPath;

        public LaserScanAssemblyLoadContext(string assembliesPath)
        {
            _assembliesPath = assembliesPath;
        }

        /// <summary>
        /// Public entry point to the protected override, so code outside the class can get a
        /// library handle for a bare name.
        /// </summary>
        public IntPtr LoadUnmanagedDllFromName(string unmanagedDllName)
        {
            return LoadUnmanagedDll(unmanagedDllName);
        }

        protected override IntPtr LoadUnmanagedDll(string unmanagedDllName)
        {
            // The name is expected without extension, since ".dll" is always appended; for
            // example, directory libs and name foo give libs\foo.dll.
            var libraryPath = _assembliesPath + "\\" + unmanagedDllName + ".dll";
            return LoadUnmanagedDllFromPath(libraryPath);
        }
    }
}
