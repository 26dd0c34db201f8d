/*
 * Shows a modal dialog that creates or edits one row of the "ProjectList" table in a
 * ConvertMergeDS supplied by the caller; each row describes a V8 database to convert and
 * optionally merge. ShowDialog fills the fixed lists first. It then loads defaults from the
 * [BatchConverter] config section when CurrentDB is null, or the matching row's values when
 * CurrentDB is set. Changing the country or language rebuilds the section, node and lateral
 * catalog and template lists from the system database. OK copies the controls back into the row,
 * can record the source folder size in CM_Info and TotalSize, and accepts the table's changes;
 * ConvertMergeDS, and CurrentDB when editing, must be set before ShowDialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.Data.UI;
using TORLATIX.ValvaRia.APPS.Merger;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;
using ValvaRia.SharedResources;

namespace TORLATIX.App.ValvaRia.Converter
{
    /// <summary>
    /// Summary description for ConverterMergeAddEdit.
    /// </summary>
    public class ConvertMergeAddEdit : BaseDialog
    {
        #region Constructor & Dispose

        /// <summary>
        /// Builds the controls, replaces the designer texts with translated ones and sets the
        /// translated default title. InitializeResources must run after InitializeComponent because
        /// it writes to the controls that call creates.
        /// </summary>
        public ConvertMergeAddEdit()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            InitializeResources();

            Title = Translation.Txt(CLASS_NAME, "TxtTitle", "Convert/Merge Add");
        }
        /// <summary>
        /// Same setup as the parameterless constructor, except that the title passed to the base
        /// dialog is kept instead of the translated default.
        /// </summary>
        public ConvertMergeAddEdit(string title) : base(title)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            InitializeResources();

        }

        /// <summary>
        /// Releases the designer container's components before the base dialog disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Member variables

        /// <summary>
        /// Key under which every string of this dialog is looked up through Translation.Txt and
        /// Translation.Alt.
        /// </summary>
        const string CLASS_NAME = "TORLATIX.App.ValvaRia.Converter.ConverterMergeAddEdit";

        /// <summary>
        /// Dataset owned by the caller; LoadProject reads its "ProjectList" table and the OK
        /// handler writes to it.
        /// </summary>
        ConvertMergeDS m_convertMergeDS;
        /// <summary>
        /// Primary key of the project being edited. Null means OK creates a new row; it also
        /// chooses LoadConfig over LoadProject and opens the file picker on Shown.
        /// </summary>
        Guid? m_currentDB = null;
        /// <summary>
        /// Row being edited: either the one found by LoadProject or the new row built on OK.
        /// </summary>
        public DataRow m_currentRow = null;
        /// <summary>
        /// Running byte total of scanned project folders; each successful size scan adds to it, and
        /// nothing here resets it.
        /// </summary>
        long m_totalSize = 0;
        #endregion
        #region Properties
        public ConvertMergeDS ConvertMergeDS
        {
            get { return m_convertMergeDS; }
            set { m_convertMergeDS = value; }
        }
        public Guid? CurrentDB
        {
            get { return m_currentDB; }
            set { m_currentDB = value; }
        }
        public DataRow CurrentRow
        {
            get { return m_currentRow; }
            set { m_currentRow = value; }
        }
        public long TotalSize
        {
            get { return m_totalSize; }
            set { m_totalSize = value; }
        }
        #endregion

        #region InitializeResources

        /// <summary>
        /// Replaces the designer texts with translated ones and sets the binding members. Layout is
        /// suspended so that the many text changes cause only one relayout.
        /// </summary>
        void InitializeResources()
        {
            SuspendLayout();


            //
            // Dialog header
            //
            TopTitle = Translation.Txt(CLASS_NAME, "TxtTopTile", "Add V8 Project");
            TopRemarks = Translation.Txt(CLASS_NAME, "TxtTopRemarks", "Add V8 project for convert and/or merge.");
            TopLogo = Resources.DialogIcon48x48("ProjectAdd");

            labelV8DatabaseFile.Text = Translation.Txt(CLASS_NAME, "txtV8DatabaseFile", "V8 Database File:");
            labelMappingFile.Text = Translation.Txt(CLASS_NAME, "txtVXMappingFile", "VX Mapping File:");
            labelCountry.Text = Translation.Txt(CLASS_NAME, "txtCountry", "Country:");
            labelLanguage.Text = Translation.Txt(CLASS_NAME, "txtLanguage", "Language:");
            labelCatalog.Text = Translation.Txt(CLASS_NAME, "txtCatalog", "Catalog:");
            labelTemplate.Text = Translation.Txt(CLASS_NAME, "txtTemplate", "Template:");
            labelSection.Text = Translation.Txt(CLASS_NAME, "txtSection", "Section:");
            labelNode.Text = Translation.Txt(CLASS_NAME, "txtNode", "Node:");
            labelLateral.Text = Translation.Txt(CLASS_NAME, "txtLateral", "Lateral:");
            labelVXTarget.Text = Translation.Txt(CLASS_NAME, "txtVXTarget", "VX Target:");

            checkDoMerge.Text = Translation.Txt(CLASS_NAME, "txtMerge", "Merge?");
            labelBestStrategy.Text = Translation.Txt(CLASS_NAME, "txtBestStrategy", "Strategy:");
            buttonConfigStrategy.Text = Translation.Txt(CLASS_NAME, "txtConfigStrategy", "Configurate Strategy...");
            labelMergeTargetDB.Text = Translation.Txt(CLASS_NAME, "txtMergeTarget", "Merge Target:");

            labelStatus.Text = Translation.Txt(CLASS_NAME, "txtStatus", "Status:");

            bottomPanel.OKButton.DialogResult = DialogResult.OK;
            // OK stays disabled until a V8 file is picked in buttonV8DatabaseFile_Click, or until
            // ShowDialog enables it for the view-only preset.
            bottomPanel.OKButton.Enabled = false;

            comboCountry.DisplayMember = "Display";
            comboCountry.ValueMember = "Value";
            comboLanguage.DisplayMember = "Display";
            comboLanguage.ValueMember = "Value";

            // The catalog combos bind to CATDIR objects, showing CDIR_Key and giving CDIR_PK as
            // SelectedValue; LoadConfig parses stored keys into Guid values to match this.
            comboSectionCat.DisplayMember = "CDIR_Key";
            comboSectionCat.ValueMember = "CDIR_PK";
            comboSectionTpl.DisplayMember = "Display";
            comboSectionTpl.ValueMember = "Value";

            comboNodeCat.DisplayMember = "CDIR_Key";
            comboNodeCat.ValueMember = "CDIR_PK";
            comboNodeTpl.DisplayMember = "Display";
            comboNodeTpl.ValueMember = "Value";

            comboLateralCat.DisplayMember = "CDIR_Key";
            comboLateralCat.ValueMember = "CDIR_PK";
            comboLateralTpl.DisplayMember = "Display";
            comboLateralTpl.ValueMember = "Value";


            comboBestStrategy.DisplayMember = "Display";
            comboBestStrategy.ValueMember = "Value";


            ResumeLayout(false);

        }
        #endregion

        #region ShowDialog

        /// <summary>
        /// Catalog directory entries last loaded for the selected country and language; every list
        /// rebuild refills it.
        /// </summary>
        List<TORLATIX.ValvaRia.Data.EF.CATDIR> m_catDirs = null;
        string m_country = null;
        string m_language = null;
        /// <summary>
        /// Set from the DontShowProjectSize config key; when true, the OK handler skips the
        /// folder-size scan.
        /// </summary>
        bool m_dontShowProjectSize = false;

        /// <summary>
        /// Records the mode and config, fills every list and only then loads values, because a
        /// catalog or template can only be selected once its list exists. Returns the base dialog's
        /// result.
        /// </summary>
        public override DialogResult ShowDialog(ShowMode showMode, PresetMode presetMode, BaseConfig config = null)
        {
            m_showMode = showMode;
            m_presetMode = presetMode;
            m_config = config;

            m_country = TORLATIXCommon.Application.CountryType;
            m_language = TORLATIXCommon.Application.LanguageType;

            // Every .xml file below the mapping folder, found recursively, is offered by its full
            // path. The combo stays editable, so a stored mapping path need not appear in this
            // list.
            string[] mappingFiles = Directory.GetFiles(TORLATIXCommon.Application.Environment.MappingPath, "*.xml", SearchOption.AllDirectories);
            comboMappingFile.Items.AddRange(mappingFiles);

            // Country
            List<AdvancedItem> typesC = TORLATIXCommon.Application.Environment.SystemDatabase.CreateTypeSource("CTRYTYPE", true);
            comboCountry.DataSource = typesC;

            List<AdvancedItem> typesL = TORLATIXCommon.Application.Environment.SystemDatabase.CreateTypeSource("LANGTYPE", true);
            comboLanguage.DataSource = typesL;

            // Fixed strategy list. The integer from config or CM_BestStrategy is matched against
            // each item's Value, and the selected Value is what the OK handler stores.
            List<AdvancedItem> strategyItems = new List<AdvancedItem>();
            strategyItems.Add(new AdvancedItem(new string[] { Translation.Txt(CLASS_NAME, "TxtStrategyFreeMerge", "Free merge") }, 0, 1));
            strategyItems.Add(new AdvancedItem(new string[] { Translation.Txt(CLASS_NAME, "TxtStrategyNoOverwrite", "No overwrite (safe merge)") }, 1, 0));
            strategyItems.Add(new AdvancedItem(new string[] { Translation.Txt(CLASS_NAME, "TxtStrategyFromExported", "From exported job") }, 2, 2));
            strategyItems.Add(new AdvancedItem(new string[] { Translation.Txt(CLASS_NAME, "TxtStrategyOverwriteAll", "Overwrite all (unsafe merge)") }, 3, 3));
            comboBestStrategy.DataSource = strategyItems;

            // Clearing the flag lets the language handler run. Calling it directly builds the
            // catalog and template lists for the current country and language before LoadConfig or
            // LoadProject selects values in them.
            m_onLoad = false;
            comboLanguage_SelectedIndexChanged(comboLanguage, new EventArgs());

            if (CurrentDB == null)
                LoadConfig();
            else
                LoadProject();

            // In view-only mode, OK can close the dialog without a file being picked.
            if(presetMode == PresetMode.AsViewOnly)
            {
                bottomPanel.OKButton.Enabled = true;
            }
            return base.ShowDialog();
        }
        #endregion


        #region Events

        /// <summary>
        /// In add mode the file picker opens as soon as the dialog appears, so OK can become
        /// enabled right away.
        /// </summary>
        private void ConvertMergeAddEdit_Shown(object sender, EventArgs e)
        {
            if (CurrentDB == null)
                buttonV8DatabaseFile.PerformClick();
        }

        /// <summary>
        /// Country and language share one rebuild, which filters on both combos at once.
        /// </summary>
        private void comboCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            // reload catalogs and templates
            comboLanguage_SelectedIndexChanged(comboCountry, new EventArgs());
        }
        /// <summary>
        /// Rebuilds all six catalog and template lists from the catalog directory rows that match
        /// both selections, and does nothing while m_onLoad is true. Each template list gathers the
        /// templates of every catalog of its type, not only the selected catalog, and is not
        /// rebuilt when a catalog selection changes. A template assigned to two catalogs therefore
        /// appears twice.
        /// </summary>
        private void comboLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_onLoad)
            {
                // For country USA and language ENG the filter reads (T0.CDIR_Country = 'USA') AND
                // (T0.CDIR_Language = 'ENG'). With no selection, ?. yields null and nothing
                // appears between the quotes.
                string filter = "(T0." + "CDIR_Country" + " = '" + comboCountry.SelectedValue?.ToString() + "')" //
                              + " AND " //
                              + "(T0." + "CDIR_Language" + " = '" + comboLanguage.SelectedValue?.ToString() + "')"; //

                m_catDirs = TORLATIXCommon.Application.Environment.SystemDatabase.CATDIRS(filter).ToList();

                if (m_catDirs != null && m_catDirs.Count > 0)
                {
                    // sections
                    var catDirSecs = m_catDirs.Where(r => r.CDIR_ObjectType == "SEC").ToList();
                    comboSectionCat.DataSource = catDirSecs;

                    var tplEntriesS = new List<AdvancedItem>();
                    foreach (var dirSec in catDirSecs)
                    {
                        // One template lookup runs per catalog row of each type. SEC catalogs are
                        // looked up again for the lateral list.
                        List<AssignedTemplateCatalog> tplCatDirSecs = TemplateCatalogProvider.GetEntriesForACatalog(dirSec.CDIR_PK);
                        foreach (var tpl in tplCatDirSecs)
                        {
                            tplEntriesS.Add(new AdvancedItem(tpl.TemplateTitle, tpl.TemplateId));
                        }
                    }
                    comboSectionTpl.DataSource = tplEntriesS;

                    // nodes
                    var catDirNods = m_catDirs.Where(r => r.CDIR_ObjectType == "NOD").ToList();
                    comboNodeCat.DataSource = catDirNods;

                    var tplEntriesN = new List<AdvancedItem>();
                    foreach (var dirNod in catDirNods)
                    {
                        List<AssignedTemplateCatalog> tplCatDirNods = TemplateCatalogProvider.GetEntriesForACatalog(dirNod.CDIR_PK);
                        foreach (var tpl in tplCatDirNods)
                        {
                            tplEntriesN.Add(new AdvancedItem(tpl.TemplateTitle, tpl.TemplateId));
                        }
                    }
                    comboNodeTpl.DataSource = tplEntriesN;


                    // laterals
                    var catDirLats = m_catDirs.Where(r => r.CDIR_ObjectType == "LAT" || r.CDIR_ObjectType == "SEC").ToList();
                    comboLateralCat.DataSource = catDirLats;

                    var tplEntriesL = new List<AdvancedItem>();
                    foreach (var dirLat in catDirLats)
                    {
                        List<AssignedTemplateCatalog> tplCatDirLats = TemplateCatalogProvider.GetEntriesForACatalog(dirLat.CDIR_PK);
                        foreach (var tpl in tplCatDirLats)
                        {
                            tplEntriesL.Add(new AdvancedItem(tpl.TemplateTitle, tpl.TemplateId));
                        }
                    }
                    comboLateralTpl.DataSource = tplEntriesL;
                }
                else
                {
                    // With no matching catalogs all six lists are emptied, so each SelectedValue
                    // is null and the OK handler stores DBNull for every reference.
                    comboSectionCat.DataSource = null;
                    comboSectionTpl.DataSource = null;
                    comboNodeCat.DataSource = null;
                    comboNodeTpl.DataSource = null;
                    comboLateralCat.DataSource = null;
                    comboLateralTpl.DataSource = null;
                }
            }
        }

        string m_v8Root = null;
        string m_vxRoot = null;
        /// <summary>
        /// Fills the controls for a new project from the [BatchConverter] section of m_config, each
        /// key with its own default; with no config, only the status is set. Country and language
        /// are applied before the catalogs and templates because changing them fires the rebuild,
        /// which replaces the lists those selections live in.
        /// </summary>
        void LoadConfig()
        {
            if (m_config != null)
            {
                object[] res;
                object o;

                // Used only as the starting folder of the V8 file picker.
                res = m_config.Get("[BatchConverter]", "V8DataRoot", "C:\\");
                if (res != null && res.Length > 0)
                    m_v8Root = BaseConfig.Scalar<string>(res, 0);

                res = m_config.Get("[BatchConverter]", "VXDataRoot", "C:\\");
                if (res != null && res.Length > 0)
                    textVXTarget.Text = m_vxRoot = BaseConfig.Scalar<string>(res, 0);

                res = m_config.Get("[BatchConverter]", "MappingFile", "");
                if (res != null && res.Length > 0)
                    comboMappingFile.Text = BaseConfig.Scalar<string>(res, 0);

                res = m_config.Get("[BatchConverter]", "Country", "USA");
                if (res != null && res.Length > 0)
                    comboCountry.SelectedValue = BaseConfig.Scalar<string>(res, 0);

                res = m_config.Get("[BatchConverter]", "Language", "ENG");
                if (res != null && res.Length > 0)
                    comboLanguage.SelectedValue = BaseConfig.Scalar<string>(res, 0);

                // Catalog and template keys default to null. A non-empty stored value must be a
                // GUID string, because the Guid constructor throws FormatException otherwise.
                res = m_config.Get("[BatchConverter]", "SectionCatalog", null);
                o = res != null && res.Length > 0 ? BaseConfig.Scalar<object>(res, 0) : null;
                string sec_Cat_PK = o != null ? o.ToString() : null;
                if ((sec_Cat_PK = sec_Cat_PK ?? "") != "")
                    comboSectionCat.SelectedValue = new Guid(o != null ? o.ToString() : "");

                res = m_config.Get("[BatchConverter]", "SectionTemplate", null);
                o = res != null && res.Length > 0 ? BaseConfig.Scalar<object>(res, 0) : null;
                string sec_Tpl_PK = o != null ? o.ToString() : null;
                if ((sec_Tpl_PK = sec_Tpl_PK ?? "") != "")
                    comboSectionTpl.SelectedValue = new Guid(o != null ? o.ToString() : "");

                res = m_config.Get("[BatchConverter]", "NodeCatalog", null);
                o = res != null && res.Length > 0 ? BaseConfig.Scalar<object>(res, 0) : null;
                string nod_Cat_PK = o != null ? o.ToString() : null;
                if ((nod_Cat_PK = nod_Cat_PK ?? "") != "")
                    comboNodeCat.SelectedValue = new Guid(o != null ? o.ToString() : "");

                res = m_config.Get("[BatchConverter]", "NodeTemplate", null);
                o = res != null && res.Length > 0 ? BaseConfig.Scalar<object>(res, 0) : null;
                string nod_Tpl_PK = o != null ? o.ToString() : null;
                if ((nod_Tpl_PK = nod_Tpl_PK ?? "") != "")
                    comboNodeTpl.SelectedValue = new Guid(o != null ? o.ToString() : "");

                res = m_config.Get("[BatchConverter]", "LateralCatalog", null);
                o = res != null && res.Length > 0 ? BaseConfig.Scalar<object>(res, 0) : null;
                string lat_Cat_PK = o != null ? o.ToString() : null;
                if ((lat_Cat_PK = lat_Cat_PK ?? "") != "")
                    comboLateralCat.SelectedValue = new Guid(o != null ? o.ToString() : "");

                res = m_config.Get("[BatchConverter]", "LateralTemplate", null);
                o = res != null && res.Length > 0 ? BaseConfig.Scalar<object>(res, 0) : null;
                string lat_Tpl_PK = o != null ? o.ToString() : null;
                if ((lat_Tpl_PK = lat_Tpl_PK ?? "") != "")
                    comboLateralTpl.SelectedValue = new Guid(o != null ? o.ToString() : "");

                res = m_config.Get("[BatchConverter]", "DoMerge", false);
                if (res != null && res.Length > 0)
                    checkDoMerge.Checked = BaseConfig.Scalar<bool>(res, 0);

                // Kept as the serialized text that buttonMergeTargetDB_Click passes through
                // ConnectionInfo.AsSerialized.
                res = m_config.Get("[BatchConverter]", "MergerTarget", "MSSQL;.\\SQLEXPRESS;WCUSER;");
                if (res != null && res.Length > 0)
                    textMergeTargetDB.Text = BaseConfig.Scalar<string>(res, 0);

                // The stored integer is matched against the Value of the strategy items built in
                // ShowDialog.
                res = m_config.Get("[BatchConverter]", "BestStrategy", 1);
                if (res != null && res.Length > 0)
                    comboBestStrategy.SelectedValue = BaseConfig.Scalar<int>(res, 0);

                res = m_config.Get("[BatchConverter]", "UseUpDownStream", true);
                if (res != null && res.Length > 0)
                    checkUseUpDownStream.Checked = BaseConfig.Scalar<bool>(res, 0);

                res = m_config.Get("[BatchConverter]", "DontShowProjectSize", false);
                if (res != null && res.Length > 0)
                    m_dontShowProjectSize = BaseConfig.Scalar<bool>(res, 0);


            }

            // New projects start as Ready with the status combo locked; only LoadProject enables
            // it.
            comboStatus.Text = "1 " + Translation.Txt(CLASS_NAME, "txtStatusReady", "Ready");
            comboStatus.Enabled = false;
        }

        /// <summary>
        /// Loads the row whose CM_PK equals CurrentDB into the controls. If no row matches, the
        /// controls keep their defaults and CurrentRow is not set here. As in LoadConfig, country
        /// and language are set before the catalogs and templates so that the rebuild happens
        /// first.
        /// </summary>
        void LoadProject()
        {
            // Load data for convert
            DataRow[] convertProjectRows = ConvertMergeDS.Tables["ProjectList"].Select("CM_PK = '" + CurrentDB.ToString() + "'");
            // Only the first matching row is used.
            if (convertProjectRows != null && convertProjectRows.Length > 0)
            {
                CurrentRow = convertProjectRows[0];

                // A DBNull cell turns into an empty string through ToString, and ?? covers a null
                // result.
                textV8DatabaseFile.Text = CurrentRow["CM_V8_SourceDB"]?.ToString() ?? "";
                comboMappingFile.Text = CurrentRow["CM_MappingFile"]?.ToString() ?? "";

                comboCountry.SelectedValue = CurrentRow["CM_Country"];
                comboLanguage.SelectedValue = CurrentRow["CM_Language"];

                comboSectionCat.SelectedValue = CurrentRow["CM_SectionCatalog_REF"];
                comboSectionTpl.SelectedValue = CurrentRow["CM_SectionTemplate_REF"];

                comboNodeCat.SelectedValue = CurrentRow["CM_NodeCatalog_REF"];
                comboNodeTpl.SelectedValue = CurrentRow["CM_NodeTemplate_REF"];

                comboLateralCat.SelectedValue = CurrentRow["CM_LateralCatalog_REF"];
                comboLateralTpl.SelectedValue = CurrentRow["CM_LateralTemplate_REF"];


                textVXTarget.Text = CurrentRow["CM_VX_Target"]?.ToString() ?? "";

                checkDoMerge.Checked = CoreLib.ToBool(CurrentRow["CM_Merge"]);
                comboBestStrategy.SelectedValue = CoreLib.ToInt(CurrentRow["CM_BestStrategy"], 0);
                checkUseUpDownStream.Checked = CoreLib.ToBool(CurrentRow["CM_UseUpDownStream"]);
                textMergeTargetDB.Text = CurrentRow["CM_MergeTargetDB"]?.ToString() ?? "";


                // Unlike in add mode, an existing project's status can be changed here and is
                // saved on OK.
                comboStatus.Text = CurrentRow["CM_Status"]?.ToString() ?? "";
                comboStatus.Enabled = true;
            }
        }

        #endregion


        #region Button Events

        /// <summary>
        /// Lets the user pick one existing .mdb file, starting in the configured V8 root; a
        /// successful pick is the usual way OK becomes enabled.
        /// </summary>
        private void buttonV8DatabaseFile_Click(object sender, System.EventArgs e)
        {
            openFileDialog.Title = Text + " - " + Translation.Txt(CLASS_NAME, "txtTitleFileOpen", "Open V8 database");
            openFileDialog.InitialDirectory = m_v8Root;
            // Substring(1) drops the dot, giving mdb.
            openFileDialog.DefaultExt = ".mdb".Substring(1);
            // The two patterns are passed as separate arguments that fill the {0} and {1}
            // placeholders of the translated filter text.
            openFileDialog.Filter = Translation.Alt(CLASS_NAME, "AltMDBFileFilter", "V8 database files (*.mdb)|{0}|All files (*.*)|{1}", "*.mdb", "*.*");
            openFileDialog.FilterIndex = 1;
            openFileDialog.CheckFileExists = true;
            openFileDialog.CheckPathExists = true;
            openFileDialog.Multiselect = false;
            openFileDialog.FileName = "";   // we have to reset the filename otherwise teh initialPath is ignored
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                textV8DatabaseFile.Text = openFileDialog.FileName;
                bottomPanel.OKButton.Enabled = true;
            }
        }

        /// <summary>
        /// Starts the folder browser at the current target text and writes the result back only on
        /// OK.
        /// </summary>
        private void buttonVXTarget_Click(object sender, EventArgs e)
        {

            folderBrowserDialog.SelectedPath = textVXTarget.Text;
            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                textVXTarget.Text = folderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// Opens the merger settings seeded with the current strategy Value, with 0 as the
        /// fallback. The dialog is disposed once it closes, and nothing is copied back from it.
        /// </summary>
        private void buttonConfigStrategy_Click(object sender, EventArgs e)
        {
            MergerSettings mergerSetting = new MergerSettings();
            mergerSetting.Strategy = CoreLib.ToInt(comboBestStrategy.SelectedValue, 0);
            if(mergerSetting.ShowDialog(this) == DialogResult.OK)
            {
            }
            mergerSetting.Dispose();
        }

        /// <summary>
        /// The current text seeds the connection dialog through ConnectionInfo.AsSerialized and is
        /// replaced only if that dialog returns OK.
        /// </summary>
        private void buttonMergeTargetDB_Click(object sender, EventArgs e)
        {
            var connectionDialog = new ConnectionManager();
            connectionDialog.ConnectionInfo = new ConnectionInfo();
            connectionDialog.ConnectionInfo.AsSerialized = textMergeTargetDB.Text;
            if (connectionDialog.ShowDialog(ShowMode.AsDialog, PresetMode.None, m_config) == DialogResult.OK)
            {
                textMergeTargetDB.Text = connectionDialog.ConnectionInfo.AsSerialized;
            }
            connectionDialog.Dispose();
        }


        protected override void bottomPanel_Button1_Click(object sender, EventArgs e)
        {
        }

        protected override void bottomPanel_Button2_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Writes every control into CurrentRow. In add mode it creates a new row with a fresh
        /// CM_PK; otherwise it edits the existing row between BeginEdit and EndEdit. If the V8 path
        /// box is empty nothing is written, even though the button's DialogResult is OK.
        /// </summary>
        protected override void bottomPanel_ButtonOK_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(textV8DatabaseFile.Text))
            {
                if (CurrentDB == null)
                {
                    CurrentRow = ConvertMergeDS.Tables["ProjectList"].NewRow();
                    CurrentRow["CM_PK"] = Guid.NewGuid();
                }
                else
                    CurrentRow.BeginEdit();

                CurrentRow["CM_V8_SourceDB"] = textV8DatabaseFile.Text;
                // Every saved project is marked for conversion; merging follows the checkbox.
                CurrentRow["CM_Convert"] = true;
                CurrentRow["CM_Merge"] = checkDoMerge.Checked;
                CurrentRow["CM_MappingFile"] = comboMappingFile.Text;
                CurrentRow["CM_Country"] = comboCountry.SelectedValue;
                CurrentRow["CM_Language"] = comboLanguage.SelectedValue;

                // An empty or unselected list gives a null SelectedValue, which is stored as
                // DBNull so the column reads as a database null.
                if (comboSectionCat.SelectedValue != null)
                    CurrentRow["CM_SectionCatalog_REF"] = comboSectionCat.SelectedValue;
                else
                    CurrentRow["CM_SectionCatalog_REF"] = System.DBNull.Value;

                if (comboSectionTpl.SelectedValue != null)
                    CurrentRow["CM_SectionTemplate_REF"] = comboSectionTpl.SelectedValue;
                else
                    CurrentRow["CM_SectionTemplate_REF"] = System.DBNull.Value;

                if (comboNodeCat.SelectedValue != null)
                    CurrentRow["CM_NodeCatalog_REF"] = comboNodeCat.SelectedValue;
                else
                    CurrentRow["CM_NodeCatalog_REF"] = System.DBNull.Value;

                if (comboNodeTpl.SelectedValue != null)
                    CurrentRow["CM_NodeTemplate_REF"] = comboNodeTpl.SelectedValue;
                else
                    CurrentRow["CM_NodeTemplate_REF"] = System.DBNull.Value;

                if (comboLateralCat.SelectedValue != null)
                    CurrentRow["CM_LateralCatalog_REF"] = comboLateralCat.SelectedValue;
                else
                    CurrentRow["CM_LateralCatalog_REF"] = System.DBNull.Value;

                if (comboLateralTpl.SelectedValue != null)
                    CurrentRow["CM_LateralTemplate_REF"] = comboLateralTpl.SelectedValue;
                else
                    CurrentRow["CM_LateralTemplate_REF"] = System.DBNull.Value;


                CurrentRow["CM_VX_Target"] = textVXTarget.Text;

                // Stores the selected strategy Value, the same number that LoadProject later
                // selects by.
                CurrentRow["CM_BestStrategy"] = comboBestStrategy.SelectedValue;
                CurrentRow["CM_UseUpDownStream"] = checkUseUpDownStream.Checked;
                CurrentRow["CM_MergeTargetDB"] = textMergeTargetDB.Text;
                // The status is saved as the combo's full text, number included, for example 1
                // Ready.
                CurrentRow["CM_Status"] = comboStatus.Text;

                if (!m_dontShowProjectSize)
                {
                    // Any failure while scanning skips the size: TotalSize and CM_Info keep their
                    // earlier values, and the row is still saved.
                    try
                    {
                        // Measures the folder one level above the one that holds the database. For
                        // C:\Data\Proj\DB\x.mdb the two GetDirectoryName calls give C:\Data\Proj,
                        // and every file below it counts. For a file directly in a drive root the
                        // second call returns null, and the DirectoryInfo constructor throws into
                        // the catch.
                        var path = Path.GetDirectoryName(Path.GetDirectoryName((string)textV8DatabaseFile.Text));

                        DirectoryInfo dir = new DirectoryInfo(path);
                        var size = dir.GetFiles("*.*", SearchOption.AllDirectories).Sum(r => r.Length);

                        // Added on every successful scan, including when an existing project is
                        // saved again.
                        TotalSize += size;

                        // Integer division truncates to whole units of 1,000,000 bytes:
                        // 2,750,400,000 bytes shows as 2750MB, and anything under 1,000,000 bytes
                        // shows as 0MB.
                        CurrentRow["CM_Info"] = Translation.Txt(CLASS_NAME, "txtSize", "Size") + " = " + ((long)(size / 1000000)).ToString() + "MB";
                    }
                    catch
                    {
                        // Can happen e.g. if we can't access all the subdirs/files.
                    }
                }


                // A new row joins the table only now, after all its columns are filled; an edited
                // row commits its pending edit.
                if (CurrentDB == null)
                {
                    ConvertMergeDS.Tables["ProjectList"].Rows.Add(CurrentRow);
                }
                else
                {
                    CurrentRow.EndEdit();
                }

                // AcceptChanges commits every pending change in the table, so this row and any
                // others end with RowState Unchanged rather than Added or Modified.
                ConvertMergeDS.Tables["ProjectList"].AcceptChanges();
            }
        }

        protected override void bottomPanel_ButtonCancel_Click(object sender, EventArgs e)
        {
        }


        #endregion

        #region Windows Form Designer generated code
        /// <summary> 
        /// Designer variable used to keep track of non-visual components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ComboBox comboLateralCat;
        private System.Windows.Forms.Label labelLateral;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonConfigStrategy;
        private System.Windows.Forms.Button buttonMergeTargetDB;
        private System.Windows.Forms.TextBox textMergeTargetDB;
        private System.Windows.Forms.Label labelMergeTargetDB;
        private System.Windows.Forms.CheckBox checkUseUpDownStream;
        private System.Windows.Forms.CheckBox checkDoMerge;
        private System.Windows.Forms.ComboBox comboBestStrategy;
        private System.Windows.Forms.Label labelBestStrategy;
        private System.Windows.Forms.Button buttonVXTarget;
        private System.Windows.Forms.TextBox textVXTarget;
        private System.Windows.Forms.Label labelVXTarget;
        private System.Windows.Forms.ComboBox comboLateralTpl;
        private System.Windows.Forms.ComboBox comboNodeTpl;
        private System.Windows.Forms.ComboBox comboNodeCat;
        private System.Windows.Forms.Label labelNode;
        private System.Windows.Forms.ComboBox comboSectionTpl;
        private System.Windows.Forms.ComboBox comboSectionCat;
        private System.Windows.Forms.Label labelSection;
        private System.Windows.Forms.Label labelTemplate;
        private System.Windows.Forms.Label labelCatalog;
        private System.Windows.Forms.ComboBox comboMappingFile;
        private System.Windows.Forms.Label labelMappingFile;
        private System.Windows.Forms.Button buttonV8DatabaseFile;
        private System.Windows.Forms.TextBox textV8DatabaseFile;
        private System.Windows.Forms.Label labelV8DatabaseFile;
        private System.Windows.Forms.ComboBox comboCountry;
        private System.Windows.Forms.Label labelCountry;
        private System.Windows.Forms.ComboBox comboLanguage;
        private System.Windows.Forms.Label labelLanguage;
        private System.Windows.Forms.ComboBox comboStatus;
        private System.Windows.Forms.Label labelStatus;

        /// <summary>
        /// Designer layout. It wires four button Click handlers, the country and language
        /// SelectedIndexChanged handlers and the form's Shown event. The mapping, strategy and
        /// status combos stay editable while the others are drop-down lists, and the status combo
        /// and label sit on the form itself rather than on midPanel.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboLateralCat = new ComboBox();
            this.labelLateral = new Label();
            this.groupBox1 = new GroupBox();
            this.buttonConfigStrategy = new Button();
            this.buttonMergeTargetDB = new Button();
            this.textMergeTargetDB = new TextBox();
            this.labelMergeTargetDB = new Label();
            this.checkUseUpDownStream = new CheckBox();
            this.checkDoMerge = new CheckBox();
            this.comboBestStrategy = new ComboBox();
            this.labelBestStrategy = new Label();
            this.buttonVXTarget = new Button();
            this.textVXTarget = new TextBox();
            this.labelVXTarget = new Label();
            this.comboLateralTpl = new ComboBox();
            this.comboNodeTpl = new ComboBox();
            this.comboNodeCat = new ComboBox();
            this.labelNode = new Label();
            this.comboSectionTpl = new ComboBox();
            this.comboSectionCat = new ComboBox();
            this.labelSection = new Label();
            this.labelTemplate = new Label();
            this.labelCatalog = new Label();
            this.comboMappingFile = new ComboBox();
            this.labelMappingFile = new Label();
            this.buttonV8DatabaseFile = new Button();
            this.textV8DatabaseFile = new TextBox();
            this.labelV8DatabaseFile = new Label();
            this.comboCountry = new ComboBox();
            this.labelCountry = new Label ();
            this.comboLanguage = new ComboBox();
            this.labelLanguage = new Label();
            this.comboStatus = new ComboBox();
            this.labelStatus = new Label();
            this.midPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            ((Control)(this.topPanel)).Size = new System.Drawing.Size(859, 80);
            // 
            // midPanel
            // 
            this.midPanel.Controls.Add(this.comboLanguage);
            this.midPanel.Controls.Add(this.labelLanguage);
            this.midPanel.Controls.Add(this.comboCountry);
            this.midPanel.Controls.Add(this.labelCountry);
            this.midPanel.Controls.Add(this.comboLateralCat);
            this.midPanel.Controls.Add(this.labelLateral);
            this.midPanel.Controls.Add(this.groupBox1);
            this.midPanel.Controls.Add(this.buttonVXTarget);
            this.midPanel.Controls.Add(this.textVXTarget);
            this.midPanel.Controls.Add(this.labelVXTarget);
            this.midPanel.Controls.Add(this.comboLateralTpl);
            this.midPanel.Controls.Add(this.comboNodeTpl);
            this.midPanel.Controls.Add(this.comboNodeCat);
            this.midPanel.Controls.Add(this.labelNode);
            this.midPanel.Controls.Add(this.comboSectionTpl);
            this.midPanel.Controls.Add(this.comboSectionCat);
            this.midPanel.Controls.Add(this.labelSection);
            this.midPanel.Controls.Add(this.labelTemplate);
            this.midPanel.Controls.Add(this.labelCatalog);
            this.midPanel.Controls.Add(this.comboMappingFile);
            this.midPanel.Controls.Add(this.labelMappingFile);
            this.midPanel.Controls.Add(this.buttonV8DatabaseFile);
            this.midPanel.Controls.Add(this.textV8DatabaseFile);
            this.midPanel.Controls.Add(this.labelV8DatabaseFile);
            this.midPanel.Size = new System.Drawing.Size(859, 489);
            // 
            // bottomPanel
            // 
            ((Control)(this.bottomPanel)).Location = new System.Drawing.Point(0, 569);
            ((Control)(this.bottomPanel)).Size = new System.Drawing.Size(859, 80);
            // 
            // comboLateralCat
            // 
            this.comboLateralCat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboLateralCat.FormattingEnabled = true;
            this.comboLateralCat.Location = new System.Drawing.Point(120, 264);
            this.comboLateralCat.Name = "comboLateralCat";
            this.comboLateralCat.Size = new System.Drawing.Size(320, 21);
            this.comboLateralCat.TabIndex = 18;
            // 
            // labelLateral
            // 
            this.labelLateral.AutoSize = true;
            this.labelLateral.Location = new System.Drawing.Point(16, 264);
            this.labelLateral.Name = "labelLateral";
            this.labelLateral.Size = new System.Drawing.Size(42, 13);
            this.labelLateral.TabIndex = 17;
            this.labelLateral.Text = "Lateral:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonConfigStrategy);
            this.groupBox1.Controls.Add(this.buttonMergeTargetDB);
            this.groupBox1.Controls.Add(this.textMergeTargetDB);
            this.groupBox1.Controls.Add(this.labelMergeTargetDB);
            this.groupBox1.Controls.Add(this.checkUseUpDownStream);
            this.groupBox1.Controls.Add(this.checkDoMerge);
            this.groupBox1.Controls.Add(this.comboBestStrategy);
            this.groupBox1.Controls.Add(this.labelBestStrategy);
            this.groupBox1.Location = new System.Drawing.Point(16, 344);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(832, 136);
            this.groupBox1.TabIndex = 24;
            this.groupBox1.TabStop = false;
            // 
            // buttonConfigStrategy
            // 
            this.buttonConfigStrategy.Location = new System.Drawing.Point(448, 32);
            this.buttonConfigStrategy.Name = "buttonConfigStrategy";
            this.buttonConfigStrategy.Size = new System.Drawing.Size(136, 24);
            this.buttonConfigStrategy.TabIndex = 2;
            this.buttonConfigStrategy.Text = "Configurate Strategy...";
            this.buttonConfigStrategy.UseVisualStyleBackColor = true;
            this.buttonConfigStrategy.Click += new EventHandler(this.buttonConfigStrategy_Click);
            // 
            // buttonMergeTargetDB
            // 
            this.buttonMergeTargetDB.Image = global::TORLATIX.App.ValvaRia.Converter.Properties.Resources.folder32x32;
            this.buttonMergeTargetDB.Location = new System.Drawing.Point(784, 88);
            this.buttonMergeTargetDB.Name = "buttonMergeTargetDB";
            this.buttonMergeTargetDB.Size = new System.Drawing.Size(40, 40);
            this.buttonMergeTargetDB.TabIndex = 6;
            this.toolTip.SetToolTip(this.buttonMergeTargetDB, "Choose Vx merger target database");
            this.buttonMergeTargetDB.UseVisualStyleBackColor = true;
            this.buttonMergeTargetDB.Click += new EventHandler(this.buttonMergeTargetDB_Click);
            // 
            // textMergeTargetDB
            // 
            this.textMergeTargetDB.Location = new System.Drawing.Point(104, 96);
            this.textMergeTargetDB.Name = "textMergeTargetDB";
            this.textMergeTargetDB.Size = new System.Drawing.Size(664, 20);
            this.textMergeTargetDB.TabIndex = 5;
            // 
            // labelMergeTargetDB
            // 
            this.labelMergeTargetDB.AutoSize = true;
            this.labelMergeTargetDB.Location = new System.Drawing.Point(16, 96);
            this.labelMergeTargetDB.Name = "labelMergeTargetDB";
            this.labelMergeTargetDB.Size = new System.Drawing.Size(74, 13);
            this.labelMergeTargetDB.TabIndex = 4;
            this.labelMergeTargetDB.Text = "Merge Target:";
            // 
            // checkUseUpDownStream
            // 
            this.checkUseUpDownStream.AutoSize = true;
            this.checkUseUpDownStream.Location = new System.Drawing.Point(104, 64);
            this.checkUseUpDownStream.Name = "checkUseUpDownStream";
            this.checkUseUpDownStream.Size = new System.Drawing.Size(272, 17);
            this.checkUseUpDownStream.TabIndex = 3;
            this.checkUseUpDownStream.Text = "Use Up/Down-Stream node for section identifiaction";
            this.checkUseUpDownStream.UseVisualStyleBackColor = true;
            // 
            // checkDoMerge
            // 
            this.checkDoMerge.AutoSize = true;
            this.checkDoMerge.Location = new System.Drawing.Point(16, 0);
            this.checkDoMerge.Name = "checkDoMerge";
            this.checkDoMerge.Size = new System.Drawing.Size(56, 17);
            this.checkDoMerge.TabIndex = 23;
            this.checkDoMerge.Text = "Merge";
            this.checkDoMerge.UseVisualStyleBackColor = true;
            // 
            // comboBestStrategy
            // 
            this.comboBestStrategy.FormattingEnabled = true;
            this.comboBestStrategy.Location = new System.Drawing.Point(104, 32);
            this.comboBestStrategy.Name = "comboBestStrategy";
            this.comboBestStrategy.Size = new System.Drawing.Size(320, 21);
            this.comboBestStrategy.TabIndex = 1;
            // 
            // labelBestStrategy
            // 
            this.labelBestStrategy.AutoSize = true;
            this.labelBestStrategy.Location = new System.Drawing.Point(16, 32);
            this.labelBestStrategy.Name = "labelBestStrategy";
            this.labelBestStrategy.Size = new System.Drawing.Size(49, 13);
            this.labelBestStrategy.TabIndex = 0;
            this.labelBestStrategy.Text = "Strategy:";
            // 
            // buttonVXTarget
            // 
            this.buttonVXTarget.Image = global::TORLATIX.App.ValvaRia.Converter.Properties.Resources.folder32x32;
            this.buttonVXTarget.Location = new System.Drawing.Point(800, 296);
            this.buttonVXTarget.Name = "buttonVXTarget";
            this.buttonVXTarget.Size = new System.Drawing.Size(40, 40);
            this.buttonVXTarget.TabIndex = 22;
            this.toolTip.SetToolTip(this.buttonVXTarget, "Browse for VX target root");
            this.buttonVXTarget.UseVisualStyleBackColor = true;
            this.buttonVXTarget.Click += new System.EventHandler(this.buttonVXTarget_Click);
            // 
            // textVXTarget
            // 
            this.textVXTarget.Location = new System.Drawing.Point(120, 304);
            this.textVXTarget.Name = "textVXTarget";
            this.textVXTarget.Size = new System.Drawing.Size(664, 20);
            this.textVXTarget.TabIndex = 21;
            // 
            // labelVXTarget
            // 
            this.labelVXTarget.AutoSize = true;
            this.labelVXTarget.Location = new System.Drawing.Point(16, 304);
            this.labelVXTarget.Name = "labelVXTarget";
            this.labelVXTarget.Size = new System.Drawing.Size(58, 13);
            this.labelVXTarget.TabIndex = 20;
            this.labelVXTarget.Text = "VX Target:";
            // 
            // comboLateralTpl
            // 
            this.comboLateralTpl.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboLateralTpl.FormattingEnabled = true;
            this.comboLateralTpl.Location = new System.Drawing.Point(464, 264);
            this.comboLateralTpl.Name = "comboLateralTpl";
            this.comboLateralTpl.Size = new System.Drawing.Size(320, 21);
            this.comboLateralTpl.TabIndex = 19;
            // 
            // comboNodeTpl
            // 
            this.comboNodeTpl.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboNodeTpl.FormattingEnabled = true;
            this.comboNodeTpl.Location = new System.Drawing.Point(464, 232);
            this.comboNodeTpl.Name = "comboNodeTpl";
            this.comboNodeTpl.Size = new System.Drawing.Size(320, 21);
            this.comboNodeTpl.TabIndex = 16;
            // 
            // comboNodeCat
            // 
            this.comboNodeCat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboNodeCat.FormattingEnabled = true;
            this.comboNodeCat.Location = new System.Drawing.Point(120, 232);
            this.comboNodeCat.Name = "comboNodeCat";
            this.comboNodeCat.Size = new System.Drawing.Size(320, 21);
            this.comboNodeCat.TabIndex = 15;
            // 
            // labelNode
            // 
            this.labelNode.AutoSize = true;
            this.labelNode.Location = new System.Drawing.Point(16, 232);
            this.labelNode.Name = "labelNode";
            this.labelNode.Size = new System.Drawing.Size(36, 13);
            this.labelNode.TabIndex = 14;
            this.labelNode.Text = "Node:";
            // 
            // comboSectionTpl
            // 
            this.comboSectionTpl.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboSectionTpl.FormattingEnabled = true;
            this.comboSectionTpl.Location = new System.Drawing.Point(464, 200);
            this.comboSectionTpl.Name = "comboSectionTpl";
            this.comboSectionTpl.Size = new System.Drawing.Size(320, 21);
            this.comboSectionTpl.TabIndex = 13;
            // 
            // comboSectionCat
            // 
            this.comboSectionCat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboSectionCat.FormattingEnabled = true;
            this.comboSectionCat.Location = new System.Drawing.Point(120, 200);
            this.comboSectionCat.Name = "comboSectionCat";
            this.comboSectionCat.Size = new System.Drawing.Size(320, 21);
            this.comboSectionCat.TabIndex = 12;
            // 
            // labelSection
            // 
            this.labelSection.AutoSize = true;
            this.labelSection.Location = new System.Drawing.Point(16, 200);
            this.labelSection.Name = "labelSection";
            this.labelSection.Size = new System.Drawing.Size(46, 13);
            this.labelSection.TabIndex = 11;
            this.labelSection.Text = "Section:";
            // 
            // labelTemplate
            // 
            this.labelTemplate.AutoSize = true;
            this.labelTemplate.Location = new System.Drawing.Point(464, 176);
            this.labelTemplate.Name = "labelTemplate";
            this.labelTemplate.Size = new System.Drawing.Size(54, 13);
            this.labelTemplate.TabIndex = 10;
            this.labelTemplate.Text = "Template:";
            // 
            // labelCatalog
            // 
            this.labelCatalog.AutoSize = true;
            this.labelCatalog.Location = new System.Drawing.Point(120, 176);
            this.labelCatalog.Name = "labelCatalog";
            this.labelCatalog.Size = new System.Drawing.Size(46, 13);
            this.labelCatalog.TabIndex = 9;
            this.labelCatalog.Text = "Catalog:";
            // 
            // comboMappingFile
            // 
            this.comboMappingFile.FormattingEnabled = true;
            this.comboMappingFile.Location = new System.Drawing.Point(120, 56);
            this.comboMappingFile.Name = "comboMappingFile";
            this.comboMappingFile.Size = new System.Drawing.Size(664, 21);
            this.comboMappingFile.TabIndex = 4;
            // 
            // labelMappingFile
            // 
            this.labelMappingFile.AutoSize = true;
            this.labelMappingFile.Location = new System.Drawing.Point(16, 64);
            this.labelMappingFile.Name = "labelMappingFile";
            this.labelMappingFile.Size = new System.Drawing.Size(87, 13);
            this.labelMappingFile.TabIndex = 3;
            this.labelMappingFile.Text = "VX Mapping File:";
            // 
            // buttonV8DatabaseFile
            // 
            this.buttonV8DatabaseFile.Image = global::TORLATIX.App.ValvaRia.Converter.Properties.Resources.folder32x32;
            this.buttonV8DatabaseFile.Location = new System.Drawing.Point(800, 8);
            this.buttonV8DatabaseFile.Name = "buttonV8DatabaseFile";
            this.buttonV8DatabaseFile.Size = new System.Drawing.Size(40, 40);
            this.buttonV8DatabaseFile.TabIndex = 2;
            this.toolTip.SetToolTip(this.buttonV8DatabaseFile, "Open V8 database");
            this.buttonV8DatabaseFile.UseVisualStyleBackColor = true;
            this.buttonV8DatabaseFile.Click += new System.EventHandler(this.buttonV8DatabaseFile_Click);
            // 
            // textV8DatabaseFile
            // 
            this.textV8DatabaseFile.Location = new System.Drawing.Point(120, 16);
            this.textV8DatabaseFile.Name = "textV8DatabaseFile";
            this.textV8DatabaseFile.Size = new System.Drawing.Size(664, 20);
            this.textV8DatabaseFile.TabIndex = 1;
            // 
            // labelV8DatabaseFile
            // 
            this.labelV8DatabaseFile.AutoSize = true;
            this.labelV8DatabaseFile.Location = new System.Drawing.Point(16, 16);
            this.labelV8DatabaseFile.Name = "labelV8DatabaseFile";
            this.labelV8DatabaseFile.Size = new System.Drawing.Size(91, 13);
            this.labelV8DatabaseFile.TabIndex = 0;
            this.labelV8DatabaseFile.Text = "V8 Database File:";
            // 
            // comboCountry
            // 
            this.comboCountry.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboCountry.FormattingEnabled = true;
            this.comboCountry.Location = new System.Drawing.Point(120, 112);
            this.comboCountry.Name = "comboCountry";
            this.comboCountry.Size = new System.Drawing.Size(320, 21);
            this.comboCountry.TabIndex = 6;
            this.comboCountry.SelectedIndexChanged += new EventHandler(this.comboCountry_SelectedIndexChanged);
            // 
            // labelCountry
            // 
            this.labelCountry.AutoSize = true;
            this.labelCountry.Location = new System.Drawing.Point(16, 112);
            this.labelCountry.Name = "labelCountry";
            this.labelCountry.Size = new System.Drawing.Size(46, 13);
            this.labelCountry.TabIndex = 5;
            this.labelCountry.Text = "Country:";
            // 
            // comboLanguage
            // 
            this.comboLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboLanguage.FormattingEnabled = true;
            this.comboLanguage.Location = new System.Drawing.Point(120, 144);
            this.comboLanguage.Name = "comboLanguage";
            this.comboLanguage.Size = new System.Drawing.Size(320, 21);
            this.comboLanguage.TabIndex = 8;
            this.comboLanguage.SelectedIndexChanged += new EventHandler(this.comboLanguage_SelectedIndexChanged);
            // 
            // labelLanguage
            // 
            this.labelLanguage.AutoSize = true;
            this.labelLanguage.Location = new System.Drawing.Point(16, 152);
            this.labelLanguage.Name = "labelLanguage";
            this.labelLanguage.Size = new System.Drawing.Size(58, 13);
            this.labelLanguage.TabIndex = 7;
            this.labelLanguage.Text = "Language:";
            // 
            // comboStatus
            // 
            this.comboStatus.FormattingEnabled = true;
            this.comboStatus.Items.AddRange(new object[] {
            "1 Ready",
            "2 Converted",
            "3 Merged"});
            this.comboStatus.Location = new System.Drawing.Point(120, 592);
            this.comboStatus.Name = "comboStatus";
            this.comboStatus.Size = new System.Drawing.Size(224, 21);
            this.comboStatus.TabIndex = 5;
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(24, 592);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(40, 13);
            this.labelStatus.TabIndex = 4;
            this.labelStatus.Text = "Status:";
            // 
            // ConvertMergeAddEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BottomPanelVisible = true;
            this.ButtonCancelVisible = true;
            this.ButtonOKVisible = true;
            this.ClientSize = new System.Drawing.Size(859, 649);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.comboStatus);
            this.MidPanelVisible = true;
            this.Name = "ConvertMergeAddEdit";
            this.Text = "ConvertMergeAddEdit";
            this.TopPanelVisible = true;
            this.Shown += new System.EventHandler(this.ConvertMergeAddEdit_Shown);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.midPanel, 0);
            this.Controls.SetChildIndex(this.comboStatus, 0);
            this.Controls.SetChildIndex(this.labelStatus, 0);
            this.midPanel.ResumeLayout(false);
            this.midPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
