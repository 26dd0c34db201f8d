/*
 * A dialog that lets the user pick a country and language and enter a name for a new rehab
 * catalog, then writes those choices into a caller-supplied list of catalog columns. The caller
 * sets NewCatalog, and optionally NewListLengthUnit, before calling ShowDialog, which binds both
 * combos and preselects the preset country and language. OK stays disabled until the name box
 * holds text. Clicking OK fills each column in place, either from the controls or from its default
 * marker. Clicking Cancel sets NewCatalog to null so the caller can tell that nothing was created.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.CONTENT_EDITORS;
using TORLATIX.ValvaRia.Database;
using ValvaRia.SharedResources;

namespace TORLATIX.ValvaRia.UI
{
    /// <summary>
    /// Form which creates a new work order method catalog from the scratch.
    /// </summary>
    public class RehabEditorNew : BaseDialog
    {
        /// <summary>
        /// private class constants
        /// </summary>
        #region private constants
        private const string CLASS_NAME = "TORLATIX.ValvaRia.UI.RehabEditorNew";
        #endregion

        /// <summary>
        /// private class variables
        /// </summary>
        #region private variables
        private bool m_isDisposed = false;
        /// <summary>
        /// Column list owned by the caller; OK writes values into these same objects, and Cancel
        /// replaces the reference with null.
        /// </summary>
        private List<CatalogColumn> m_newCatalog = null;
        /// <summary>
        /// Optional unit list; only indexes 1 (metric) and 2 (imperial) are read when choosing the
        /// default length unit.
        /// </summary>
        private List<AdvancedItem> m_newListLengthUnit = null;
        #endregion

        #region private methods
        /// <summary>
        /// Runs after InitializeComponent, so these translated texts overwrite the designer's
        /// literal texts.
        /// </summary>
        private void InitializeResources()
        {
            SuspendLayout();
            // TxtTopTile
            TopTitle = Translation.Txt(CLASS_NAME, "TxtTopTile", "New Work Order Method Catalog");
            // TxtTopRemarks
            TopRemarks = Translation.Txt(CLASS_NAME, "TxtTopRemarks", "Create a new work order method catalog from the scratch.");
            TopLogo = Resources.DialogIcon48x48("CatalogNew");
            // groupNew
            this.groupNew.Text = Translation.Txt(CLASS_NAME, "TxtNewCatalog", "New Catalog");
            // labelCountry
            this.labelCountry.Text = Translation.Txt(CLASS_NAME, "TxtCountry", "Country:");
            // labelLanguage
            this.labelLanguage.Text = Translation.Txt(CLASS_NAME, "TxtLanguage", "Language:");
            // labelBaseType
            this.labelBaseType.Text = Translation.Txt(CLASS_NAME, "TxtBaseType", "Type:");
            // labelCustomType
            this.labelCustomType.Text = Translation.Txt(CLASS_NAME, "TxtCustomType", "Name:");
            // bottomPanel.OKButton
            bottomPanel.OKButton.Text = Translation.Txt(CLASS_NAME, "cmdNew", "New");
            // OK closes the dialog with DialogResult.OK but starts disabled;
            // textCustomType_TextChanged enables it once a name is typed.
            bottomPanel.OKButton.DialogResult = DialogResult.OK;
            bottomPanel.OKButton.Enabled = false;
            ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// public constructor of the class
        /// </summary>
        public RehabEditorNew()
            : base()
        {
            this.InitializeComponent();
            this.InitializeResources();
            // Only this constructor sets a translated title; the other keeps the title handed to
            // the base dialog.
            this.Title = Translation.Txt(CLASS_NAME, "TxtTitle", "New");
        }

        /// <summary>
        /// public constructor of the class
        /// </summary>
        /// <param name="title">
        /// title of the dialog
        /// </param>
        public RehabEditorNew(string title)
            : base(title)
        {
            this.InitializeComponent();
            this.InitializeResources();
        }

        #region public methods
        /// <summary>
        /// ShowDialog
        /// </summary>
        public override DialogResult ShowDialog(ShowMode showMode, PresetMode presetMode, BaseConfig config = null)
        {
            // Stores the modes and config in fields held by the base dialog.
            m_showMode = showMode;
            m_presetMode = presetMode;
            m_config = config;
            config?.GetSetting(this.Name);
            
            // The combos are bound on every ShowDialog call rather than in the constructor, so
            // each showing reloads the type sources.
            comboCountry.DataSource = TORLATIXCommon.Application.Environment.SystemDatabase.CreateTypeSource("CTRYTYPE", true, null);
            comboLanguage.DataSource = TORLATIXCommon.Application.Environment.SystemDatabase.CreateTypeSource("LANGTYPE", true, null);
            // GotoValueOrFirst selects the preset value, or the first entry when the preset is not
            // in the list.
            comboCountry.GotoValueOrFirst(ValvaRiaCommon.Application.PresetCountry());
            comboLanguage.GotoValueOrFirst(ValvaRiaCommon.Application.PresetLanguage());

            return base.ShowDialog();
        }
        #endregion

        #region override BaseDialog methods
        /// <summary>
        /// The extra bottom buttons have no action in this dialog.
        /// </summary>
        protected override void bottomPanel_Button1_Click(object sender, EventArgs e)
        {
        }
        
        protected override void bottomPanel_Button2_Click(object sender, EventArgs e)
        {
        }
        
        /// <summary>
        /// Walks NewCatalog and sets each column's Value, so the caller must assign NewCatalog
        /// before OK can be clicked.
        /// </summary>
        protected override void bottomPanel_ButtonOK_Click(object sender, EventArgs e)
        {
            foreach (CatalogColumn col in NewCatalog)
            {
                // Names are compared upper-cased, so "reha_country" matches the "REHA_COUNTRY"
                // case.
                switch (col.Name.ToUpperInvariant())
                {
                    case "REHA_COUNTRY":
                        col.Value = comboCountry.SelectedValue;
                        break;
                    case "REHA_LANGUAGE":
                        col.Value = comboLanguage.SelectedValue;
                        break;
                    case "REHA_BASETYPE":
                        col.Value = textBaseType.Text;
                        break;
                    case "REHA_CUSTOMTYPE":
                        // Underscores in the name become hyphens, e.g. "My_Cat" is stored as
                        // "My-Cat".
                        col.Value = textCustomType.Text.Replace('_', '-');
                        break;
                    case "REHA_DEFAULTCURRENCY":
                        // Uses the ISO currency symbol of the machine's current region, e.g. "USD"
                        // when the region is the United States.
                        col.Value = RegionInfo.CurrentRegion.ISOCurrencySymbol;
                        break;
                    case "REHA_DEFAULTLENGTHUNIT":
                        // the default length unit values are those default values which are stored in InspectionUnit table
                        // these are just the two starting values (metric, imperial)
                        // when the metric values are changed in the InspectionUnit table the values REHA_DEFAULTLENGTHUNIT and DEFAULTLENGTHUNIT
                        // (contained in the Workorder, Session and User tables) are still unchanged
                        if ( RegionInfo.CurrentRegion.IsMetric )
                        {
                            // Metric takes item 1 when the list has at least two items, otherwise
                            // "m"; with a three-item list the value of item 1 is used.
                            col.Value = ( m_newListLengthUnit != null && m_newListLengthUnit.Count > 1) ? m_newListLengthUnit[1].Value : "m";
                        }
                        else
                        {
                            // Imperial needs at least three items to read index 2, otherwise it
                            // falls back to "ft".
                            col.Value = (m_newListLengthUnit != null && m_newListLengthUnit.Count > 2) ? m_newListLengthUnit[2].Value : "ft";
                        }
                        break;
                    default:
                        // A null default becomes "", which reaches the empty case below and leaves
                        // Value untouched.
                        string defaultValue = (col.Default == null ? "" : col.Default.ToString());
                        // Default markers are also matched upper-cased, so "=now" behaves like
                        // "=NOW".
                        switch (defaultValue.ToUpperInvariant())
                        {
                            case "=PRIMARYKEY":
                            case "=NEWGUID":
                                // Primary-key and new-GUID columns both get a freshly generated
                                // Guid.
                                col.Value = Guid.NewGuid();
                                break;
                            case "=NOW":
                                col.Value = DateTime.Now;
                                break;
                            case "=TODAY":
                                col.Value = DateTime.Today;
                                break;
                            case "=MAXORDER":
                                // default for new rehab catalogs min 1 inspection requires
                                col.Value = 1;
                                break;
                            case "=SYSDATA":
                                // System-data columns start at 0.0.
                                col.Value = 0.0;
                                break;
                            case "=TIMESTAMP":
                                col.Value = DateTime.Now;
                                break;
                            // Value is left unchanged here.
                            case "=LINKKEY":
                                // to be set by the callers actually holding currently selected catalog
                                break;
                            case "":
                                // no column default
                                break;
                            default:
                                // Any other default is copied as its original object, not the
                                // upper-cased string used for matching.
                                col.Value = col.Default;
                                break;
                        }
                        break;
                }
            }
        }
        
        protected override void bottomPanel_ButtonCancel_Click(object sender, EventArgs e)
        {
            // After Cancel, NewCatalog returns null, which signals to the caller that no catalog
            // was created.
            m_newCatalog = null;
        }
        #endregion
        
        #region properties
        /// <summary>
        /// new created AdvancedItem
        /// </summary>
        public List<CatalogColumn> NewCatalog
        {
            get { return m_newCatalog; }
            set { m_newCatalog = value; }
        }

        /// <summary>
        /// The list with the corresponding length units
        /// These should be displayed in the grid exept for the currently selected default length unit
        /// </summary>
        public List<AdvancedItem> NewListLengthUnit
        {
            get { return m_newListLengthUnit; }
            set { m_newListLengthUnit = value; }
        }
        #endregion

        #region private methods
        /// <summary>
        /// Any non-empty text enables OK, including text made only of spaces.
        /// </summary>
        private void textCustomType_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(textCustomType.Text))
            {
                bottomPanel.OKButton.Enabled = true;
            }
            else
            {
                bottomPanel.OKButton.Enabled = false;
            }
        }
        private void textCustomType_Validated(object sender, EventArgs e)
        {
            // Replaces the text with the CatalogName result. When that changes the text,
            // TextChanged fires again and re-checks the OK button.
            textCustomType.Text = ValvaRiaLib.CatalogName(textCustomType.Text , true );
        }
        private void RehabEditorNew_Shown(object sender, EventArgs e)
        {
            // Focus goes to the name box when the dialog is shown, because the name is the only
            // input that enables OK.
            textCustomType.Focus();
        }
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls return early, so the handlers are not removed
            // twice and base.Dispose is not called again.
            if (m_isDisposed)
            {
                return;
            }
            m_isDisposed = true;
            if (disposing)
            {
                // Unsubscribe from events
                this.textCustomType.TextChanged -= new System.EventHandler(this.textCustomType_TextChanged);
                this.textCustomType.Validated -= new System.EventHandler(this.textCustomType_Validated);
                this.Shown -= new System.EventHandler(this.RehabEditorNew_Shown);

                // Disposing of components
                components?.Dispose();

            }
            // Runs for both the disposing and the finalizer path, after the form's own cleanup.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupNew = new System.Windows.Forms.GroupBox();
            this.labelCountry = new System.Windows.Forms.Label();
            this.comboCountry = new TORLATIX.Core.UI.AdvancedCombo();
            this.labelLanguage = new System.Windows.Forms.Label();
            this.comboLanguage = new TORLATIX.Core.UI.AdvancedCombo();
            this.labelBaseType = new System.Windows.Forms.Label();
            this.textBaseType = new System.Windows.Forms.TextBox();
            this.labelCustomType = new System.Windows.Forms.Label();
            this.textCustomType = new System.Windows.Forms.TextBox();
            this.midPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.groupNew.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Size = new System.Drawing.Size(794, 80);
            // 
            // midPanel
            // 
            this.midPanel.Controls.Add(this.groupNew);
            this.midPanel.Size = new System.Drawing.Size(794, 412);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Location = new System.Drawing.Point(0, 492);
            this.bottomPanel.Size = new System.Drawing.Size(794, 80);
            // 
            // groupNew
            // 
            this.groupNew.Controls.Add(this.labelCountry);
            this.groupNew.Controls.Add(this.comboCountry);
            this.groupNew.Controls.Add(this.labelLanguage);
            this.groupNew.Controls.Add(this.comboLanguage);
            this.groupNew.Controls.Add(this.labelBaseType);
            this.groupNew.Controls.Add(this.textBaseType);
            this.groupNew.Controls.Add(this.labelCustomType);
            this.groupNew.Controls.Add(this.textCustomType);
            this.groupNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupNew.Location = new System.Drawing.Point(104, 96);
            this.groupNew.Name = "groupNew";
            this.groupNew.Size = new System.Drawing.Size(584, 182);
            this.groupNew.TabIndex = 2;
            this.groupNew.TabStop = false;
            this.groupNew.Text = "New Catalog";
            // 
            // labelCountry
            // 
            this.labelCountry.AutoSize = true;
            this.labelCountry.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCountry.Location = new System.Drawing.Point(32, 32);
            this.labelCountry.Name = "labelCountry";
            this.labelCountry.Size = new System.Drawing.Size(46, 13);
            this.labelCountry.TabIndex = 0;
            this.labelCountry.Text = "Country:";
            // 
            // comboCountry
            // 
            this.comboCountry.DisplayMember = "Display";
            this.comboCountry.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCountry.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboCountry.FormattingEnabled = true;
            this.comboCountry.ImageList = null;
            this.comboCountry.Location = new System.Drawing.Point(192, 32);
            this.comboCountry.Name = "comboCountry";
            this.comboCountry.SelectedDisplay = "";
            this.comboCountry.Size = new System.Drawing.Size(352, 21);
            this.comboCountry.TabIndex = 1;
            this.comboCountry.ValueMember = "Value";
            // 
            // labelLanguage
            // 
            this.labelLanguage.AutoSize = true;
            this.labelLanguage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLanguage.Location = new System.Drawing.Point(32, 64);
            this.labelLanguage.Name = "labelLanguage";
            this.labelLanguage.Size = new System.Drawing.Size(58, 13);
            this.labelLanguage.TabIndex = 2;
            this.labelLanguage.Text = "Language:";
            // 
            // comboLanguage
            // 
            this.comboLanguage.DisplayMember = "Display";
            this.comboLanguage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLanguage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboLanguage.FormattingEnabled = true;
            this.comboLanguage.ImageList = null;
            this.comboLanguage.Location = new System.Drawing.Point(192, 64);
            this.comboLanguage.Name = "comboLanguage";
            this.comboLanguage.SelectedDisplay = "";
            this.comboLanguage.Size = new System.Drawing.Size(352, 21);
            this.comboLanguage.TabIndex = 3;
            this.comboLanguage.ValueMember = "Value";
            // 
            // labelBaseType
            // 
            this.labelBaseType.AutoSize = true;
            this.labelBaseType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBaseType.Location = new System.Drawing.Point(32, 96);
            this.labelBaseType.Name = "labelBaseType";
            this.labelBaseType.Size = new System.Drawing.Size(34, 13);
            this.labelBaseType.TabIndex = 4;
            this.labelBaseType.Text = "Type:";
            // 
            // textBaseType
            // 
            this.textBaseType.Enabled = false;
            this.textBaseType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBaseType.Location = new System.Drawing.Point(192, 96);
            this.textBaseType.Name = "textBaseType";
            this.textBaseType.Size = new System.Drawing.Size(352, 20);
            this.textBaseType.TabIndex = 5;
            this.textBaseType.Text = "Rehab";
            // 
            // labelCustomType
            // 
            this.labelCustomType.AutoSize = true;
            this.labelCustomType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCustomType.Location = new System.Drawing.Point(32, 128);
            this.labelCustomType.Name = "labelCustomType";
            this.labelCustomType.Size = new System.Drawing.Size(38, 13);
            this.labelCustomType.TabIndex = 6;
            this.labelCustomType.Text = "Name:";
            // 
            // textCustomType
            // 
            this.textCustomType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textCustomType.Location = new System.Drawing.Point(192, 128);
            this.textCustomType.Name = "textCustomType";
            this.textCustomType.Size = new System.Drawing.Size(352, 20);
            this.textCustomType.TabIndex = 7;
            this.textCustomType.TextChanged += new System.EventHandler(this.textCustomType_TextChanged);
            this.textCustomType.Validated += new System.EventHandler(this.textCustomType_Validated);
            // 
            // RehabEditorNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BottomPanelVisible = true;
            this.ButtonCancelVisible = true;
            this.ButtonOKVisible = true;
            this.ClientSize = new System.Drawing.Size(794, 572);
            this.MidPanelVisible = true;
            this.Name = "RehabEditorNew";
            this.Text = "RehabEditorNew";
            this.TopPanelVisible = true;
            this.Shown += new System.EventHandler(this.RehabEditorNew_Shown);
            this.midPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.groupNew.ResumeLayout(false);
            this.groupNew.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupNew;
        private TORLATIX.Core.UI.AdvancedCombo comboCountry;
        private System.Windows.Forms.Label labelCountry;
        private TORLATIX.Core.UI.AdvancedCombo comboLanguage;
        private System.Windows.Forms.Label labelLanguage;
        private System.Windows.Forms.Label labelBaseType;
        private System.Windows.Forms.Label labelCustomType;
        private System.Windows.Forms.TextBox textBaseType;
        private System.Windows.Forms.TextBox textCustomType;
    }
}
