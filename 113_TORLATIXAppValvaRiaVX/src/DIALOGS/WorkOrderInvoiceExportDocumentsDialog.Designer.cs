using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    partial class WorkOrderInvoiceExportDocumentsDialog
    {
        private IContainer components;

        private CheckBox checkBox1;

        private CheckBox checkBox2;

        private Label label1;

        private CheckBox checkBox5;

        private CheckBox checkBox4;

        private CheckBox checkBox3;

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
            checkBox1 = new CheckBox();
            checkBox2 = new CheckBox();
            checkBox3 = new CheckBox();
            checkBox4 = new CheckBox();
            checkBox5 = new CheckBox();
            label1 = new Label();
            ((System.ComponentModel.ISupportInitialize)errorProvider).BeginInit();
            panelBottom.SuspendLayout();
            panelContent.SuspendLayout();
            SuspendLayout();
            // 
            // cmdCancel
            // 
            cmdCancel.Location = new Point(522, 4);
            // 
            // cmdDelete
            // 
            cmdDelete.Location = new Point(206, 4);
            // 
            // cmdHelp
            // 
            cmdHelp.Location = new Point(318, 4);
            // 
            // cmdOk
            // 
            cmdOk.Location = new Point(420, 4);
            // 
            // cmdOpenFile
            // 
            cmdOpenFile.Location = new Point(2, 4);
            // 
            // panelBottom
            // 
            panelBottom.Location = new Point(0, 151);
            panelBottom.Size = new Size(626, 50);
            // 
            // panelContent
            // 
            panelContent.Controls.Add(label1);
            panelContent.Controls.Add(checkBox5);
            panelContent.Controls.Add(checkBox4);
            panelContent.Controls.Add(checkBox3);
            panelContent.Controls.Add(checkBox2);
            panelContent.Controls.Add(checkBox1);
            panelContent.Size = new Size(626, 151);
            // 
            // checkBox1
            // 
            checkBox1.AutoSize = true;
            checkBox1.Checked = true;
            checkBox1.CheckState = CheckState.Checked;
            checkBox1.Location = new Point(15, 36);
            checkBox1.Name = "checkBox1";
            checkBox1.Size = new Size(74, 17);
            checkBox1.TabIndex = 0;
            checkBox1.Text = "Video files";
            checkBox1.UseVisualStyleBackColor = true;
            // 
            // checkBox2
            // 
            checkBox2.AutoSize = true;
            checkBox2.Checked = true;
            checkBox2.CheckState = CheckState.Checked;
            checkBox2.Location = new Point(15, 59);
            checkBox2.Name = "checkBox2";
            checkBox2.Size = new Size(75, 17);
            checkBox2.TabIndex = 1;
            checkBox2.Text = "Photo files";
            checkBox2.UseVisualStyleBackColor = true;
            // 
            // checkBox3
            // 
            checkBox3.AutoSize = true;
            checkBox3.Checked = true;
            checkBox3.CheckState = CheckState.Checked;
            checkBox3.Location = new Point(15, 82);
            checkBox3.Name = "checkBox3";
            checkBox3.Size = new Size(133, 17);
            checkBox3.TabIndex = 2;
            checkBox3.Text = "Planned method report";
            checkBox3.UseVisualStyleBackColor = true;
            // 
            // checkBox4
            // 
            checkBox4.AutoSize = true;
            checkBox4.Checked = true;
            checkBox4.CheckState = CheckState.Checked;
            checkBox4.Location = new Point(15, 105);
            checkBox4.Name = "checkBox4";
            checkBox4.Size = new Size(147, 17);
            checkBox4.TabIndex = 3;
            checkBox4.Text = "Work Installation Protocol";
            checkBox4.UseVisualStyleBackColor = true;
            // 
            // checkBox5
            // 
            checkBox5.AutoSize = true;
            checkBox5.Checked = true;
            checkBox5.CheckState = CheckState.Checked;
            checkBox5.Location = new Point(15, 128);
            checkBox5.Name = "checkBox5";
            checkBox5.Size = new Size(85, 17);
            checkBox5.TabIndex = 4;
            checkBox5.Text = "All other files";
            checkBox5.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 9);
            label1.Name = "label1";
            label1.Size = new Size(257, 13);
            label1.TabIndex = 5;
            label1.Text = "Are you sure you want to send documents for invoice";
            // 
            // WorkOrderInvoiceExportDocumentsDialog
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(626, 201);
            Name = "WorkOrderInvoiceExportDocumentsDialog";
            Text = "WorkOrderInvoiceExportDocumentsDialog";
            Title = "WorkOrderInvoiceExportDocumentsDialog";
            ((System.ComponentModel.ISupportInitialize)errorProvider).EndInit();
            panelBottom.ResumeLayout(false);
            panelBottom.PerformLayout();
            panelContent.ResumeLayout(false);
            panelContent.PerformLayout();
            ResumeLayout(false);
        }
    }
}
