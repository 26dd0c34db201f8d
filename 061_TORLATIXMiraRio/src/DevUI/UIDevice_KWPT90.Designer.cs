using ValvaRia.VideoOverlay;
using ValvaRia.VideoInterfaces;
using TORLATIX.Core;
using static TORLATIX.MiraRio.ValvaRiaCOMM;
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace TORLATIX.MiraRio.DevUI
{
	partial class UIDevice_KWPT90
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.trkCamHeadSpeed = new System.Windows.Forms.TrackBar();
            this.lblCameraHeadSpeed = new System.Windows.Forms.Label();
            this.trkMainLight = new System.Windows.Forms.TrackBar();
            this.lblMainLight = new System.Windows.Forms.Label();
            this.picViewGraphics = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.dirctlRotation = new TORLATIX.MiraRio.UI.ctlCamControlPanelDirectionControl();
            this.chkDigitalZoom = new System.Windows.Forms.CheckBox();
            this.grpParallelLaser = new System.Windows.Forms.GroupBox();
            this.radLaser100 = new System.Windows.Forms.RadioButton();
            this.radLaser75 = new System.Windows.Forms.RadioButton();
            this.radLaser50 = new System.Windows.Forms.RadioButton();
            this.radLaserOff = new System.Windows.Forms.RadioButton();
            this.grpAEMode = new System.Windows.Forms.GroupBox();
            this.radAEBright = new System.Windows.Forms.RadioButton();
            this.radAEIrisPriority = new System.Windows.Forms.RadioButton();
            this.radAEShutterPriority = new System.Windows.Forms.RadioButton();
            this.radAEAuto = new System.Windows.Forms.RadioButton();
            this.radAEManual = new System.Windows.Forms.RadioButton();
            this.btnAutoFocus = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.ctlMoveToFixPositions = new TORLATIX.MiraRio.UI.ctlCamControlPanelDirectionControl();
            this.pnlCamera = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkPictureFlip = new System.Windows.Forms.CheckBox();
            this.chkPictureEnhancement = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ctlUpDownShutter = new TORLATIX.MiraRio.UI.ctlCamControlPanelUpDownControl();
            this.ctlUpDownIris = new TORLATIX.MiraRio.UI.ctlCamControlPanelUpDownControl();
            this.ctlUpDownZoom = new TORLATIX.MiraRio.UI.ctlCamControlPanelUpDownControl();
            this.ctlFocus = new TORLATIX.MiraRio.UI.ctlCamControlPanelUpDownControl();
            ((System.ComponentModel.ISupportInitialize)(this.trkCamHeadSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkMainLight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picViewGraphics)).BeginInit();
            this.grpParallelLaser.SuspendLayout();
            this.grpAEMode.SuspendLayout();
            this.pnlCamera.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // trkCamHeadSpeed
            // 
            this.trkCamHeadSpeed.AutoSize = false;
            this.trkCamHeadSpeed.Location = new System.Drawing.Point(16, 160);
            this.trkCamHeadSpeed.Name = "trkCamHeadSpeed";
            this.trkCamHeadSpeed.Size = new System.Drawing.Size(240, 32);
            this.trkCamHeadSpeed.TabIndex = 44;
            this.trkCamHeadSpeed.TickFrequency = 10;
            // 
            // lblCameraHeadSpeed
            // 
            this.lblCameraHeadSpeed.AutoSize = true;
            this.lblCameraHeadSpeed.Location = new System.Drawing.Point(16, 144);
            this.lblCameraHeadSpeed.Name = "lblCameraHeadSpeed";
            this.lblCameraHeadSpeed.Size = new System.Drawing.Size(102, 13);
            this.lblCameraHeadSpeed.TabIndex = 45;
            this.lblCameraHeadSpeed.Text = "Camera head speed";
            // 
            // trkMainLight
            // 
            this.trkMainLight.AutoSize = false;
            this.trkMainLight.Location = new System.Drawing.Point(16, 208);
            this.trkMainLight.Name = "trkMainLight";
            this.trkMainLight.Size = new System.Drawing.Size(240, 32);
            this.trkMainLight.TabIndex = 46;
            this.trkMainLight.TickFrequency = 10;
            this.trkMainLight.Scroll += new System.EventHandler(this.trkMainLight_Scroll);
            // 
            // lblMainLight
            // 
            this.lblMainLight.AutoSize = true;
            this.lblMainLight.Location = new System.Drawing.Point(24, 192);
            this.lblMainLight.Name = "lblMainLight";
            this.lblMainLight.Size = new System.Drawing.Size(30, 13);
            this.lblMainLight.TabIndex = 47;
            this.lblMainLight.Text = "Light";
            // 
            // picViewGraphics
            // 
            this.picViewGraphics.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picViewGraphics.Location = new System.Drawing.Point(144, 16);
            this.picViewGraphics.Name = "picViewGraphics";
            this.picViewGraphics.Size = new System.Drawing.Size(112, 128);
            this.picViewGraphics.TabIndex = 48;
            this.picViewGraphics.TabStop = false;
            this.picViewGraphics.Paint += new System.Windows.Forms.PaintEventHandler(this.picViewGraphics_Paint);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // dirctlRotation
            // 
            this.dirctlRotation.Active = true;
            this.dirctlRotation.ButtonAutoRepeat = false;
            this.dirctlRotation.CenterButtonVisible = false;
            this.dirctlRotation.HoldMouseButton = false;
            this.dirctlRotation.Location = new System.Drawing.Point(16, 16);
            this.dirctlRotation.Margin = new System.Windows.Forms.Padding(2);
            this.dirctlRotation.Name = "dirctlRotation";
            this.dirctlRotation.Size = new System.Drawing.Size(120, 124);
            this.dirctlRotation.TabIndex = 43;
            // 
            // ctlMoveToFixPositions
            // 
            this.ctlMoveToFixPositions.Active = true;
            this.ctlMoveToFixPositions.ButtonAutoRepeat = false;
            this.ctlMoveToFixPositions.CenterButtonVisible = false;
            this.ctlMoveToFixPositions.HoldMouseButton = false;
            this.ctlMoveToFixPositions.Location = new System.Drawing.Point(264, 16);
            this.ctlMoveToFixPositions.Margin = new System.Windows.Forms.Padding(2);
            this.ctlMoveToFixPositions.Name = "ctlMoveToFixPositions";
            this.ctlMoveToFixPositions.Size = new System.Drawing.Size(120, 124);
            this.ctlMoveToFixPositions.TabIndex = 59;
            // 
            // chkDigitalZoom
            // 
            this.chkDigitalZoom.AutoSize = true;
            this.chkDigitalZoom.Location = new System.Drawing.Point(247, 175);
            this.chkDigitalZoom.Name = "chkDigitalZoom";
            this.chkDigitalZoom.Size = new System.Drawing.Size(85, 17);
            this.chkDigitalZoom.TabIndex = 50;
            this.chkDigitalZoom.Text = "Digital Zoom";
            this.chkDigitalZoom.UseVisualStyleBackColor = true;
            this.chkDigitalZoom.CheckedChanged += new System.EventHandler(this.chkDigitalZoom_CheckedChanged);
            // 
            // grpParallelLaser
            // 
            this.grpParallelLaser.Controls.Add(this.radLaser100);
            this.grpParallelLaser.Controls.Add(this.radLaser75);
            this.grpParallelLaser.Controls.Add(this.radLaser50);
            this.grpParallelLaser.Controls.Add(this.radLaserOff);
            this.grpParallelLaser.Location = new System.Drawing.Point(264, 152);
            this.grpParallelLaser.Name = "grpParallelLaser";
            this.grpParallelLaser.Size = new System.Drawing.Size(88, 88);
            this.grpParallelLaser.TabIndex = 51;
            this.grpParallelLaser.TabStop = false;
            this.grpParallelLaser.Text = "Parallel Laser";
            // 
            // radLaser100
            // 
            this.radLaser100.AutoSize = true;
            this.radLaser100.Location = new System.Drawing.Point(8, 64);
            this.radLaser100.Name = "radLaser100";
            this.radLaser100.Size = new System.Drawing.Size(51, 17);
            this.radLaser100.TabIndex = 3;
            this.radLaser100.TabStop = true;
            this.radLaser100.Text = "100%";
            this.radLaser100.UseVisualStyleBackColor = true;
            this.radLaser100.CheckedChanged += new System.EventHandler(this.radLaser100_CheckedChanged);
            // 
            // radLaser75
            // 
            this.radLaser75.AutoSize = true;
            this.radLaser75.Location = new System.Drawing.Point(8, 48);
            this.radLaser75.Name = "radLaser75";
            this.radLaser75.Size = new System.Drawing.Size(45, 17);
            this.radLaser75.TabIndex = 2;
            this.radLaser75.TabStop = true;
            this.radLaser75.Text = "75%";
            this.radLaser75.UseVisualStyleBackColor = true;
            this.radLaser75.CheckedChanged += new System.EventHandler(this.radLaser75_CheckedChanged);
            // 
            // radLaser50
            // 
            this.radLaser50.AutoSize = true;
            this.radLaser50.Location = new System.Drawing.Point(8, 32);
            this.radLaser50.Name = "radLaser50";
            this.radLaser50.Size = new System.Drawing.Size(45, 17);
            this.radLaser50.TabIndex = 1;
            this.radLaser50.TabStop = true;
            this.radLaser50.Text = "50%";
            this.radLaser50.UseVisualStyleBackColor = true;
            this.radLaser50.CheckedChanged += new System.EventHandler(this.radLaser50_CheckedChanged);
            // 
            // radLaserOff
            // 
            this.radLaserOff.AutoSize = true;
            this.radLaserOff.Location = new System.Drawing.Point(8, 16);
            this.radLaserOff.Name = "radLaserOff";
            this.radLaserOff.Size = new System.Drawing.Size(37, 17);
            this.radLaserOff.TabIndex = 0;
            this.radLaserOff.TabStop = true;
            this.radLaserOff.Text = "off";
            this.radLaserOff.UseVisualStyleBackColor = true;
            this.radLaserOff.CheckedChanged += new System.EventHandler(this.radLaserOff_CheckedChanged);
            // 
            // grpAEMode
            // 
            this.grpAEMode.Controls.Add(this.radAEBright);
            this.grpAEMode.Controls.Add(this.radAEIrisPriority);
            this.grpAEMode.Controls.Add(this.radAEShutterPriority);
            this.grpAEMode.Controls.Add(this.radAEAuto);
            this.grpAEMode.Controls.Add(this.radAEManual);
            this.grpAEMode.Location = new System.Drawing.Point(16, 184);
            this.grpAEMode.Name = "grpAEMode";
            this.grpAEMode.Size = new System.Drawing.Size(176, 72);
            this.grpAEMode.TabIndex = 52;
            this.grpAEMode.TabStop = false;
            this.grpAEMode.Text = "Exposure Mode";
            // 
            // radAEBright
            // 
            this.radAEBright.AutoSize = true;
            this.radAEBright.Location = new System.Drawing.Point(80, 48);
            this.radAEBright.Name = "radAEBright";
            this.radAEBright.Size = new System.Drawing.Size(73, 17);
            this.radAEBright.TabIndex = 4;
            this.radAEBright.TabStop = true;
            this.radAEBright.Text = "Bright ???";
            this.radAEBright.UseVisualStyleBackColor = true;
            this.radAEBright.CheckedChanged += new System.EventHandler(this.radAEBright_CheckedChanged);
            // 
            // radAEIrisPriority
            // 
            this.radAEIrisPriority.AutoSize = true;
            this.radAEIrisPriority.Location = new System.Drawing.Point(80, 32);
            this.radAEIrisPriority.Name = "radAEIrisPriority";
            this.radAEIrisPriority.Size = new System.Drawing.Size(71, 17);
            this.radAEIrisPriority.TabIndex = 3;
            this.radAEIrisPriority.TabStop = true;
            this.radAEIrisPriority.Text = "Iris priority";
            this.radAEIrisPriority.UseVisualStyleBackColor = true;
            this.radAEIrisPriority.CheckedChanged += new System.EventHandler(this.radAEIrisPriority_CheckedChanged);
            // 
            // radAEShutterPriority
            // 
            this.radAEShutterPriority.AutoSize = true;
            this.radAEShutterPriority.Location = new System.Drawing.Point(80, 16);
            this.radAEShutterPriority.Name = "radAEShutterPriority";
            this.radAEShutterPriority.Size = new System.Drawing.Size(92, 17);
            this.radAEShutterPriority.TabIndex = 2;
            this.radAEShutterPriority.TabStop = true;
            this.radAEShutterPriority.Text = "Shutter priority";
            this.radAEShutterPriority.UseVisualStyleBackColor = true;
            this.radAEShutterPriority.CheckedChanged += new System.EventHandler(this.radAEShutterPriority_CheckedChanged);
            // 
            // radAEAuto
            // 
            this.radAEAuto.AutoSize = true;
            this.radAEAuto.Location = new System.Drawing.Point(8, 32);
            this.radAEAuto.Name = "radAEAuto";
            this.radAEAuto.Size = new System.Drawing.Size(47, 17);
            this.radAEAuto.TabIndex = 1;
            this.radAEAuto.TabStop = true;
            this.radAEAuto.Text = "Auto";
            this.radAEAuto.UseVisualStyleBackColor = true;
            this.radAEAuto.CheckedChanged += new System.EventHandler(this.radAEAuto_CheckedChanged);
            // 
            // radAEManual
            // 
            this.radAEManual.AutoSize = true;
            this.radAEManual.Location = new System.Drawing.Point(8, 16);
            this.radAEManual.Name = "radAEManual";
            this.radAEManual.Size = new System.Drawing.Size(60, 17);
            this.radAEManual.TabIndex = 0;
            this.radAEManual.TabStop = true;
            this.radAEManual.Text = "Manual";
            this.radAEManual.UseVisualStyleBackColor = true;
            this.radAEManual.CheckedChanged += new System.EventHandler(this.radAEManual_CheckedChanged);
            // 
            // btnAutoFocus
            // 
            this.btnAutoFocus.Location = new System.Drawing.Point(240, 80);
            this.btnAutoFocus.Name = "btnAutoFocus";
            this.btnAutoFocus.Size = new System.Drawing.Size(96, 24);
            this.btnAutoFocus.TabIndex = 56;
            this.btnAutoFocus.Text = "One Shot AF";
            this.btnAutoFocus.UseVisualStyleBackColor = true;
            this.btnAutoFocus.Click += new System.EventHandler(this.btnAutoFocus_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(192, 552);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(40, 40);
            this.btnOK.TabIndex = 58;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Visible = false;
            // 
            // pnlCamera
            // 
            this.pnlCamera.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCamera.Controls.Add(this.label1);
            this.pnlCamera.Controls.Add(this.dirctlRotation);
            this.pnlCamera.Controls.Add(this.ctlMoveToFixPositions);
            this.pnlCamera.Controls.Add(this.trkCamHeadSpeed);
            this.pnlCamera.Controls.Add(this.lblCameraHeadSpeed);
            this.pnlCamera.Controls.Add(this.picViewGraphics);
            this.pnlCamera.Controls.Add(this.trkMainLight);
            this.pnlCamera.Controls.Add(this.lblMainLight);
            this.pnlCamera.Controls.Add(this.grpParallelLaser);
            this.pnlCamera.Location = new System.Drawing.Point(8, 8);
            this.pnlCamera.Name = "pnlCamera";
            this.pnlCamera.Size = new System.Drawing.Size(400, 248);
            this.pnlCamera.TabIndex = 60;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 13);
            this.label1.TabIndex = 60;
            this.label1.Text = "Camera head";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.chkPictureFlip);
            this.panel1.Controls.Add(this.chkPictureEnhancement);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.ctlUpDownShutter);
            this.panel1.Controls.Add(this.grpAEMode);
            this.panel1.Controls.Add(this.ctlUpDownIris);
            this.panel1.Controls.Add(this.chkDigitalZoom);
            this.panel1.Controls.Add(this.btnAutoFocus);
            this.panel1.Controls.Add(this.ctlUpDownZoom);
            this.panel1.Controls.Add(this.ctlFocus);
            this.panel1.Location = new System.Drawing.Point(8, 264);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(400, 272);
            this.panel1.TabIndex = 61;
            // 
            // chkPictureFlip
            // 
            this.chkPictureFlip.AutoSize = true;
            this.chkPictureFlip.Location = new System.Drawing.Point(248, 216);
            this.chkPictureFlip.Name = "chkPictureFlip";
            this.chkPictureFlip.Size = new System.Drawing.Size(78, 17);
            this.chkPictureFlip.TabIndex = 63;
            this.chkPictureFlip.Text = "Picture Flip";
            this.chkPictureFlip.UseVisualStyleBackColor = true;
            this.chkPictureFlip.CheckedChanged += new System.EventHandler(this.chkPictureFlip_CheckedChanged);
            // 
            // chkPictureEnhancement
            // 
            this.chkPictureEnhancement.AutoSize = true;
            this.chkPictureEnhancement.Location = new System.Drawing.Point(248, 200);
            this.chkPictureEnhancement.Name = "chkPictureEnhancement";
            this.chkPictureEnhancement.Size = new System.Drawing.Size(128, 17);
            this.chkPictureEnhancement.TabIndex = 62;
            this.chkPictureEnhancement.Text = "Picture Enhancement";
            this.chkPictureEnhancement.UseVisualStyleBackColor = true;
            this.chkPictureEnhancement.CheckedChanged += new System.EventHandler(this.chkPictureEnhancement_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 13);
            this.label2.TabIndex = 61;
            this.label2.Text = "Camera";
            // 
            // ctlUpDownShutter
            // 
            this.ctlUpDownShutter.HoldMouseButton = false;
            this.ctlUpDownShutter.Location = new System.Drawing.Point(15, 15);
            this.ctlUpDownShutter.Margin = new System.Windows.Forms.Padding(2);
            this.ctlUpDownShutter.Name = "ctlUpDownShutter";
            this.ctlUpDownShutter.Size = new System.Drawing.Size(180, 62);
            this.ctlUpDownShutter.TabIndex = 53;
            this.ctlUpDownShutter.TextButtonLeft = "+";
            this.ctlUpDownShutter.TextButtonRight = "-";
            // 
            // ctlUpDownIris
            // 
            this.ctlUpDownIris.HoldMouseButton = false;
            this.ctlUpDownIris.Location = new System.Drawing.Point(16, 112);
            this.ctlUpDownIris.Margin = new System.Windows.Forms.Padding(2);
            this.ctlUpDownIris.Name = "ctlUpDownIris";
            this.ctlUpDownIris.Size = new System.Drawing.Size(180, 62);
            this.ctlUpDownIris.TabIndex = 54;
            this.ctlUpDownIris.TextButtonLeft = "+";
            this.ctlUpDownIris.TextButtonRight = "-";
            // 
            // ctlUpDownZoom
            // 
            this.ctlUpDownZoom.HoldMouseButton = false;
            this.ctlUpDownZoom.Location = new System.Drawing.Point(199, 111);
            this.ctlUpDownZoom.Margin = new System.Windows.Forms.Padding(2);
            this.ctlUpDownZoom.Name = "ctlUpDownZoom";
            this.ctlUpDownZoom.Size = new System.Drawing.Size(180, 62);
            this.ctlUpDownZoom.TabIndex = 49;
            this.ctlUpDownZoom.TextButtonLeft = "+";
            this.ctlUpDownZoom.TextButtonRight = "-";
            // 
            // ctlFocus
            // 
            this.ctlFocus.HoldMouseButton = false;
            this.ctlFocus.Location = new System.Drawing.Point(200, 16);
            this.ctlFocus.Margin = new System.Windows.Forms.Padding(2);
            this.ctlFocus.Name = "ctlFocus";
            this.ctlFocus.Size = new System.Drawing.Size(180, 62);
            this.ctlFocus.TabIndex = 55;
            this.ctlFocus.TextButtonLeft = "+";
            this.ctlFocus.TextButtonRight = "-";
            // 
            // UIDevice_KWPT90
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(419, 605);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlCamera);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = UIDevice_KWPT90.CLASS_NAME;
            this.ShowInTaskbar = false;
            this.Text = "KW PT90 control";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UIDevice_KWPT90_FormClosing);
            this.Load += new System.EventHandler(this.UIDevice_KWPT90_Load);
            ((System.ComponentModel.ISupportInitialize)(this.trkCamHeadSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkMainLight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picViewGraphics)).EndInit();
            this.grpParallelLaser.ResumeLayout(false);
            this.grpParallelLaser.PerformLayout();
            this.grpAEMode.ResumeLayout(false);
            this.grpAEMode.PerformLayout();
            this.pnlCamera.ResumeLayout(false);
            this.pnlCamera.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

		}
		private TORLATIX.MiraRio.UI.ctlCamControlPanelDirectionControl dirctlRotation;
		private TORLATIX.MiraRio.UI.ctlCamControlPanelDirectionControl ctlMoveToFixPositions;
		private TrackBar trkCamHeadSpeed;
		private Label lblCameraHeadSpeed;
		private TrackBar trkMainLight;
		private Label lblMainLight;
		private PictureBox picViewGraphics;
		private Timer timer1;
		private TORLATIX.MiraRio.UI.ctlCamControlPanelUpDownControl ctlUpDownZoom;
		private CheckBox chkDigitalZoom;
		private GroupBox grpParallelLaser;
		private RadioButton radLaser100;
		private RadioButton radLaser75;
		private RadioButton radLaser50;
		private RadioButton radLaserOff;
		private GroupBox grpAEMode;
		private RadioButton radAEBright;
		private RadioButton radAEIrisPriority;
		private RadioButton radAEShutterPriority;
		private RadioButton radAEAuto;
		private RadioButton radAEManual;
		private TORLATIX.MiraRio.UI.ctlCamControlPanelUpDownControl ctlUpDownShutter;
		private TORLATIX.MiraRio.UI.ctlCamControlPanelUpDownControl ctlUpDownIris;
		private TORLATIX.MiraRio.UI.ctlCamControlPanelUpDownControl ctlFocus;
		private Button btnAutoFocus;
        private Button btnOK;
        private Panel pnlCamera;
        private Label label1;
        private Panel panel1;
        private Label label2;
        private CheckBox chkPictureFlip;
        private CheckBox chkPictureEnhancement;
	}
}
