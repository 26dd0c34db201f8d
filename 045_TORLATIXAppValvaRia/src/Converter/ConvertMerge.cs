/*
 * Runs a Windows Forms batch tool that keeps a list of V8 Access project databases in the
 * ProjectList table of a bound DataSet and saves or loads that list as XML. Each checked entry is
 * converted into a new project folder with a compact user database and a compact meta database,
 * and can then be merged into a target database. Defaults come from the [BatchConverter] section
 * and are copied into each row when a folder is imported. Execute walks the grid rows in order,
 * copies each row's cells into instance fields, calls ConvertDirect, and then calls MergeDirect,
 * which reads the connection info and project name that ConvertDirect left behind. A row's
 * progress is kept as a status digit at the start of its Status cell, while converter and merger
 * progress flows through ShowProgress into the progress bar and the read-only log.
 */
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.Data.UI;
using TORLATIX.Net;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.APPS;
using TORLATIX.ValvaRia.APPS.BatchServer;
using TORLATIX.ValvaRia.APPS.Converter;
using TORLATIX.ValvaRia.APPS.Merger;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Converter;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.TORLATIXCommon;
using TORLATIX.ValvaRia.Merger;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Application = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application;

namespace TORLATIX.App.ValvaRia.Converter
{
    #region MainForm
    internal partial class ConvertMerge : Form
    {
        #region Constants

        /// <summary>
        /// Class key passed to every Translation lookup in this form; each call pairs it with a
        /// text id and an English fallback text.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.Converter.ConvertMerge";

        #endregion

        #region Datamembers

        /// <summary>
        /// DataSet behind the grid. Its ProjectList table is the binding target set up in
        /// MainForm_Load and is the data written to and read from the batch XML file.
        /// </summary>
        private ConvertMergeDS m_convertMergeDS;

        /// <summary>
        /// Defaults loaded by InitProperties from the [BatchConverter] section. m_v8Root seeds the
        /// folder browser, and the values from m_vxRoot to m_vxMergerTarget are copied into every
        /// row the folder import creates.
        /// </summary>
        private string m_v8Root;
        private string m_vxRoot;
        private string m_vxMapping;
        private string m_vxCountry;
        private string m_vxLanguage;
        /// <summary>
        /// Catalog and template references stay null while their setting has never been filled.
        /// CheckConfig needs at least one catalog and at least one template to be set, and the
        /// folder import writes only those that have a value.
        /// </summary>
        private Guid? m_vxSecCat;
        private Guid? m_vxSecTpl;
        private Guid? m_vxNodCat;
        private Guid? m_vxNodTpl;
        private Guid? m_vxLatCat;
        private Guid? m_vxLatTpl;
        private bool m_doMerge;
        /// <summary>
        /// Serialized connection text for the merge target. It reaches ConnectionInfo.AsSerialized
        /// in MergeDirect through each row's CM_MergeTargetDB cell.
        /// </summary>
        private string m_vxMergerTarget;
        private bool m_vxUseUpDown;

        /// <summary>
        /// Start folder for the file dialogs. MainForm_Load replaces this default with the
        /// Converter folder under the resources path.
        /// </summary>
        private string m_initialRoot = @"C:\";
        /// <summary>
        /// Path of the current batch XML file, or null when none is known. New, Open and Save set
        /// it, a failed Open clears it, and Save uses it to suggest a file name.
        /// </summary>
        private string m_convertMergeFile = null;
        /// <summary>
        /// IgnoreConverterErrors lets a row go on to merging after ConvertDirect returns false.
        /// DontShowProjectSize skips size measuring and totals, and StopOnError ends a run at the
        /// first row marked as an error.
        /// </summary>
        private bool m_ignoreConverterErrors = true;
        private bool m_dontShowProjectSize = false;
        private bool m_stopOnError = false;
        /// <summary>
        /// Stop request flag. The Stop button sets it, Execute checks it between steps, and the
        /// Execute click clears it before each run.
        /// </summary>
        private bool m_processStopped = false;
        /// <summary>
        /// Exposes the DataSet. MainForm_Load assigns the field and then binds through this
        /// property, so both refer to the same instance.
        /// </summary>
        public ConvertMergeDS ConvertMergeDS
        {
            get
            {
                return m_convertMergeDS;
            }
            set
            {
                m_convertMergeDS = value;
            }
        }

        #endregion

        #region Create & Destroy

        /// <summary>
        /// Points the template catalog at TORLATIX\Common\Templates under the shared documents
        /// folder before the designer code runs. It then replaces the designer texts with
        /// translated ones, falling back to the English defaults given here.
        /// </summary>
        public ConvertMerge()
        {
            string x = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "TORLATIX");
            TemplateCatalogProvider.TemplateDirectory = Path.Combine(x, "Common", "Templates");
            InitializeComponent();
            // The version suffix is appended outside the translated title, so it shows in every
            // language.
            this.Text = Translation.Txt(CLASS_NAME, "txtTitle", "Batch-Converter-Tool") + " - [V1.0.0.12]";
            menuStripMainFile.Text = Translation.Txt(CLASS_NAME, "txtMainFile", "File");
            menuStripMainFileNew.Text = Translation.Txt(CLASS_NAME, "txtMainFileNew", "New...");
            menuStripMainFileOpen.Text = Translation.Txt(CLASS_NAME, "txtMainFileOpen", "Open...");
            menuStripMainFileSave.Text = Translation.Txt(CLASS_NAME, "txtMainFileSave", "Save As...");
            menuStripMainFileProperties.Text = Translation.Txt(CLASS_NAME, "txtMainFileProp", "Properties...");
            menuStripMainFileExit.Text = Translation.Txt(CLASS_NAME, "txtMainFileExit", "Exit");
            menuStripMainEdit.Text = Translation.Txt(CLASS_NAME, "txtMainEdit", "Edit");
            menuStripMainEditAddV8.Text = Translation.Txt(CLASS_NAME, "txtMainEditAddV8", "Add V8 Database...");
            menuStripMainEditEditV8.Text = Translation.Txt(CLASS_NAME, "txtMainEditEditV8", "Edit V8 Database...");
            menuStripMainEditDeleteV8.Text = Translation.Txt(CLASS_NAME, "txtMainEditDelV8", "Delete V8 Database");
            menuStripMainView.Text = Translation.Txt(CLASS_NAME, "txtMainView", "View");
            menuStripMainViewConverterConfig.Text = Translation.Txt(CLASS_NAME, "txtMainViewConvertConfig", "Converter Configuration...");
            menuStripMainViewMergerConfig.Text = Translation.Txt(CLASS_NAME, "txtMainViewMergerConfig", "Merger Configuration...");
            menuStripMainTools.Text = Translation.Txt(CLASS_NAME, "txtMainTools", "Tools");
            menuStripMainToolsExecute.Text = Translation.Txt(CLASS_NAME, "txtMainToolsExecute", "Execute");
            menuStripMainToolsConvertAddress.Text = Translation.Txt(CLASS_NAME, "txtMainToolsConvertAddress", "Convert Address.mdb");
            menuStripMainHelp.Text = Translation.Txt(CLASS_NAME, "txtMainHelp", "Help");
            menuStripMainHelpAbout.Text = Translation.Txt(CLASS_NAME, "txtMainHelpAbout", "About...");
            // These toolbar buttons reuse the translated menu texts so each action shows the same
            // caption as its menu entry; the folder, stop and reset buttons keep their designer
            // texts.
            toolStripButtonNew.Text = menuStripMainFileNew.Text;
            toolStripButtonOpen.Text = menuStripMainFileOpen.Text;
            toolStripButtonSave.Text = menuStripMainFileSave.Text;
            toolStripButtonProperties.Text = menuStripMainFileProperties.Text;
            toolStripButtonExit.Text = menuStripMainFileExit.Text;
            toolStripButtonAddV8.Text = menuStripMainEditAddV8.Text;
            toolStripButtonEditV8.Text = menuStripMainEditEditV8.Text;
            toolStripButtonDeleteV8.Text = menuStripMainEditDeleteV8.Text;
            toolStripButtonConverterConfig.Text = menuStripMainViewConverterConfig.Text;
            toolStripButtonMergerConfig.Text = menuStripMainViewMergerConfig.Text;
            toolStripButtonExecute.Text = menuStripMainToolsExecute.Text;
            CM_V8_SourceDB.HeaderText = Translation.Txt(CLASS_NAME, "txtHeaderV8Source", "V8 Source Database");
            CM_Convert.HeaderText = Translation.Txt(CLASS_NAME, "txtHeaderConvert", "Convert?");
            CM_Merge.HeaderText = Translation.Txt(CLASS_NAME, "txtHeaderMerge", "Merge?");
            CM_MappingFile.HeaderText = Translation.Txt(CLASS_NAME, "txtHeaderMappingFile", "Mapping File");
            CM_Status.HeaderText = Translation.Txt(CLASS_NAME, "txtHeaderStatus", "Status");
            CM_Info.HeaderText = Translation.Txt(CLASS_NAME, "txtHeaderInfo", "Info");
        }

