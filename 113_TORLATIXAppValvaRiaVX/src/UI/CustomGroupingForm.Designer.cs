using System;

namespace TORLATIX.App.ValvaRia.VX.UI
{
    public partial class CustomGroupingForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnAddGroupCol = new Infragistics.Win.Misc.UltraButton();
            this.gridGroupByColumns = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.panelBottom.SuspendLayout();
            this.panelContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridGroupByColumns)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(696, 4);
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Click += new EventHandler(this.OnCancelClick);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(206, 4);
            this.cmdDelete.Visible = false;
            // 
            // cmdSave
            // 
            this.cmdSave.Visible = false;
            // 
            // cmdHelp
            // 
            this.cmdHelp.Location = new System.Drawing.Point(492, 4);
            this.cmdHelp.Visible = false;
            // 
            // cmdOk
            // 
            this.cmdOk.Enabled = false;
            this.cmdOk.Location = new System.Drawing.Point(594, 4);
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOk.Click += new EventHandler(this.OnOkClick);
            // 
            // cmdOpenFile
            // 
            this.cmdOpenFile.Location = new System.Drawing.Point(2, 4);
            this.cmdOpenFile.Visible = false;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.btnAddGroupCol);
            this.panelBottom.Location = new System.Drawing.Point(0, 400);
            this.panelBottom.Size = new System.Drawing.Size(800, 50);
            this.panelBottom.Controls.SetChildIndex(this.cmdCancel, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdOk, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdHelp, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdSave, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdDelete, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdOpenFile, 0);
            this.panelBottom.Controls.SetChildIndex(this.btnAddGroupCol, 0);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.gridGroupByColumns);
            this.panelContent.Size = new System.Drawing.Size(800, 364);
            // 
            // btnAddGroupCol
            // 
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            appearance8.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_add_new3;
            appearance8.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance8.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btnAddGroupCol.Appearance = appearance8;
            this.btnAddGroupCol.Enabled = false;
            this.btnAddGroupCol.ImageSize = new System.Drawing.Size(32, 32);
            this.btnAddGroupCol.Location = new System.Drawing.Point(3, 5);
            this.btnAddGroupCol.Name = "btnAddGroupCol";
            this.btnAddGroupCol.Size = new System.Drawing.Size(99, 42);
            this.btnAddGroupCol.TabIndex = 6;
            this.btnAddGroupCol.Click += new EventHandler(this.OnAddGroupColumn);
            // 
            // gridGroupByColumns
            // 
            this.gridGroupByColumns.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.gridGroupByColumns.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.gridGroupByColumns.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.gridGroupByColumns.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.Synchronized;
            this.gridGroupByColumns.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.gridGroupByColumns.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.gridGroupByColumns.DisplayLayout.Override.AllowRowSummaries = Infragistics.Win.UltraWinGrid.AllowRowSummaries.False;
            this.gridGroupByColumns.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.gridGroupByColumns.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.gridGroupByColumns.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.gridGroupByColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridGroupByColumns.Location = new System.Drawing.Point(0, 0);
            this.gridGroupByColumns.Name = "ultraGrid1";
            this.gridGroupByColumns.Size = new System.Drawing.Size(800, 364);
            this.gridGroupByColumns.TabIndex = 0;
            this.gridGroupByColumns.Text = "gridGroupColumns";
            // 
            // CustomGroupingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 450);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CustomGroupingForm";
            this.Text = "CustomGroupingForm";
            this.panelBottom.ResumeLayout(false);
            this.panelContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridGroupByColumns)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.UltraWinGrid.UltraGrid gridGroupByColumns;
        private Infragistics.Win.Misc.UltraButton btnAddGroupCol;
    }
}
