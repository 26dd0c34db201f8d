/*
 * Shows a login form for a server connection, with a trusted-connection check box, user name and
 * password boxes, and an OK button that closes it with DialogResult.OK. The check box starts
 * checked and both text boxes start disabled. Its CheckedChanged handler keeps the boxes enabled
 * only while the check box is unchecked. The text boxes and the check box are public fields, so
 * code outside the form can read them after it closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.MetaDB
{
    public class MetaDBServerLogin : Form
    {
        /// <summary>
        /// Passed with each text id to Translation.Txt to look up the captions for this form.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.MetaDB.MetaDBServerLogin";

        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        public TextBox textPassword;
        private Label labelPassword;
        public TextBox textUsername;
        private Label labelUserName;
        public CheckBox checkTrusted;
        private Button buttonOK;

        /// <summary>
        /// Constructor for the class
        /// </summary>
        public MetaDBServerLogin()
        {
            InitializeComponent();
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);

            // Runs after InitializeComponent so the looked-up captions replace the designer's
            // fixed English texts.
            this.checkTrusted.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "TxtTrustedConnection", "Trusted connection?");
            this.labelUserName.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "TxtUserName", "User name:");
            this.labelPassword.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "TxtPassword", "Password:");
            this.buttonOK.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "buttonOK", "OK");
        }

        /// <summary>
        /// Function handling the checked changed event of the server account settings
        /// - if true, enable/disable fields
        /// </summary>
        private void checkTrusted_CheckedChanged(object sender, EventArgs e)
        {
            if (checkTrusted.Checked)
            {
                textUsername.Enabled = false;
                textPassword.Enabled = false;
                // Clearing both boxes means a trusted connection leaves no user name or password
                // behind; unchecking again does not restore them.
                textUsername.Text = textPassword.Text = "";
            }
            else
            {
                textUsername.Enabled = true;
                textPassword.Enabled = true;
            }
        }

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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textPassword = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textUsername = new System.Windows.Forms.TextBox();
            this.labelUserName = new System.Windows.Forms.Label();
            this.checkTrusted = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textPassword);
            this.groupBox1.Controls.Add(this.labelPassword);
            this.groupBox1.Controls.Add(this.textUsername);
            this.groupBox1.Controls.Add(this.labelUserName);
            this.groupBox1.Controls.Add(this.checkTrusted);
            this.groupBox1.Location = new System.Drawing.Point(25, 24);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(333, 109);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // textPassword
            // 
            this.textPassword.Enabled = false;
            this.textPassword.Location = new System.Drawing.Point(114, 65);
            this.textPassword.Name = "textPassword";
            this.textPassword.PasswordChar = '*';
            this.textPassword.Size = new System.Drawing.Size(196, 20);
            this.textPassword.TabIndex = 5;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(18, 68);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(56, 13);
            this.labelPassword.TabIndex = 4;
            this.labelPassword.Text = "Password:";
            // 
            // textUsername
            // 
            this.textUsername.Enabled = false;
            this.textUsername.Location = new System.Drawing.Point(114, 37);
            this.textUsername.Name = "textUsername";
            this.textUsername.Size = new System.Drawing.Size(196, 20);
            this.textUsername.TabIndex = 3;
            // 
            // labelUserName
            // 
            this.labelUserName.AutoSize = true;
            this.labelUserName.Location = new System.Drawing.Point(17, 40);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Size = new System.Drawing.Size(61, 13);
            this.labelUserName.TabIndex = 2;
            this.labelUserName.Text = "User name:";
            // 
            // checkTrusted
            // 
            this.checkTrusted.AutoSize = true;
            this.checkTrusted.Checked = true;
            this.checkTrusted.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkTrusted.Location = new System.Drawing.Point(21, 0);
            this.checkTrusted.Name = "checkTrusted";
            this.checkTrusted.Size = new System.Drawing.Size(124, 17);
            this.checkTrusted.TabIndex = 1;
            this.checkTrusted.Text = "Trusted connection?";
            this.checkTrusted.UseVisualStyleBackColor = true;
            this.checkTrusted.CheckedChanged += new System.EventHandler(this.checkTrusted_CheckedChanged);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(220, 153);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(138, 32);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // MetaDBServerLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(383, 205);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MetaDBServerLogin";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "MetaDBServerLogin";
            this.TopMost = true;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
