using System.ComponentModel;
using System.Windows.Forms;
using TORLATIX.Core.UI;

namespace TORLATIX.ValvaRia.Reporting.UI.Controls
{
    partial class ClassColorTemplatesForm
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Infragistics.Win.Misc.UltraGroupBox ugbTemplate;
        private System.Windows.Forms.ListView lvTemplates;
        private System.Windows.Forms.Panel panel1;
        private ButtonCancel btnCancel;
        private ButtonOK btnOk;
        private System.Windows.Forms.ColumnHeader chColorClassName;
        private System.Windows.Forms.CheckBox cbApplyToCurrentReport;        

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

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("User templates", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("Default templates", System.Windows.Forms.HorizontalAlignment.Left);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClassColorTemplatesForm));
            this.ugbTemplate = new Infragistics.Win.Misc.UltraGroupBox();
            this.lvTemplates = new System.Windows.Forms.ListView();
            this.chColorClassName = new System.Windows.Forms.ColumnHeader();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancel = new TORLATIX.Core.UI.ButtonCancel();
            this.btnOk = new TORLATIX.Core.UI.ButtonOK();
            this.cbApplyToCurrentReport = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.ugbTemplate)).BeginInit();
            this.ugbTemplate.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ugbTemplate
            // 
            this.ugbTemplate.Controls.Add(this.lvTemplates);
            this.ugbTemplate.Dock = System.Windows.Forms.DockStyle.Top;
            this.ugbTemplate.Location = new System.Drawing.Point(0, 0);
            this.ugbTemplate.Name = "ugbTemplate";
            this.ugbTemplate.Size = new System.Drawing.Size(287, 200);
            this.ugbTemplate.TabIndex = 0;
            this.ugbTemplate.Text = "Choose legend";
            // 
            // lvTemplates
            // 
            this.lvTemplates.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chColorClassName});
            this.lvTemplates.Dock = System.Windows.Forms.DockStyle.Fill;
            listViewGroup1.Header = "User templates";
            listViewGroup1.Name = "lvgUserTemplates";
            listViewGroup2.Header = "Default templates";
            listViewGroup2.Name = "lvgSystemTemplates";
            this.lvTemplates.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2});
            this.lvTemplates.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvTemplates.Location = new System.Drawing.Point(3, 16);
            this.lvTemplates.MultiSelect = false;
            this.lvTemplates.Name = "lvTemplates";
            this.lvTemplates.Size = new System.Drawing.Size(281, 181);
            this.lvTemplates.TabIndex = 0;
            this.lvTemplates.UseCompatibleStateImageBehavior = false;
            this.lvTemplates.View = System.Windows.Forms.View.Details;
            this.chColorClassName.Width = 260;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 226);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(287, 65);
            this.panel1.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Location = new System.Drawing.Point(175, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 45);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Image = ((System.Drawing.Image)(resources.GetObject("btnOk.Image")));
            this.btnOk.Location = new System.Drawing.Point(12, 8);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 45);
            this.btnOk.TabIndex = 0;
            this.btnOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // cbApplyToCurrentReport
            // 
            this.cbApplyToCurrentReport.AutoSize = true;
            this.cbApplyToCurrentReport.Checked = true;
            this.cbApplyToCurrentReport.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbApplyToCurrentReport.Location = new System.Drawing.Point(12, 206);
            this.cbApplyToCurrentReport.Name = "cbApplyToCurrentReport";
            this.cbApplyToCurrentReport.Size = new System.Drawing.Size(130, 17);
            this.cbApplyToCurrentReport.TabIndex = 2;
            this.cbApplyToCurrentReport.Text = "Apply to current report";
            this.cbApplyToCurrentReport.UseVisualStyleBackColor = true;
            // 
            // ClassColorTemplatesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(287, 291);
            this.ControlBox = false;
            this.Controls.Add(this.cbApplyToCurrentReport);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ugbTemplate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ClassColorTemplatesForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Legends of classification";
            ((System.ComponentModel.ISupportInitialize)(this.ugbTemplate)).EndInit();
            this.ugbTemplate.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
