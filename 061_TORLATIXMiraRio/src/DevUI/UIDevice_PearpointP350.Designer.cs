namespace TORLATIX.MiraRio.DevUI
{
	partial class UIDevice_PearpointP350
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.buttonHelp = new System.Windows.Forms.Button();
			this.btnStopAll = new System.Windows.Forms.Button();
			this.btnHeartbeat = new System.Windows.Forms.Button();
			this.btnDriveModeManual = new System.Windows.Forms.Button();
			this.btnDriveModeAuto = new System.Windows.Forms.Button();
			this.pnlLightMode = new System.Windows.Forms.Panel();
			this.radLightModeAll = new System.Windows.Forms.RadioButton();
			this.radLightModeAux = new System.Windows.Forms.RadioButton();
			this.radLightModeCamera = new System.Windows.Forms.RadioButton();
			this.radLightModeReset = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnGetReleaseControlToken = new TORLATIX.MiraRio.UI.ctlCamControlPanelButton();
			this.ctlUpDownIris = new TORLATIX.MiraRio.UI.ctlCamControlPanelUpDownControl();
			this.btnIrisReset = new TORLATIX.MiraRio.UI.ctlCamControlPanelButton();
			this.ctlUpDownFocus = new TORLATIX.MiraRio.UI.ctlCamControlPanelUpDownControl();
			this.btnLightsReset = new TORLATIX.MiraRio.UI.ctlCamControlPanelButton();
			this.btnResetZoom = new TORLATIX.MiraRio.UI.ctlCamControlPanelButton();
			this.btnScanJoint = new TORLATIX.MiraRio.UI.ctlCamControlPanelButton();
			this.dirctlRotation = new TORLATIX.MiraRio.UI.ctlCamControlPanelDirectionControl();
			this.lblCableSpeed = new TORLATIX.MiraRio.UI.ctlCamControlPanelLabel();
			this.lblCableCount = new TORLATIX.MiraRio.UI.ctlCamControlPanelLabel();
			this.lblPitch = new TORLATIX.MiraRio.UI.ctlCamControlPanelLabel();
			this.ctlUpDownZoom = new TORLATIX.MiraRio.UI.ctlCamControlPanelUpDownControl();
			this.dirctlCamera = new TORLATIX.MiraRio.UI.ctlCamControlPanelDirectionControl();
			this.ctlUpDownLight = new TORLATIX.MiraRio.UI.ctlCamControlPanelUpDownControl();
			this.pnlLightMode.SuspendLayout();
			this.SuspendLayout();
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// buttonHelp
			// 
			this.buttonHelp.Location = new System.Drawing.Point(344, 528);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new System.Drawing.Size(28, 28);
			this.buttonHelp.TabIndex = 50;
			this.buttonHelp.Text = "?";
			this.buttonHelp.UseVisualStyleBackColor = true;
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// btnStopAll
			// 
			this.btnStopAll.Location = new System.Drawing.Point(8, 408);
			this.btnStopAll.Name = "btnStopAll";
			this.btnStopAll.Size = new System.Drawing.Size(376, 40);
			this.btnStopAll.TabIndex = 52;
			this.btnStopAll.Text = "Stop";
			this.btnStopAll.UseVisualStyleBackColor = true;
			this.btnStopAll.Click += new System.EventHandler(this.btnStopAll_Click);
			// 
			// btnHeartbeat
			// 
			this.btnHeartbeat.Location = new System.Drawing.Point(8, 456);
			this.btnHeartbeat.Name = "btnHeartbeat";
			this.btnHeartbeat.Size = new System.Drawing.Size(376, 32);
			this.btnHeartbeat.TabIndex = 53;
			this.btnHeartbeat.Text = "Heartbeat";
			this.btnHeartbeat.UseVisualStyleBackColor = true;
			this.btnHeartbeat.Click += new System.EventHandler(this.btnHeartbeat_Click);
			// 
			// btnDriveModeManual
			// 
			this.btnDriveModeManual.Location = new System.Drawing.Point(11, 376);
			this.btnDriveModeManual.Name = "btnDriveModeManual";
			this.btnDriveModeManual.Size = new System.Drawing.Size(180, 28);
			this.btnDriveModeManual.TabIndex = 54;
			this.btnDriveModeManual.Text = "Drive mode manual";
			this.btnDriveModeManual.UseVisualStyleBackColor = true;
			this.btnDriveModeManual.Click += new System.EventHandler(this.btnDriveModeManual_Click);
			// 
			// btnDriveModeAuto
			// 
			this.btnDriveModeAuto.Location = new System.Drawing.Point(200, 376);
			this.btnDriveModeAuto.Name = "btnDriveModeAuto";
			this.btnDriveModeAuto.Size = new System.Drawing.Size(180, 28);
			this.btnDriveModeAuto.TabIndex = 55;
			this.btnDriveModeAuto.Text = "Drive mode auto";
			this.btnDriveModeAuto.UseVisualStyleBackColor = true;
			this.btnDriveModeAuto.Click += new System.EventHandler(this.btnDriveModeAuto_Click);
			// 
			// pnlLightMode
			// 
			this.pnlLightMode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlLightMode.Controls.Add(this.radLightModeAll);
			this.pnlLightMode.Controls.Add(this.radLightModeAux);
			this.pnlLightMode.Controls.Add(this.radLightModeCamera);
			this.pnlLightMode.Controls.Add(this.radLightModeReset);
			this.pnlLightMode.Controls.Add(this.label1);
			this.pnlLightMode.Location = new System.Drawing.Point(11, 296);
			this.pnlLightMode.Name = "pnlLightMode";
			this.pnlLightMode.Size = new System.Drawing.Size(180, 64);
			this.pnlLightMode.TabIndex = 56;
			// 
			// radLightModeAll
			// 
			this.radLightModeAll.AutoSize = true;
			this.radLightModeAll.Location = new System.Drawing.Point(96, 40);
			this.radLightModeAll.Name = "radLightModeAll";
			this.radLightModeAll.Size = new System.Drawing.Size(35, 17);
			this.radLightModeAll.TabIndex = 4;
			this.radLightModeAll.TabStop = true;
			this.radLightModeAll.Text = "all";
			this.radLightModeAll.UseVisualStyleBackColor = true;
			this.radLightModeAll.CheckedChanged += new System.EventHandler(this.radLightMode_CheckedChanged);
			// 
			// radLightModeAux
			// 
			this.radLightModeAux.AutoSize = true;
			this.radLightModeAux.Location = new System.Drawing.Point(8, 40);
			this.radLightModeAux.Name = "radLightModeAux";
			this.radLightModeAux.Size = new System.Drawing.Size(42, 17);
			this.radLightModeAux.TabIndex = 3;
			this.radLightModeAux.TabStop = true;
			this.radLightModeAux.Text = "aux";
			this.radLightModeAux.UseVisualStyleBackColor = true;
			this.radLightModeAux.CheckedChanged += new System.EventHandler(this.radLightMode_CheckedChanged);
			// 
			// radLightModeCamera
			// 
			this.radLightModeCamera.AutoSize = true;
			this.radLightModeCamera.Location = new System.Drawing.Point(96, 24);
			this.radLightModeCamera.Name = "radLightModeCamera";
			this.radLightModeCamera.Size = new System.Drawing.Size(60, 17);
			this.radLightModeCamera.TabIndex = 2;
			this.radLightModeCamera.TabStop = true;
			this.radLightModeCamera.Text = "camera";
			this.radLightModeCamera.UseVisualStyleBackColor = true;
			this.radLightModeCamera.CheckedChanged += new System.EventHandler(this.radLightMode_CheckedChanged);
			// 
			// radLightModeReset
			// 
			this.radLightModeReset.AutoSize = true;
			this.radLightModeReset.Location = new System.Drawing.Point(8, 24);
			this.radLightModeReset.Name = "radLightModeReset";
			this.radLightModeReset.Size = new System.Drawing.Size(48, 17);
			this.radLightModeReset.TabIndex = 1;
			this.radLightModeReset.TabStop = true;
			this.radLightModeReset.Text = "reset";
			this.radLightModeReset.UseVisualStyleBackColor = true;
			this.radLightModeReset.CheckedChanged += new System.EventHandler(this.radLightMode_CheckedChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(59, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Light mode";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(200, 528);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(40, 40);
			this.btnOK.TabIndex = 57;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Visible = false;
			// 
			// btnGetReleaseControlToken
			// 
			this.btnGetReleaseControlToken.ButtonText1 = "Control token";
			this.btnGetReleaseControlToken.ButtonText2 = null;
			this.btnGetReleaseControlToken.Location = new System.Drawing.Point(264, 536);
			this.btnGetReleaseControlToken.Margin = new System.Windows.Forms.Padding(2);
			this.btnGetReleaseControlToken.Name = "btnGetReleaseControlToken";
			this.btnGetReleaseControlToken.Size = new System.Drawing.Size(64, 29);
			this.btnGetReleaseControlToken.State = true;
			this.btnGetReleaseControlToken.TabIndex = 51;
			this.btnGetReleaseControlToken.ToggleButton = false;
			this.btnGetReleaseControlToken.Visible = false;
			// 
			// ctlUpDownIris
			// 
			this.ctlUpDownIris.Location = new System.Drawing.Point(200, 8);
			this.ctlUpDownIris.Margin = new System.Windows.Forms.Padding(2);
			this.ctlUpDownIris.Name = "ctlUpDownIris";
			this.ctlUpDownIris.Size = new System.Drawing.Size(180, 62);
			this.ctlUpDownIris.TabIndex = 49;
			this.ctlUpDownIris.TextButtonLeft = "+";
			this.ctlUpDownIris.TextButtonRight = "-";
			// 
			// btnIrisReset
			// 
			this.btnIrisReset.ButtonText1 = "Reset Iris";
			this.btnIrisReset.ButtonText2 = "";
			this.btnIrisReset.Location = new System.Drawing.Point(200, 74);
			this.btnIrisReset.Margin = new System.Windows.Forms.Padding(2);
			this.btnIrisReset.Name = "btnIrisReset";
			this.btnIrisReset.Size = new System.Drawing.Size(180, 28);
			this.btnIrisReset.State = true;
			this.btnIrisReset.TabIndex = 48;
			this.btnIrisReset.ToggleButton = false;
			// 
			// ctlUpDownFocus
			// 
			this.ctlUpDownFocus.Location = new System.Drawing.Point(200, 104);
			this.ctlUpDownFocus.Margin = new System.Windows.Forms.Padding(2);
			this.ctlUpDownFocus.Name = "ctlUpDownFocus";
			this.ctlUpDownFocus.Size = new System.Drawing.Size(181, 62);
			this.ctlUpDownFocus.TabIndex = 47;
			this.ctlUpDownFocus.TextButtonLeft = "+";
			this.ctlUpDownFocus.TextButtonRight = "-";
			// 
			// btnLightsReset
			// 
			this.btnLightsReset.ButtonText1 = "Reset Lights";
			this.btnLightsReset.ButtonText2 = "";
			this.btnLightsReset.Location = new System.Drawing.Point(200, 336);
			this.btnLightsReset.Margin = new System.Windows.Forms.Padding(2);
			this.btnLightsReset.Name = "btnLightsReset";
			this.btnLightsReset.Size = new System.Drawing.Size(180, 28);
			this.btnLightsReset.State = true;
			this.btnLightsReset.TabIndex = 45;
			this.btnLightsReset.ToggleButton = false;
			// 
			// btnResetZoom
			// 
			this.btnResetZoom.ButtonText1 = "Reset Zoom";
			this.btnResetZoom.ButtonText2 = "";
			this.btnResetZoom.Location = new System.Drawing.Point(200, 234);
			this.btnResetZoom.Margin = new System.Windows.Forms.Padding(2);
			this.btnResetZoom.Name = "btnResetZoom";
			this.btnResetZoom.Size = new System.Drawing.Size(180, 28);
			this.btnResetZoom.State = true;
			this.btnResetZoom.TabIndex = 44;
			this.btnResetZoom.ToggleButton = false;
			// 
			// btnScanJoint
			// 
			this.btnScanJoint.ButtonText1 = "Scan Joint";
			this.btnScanJoint.ButtonText2 = "";
			this.btnScanJoint.Location = new System.Drawing.Point(11, 265);
			this.btnScanJoint.Margin = new System.Windows.Forms.Padding(2);
			this.btnScanJoint.Name = "btnScanJoint";
			this.btnScanJoint.Size = new System.Drawing.Size(180, 28);
			this.btnScanJoint.State = true;
			this.btnScanJoint.TabIndex = 43;
			this.btnScanJoint.ToggleButton = false;
			// 
			// dirctlRotation
			// 
			this.dirctlRotation.Active = true;
			this.dirctlRotation.ButtonAutoRepeat = false;
			this.dirctlRotation.CenterButtonVisible = false;
			this.dirctlRotation.Location = new System.Drawing.Point(11, 137);
			this.dirctlRotation.Margin = new System.Windows.Forms.Padding(2);
			this.dirctlRotation.Name = "dirctlRotation";
			this.dirctlRotation.Size = new System.Drawing.Size(180, 124);
			this.dirctlRotation.TabIndex = 42;
			// 
			// lblCableSpeed
			// 
			this.lblCableSpeed.Active = true;
			this.lblCableSpeed.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblCableSpeed.LabelIdentifierText = "Name: ";
			this.lblCableSpeed.LabelValueText = "-";
			this.lblCableSpeed.Location = new System.Drawing.Point(8, 495);
			this.lblCableSpeed.Margin = new System.Windows.Forms.Padding(2);
			this.lblCableSpeed.Name = "lblCableSpeed";
			this.lblCableSpeed.Size = new System.Drawing.Size(180, 28);
			this.lblCableSpeed.TabIndex = 41;
			// 
			// lblCableCount
			// 
			this.lblCableCount.Active = true;
			this.lblCableCount.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblCableCount.LabelIdentifierText = "Name: ";
			this.lblCableCount.LabelValueText = "-";
			this.lblCableCount.Location = new System.Drawing.Point(200, 495);
			this.lblCableCount.Margin = new System.Windows.Forms.Padding(2);
			this.lblCableCount.Name = "lblCableCount";
			this.lblCableCount.Size = new System.Drawing.Size(180, 28);
			this.lblCableCount.TabIndex = 40;
			// 
			// lblPitch
			// 
			this.lblPitch.Active = true;
			this.lblPitch.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblPitch.LabelIdentifierText = "Name: ";
			this.lblPitch.LabelValueText = "-";
			this.lblPitch.Location = new System.Drawing.Point(8, 527);
			this.lblPitch.Margin = new System.Windows.Forms.Padding(2);
			this.lblPitch.Name = "lblPitch";
			this.lblPitch.Size = new System.Drawing.Size(180, 28);
			this.lblPitch.TabIndex = 39;
			// 
			// ctlUpDownZoom
			// 
			this.ctlUpDownZoom.Location = new System.Drawing.Point(200, 168);
			this.ctlUpDownZoom.Margin = new System.Windows.Forms.Padding(2);
			this.ctlUpDownZoom.Name = "ctlUpDownZoom";
			this.ctlUpDownZoom.Size = new System.Drawing.Size(180, 62);
			this.ctlUpDownZoom.TabIndex = 36;
			this.ctlUpDownZoom.TextButtonLeft = "+";
			this.ctlUpDownZoom.TextButtonRight = "-";
			// 
			// dirctlCamera
			// 
			this.dirctlCamera.Active = true;
			this.dirctlCamera.ButtonAutoRepeat = false;
			this.dirctlCamera.CenterButtonVisible = false;
			this.dirctlCamera.Location = new System.Drawing.Point(11, 9);
			this.dirctlCamera.Margin = new System.Windows.Forms.Padding(2);
			this.dirctlCamera.Name = "dirctlCamera";
			this.dirctlCamera.Size = new System.Drawing.Size(181, 127);
			this.dirctlCamera.TabIndex = 34;
			// 
			// ctlUpDownLight
			// 
			this.ctlUpDownLight.Location = new System.Drawing.Point(200, 270);
			this.ctlUpDownLight.Margin = new System.Windows.Forms.Padding(2);
			this.ctlUpDownLight.Name = "ctlUpDownLight";
			this.ctlUpDownLight.Size = new System.Drawing.Size(180, 62);
			this.ctlUpDownLight.TabIndex = 30;
			this.ctlUpDownLight.TextButtonLeft = "+";
			this.ctlUpDownLight.TextButtonRight = "-";
			// 
			// UIDevice_PearpointP350
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(392, 578);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.pnlLightMode);
			this.Controls.Add(this.btnDriveModeAuto);
			this.Controls.Add(this.btnDriveModeManual);
			this.Controls.Add(this.btnHeartbeat);
			this.Controls.Add(this.btnStopAll);
			this.Controls.Add(this.btnGetReleaseControlToken);
			this.Controls.Add(this.buttonHelp);
			this.Controls.Add(this.ctlUpDownIris);
			this.Controls.Add(this.btnIrisReset);
			this.Controls.Add(this.ctlUpDownFocus);
			this.Controls.Add(this.btnLightsReset);
			this.Controls.Add(this.btnResetZoom);
			this.Controls.Add(this.btnScanJoint);
			this.Controls.Add(this.dirctlRotation);
			this.Controls.Add(this.lblCableSpeed);
			this.Controls.Add(this.lblCableCount);
			this.Controls.Add(this.lblPitch);
			this.Controls.Add(this.ctlUpDownZoom);
			this.Controls.Add(this.dirctlCamera);
			this.Controls.Add(this.ctlUpDownLight);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(2);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UIDevice_PearpointP350";
			this.ShowInTaskbar = false;
			this.Text = "Pearpoint P350 control";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UIDevice_PearpointP350_FormClosing);
			this.Load += new System.EventHandler(this.UIDevice_PearpointP350_Load);
			this.pnlLightMode.ResumeLayout(false);
			this.pnlLightMode.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
		private UI.ctlCamControlPanelUpDownControl ctlUpDownLight;
		private System.Windows.Forms.Timer timer1;
		private UI.ctlCamControlPanelDirectionControl dirctlCamera;
		private UI.ctlCamControlPanelUpDownControl ctlUpDownZoom;
		private UI.ctlCamControlPanelLabel lblPitch;
		private UI.ctlCamControlPanelLabel lblCableCount;
		private UI.ctlCamControlPanelLabel lblCableSpeed;
		private UI.ctlCamControlPanelDirectionControl dirctlRotation;
		private UI.ctlCamControlPanelButton btnScanJoint;
		private UI.ctlCamControlPanelButton btnResetZoom;
		private UI.ctlCamControlPanelButton btnLightsReset;
		private UI.ctlCamControlPanelUpDownControl ctlUpDownFocus;
		private UI.ctlCamControlPanelButton btnIrisReset;
		private UI.ctlCamControlPanelUpDownControl ctlUpDownIris;
		private System.Windows.Forms.Button buttonHelp;
		private UI.ctlCamControlPanelButton btnGetReleaseControlToken;
		private System.Windows.Forms.Button btnStopAll;
		private System.Windows.Forms.Button btnHeartbeat;
		private System.Windows.Forms.Button btnDriveModeManual;
		private System.Windows.Forms.Button btnDriveModeAuto;
		private System.Windows.Forms.Panel pnlLightMode;
		private System.Windows.Forms.RadioButton radLightModeAll;
		private System.Windows.Forms.RadioButton radLightModeAux;
		private System.Windows.Forms.RadioButton radLightModeCamera;
		private System.Windows.Forms.RadioButton radLightModeReset;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnOK;
	}
}
