using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using TORLATIX.ValvaRia.RM;

namespace TORLATIX.ValvaRia.Transfer.UI
{
    public partial class TransferRM
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows-Desginer-generierter Code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransferRM));
            this.panelTitle = new System.Windows.Forms.Panel();
            this.picPanelTitle = new System.Windows.Forms.PictureBox();
            this.labelTitleDescription = new System.Windows.Forms.Label();
            this.labelTitle = new System.Windows.Forms.Label();
            this.gpbGeneralSettings = new System.Windows.Forms.GroupBox();
            this.btnLogDir = new System.Windows.Forms.Button();
            this.txtLogDir = new System.Windows.Forms.TextBox();
            this.lblLogDir = new System.Windows.Forms.Label();
            this.optShutDownNo = new System.Windows.Forms.RadioButton();
            this.optShutDownYes = new System.Windows.Forms.RadioButton();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.txtVehicle = new System.Windows.Forms.TextBox();
            this.lblShutDown = new System.Windows.Forms.Label();
            this.lblCity = new System.Windows.Forms.Label();
            this.lblVehicle = new System.Windows.Forms.Label();
            this.gpbTransferSettings = new System.Windows.Forms.GroupBox();
            this.gpbFTP = new System.Windows.Forms.GroupBox();
            this.txtFTPUploadSourceDir = new System.Windows.Forms.TextBox();
            this.lblFTPUploadSourceDir = new System.Windows.Forms.Label();
            this.txtFTPDownloadDestDir = new System.Windows.Forms.TextBox();
            this.lblFTPDownloadDestDir = new System.Windows.Forms.Label();
            this.btnFTPDir = new System.Windows.Forms.Button();
            this.gpbFTPServer = new System.Windows.Forms.GroupBox();
            this.txtFTPRemotedir = new System.Windows.Forms.TextBox();
            this.lblFTPRemotedir = new System.Windows.Forms.Label();
            this.txtFTPPassword = new System.Windows.Forms.TextBox();
            this.txtFTPUsername = new System.Windows.Forms.TextBox();
            this.txtFTPHostname = new System.Windows.Forms.TextBox();
            this.lblFTPPassword = new System.Windows.Forms.Label();
            this.lblFTPUsername = new System.Windows.Forms.Label();
            this.lblFTPHostname = new System.Windows.Forms.Label();
            this.gpbNetwork = new System.Windows.Forms.GroupBox();
            this.btnNetworkDestination = new System.Windows.Forms.Button();
            this.btnNetworkSource = new System.Windows.Forms.Button();
            this.lblNetworkDest = new System.Windows.Forms.Label();
            this.txtNetworkSourceDir = new System.Windows.Forms.TextBox();
            this.txtNetworkDestDir = new System.Windows.Forms.TextBox();
            this.lblNetworkSource = new System.Windows.Forms.Label();
            this.optNetwork = new System.Windows.Forms.RadioButton();
            this.optFTPDownload = new System.Windows.Forms.RadioButton();
            this.optFTPUpload = new System.Windows.Forms.RadioButton();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.panelTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPanelTitle)).BeginInit();
            this.gpbGeneralSettings.SuspendLayout();
            this.gpbTransferSettings.SuspendLayout();
            this.gpbFTP.SuspendLayout();
            this.gpbFTPServer.SuspendLayout();
            this.gpbNetwork.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTitle
            // 
            this.panelTitle.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.panelTitle.Controls.Add(this.picPanelTitle);
            this.panelTitle.Controls.Add(this.labelTitleDescription);
            this.panelTitle.Controls.Add(this.labelTitle);
            this.panelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTitle.Location = new System.Drawing.Point(0, 0);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(677, 79);
            this.panelTitle.TabIndex = 6;
            // 
            // picPanelTitle
            // 
            this.picPanelTitle.Image = ((System.Drawing.Image)(resources.GetObject("picPanelTitle.Image")));
            this.picPanelTitle.Location = new System.Drawing.Point(15, 12);
            this.picPanelTitle.Name = "picPanelTitle";
            this.picPanelTitle.Size = new System.Drawing.Size(48, 48);
            this.picPanelTitle.TabIndex = 4;
            this.picPanelTitle.TabStop = false;
            // 
            // labelTitleDescription
            // 
            this.labelTitleDescription.AutoSize = true;
            this.labelTitleDescription.Location = new System.Drawing.Point(105, 39);
            this.labelTitleDescription.Name = "labelTitleDescription";
            this.labelTitleDescription.Size = new System.Drawing.Size(60, 13);
            this.labelTitleDescription.TabIndex = 3;
            this.labelTitleDescription.Text = "ValvaRia RM";
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(105, 12);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(135, 18);
            this.labelTitle.TabIndex = 1;
            this.labelTitle.Text = "Transfer Parameter";
            // 
            // gpbGeneralSettings
            // 
            this.gpbGeneralSettings.Controls.Add(this.btnLogDir);
            this.gpbGeneralSettings.Controls.Add(this.txtLogDir);
            this.gpbGeneralSettings.Controls.Add(this.lblLogDir);
            this.gpbGeneralSettings.Controls.Add(this.optShutDownNo);
            this.gpbGeneralSettings.Controls.Add(this.optShutDownYes);
            this.gpbGeneralSettings.Controls.Add(this.txtCity);
            this.gpbGeneralSettings.Controls.Add(this.txtVehicle);
            this.gpbGeneralSettings.Controls.Add(this.lblShutDown);
            this.gpbGeneralSettings.Controls.Add(this.lblCity);
            this.gpbGeneralSettings.Controls.Add(this.lblVehicle);
            this.gpbGeneralSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpbGeneralSettings.Location = new System.Drawing.Point(13, 86);
            this.gpbGeneralSettings.Margin = new System.Windows.Forms.Padding(4);
            this.gpbGeneralSettings.Name = "gpbGeneralSettings";
            this.gpbGeneralSettings.Padding = new System.Windows.Forms.Padding(4);
            this.gpbGeneralSettings.Size = new System.Drawing.Size(652, 73);
            this.gpbGeneralSettings.TabIndex = 46;
            this.gpbGeneralSettings.TabStop = false;
            this.gpbGeneralSettings.Text = "General Settings";
            // 
            // btnLogDir
            // 
            this.btnLogDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLogDir.Location = new System.Drawing.Point(604, 21);
            this.btnLogDir.Margin = new System.Windows.Forms.Padding(4);
            this.btnLogDir.Name = "btnLogDir";
            this.btnLogDir.Size = new System.Drawing.Size(29, 20);
            this.btnLogDir.TabIndex = 60;
            this.btnLogDir.Text = "...";
            this.btnLogDir.UseVisualStyleBackColor = true;
            this.btnLogDir.Click += new System.EventHandler(this.btnLogDir_Click);
            // 
            // txtLogDir
            // 
            this.txtLogDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLogDir.Location = new System.Drawing.Point(411, 21);
            this.txtLogDir.Margin = new System.Windows.Forms.Padding(4);
            this.txtLogDir.Name = "txtLogDir";
            this.txtLogDir.Size = new System.Drawing.Size(185, 20);
            this.txtLogDir.TabIndex = 47;
            // 
            // lblLogDir
            // 
            this.lblLogDir.AutoSize = true;
            this.lblLogDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLogDir.Location = new System.Drawing.Point(312, 24);
            this.lblLogDir.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblLogDir.Name = "lblLogDir";
            this.lblLogDir.Size = new System.Drawing.Size(71, 13);
            this.lblLogDir.TabIndex = 46;
            this.lblLogDir.Text = "Log Directory:";
            // 
            // optShutDownNo
            // 
            this.optShutDownNo.AutoSize = true;
            this.optShutDownNo.Checked = true;
            this.optShutDownNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optShutDownNo.Location = new System.Drawing.Point(508, 44);
            this.optShutDownNo.Margin = new System.Windows.Forms.Padding(4);
            this.optShutDownNo.Name = "optShutDownNo";
            this.optShutDownNo.Size = new System.Drawing.Size(39, 17);
            this.optShutDownNo.TabIndex = 45;
            this.optShutDownNo.TabStop = true;
            this.optShutDownNo.Text = "No";
            this.optShutDownNo.UseVisualStyleBackColor = true;
            // 
            // optShutDownYes
            // 
            this.optShutDownYes.AutoSize = true;
            this.optShutDownYes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optShutDownYes.Location = new System.Drawing.Point(411, 44);
            this.optShutDownYes.Margin = new System.Windows.Forms.Padding(4);
            this.optShutDownYes.Name = "optShutDownYes";
            this.optShutDownYes.Size = new System.Drawing.Size(43, 17);
            this.optShutDownYes.TabIndex = 44;
            this.optShutDownYes.Text = "Yes";
            this.optShutDownYes.UseVisualStyleBackColor = true;
            // 
            // txtCity
            // 
            this.txtCity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCity.Location = new System.Drawing.Point(107, 44);
            this.txtCity.Margin = new System.Windows.Forms.Padding(4);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(185, 20);
            this.txtCity.TabIndex = 43;
            // 
            // txtVehicle
            // 
            this.txtVehicle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtVehicle.Location = new System.Drawing.Point(107, 22);
            this.txtVehicle.Margin = new System.Windows.Forms.Padding(4);
            this.txtVehicle.Name = "txtVehicle";
            this.txtVehicle.Size = new System.Drawing.Size(185, 20);
            this.txtVehicle.TabIndex = 42;
            // 
            // lblShutDown
            // 
            this.lblShutDown.AutoSize = true;
            this.lblShutDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblShutDown.Location = new System.Drawing.Point(312, 46);
            this.lblShutDown.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblShutDown.MinimumSize = new System.Drawing.Size(0, 15);
            this.lblShutDown.Name = "lblShutDown";
            this.lblShutDown.Size = new System.Drawing.Size(78, 15);
            this.lblShutDown.TabIndex = 41;
            this.lblShutDown.Text = "Shut down after transfer:";
            // 
            // lblCity
            // 
            this.lblCity.AutoSize = true;
            this.lblCity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCity.Location = new System.Drawing.Point(25, 46);
            this.lblCity.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(27, 13);
            this.lblCity.TabIndex = 40;
            this.lblCity.Text = "City:";
            // 
            // lblVehicle
            // 
            this.lblVehicle.AutoSize = true;
            this.lblVehicle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVehicle.Location = new System.Drawing.Point(25, 24);
            this.lblVehicle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblVehicle.Name = "lblVehicle";
            this.lblVehicle.Size = new System.Drawing.Size(48, 13);
            this.lblVehicle.TabIndex = 39;
            this.lblVehicle.Text = "Vehicle:";
            // 
            // gpbTransferSettings
            // 
            this.gpbTransferSettings.Controls.Add(this.gpbFTP);
            this.gpbTransferSettings.Controls.Add(this.gpbNetwork);
            this.gpbTransferSettings.Controls.Add(this.optNetwork);
            this.gpbTransferSettings.Controls.Add(this.optFTPDownload);
            this.gpbTransferSettings.Controls.Add(this.optFTPUpload);
            this.gpbTransferSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpbTransferSettings.Location = new System.Drawing.Point(13, 167);
            this.gpbTransferSettings.Margin = new System.Windows.Forms.Padding(4);
            this.gpbTransferSettings.Name = "gpbTransferSettings";
            this.gpbTransferSettings.Padding = new System.Windows.Forms.Padding(4);
            this.gpbTransferSettings.Size = new System.Drawing.Size(652, 300);
            this.gpbTransferSettings.TabIndex = 47;
            this.gpbTransferSettings.TabStop = false;
            this.gpbTransferSettings.Text = "Transfer Settings";
            // 
            // gpbFTP
            // 
            this.gpbFTP.Controls.Add(this.txtFTPUploadSourceDir);
            this.gpbFTP.Controls.Add(this.lblFTPUploadSourceDir);
            this.gpbFTP.Controls.Add(this.txtFTPDownloadDestDir);
            this.gpbFTP.Controls.Add(this.lblFTPDownloadDestDir);
            this.gpbFTP.Controls.Add(this.btnFTPDir);
            this.gpbFTP.Controls.Add(this.gpbFTPServer);
            this.gpbFTP.Location = new System.Drawing.Point(25, 42);
            this.gpbFTP.Name = "gpbFTP";
            this.gpbFTP.Size = new System.Drawing.Size(605, 160);
            this.gpbFTP.TabIndex = 53;
            this.gpbFTP.TabStop = false;
            // 
            // txtFTPUploadSourceDir
            // 
            this.txtFTPUploadSourceDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFTPUploadSourceDir.Location = new System.Drawing.Point(204, 132);
            this.txtFTPUploadSourceDir.Margin = new System.Windows.Forms.Padding(4);
            this.txtFTPUploadSourceDir.Name = "txtFTPUploadSourceDir";
            this.txtFTPUploadSourceDir.Size = new System.Drawing.Size(343, 20);
            this.txtFTPUploadSourceDir.TabIndex = 65;
            this.txtFTPUploadSourceDir.Visible = false;
            // 
            // lblFTPUploadSourceDir
            // 
            this.lblFTPUploadSourceDir.AutoSize = true;
            this.lblFTPUploadSourceDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFTPUploadSourceDir.Location = new System.Drawing.Point(9, 136);
            this.lblFTPUploadSourceDir.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblFTPUploadSourceDir.Name = "lblFTPUploadSourceDir";
            this.lblFTPUploadSourceDir.Size = new System.Drawing.Size(87, 13);
            this.lblFTPUploadSourceDir.TabIndex = 64;
            this.lblFTPUploadSourceDir.Text = "Source Directory:";
            this.lblFTPUploadSourceDir.Visible = false;
            // 
            // txtFTPDownloadDestDir
            // 
            this.txtFTPDownloadDestDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFTPDownloadDestDir.Location = new System.Drawing.Point(204, 132);
            this.txtFTPDownloadDestDir.Margin = new System.Windows.Forms.Padding(4);
            this.txtFTPDownloadDestDir.Name = "txtFTPDownloadDestDir";
            this.txtFTPDownloadDestDir.Size = new System.Drawing.Size(343, 20);
            this.txtFTPDownloadDestDir.TabIndex = 61;
            // 
            // lblFTPDownloadDestDir
            // 
            this.lblFTPDownloadDestDir.AutoSize = true;
            this.lblFTPDownloadDestDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFTPDownloadDestDir.Location = new System.Drawing.Point(9, 136);
            this.lblFTPDownloadDestDir.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblFTPDownloadDestDir.Name = "lblFTPDownloadDestDir";
            this.lblFTPDownloadDestDir.Size = new System.Drawing.Size(106, 13);
            this.lblFTPDownloadDestDir.TabIndex = 60;
            this.lblFTPDownloadDestDir.Text = "Destination Directory:";
            // 
            // btnFTPDir
            // 
            this.btnFTPDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFTPDir.Location = new System.Drawing.Point(555, 132);
            this.btnFTPDir.Margin = new System.Windows.Forms.Padding(4);
            this.btnFTPDir.Name = "btnFTPDir";
            this.btnFTPDir.Size = new System.Drawing.Size(29, 20);
            this.btnFTPDir.TabIndex = 59;
            this.btnFTPDir.Text = "...";
            this.btnFTPDir.UseVisualStyleBackColor = true;
            this.btnFTPDir.Click += new System.EventHandler(this.btnFTPDir_Click);
            // 
            // gpbFTPServer
            // 
            this.gpbFTPServer.Controls.Add(this.txtFTPRemotedir);
            this.gpbFTPServer.Controls.Add(this.lblFTPRemotedir);
            this.gpbFTPServer.Controls.Add(this.txtFTPPassword);
            this.gpbFTPServer.Controls.Add(this.txtFTPUsername);
            this.gpbFTPServer.Controls.Add(this.txtFTPHostname);
            this.gpbFTPServer.Controls.Add(this.lblFTPPassword);
            this.gpbFTPServer.Controls.Add(this.lblFTPUsername);
            this.gpbFTPServer.Controls.Add(this.lblFTPHostname);
            this.gpbFTPServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpbFTPServer.Location = new System.Drawing.Point(12, 13);
            this.gpbFTPServer.Margin = new System.Windows.Forms.Padding(4);
            this.gpbFTPServer.Name = "gpbFTPServer";
            this.gpbFTPServer.Padding = new System.Windows.Forms.Padding(4);
            this.gpbFTPServer.Size = new System.Drawing.Size(586, 113);
            this.gpbFTPServer.TabIndex = 52;
            this.gpbFTPServer.TabStop = false;
            this.gpbFTPServer.Text = "FTP Server Access";
            // 
            // txtFTPRemotedir
            // 
            this.txtFTPRemotedir.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFTPRemotedir.Location = new System.Drawing.Point(192, 86);
            this.txtFTPRemotedir.Margin = new System.Windows.Forms.Padding(4);
            this.txtFTPRemotedir.Name = "txtFTPRemotedir";
            this.txtFTPRemotedir.Size = new System.Drawing.Size(380, 20);
            this.txtFTPRemotedir.TabIndex = 45;
            // 
            // lblFTPRemotedir
            // 
            this.lblFTPRemotedir.AutoSize = true;
            this.lblFTPRemotedir.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFTPRemotedir.Location = new System.Drawing.Point(32, 90);
            this.lblFTPRemotedir.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblFTPRemotedir.Name = "lblFTPRemotedir";
            this.lblFTPRemotedir.Size = new System.Drawing.Size(90, 13);
            this.lblFTPRemotedir.TabIndex = 44;
            this.lblFTPRemotedir.Text = "Remote Directory:";
            // 
            // txtFTPPassword
            // 
            this.txtFTPPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFTPPassword.Location = new System.Drawing.Point(192, 64);
            this.txtFTPPassword.Margin = new System.Windows.Forms.Padding(4);
            this.txtFTPPassword.Name = "txtFTPPassword";
            this.txtFTPPassword.PasswordChar = '*';
            this.txtFTPPassword.Size = new System.Drawing.Size(380, 20);
            this.txtFTPPassword.TabIndex = 43;
            // 
            // txtFTPUsername
            // 
            this.txtFTPUsername.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFTPUsername.Location = new System.Drawing.Point(192, 43);
            this.txtFTPUsername.Margin = new System.Windows.Forms.Padding(4);
            this.txtFTPUsername.Name = "txtFTPUsername";
            this.txtFTPUsername.Size = new System.Drawing.Size(380, 20);
            this.txtFTPUsername.TabIndex = 42;
            // 
            // txtFTPHostname
            // 
            this.txtFTPHostname.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFTPHostname.Location = new System.Drawing.Point(192, 21);
            this.txtFTPHostname.Margin = new System.Windows.Forms.Padding(4);
            this.txtFTPHostname.Name = "txtFTPHostname";
            this.txtFTPHostname.Size = new System.Drawing.Size(380, 20);
            this.txtFTPHostname.TabIndex = 41;
            // 
            // lblFTPPassword
            // 
            this.lblFTPPassword.AutoSize = true;
            this.lblFTPPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFTPPassword.Location = new System.Drawing.Point(32, 68);
            this.lblFTPPassword.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblFTPPassword.Name = "lblFTPPassword";
            this.lblFTPPassword.Size = new System.Drawing.Size(56, 13);
            this.lblFTPPassword.TabIndex = 40;
            this.lblFTPPassword.Text = "Password:";
            // 
            // lblFTPUsername
            // 
            this.lblFTPUsername.AutoSize = true;
            this.lblFTPUsername.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFTPUsername.Location = new System.Drawing.Point(32, 46);
            this.lblFTPUsername.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblFTPUsername.Name = "lblFTPUsername";
            this.lblFTPUsername.Size = new System.Drawing.Size(61, 13);
            this.lblFTPUsername.TabIndex = 39;
            this.lblFTPUsername.Text = "Username:";
            // 
            // lblFTPHostname
            // 
            this.lblFTPHostname.AutoSize = true;
            this.lblFTPHostname.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFTPHostname.Location = new System.Drawing.Point(32, 24);
            this.lblFTPHostname.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblFTPHostname.Name = "lblFTPHostname";
            this.lblFTPHostname.Size = new System.Drawing.Size(61, 13);
            this.lblFTPHostname.TabIndex = 38;
            this.lblFTPHostname.Text = "Hostname:";
            // 
            // gpbNetwork
            // 
            this.gpbNetwork.Controls.Add(this.btnNetworkDestination);
            this.gpbNetwork.Controls.Add(this.btnNetworkSource);
            this.gpbNetwork.Controls.Add(this.lblNetworkDest);
            this.gpbNetwork.Controls.Add(this.txtNetworkSourceDir);
            this.gpbNetwork.Controls.Add(this.txtNetworkDestDir);
            this.gpbNetwork.Controls.Add(this.lblNetworkSource);
            this.gpbNetwork.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpbNetwork.Location = new System.Drawing.Point(25, 226);
            this.gpbNetwork.Name = "gpbNetwork";
            this.gpbNetwork.Size = new System.Drawing.Size(605, 65);
            this.gpbNetwork.TabIndex = 52;
            this.gpbNetwork.TabStop = false;
            // 
            // btnNetworkDestination
            // 
            this.btnNetworkDestination.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNetworkDestination.Location = new System.Drawing.Point(555, 36);
            this.btnNetworkDestination.Margin = new System.Windows.Forms.Padding(4);
            this.btnNetworkDestination.Name = "btnNetworkDestination";
            this.btnNetworkDestination.Size = new System.Drawing.Size(29, 20);
            this.btnNetworkDestination.TabIndex = 61;
            this.btnNetworkDestination.Text = "...";
            this.btnNetworkDestination.UseVisualStyleBackColor = true;
            this.btnNetworkDestination.Click += new System.EventHandler(this.btnNetworkDestination_Click);
            // 
            // btnNetworkSource
            // 
            this.btnNetworkSource.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNetworkSource.Location = new System.Drawing.Point(555, 14);
            this.btnNetworkSource.Margin = new System.Windows.Forms.Padding(4);
            this.btnNetworkSource.Name = "btnNetworkSource";
            this.btnNetworkSource.Size = new System.Drawing.Size(29, 20);
            this.btnNetworkSource.TabIndex = 60;
            this.btnNetworkSource.Text = "...";
            this.btnNetworkSource.UseVisualStyleBackColor = true;
            this.btnNetworkSource.Click += new System.EventHandler(this.btnNetworkSource_Click);
            // 
            // lblNetworkDest
            // 
            this.lblNetworkDest.AutoSize = true;
            this.lblNetworkDest.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNetworkDest.Location = new System.Drawing.Point(9, 40);
            this.lblNetworkDest.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblNetworkDest.Name = "lblNetworkDest";
            this.lblNetworkDest.Size = new System.Drawing.Size(106, 13);
            this.lblNetworkDest.TabIndex = 48;
            this.lblNetworkDest.Text = "Destination Directory:";
            // 
            // txtNetworkSourceDir
            // 
            this.txtNetworkSourceDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNetworkSourceDir.Location = new System.Drawing.Point(204, 14);
            this.txtNetworkSourceDir.Margin = new System.Windows.Forms.Padding(4);
            this.txtNetworkSourceDir.Name = "txtNetworkSourceDir";
            this.txtNetworkSourceDir.Size = new System.Drawing.Size(343, 20);
            this.txtNetworkSourceDir.TabIndex = 47;
            // 
            // txtNetworkDestDir
            // 
            this.txtNetworkDestDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNetworkDestDir.Location = new System.Drawing.Point(204, 36);
            this.txtNetworkDestDir.Margin = new System.Windows.Forms.Padding(4);
            this.txtNetworkDestDir.Name = "txtNetworkDestDir";
            this.txtNetworkDestDir.Size = new System.Drawing.Size(343, 20);
            this.txtNetworkDestDir.TabIndex = 46;
            // 
            // lblNetworkSource
            // 
            this.lblNetworkSource.AutoSize = true;
            this.lblNetworkSource.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNetworkSource.Location = new System.Drawing.Point(9, 18);
            this.lblNetworkSource.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblNetworkSource.Name = "lblNetworkSource";
            this.lblNetworkSource.Size = new System.Drawing.Size(87, 13);
            this.lblNetworkSource.TabIndex = 44;
            this.lblNetworkSource.Text = "Source Directory:";
            // 
            // optNetwork
            // 
            this.optNetwork.AutoSize = true;
            this.optNetwork.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optNetwork.Location = new System.Drawing.Point(25, 209);
            this.optNetwork.Margin = new System.Windows.Forms.Padding(4);
            this.optNetwork.Name = "optNetwork";
            this.optNetwork.Size = new System.Drawing.Size(103, 17);
            this.optNetwork.TabIndex = 46;
            this.optNetwork.Text = "Copy per Network";
            this.optNetwork.UseVisualStyleBackColor = true;
            // 
            // optFTPDownload
            // 
            this.optFTPDownload.AutoSize = true;
            this.optFTPDownload.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optFTPDownload.Location = new System.Drawing.Point(195, 25);
            this.optFTPDownload.Margin = new System.Windows.Forms.Padding(4);
            this.optFTPDownload.Name = "optFTPDownload";
            this.optFTPDownload.Size = new System.Drawing.Size(96, 17);
            this.optFTPDownload.TabIndex = 45;
            this.optFTPDownload.Text = "Download FTP";
            this.optFTPDownload.UseVisualStyleBackColor = true;
            // 
            // optFTPUpload
            // 
            this.optFTPUpload.AutoSize = true;
            this.optFTPUpload.Checked = true;
            this.optFTPUpload.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optFTPUpload.Location = new System.Drawing.Point(25, 25);
            this.optFTPUpload.Margin = new System.Windows.Forms.Padding(4);
            this.optFTPUpload.Name = "optFTPUpload";
            this.optFTPUpload.Size = new System.Drawing.Size(82, 17);
            this.optFTPUpload.TabIndex = 44;
            this.optFTPUpload.TabStop = true;
            this.optFTPUpload.Text = "Upload FTP";
            this.optFTPUpload.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.listView1);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(13, 474);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(652, 215);
            this.groupBox1.TabIndex = 48;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Files to Copy";
            // 
            // listView1
            // 
            this.listView1.Location = new System.Drawing.Point(6, 19);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(638, 190);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(590, 695);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 49;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(496, 695);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 50;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // TransferRM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(677, 722);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gpbTransferSettings);
            this.Controls.Add(this.gpbGeneralSettings);
            this.Controls.Add(this.panelTitle);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TransferRM";
            this.Text = "Transfer Parameter";
            this.Load += new System.EventHandler(this.TransferRM_Load);
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPanelTitle)).EndInit();
            this.gpbGeneralSettings.ResumeLayout(false);
            this.gpbGeneralSettings.PerformLayout();
            this.gpbTransferSettings.ResumeLayout(false);
            this.gpbTransferSettings.PerformLayout();
            this.gpbFTP.ResumeLayout(false);
            this.gpbFTP.PerformLayout();
            this.gpbFTPServer.ResumeLayout(false);
            this.gpbFTPServer.PerformLayout();
            this.gpbNetwork.ResumeLayout(false);
            this.gpbNetwork.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelTitle;
        private System.Windows.Forms.Label labelTitleDescription;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.PictureBox picPanelTitle;
        private System.Windows.Forms.GroupBox gpbGeneralSettings;
        private System.Windows.Forms.RadioButton optShutDownNo;
        private System.Windows.Forms.RadioButton optShutDownYes;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.TextBox txtVehicle;
        private System.Windows.Forms.Label lblShutDown;
        private System.Windows.Forms.Label lblCity;
        private System.Windows.Forms.Label lblVehicle;
        private System.Windows.Forms.GroupBox gpbTransferSettings;
        private System.Windows.Forms.RadioButton optNetwork;
        private System.Windows.Forms.RadioButton optFTPUpload;
        private System.Windows.Forms.RadioButton optFTPDownload;
        private System.Windows.Forms.GroupBox gpbFTP;
        private System.Windows.Forms.GroupBox gpbFTPServer;
        private System.Windows.Forms.TextBox txtFTPRemotedir;
        private System.Windows.Forms.Label lblFTPRemotedir;
        private System.Windows.Forms.TextBox txtFTPPassword;
        private System.Windows.Forms.TextBox txtFTPUsername;
        private System.Windows.Forms.TextBox txtFTPHostname;
        private System.Windows.Forms.Label lblFTPPassword;
        private System.Windows.Forms.Label lblFTPUsername;
        private System.Windows.Forms.Label lblFTPHostname;
        private System.Windows.Forms.GroupBox gpbNetwork;
        private System.Windows.Forms.TextBox txtNetworkSourceDir;
        private System.Windows.Forms.TextBox txtNetworkDestDir;
        private System.Windows.Forms.Label lblNetworkSource;
        private System.Windows.Forms.TextBox txtFTPDownloadDestDir;
        private System.Windows.Forms.Label lblFTPDownloadDestDir;
        private System.Windows.Forms.Button btnFTPDir;
        private System.Windows.Forms.Button btnNetworkDestination;
        private System.Windows.Forms.Button btnNetworkSource;
        private System.Windows.Forms.Label lblNetworkDest;
        private System.Windows.Forms.TextBox txtFTPUploadSourceDir;
        private System.Windows.Forms.Label lblFTPUploadSourceDir;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.Button btnLogDir;
        private System.Windows.Forms.TextBox txtLogDir;
        private System.Windows.Forms.Label lblLogDir;
    }
}
