/*
 * Lets the user edit the caption and visibility of each column in a set of column templates,
 * storing them as entries in a BaseConfig section. ShowDialog keeps the mode and config, builds
 * the grid from the four template columns, then LoadTemplates fills it with one row per flagged
 * catalog column, applying any stored overrides, and SelectTemplate filters it to "METHODGROUP".
 * The Save and OK buttons both write the grid rows back through SaveTemplates. The List button
 * toggles a list box of template names, and picking one refilters the grid. Templates must be set
 * before ShowDialog, because LoadTemplates enumerates m_templates, which starts null.
 */
#region

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.CONTENT_EDITORS;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using ValvaRia.SharedResources;

#endregion

namespace TORLATIX.ValvaRia.UI
{
    public partial class RehabEditorTemplate : BaseDialog
    {
        #region Constants

        private const string CLASS_NAME = "TORLATIX.ValvaRia.UI.RehabEditorTemplate";

        #endregion

        #region Fields

        private bool m_isDisposed;
        /// <summary>
        /// Name last given to SelectTemplate, used to preselect the entry when the template list
        /// box opens.
        /// </summary>
        private string m_currentTemplate;

        /// <summary>
        /// Grid column definitions whose names match the TemplateColumn properties; SaveTemplates
        /// reads cells by position 0 to 3 as template, name, caption and visible, so this order
        /// must not change.
        /// </summary>
        private List<CatalogColumn> m_templateCols = new List<CatalogColumn>
        {
            new CatalogColumn("ColumnTemplate", "Column Template", 0, 0, 300, 50, 50, null, 999),
            new CatalogColumn("ColumnName", "Column Name", 1, 0, 1, 300, 50, null, 999),
            new CatalogColumn("ColumnCaption", "Column Caption", 1, 3, 7, 300, 50, null, 999),
            new CatalogColumn("ColumnVisible", "Column Visible", 1, 3, 1, 200, 0, null, 999)
        };

        /// <summary>
        /// Maps a template name to its catalog columns; stays null until the Templates setter runs.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<CatalogColumn>> m_templates = null;

        #endregion

        #region Constructors and Destructors

        public RehabEditorTemplate()
        {
            InitializeComponent();

            InitializeResources();

            Title = Translation.Txt(CLASS_NAME, "TxtTitle", "Template");
        }

        /// <summary>
        /// Unlike the default constructor, this one does not set Title from the translation table.
        /// </summary>
        public RehabEditorTemplate(string title)
            : base(title)
        {
            InitializeComponent();

            InitializeResources();
        }

        #endregion

        #region Non-Public Methods

