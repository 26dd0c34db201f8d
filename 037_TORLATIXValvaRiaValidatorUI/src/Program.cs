/*
 * Sets up custom assembly resolution for a Windows Forms rules editor, then runs its main form.
 * The static constructor registers a resolve handler before Main runs. The handler answers
 * assembly lookups the runtime could not satisfy itself. It first reuses an already loaded
 * assembly, then loads from files under a base directory chosen by GetAssembliesPath.
 */
using TORLATIX.ValvaRia.Validator.Forms;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.Validator.UI
{
    public class Program
    {
        /// <summary>
        /// Registering here hooks the resolver before Main starts, so assemblies the editor form
        /// needs can be resolved by the handler.
        /// </summary>
        static Program()
        {
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
        }

        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Blocks until the editor form is closed.
            Application.Run(new RulesetEditorForm());
        }
        /// <summary>
        /// Returning null tells the runtime this handler could not supply the assembly, and the
        /// load fails as usual.
        /// </summary>
        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs e)
        {
            Assembly oReturnAssembly = null;
            String strFinalAssemblyClassName = "";
            String strAssemblyLocalname = "";
            String strFinalAssemblyPath = "";

            if (e != null)
            {
                // Declines satellite resource lookups and names containing ".files,". The first
                // test is case-sensitive; the second is not.
                if (e.Name.Contains(".resources,") || e.Name.ToLowerInvariant().Contains(".files,"))
                    return null;

                strFinalAssemblyClassName = new AssemblyName(e.Name).Name;

                // Serializer companion assemblies are declined, so their lookup fails without
                // searching the disk.
                if (strFinalAssemblyClassName.ToUpperInvariant() == "TORLATIX.VALVARIA.BUSINESS.XMLSERIALIZERS")
                    return null;

                if (strFinalAssemblyClassName.ToUpperInvariant() == "TORLATIX.VALVARIA.WEBINTEGRATION.XMLSERIALIZERS")
                    return null;


                // Reuses a loaded assembly whose simple name matches exactly, case-sensitively,
                // regardless of its version.
                foreach (Assembly oAssemblyRunning in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (strFinalAssemblyClassName.Equals(oAssemblyRunning.GetName().Name))
                    {
                        oReturnAssembly = oAssemblyRunning;
                        break;
                    }
                }

                if (oReturnAssembly == null)
                {
                    // Three names are matched case-insensitively to fixed locations. Load errors
                    // in these branches are swallowed, so a missing or bad file leaves the result
                    // null.
                    if (strFinalAssemblyClassName.ToUpperInvariant().Equals("TORLATIX.SCANEXPLORER"))
                    {
                        strAssemblyLocalname = strFinalAssemblyClassName + ".dll";

                        // The ".." segment steps out of the base directory into a sibling folder.
                        strFinalAssemblyPath = Path.Combine(GetAssembliesPath(), @"..\ScanExplorer", strAssemblyLocalname);
                        try
                        {
                            oReturnAssembly = Assembly.LoadFrom(strFinalAssemblyPath);
                        }
                        catch { }
                    }
                    else if (strFinalAssemblyClassName.ToUpperInvariant().Equals("TORLATIX.PHOTOASSISTANT"))
                    {
                        strAssemblyLocalname = strFinalAssemblyClassName + ".dll";
                        strFinalAssemblyPath = Path.Combine(GetAssembliesPath(), @"..\PhotoAssistant", strAssemblyLocalname);
                        try
                        {
                            oReturnAssembly = Assembly.LoadFrom(strFinalAssemblyPath);
                        }
                        catch { }
                    }
                    else if (strFinalAssemblyClassName.ToUpperInvariant().Equals("CONFIGCLASSES"))
                    {
                        strAssemblyLocalname = strFinalAssemblyClassName + ".dll";
                        // Unlike the two branches above, this location is a subfolder inside the
                        // base directory.
                        strFinalAssemblyPath = Path.Combine(GetAssembliesPath(), "Elecard", strAssemblyLocalname);
                        try
                        {
                            oReturnAssembly = Assembly.LoadFrom(strFinalAssemblyPath);
                        }
                        catch { }
                    }
                    else
                    {
                        // Any other name tries a .dll first, then an .exe. For example, "Foo"
                        // gives Foo.dll, else Foo.exe. If neither exists, null is returned.
                        strAssemblyLocalname = strFinalAssemblyClassName + ".dll";

                        strFinalAssemblyPath = Path.Combine(GetAssembliesPath(), strAssemblyLocalname);

                        if (File.Exists(strFinalAssemblyPath) == false)
                        {
                            strAssemblyLocalname = strFinalAssemblyClassName + ".exe";
                            strFinalAssemblyPath = Path.Combine(GetAssembliesPath(), strAssemblyLocalname);
                        }
                        if (File.Exists(strFinalAssemblyPath))
                        {
                            // This load is not wrapped in try/catch, so a load error propagates
                            // out of the handler.
                            oReturnAssembly = Assembly.LoadFrom(strFinalAssemblyPath);
                        }
                    }
                }
            }

            return oReturnAssembly;
        }

        /// <summary>
        /// Starts from the startup folder. Under a debugger, a Debug or Release startup folder is
        /// swapped for a fixed install path. A folder named Assemblies (any case) beside the
        /// startup folder overrides both.
        /// </summary>
        private static string GetAssembliesPath()
        {
            string sReturn = "";
            sReturn = Application.StartupPath;
            if (Debugger.IsAttached)
            {
                //Bei Debugging:
                if (sReturn.ToUpperInvariant().EndsWith(@"\DEBUG") || sReturn.ToUpperInvariant().EndsWith(@"\RELEASE"))
                {
                    sReturn = @"C:\Program Files\TORLATIX\Assemblies";
                }
            }

            // The sibling search uses the startup path itself, not the value chosen above. With
            // startup C:\App\Bin and a folder C:\App\Assemblies present, the result is
            // C:\App\Assemblies.
            DirectoryInfo oDirectoryInfoLocal = new DirectoryInfo(Application.StartupPath);

            // Parent is null when the startup folder is a drive root, and the search is skipped.
            if (oDirectoryInfoLocal.Parent != null)
            {
                foreach (DirectoryInfo oDirectoryInfoRel in oDirectoryInfoLocal.Parent.GetDirectories())
                {
                    if (oDirectoryInfoRel.Name.ToUpperInvariant().Equals("ASSEMBLIES"))
                    {
                        sReturn = oDirectoryInfoRel.FullName;
                        break;
                    }
                }
            }
            return sReturn;
        }
    }
}
