/*
 * Resolves an assembly request by simple name, trying in turn the assemblies already loaded in the
 * current AppDomain, then a lookup a subclass can supply, then an Assemblies folder under the
 * application root. AssemblyResolve first filters out names it should not handle, then walks that
 * chain and stops at the first non-null result. GetAssembliesPath computes and caches the folder
 * path and records whether it is a UNC location. LoadAssembly reads those recorded fields, so the
 * path must be computed before a load for the network handling to apply.
 */
using System;
using System.Linq;
using System.Reflection;

namespace TORLATIX.Core
{
    public class AssemblyResolver
    {
        private string _assembliesPath;

        /// <summary>
        /// Set only by GetAssembliesPath, so it stays false until that method has run once.
        /// </summary>
        private bool _isNetworkLocation;

        private string _hostAddress;

        public Assembly AssemblyResolve(string name)
        {
            Assembly result = null;
            string text = "";
            if (!IsValidAssemblyName(name))
            {
                return null;
            }

            text = new AssemblyName(name).Name;
            if (!ShouldResolveAssembly(text))
            {
                return null;
            }

            // Matches by simple name only, so whatever version of that name is already loaded is
            // returned.
            result = GetAssemblyFromLoadedAssemblies(text);
            if (result != null)
            {
                return result;
            }

            result = LoadFromAplicationSpecifiedPaths(text);
            if (result != null)
            {
                return result;
            }

            result = LoadFromAssembliesFolder(text);
            if (result == null && ShouldThrowIfFailedResolve(text))
            {
                throw new Exception("Assembly " + name + " was not found");
            }

            return result;
        }

        /// <summary>
        /// In a 64-bit process the probe order for "Foo" is x64\Foo.dll, x64\Foo.exe, Foo.dll,
        /// Foo.exe, x86\Foo.exe, x86\Foo.dll. A 32-bit process skips the x64 pair.
        /// </summary>
        private Assembly LoadFromAssembliesFolder(string assemblyName)
        {
            // Called first so that the network fields are set before LoadAssembly reads them.
            string assembliesPath = GetAssembliesPath();
            if (Environment.Is64BitProcess)
            {
                string[] array = new string[2]
                {
                "x64\\" + assemblyName + ".dll",
                "x64\\" + assemblyName + ".exe"
                };
                string[] array2 = array;
                foreach (string text in array2)
                {
                    Assembly assembly = LoadAssembly(assembliesPath + "\\" + text);
                    if (assembly != null)
                    {
                        return assembly;
                    }
                }
            }

            string[] candidateFileNames = new string[4]
            {
            assemblyName + ".dll",
            assemblyName + ".exe",
            "x86\\" + assemblyName + ".exe",
            "x86\\" + assemblyName + ".dll"
            };
            foreach (string fileName in candidateFileNames)
            {
                Assembly assembly2 = LoadAssembly(assembliesPath + "\\" + fileName);
                if (assembly2 != null)
                {
                    return assembly2;
                }
            }

            return null;
        }

        protected virtual bool ShouldResolveAssembly(string assemblyName)
        {
            return true;
        }

        protected virtual bool ShouldThrowIfFailedResolve(string assemblyName)
        {
            return true;
        }

        /// <summary>
        /// Override hook that runs after the loaded-assembly check and before the folder search.
        /// Returning null falls through to the Assemblies folder.
        /// </summary>
        protected virtual Assembly LoadFromAplicationSpecifiedPaths(string assemblyName)
        {
            return null;
        }

        protected string GetAssembliesPath()
        {
            if (_assembliesPath != null)
            {
                return _assembliesPath;
            }

            _assembliesPath = VXRootPathsProvider.ApplicationRootPath + "\\Assemblies";
            // For a UNC path such as \\server\share\Assemblies, IsUnc is true and Host is
            // "server".
            if (Uri.TryCreate(_assembliesPath, UriKind.RelativeOrAbsolute, out var result))
            {
                _isNetworkLocation = result.IsUnc;
                _hostAddress = result.Host;
            }

            return _assembliesPath;
        }

        /// <summary>
        /// A missing file or any exception during loading yields null, so the caller moves on to
        /// its next candidate path.
        /// </summary>
        protected Assembly LoadAssembly(string assemblyFullName)
        {
            if (!System.IO.File.Exists(assemblyFullName))
            {
                return null;
            }

            try
            {
                // Files on the same UNC host as the Assemblies folder are loaded through
                // UnsafeLoadFrom. Every other file uses LoadFrom.
                if (_isNetworkLocation && !string.IsNullOrEmpty(_hostAddress) && new Uri(assemblyFullName).Host == _hostAddress)
                {
                    return Assembly.UnsafeLoadFrom(assemblyFullName);
                }

                return Assembly.LoadFrom(assemblyFullName);
            }
            catch
            {
                return null;
            }
        }

        private Assembly GetAssemblyFromLoadedAssemblies(string assemblyName)
        {
            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
            foreach (Assembly assembly in assemblies)
            {
                if (assemblyName.Equals(assembly.GetName().Name))
                {
                    return assembly;
                }
            }

            return null;
        }

        private bool IsValidAssemblyName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }

            // Only the ".files," check ignores case. The other suffixes must match exactly.
            if (name.Contains(".resources,") || name.ToLowerInvariant().Contains(".files,") || name.Contains(".license,") || name.Contains(".web,") || IsFakeXmlSerializerAssembly(name) || IsFakeRibbonConrols(name))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Flags XMLSERIALIZERS names that also contain one of the three listed words, compared in
        /// upper case.
        /// </summary>
        private bool IsFakeXmlSerializerAssembly(string name)
        {
            string text = name.ToUpperInvariant();
            if ((text.Contains("TORLATIX") || text.Contains("VALVARIA") || text.Contains("MSCORLIB")) && text.Contains("XMLSERIALIZERS"))
            {
                return true;
            }

            return false;
        }

        private bool IsFakeRibbonConrols(string name)
        {
            return name.ToUpperInvariant().Contains("RIBBONCONTROLSLIBRARY.AERO2");
        }
    }
}
