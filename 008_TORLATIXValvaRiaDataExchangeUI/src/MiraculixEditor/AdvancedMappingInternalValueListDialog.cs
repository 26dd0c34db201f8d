/*
 * A modal dialog lets the user pick one internal value list name and one catalog column, then
 * exposes both choices through read-only properties for the caller to read once it closes. The
 * constructor builds the controls, then fills the two combos from the passed array and wrapper
 * list. Each combo's ValueChanged handler re-checks the OK button, so OK stays disabled until both
 * selections are usable.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.DataExchange.MiraculixEditor;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.DataExchange.UI.MiraculixEditor
{
    public class AdvancedMappingInternalValueListDialog : Form
    {
        /// <summary>
        /// Key scope passed to Translation.Txt for every localized string in this dialog.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.UI.MiraculixEditor.AdvancedMappingInternalValueListDialog";

        /// <summary>
        /// CAPTION and FIELD name the wrapper properties that the catalog combo displays and uses
        /// as its value.
        /// </summary>
        private const string CAPTION = "Caption";
        private const string FIELD = "Field";

        private System.ComponentModel.IContainer components;
        private UltraButton btnOk;
        private UltraButton btnCancel;
        private UltraCombo cbxValueListCollection;
        private GroupBox gBoxValueList;
        private GroupBox gBoxCatalogField;
        private UltraComboEditor cbxCatalogFileds;

        public MappingElement MappingElement
        {
            get
            {
                // Yields null when nothing is selected, when the item is not a wrapper, or when
                // the field has no catalog columns; otherwise it yields the first column.
                if (cbxCatalogFileds.SelectedItem == null)
                {
                    return null;
                }

                if (!(cbxCatalogFileds.SelectedItem.ListObject is CatalogFieldComboEditorWrapper fieldWrapper))
                {
                    return null;
                }

                return fieldWrapper.Field.CatalogColumns.FirstOrDefault();
            }
        }


        public string SelectedValueList
        {
            get
            {
                // Null when nothing is selected; the value member is the list name.
                return cbxValueListCollection.Value as string;
            }
        }

        /// <summary>
        /// Initialize must run after InitializeComponent, because it writes to controls that method
        /// creates.
        /// </summary>
        public AdvancedMappingInternalValueListDialog(string[] valueListCollection,
                                                       List<CatalogFieldComboEditorWrapper> catalogColumnList)
        {
            InitializeComponent();
            Initialize(valueListCollection, catalogColumnList);
        }

        private void Initialize(string[] valueListCollection,
                                 List<CatalogFieldComboEditorWrapper> catalogColumnList)
        {
            Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "WindowTitle", "Select internal value list");
            Icon = VxIconProvider.GetIcon();

            gBoxValueList.Text = Translation.Txt(CLASS_NAME, "TitleBoxValueList", "Select internal value list");
            gBoxCatalogField.Text = Translation.Txt(CLASS_NAME, "TitleBoxCatalogField", "Select catalog column");

            btnOk.Text = Translation.Txt(CLASS_NAME, "btnOk", "Ok");
            btnCancel.Text = Translation.Txt(CLASS_NAME, "btnCancel", "Cancel");

            // Each name is wrapped in an object with a Name property so the grid-based combo can
            // bind Name as both value and display text; for ["A","B"] it shows two rows and Value
            // becomes "A" or "B".
            cbxValueListCollection.DataSource = valueListCollection.Select(v => new { Name = v }).ToList();
            cbxValueListCollection.ValueMember = "Name";
            cbxValueListCollection.DisplayMember = "Name";
            cbxValueListCollection.AutoSize = true;
            cbxValueListCollection.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;

            // Sorting by Caption orders the drop-down by its displayed text; ToList builds a new
            // list, so the caller's list keeps its order.
            cbxCatalogFileds.DataSource = catalogColumnList
                                           .OrderBy(f => f.Caption)
                                           .ToList();

            cbxCatalogFileds.DisplayMember = CAPTION;
            cbxCatalogFileds.ValueMember = FIELD;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Setting DialogResult before Close makes ShowDialog return OK to the caller.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void cbxValueListCollection_ValueChanged(object sender, EventArgs e)
        {
            CheckOkButton();
        }

        private void cbxCatalogFileds_ValueChanged(object sender, EventArgs e)
        {
            CheckOkButton();
        }

        private void CheckOkButton()
        {
            // A chosen field whose wrapper has no catalog columns still leaves OK disabled, since
            // MappingElement is then null.
            btnOk.Enabled = (!string.IsNullOrEmpty(SelectedValueList) && MappingElement != null);
        }

        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on explicit disposal, not during finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnOk = new UltraButton();
            this.btnCancel = new UltraButton();
            this.cbxValueListCollection = new UltraCombo();
            this.gBoxValueList = new GroupBox();
            this.gBoxCatalogField = new GroupBox();
            this.cbxCatalogFileds = new UltraComboEditor();
            ((System.ComponentModel.ISupportInitialize)(this.cbxValueListCollection)).BeginInit();
            this.gBoxValueList.SuspendLayout();
            this.gBoxCatalogField.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxCatalogFileds)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnOk.Enabled = false;
            this.btnOk.Location = new System.Drawing.Point(181, 145);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(104, 36);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(291, 145);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(104, 36);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // cbxValueListCollection
            // 
            this.cbxValueListCollection.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.cbxValueListCollection.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            this.cbxValueListCollection.DropDownResizeHandleStyle = Infragistics.Win.DropDownResizeHandleStyle.DiagonalResize;
            this.cbxValueListCollection.DropDownStyle = UltraComboStyle.DropDownList;
            this.cbxValueListCollection.DropDownWidth = 0;
            this.cbxValueListCollection.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cbxValueListCollection.LimitToList = true;
            this.cbxValueListCollection.Location = new System.Drawing.Point(6, 19);
            this.cbxValueListCollection.Name = "cbxValueListCollection";
            this.cbxValueListCollection.Size = new System.Drawing.Size(371, 27);
            this.cbxValueListCollection.TabIndex = 2;
            this.cbxValueListCollection.ValueChanged += new EventHandler(this.cbxValueListCollection_ValueChanged);
            // 
            // gBoxValueList
            // 
            this.gBoxValueList.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.gBoxValueList.Controls.Add(this.cbxValueListCollection);
            this.gBoxValueList.Location = new System.Drawing.Point(12, 12);
            this.gBoxValueList.Name = "gBoxValueList";
            this.gBoxValueList.Size = new System.Drawing.Size(383, 59);
            this.gBoxValueList.TabIndex = 4;
            this.gBoxValueList.TabStop = false;
            this.gBoxValueList.Text = "gBoxValueList";
            // 
            // gBoxCatalogField
            // 
            this.gBoxCatalogField.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.gBoxCatalogField.Controls.Add(this.cbxCatalogFileds);
            this.gBoxCatalogField.Location = new System.Drawing.Point(12, 77);
            this.gBoxCatalogField.Name = "gBoxCatalogField";
            this.gBoxCatalogField.Size = new System.Drawing.Size(383, 62);
            this.gBoxCatalogField.TabIndex = 5;
            this.gBoxCatalogField.TabStop = false;
            this.gBoxCatalogField.Text = "gBoxCatalogField";
            // 
            // cbxCatalogFileds
            // 
            this.cbxCatalogFileds.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.cbxCatalogFileds.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cbxCatalogFileds.Location = new System.Drawing.Point(6, 19);
            this.cbxCatalogFileds.Name = "cbxCatalogFileds";
            this.cbxCatalogFileds.Size = new System.Drawing.Size(371, 26);
            this.cbxCatalogFileds.TabIndex = 0;
            this.cbxCatalogFileds.ValueChanged += new EventHandler(this.cbxCatalogFileds_ValueChanged);
            // 
            // AdvancedMappingInternalValueListDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(407, 189);
            this.Controls.Add(this.gBoxCatalogField);
            this.Controls.Add(this.gBoxValueList);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Name = "AdvancedMappingInternalValueListDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "AdvancedMappingInternalValueListDialog";
            ((System.ComponentModel.ISupportInitialize)(this.cbxValueListCollection)).EndInit();
            this.gBoxValueList.ResumeLayout(false);
            this.gBoxValueList.PerformLayout();
            this.gBoxCatalogField.ResumeLayout(false);
            this.gBoxCatalogField.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxCatalogFileds)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
