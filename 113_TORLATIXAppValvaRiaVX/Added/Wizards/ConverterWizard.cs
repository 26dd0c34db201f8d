using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.App.ValvaRia.VX;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Converter;
using TORLATIX.ValvaRia.Database;
using Application = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application;

namespace TORLATIX.ValvaRia.APPS.Converter
{
    /// <summary>
    /// Converts a ValvaRia V8 project (its MS Access .mdb under the project's DB folder) into a VX
    /// project, as the batch converter does for one row: the source step takes the .mdb, the target
    /// step the folder the VX project is made in, and the summary step opens the V8 database, makes
    /// the VX folders and project database, runs the V8 converter (TORLATIX.ValvaRia.Converter's
    /// Converter.Convert) and registers the new project. The converter is set up through its
    /// BaseConverter; the Converter class itself and its Convert are found by name. MS Access does not
    /// run here, so here the run ends with the message of the step that fails.
    /// </summary>
    public class ConverterWizard : StepWizard
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.APPS.Converter.ConverterWizard";
        private const string CONVERTER_TYPE = "TORLATIX.ValvaRia.Converter.Converter, TORLATIX.ValvaRia.Converter";

        private readonly TextBox txtSource = new TextBox { Width = 420 };
        private readonly TextBox txtTarget = new TextBox { Width = 420 };

        public ConverterWizard()
        {
            SuspendLayout();
            m_mainTitle = Translation.Txt(CLASS_NAME, "txtFormTitle", "Convert V8 project");
            m_wizardTitle = Translation.Txt(CLASS_NAME, "txtTopTitle", "ValvaRia V8 project converter");
            m_wizardSubtitle = Translation.Txt(CLASS_NAME, "txtTopRemarks", "This wizard converts a ValvaRia V8 project into a VX project.");
            JobProgress = new ProgressBarOptions { Style = ProgressBarStyle.Marquee };

            var source = AddStep("panSource", Translation.Txt(CLASS_NAME, "panSource", "V8 project"), () => File.Exists(SourceProject));
            AddField(source, Translation.Txt(CLASS_NAME, "lblSource", "V8 project database (.mdb):"), txtSource, current => BrowseFile("MS Access (*.mdb)|*.mdb", current));
            var target = AddStep("panTarget", Translation.Txt(CLASS_NAME, "panTarget", "VX project folder"), () => !string.IsNullOrWhiteSpace(TargetFolder));
            AddField(target, Translation.Txt(CLASS_NAME, "lblTarget", "VX project folder:"), txtTarget, BrowseFolder);
            txtSource.TextChanged += (s, e) => RefreshStep();
            txtTarget.TextChanged += (s, e) => RefreshStep();
            txtTarget.Text = Application.Environment?.DataRoot;

            Init();
            ResumeLayout(false);
        }

        /// <summary>Presets the V8 project database to convert.</summary>
        public void SetSourceProject(string mdbFileName)
        {
            txtSource.Text = mdbFileName;
        }

        public string SourceProject => txtSource.Text;
        public string TargetFolder => txtTarget.Text;

        /// <summary>The VX project made from a V8 database: a folder named as the .mdb under the target folder.</summary>
        public static string VxProjectPath(string mdbFileName, string targetFolder)
        {
            return Path.Combine(targetFolder, Path.GetFileNameWithoutExtension(mdbFileName));
        }