        private void InitializeResources()
        {
            SuspendLayout();

            // Top panel controls
            TopTitle = Translation.Txt(CLASS_NAME, "TxtTopTile", "Work Order Method Template");
            TopRemarks = Translation.Txt(CLASS_NAME, "TxtTopRemarks", "Edit column templates for the work order method editor.");
            TopLogo = Resources.DialogIcon48x48("WorkOrderTemplate");

            // Column captions
            m_templateCols[1].Caption = Translation.Txt(CLASS_NAME, "TxtColumnName", "Column name");
            // Only entries 1 to 3 get translated captions; entry 0 keeps its literal caption.
            m_templateCols[2].Caption = Translation.Txt(CLASS_NAME, "TxtColumnCaption", "Column caption");
            m_templateCols[3].Caption = Translation.Txt(CLASS_NAME, "TxtColumnVisible", "Column visible");

            // Bottom panel controls
            bottomPanel.S1Button.Visible = true;
            bottomPanel.S1Button.Text = Translation.Txt(CLASS_NAME, "cmdSaveTemplate", "Save Templates");
            bottomPanel.S1Button.Enabled = true;
            bottomPanel.S2Button.Visible = true;
            bottomPanel.S2Button.Text = Translation.Txt(CLASS_NAME, "cmdListTemplate", "List Templates");
            bottomPanel.S2Button.Enabled = true;
            bottomPanel.OKButton.Text = Translation.Txt(CLASS_NAME, "cmdOK", "OK");
            bottomPanel.OKButton.DialogResult = DialogResult.OK;
            bottomPanel.OKButton.Enabled = true;

            ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            // Makes repeated Dispose calls no-ops, so the handler is detached and the grid
            // disposed only once.
            if (m_isDisposed)
            {
                return;
            }
            m_isDisposed = true;

            if (disposing)
            {
                listBoxTemplate.SelectedIndexChanged -= listBoxTemplate_SelectedIndexChanged;

                ultraGrid.Dispose();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Order matters: the grid columns must exist before LoadTemplates binds rows, and the
        /// filter is added after the data is bound.
        /// </summary>
        public override DialogResult ShowDialog(ShowMode showMode, PresetMode presetMode, BaseConfig config = null)
        {
            m_showMode = showMode;
            m_presetMode = presetMode;
            m_config = config;

            ultraGrid.ColumnPrefixes = new string[] { "Column" };
            ultraGrid.MakeEditorGrid();
            ultraGrid.CreateColumns(m_templateCols);
            LoadTemplates();
            SelectTemplate("METHODGROUP");

            return base.ShowDialog();
        }

        /// <summary>
        /// Row object bound to the grid, one per template column.
        /// </summary>
        private class TemplateColumn
        {
            #region Fields

            private string m_columnTemplate;
            private string m_columnName;
            private string m_columnCaption;
            private bool m_columnVisible;

            #endregion

            #region Public Properties

            public string ColumnTemplate
            {
                get { return m_columnTemplate; }
                set { m_columnTemplate = value; }
            }

            public string ColumnName
            {
                get { return m_columnName; }
                set { m_columnName = value; }
            }

            public string ColumnCaption
            {
                get { return m_columnCaption; }
                set { m_columnCaption = value; }
            }

            public bool ColumnVisible
            {
                get { return m_columnVisible; }
                set { m_columnVisible = value; }
            }

            #endregion
        }

        private void LoadTemplates()
        {
            List<TemplateColumn> templates = new List<TemplateColumn>();
            
            string caption;
            bool visible;
            object[] data = null;
            foreach (KeyValuePair<string, List<CatalogColumn>> pair in m_templates)
            {
                if (m_config != null)
                {
                    // Asks for every entry in the section matching this template; data is replaced
                    // for each template, so values from one template are not used for the next.
                    data = m_config.Get("[RehabEditor]", "Template:" + pair.Key + ":*");
                }
                foreach (CatalogColumn templateColumn in pair.Value)
                {
                    // Only catalog columns with bit 4096 of Visibility set become editable rows;
                    // others are skipped.
                    if ((templateColumn.Visibility & 4096) != 0)
                    {
                        caption = templateColumn.Caption;
                        // The default visibility is true when either of the two low bits is set,
                        // e.g. Visibility 4097 gives true and 4100 gives false.
                        visible = (templateColumn.Visibility & 3) != 0;
                        if (data != null && data.Length > 0)
                        {
                            string toFind = "Template:" + pair.Key + ":" + templateColumn.Name + "=";
                            // Stored entries have the form
                            // "Template:<template>:<column>=<values>"; the first entry whose text
                            // starts with the key and its '=' wins, compared without regard to
                            // case.
                            string strData = (string)Array.Find(data, r => r.ToString().StartsWith(toFind, StringComparison.OrdinalIgnoreCase));
                            if (!string.IsNullOrEmpty(strData))
                            {
                                // Everything after the first '=' is the value part, so a caption
                                // containing '=' is kept whole.
                                string[] result = strData.Split(new char[] { '=' }, 2);
                                if (result != null && result.Length > 1)
                                {
                                    // The stored value expands to caption then visibility; a
                                    // missing element leaves the default taken from the catalog
                                    // column.
                                    object[] expResult = BaseConfig.Expand(result[1], false);
                                    if (expResult.Length > 0) caption = (string)expResult[0];
                                    if (expResult.Length > 1) visible = CoreLib.ToBool(expResult[1]);
                                }
                            }
                        }
                        templates.Add(new TemplateColumn()
                        {
                            ColumnTemplate = pair.Key,
                            ColumnName = templateColumn.Name,
                            ColumnCaption = caption,
                            ColumnVisible = visible
                        });
                    }
                }
            }
            // Rows for every template are bound at once; SelectTemplate only narrows what is
            // shown.
            ultraGrid.DataSource = templates;
        }

        /// <summary>
        /// Writes each row under the key "Template:&lt;template&gt;:&lt;column&gt;" with caption
        /// and visibility, the same key LoadTemplates searches for, then saves the config; with no
        /// config, nothing is stored.
        /// </summary>
        private void SaveTemplates()
        {
            if (m_config != null)
            {
                foreach (UltraGridRow row in ultraGrid.Rows)
                {
                    m_config.Set("[RehabEditor]", "Template:" + row.Cells[0].Value + ":" + row.Cells[1].Value, ConfigControl.Set, new object[]
                    {
                        row.Cells[2].Value,
                        row.Cells[3].Value
                    });
                }
                m_config.Save();
            }
        }

        /// <summary>
        /// Clears any earlier condition first, so only one template's rows are shown at a time.
        /// </summary>
        private void SelectTemplate(string template)
        {
            FilterCondition condition = new FilterCondition();
            condition.CompareValue = template;
            condition.ComparisionOperator = FilterComparisionOperator.Equals;
            ultraGrid.Rows.ColumnFilters["ColumnTemplate"].ClearFilterConditions();
            ultraGrid.Rows.ColumnFilters["ColumnTemplate"].FilterConditions.Add(condition);
            m_currentTemplate = template;
        }

        protected override void bottomPanel_Button1_Click(object sender, EventArgs e)
        {
            SaveTemplates();
        }

        /// <summary>
        /// Toggles the template list: opening it refills the names from Templates, so templates
        /// added since the last opening appear.
        /// </summary>
        protected override void bottomPanel_Button2_Click(object sender, EventArgs e)
        {
            if (!listBoxTemplate.Visible)
            {
                listBoxTemplate.Items.Clear();
                foreach (KeyValuePair<string, List<CatalogColumn>> pair in Templates)
                {
                    listBoxTemplate.Items.Add(pair.Key);
                }
                
                listBoxTemplate.Top = bottomPanel.S2Button.Top + listBoxTemplate.Height;
                listBoxTemplate.Left = bottomPanel.S2Button.Left;
                // Setting Text selects the matching name while the list is still hidden, so the
                // resulting SelectedIndexChanged is ignored by the handler and does not refilter.
                listBoxTemplate.Text = m_currentTemplate;
                listBoxTemplate.Visible = true;
            }
            else
            {
                listBoxTemplate.Visible = false;
            }
        }

        /// <summary>
        /// Saves before the dialog closes; the OK button's DialogResult closes the dialog with OK.
        /// </summary>
        protected override void bottomPanel_ButtonOK_Click(object sender, EventArgs e)
        {
            SaveTemplates();
        }

        private void listBoxTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores selection changes raised while the list is hidden, such as the preselection
            // made when it opens.
            if (listBoxTemplate.Visible)
            {
                SelectTemplate(listBoxTemplate.Text);
            }
        }

        /// <summary>
        /// Holds the templates that LoadTemplates turns into rows and the list box shows; it must
        /// be set before ShowDialog.
        /// </summary>
        public Dictionary<string, List<CatalogColumn>> Templates
        {
            get
            {
                return m_templates;
            }
            set
            {
                m_templates = value;
            }
        }

        #endregion
    }
}
