/*
 * Holds the dialog that edits and saves one host configuration entry under the
 * "[ProjectDownloader]" section. On Load it reads a six-slot array (host type index, host name,
 * user name, encrypted password, remote directory, security layer index) into the controls. OK
 * writes the same slots back in the same order with the password re-encrypted, then saves. Check
 * Host tests a live connection built from the current control values, and changing the host type
 * enables or disables the login and security fields.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using TORLATIX.ServiceHost;

using TORLATIX.Core;

#endregion

namespace TORLATIX.App.ValvaRia.Transfer
{
	/// <summary>
	/// Dialog for project synchronisation settings
	/// </summary>
	public class ProjectDownloaderSettings : System.Windows.Forms.Form
	{
		#region Variables
		/// <summary>
		/// Passed as the first argument to every Translation call in this form, together with a
		/// per-text key.
		/// </summary>
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.Transfer.ProjectDownloaderSettings";

		private System.Windows.Forms.Label labelHostName;
		private System.Windows.Forms.TextBox textHostName;
		private System.Windows.Forms.TextBox textUserName;
		private System.Windows.Forms.Label labelUserName;
		private System.Windows.Forms.Label labelHostType;
		private System.Windows.Forms.ComboBox comboHostType;
		private System.Windows.Forms.TextBox textPassword;
		private System.Windows.Forms.Label labelPassword;
		private System.Windows.Forms.TextBox textRemoteDir;
		private System.Windows.Forms.Label labelRemoteDir;
		private System.Windows.Forms.Button buttonCheck;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Label labelLocalhost;
		private System.Windows.Forms.Label labelExample;
		private System.Windows.Forms.Label labelSecurityLayer;

		private System.Windows.Forms.ComboBox comboSecurityLayer;
		/// <summary>
		/// Supplied through the Configuration property; Load and the OK handler dereference it
		/// without a check, so it must be set before the form is shown.
		/// </summary>
		private TORLATIX.ValvaRia.ProgramConfig m_configuration = null;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region Constructor

		public ProjectDownloaderSettings()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Runs after InitializeComponent, so these translated texts replace the designer's
			// literal texts.
			this.Text = Translation.Txt( CLASS_NAME, "txtTitle", "Work group downloader settings" );

			labelHostType.Text = Translation.Txt( CLASS_NAME, "lblHostType", "Host type:" );
			labelSecurityLayer.Text = Translation.Txt( CLASS_NAME, "lblSecurityLayer", "Security Layer:" );
			labelHostName.Text = Translation.Txt( CLASS_NAME, "lblHostName", "Host name:" );
			labelUserName.Text = Translation.Txt( CLASS_NAME, "lblUserName", "User name:" );
			labelPassword.Text = Translation.Txt( CLASS_NAME, "lblPassword", "Password:" );
			labelRemoteDir.Text = Translation.Txt( CLASS_NAME, "lblRemoteDir", "Remote directory::" );

			labelExample.Text = Translation.Txt( CLASS_NAME, "lblExample", "Example: Downloads, /Uploads, etc." );

			buttonCheck.Text = Translation.Txt( CLASS_NAME, "btnCheckHost", "Check host..." );
			buttonCancel.Text = Translation.Txt( CLASS_NAME, "btnCancel", "Cancel" );
			buttonOK.Text = Translation.Txt( CLASS_NAME, "btnOK", "OK" );
		}
		#endregion

		#region Event Handlers
		private void ProjectDownloaderSettings_Load(object sender, System.EventArgs e)
		{
			labelLocalhost.Text = "Local IP: " + CoreLib.GetLocalIPAddress();

			// The slot indices used below must stay in step with the argument order in
			// buttonOK_Click.
			object[] settings = m_configuration.Get( "[ProjectDownloader]", "HostConfiguration", null );

			// The combo starts at index -1, so this assignment raises SelectedIndexChanged before
			// the text fields are filled. For a stored type 2 the handler clears user and
			// password, then the lines below refill them, leaving them shown but disabled.
			comboHostType.SelectedIndex = CoreLib.ToInt( BaseConfig.Scalar<int?>( settings, 0 ), 0 );

			textHostName.Text = BaseConfig.Scalar<string>( settings, 1 );
			textUserName.Text = BaseConfig.Scalar<string>( settings, 2 );

			string password = BaseConfig.Scalar<string>( settings, 3 );
			// The stored value is the encrypted form written by the OK handler; it is shown here
			// decrypted.
			textPassword.Text = TORLATIX.Core.Core.CryptoLib.DecryptString( password );

			textRemoteDir.Text = BaseConfig.Scalar<string>( settings, 4 );
			// Set after the host type, so the stored layer overrides the reset to 0 that the type
			// handler applies for types 1 to 3.
			comboSecurityLayer.SelectedIndex = CoreLib.ToInt( BaseConfig.Scalar<int?>( settings, 5 ), 0 );
		}

		/// <summary>
		/// Strips every trailing slash or backslash, e.g. "/Uploads//" becomes "/Uploads" and "/"
		/// becomes an empty string.
		/// </summary>
		private void textRemoteDir_Validated(object sender, System.EventArgs e)
		{
			if( !String.IsNullOrEmpty( textRemoteDir.Text ) )
			{
				textRemoteDir.Text = textRemoteDir.Text.TrimEnd( '/', '\\' );
			}
		}

		private void buttonCheck_Click(object sender, System.EventArgs e)
		{
			// FileTransfer stays in place when no entry is selected (index -1). Cases follow the
			// combo item order: FTP, UNC, mapped drive, SFTP.
			ServiceHostTransferType transferType = ServiceHostTransferType.FileTransfer;
			switch( comboHostType.SelectedIndex )
			{
				case 0:
					transferType = ServiceHostTransferType.FTPTransfer;
					break;

				case 1:
					transferType = ServiceHostTransferType.NetTransfer;
					break;

				case 2:
					transferType = ServiceHostTransferType.FileTransfer;
					break;

				case 3:
					transferType = ServiceHostTransferType.SFTPTransfer;
					break;
			}

			// Set on every check, before the transfer object is created.
			ServiceHostHelper.DataRoot = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.DataRoot;

			ServiceHostTransfer host = new ServiceHostTransfer( transferType, comboSecurityLayer.SelectedIndex );
			// Uses the values currently in the controls, not the saved configuration, so unsaved
			// edits can be tested.
			if( host.Open( textHostName.Text, textUserName.Text, textPassword.Text, 3000 ) )
			{
				if( host.ExistsDirectory( textRemoteDir.Text ) )
				{
					MessageBox.Show( Translation.Msg( CLASS_NAME, "msgConnected", "Successfully connected to host!" ),
						this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
				}
				else
				{
					MessageBox.Show( Translation.Msg( CLASS_NAME, "msgNoRemoteDir", "Remote directory does not exist!" ) +
						"\n\nReason:\n(" + host.ErrorNumber.ToString() + ") " + host.LastResponse + " / " + host.LastWin32Error + " / " + host.LastWin32Detail,
						this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning );
				}
			}
			else
			{
				string text = Translation.Msg( CLASS_NAME, "msgNotConnected", "Cannot connect to host!" );

				// For error numbers -11 and 530 only LastWin32Error is shown; any other number
				// shows the response and both Win32 texts.
				switch( host.ErrorNumber )
				{
					case -11:
						MessageBox.Show( text + "\n\nReason:" +
							"\n(-11) " + host.LastWin32Error,
							this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning );
						break;

					case 530:
						MessageBox.Show( text + "\n\nReason:" +
							"\n(530) " + host.LastWin32Error,
							this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning );
						break;

					default:
						MessageBox.Show( text + "\n\nReason:" +
							"\n(" + host.ErrorNumber.ToString() + ") " + host.LastResponse + " / " + host.LastWin32Error + " / " + host.LastWin32Detail,
							this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning );
						break;
				}
			}
			host.Close();
		}

		/// <summary>
		/// Nothing to do here; the designer gives this button DialogResult.Cancel, which closes the
		/// dialog without saving.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Encrypt the password...
			string password = TORLATIX.Core.Core.CryptoLib.EncryptString( textPassword.Text );

			// Save the host-configuration ...
			m_configuration.Set( "[ProjectDownloader]", "HostConfiguration", ConfigControl.SaveUntilSet,
				comboHostType.SelectedIndex, textHostName.Text, textUserName.Text,
				password, textRemoteDir.Text, comboSecurityLayer.SelectedIndex );

			// Persists the entry; without this the Set above would not be written out by this
			// dialog.
			m_configuration.Save();

			// The OK button has no designer DialogResult, so the modal dialog closes only here,
			// after the save.
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Only the FTP entry keeps the security layer selectable. For the mapped drive entry the
		/// login is cleared and disabled; UNC keeps the login fields enabled.
		/// </summary>
		private void comboHostType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Reached on every selection change, including the one raised from Load. Switching to
			// the mapped drive entry discards any typed credentials, so OK then stores empty user
			// name and password. Index 0 and the unselected state -1 both fall to the last branch.
			if( comboHostType.SelectedIndex == 1 )
			{
				comboSecurityLayer.SelectedIndex = 0;
				comboSecurityLayer.Enabled = false;
				textUserName.Enabled = true;
				textPassword.Enabled = true;
			}
			else if( comboHostType.SelectedIndex == 2 )
			{
				comboSecurityLayer.SelectedIndex = 0;
				comboSecurityLayer.Enabled = false;
				textUserName.Text = "";
				textPassword.Text = "";
				textUserName.Enabled = false;
				textPassword.Enabled = false;
			}
			else if( comboHostType.SelectedIndex == 3 )
			{
				comboSecurityLayer.SelectedIndex = 0;
				comboSecurityLayer.Enabled = false;
				textUserName.Enabled = true;
				textPassword.Enabled = true;
			}
			else
			{
				comboSecurityLayer.Enabled = true;
				textUserName.Enabled = true;
				textPassword.Enabled = true;
			}
		}
		#endregion

		#region Properties
		/// <summary>
		/// A reference to the application's configuration
		/// </summary>
		public TORLATIX.ValvaRia.ProgramConfig Configuration
		{
			get { return m_configuration; }
			set { m_configuration = value; }
		}
		#endregion

		#region Win Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer's component container is released here; the controls are disposed
			// through the base Form.
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectDownloaderSettings));
			this.labelHostName = new System.Windows.Forms.Label();
			this.textHostName = new System.Windows.Forms.TextBox();
			this.textUserName = new System.Windows.Forms.TextBox();
			this.labelUserName = new System.Windows.Forms.Label();
			this.labelHostType = new System.Windows.Forms.Label();
			this.comboHostType = new System.Windows.Forms.ComboBox();
			this.textPassword = new System.Windows.Forms.TextBox();
			this.labelPassword = new System.Windows.Forms.Label();
			this.textRemoteDir = new System.Windows.Forms.TextBox();
			this.labelRemoteDir = new System.Windows.Forms.Label();
			this.buttonCheck = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.labelLocalhost = new System.Windows.Forms.Label();
			this.labelExample = new System.Windows.Forms.Label();
			this.labelSecurityLayer = new System.Windows.Forms.Label();
			this.comboSecurityLayer = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// labelHostName
			// 
			this.labelHostName.AutoSize = true;
			this.labelHostName.Location = new System.Drawing.Point(22, 93);
			this.labelHostName.Name = "labelHostName";
			this.labelHostName.Size = new System.Drawing.Size(61, 13);
			this.labelHostName.TabIndex = 4;
			this.labelHostName.Text = "Host name:";
			// 
			// textHostName
			// 
			this.textHostName.Location = new System.Drawing.Point(135, 90);
			this.textHostName.Name = "textHostName";
			this.textHostName.Size = new System.Drawing.Size(318, 20);
			this.textHostName.TabIndex = 5;
			// 
			// textUserName
			// 
			this.textUserName.Location = new System.Drawing.Point(135, 116);
			this.textUserName.Name = "textUserName";
			this.textUserName.Size = new System.Drawing.Size(318, 20);
			this.textUserName.TabIndex = 7;
			// 
			// labelUserName
			// 
			this.labelUserName.AutoSize = true;
			this.labelUserName.Location = new System.Drawing.Point(22, 119);
			this.labelUserName.Name = "labelUserName";
			this.labelUserName.Size = new System.Drawing.Size(61, 13);
			this.labelUserName.TabIndex = 6;
			this.labelUserName.Text = "User name:";
			// 
			// labelHostType
			// 
			this.labelHostType.AutoSize = true;
			this.labelHostType.Location = new System.Drawing.Point(22, 37);
			this.labelHostType.Name = "labelHostType";
			this.labelHostType.Size = new System.Drawing.Size(72, 13);
			this.labelHostType.TabIndex = 0;
			this.labelHostType.Text = "Transfer type:";
			// 
			// comboHostType
			// 
			this.comboHostType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboHostType.FormattingEnabled = true;
			this.comboHostType.Items.AddRange(new object[] {
            "FTP type host",
            "Network type host (UNC with login)",
            "Mapped drive type host",
            "SFTP (SSH) type host"});
			this.comboHostType.Location = new System.Drawing.Point(135, 34);
			this.comboHostType.Name = "comboHostType";
			this.comboHostType.Size = new System.Drawing.Size(318, 21);
			this.comboHostType.TabIndex = 1;
			this.comboHostType.SelectedIndexChanged += new System.EventHandler(this.comboHostType_SelectedIndexChanged);
			// 
			// textPassword
			// 
			this.textPassword.Location = new System.Drawing.Point(135, 142);
			this.textPassword.Name = "textPassword";
			this.textPassword.PasswordChar = '*';
			this.textPassword.Size = new System.Drawing.Size(318, 20);
			this.textPassword.TabIndex = 9;
			// 
			// labelPassword
			// 
			this.labelPassword.AutoSize = true;
			this.labelPassword.Location = new System.Drawing.Point(22, 145);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.Size = new System.Drawing.Size(56, 13);
			this.labelPassword.TabIndex = 8;
			this.labelPassword.Text = "Password:";
			// 
			// textRemoteDir
			// 
			this.textRemoteDir.Location = new System.Drawing.Point(135, 168);
			this.textRemoteDir.Name = "textRemoteDir";
			this.textRemoteDir.Size = new System.Drawing.Size(318, 20);
			this.textRemoteDir.TabIndex = 11;
			this.textRemoteDir.Validated += new System.EventHandler(this.textRemoteDir_Validated);
			// 
			// labelRemoteDir
			// 
			this.labelRemoteDir.AutoSize = true;
			this.labelRemoteDir.Location = new System.Drawing.Point(22, 171);
			this.labelRemoteDir.Name = "labelRemoteDir";
			this.labelRemoteDir.Size = new System.Drawing.Size(64, 13);
			this.labelRemoteDir.TabIndex = 10;
			this.labelRemoteDir.Text = "Remote dir.:";
			// 
			// buttonCheck
			// 
			this.buttonCheck.Location = new System.Drawing.Point(25, 221);
			this.buttonCheck.Name = "buttonCheck";
			this.buttonCheck.Size = new System.Drawing.Size(128, 43);
			this.buttonCheck.TabIndex = 13;
			this.buttonCheck.Text = "Check Host";
			this.buttonCheck.UseVisualStyleBackColor = true;
			this.buttonCheck.Click += new System.EventHandler(this.buttonCheck_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Image = global::TORLATIX.App.ValvaRia.Transfer.Properties.Resources.icon_2_abbrechen;
			this.buttonCancel.Location = new System.Drawing.Point(175, 221);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(128, 43);
			this.buttonCancel.TabIndex = 14;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Image = global::TORLATIX.App.ValvaRia.Transfer.Properties.Resources.icon_3_ok;
			this.buttonOK.Location = new System.Drawing.Point(325, 221);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(128, 43);
			this.buttonOK.TabIndex = 15;
			this.buttonOK.Text = "OK";
			this.buttonOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// labelLocalhost
			// 
			this.labelLocalhost.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.labelLocalhost.Location = new System.Drawing.Point(135, 9);
			this.labelLocalhost.Name = "labelLocalhost";
			this.labelLocalhost.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.labelLocalhost.Size = new System.Drawing.Size(318, 22);
			this.labelLocalhost.TabIndex = 13;
			this.labelLocalhost.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelExample
			// 
			this.labelExample.AutoSize = true;
			this.labelExample.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.labelExample.Location = new System.Drawing.Point(135, 191);
			this.labelExample.Name = "labelExample";
			this.labelExample.Size = new System.Drawing.Size(159, 13);
			this.labelExample.TabIndex = 12;
			this.labelExample.Text = "Example:  Downloads, /Uploads";
			// 
			// labelSecurityLayer
			// 
			this.labelSecurityLayer.AutoSize = true;
			this.labelSecurityLayer.Location = new System.Drawing.Point(22, 64);
			this.labelSecurityLayer.Name = "labelSecurityLayer";
			this.labelSecurityLayer.Size = new System.Drawing.Size(77, 13);
			this.labelSecurityLayer.TabIndex = 2;
			this.labelSecurityLayer.Text = "Security Layer:";
			// 
			// comboSecurityLayer
			// 
			this.comboSecurityLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboSecurityLayer.FormattingEnabled = true;
			this.comboSecurityLayer.Items.AddRange(new object[] {
            "<None>",
            "SSL/TLS over FTP"});
			this.comboSecurityLayer.Location = new System.Drawing.Point(135, 61);
			this.comboSecurityLayer.Name = "comboSecurityLayer";
			this.comboSecurityLayer.Size = new System.Drawing.Size(318, 21);
			this.comboSecurityLayer.TabIndex = 3;
			// 
			// ProjectDownloaderSettings
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(483, 282);
			this.Controls.Add(this.comboSecurityLayer);
			this.Controls.Add(this.labelSecurityLayer);
			this.Controls.Add(this.labelExample);
			this.Controls.Add(this.labelLocalhost);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonCheck);
			this.Controls.Add(this.textRemoteDir);
			this.Controls.Add(this.labelRemoteDir);
			this.Controls.Add(this.textPassword);
			this.Controls.Add(this.labelPassword);
			this.Controls.Add(this.comboHostType);
			this.Controls.Add(this.labelHostType);
			this.Controls.Add(this.textUserName);
			this.Controls.Add(this.labelUserName);
			this.Controls.Add(this.textHostName);
			this.Controls.Add(this.labelHostName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProjectDownloaderSettings";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Project-Downloader Settings";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.ProjectDownloaderSettings_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
