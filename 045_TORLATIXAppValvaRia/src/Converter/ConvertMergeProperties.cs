/*
 * Shows and saves the settings for a batch converter and merger run: source data roots, mapping
 * file, default catalogs and templates per object type, merge target and strategy, and error
 * handling options. ShowDialog fills the lists first: mapping files from disk, country and
 * language types from the system database, and a fixed strategy list. It then fills the catalog
 * and template combos for the current country and language, restores saved values with LoadConfig,
 * and shows the form modally. Changing country or language queries the catalogs again. All values
 * are read from and written to the "[BatchConverter]" section of the BaseConfig passed in, and
 * clicking OK writes them back through SaveConfig.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Template;
using ValvaRia.SharedResources;
using TORLATIX.Data;
using TORLATIX.Data.UI;

#endregion // Using

namespace TORLATIX.App.ValvaRia.Converter
{
    public partial class ConvertMergeProperties : BaseDialog
    {
        #region Private Constants

        /// <summary>
        /// Scope key passed to every Translation.Txt call, so all texts of this dialog are looked
        /// up under this one name; changing it changes which translations are found.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.Converter.ConvertMergeProperties";

        #endregion // Private Constants

        #region Members

        /// <summary>
        /// Catalog directory rows from the last country and language query in
        /// comboLanguage_SelectedIndexChanged; the section, node and lateral lists are filtered
        /// from it.
        /// </summary>
        private List<CATDIR> m_catDirs = null;

        /// <summary>
        /// Country and language types of the running application, taken again on each ShowDialog
        /// call.
        /// </summary>
        private string m_country = null;
        private string m_language = null;

        #endregion // Members

        #region Construction / Destruction

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="ConvertMergeProperties"/> class.
        /// </summary>
        public ConvertMergeProperties()
        {
            // InitializeComponent must run first, because InitializeResources writes texts and
            // binding members onto the controls it creates.
            InitializeComponent();
            InitializeResources();

            // set title
            this.Title = Translation.Txt(CLASS_NAME, "TxtTitle", "Convert/Merge Properties");
        }

        /// <summary>
        /// Hands the title to the base dialog instead of setting the translated default title.
        /// </summary>
        public ConvertMergeProperties(string title)
            : base(title)
        {
            InitializeComponent();
            InitializeResources();
        }

        #endregion // Construction / Destruction

        #region Public Methods

        /// <summary>
        /// Fills the lists, rebuilds the catalog combos, restores saved values and shows the dialog
        /// modally. The order matters: every DataSource is bound before LoadConfig so that its
        /// SelectedValue assignments have items to match.
        /// </summary>
        public override DialogResult ShowDialog(ShowMode showMode, PresetMode presetMode,
            BaseConfig config = null)
        {
            m_showMode = showMode;
            m_presetMode = presetMode;
            m_config = config;

            m_country = TORLATIXCommon.Application.CountryType;
            m_language = TORLATIXCommon.Application.LanguageType;

            // mapping files
            string[] mappingFiles = Directory.GetFiles(
                TORLATIXCommon.Application.Environment.MappingPath,
                "*.xml", SearchOption.AllDirectories);
            // Full paths of all .xml files anywhere below the mapping folder. The combo keeps the
            // default editable style, so LoadConfig can also restore a path that is not in this
            // list.
            comboMappingFile.Items.AddRange(mappingFiles);

            // catalogs
            var countries = TORLATIXCommon.Application.Environment.SystemDatabase.CreateTypeSource(
                "CTRYTYPE", true, null);
            // Bound with the Display and Value members set in InitializeResources. Assigning a
            // DataSource can raise SelectedIndexChanged, and that handler only queries catalogs
            // while m_onLoad is false.
            comboCountry.DataSource = countries;
            var languages = TORLATIXCommon.Application.Environment.SystemDatabase.CreateTypeSource(
                "LANGTYPE", true, null);
            comboLanguage.DataSource = languages;

            // strategy
            var strategies = new List<AdvancedItem>();
            // Each strategy is an AdvancedItem with a translated label and two numbers. The combo
            // binds to the item's Value member, and LoadConfig selects the saved BestStrategy
            // (default 1) by that value.
            strategies.Add(new AdvancedItem(
                new string[] { Translation.Txt(
                    CLASS_NAME, "TxtStrategyFreeMerge", "Free merge") },
                0, 1, null, null, false));
            strategies.Add(new AdvancedItem(
                new string[] { Translation.Txt(
                    CLASS_NAME, "TxtStrategyNoOverwrite", "No overwrite (safe merge)") },
                1, 0, null, null, false));
            strategies.Add(new AdvancedItem(
                new string[] { Translation.Txt(
                    CLASS_NAME, "TxtStrategyFromExported", "From exported job") },
                2, 2, null, null, false));
            strategies.Add(new AdvancedItem(
                new string[] { Translation.Txt(
                    CLASS_NAME, "TxtStrategyOverwriteAll", "Overwrite all (unsafe merge)") },
                3, 3, null, null, false));

            comboBestStrategy.DataSource = strategies;

            // update catalog selection
            m_onLoad = false;
            // Clearing m_onLoad enables the catalog query. The direct call then fills the six
            // catalog and template combos for the country and language now selected, before
            // LoadConfig tries to select saved keys in them.
            comboLanguage_SelectedIndexChanged(comboLanguage, new EventArgs());

            // Runs after all DataSources are set; see the order rule in LoadConfig.
            LoadConfig();

            // The base parameterless ShowDialog displays the form; its result comes from the OK
            // button's DialogResult, which InitializeResources sets.
            return ShowDialog();
        }

        #endregion // Public Methods

        #region Event Handling

        /// <summary>
        /// Reuses the language handler because the catalog query filters on both country and
        /// language.
        /// </summary>
        private void comboCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboLanguage_SelectedIndexChanged(comboLanguage, new EventArgs());
        }

        /// <summary>
        /// Rebuilds the section, node and lateral combos. It queries the catalog rows that match
        /// both selected values. For each object type it then binds the matching rows as catalogs
        /// and binds one flat list of the templates assigned to any of those catalogs.
        /// </summary>
        private void comboLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_onLoad == false)
            {
                // Single quotes in the values are doubled so they stay inside the SQL string
                // literals; for example, O'B becomes 'O''B'. Convert.ToString turns a null
                // SelectedValue into an empty string, so the filter then compares with ''.
                string filter = "(T0.CDIR_Country = '" +
                    Convert.ToString(comboCountry.SelectedValue).Replace("'", "''") +
                    "') AND (T0.CDIR_Language = '" +
                    Convert.ToString(comboLanguage.SelectedValue).Replace("'", "''") + "')";
                // Replaces m_catDirs with the result of every query, so it always matches the
                // current country and language pair.
                m_catDirs = TORLATIXCommon.Application.Environment.SystemDatabase.CATDIRS(
                    filter, "", 0, 0).ToList();

                if (m_catDirs != null && m_catDirs.Count > 0)
                {
                    // sections
                    var sections = m_catDirs.Where(r => r.CDIR_ObjectType == "SEC").ToList();
                    comboSectionCat.DataSource = sections;
                    // Templates are gathered from every section catalog, not only the selected
                    // one, so this combo does not change when the catalog selection changes. Each
                    // item shows the template title and carries TemplateId as its value.
                    var sectionTemplates = new List<AdvancedItem>();
                    foreach (var item in sections)
                    {
                        List<AssignedTemplateCatalog> tempCats =
                            TemplateCatalogProvider.GetEntriesForACatalog(item.CDIR_PK, false, null);
                        foreach (var temp in tempCats)
                        {
                            sectionTemplates.Add(new AdvancedItem(
                                new string[] { temp.TemplateTitle },
                                temp.TemplateId, 0, null, null, false));
                        }
                    }
                    comboSectionTpl.DataSource = sectionTemplates;

                    // nodes
                    var nodes = m_catDirs.Where(r => r.CDIR_ObjectType == "NOD").ToList();
                    comboNodeCat.DataSource = nodes;
                    var nodeTemplates = new List<AdvancedItem>();
                    foreach (var item in nodes)
                    {
                        List<AssignedTemplateCatalog> tempCats =
                            TemplateCatalogProvider.GetEntriesForACatalog(item.CDIR_PK, false, null);
                        foreach (var temp in tempCats)
                        {
                            nodeTemplates.Add(new AdvancedItem(
                                new string[] { temp.TemplateTitle },
                                temp.TemplateId, 0, null, null, false));
                        }
                    }
                    comboNodeTpl.DataSource = nodeTemplates;

                    // laterals
                    var laterals = m_catDirs.Where(r =>
                        r.CDIR_ObjectType == "LAT" || r.CDIR_ObjectType == "SEC").ToList();
                    comboLateralCat.DataSource = laterals;
                    var lateralTemplates = new List<AdvancedItem>();
                    foreach (var item in laterals)
                    {
                        List<AssignedTemplateCatalog> tempCats =
                            TemplateCatalogProvider.GetEntriesForACatalog(item.CDIR_PK, false, null);
                        foreach (var temp in tempCats)
                        {
                            lateralTemplates.Add(new AdvancedItem(
                                new string[] { temp.TemplateTitle },
                                temp.TemplateId, 0, null, null, false));
                        }
                    }
                    comboLateralTpl.DataSource = lateralTemplates;
                }
                else
                {
                    // With no matching catalogs, all six combos are unbound and their
                    // SelectedValue is null, which is what SaveConfig then stores.
                    comboSectionCat.DataSource = null;
                    comboSectionTpl.DataSource = null;
                    comboNodeCat.DataSource = null;
                    comboNodeTpl.DataSource = null;
                    comboLateralCat.DataSource = null;
                    comboLateralTpl.DataSource = null;
                }
            }
        }

        protected override void bottomPanel_Button1_Click(object sender, EventArgs e)
        {
        }

        protected override void bottomPanel_Button2_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Settings are saved only on OK; Cancel writes nothing back to the config.
        /// </summary>
        protected override void bottomPanel_ButtonOK_Click(object sender, EventArgs e)
        {
            // save config
            SaveConfig();
        }

        protected override void bottomPanel_ButtonCancel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The browser opens at the current text, or at C:\ when the box is empty; the text box
        /// changes only when the user confirms with OK.
        /// </summary>
        private void buttonV8DataRoot_Click(object sender, EventArgs e)
        {
            string path = String.IsNullOrEmpty(textV8DataRoot.Text) ? "C:\\" :
                textV8DataRoot.Text;

            folderBrowserDialog.SelectedPath = path;
            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                textV8DataRoot.Text = folderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// Same flow as the V8 browse button, applied to the VX data root text box.
        /// </summary>
        private void buttonVXDataRoot_Click(object sender, EventArgs e)
        {
            string path = String.IsNullOrEmpty(textVXDataRoot.Text) ? "C:\\" :
                textVXDataRoot.Text;

            folderBrowserDialog.SelectedPath = path;
            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                textVXDataRoot.Text = folderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// The target is kept as a serialized connection string in textTargetDB. That string seeds
        /// a new ConnectionInfo, and the connection manager is shown modally with the Readonly
        /// preset and the shared config. Only an OK result writes the edited serialization back.
        /// </summary>
        private void buttonTargetDB_Click(object sender, EventArgs e)
        {
            ConnectionManager connMgr = new ConnectionManager();
            connMgr.ConnectionInfo = new ConnectionInfo();
            connMgr.ConnectionInfo.AsSerialized = textTargetDB.Text;

            if (connMgr.ShowDialog(ShowMode.Modal, PresetMode.Readonly, m_config) ==
                DialogResult.OK)
            {
                textTargetDB.Text = connMgr.ConnectionInfo.AsSerialized;
            }
        }

        #endregion // Event Handling

        #region Private Methods

        /// <summary>
        /// Does nothing without a config. Each value is read with a default and applied only when
        /// the returned array has an element; element 0 is converted by BaseConfig.Scalar. Country
        /// and language are restored before the catalogs because setting them raises
        /// SelectedIndexChanged, which rebinds the catalog and template combos. Restoring catalogs
        /// first would be undone by that rebind.
        /// </summary>
        private void LoadConfig()
        {
            if (m_config != null)
            {
                object[] vals;
                vals = m_config.Get("[BatchConverter]", "V8DataRoot", "C:\\");
                if (vals != null && vals.Length > 0)
                    textV8DataRoot.Text = BaseConfig.Scalar<string>(vals, 0);
                vals = m_config.Get("[BatchConverter]", "VXDataRoot", "C:\\");
                if (vals != null && vals.Length > 0)
                    textVXDataRoot.Text = BaseConfig.Scalar<string>(vals, 0);
                vals = m_config.Get("[BatchConverter]", "MappingFile", "");
                if (vals != null && vals.Length > 0)
                    comboMappingFile.Text = BaseConfig.Scalar<string>(vals, 0);
                vals = m_config.Get("[BatchConverter]", "Country", "USA");
                if (vals != null && vals.Length > 0)
                    comboCountry.SelectedValue = BaseConfig.Scalar<string>(vals, 0);
                vals = m_config.Get("[BatchConverter]", "Language", "ENG");
                if (vals != null && vals.Length > 0)
                    comboLanguage.SelectedValue = BaseConfig.Scalar<string>(vals, 0);
                // Catalog and template entries default to null and are skipped when missing or
                // empty. Otherwise their text is parsed into a Guid to select the matching bound
                // value. Text that is not in Guid form makes the Guid constructor throw a
                // FormatException.
                var tmpo = m_config.Get("[BatchConverter]", "SectionCatalog", null);
                Object cat_Object = (tmpo != null && tmpo.Length > 0) ? BaseConfig.Scalar<Object>(tmpo, 0) : null;
                if (((cat_Object != null ? cat_Object.ToString() : null) ?? "") != "")
                    comboSectionCat.SelectedValue = new Guid((cat_Object != null ? cat_Object.ToString() : null) ?? "");
                tmpo = m_config.Get("[BatchConverter]", "SectionTemplate", null);

                Object tpl_Object = (tmpo != null && tmpo.Length > 0) ? BaseConfig.Scalar<Object>(tmpo, 0) : null;
                if (((tpl_Object != null ? tpl_Object.ToString() : null) ?? "") != "")
                    comboSectionTpl.SelectedValue = new Guid((tpl_Object != null ? tpl_Object.ToString() : null) ?? "");
                tmpo = m_config.Get("[BatchConverter]", "NodeCatalog", null);
                cat_Object = (tmpo != null && tmpo.Length > 0) ? BaseConfig.Scalar<Object>(tmpo, 0) : null;
                if (((cat_Object != null ? cat_Object.ToString() : null) ?? "") != "")
                    comboNodeCat.SelectedValue = new Guid((cat_Object != null ? cat_Object.ToString() : null) ?? "");
                tmpo = m_config.Get("[BatchConverter]", "NodeTemplate", null);
                tpl_Object = (tmpo != null && tmpo.Length > 0) ? BaseConfig.Scalar<Object>(tmpo, 0) : null;
                if (((tpl_Object != null ? tpl_Object.ToString() : null) ?? "") != "")
                    comboNodeTpl.SelectedValue = new Guid((tpl_Object != null ? tpl_Object.ToString() : null) ?? "");
                tmpo = m_config.Get("[BatchConverter]", "LateralCatalog", null);
                cat_Object = (tmpo != null && tmpo.Length > 0) ? BaseConfig.Scalar<Object>(tmpo, 0) : null;
                if (((cat_Object != null ? cat_Object.ToString() : null) ?? "") != "")
                    comboLateralCat.SelectedValue = new Guid((cat_Object != null ? cat_Object.ToString() : null) ?? "");
                tmpo = m_config.Get("[BatchConverter]", "LateralTemplate", null);
                tpl_Object = (tmpo != null && tmpo.Length > 0) ? BaseConfig.Scalar<Object>(tmpo, 0) : null;
                if (((tpl_Object != null ? tpl_Object.ToString() : null) ?? "") != "")
                    comboLateralTpl.SelectedValue = new Guid((tpl_Object != null ? tpl_Object.ToString() : null) ?? "");
                // Boolean and numeric entries use typed defaults, so a missing key still yields a
                // value for Scalar to convert.
                vals = m_config.Get("[BatchConverter]", "DoMerge", false);
                if (vals != null && vals.Length > 0)
                    checkDoMerge.Checked = BaseConfig.Scalar<bool>(vals, 0);
                // This default becomes the text box value that buttonTargetDB_Click later hands to
                // ConnectionInfo.AsSerialized.
                vals = m_config.Get("[BatchConverter]", "MergerTarget",
                    "MSSQL;.\\SQLEXPRESS;WCUSER;");
                if (vals != null && vals.Length > 0)
                    textTargetDB.Text = BaseConfig.Scalar<string>(vals, 0);
                // Matched against the Value member of the strategy items built in ShowDialog.
                vals = m_config.Get("[BatchConverter]", "BestStrategy", 1);
                if (vals != null && vals.Length > 0)
                    comboBestStrategy.SelectedValue = BaseConfig.Scalar<int>(vals, 0);
                vals = m_config.Get("[BatchConverter]", "UseUpDownStream", true);
                if (vals != null && vals.Length > 0)
                    checkUseUpDownStream.Checked = BaseConfig.Scalar<bool>(vals, 0);
                vals = m_config.Get("[BatchConverter]", "IgnoreConverterErrors", true);
                if (vals != null && vals.Length > 0)
                    checkIgnoreConverter.Checked = BaseConfig.Scalar<bool>(vals, 0);
                vals = m_config.Get("[BatchConverter]", "DontShowProjectSize", false);
                if (vals != null && vals.Length > 0)
                    checkNoProjectSize.Checked = BaseConfig.Scalar<bool>(vals, 0);
                vals = m_config.Get("[BatchConverter]", "StopOnError", true);
                if (vals != null && vals.Length > 0)
                    checkStopOnError.Checked = BaseConfig.Scalar<bool>(vals, 0);
            }
        }

        /// <summary>
        /// Writes every control back under the same keys that LoadConfig reads, all tagged
        /// ConfigControl.TextBox, then persists them with Save. Catalog and template entries store
        /// the combos' SelectedValue objects, which LoadConfig reads back through ToString and Guid
        /// parsing. Does nothing without a config.
        /// </summary>
        private void SaveConfig()
        {
            if (m_config != null)
            {
                m_config.Set("[BatchConverter]", "V8DataRoot", ConfigControl.TextBox,
                    textV8DataRoot.Text);
                m_config.Set("[BatchConverter]", "VXDataRoot", ConfigControl.TextBox,
                    textVXDataRoot.Text);
                m_config.Set("[BatchConverter]", "MappingFile", ConfigControl.TextBox,
                    comboMappingFile.Text);
                m_config.Set("[BatchConverter]", "Country", ConfigControl.TextBox,
                    comboCountry.SelectedValue);
                m_config.Set("[BatchConverter]", "Language", ConfigControl.TextBox,
                    comboLanguage.SelectedValue);
                m_config.Set("[BatchConverter]", "SectionCatalog", ConfigControl.TextBox,
                    comboSectionCat.SelectedValue);
                m_config.Set("[BatchConverter]", "SectionTemplate", ConfigControl.TextBox,
                    comboSectionTpl.SelectedValue);
                m_config.Set("[BatchConverter]", "NodeCatalog", ConfigControl.TextBox,
                    comboNodeCat.SelectedValue);
                m_config.Set("[BatchConverter]", "NodeTemplate", ConfigControl.TextBox,
                    comboNodeTpl.SelectedValue);
                m_config.Set("[BatchConverter]", "LateralCatalog", ConfigControl.TextBox,
                    comboLateralCat.SelectedValue);
                m_config.Set("[BatchConverter]", "LateralTemplate", ConfigControl.TextBox,
                    comboLateralTpl.SelectedValue);
                m_config.Set("[BatchConverter]", "DoMerge", ConfigControl.TextBox,
                    checkDoMerge.Checked);
                m_config.Set("[BatchConverter]", "MergerTarget", ConfigControl.TextBox,
                    textTargetDB.Text);
                m_config.Set("[BatchConverter]", "BestStrategy", ConfigControl.TextBox,
                    comboBestStrategy.SelectedValue);
                m_config.Set("[BatchConverter]", "UseUpDownStream", ConfigControl.TextBox,
                    checkUseUpDownStream.Checked);
                m_config.Set("[BatchConverter]", "IgnoreConverterErrors", ConfigControl.TextBox,
                    checkIgnoreConverter.Checked);
                m_config.Set("[BatchConverter]", "DontShowProjectSize", ConfigControl.TextBox,
                    checkNoProjectSize.Checked);
                m_config.Set("[BatchConverter]", "StopOnError", ConfigControl.TextBox,
                    checkStopOnError.Checked);

                // Without this call, the values set above are only held in the config object.
                m_config.Save();
            }
        }

        #endregion // Private Methods

        #region Private Methods [Resource Handling]

        /// <summary>
        /// Replaces the designer texts with translations, each falling back to its English default,
        /// and sets the display and value members that the DataSources in ShowDialog rely on. Both
        /// constructors call it, so it runs before any list is bound.
        /// </summary>
        private void InitializeResources()
        {
            SuspendLayout();

            // Title and remarks for the top panel of the base dialog.
            this.TopTitle = Translation.Txt(CLASS_NAME, "TxtTopTile",
                "Converter / Merger Properties");
            this.TopRemarks = Translation.Txt(CLASS_NAME, "TxtTopRemarks",
                "Set the properties for the converter and merger bach processor.");
            this.TopLogo = Resources.DialogIcon48x48("Properties");

            // tabpages
            this.tabPage1.Text = Translation.Txt(CLASS_NAME, "txtTabPage1", "Converter");
            this.tabPage2.Text = Translation.Txt(CLASS_NAME, "txtTabPage2", "Merger");
            this.tabPage3.Text = Translation.Txt(CLASS_NAME, "txtTabPage3", "Other");

            // directories page
            this.labelV8DataRoot.Text = Translation.Txt(CLASS_NAME, "txtV8DataRoot",
                "V8 Data Root:");
            this.labelVXDataRoot.Text = Translation.Txt(CLASS_NAME, "txtVXDataRoot",
                "VX Data Root:");

            // defaults group box
            this.groupBox1.Text = Translation.Txt(CLASS_NAME, "txtConverterDefault", "Defaults");
            this.labelMappingFile.Text = Translation.Txt(CLASS_NAME, "txtVXMappingFile",
                "VX Mapping File:");
            this.labelCountry.Text = Translation.Txt(CLASS_NAME, "txtCountry", "Country:");
            this.labelLanguage.Text = Translation.Txt(CLASS_NAME, "txtLanguage", "Language:");
            this.labelCatalog.Text = Translation.Txt(CLASS_NAME, "txtCatalog", "Catalog:");
            this.labelTemplate.Text = Translation.Txt(CLASS_NAME, "txtTemplate", "Template:");
            this.labelSection.Text = Translation.Txt(CLASS_NAME, "txtSection", "Section:");
            this.labelNode.Text = Translation.Txt(CLASS_NAME, "txtNode", "Node:");
            this.labelLateral.Text = Translation.Txt(CLASS_NAME, "txtLateral", "Lateral:");

            // merger page
            this.checkDoMerge.Text = Translation.Txt(CLASS_NAME, "txtDoMerge", "Merge ?");
            this.labelTargetDB.Text = Translation.Txt(CLASS_NAME, "txtVXTarget", "VX Target:");
            this.labelBestStrategy.Text = Translation.Txt(CLASS_NAME, "txtBestStrategy",
                "Strategy:");
            this.checkUseUpDownStream.Text = Translation.Txt(CLASS_NAME, "txtUseUpDownStream",
                "Use Up/Down-Stream nodes for section identifiaction");

            // other page
            this.checkIgnoreConverter.Text = Translation.Txt(CLASS_NAME, "txtIgnoreConverterError",
                "Ignore converter errors");
            this.checkNoProjectSize.Text = Translation.Txt(CLASS_NAME, "txtDoNotShowProjectSize",
                "Do not show project size");
            this.checkStopOnError.Text = Translation.Txt(CLASS_NAME, "txtStopOnError",
                "Stop on error");

            // dialog buttons
            bottomPanel.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            // With DialogResult.OK on the button, clicking it ends the modal dialog with OK after
            // the overridden click handler has saved the config.
            bottomPanel.OKButton.Enabled = true;

            // country and language
            comboCountry.DisplayMember = "Display";
            comboCountry.ValueMember = "Value";
            comboLanguage.DisplayMember = "Display";
            comboLanguage.ValueMember = "Value";

            // selection
            comboSectionCat.DisplayMember = "CDIR_Key";
            comboSectionCat.ValueMember = "CDIR_PK";
            // Template combos bind to the AdvancedItem members, whose value is the TemplateId set
            // in comboLanguage_SelectedIndexChanged.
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

            // merger page
            comboBestStrategy.DisplayMember = "Display";
            comboBestStrategy.ValueMember = "Value";

            // Passing false defers the layout pass to the later ResumeLayout calls rather than
            // forcing one here.
            ResumeLayout(false);
        }

        #endregion // Private Methods [Resource Handling]
    }
} // namespace TORLATIX.App.ValvaRia.Converter