        protected override void FillSummary()
        {
            AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "sumSource", "V8 project database"), SourceProject);
            AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "sumTarget", "VX project"), VxProjectPath(SourceProject, TargetFolder));
        }

        protected override object RunJob()
        {
            return Convert(SourceProject, TargetFolder);
        }

        protected override void JobDone(object result, Exception error)
        {
            if (error == null)
            {
                m_finishText = Translation.Txt(CLASS_NAME, "txtFinished", "The project was converted, see {0}", result);
                LinkFilePath = (string)result;
                SetSuccessfulMessage();
            }
            else
            {
                m_finishText = Translation.Txt(CLASS_NAME, "txtFailed", "The project was not converted:") + Environment.NewLine + error.Message;
                SetErrorsMessage();
            }
        }

        /// <summary>
        /// The batch converter's steps for one V8 database, with VX's own database type: the V8
        /// folders are those around the .mdb's DB folder, the VX project gets its folders and its
        /// user and meta databases, the converter fills them and the project is registered. Returns
        /// the converter's process log; throws with the reason when a step fails.
        /// </summary>
        private static string Convert(string mdbFileName, string targetFolder)
        {
            string mdbPath = Path.GetDirectoryName(mdbFileName);
            string v8Path = Path.GetDirectoryName(mdbPath);
            string v8mdb = Path.GetFileName(mdbFileName);
            var conV8 = new DataConnector(DatabaseType.AccessDB, mdbPath, v8mdb);
            bool opened;
            // (where no MS Access (OLE DB) engine is installed, the connection cannot even be made)
            try { opened = conV8.Open(); }
            catch (Exception) { opened = false; }
            if (!opened)
                throw new InvalidOperationException(Translation.Txt(CLASS_NAME, "errOpenV8", "The V8 database {0} cannot be opened (MS Access).", mdbFileName));
            try
            {
                Type converterType = Type.GetType(CONVERTER_TYPE, false);
                MethodInfo convert = converterType?.GetMethod("Convert", new[] { typeof(string), typeof(string) });
                if (convert == null)
                    throw new InvalidOperationException(Translation.Txt(CLASS_NAME, "errConverter", "The V8 converter ({0}.Convert) is not part of this installation.", CONVERTER_TYPE));

                string vxPath = VxProjectPath(mdbFileName, targetFolder);
                string prjPath = Path.Combine(vxPath, "DB");
                string name = Path.GetFileNameWithoutExtension(v8mdb);
                var v8Files = new V8FileStructure(v8Path);
                var v9Files = new V9FileStructure(vxPath);
                v9Files.Create();
                var userInfo = new ConnectionInfo(DatabaseType.SQLite) { ServerOrPath = prjPath, DatabaseName = name + ".db3" };
                var metaInfo = new ConnectionInfo(DatabaseType.SQLite) { ServerOrPath = prjPath, DatabaseName = name + "_Meta.db3" };
                UserDatabase.Create(20, userInfo, prjPath);
                MetaDatabase.Create(20, metaInfo, prjPath);

                using (var converter = (BaseConverter)Activator.CreateInstance(converterType))
                {
                    converter.ProtocolRoot = Application.Environment.ProtocolPath;
                    converter.V8Connector = conV8;
                    converter.V8ProjectPath = v8Path;
                    converter.V8DatabasePath = mdbPath;
                    converter.V8PicturePath = v8Files.PicturePath;
                    converter.V8VideoPath = v8Files.VideoPath;
                    converter.V8InclinationPath = v8Files.InclinationPath;
                    converter.V8DocumentPath = v8Files.DocumentPath;
                    converter.V8DrawingPath = v8Files.DrawingPath;
                    converter.V8SketchPath = v8Files.SketchPath;
                    converter.V8DiscLabelPath = v8Files.DiscLabelPath;
                    converter.V8LogoPath = v8Files.LogoPath;
                    converter.V8PdfPath = v8Files.PdfPath;
                    converter.V8ScanExplorer = v8Files.ScanExplorer;
                    converter.V8TextPath = v8Files.TextPath;
                    converter.V9FileStructure = v9Files;
                    converter.SystemDatabase = Application.Environment.SystemDatabase;
                    converter.UserDatabase = new UserDatabase(new DataConnector(new DataConnector(userInfo), "WCUSER"));
                    converter.MetaDatabase = new MetaDatabase(new DataConnector(new DataConnector(metaInfo), "WCMETA"));
                    converter.WorkstationID = Application.WorkstationID;
                    converter.LogDuplicates = true;
                    // The members of the Converter class itself.
                    void Set(string property, object value) => converterType.GetProperty(property)?.SetValue(converter, value);
                    Set("CatalogFilePath", Application.Environment.CatalogPath);
                    Set("SchemaFilePath", Application.Environment.SchemaPath);
                    Set("OriginMarker", v8Path.Substring(Path.GetPathRoot(v8Path).Length));
                    Set("CreateJob", true);
                    // Convert returns false on success.
                    if ((bool)convert.Invoke(converter, new object[] { v8mdb, null }))
                        throw new InvalidOperationException(Translation.Txt(CLASS_NAME, "errConvert", "The conversion failed, see {0}", converter.ErrorLogFile));
                    Application.Environment.SystemDatabase.RegisterUserDb(userInfo, "Converter", true, true);
                    return converter.ProcessLogFile;
                }
            }
            finally
            {
                conV8.Close();
            }
        }
    }
}
