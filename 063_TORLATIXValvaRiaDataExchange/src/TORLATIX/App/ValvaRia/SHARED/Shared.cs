using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Drawing;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.APPS;
using TORLATIX.ValvaRia.APPS.Converter;
using Application = TORLATIX.ValvaRia.Common.Application;

namespace TORLATIX.App.ValvaRia.SHARED
{
    /// <summary>
    /// provides application wide used methods and definitions
    /// </summary>
    public static class Shared
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Init()
        {
            Application.Copyright = Copyright;
            // Name and Version come from the WinForms product metadata, and Directory is the
            // folder that holds the executable.
            Application.Name = System.Windows.Forms.Application.ProductName;
            Application.Version = System.Windows.Forms.Application.ProductVersion;
            Application.Directory = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            Application.WorkstationName = System.Net.Dns.GetHostName();
            // ProgramID is assigned here because the configuration created below is constructed
            // with it.
            Application.ProgramID = Common.ProgramID();

            // With a debugger attached, both roots become "\TORLATIX\ValvaRia" on the current drive
            // instead of paths based on the install location.
            if (Debugger.IsAttached)
            {
                Application.Environment.SetProgramRoot(Path.Combine(@"\TORLATIX", @"ValvaRia"));
                Application.Environment.SetDataRoot(Path.Combine(@"\TORLATIX", @"ValvaRia"));
            }
            else
            {
                // The program root starts as the startup folder and moves up one level only when
                // the parent folder is named ValvaRia, compared case-insensitively; for example, a
                // start folder ...\ValvaRia\bin gives ...\ValvaRia as the program root.
                var info = new DirectoryInfo(System.Windows.Forms.Application.StartupPath);
                Application.Environment.SetProgramRoot(info.FullName);
                if (info.Parent != null)
                {
                    if (info.Parent.Name.Equals(@"ValvaRia", StringComparison.OrdinalIgnoreCase))
                    {
                        Application.Environment.SetProgramRoot(info.Parent.FullName);
                    }
                }

                // The data root is a ValvaRia folder under the machine-wide common application
                // data folder, not under the program root.
                Application.Environment.SetDataRoot(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"ValvaRia"));
            }
            Application.WorkstationID = Common.WorkstationID();
            // Each of these setters receives a relative name, with backslashes as literal
            // separators in nested names.
            Application.Environment.SetProjectRoot("Project");
            Application.Environment.SetMetaResourcesPath("Meta\\Resources");
            Application.Environment.SetModulePath("Module");
            Application.Environment.SetBackupPath("Backup");
            Application.Environment.SetCatalogPath("Catalog");
            Application.Environment.SetDataExchangePath("Exchange");
            Application.Environment.SetMetaPath("Meta");
            Application.Environment.SetMasterPath("Meta\\Master");
            Application.Environment.SetConfigPath("Meta\\Config");
            Application.Environment.SetMemoPath("Meta\\Memo");
            // The same relative value is also passed to SetMetaResourcesPath above.
            Application.Environment.SetResourcesPath("Meta\\Resources");
            Application.Environment.SetSchemaPath("Meta\\Schema");
            Application.Environment.SetScriptPath("Meta\\Scripts");
            Application.Environment.SetExportPath("Export");
            Application.Environment.SetImportPath("Import");
            Application.Environment.SetUpdatePath("Update");
            Application.Environment.SetCommandPath("Command");
            Application.Environment.SetProtocolPath("Protocol");
            Application.Environment.SetReportsPath("Reports");

            Application.Configuration = new ProgramConfig(Application.ProgramID, "MAIN");

            // Get's result is cast to object[] and its first element to string, with "DE" passed
            // as the default; a non-array result, an empty array or a non-string element throws
            // here and ends Init.
            Application.CountryType = (string)((object[])Application.Configuration.Get("DATA.CONVERT", "COUNTRY", "DE", true, true, false))[0];
            Application.LanguageType = (string)((object[])Application.Configuration.Get("DATA.CONVERT", "LANGUAGE", "DE", true, true, false))[0];

