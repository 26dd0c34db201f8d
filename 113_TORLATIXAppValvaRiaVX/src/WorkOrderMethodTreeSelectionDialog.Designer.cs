namespace TORLATIX.App.ValvaRia.VX
{
    partial class WorkOrderMethodTreeSelectionDialog
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkOrderMethodTreeSelectionDialog));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTree.Override _override1 = new Infragistics.Win.UltraWinTree.Override();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonCancel1 = new TORLATIX.Core.UI.ButtonCancel();
            this.buttonOK1 = new TORLATIX.Core.UI.ButtonOK();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.grpCatalogMethods = new Infragistics.Win.Misc.UltraGroupBox();
            this.expandAllCheckBox = new System.Windows.Forms.CheckBox();
            this.treMain = new Infragistics.Win.UltraWinTree.UltraTree();
            this.panel1.SuspendLayout();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpCatalogMethods)).BeginInit();
            this.grpCatalogMethods.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treMain)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonCancel1);
            this.panel1.Controls.Add(this.buttonOK1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 499);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(671, 45);
            this.panel1.TabIndex = 0;
            // 
            // buttonCancel1
            // 
            this.buttonCancel1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel1.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel1.Image")));
            this.buttonCancel1.Location = new System.Drawing.Point(336, 4);
            this.buttonCancel1.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCancel1.Name = "buttonCancel1";
            this.buttonCancel1.Size = new System.Drawing.Size(78, 36);
            this.buttonCancel1.TabIndex = 4;
            this.buttonCancel1.Text = "Cancel";
            this.buttonCancel1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonCancel1.UseVisualStyleBackColor = true;
            // 
            // buttonOK1
            // 
            this.buttonOK1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK1.Enabled = false;
            this.buttonOK1.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK1.Image")));
            this.buttonOK1.Location = new System.Drawing.Point(258, 4);
            this.buttonOK1.Margin = new System.Windows.Forms.Padding(2);
            this.buttonOK1.Name = "buttonOK1";
            this.buttonOK1.Size = new System.Drawing.Size(75, 36);
            this.buttonOK1.TabIndex = 3;
            this.buttonOK1.Text = "OK";
            this.buttonOK1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOK1.UseVisualStyleBackColor = true;
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.grpCatalogMethods);
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 0);
            this.pnlContent.Margin = new System.Windows.Forms.Padding(4);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Padding = new System.Windows.Forms.Padding(13, 12, 13, 12);
            this.pnlContent.Size = new System.Drawing.Size(671, 499);
            this.pnlContent.TabIndex = 1;
            //
            //grpCatalogMethods
            // 
            appearance1.TextVAlignAsString = "Bottom";
            this.grpCatalogMethods.HeaderAppearance = appearance1;
            this.grpCatalogMethods.Controls.Add(this.expandAllCheckBox);
            this.grpCatalogMethods.Controls.Add(this.treMain);
            this.grpCatalogMethods.Dock = System.Windows.Forms.DockStyle.Fill;

            this.grpCatalogMethods.ContentPadding.Bottom = 3;
            this.grpCatalogMethods.ContentPadding.Left = 3;
            this.grpCatalogMethods.ContentPadding.Right = 3;
            this.grpCatalogMethods.ContentPadding.Top = 3;
            this.grpCatalogMethods.Location = new System.Drawing.Point(13, 12);
            this.grpCatalogMethods.Margin = new System.Windows.Forms.Padding(4);
            this.grpCatalogMethods.Name = "grpCatalogMethods";
            this.grpCatalogMethods.Size = new System.Drawing.Size(645, 475);
            this.grpCatalogMethods.TabIndex = 8;
            this.grpCatalogMethods.Text = "Method catalog";
            this.grpCatalogMethods.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // expandAllCheckBox
            // 
            this.expandAllCheckBox.AutoSize = true;
            this.expandAllCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.expandAllCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.expandAllCheckBox.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.expandAllCheckBox.Location = new System.Drawing.Point(547, 0);
            this.expandAllCheckBox.Name = "expandAllCheckBox";
            this.expandAllCheckBox.Size = new System.Drawing.Size(92, 20);
            this.expandAllCheckBox.TabIndex = 5;
            this.expandAllCheckBox.Text = "checkBox1";
            this.expandAllCheckBox.UseVisualStyleBackColor = false;
            this.expandAllCheckBox.CheckedChanged += new System.EventHandler(this.expandAllCheckBox_CheckedChanged);
            // 
            // treMain
            // 
            appearance2.BackColor = System.Drawing.Color.FromArgb(240, 246, 254);
            this.treMain.Appearance = appearance2;
            this.treMain.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.treMain.DisplayStyle = Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle.WindowsVista;
            this.treMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treMain.Location = new System.Drawing.Point(6, 22);
            this.treMain.Margin = new System.Windows.Forms.Padding(4);
            this.treMain.Name = "treMain";
            _override1.AllowCopy = Infragistics.Win.DefaultableBoolean.False;
            _override1.AllowCut = Infragistics.Win.DefaultableBoolean.False;
            _override1.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            _override1.AllowPaste = Infragistics.Win.DefaultableBoolean.False;
            _override1.CellClickAction = Infragistics.Win.UltraWinTree.CellClickAction.RowSelect;
            _override1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            this.treMain.Override = _override1;
            this.treMain.Size = new System.Drawing.Size(633, 447);
            this.treMain.TabIndex = 4;
            this.treMain.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.treMain_AfterSelect);
            // 
            // WorkOrderMethodTreeSelectionDialog
            // 
            this.AcceptButton = this.buttonOK1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel1;
            this.ClientSize = new System.Drawing.Size(671, 544);
            this.ControlBox = false;
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "WorkOrderMethodTreeSelectionDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Form_KeyPress);
            this.panel1.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpCatalogMethods)).EndInit();
            this.grpCatalogMethods.ResumeLayout(false);
            this.grpCatalogMethods.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treMain)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
