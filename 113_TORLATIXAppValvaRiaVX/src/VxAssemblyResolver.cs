/*
 * Adapts the base AssemblyResolver for this application by deciding which requested names to
 * handle, mapping three known names to DLL paths, and marking names whose failed resolution should
 * not throw.
 */
using TORLATIX.Core;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace TORLATIX.App.ValvaRia.VX
{
    class VxAssemblyResolver : AssemblyResolver
    {
        protected override bool ShouldResolveAssembly(string assemblyName)
        {
            // Names starting with MIVEZA, in any letter case, are never resolved here;
            // every other name is handed on for resolution.
            return !assemblyName.ToUpperInvariant().StartsWith("MIVEZA");
        }

        protected override Assembly LoadFromAplicationSpecifiedPaths(string assemblyName)
        {
            // Name checks ignore case, but the file name keeps the caller's casing, so a request
            // for ConfigClasses loads Elecard\ConfigClasses.dll under the assemblies path.
            if (assemblyName.ToUpperInvariant().Equals("TORLATIX.SCANEXPLORER"))
            {
                // The ..\ part steps up from the assemblies path into a sibling ScanExplorer
                // folder.
                return LoadAssembly(Path.Combine(GetAssembliesPath(), @"..\ScanExplorer", assemblyName + ".dll"));
            }

            if (assemblyName.ToUpperInvariant().Equals("TORLATIX.PHOTOASSISTANT"))
            {
                return LoadAssembly(Path.Combine(GetAssembliesPath(), @"..\PhotoAssistant", assemblyName + ".dll"));
            }

            if (assemblyName.ToUpperInvariant().Equals("CONFIGCLASSES"))
            {
                return LoadAssembly(Path.Combine(GetAssembliesPath(), @"Elecard", assemblyName + ".dll"));
            }

            // Any name other than these three yields null.
            return null;
        }

        protected override bool ShouldThrowIfFailedResolve(string assemblyName)
        {
            // These are case-sensitive substring checks, so a name such as PdfSharp.Charting
            // returns false.
            return !(assemblyName.Contains("PdfSharp") || assemblyName.Contains("Xamarin") || assemblyName.Contains("Android") || assemblyName.Contains("LivewireCSharpShell") || assemblyName.Contains("Interop.LiveWireLib") || assemblyName.Contains("Infragistics.License") || assemblyName.Contains("TORLATIX.Licensing.WebModels"));
        }
    }
}
