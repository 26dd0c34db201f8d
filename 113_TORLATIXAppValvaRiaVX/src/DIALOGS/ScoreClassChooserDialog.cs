/*
 * Lets the user pick a score class from a drop-down and keeps the chosen item in
 * SelectedScoreClass. The constructor builds the controls, sets the translated title and then
 * fills the list. The list comes from the project's active tab: that tab picks a statistics view
 * in the template. If that view has a column bound to "STA_Type", the column's caption and value
 * list are used. Otherwise the list falls back to the statsTypes passed in.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Template;
using Infragistics.Win;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    public class ScoreClassChooserDialog : Form
    {
        #region String constants

        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.ScoreClassChooserDialog";
        public const string SECTION_LATERAL_STATISTICS_VIEW = "grid_s_statistics";
        public const string NODE_STATISTICS_VIEW = "grid_n_statistics";

        #endregion

        private IContainer components;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboScoreClass;
        private Button btnConfirm;
        private Label lblScoreClass;

        /// <summary>
        /// Set only by the confirm button, so it keeps its previous value, null unless the caller
        /// set one, when the dialog is closed any other way.
        /// </summary>
        public ValueListItem SelectedScoreClass { get; set; }

        public ScoreClassChooserDialog(Guid currentTemplate, IEnumerable<string> statsTypes)
        {
            InitializeComponent();
            InitializeTranslations();
            RetrieveItems(currentTemplate, statsTypes);
        }

        private void InitializeTranslations()
        {
            Text = Translation.Txt(CLASS_NAME, "Title", "Choose the score class");
        }

        private void RetrieveItems(Guid currentTemplate, IEnumerable<string> statsTypes)
        {
            // The template is looked up by the Guid given to the constructor.
            var template = TemplateCatalogProvider.GetWCTemplate(currentTemplate);

            // Throws for an unsupported tab, so the constructor throws too and no dialog is
            // created.
            var scoringViewName = GetCurrentStatisticView();

            // Null when the view is missing or has no "STA_Type" column. Either case takes the
            // fallback branch below.
            var scoreClassProperty = template.Views.FirstOrDefault(x => x.Name == scoringViewName)?.Columns.FirstOrDefault(x => (string)x.BoundProperty == "STA_Type");
            var valueList = new ValueList();
            // Each stats type string serves as both the item's data value and its display text.
            valueList.ValueListItems.AddRange(statsTypes.Select(x => new ValueListItem(x, x)).ToArray());

            if (scoreClassProperty == null)
            {
                SetValueList(valueList);
                return;
            }

            lblScoreClass.Text = $"{scoreClassProperty.GetCaption()}:";
            // Replaces the fallback list built above, so statsTypes is ignored whenever the column
            // exists.
            valueList = scoreClassProperty.GetValueList(template, false);
            SetValueList(valueList);
        }

        private void SetValueList(ValueList valueList)
        {
            cboScoreClass.ValueList = valueList;
            // Preselects the first entry, or clears the selection (-1) when the list is empty.
            cboScoreClass.SelectedIndex = cboScoreClass.Items.Count > 0 ? 0 : -1;
        }

        private string GetCurrentStatisticView()
        {
            // Section and lateral tabs share one view. Only "SEC", "LAT" and "NOD" are accepted.
            if (WCProject.CurrentProject.ActiveSecLatNod == "SEC" || WCProject.CurrentProject.ActiveSecLatNod == "LAT")
                return SECTION_LATERAL_STATISTICS_VIEW;
            if (WCProject.CurrentProject.ActiveSecLatNod == "NOD")
                return NODE_STATISTICS_VIEW;
            throw new InvalidOperationException($"Unsupported tab: {WCProject.CurrentProject.ActiveSecLatNod}");
        }

        #region Event Handlers

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // The button's DialogResult is OK, so the modal dialog closes after this handler
            // stores the selection.
            SelectedScoreClass = cboScoreClass.SelectedItem;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cboScoreClass = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.lblScoreClass = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.cboScoreClass)).BeginInit();
            this.SuspendLayout();
            // 
            // cboScoreClass
            // 
            this.cboScoreClass.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboScoreClass.Location = new System.Drawing.Point(29, 30);
            this.cboScoreClass.Name = "cboScoreClass";
            this.cboScoreClass.Size = new System.Drawing.Size(253, 21);
            this.cboScoreClass.TabIndex = 0;
            // 
            // btnConfirm
            // 
            this.btnConfirm.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnConfirm.Location = new System.Drawing.Point(83, 65);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(141, 27);
            this.btnConfirm.TabIndex = 1;
            this.btnConfirm.Text = "OK";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // lblScoreClass
            // 
            this.lblScoreClass.AutoSize = true;
            this.lblScoreClass.Location = new System.Drawing.Point(26, 13);
            this.lblScoreClass.Name = "lblScoreClass";
            this.lblScoreClass.Size = new System.Drawing.Size(65, 13);
            this.lblScoreClass.TabIndex = 2;
            this.lblScoreClass.Text = "Score class:";
            // 
            // ScoreClassChooserDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(308, 102);
            this.Controls.Add(this.lblScoreClass);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.cboScoreClass);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScoreClassChooserDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Score class chooser";
            ((System.ComponentModel.ISupportInitialize)(this.cboScoreClass)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
