using TORLATIX.Core;
using System.IO;
using System.Reflection;

namespace TORLATIX.App.ValvaRia.Converter {
	/// <summary>
	/// Class for resolving assembly references at runtime.
	/// </summary>
	internal class ConverterAssemblyResolver : AssemblyResolver {
		/// <summary>
		/// Method to load assembly from specified directories
		/// </summary>
		/// <param name="assemblyName"></param>
		/// <returns></returns>
		protected override Assembly LoadFromAplicationSpecifiedPaths(string assemblyName) {
			// Names are compared in upper case, so matching ignores case. ScanExplorer and
			// PhotoAssistant are loaded from sibling folders one level above the assemblies path,
			// and CONFIGCLASSES from its Elecard subfolder.
			if (assemblyName.ToUpperInvariant().Equals("TORLATIX.SCANEXPLORER")) {
				return LoadAssembly(Path.Combine(GetAssembliesPath(), @"..\ScanExplorer", assemblyName + ".dll"));
			} else if (assemblyName.ToUpperInvariant().Equals("TORLATIX.PHOTOASSISTANT")) {
				return LoadAssembly(Path.Combine(GetAssembliesPath(), @"..\PhotoAssistant", assemblyName + ".dll"));
			} else if (assemblyName.ToUpperInvariant().Equals("CONFIGCLASSES")) {
				return LoadAssembly(Path.Combine(GetAssembliesPath(), @"Elecard", assemblyName + ".dll"));
			}

			// Any other name returns null, which means this resolver does not provide that
			// assembly.
			return null;
		}
	}
}