            Application.Configuration.SetOnce("DATA.CONVERT", "RELEVANCE.MIN", Core.ConfigControl.Integer, 0.9);
            Application.Configuration.SetOnce("DATA.CONVERT", "DISTANCE.MIN", Core.ConfigControl.Integer, 10d);

            Application.Configuration.SetOnce("DATA.CONVERT", "SURVEY.MERGE_ORDERED", Core.ConfigControl.Boolean, false);
            Application.Configuration.SetOnce("DATA.CONVERT", "SURVEY.MERGE_UNORDERED", Core.ConfigControl.Boolean, false);
            Application.Configuration.SetOnce("DATA.CONVERT", "EXPORT.TRANSFORM_XML_REPORTS", Core.ConfigControl.Boolean, true);

            Application.Configuration.SetOnce("DATA.CONVERT", "EXPORT.EPSG_POSITIONS", Core.ConfigControl.Boolean, Formats.EpsgCodeWGS84, Formats.EpsgCodeGKZ2, "GAUSS KRUEGER ZONE 2");

            Application.Configuration.SetOnce("DATA.CONVERT", "SURVEY.EXPORT_TRANSFORM_XML_REPORTS", Core.ConfigControl.Boolean, 0);

            // Save is called once, after all the SetOnce calls above.
            Application.Configuration.Save();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Start()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Exit()
        {
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Maintenance()
        {
            // The three flag checks are separate ifs, so when several flags are set, each matching
            // branch runs in turn.
            if (Common.CommandLine.MaintScripts)
            {
                // Hiding first means Show starts the bold activity display from a hidden state.
                Application.Progress.Hide();
                Application.Progress.Show(Core.UI.ActivityNotifierType.Bold, "Prepare Maintenance ...", 50, false);
                Application.Progress.ButtonText = "Stop";
                Application.Progress.SetBoldText("MAINTENANCE", Color.Black);
                Application.Progress.DoEvents();

                TORLATIX.Data.ConnectionInfo info = new TORLATIX.Data.ConnectionInfo();
                info.DatabaseType = TORLATIX.Data.DatabaseType.SQLServer;
                info.DataSource = "localhost";
                info.UserName = "";
                info.Password = "";
                info.IntegratedSecurity = true;
                info.Encrypted = false;
                info.Options = "";

                Master model = new Master();
                model.SystemConnector = Application.Environment.SystemConnector;
                model.MasterPath = Application.Environment.MasterPath;
                model.SchemaPath = Application.Environment.SchemaPath;
                model.OutputPath = Application.Environment.ScriptPath;
                model.ProjectRoot = Application.Environment.ProjectRoot;

                Application.Progress.DoEvents();
                Application.Progress.EnableButton = true;
                Application.Progress.StartTimer(3000);
            }

            // The dialog is shown with the Interface preset and the shared configuration.
            if (Common.CommandLine.MaintMode)
            {
                MasterMainForm dialog = new MasterMainForm(Application.Title);
                dialog.ShowDialog(Core.UI.ShowMode.Modally, Core.UI.PresetMode.Interface, Application.Configuration);
            }

            if (Common.CommandLine.ConvertMode)
            {
                // Unlike the maintenance dialog, this one uses the None preset.
                ConverterCreateJob dialog = new ConverterCreateJob(Application.Title);
                dialog.ShowDialog(Core.UI.ShowMode.Modally, Core.UI.PresetMode.None, Application.Configuration);
            }
        }

        /// <summary>
        /// NoInlining keeps this method's body from being inlined into a caller, so
        /// GetExecutingAssembly reports the assembly that contains this code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T GetAssemblyAttribute<T>() where T : Attribute
        {
            // With inherit set to true, the first matching attribute of type T is returned.
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(T), true);

            // Because T is constrained to Attribute, default(T) is null, so callers receive null
            // when the attribute is missing.
            if (attributes == null) return default(T);
            if (attributes.Length == 0) return default(T);
            return (T)attributes[0];
        }

        public static string Copyright
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string res;

                try
                {
                    res = GetAssemblyAttribute<AssemblyCopyrightAttribute>().Copyright;
                }
                catch
                {
                    res = @"(c) 1999-2013 TORLATIX";
                }
                return res;
            }
        }
    }
}