        #endregion

        #region Event handlers

        #region Form & MenuStrip & ToolStrip

        /// <summary>
        /// Prepares the working folder and the auto-naming instances, creates an empty DataSet and
        /// binds the grid to it, then sets the button states, writes the start messages and loads
        /// the settings.
        /// </summary>
        private void MainForm_Load(System.Object sender, System.EventArgs e)
        {
            // Dialog start folder becomes the Converter subfolder of the resources path, and the
            // folder is created before any dialog can open it.
            m_initialRoot = Path.Combine(Application.Environment.ResourcesPath, @"Converter");
            CoreLib.CreateDirectory(m_initialRoot, true);
            AutoNaming.DefaultInstance = new DefaultAutonaming();
            AutoNaming.ProjectInstance = new ProjectAutonaming(); ;
            // DataSource
            m_convertMergeDS = new ConvertMergeDS();
            // Bindings
            bindingSourceMain.DataSource = ConvertMergeDS;
            // Grid columns bind by DataPropertyName. Each CM_ column name in ProjectList must
            // therefore match the designer columns and the cell names used in Execute, CountSize
            // and the folder import.
            bindingSourceMain.DataMember = "ProjectList";
            dataGridMain.DataSource = bindingSourceMain;
            // Init
            ButtonHandler();
            // Init clears the log, so it must run before InitProperties, whose settings lines
            // would otherwise be erased.
            Init();
            InitProperties();
        }

        /// <summary>
        /// Clears the log panel and writes the two green start lines. It is called on load, New,
        /// Open and Reset, each time followed by InitProperties.
        /// </summary>
        private void Init()
        {
            richTextMain.Text = "";
            SetText(Translation.Txt(CLASS_NAME, "txtConverterReady", "Batch-Converter ready") + "\n", Color.Green, FontStyle.Bold);
            SetText(Translation.Txt(CLASS_NAME, "txtOpenV8Project", "Open or add V8 projects to convert"), Color.Green, FontStyle.Bold);
        }

        /// <summary>
        /// Returns true only if the mapping file, country and language are non-empty, at least one
        /// catalog reference is set and at least one template reference is set. For example, with
        /// only m_vxNodCat and m_vxLatTpl set, both of the last two checks pass. Only the folder
        /// import calls it, and there a false result just shows a warning.
        /// </summary>
        private bool CheckConfig()
        {
            if (string.IsNullOrEmpty(m_vxMapping))
                return false;
            if (string.IsNullOrEmpty(m_vxCountry))
                return false;
            if (string.IsNullOrEmpty(m_vxLanguage))
                return false;
            if (!m_vxSecCat.HasValue && !m_vxNodCat.HasValue && !m_vxLatCat.HasValue)
                return false;
            if (!m_vxSecTpl.HasValue && !m_vxNodTpl.HasValue && !m_vxLatTpl.HasValue)
                return false;
            return true;
        }

        /// <summary>
        /// Reloads the batch settings when a configuration is present, then echoes three run
        /// options to the log. A value is taken only when Get returns a non-empty array; otherwise
        /// the field keeps its current value.
        /// </summary>
        private void InitProperties()
        {
            if (Application.Configuration != null)
            {
                object[] values;
                // Each Get and Scalar pair reads element 0 of the returned array as the field's
                // type.
                values = Application.Configuration.Get(@"[BatchConverter]", "V8DataRoot", "C:\\");
                if (values != null && values.Length > 0) m_v8Root = BaseConfig.Scalar<string>(values, 0);
                values = Application.Configuration.Get(@"[BatchConverter]", "VXDataRoot", "C:\\");
                if (values != null && values.Length > 0) m_vxRoot = BaseConfig.Scalar<string>(values, 0);
                values = Application.Configuration.Get(@"[BatchConverter]", "MappingFile", "");
                if (values != null && values.Length > 0) m_vxMapping = BaseConfig.Scalar<string>(values, 0);
                values = Application.Configuration.Get(@"[BatchConverter]", "Country", "USA");
                if (values != null && values.Length > 0) m_vxCountry = BaseConfig.Scalar<string>(values, 0);
                values = Application.Configuration.Get(@"[BatchConverter]", "Language", "ENG");
                if (values != null && values.Length > 0) m_vxLanguage = BaseConfig.Scalar<string>(values, 0);
                values = Application.Configuration.Get(@"[BatchConverter]", "SectionCatalog", null);
                // Ids are kept as text. Element 0 is first normalized through Scalar<object>, then
                // parsed as a Guid only when it is neither null nor empty, so a blank setting
                // leaves the field as it was. Text that is not a Guid makes the Guid constructor
                // throw.
                if (values != null && values.Length > 0) values[0] = BaseConfig.Scalar<object>(values, 0);
                if (values != null && values.Length > 0 && (values[0] ?? "").ToString() != "") m_vxSecCat = new Guid(values[0].ToString());
                values = Application.Configuration.Get(@"[BatchConverter]", "SectionTemplate", null);
                if (values != null && values.Length > 0) values[0] = BaseConfig.Scalar<object>(values, 0);
                if (values != null && values.Length > 0 && (values[0] ?? "").ToString() != "") m_vxSecTpl = new Guid(values[0].ToString());
                values = Application.Configuration.Get(@"[BatchConverter]", "NodeCatalog", null);
                if (values != null && values.Length > 0) values[0] = BaseConfig.Scalar<object>(values, 0);
                if (values != null && values.Length > 0 && (values[0] ?? "").ToString() != "") m_vxNodCat = new Guid(values[0].ToString());
                values = Application.Configuration.Get(@"[BatchConverter]", "NodeTemplate", null);
                if (values != null && values.Length > 0) values[0] = BaseConfig.Scalar<object>(values, 0);
                if (values != null && values.Length > 0 && (values[0] ?? "").ToString() != "") m_vxNodTpl = new Guid(values[0].ToString());
                values = Application.Configuration.Get(@"[BatchConverter]", "LateralCatalog", null);
                if (values != null && values.Length > 0) values[0] = BaseConfig.Scalar<object>(values, 0);
                if (values != null && values.Length > 0 && (values[0] ?? "").ToString() != "") m_vxLatCat = new Guid(values[0].ToString());
                values = Application.Configuration.Get(@"[BatchConverter]", "LateralTemplate", null);
                if (values != null && values.Length > 0) values[0] = BaseConfig.Scalar<object>(values, 0);
                if (values != null && values.Length > 0 && (values[0] ?? "").ToString() != "") m_vxLatTpl = new Guid(values[0].ToString());
                values = Application.Configuration.Get(@"[BatchConverter]", "DoMerge", false);
                if (values != null && values.Length > 0) m_doMerge = BaseConfig.Scalar<bool>(values, 0);
                values = Application.Configuration.Get(@"[BatchConverter]", "MergerTarget", @"MSSQL;.\SQLEXPRESS;WCUSER;");
                if (values != null && values.Length > 0) m_vxMergerTarget = BaseConfig.Scalar<string>(values, 0);
                values = Application.Configuration.Get(@"[BatchConverter]", "UseUpDownStream", true);
                // UseUpDownStream and BestStrategy fill m_useUpDownStream and m_bestStrategy. The
                // folder import copies these into new rows, Execute restores them after a run, and
                // the merger dialog shows the strategy when no row is current.
                if (values != null && values.Length > 0) m_useUpDownStream = BaseConfig.Scalar<bool>(values, 0);
                values = Application.Configuration.Get(@"[BatchConverter]", "BestStrategy", 1);
                if (values != null && values.Length > 0) m_bestStrategy = BaseConfig.Scalar<int>(values, 0);
                values = Application.Configuration.Get(@"[BatchConverter]", "IgnoreConverterErrors", true);
                if (values != null && values.Length > 0) m_ignoreConverterErrors = BaseConfig.Scalar<bool>(values, 0);
                values = Application.Configuration.Get(@"[BatchConverter]", "DontShowProjectSize", false);
                if (values != null && values.Length > 0) m_dontShowProjectSize = BaseConfig.Scalar<bool>(values, 0);
                values = Application.Configuration.Get(@"[BatchConverter]", "StopOnError", true);
                if (values != null && values.Length > 0) m_stopOnError = BaseConfig.Scalar<bool>(values, 0);
            }
            // Echoes the run options now in force, so the log shows what the next Execute will
            // use.
            SetText("\n" + Translation.Txt(CLASS_NAME, "txtIgnoreErrors", "Ignore converter errors") + " = " + m_ignoreConverterErrors.ToString(), Color.Black, FontStyle.Italic);
            SetText("\n" + Translation.Txt(CLASS_NAME, "txtDontShowProject", "Dont show project size") + " = " + m_dontShowProjectSize.ToString(), Color.Black, FontStyle.Italic);
            SetText("\n" + Translation.Txt(CLASS_NAME, "txtStopOnError", "Stop on error") + " = " + m_stopOnError.ToString(), Color.Black, FontStyle.Italic);
            SetText("\n", Color.Black, FontStyle.Italic);
        }

