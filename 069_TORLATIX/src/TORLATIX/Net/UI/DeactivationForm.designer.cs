using System;
using TORLATIX.Net.UI;
using System.Windows.Forms;
using System.ComponentModel;
using App.Resources;

namespace TORLATIX.Net.UI
{
    partial class DeactivationForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeactivationForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblAlternativeEmail = new System.Windows.Forms.Label();
            this.lblErrorMessage = new System.Windows.Forms.Label();
            this.tbAlternativeEmail = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.buttonOK);
            this.panel1.Controls.Add(this.buttonCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 120);
            this.panel1.Name = StringTable.GetCachedString538();
            this.panel1.Size = new System.Drawing.Size(504, 80);
            this.panel1.TabIndex = 3;
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font(StringTable.GetCachedString539(), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblTitle.Location = new System.Drawing.Point(23, 9);
            this.lblTitle.Name = StringTable.GetCachedString540();
            this.lblTitle.Size = new System.Drawing.Size(469, 32);
            this.lblTitle.TabIndex = 4;
            this.lblTitle.Text = StringTable.GetCachedString540();
            // 
            // panel2
            // 
            this.panel2.AutoSize = true;
            this.panel2.Controls.Add(this.lblAlternativeEmail);
            this.panel2.Controls.Add(this.lblErrorMessage);
            this.panel2.Controls.Add(this.tbAlternativeEmail);
            this.panel2.Controls.Add(this.lblTitle);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = StringTable.GetCachedString541();
            this.panel2.Size = new System.Drawing.Size(504, 120);
            this.panel2.TabIndex = 6;
            // 
            // lblAlternativeEmail
            // 
            this.lblAlternativeEmail.Font = new System.Drawing.Font(StringTable.GetCachedString539(), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblAlternativeEmail.Location = new System.Drawing.Point(24, 52);
            this.lblAlternativeEmail.Name = StringTable.GetCachedString542();
            this.lblAlternativeEmail.Size = new System.Drawing.Size(468, 20);
            this.lblAlternativeEmail.TabIndex = 8;
            this.lblAlternativeEmail.Text = StringTable.GetCachedString542();
            // 
            // lblErrorMessage
            // 
            this.lblErrorMessage.Font = new System.Drawing.Font(StringTable.GetCachedString539(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblErrorMessage.ForeColor = System.Drawing.Color.Red;
            this.lblErrorMessage.Location = new System.Drawing.Point(24, 101);
            this.lblErrorMessage.Name = StringTable.GetCachedString543();
            this.lblErrorMessage.Size = new System.Drawing.Size(335, 16);
            this.lblErrorMessage.TabIndex = 7;
            // 
            // tbAlternativeEmail
            // 
            this.tbAlternativeEmail.Font = new System.Drawing.Font(StringTable.GetCachedString539(), 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tbAlternativeEmail.Location = new System.Drawing.Point(27, 75);
            this.tbAlternativeEmail.Name = StringTable.GetCachedString544();
            this.tbAlternativeEmail.Size = new System.Drawing.Size(465, 23);
            this.tbAlternativeEmail.TabIndex = 6;
            this.tbAlternativeEmail.TextChanged += new System.EventHandler(this.TextBox_OnTextChanged);
            // 
            // buttonOK
            // 
            this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetCachedString545())));
            this.buttonOK.Location = new System.Drawing.Point(295, 24);
            this.buttonOK.Name = StringTable.GetCachedString546();
            this.buttonOK.Size = new System.Drawing.Size(100, 44);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.OnButtonOkClicked);
            // 
            // buttonCancel
            // 
            this.buttonCancel.CausesValidation = false;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetCachedString547())));
            this.buttonCancel.Location = new System.Drawing.Point(401, 24);
            this.buttonCancel.Name = StringTable.GetCachedString548();
            this.buttonCancel.Size = new System.Drawing.Size(100, 44);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // DeactivationForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(504, 200);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.GetCachedString549())));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.GetCachedString550();
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = StringTable.GetCachedString551();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected Panel panel1;
        protected Button buttonCancel;
        protected Panel panel2;
        private TextBox tbAlternativeEmail;
        protected Label lblTitle;
        protected Button buttonOK;
        protected Label lblErrorMessage;
        protected Label lblAlternativeEmail;
    }
}
