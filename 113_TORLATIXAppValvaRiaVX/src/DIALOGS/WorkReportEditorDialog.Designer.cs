using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using unvell.ReoGrid;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    partial class WorkReportEditorDialog
    {
        private IContainer components;

        private Panel panel1;

        private Panel pnlEdit;

        private Panel panel2;

        private Button cmdSave;

        private Button cmdDefective;

        private Button cmdFreeOfDefects;

        private ReoGridControl spreadsheet;

        private Button cmdDelete;

        private Button cmdTransfer;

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
            panel1 = new Panel();
            cmdTransfer = new Button();
            cmdDelete = new Button();
            panel2 = new Panel();
            cmdSave = new Button();
            cmdDefective = new Button();
            cmdFreeOfDefects = new Button();
            pnlEdit = new Panel();
            spreadsheet = new ReoGridControl();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            pnlEdit.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(cmdTransfer);
            panel1.Controls.Add(cmdDelete);
            panel1.Controls.Add(panel2);
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new Point(0, 448);
            panel1.Name = "panel1";
            panel1.Size = new Size(985, 63);
            panel1.TabIndex = 0;
            // 
            // cmdTransfer
            // 
            cmdTransfer.Location = new Point(188, 8);
            cmdTransfer.Name = "cmdTransfer";
            cmdTransfer.Size = new Size(180, 44);
            cmdTransfer.TabIndex = 2;
            cmdTransfer.Text = "Transfer";
            cmdTransfer.UseVisualStyleBackColor = true;
            cmdTransfer.Click += cmdTransfer_Click;
            // 
            // cmdDelete
            // 
            cmdDelete.Location = new Point(8, 8);
            cmdDelete.Name = "cmdDelete";
            cmdDelete.Size = new Size(180, 44);
            cmdDelete.TabIndex = 1;
            cmdDelete.Text = "Delete";
            cmdDelete.UseVisualStyleBackColor = true;
            cmdDelete.Click += cmdDelete_Click;
            // 
            // panel2
            // 
            panel2.Controls.Add(cmdSave);
            panel2.Controls.Add(cmdDefective);
            panel2.Controls.Add(cmdFreeOfDefects);
            panel2.Dock = DockStyle.Right;
            panel2.Location = new Point(488, 0);
            panel2.Name = "panel2";
            panel2.Size = new Size(497, 63);
            panel2.TabIndex = 0;
            // 
            // cmdSave
            // 
            cmdSave.Image = Properties.Resources.Save_32x32;
            cmdSave.Location = new Point(380, 8);
            cmdSave.Name = "cmdSave";
            cmdSave.Size = new Size(104, 44);
            cmdSave.TabIndex = 2;
            cmdSave.UseVisualStyleBackColor = true;
            cmdSave.Click += cmdSave_Click;
            // 
            // cmdDefective
            // 
            cmdDefective.Location = new Point(192, 8);
            cmdDefective.Name = "cmdDefective";
            cmdDefective.Size = new Size(180, 44);
            cmdDefective.TabIndex = 1;
            cmdDefective.Text = "Defective";
            cmdDefective.UseVisualStyleBackColor = true;
            cmdDefective.Click += cmdDefective_Click;
            // 
            // cmdFreeOfDefects
            // 
            cmdFreeOfDefects.Location = new Point(12, 8);
            cmdFreeOfDefects.Name = "cmdFreeOfDefects";
            cmdFreeOfDefects.Size = new Size(180, 44);
            cmdFreeOfDefects.TabIndex = 0;
            cmdFreeOfDefects.Text = "Free of Defects";
            cmdFreeOfDefects.UseVisualStyleBackColor = true;
            cmdFreeOfDefects.Click += cmdFreeOfDefects_Click;
            // 
            // pnlEdit
            // 
            pnlEdit.Controls.Add(spreadsheet);
            pnlEdit.Dock = DockStyle.Fill;
            pnlEdit.Location = new Point(0, 0);
            pnlEdit.Name = "pnlEdit";
            pnlEdit.Padding = new Padding(6);
            pnlEdit.Size = new Size(985, 448);
            pnlEdit.TabIndex = 1;
            // 
            // spreadsheet
            // 
            spreadsheet.BackColor = Color.White;
            spreadsheet.ColumnHeaderContextMenuStrip = null;
            spreadsheet.Dock = DockStyle.Fill;
            spreadsheet.LeadHeaderContextMenuStrip = null;
            spreadsheet.Location = new Point(6, 6);
            spreadsheet.Name = "spreadsheet";
            spreadsheet.RowHeaderContextMenuStrip = null;
            spreadsheet.Script = null;
            spreadsheet.SheetTabContextMenuStrip = null;
            spreadsheet.SheetTabNewButtonVisible = true;
            spreadsheet.SheetTabVisible = true;
            spreadsheet.SheetTabWidth = 276;
            spreadsheet.ShowScrollEndSpacing = true;
            spreadsheet.Size = new Size(973, 436);
            spreadsheet.TabIndex = 0;
            spreadsheet.Text = "reoGridControl1";
            // 
            // WorkReportEditorDialog
            // 
            AutoScaleDimensions = new SizeF(9F, 18F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(985, 511);
            Controls.Add(pnlEdit);
            Controls.Add(panel1);
            Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Margin = new Padding(4);
            MinimizeBox = false;
            Name = "WorkReportEditorDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Work Report";
            FormClosing += OnFormClosing;
            Shown += OnFormShown;
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            pnlEdit.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