        /// <summary>
        /// Adds up the MB values from every Info cell that starts with "Size =", and shows the
        /// total only if it is not zero. The match uses the literal English prefix, which the
        /// folder import always writes.
        /// </summary>
        private void CountSize()
        {
            // With sizes hidden, nothing is summed or printed.
            if (!m_dontShowProjectSize)
            {
                long cntSize = 0;
                try
                {
                    foreach (DataGridViewRow row in dataGridMain.Rows)
                    {
                        string info = row.Cells["CM_Info"].Value?.ToString() ?? "";
                        if (info.StartsWith("Size ="))
                        {
                            // For an Info value of "Size = 245MB", trimming B and then M gives
                            // "Size = 245", and Substring(6) leaves " 245", which ToLong turns
                            // into 245. Any exception ends the loop but keeps the sum counted so
                            // far.
                            cntSize += CoreLib.ToLong(info.TrimEnd(new char[] { 'B' }).TrimEnd(new char[] { 'M' }).Substring(6), 0);
                        }
                    }
                }
                catch
                {
                    ;
                }
                if (cntSize != 0) SetText("\n" + Translation.Msg(CLASS_NAME, "msgTotalSize", "Total Size") + " = " + cntSize.ToString() + "MB", Color.Red, FontStyle.Bold | FontStyle.Underline);
            }
        }

        /// <summary>
        /// Writes status 1 into every row. That is the only status at which ConvertDirect converts,
        /// so after a Reset the next run converts every checked row again.
        /// </summary>
        private void SetReady()
        {
            try
            {
                foreach (DataGridViewRow row in dataGridMain.Rows)
                {
                    // Execute parses only the leading digit; the translated word after it is there
                    // for display.
                    row.Cells["CM_Status"].Value = "1 " + Translation.Txt(CLASS_NAME, "txtReady", "Ready");
                }
            }
            catch
            {
                ;
            }
        }

        /// <summary>
        /// Asks for a file name, creates an empty file at once and clears the list. The log and
        /// settings are reset only when the dialog is confirmed.
        /// </summary>
        private void menuStripMainFileNew_Click(System.Object sender, System.EventArgs e)
        {
            saveFileDialog.Title = this.Text + " - " + Translation.Txt(CLASS_NAME, "txtTitleFileNew", "New");
            saveFileDialog.InitialDirectory = m_initialRoot;
            // ".xml".Substring(1) yields "xml", the extension without its dot.
            saveFileDialog.DefaultExt = ".xml".Substring(1);
            // Translation.Alt fills {0} and {1} with *.xml and *.*, giving a two-entry filter
            // whose first entry is chosen by FilterIndex 1.
            saveFileDialog.Filter = Translation.Alt(CLASS_NAME, "AltXMLFileFilter", "Batch converter files (*.xml)|{0}|All files (*.*)|{1}", new object[] { "*.xml", "*.*" });
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.FileName = "New_Batch_Converter";
            if (saveFileDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                // File.Create returns an open stream, and disposing it at once closes the handle.
                // The chosen path is stored in m_convertMergeFile in the same expression.
                File.Create(m_convertMergeFile = saveFileDialog.FileName).Dispose();
                ConvertMergeDS.Clear();
                Init();
                InitProperties();
            }
            ButtonHandler();
        }

