using System.Windows.Forms;
using Infragistics.Win.Misc;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS.Login
{
    partial class LoginDialogView
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox tbxPassword;
        private System.Windows.Forms.TextBox tbxUserName;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.Label lblSubtitle;
        private System.Windows.Forms.PictureBox avatarImage;
        private System.Windows.Forms.ToolStripMenuItem connectionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addConnectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripComboBox availableConnectionsComboBox;
        private System.Windows.Forms.ToolStripMenuItem editSelectedConnectionMenuItem;
        private System.Windows.Forms.BindingSource bindingSourceViewModel;
        private System.Windows.Forms.CheckBox cbxRememberMe;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.ToolStripMenuItem deleteConnectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contractorsToolStripMenuItem;
        private System.Windows.Forms.ToolStripComboBox availableContractors;
        private RadioButton rbCustom;
        private RadioButton rbAdmin;
        private RadioButton rbOperator;

        #region Windows Form-Designer-generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.connectionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addConnectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.availableConnectionsComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.editSelectedConnectionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteConnectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contractorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.availableContractors = new System.Windows.Forms.ToolStripComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblSubtitle = new System.Windows.Forms.Label();
            this.avatarImage = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rbCustom = new System.Windows.Forms.RadioButton();
            this.rbAdmin = new System.Windows.Forms.RadioButton();
            this.rbOperator = new System.Windows.Forms.RadioButton();
            this.cbxRememberMe = new System.Windows.Forms.CheckBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.tbxPassword = new System.Windows.Forms.TextBox();
            this.tbxUserName = new System.Windows.Forms.TextBox();
            this.bindingSourceViewModel = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.avatarImage)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceViewModel)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(447, 4);
            this.cmdCancel.TabIndex = 1;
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
            this.cmdHelp.Location = new System.Drawing.Point(243, 4);
            this.cmdHelp.Visible = false;
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(345, 4);
            this.cmdOk.TabIndex = 0;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdOpenFile
            // 
            this.cmdOpenFile.Location = new System.Drawing.Point(2, 4);
            this.cmdOpenFile.Visible = false;
            // 
            // panelBottom
            // 
            this.panelBottom.Location = new System.Drawing.Point(0, 347);
            this.panelBottom.Size = new System.Drawing.Size(551, 50);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.panel2);
            this.panelContent.Controls.Add(this.panel1);
            this.panelContent.Controls.Add(this.menuStrip1);
            this.panelContent.Size = new System.Drawing.Size(551, 311);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectionsToolStripMenuItem,
            this.contractorsToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(551, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // connectionsToolStripMenuItem
            // 
            this.connectionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addConnectionToolStripMenuItem,
            this.toolStripSeparator,
            this.availableConnectionsComboBox,
            this.editSelectedConnectionMenuItem,
            this.deleteConnectionToolStripMenuItem});
            this.connectionsToolStripMenuItem.Name = "connectionsToolStripMenuItem";
            this.connectionsToolStripMenuItem.Size = new System.Drawing.Size(86, 20);
            this.connectionsToolStripMenuItem.Text = "Connections";
            // 
            // addConnectionToolStripMenuItem
            // 
            this.addConnectionToolStripMenuItem.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_3_layer_new;
            this.addConnectionToolStripMenuItem.Name = "addConnectionToolStripMenuItem";
            this.addConnectionToolStripMenuItem.Size = new System.Drawing.Size(310, 22);
            this.addConnectionToolStripMenuItem.Text = "Add connection";
            this.addConnectionToolStripMenuItem.Click += new System.EventHandler(this.addConnectionToolStripMenuItem_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(307, 6);
            // 
            // availableConnectionsComboBox
            // 
            this.availableConnectionsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.availableConnectionsComboBox.Name = "availableConnectionsComboBox";
            this.availableConnectionsComboBox.Size = new System.Drawing.Size(250, 23);
            this.availableConnectionsComboBox.SelectedIndexChanged += new System.EventHandler(this.availableConnectionsComboBox_SelectedIndexChanged);
            // 
            // editSelectedConnectionMenuItem
            // 
            this.editSelectedConnectionMenuItem.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_switch_to_edit_mode;
            this.editSelectedConnectionMenuItem.Name = "editSelectedConnectionMenuItem";
            this.editSelectedConnectionMenuItem.Size = new System.Drawing.Size(310, 22);
            this.editSelectedConnectionMenuItem.Text = "Edit connection";
            this.editSelectedConnectionMenuItem.Click += new System.EventHandler(this.editSelectedConnectionMenuItem_Click);
            // 
            // deleteConnectionToolStripMenuItem
            // 
            this.deleteConnectionToolStripMenuItem.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_1_Papierkorb;
            this.deleteConnectionToolStripMenuItem.Name = "deleteConnectionToolStripMenuItem";
            this.deleteConnectionToolStripMenuItem.Size = new System.Drawing.Size(310, 22);
            this.deleteConnectionToolStripMenuItem.Text = "Delete connection";
            this.deleteConnectionToolStripMenuItem.Click += new System.EventHandler(this.deleteConnectionToolStripMenuItem_Click);
            // 
            // contractorsToolStripMenuItem
            // 
            this.contractorsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.availableContractors});
            this.contractorsToolStripMenuItem.Name = "contractorsToolStripMenuItem";
            this.contractorsToolStripMenuItem.Size = new System.Drawing.Size(81, 20);
            this.contractorsToolStripMenuItem.Text = "Contractors";
            // 
            // availableContractors
            // 
            this.availableContractors.Name = "availableContractors";
            this.availableContractors.Size = new System.Drawing.Size(121, 23);
            this.availableContractors.SelectedIndexChanged += new System.EventHandler(this.availableContractors_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.lblSubtitle);
            this.panel1.Controls.Add(this.avatarImage);
            this.panel1.Location = new System.Drawing.Point(0, 27);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(551, 122);
            this.panel1.TabIndex = 1;
            // 
            // lblSubtitle
            // 
            this.lblSubtitle.AutoSize = true;
            this.lblSubtitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblSubtitle.Location = new System.Drawing.Point(181, 67);
            this.lblSubtitle.MaximumSize = new System.Drawing.Size(350, 35);
            this.lblSubtitle.Name = "lblSubtitle";
            this.lblSubtitle.Size = new System.Drawing.Size(315, 16);
            this.lblSubtitle.TabIndex = 1;
            this.lblSubtitle.Text = "Enter your username and password to logon:";
            // 
            // avatarImage
            // 
            this.avatarImage.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.Guest128;
            this.avatarImage.Location = new System.Drawing.Point(31, 14);
            this.avatarImage.Name = "avatarImage";
            this.avatarImage.Size = new System.Drawing.Size(97, 96);
            this.avatarImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.avatarImage.TabIndex = 0;
            this.avatarImage.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rbCustom);
            this.panel2.Controls.Add(this.rbAdmin);
            this.panel2.Controls.Add(this.rbOperator);
            this.panel2.Controls.Add(this.cbxRememberMe);
            this.panel2.Controls.Add(this.lblPassword);
            this.panel2.Controls.Add(this.lblUserName);
            this.panel2.Controls.Add(this.tbxPassword);
            this.panel2.Controls.Add(this.tbxUserName);
            this.panel2.Location = new System.Drawing.Point(11, 155);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(528, 149);
            this.panel2.TabIndex = 2;
            // 
            // rbCustom
            // 
            this.rbCustom.AutoSize = true;
            this.rbCustom.Location = new System.Drawing.Point(333, 15);
            this.rbCustom.Name = "rbCustom";
            this.rbCustom.Size = new System.Drawing.Size(60, 17);
            this.rbCustom.TabIndex = 7;
            this.rbCustom.Text = "Custom";
            this.rbCustom.UseVisualStyleBackColor = true;
            this.rbCustom.CheckedChanged += new System.EventHandler(this.LoginType_CheckedChanged);
            // 
            // rbAdmin
            // 
            this.rbAdmin.AutoSize = true;
            this.rbAdmin.Location = new System.Drawing.Point(203, 15);
            this.rbAdmin.Name = "rbAdmin";
            this.rbAdmin.Size = new System.Drawing.Size(54, 17);
            this.rbAdmin.TabIndex = 6;
            this.rbAdmin.Text = "Admin";
            this.rbAdmin.UseVisualStyleBackColor = true;
            this.rbAdmin.CheckedChanged += new System.EventHandler(this.LoginType_CheckedChanged);
            // 
            // rbOperator
            // 
            this.rbOperator.AutoSize = true;
            this.rbOperator.Checked = true;
            this.rbOperator.Location = new System.Drawing.Point(73, 15);
            this.rbOperator.Name = "rbOperator";
            this.rbOperator.Size = new System.Drawing.Size(66, 17);
            this.rbOperator.TabIndex = 5;
            this.rbOperator.TabStop = true;
            this.rbOperator.Text = "Operator";
            this.rbOperator.UseVisualStyleBackColor = true;
            this.rbOperator.CheckedChanged += new System.EventHandler(this.LoginType_CheckedChanged);
            // 
            // cbxRememberMe
            // 
            this.cbxRememberMe.AutoSize = true;
            this.cbxRememberMe.Location = new System.Drawing.Point(363, 118);
            this.cbxRememberMe.Name = "cbxRememberMe";
            this.cbxRememberMe.Size = new System.Drawing.Size(94, 17);
            this.cbxRememberMe.TabIndex = 4;
            this.cbxRememberMe.Text = "Remember me";
            this.cbxRememberMe.UseVisualStyleBackColor = true;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(72, 88);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblPassword.Size = new System.Drawing.Size(56, 13);
            this.lblPassword.TabIndex = 3;
            this.lblPassword.Text = "Password:";
            this.lblPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(70, 51);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblUserName.Size = new System.Drawing.Size(58, 13);
            this.lblUserName.TabIndex = 2;
            this.lblUserName.Text = "Username:";
            this.lblUserName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbxPassword
            // 
            this.tbxPassword.Enabled = false;
            this.tbxPassword.Location = new System.Drawing.Point(193, 85);
            this.tbxPassword.Name = "tbxPassword";
            this.tbxPassword.PasswordChar = '*';
            this.tbxPassword.Size = new System.Drawing.Size(327, 20);
            this.tbxPassword.TabIndex = 1;
            this.tbxPassword.TextChanged += new System.EventHandler(this.tbxPassword_TextChanged);
            // 
            // tbxUserName
            // 
            this.tbxUserName.Enabled = false;
            this.tbxUserName.Location = new System.Drawing.Point(193, 48);
            this.tbxUserName.Name = "tbxUserName";
            this.tbxUserName.Size = new System.Drawing.Size(327, 20);
            this.tbxUserName.TabIndex = 0;
            this.tbxUserName.TextChanged += new System.EventHandler(this.tbxUserName_TextChanged);
            // 
            // bindingSourceViewModel
            // 
            this.bindingSourceViewModel.DataSource = typeof(TORLATIX.App.ValvaRia.VX.DIALOGS.Login.LoginDialogModel);
            // 
            // LoginDialogView
            // 
            this.AcceptButton = this.cmdCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(551, 397);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "LoginDialogView";
            this.Shown += new System.EventHandler(this.LoginDialogView_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.avatarImage)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceViewModel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
