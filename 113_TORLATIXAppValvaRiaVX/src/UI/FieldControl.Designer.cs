using System;

namespace TORLATIX.App.ValvaRia.VX.UI
{
    partial class FieldControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblField = new System.Windows.Forms.Label();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addPlaceholderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chbCheck = new System.Windows.Forms.CheckBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();

            // 
            // lblField
            // 
            this.lblField.AllowDrop = true;
            this.lblField.BackColor = System.Drawing.Color.White;
            this.lblField.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblField.ContextMenuStrip = this.contextMenu;
            this.lblField.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblField.ForeColor = System.Drawing.Color.White;
            this.lblField.Location = new System.Drawing.Point(0, 0);
            this.lblField.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.lblField.Name = "lblField";
            this.lblField.Size = new System.Drawing.Size(110, 44);
            this.lblField.TabIndex = 0;
            this.lblField.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblField.TextChanged += new System.EventHandler(this.lblField_TextChanged);
            this.lblField.DragDrop += new System.Windows.Forms.DragEventHandler(this.lblField_DragDrop);
            this.lblField.DragEnter += new System.Windows.Forms.DragEventHandler(this.lblField_DragEnter);
            this.lblField.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblField_MouseDown);

            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addPlaceholderMenuItem});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.ShowImageMargin = false;
            this.contextMenu.Size = new System.Drawing.Size(137, 26);
            this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu_Opening);

            // 
            // addPlaceholderMenuItem
            // 
            this.addPlaceholderMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.addPlaceholderMenuItem.Name = "addPlaceholderMenuItem";
            this.addPlaceholderMenuItem.Size = new System.Drawing.Size(136, 22);
            this.addPlaceholderMenuItem.Text = "Add placeholder";
            this.addPlaceholderMenuItem.Click += new System.EventHandler(this.addPlaceholderMenuItem_Click);

            // 
            // chbCheck
            // 
            this.chbCheck.AutoSize = true;
            this.chbCheck.Location = new System.Drawing.Point(95, 47);
            this.chbCheck.Name = "chbCheck";
            this.chbCheck.Size = new System.Drawing.Size(15, 14);
            this.chbCheck.TabIndex = 1;
            this.chbCheck.UseVisualStyleBackColor = true;
            this.chbCheck.Visible = false;

            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 2000;
            this.toolTip.InitialDelay = 500;
            this.toolTip.ReshowDelay = 100;
            // 
            // FieldControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.chbCheck);
            this.Controls.Add(this.lblField);
            this.Name = "FieldControl";
            this.Size = new System.Drawing.Size(110, 63);
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Used control library

        private System.Windows.Forms.Label lblField;
        private System.Windows.Forms.CheckBox chbCheck;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem addPlaceholderMenuItem;

        #endregion
    }
}