        private void menuStripMainFileOpen_Click(System.Object sender, System.EventArgs e)
        {
            openFileDialog.Title = this.Text + " - " + Translation.Txt(CLASS_NAME, "txtTitleFileOpen", "Open");
            openFileDialog.InitialDirectory = m_initialRoot;
            openFileDialog.DefaultExt = ".xml".Substring(1);
            openFileDialog.Filter = Translation.Alt(CLASS_NAME, "AltXMLFileFilter", "Batch converter files (*.xml)|{0}|All files (*.*)|{1}", new object[] { "*.xml", "*.*" });
            openFileDialog.FilterIndex = 1;
            openFileDialog.CheckFileExists = true;
            openFileDialog.CheckPathExists = true;
            openFileDialog.Multiselect = false;
            openFileDialog.FileName = "";
            if (openFileDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                // The current list is cleared before reading. If reading fails, the error is
                // shown and the list is left empty.
                m_convertMergeDS.Clear();
                try
                {
                    // With XmlReadMode.Auto, ReadXml uses a schema found in the file or infers
                    // one. The .xsd written by Save is not read here.
                    m_convertMergeDS.ReadXml(m_convertMergeFile = openFileDialog.FileName, XmlReadMode.Auto);
                }
                catch (Exception ex)
                {
                    m_convertMergeDS.Clear();
                    // With the path cleared, Save falls back to suggesting New_Batch_Converter.
                    m_convertMergeFile = null;
                    MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                Init();
                InitProperties();
                // Prints the total of the Size entries of the loaded rows.
                CountSize();
            }
            ButtonHandler();
        }

        /// <summary>
        /// Writes the list to the chosen file and its schema next to it; for example, batch.xml is
        /// written together with batch.xml.xsd.
        /// </summary>
        private void menuStripMainFileSave_Click(System.Object sender, System.EventArgs e)
        {
            saveFileDialog.Title = this.Text + " - " + Translation.Txt(CLASS_NAME, "txtTitleFileSave", "Save");
            saveFileDialog.InitialDirectory = m_initialRoot;
            saveFileDialog.DefaultExt = ".xml".Substring(1);
            saveFileDialog.Filter = Translation.Alt(CLASS_NAME, "AltXMLFileFilter", "Batch converter files (*.xml)|{0}|All files (*.*)|{1}", new object[] { "*.xml", "*.*" });
            saveFileDialog.FilterIndex = 1;
            string convertMergeFile;
            // Suggests only the file name part of the current path, or New_Batch_Converter when no
            // path is set.
            if (string.IsNullOrEmpty(convertMergeFile = m_convertMergeFile)) convertMergeFile = "New_Batch_Converter";
            saveFileDialog.FileName = Path.GetFileName(convertMergeFile);
            if (saveFileDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                m_convertMergeDS.WriteXml(m_convertMergeFile = saveFileDialog.FileName);
                m_convertMergeDS.WriteXmlSchema(m_convertMergeFile + ".xsd");
            }
            ButtonHandler();
        }

        /// <summary>
        /// Opens the properties dialog on the shared configuration. On OK the [BatchConverter]
        /// values are reloaded and echoed; this affects rows imported afterwards, because existing
        /// rows keep their own copies.
        /// </summary>
        private void menuStripMainFileProperties_Click(System.Object sender, System.EventArgs e)
        {
            ConvertMergeProperties convertMergeProperties = new ConvertMergeProperties(this.Text + " - " + Translation.Txt(CLASS_NAME, "txtTitleProperties", "Properties"));
            if (convertMergeProperties.ShowDialog(ShowMode.Default, PresetMode.CheckSaved, Application.Configuration) == DialogResult.OK)
            {
                InitProperties();
            }
        }

        private void menuStripMainFileExit_Click(System.Object sender, System.EventArgs e)
        {
            // Ends the application's message loop, which closes every open form, not just this
            // one.
            System.Windows.Forms.Application.Exit();
        }

        /// <summary>
        /// Hands the shared DataSet to the add/edit dialog with CurrentDB set to null. On OK only
        /// the size total is refreshed, because the grid is bound to the same table the dialog
        /// works on.
        /// </summary>
        private void menuStripMainEditAddV8_Click(System.Object sender, System.EventArgs e)
        {
            ConvertMergeAddEdit convertMergeAddEdit = new ConvertMergeAddEdit(this.Text + " - " + Translation.Txt(CLASS_NAME, "txtTitleAddV8", "Add V8"));
            convertMergeAddEdit.ConvertMergeDS = m_convertMergeDS;
            convertMergeAddEdit.CurrentDB = null;
            if (convertMergeAddEdit.ShowDialog(ShowMode.Default, PresetMode.CheckSaved, Application.Configuration) == DialogResult.OK)
            {
                CountSize();
            }
            ButtonHandler();
        }

        /// <summary>
        /// Edits the selected row through the same dialog. Unlike add and delete, this handler does
        /// not recompute the button states.
        /// </summary>
        private void menuStripMainEditEditV8_Click(System.Object sender, System.EventArgs e)
        {
            if (bindingSourceMain.Current != null)
            {
                ConvertMergeAddEdit convertMergeAddEdit = new ConvertMergeAddEdit(this.Text + " - " + Translation.Txt(CLASS_NAME, "txtTitleEditV8", "Edit V8"));
                convertMergeAddEdit.ConvertMergeDS = m_convertMergeDS;
                // Reads the key through the binding source's current DataRowView; the cast
                // requires CM_PK to hold a Guid.
                convertMergeAddEdit.CurrentDB = (Guid)(bindingSourceMain.Current as DataRowView)["CM_PK"];
                if (convertMergeAddEdit.ShowDialog(ShowMode.Default, PresetMode.CheckEdit, Application.Configuration) == DialogResult.OK)
                {
                    CountSize();
                }
            }
        }

        /// <summary>
        /// Removes the grid's current row, then refreshes the size total and the button states;
        /// with no current row only the buttons are refreshed.
        /// </summary>
        private void menuStripMainEditDeleteV8_Click(System.Object sender, System.EventArgs e)
        {
            DataGridViewRow currentRow = dataGridMain.CurrentRow;
            if (currentRow != null)
            {
                dataGridMain.Rows.Remove(currentRow);
                CountSize();
            }
            ButtonHandler();
        }

        /// <summary>
        /// Scans the chosen folder tree for .mdb files and adds one ProjectList row per accepted
        /// file, filled from the current defaults with status 1. The CheckConfig warning does not
        /// stop the import.
        /// </summary>
        private void menuStripMainEditFolderV8_Click(object sender, EventArgs e)
        {
            if (!CheckConfig())
            {
                MessageBox.Show(Translation.Msg(CLASS_NAME, "MsgMissingProperties", "Some of the program properties are not defined!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            folderBrowserDialog.Description = Translation.Txt(CLASS_NAME, "TxtAddFromFolder", "Add V8 databases from folder");
            folderBrowserDialog.RootFolder = Environment.SpecialFolder.MyComputer;
            folderBrowserDialog.SelectedPath = !string.IsNullOrEmpty(m_v8Root) ? m_v8Root : @"C:\";
            folderBrowserDialog.ShowNewFolderButton = false;
            if (folderBrowserDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;
                string[] folders;
                // Each entry is a full file path; the search covers every subfolder.
                folders = Directory.GetFiles(folderBrowserDialog.SelectedPath, "*.mdb", SearchOption.AllDirectories);
                foreach (string folder in folders)
                {
                    // A file is accepted if its path contains \DB\ (checked with ContainsCaseLess)
                    // or if it lies directly in the selected folder. For example, selecting
                    // C:\Data takes C:\Data\Proj\DB\Proj.mdb and C:\Data\x.mdb but not
                    // C:\Data\Proj\Other\y.mdb.
                    if (folder.ContainsCaseLess(@"\DB\") || folderBrowserDialog.SelectedPath == Path.GetDirectoryName(folder))
                    {
                        DataRow row = ConvertMergeDS.Tables["ProjectList"].NewRow();
                        // A new Guid per row is the key that the edit dialog later receives.
                        row["CM_PK"] = Guid.NewGuid();
                        row["CM_V8_SourceDB"] = folder;
                        row["CM_Convert"] = true;
                        row["CM_Merge"] = m_doMerge;
                        row["CM_MappingFile"] = m_vxMapping;
                        row["CM_Country"] = m_vxCountry;
                        row["CM_Language"] = m_vxLanguage;
                        // An unset reference leaves its cell DBNull, which Execute reads as an
                        // empty string.
                        if (m_vxSecCat.HasValue) row["CM_SectionCatalog_REF"] = m_vxSecCat;
                        if (m_vxSecTpl.HasValue) row["CM_SectionTemplate_REF"] = m_vxSecTpl;
                        if (m_vxNodCat.HasValue) row["CM_NodeCatalog_REF"] = m_vxNodCat;
                        if (m_vxNodTpl.HasValue) row["CM_NodeTemplate_REF"] = m_vxNodTpl;
                        if (m_vxLatCat.HasValue) row["CM_LateralCatalog_REF"] = m_vxLatCat;
                        if (m_vxLatTpl.HasValue) row["CM_LateralTemplate_REF"] = m_vxLatTpl;
                        row["CM_VX_Target"] = m_vxRoot;
                        row["CM_BestStrategy"] = m_bestStrategy;
                        row["CM_UseUpDownStream"] = m_useUpDownStream;
                        row["CM_MergeTargetDB"] = m_vxMergerTarget;
                        row["CM_Status"] = "1 " + Translation.Txt(CLASS_NAME, "txtReady", "Ready");
                        long cntSize = 0;
                        if (!m_dontShowProjectSize)
                        {
                            try
                            {
                                // The size is measured for the folder two levels above the file.
                                // For C:\Data\Proj\DB\Proj.mdb that is C:\Data\Proj, summed over
                                // every file below it. Any I/O error leaves Info empty.
                                string dir = Path.GetDirectoryName(Path.GetDirectoryName(folder));
                                long size = new DirectoryInfo(dir).GetFiles("*.*", SearchOption.AllDirectories).Sum(r => r.Length);
                                cntSize += size;
                                // Bytes are divided by 1e6 and truncated; for example, 245,812,000
                                // bytes gives "Size = 245MB". CountSize parses this exact prefix
                                // and suffix.
                                row["CM_Info"] = "Size = " + ((long)(size / 1e6)).ToString() + "MB";
                            }
                            catch
                            {
                                ;
                            }
                        }
                        ConvertMergeDS.Tables["ProjectList"].Rows.Add(row);
                        // Each new row is marked unchanged as soon as it is added.
                        ConvertMergeDS.Tables["ProjectList"].AcceptChanges();
                    }
                }
                Cursor.Current = Cursors.Default;
            }
            ButtonHandler();
        }

        private void menuStripMainViewConverterConfig_Click(System.Object sender, System.EventArgs e)
        {
            // Shows the converter settings dialog modally.
            ConverterSettings converterSettings = new ConverterSettings();
            if (converterSettings.ShowDialog(this) == DialogResult.OK)
            {
            }
        }

        private void menuStripMainViewMergerConfig_Click(System.Object sender, System.EventArgs e)
        {
            // Strategy shown in the merger dialog: the current row's value if a row is current,
            // otherwise the configured default. A non-numeric cell is converted with 0 as the
            // fallback argument.
            int bestStrategy = m_bestStrategy;
            DataGridViewRow currentRow = dataGridMain.CurrentRow;
            if (currentRow != null)
            {
                bestStrategy = CoreLib.ToInt(currentRow.Cells["CM_BestStrategy"].Value, 0);
            }
            MergerSettings mergerSettings = new MergerSettings(); ;
            mergerSettings.Strategy = bestStrategy;
            if (mergerSettings.ShowDialog(this) == DialogResult.OK)
            {
            }
        }

        #endregion

        #region Tools

        private void menuStripMainToolsExecute_Click(object sender, EventArgs e)
        {
            // Clears any earlier stop request; the flag stays set after a stopped run until this
            // point.
            m_processStopped = false;
            Execute();
        }

        #endregion

        #region Help

        private void menuStripMainHelpAbout_Click(System.Object sender, System.EventArgs e)
        {
            // Shows the About dialog modally.
            ConvertMergeAbout cma = new ConvertMergeAbout();
            if (cma.ShowDialog(this) == DialogResult.OK)
            {
            }
        }
        #endregion

        #endregion

        private void toolStripButtonStop_Click(object sender, EventArgs e)
        {
            // Only raises the flag. Execute checks it after a row's conversion and again after the
            // row is finished, so a conversion or merge already under way runs to its end.
            m_processStopped = true;
            SetText("\n" + Translation.Msg(CLASS_NAME, "msgStopRequest", "Stop requested. Please wait until the current process is done!"), Color.Red, FontStyle.Bold | FontStyle.Underline);
        }

        private void toolStripButtonReset_Click(object sender, EventArgs e)
        {
            // Puts every row back to status 1 and rewrites the log with the start messages and the
            // current settings.
            SetReady();
            Init();
            InitProperties();
        }

        private void menuStripMainToolsConvertAddress_Click(object sender, EventArgs e)
        {
            // Opens the address conversion wizard modally; this form does not use its result.
            ConvertAddressWizard cw = new ConvertAddressWizard();
            cw.ShowDialog(this);
        }

        /// <summary>
        /// Enables save, edit, delete, execute and reset only when the grid has rows. Stop is
        /// disabled in both cases, because only Execute enables it for the length of a run.
        /// </summary>
        private void ButtonHandler()
        {
            if (dataGridMain.Rows.Count > 0)
            {
                menuStripMainFileSave.Enabled = true;
                toolStripButtonSave.Enabled = true;
                menuStripMainEditEditV8.Enabled = true;
                toolStripButtonEditV8.Enabled = true;
                menuStripMainEditDeleteV8.Enabled = true;
                toolStripButtonDeleteV8.Enabled = true;
                menuStripMainToolsExecute.Enabled = true;
                toolStripButtonExecute.Enabled = true;
                toolStripButtonStop.Enabled = false;
                toolStripButtonReset.Enabled = true;
            }
            else
            {
                menuStripMainFileSave.Enabled = false;
                toolStripButtonSave.Enabled = false;
                menuStripMainEditEditV8.Enabled = false;
                toolStripButtonEditV8.Enabled = false;
                menuStripMainEditDeleteV8.Enabled = false;
                toolStripButtonDeleteV8.Enabled = false;
                menuStripMainToolsExecute.Enabled = false;
                toolStripButtonExecute.Enabled = false;
                toolStripButtonStop.Enabled = false;
                toolStripButtonReset.Enabled = false;
            }
        }

        #region Output

        /// <summary>
        /// m_selStart and m_selStop bound the last span written by SetText. m_advancePos marks
        /// where that text ends, and m_advanceCntr counts the rolling updates written after it.
        /// </summary>
        private int m_selStart = 0;
        private int m_selStop = 0;
        private int m_advanceCntr = 0;
        private int m_advancePos = 0;

        /// <summary>
        /// With option 0, appends the text, colors and styles just the new span, and moves the
        /// anchor for rolling updates to the new end. With any other option, replaces everything
        /// after the anchor with the text followed by the counter, which grows by one each call;
        /// for example, text "n=" gives "n=0", then "n=1".
        /// </summary>
        private void SetText(string text, Color foreColor, FontStyle style = FontStyle.Regular, int option = 0)
        {
            if (option == 0)
            {
                m_selStart = richTextMain.Text.Length; // will be selected
                m_selStop = m_selStart + text.Length; // will be selected
                richTextMain.AppendText(text);
                richTextMain.Select(m_selStart, m_selStop);
                richTextMain.SelectionColor = foreColor;
                // The new Font is derived from the box font, so only the style changes.
                richTextMain.SelectionFont = new Font(richTextMain.Font, style);
                m_advanceCntr = 0;
                m_advancePos = richTextMain.Text.Length; // will be NOT selected
            }
            else
            {
                richTextMain.SelectionStart = m_advancePos;
                richTextMain.SelectionLength = richTextMain.Text.Length - m_advancePos;
                richTextMain.SelectedText = text + this.m_advanceCntr++.ToString();
            }
            TORLATIX.Core.Core.DoEvents();
        }

        private void SetDot()
        {
            // Appends without changing the selection colors, so the dot takes whatever formatting
            // is in effect at the end of the text.
            richTextMain.AppendText(".");
            TORLATIX.Core.Core.DoEvents();
        }

        private void SetNewLine()
        {
            // Starts a new log line; ShowProgress calls this before each new message.
            richTextMain.AppendText(Environment.NewLine);
            TORLATIX.Core.Core.DoEvents();
        }
        #endregion

        #region Progress

        /// <summary>
        /// m_maxRecords is the record total for the current step, m_cntRecords counts progress
        /// callbacks, and m_cntDivider scales one to the other so the bar stays within its 1000
        /// steps. m_lastMessage suppresses repeated log lines.
        /// </summary>
        private double m_maxRecords = 0;
        private double m_cntRecords = 0;
        private double m_cntDivider = 1;
        private string m_lastMessage = "";
        /// <summary>
        /// Defaults for merge strategy and up/down-stream use. Execute overwrites both with each
        /// row's values and restores these defaults afterwards.
        /// </summary>
        private int m_bestStrategy = 1;
        private bool m_useUpDownStream = true;
        /// <summary>
        /// Converter switches that Execute reads from [ConverterCreateJob] at the start of every
        /// run and ConvertDirect passes to the converter.
        /// </summary>
        private bool m_2ndSectionKeyIsLegAndKey = true;
        private bool m_2ndNodeKeyIsLegAndKey = true;
        private bool m_satNameIsSectionName = false;
        private bool m_createDefaultJob = true;
        private bool m_createDefaultTEA = true;
        private bool m_useOldCoverModel = false;
        private bool m_useOldGEOModel = false;
        private bool m_useOldLateralModel = true;
        private bool m_createBatchCopy = false;
        private bool m_normalizeFlowDir = true;

        /// <summary>
        /// Handles progress for both the converter and the merger. Each call counts one record, so
        /// the bar position is the call count divided by the divider. With 300 records the divider
        /// is 0.4, so the 300th call gives 750. Positions at or above the bar maximum are skipped
        /// rather than set.
        /// </summary>
        private void ShowProgress(object sender, string text, System.Drawing.Color foreColor, System.Drawing.FontStyle style, int option)
        {
            m_cntRecords++;
            int tmp = (int)(m_cntRecords / m_cntDivider);
            if (tmp < progressBarMain.Maximum) progressBarMain.Value = tmp;
            if (!string.IsNullOrEmpty(text))
            {
                // A message that begins with ...Done, after trimming, adds a check mark to the
                // current line instead of starting a new one.
                if (text.Trim().StartsWith("...Done"))
                {
                    SetText("√", Color.Blue, FontStyle.Regular);
                }
                else if (text.Length > 5 && text != m_lastMessage)
                {
                    // Any other message must be longer than five characters and differ from the
                    // previous one to be logged. Each is written on its own line with trailing
                    // newlines removed.
                    SetNewLine();
                    SetText(text.TrimEnd(new char[] { '\n' }), Color.Blue, FontStyle.Regular);
                    m_lastMessage = text;
                }
            }
        }

        #endregion

        #region Process

        /// <summary>
        /// Reads the converter switches, locks the buttons and processes the grid rows in order.
        /// For each row with Convert checked, it copies the cells into the shared fields, converts,
        /// and merges if Merge is checked and the row has reached status 2. Status digits are 1
        /// ready, 2 converted, 3 merged and 9 error.
        /// </summary>
        private void Execute()
        {
            progressBarMain.Visible = true;
            Cursor.Current = Cursors.WaitCursor;
            richTextMain.Text = Translation.Msg(CLASS_NAME, "msgProcessExecute", "Execute...");
            // These settings are read at the start of every run, so changed values take effect on
            // the next run without reopening the form.
            object[] values = Application.Configuration.Get(@"[ConverterCreateJob]", "2ndSectionKeyIsLegAndKey", true);
            m_2ndSectionKeyIsLegAndKey = BaseConfig.Scalar<bool>(values, 0);
            values = Application.Configuration.Get(@"[ConverterCreateJob]", "2ndNodeKeyIsLegAndKey", true);
            m_2ndNodeKeyIsLegAndKey = BaseConfig.Scalar<bool>(values, 0);
            values = Application.Configuration.Get(@"[ConverterCreateJob]", "SatNameIsSectionName", false);
            m_satNameIsSectionName = BaseConfig.Scalar<bool>(values, 0);
            values = Application.Configuration.Get(@"[ConverterCreateJob]", "CreateDefaultJob", true);
            m_createDefaultJob = BaseConfig.Scalar<bool>(values, 0);
            values = Application.Configuration.Get(@"[ConverterCreateJob]", "CreateDefaultTEA", true);
            m_createDefaultTEA = BaseConfig.Scalar<bool>(values, 0);
            values = Application.Configuration.Get(@"[ConverterCreateJob]", "UseOldCoverModel", false);
            m_useOldCoverModel = false;
            values = Application.Configuration.Get(@"[ConverterCreateJob]", "UseOldGEOModel", false);
            m_useOldGEOModel = BaseConfig.Scalar<bool>(values, 0);
            values = Application.Configuration.Get(@"[ConverterCreateJob]", "UseOldLateralModel", true);
            m_useOldLateralModel = true;
            values = Application.Configuration.Get(@"[ConverterCreateJob]", "CreateBatchCopy", false);
            m_createBatchCopy = BaseConfig.Scalar<bool>(values, 0);
            values = Application.Configuration.Get(@"[ConverterCreateJob]", "NormalizeFlowDir", true);
            m_normalizeFlowDir = BaseConfig.Scalar<bool>(values, 0);
            // During a run Stop is enabled while reset, execute and delete are locked;
            // ButtonHandler at the end restores the normal states.
            toolStripButtonStop.Enabled = true;
            toolStripButtonReset.Enabled = false;
            menuStripMainToolsExecute.Enabled = false;
            toolStripButtonExecute.Enabled = false;
            menuStripMainEditDeleteV8.Enabled = false;
            toolStripButtonDeleteV8.Enabled = false;
            // The per-row values below overwrite m_bestStrategy and m_useUpDownStream, so the
            // configured defaults are saved here and restored after the loop.
            int defBestStrategy = m_bestStrategy;
            bool defUseUpDownStream = m_useUpDownStream;
            int status = 0;
            foreach (DataGridViewRow row in dataGridMain.Rows)
            {
                if (CoreLib.ToBool(row.Cells["CM_Convert"].Value))
                {
                    // ConvertDirect and MergeDirect take their inputs from these fields rather
                    // than from parameters, so the fields must be set for the row before either
                    // call.
                    m_v8SourceDB = row.Cells["CM_V8_SourceDB"].Value?.ToString() ?? "";
                    m_mappingFile = row.Cells["CM_MappingFile"].Value?.ToString() ?? "";
                    m_country = row.Cells["CM_Country"].Value?.ToString() ?? "";
                    m_language = row.Cells["CM_Language"].Value?.ToString() ?? "";
                    m_secCatalog = row.Cells["CM_SectionCatalog_REF"].Value?.ToString() ?? "";
                    m_secTemplate = row.Cells["CM_SectionTemplate_REF"].Value?.ToString() ?? "";
                    m_nodCatalog = row.Cells["CM_NodeCatalog_REF"].Value?.ToString() ?? "";
                    m_nodTemplate = row.Cells["CM_NodeTemplate_REF"].Value?.ToString() ?? "";
                    m_latCatalog = row.Cells["CM_LateralCatalog_REF"].Value?.ToString() ?? "";
                    m_latTemplate = row.Cells["CM_LateralTemplate_REF"].Value?.ToString() ?? "";
                    m_vxTarget = row.Cells["CM_VX_Target"].Value?.ToString() ?? "";
                    m_bestStrategy = CoreLib.ToInt(row.Cells["CM_BestStrategy"].Value, 0);
                    m_useUpDownStream = CoreLib.ToBool(row.Cells["CM_UseUpDownStream"].Value);
                    m_mergeTargetDB = row.Cells["CM_MergeTargetDB"].Value?.ToString() ?? "";
                    // Only the first character of the Status cell is parsed. Appending a space
                    // keeps Substring valid for a null or empty cell; for example, "2 Converted"
                    // gives 2.
                    status = CoreLib.ToInt((row.Cells["CM_Status"].Value?.ToString() + " ").Substring(0, 1), 0);
                    Exception fatu = null;
                    bool success = true;
                    // ConvertDirect converts only at status 1. At any other status it prepares the
                    // connection info for an existing conversion and returns false.
                    success = ConvertDirect(out fatu, status);
                    // A row already at status 2 comes back false here. It goes on to merging only
                    // when converter errors are ignored; otherwise it is marked as an error.
                    if (success && status == 1)
                    {
                        row.Cells["CM_Status"].Value = "2 " + Translation.Txt(CLASS_NAME, "txtConverted", "Converted");
                        status = 2;
                    }
                    // A stop request noticed after conversion skips this row's merge.
                    if (m_processStopped) break;
                    if (success || m_ignoreConverterErrors)
                    {
                        if (CoreLib.ToBool(row.Cells["CM_Merge"].Value) && status == 2)
                        {
                            // Merger option strings are looked up per strategy number, for example
                            // UserOptions:1. Substring(1) drops the first character of the stored
                            // value before it goes to the merger.
                            m_userOptions = BaseConfig.Scalar<string>(Application.Configuration.Get(@"[MergerCreateJob]", "UserOptions:" + m_bestStrategy.ToString(), @"#33111111111333000030020000000000"), 0).Substring(1);
                            m_metaOptions = BaseConfig.Scalar<string>(Application.Configuration.Get(@"[MergerCreateJob]", "MetaOptions:" + m_bestStrategy.ToString(), @"#30033000000000000000000000000000"), 0).Substring(1);
                            // Relies on m_srcProjInfo, m_srcMetaInfo, m_vxMediaPath and
                            // m_vxProjectName left by this row's ConvertDirect call.
                            success = MergeDirect(out fatu);
                            if (success)
                            {
                                row.Cells["CM_Status"].Value = "3 " + Translation.Txt(CLASS_NAME, "txtMerged", "Merged");
                                status = 3;
                            }
                            else
                            {
                                // A failed merge stores the exception message in Info when one
                                // came back; a failure without an exception leaves Info as it was.
                                row.Cells["CM_Status"].Value = "9 " + Translation.Txt(CLASS_NAME, "txtError", "Error!");
                                if (fatu != null) row.Cells["CM_Info"].Value = fatu.Message;
                                if (m_stopOnError)
                                {
                                    SetText("\n" + Translation.Msg(CLASS_NAME, "msgProcessStopped1", "Process stopped!"), Color.Red, FontStyle.Bold);
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Reached when conversion returned false and converter errors are not
                        // ignored. The row is marked 9, and with StopOnError the loop ends here.
                        row.Cells["CM_Status"].Value = "9 " + Translation.Txt(CLASS_NAME, "txtError", "Error!");
                        if (fatu != null) row.Cells["CM_Info"].Value = fatu.Message;
                        if (m_stopOnError)
                        {
                            SetText("\n" + Translation.Msg(CLASS_NAME, "msgProcessStopped2", "Process stopped!"), Color.Red, FontStyle.Bold);
                            break;
                        }
                    }
                    // This second check lets a stop requested during the merge end the run before
                    // the next row starts.
                    if (m_processStopped) break;
                }
            }
            // Restores the configured defaults so the folder import and the merger dialog do not
            // see the last row's values.
            m_bestStrategy = defBestStrategy;
            m_useUpDownStream = defUseUpDownStream;
            ButtonHandler();
            // The closing line reports whether the loop ended because of a stop request; a break
            // caused by StopOnError still reports done.
            if (m_processStopped) SetText("\n" + Translation.Msg(CLASS_NAME, "msgProcessStopped", "Process stopped!"), Color.Blue, FontStyle.Bold | FontStyle.Underline);
            else SetText("\n" + Translation.Msg(CLASS_NAME, "msgProcessDone", "Process done!"), Color.Blue, FontStyle.Bold | FontStyle.Underline);
            Cursor.Current = Cursors.Default;
            progressBarMain.Visible = false;
        }

        #region ConvertDirect

        /// <summary>
        /// Per-row inputs that Execute copies from the grid. The catalog and template fields hold
        /// Guid text, and the status is passed to ConvertDirect separately.
        /// </summary>
        private string m_v8SourceDB;
        private string m_mappingFile;
        private string m_country;
        private string m_language;
        private string m_secCatalog;
        private string m_secTemplate;
        private string m_nodCatalog;
        private string m_nodTemplate;
        private string m_latCatalog;
        private string m_latTemplate;
        private string m_vxTarget;
        private string m_mergeTargetDB;

        /// <summary>
        /// Outputs of ConvertDirect that MergeDirect reads: connection info for the new project and
        /// meta databases, the new media folder and the project name. Execute sets m_userOptions
        /// and m_metaOptions just before each merge.
        /// </summary>
        private ConnectionInfo m_srcProjInfo;
        private ConnectionInfo m_srcMetaInfo;
        private string m_vxMediaPath;
        private string m_vxProjectName;
        private string m_userOptions;
        private string m_metaOptions;

        /// <summary>
        /// Builds the target folder structure and two compact databases for the current row and
        /// runs the converter. It returns true only when status is 1 and Convert reports no
        /// failure. Any exception comes back through error with false, and every connector opened
        /// here is closed in finally.
        /// </summary>
        private bool ConvertDirect(out Exception error, int status)
        {
            bool success = false;
            error = null;
            m_srcProjInfo = null;
            m_srcMetaInfo = null;
            DataConnector conV8 = null, conV9 = null, conMETA = null;
            try
            {
                // For C:\Data\Proj\DB\Proj.mdb, mdbPath is C:\Data\Proj\DB, v8Path is C:\Data\Proj
                // and v8mdb is Proj.mdb.
                string mdbPath = Path.GetDirectoryName(m_v8SourceDB);
                string v8Path = Path.GetDirectoryName(mdbPath);
                string v8mdb = Path.GetFileName(m_v8SourceDB);
                conV8 = new DataConnector(DatabaseType.AccessDB, mdbPath, v8mdb);
                string extension = Path.GetExtension(m_v8SourceDB);
                string vxPath, prjPath, prjMDB, extSDF;
                // The new project gets a folder named after the database. With m_vxTarget D:\VX
                // and Proj.mdb that folder is D:\VX\Proj, and its databases are
                // D:\VX\Proj\DB\Proj.sdf and Proj_Meta.sdf.
                m_vxMediaPath = vxPath = Path.Combine(m_vxTarget, Path.GetFileNameWithoutExtension(v8mdb));
                prjPath = Path.Combine(vxPath, "DB");
                m_vxProjectName = prjMDB = Path.GetFileNameWithoutExtension(v8mdb);
                extSDF = ".sdf";
                if (status == 1) SetText("\n" + Translation.Msg(CLASS_NAME, "msgConverting", "Converting") + " [" + m_v8SourceDB + "]...", Color.Blue, FontStyle.Bold | FontStyle.Underline);
                m_cntRecords = 0;
                // Counts the records in the listed V8 tables. When the total is zero, nothing is
                // created or converted and false is returned without an error, leaving the source
                // connection info null.
                if ((m_maxRecords = conV8.CountRecords(tables: new string[] { "P_T", "C_T", "S_T", "SI_T", "SO_T", "SF_T", "N_T", "NI_T", "NO_T", "NF_T", "NE_T", "NC_T", "R_T", "DR_T" })) > 0)
                {
                    // Conversion maps onto 750 of the bar's 1000 steps. For example, 30,000
                    // records give a divider of 40, so the last record reaches 750. Divisors above
                    // 1 are rounded up; divisors below 1 stay fractional.
                    m_cntDivider = m_maxRecords / 750;
                    if (m_cntDivider > 1) m_cntDivider = Math.Ceiling(m_cntDivider);
                    V8FileStructure v8FileStructure = new V8FileStructure(v8Path);
                    V9FileStructure v9FileStructure = new V9FileStructure(vxPath);
                    // The new folder structure is created before the converter and databases are
                    // set up, for every status.
                    v9FileStructure.Create();
                    using (TORLATIX.ValvaRia.Converter.Converter c = new TORLATIX.ValvaRia.Converter.Converter())
                    {
                        c.ProtocolRoot = Application.Environment.ProtocolPath;
                        c.ShowProgress += new Core_ShowProgress(ShowProgress);
                        c.V8Connector = conV8;
                        c.V8ProjectPath = v8Path;
                        c.V8DatabasePath = mdbPath;
                        c.V8PicturePath = v8FileStructure.PicturePath;
                        c.V8VideoPath = v8FileStructure.VideoPath;
                        c.V8InclinationPath = v8FileStructure.InclinationPath;
                        c.V8DocumentPath = v8FileStructure.DocumentPath;
                        c.V8DrawingPath = v8FileStructure.DrawingPath;
                        c.V8SketchPath = v8FileStructure.SketchPath;
                        c.V8DiscLabelPath = v8FileStructure.DiscLabelPath;
                        c.V8LogoPath = v8FileStructure.LogoPath;
                        c.V8PdfPath = v8FileStructure.PdfPath;
                        c.V8ScanExplorer = v8FileStructure.ScanExplorer;
                        c.V8TextPath = v8FileStructure.TextPath;
                        c.V9FileStructure = v9FileStructure;
                        c.SystemDatabase = Application.Environment.SystemDatabase;
                        m_srcProjInfo = new ConnectionInfo();
                        m_srcProjInfo.DatabaseType = DatabaseType.CompactDB;
                        m_srcProjInfo.ServerOrPath = prjPath;
                        m_srcProjInfo.DatabaseName = prjMDB + extSDF;
                        m_srcProjInfo.Authentication = AuthenticationType.Fixed;
                        // The database is created only on a fresh conversion. At other statuses
                        // the connection info still points at the file an earlier run created.
                        if (status == 1) UserDatabase.Create(20, m_srcProjInfo, prjPath);
                        conV9 = new DataConnector(m_srcProjInfo);
                        // The user and meta database objects are built on connectors derived from
                        // the file connections with WCUSER and WCMETA.
                        UserDatabase userDatabase = new UserDatabase(new DataConnector(conV9, "WCUSER"));
                        c.UserDatabase = userDatabase;
                        m_srcMetaInfo = new ConnectionInfo();
                        m_srcMetaInfo.DatabaseType = DatabaseType.CompactDB;
                        m_srcMetaInfo.ServerOrPath = prjPath;
                        m_srcMetaInfo.DatabaseName = prjMDB + "_Meta" + extSDF;
                        m_srcMetaInfo.Authentication = AuthenticationType.Fixed;
                        if (status == 1) MetaDatabase.Create(20, m_srcMetaInfo, prjPath);
                        conMETA = new DataConnector(m_srcMetaInfo);
                        MetaDatabase metaDatabase = new MetaDatabase(new DataConnector(conMETA, "WCMETA"));
                        c.MetaDatabase = metaDatabase;
                        // Each of the six row references must be Guid text. An empty cell makes
                        // the Guid constructor throw, which ends the call through the catch with
                        // the exception in error.
                        c.SecCatalogGuid = new Guid(m_secCatalog);
                        c.SecTemplateGuid = new Guid(m_secTemplate);
                        c.NodCatalogGuid = new Guid(m_nodCatalog);
                        c.NodTemplateGuid = new Guid(m_nodTemplate);
                        c.LatCatalogGuid = new Guid(m_latCatalog);
                        c.LatTemplateGuid = new Guid(m_latTemplate);
                        c.WorkstationID = Application.WorkstationID;
                        // Uses the current user's name when the user object is valid, otherwise
                        // <System>.
                        c.ProjectOwner = BaseObjects.IsValid(Application.CurrentUser) ? Application.CurrentUser.UserName : "<System>";
                        c.FullCopyMode = false;
                        c.CreateObjectHistory = false;
                        c.LogDuplicates = true;
                        c.SimulationMode = false;
                        c.SimulationQuota = 0;
                        c.SectionKeyIsLegAndKey = m_2ndSectionKeyIsLegAndKey;
                        c.NodeKeyIsLegAndKey = m_2ndNodeKeyIsLegAndKey;
                        c.SatNameIsSectionName = m_satNameIsSectionName;
                        c.CreateTechAsset = m_createDefaultTEA;
                        c.CreateJob = m_createDefaultJob;
                        c.OldCoverModel = m_useOldCoverModel;
                        c.OldGEOModel = m_useOldGEOModel;
                        c.OldLateralModel = m_useOldLateralModel;
                        c.NormalizeFlowDir = m_normalizeFlowDir;
                        c.CreateCopyBatch = m_createBatchCopy;
                        c.CatalogFilePath = Application.Environment.CatalogPath;
                        c.SchemaFilePath = Application.Environment.SchemaPath;
                        // Drops the first three characters of the project path, the drive root in
                        // a path such as C:\Data\Proj, leaving Data\Proj.
                        c.OriginMarker = v8Path.Substring(3);
                        c.GlobalMetaDatabase = ValvaRiaCommon.Application.GlobalMeta();
                        if (status == 1)
                        {
                            // A false return from Convert counts as success here.
                            if (!c.Convert(v8mdb, m_mappingFile))
                            {
                                SetText("\n" + Translation.Msg(CLASS_NAME, "msgConvertSuccess", "Convert successful,\nsee") + " [" + c.ProcessLogFile + "]", Color.Green, FontStyle.Bold);
                                success = true;
                            }
                            else
                            {
                                SetText("\n" + Translation.Msg(CLASS_NAME, "msgConvertFails", "Convert fails,\nsee") + " [" + c.ErrorLogFile + "]", Color.Red, FontStyle.Bold);
                            }
                            // Fills the bar after a conversion attempt, whether it succeeded or
                            // failed.
                            progressBarMain.Value = progressBarMain.Maximum;
                        }
                        c.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                error = ex;
            }
            finally
            {
                // Each connector is closed only if it was created, so an early exception does not
                // cause a null access here.
                if (conV8 != null) conV8.Close();
                if (conV9 != null) conV9.Close();
                if (conMETA != null) conMETA.Close();
            }
            return success;
        }

        #endregion

        #region MergeDirect

        /// <summary>
        /// Opens the project and meta databases that ConvertDirect produced as the source and the
        /// row's merge target as the destination, then merges the project. It returns true only
        /// when the target has a valid current project and Merge reports no failure. An invalid
        /// project yields false with an exception in error.
        /// </summary>
        private bool MergeDirect(out Exception error)
        {
            bool success = false;
            error = null;
            DataConnector conSOURCE = null, conMETA = null, conMERGE = null, conMetaDST = null;
            try
            {
                conSOURCE = new DataConnector(m_srcProjInfo);
                conMETA = new DataConnector(m_srcMetaInfo);
                ConnectionInfo mrgPrjInfo = new ConnectionInfo();
                // The target connection is rebuilt from the text stored in CM_MergeTargetDB.
                mrgPrjInfo.AsSerialized = m_mergeTargetDB;
                conMERGE = new DataConnector(mrgPrjInfo);

                SetText("\n" + Translation.Msg(CLASS_NAME, "msgMerging", "Merging") + " [" + m_v8SourceDB + "]...", Color.Blue, FontStyle.Bold | FontStyle.Underline);
                // The counter restarts, but m_maxRecords keeps the conversion total and grows by
                // the source and meta counts. For example, 30,000 + 10,000 + 2,000 gives 42,000
                // and a divider of 42.
                m_cntRecords = 0;
                // The static duplicate list is replaced before each merge, so entries from an
                // earlier row are not seen by this one.
                TORLATIX.ValvaRia.Merger.Merger.JobsDuplicates = new List<string>();
                using (TORLATIX.ValvaRia.Merger.Merger m = new TORLATIX.ValvaRia.Merger.Merger())
                {
                    m.SystemDatabase = Application.Environment.SystemDatabase;
                    m.ProtocolRoot = Application.Environment.ProtocolPath;
                    m.ShowProgress += new Core_ShowProgress(ShowProgress);
                    m_maxRecords += (int)conSOURCE.CountRecords();
                    m.SrcUserDatabase = new UserDatabase(new DataConnector(conSOURCE, "WCUSER"));
                    m_maxRecords += (int)conMETA.CountRecords();
                    m.SrcMetaDatabase = new MetaDatabase(new DataConnector(conMETA, "WCMETA"));
                    // Max 1000 progress steps
                    m_cntDivider = m_maxRecords / 1000;
                    if (m_cntDivider > 1) m_cntDivider = Math.Ceiling(m_cntDivider);
                    m.DstUserDatabase = new UserDatabase(new DataConnector(conMERGE, "WCUSER"));
                    // The destination's meta database is opened separately, through the connection
                    // that the destination's current project supplies.
                    m.DstUserDatabase.MetaAllowed = false;
                    // The merge runs only when the destination's current project is valid;
                    // otherwise no meta connection is opened.
                    Project project = m.DstUserDatabase.CurrentProject();
                    if (BaseObjects.IsValid(project))
                    {
                        ConnectionInfo metaConnection = project.GetMetaConnection();
                        conMetaDST = new DataConnector(metaConnection);
                        m.DstMetaDatabase = new MetaDatabase(new DataConnector(conMetaDST, "WCMETA"));
                        m.CreateObjectHistory = false;
                        m.UseTimestamps = false;
                        m.SimulationMode = false;
                        m.SimulationQuota = 0;
                        m.FullCopyMode = false;
                        m.LogDuplicates = true;
                        m.UseUpstreamDownstream = m_useUpDownStream;
                        m.SrcMediaPath = m_vxMediaPath;
                        m.SetUserOptions(m_userOptions);
                        m.SetMetaOptions(m_metaOptions);
                        // As with Convert, a false return counts as success.
                        if (!m.Merge(m_vxProjectName))
                        {
                            SetText("\n" + Translation.Msg(CLASS_NAME, "msgMergeSuccess", "Merge successful,\nsee") + " [" + m.ProcessLogFile + "]", Color.Green, FontStyle.Bold);
                            success = true;
                        }
                        else
                        {
                            SetText("\n" + Translation.Msg(CLASS_NAME, "msgMergeFails", "Merge fails,\nsee") + " [" + m.ErrorLogFile + "]", Color.Red, FontStyle.Bold);
                        }
                    }
                    else { error = new Exception(Translation.Msg(CLASS_NAME, "msgMergeError", "Cannot open merger target DB!")); }
                    // The bar is filled whether or not a merge took place.
                    progressBarMain.Value = progressBarMain.Maximum;
                    m.Dispose();
                }
            }
            catch (Exception ex) { error = ex; }
            finally
            {
                // All four connectors are closed here; the user and meta database objects were
                // built on top of them.
                if (conSOURCE != null) conSOURCE.Close();
                if (conMETA != null) conMETA.Close();
                if (conMERGE != null) conMERGE.Close();
                if (conMetaDST != null) conMetaDST.Close();
            }
            return success;
        }

        #endregion

        #endregion

        private void dataGridMain_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
        }
    }
    #endregion
}
