using System;
using System.Windows.Forms;

namespace TORLATIX.MiraRio.DevUI
{
  partial class UIDevice_VirtualOSD : Form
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
      this.grpCameraHead = new System.Windows.Forms.GroupBox();
      this.trkCamHeadSpeed = new System.Windows.Forms.TrackBar();
      this.label5 = new System.Windows.Forms.Label();
      this.btnCameraStop = new System.Windows.Forms.Button();
      this.btnRotate360 = new System.Windows.Forms.Button();
      this.label4 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.lblRotation = new System.Windows.Forms.Label();
      this.lblTilt = new System.Windows.Forms.Label();
      this.lblPan = new System.Windows.Forms.Label();
      this.lblPanTiltMode = new System.Windows.Forms.Label();
      this.tbtnPanRight = new TORLATIX.MiraRio.UI.TouchButton();
      this.tbtnPanLeft = new TORLATIX.MiraRio.UI.TouchButton();
      this.btnLightMax = new System.Windows.Forms.Button();
      this.tbtnTiltDn = new TORLATIX.MiraRio.UI.TouchButton();
      this.btnLightOff = new System.Windows.Forms.Button();
      this.tbtnTiltUp = new TORLATIX.MiraRio.UI.TouchButton();
      this.tbtnRotateCW = new TORLATIX.MiraRio.UI.TouchButton();
      this.tbtnRotateCCW = new TORLATIX.MiraRio.UI.TouchButton();
      this.picViewGraphics = new System.Windows.Forms.PictureBox();
      this.btnHome = new System.Windows.Forms.Button();
      this.trkMainLight = new System.Windows.Forms.TrackBar();
      this.lblMainLight = new System.Windows.Forms.Label();
      this.tmrUI = new System.Windows.Forms.Timer(this.components);
      this.grpLaser = new System.Windows.Forms.GroupBox();
      this.btnLaserOff = new System.Windows.Forms.Button();
      this.btnLaserOn = new System.Windows.Forms.Button();
      this.grpCrawler = new System.Windows.Forms.GroupBox();
      this.lblDistMain = new System.Windows.Forms.Label();
      this.trkCrawlerSpeed = new System.Windows.Forms.TrackBar();
      this.label6 = new System.Windows.Forms.Label();
      this.tbtnCrawlerBack = new TORLATIX.MiraRio.UI.TouchButton();
      this.tbtnCrawlerStop = new System.Windows.Forms.Button();
      this.tbtnCrawlerFwd = new TORLATIX.MiraRio.UI.TouchButton();
      this.btnStopAll = new System.Windows.Forms.Button();
      this.tmrJoystick = new System.Windows.Forms.Timer(this.components);
      this.grpCameraHead.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.trkCamHeadSpeed)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.picViewGraphics)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.trkMainLight)).BeginInit();
      this.grpLaser.SuspendLayout();
      this.grpCrawler.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.trkCrawlerSpeed)).BeginInit();
      this.SuspendLayout();
      // 
      // grpCameraHead
      // 
      this.grpCameraHead.Controls.Add(this.trkCamHeadSpeed);
      this.grpCameraHead.Controls.Add(this.label5);
      this.grpCameraHead.Controls.Add(this.btnCameraStop);
      this.grpCameraHead.Controls.Add(this.btnRotate360);
      this.grpCameraHead.Controls.Add(this.label4);
      this.grpCameraHead.Controls.Add(this.label3);
      this.grpCameraHead.Controls.Add(this.label2);
      this.grpCameraHead.Controls.Add(this.label1);
      this.grpCameraHead.Controls.Add(this.lblRotation);
      this.grpCameraHead.Controls.Add(this.lblTilt);
      this.grpCameraHead.Controls.Add(this.lblPan);
      this.grpCameraHead.Controls.Add(this.lblPanTiltMode);
      this.grpCameraHead.Controls.Add(this.tbtnPanRight);
      this.grpCameraHead.Controls.Add(this.tbtnPanLeft);
      this.grpCameraHead.Controls.Add(this.btnLightMax);
      this.grpCameraHead.Controls.Add(this.tbtnTiltDn);
      this.grpCameraHead.Controls.Add(this.btnLightOff);
      this.grpCameraHead.Controls.Add(this.tbtnTiltUp);
      this.grpCameraHead.Controls.Add(this.tbtnRotateCW);
      this.grpCameraHead.Controls.Add(this.tbtnRotateCCW);
      this.grpCameraHead.Controls.Add(this.picViewGraphics);
      this.grpCameraHead.Controls.Add(this.btnHome);
      this.grpCameraHead.Controls.Add(this.trkMainLight);
      this.grpCameraHead.Controls.Add(this.lblMainLight);
      this.grpCameraHead.Location = new System.Drawing.Point(4, 2);
      this.grpCameraHead.Name = "grpCameraHead";
      this.grpCameraHead.Size = new System.Drawing.Size(252, 374);
      this.grpCameraHead.TabIndex = 119;
      this.grpCameraHead.TabStop = false;
      this.grpCameraHead.Text = "Camera head";
      // 
      // trkCamHeadSpeed
      // 
      this.trkCamHeadSpeed.AutoSize = false;
      this.trkCamHeadSpeed.Location = new System.Drawing.Point(8, 224);
      this.trkCamHeadSpeed.Maximum = 100;
      this.trkCamHeadSpeed.Name = "trkCamHeadSpeed";
      this.trkCamHeadSpeed.Size = new System.Drawing.Size(240, 32);
      this.trkCamHeadSpeed.TabIndex = 139;
      this.trkCamHeadSpeed.TickFrequency = 10;
      this.trkCamHeadSpeed.Value = 50;
      // 
      // label5
      // 
      this.label5.Location = new System.Drawing.Point(0, 208);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(56, 16);
      this.label5.TabIndex = 140;
      this.label5.Text = "Speed";
      // 
      // btnCameraStop
      // 
      this.btnCameraStop.Location = new System.Drawing.Point(16, 128);
      this.btnCameraStop.Name = "btnCameraStop";
      this.btnCameraStop.Size = new System.Drawing.Size(32, 31);
      this.btnCameraStop.TabIndex = 138;
      this.btnCameraStop.Text = "stop";
      this.btnCameraStop.UseVisualStyleBackColor = true;
      this.btnCameraStop.Click += new System.EventHandler(this.btnCameraStop_Click);
      // 
      // btnRotate360
      // 
      this.btnRotate360.Location = new System.Drawing.Point(16, 96);
      this.btnRotate360.Name = "btnRotate360";
      this.btnRotate360.Size = new System.Drawing.Size(32, 31);
      this.btnRotate360.TabIndex = 137;
      this.btnRotate360.Text = "360°";
      this.btnRotate360.UseVisualStyleBackColor = true;
      this.btnRotate360.Click += new System.EventHandler(this.btnRotate360_Click);
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(112, 200);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(71, 13);
      this.label4.TabIndex = 136;
      this.label4.Text = "Rotate angle:";
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(112, 184);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(53, 13);
      this.label3.TabIndex = 135;
      this.label3.Text = "Tilt angle:";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(112, 168);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(58, 13);
      this.label2.TabIndex = 134;
      this.label2.Text = "Pan angle:";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(112, 152);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(77, 13);
      this.label1.TabIndex = 133;
      this.label1.Text = "Pan/Tilt mode:";
      // 
      // lblRotation
      // 
      this.lblRotation.Location = new System.Drawing.Point(192, 200);
      this.lblRotation.Name = "lblRotation";
      this.lblRotation.Size = new System.Drawing.Size(56, 16);
      this.lblRotation.TabIndex = 132;
      this.lblRotation.Text = "----";
      // 
      // lblTilt
      // 
      this.lblTilt.Location = new System.Drawing.Point(192, 184);
      this.lblTilt.Name = "lblTilt";
      this.lblTilt.Size = new System.Drawing.Size(56, 16);
      this.lblTilt.TabIndex = 131;
      this.lblTilt.Text = "----";
      // 
      // lblPan
      // 
      this.lblPan.Location = new System.Drawing.Point(192, 168);
      this.lblPan.Name = "lblPan";
      this.lblPan.Size = new System.Drawing.Size(56, 16);
      this.lblPan.TabIndex = 130;
      this.lblPan.Text = "----";
      // 
      // lblPanTiltMode
      // 
      this.lblPanTiltMode.Location = new System.Drawing.Point(192, 152);
      this.lblPanTiltMode.Name = "lblPanTiltMode";
      this.lblPanTiltMode.Size = new System.Drawing.Size(56, 16);
      this.lblPanTiltMode.TabIndex = 129;
      this.lblPanTiltMode.Text = "----";
      // 
      // tbtnPanRight
      // 
      this.tbtnPanRight.Location = new System.Drawing.Point(88, 16);
      this.tbtnPanRight.Name = "tbtnPanRight";
      this.tbtnPanRight.Size = new System.Drawing.Size(40, 32);
      this.tbtnPanRight.TabIndex = 128;
      this.tbtnPanRight.Text = "▶";
      this.tbtnPanRight.UseVisualStyleBackColor = true;
      this.tbtnPanRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbtnPanRight_MouseDown);
      this.tbtnPanRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tbtnPanRight_MouseUp);
      // 
      // tbtnPanLeft
      // 
      this.tbtnPanLeft.Location = new System.Drawing.Point(8, 16);
      this.tbtnPanLeft.Name = "tbtnPanLeft";
      this.tbtnPanLeft.Size = new System.Drawing.Size(40, 32);
      this.tbtnPanLeft.TabIndex = 127;
      this.tbtnPanLeft.Text = "◀";
      this.tbtnPanLeft.UseVisualStyleBackColor = true;
      this.tbtnPanLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbtnPanLeft_MouseDown);
      this.tbtnPanLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tbtnPanLeft_MouseUp);
      // 
      // btnLightMax
      // 
      this.btnLightMax.Location = new System.Drawing.Point(96, 296);
      this.btnLightMax.Name = "btnLightMax";
      this.btnLightMax.Size = new System.Drawing.Size(48, 23);
      this.btnLightMax.TabIndex = 126;
      this.btnLightMax.Text = "max";
      this.btnLightMax.UseVisualStyleBackColor = true;
      this.btnLightMax.Click += new System.EventHandler(this.btnLightMax_Click);
      // 
      // tbtnTiltDn
      // 
      this.tbtnTiltDn.Location = new System.Drawing.Point(48, 80);
      this.tbtnTiltDn.Name = "tbtnTiltDn";
      this.tbtnTiltDn.Size = new System.Drawing.Size(40, 32);
      this.tbtnTiltDn.TabIndex = 123;
      this.tbtnTiltDn.Text = "▼";
      this.tbtnTiltDn.UseVisualStyleBackColor = true;
      this.tbtnTiltDn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbtnTiltDn_MouseDown);
      this.tbtnTiltDn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tbtnTiltDn_MouseUp);
      // 
      // btnLightOff
      // 
      this.btnLightOff.Location = new System.Drawing.Point(48, 296);
      this.btnLightOff.Name = "btnLightOff";
      this.btnLightOff.Size = new System.Drawing.Size(48, 23);
      this.btnLightOff.TabIndex = 121;
      this.btnLightOff.Text = "off";
      this.btnLightOff.UseVisualStyleBackColor = true;
      this.btnLightOff.Click += new System.EventHandler(this.btnLightOff_Click);
      // 
      // tbtnTiltUp
      // 
      this.tbtnTiltUp.Location = new System.Drawing.Point(48, 16);
      this.tbtnTiltUp.Name = "tbtnTiltUp";
      this.tbtnTiltUp.Size = new System.Drawing.Size(40, 32);
      this.tbtnTiltUp.TabIndex = 122;
      this.tbtnTiltUp.Text = "▲";
      this.tbtnTiltUp.UseVisualStyleBackColor = true;
      this.tbtnTiltUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbtnTiltUp_MouseDown);
      this.tbtnTiltUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tbtnTiltUp_MouseUp);
      // 
      // tbtnRotateCW
      // 
      this.tbtnRotateCW.Location = new System.Drawing.Point(88, 48);
      this.tbtnRotateCW.Name = "tbtnRotateCW";
      this.tbtnRotateCW.Size = new System.Drawing.Size(40, 32);
      this.tbtnRotateCW.TabIndex = 121;
      this.tbtnRotateCW.Text = "▶";
      this.tbtnRotateCW.UseVisualStyleBackColor = true;
      this.tbtnRotateCW.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbtnRotateCW_MouseDown);
      this.tbtnRotateCW.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tbtnRotateCW_MouseUp);
      // 
      // tbtnRotateCCW
      // 
      this.tbtnRotateCCW.Location = new System.Drawing.Point(8, 48);
      this.tbtnRotateCCW.Name = "tbtnRotateCCW";
      this.tbtnRotateCCW.Size = new System.Drawing.Size(40, 32);
      this.tbtnRotateCCW.TabIndex = 120;
      this.tbtnRotateCCW.Text = "◀";
      this.tbtnRotateCCW.UseVisualStyleBackColor = true;
      this.tbtnRotateCCW.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbtnRotateCCW_MouseDown);
      this.tbtnRotateCCW.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tbtnRotateCCW_MouseUp);
      // 
      // picViewGraphics
      // 
      this.picViewGraphics.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.picViewGraphics.Location = new System.Drawing.Point(136, 8);
      this.picViewGraphics.Name = "picViewGraphics";
      this.picViewGraphics.Size = new System.Drawing.Size(112, 136);
      this.picViewGraphics.TabIndex = 116;
      this.picViewGraphics.TabStop = false;
      this.picViewGraphics.Paint += new System.Windows.Forms.PaintEventHandler(this.picViewGraphics_Paint);
      // 
      // btnHome
      // 
      this.btnHome.Location = new System.Drawing.Point(48, 48);
      this.btnHome.Name = "btnHome";
      this.btnHome.Size = new System.Drawing.Size(40, 32);
      this.btnHome.TabIndex = 69;
      this.btnHome.Text = "○";
      this.btnHome.UseVisualStyleBackColor = true;
      this.btnHome.Click += new System.EventHandler(this.btnHome_Click);
      // 
      // trkMainLight
      // 
      this.trkMainLight.AutoSize = false;
      this.trkMainLight.Location = new System.Drawing.Point(8, 320);
      this.trkMainLight.Maximum = 100;
      this.trkMainLight.Name = "trkMainLight";
      this.trkMainLight.Size = new System.Drawing.Size(240, 32);
      this.trkMainLight.TabIndex = 62;
      this.trkMainLight.TickFrequency = 10;
      this.trkMainLight.Scroll += new System.EventHandler(this.trkMainLight_Scroll);
      // 
      // lblMainLight
      // 
      this.lblMainLight.Location = new System.Drawing.Point(0, 304);
      this.lblMainLight.Name = "lblMainLight";
      this.lblMainLight.Size = new System.Drawing.Size(56, 16);
      this.lblMainLight.TabIndex = 63;
      this.lblMainLight.Text = "Light";
      // 
      // tmrUI
      // 
      this.tmrUI.Tick += new System.EventHandler(this.tmrUI_Tick);
      // 
      // grpLaser
      // 
      this.grpLaser.Controls.Add(this.btnLaserOff);
      this.grpLaser.Controls.Add(this.btnLaserOn);
      this.grpLaser.Location = new System.Drawing.Point(264, 8);
      this.grpLaser.Name = "grpLaser";
      this.grpLaser.Size = new System.Drawing.Size(68, 72);
      this.grpLaser.TabIndex = 127;
      this.grpLaser.TabStop = false;
      this.grpLaser.Text = "Laser";
      // 
      // btnLaserOff
      // 
      this.btnLaserOff.Location = new System.Drawing.Point(8, 40);
      this.btnLaserOff.Name = "btnLaserOff";
      this.btnLaserOff.Size = new System.Drawing.Size(48, 23);
      this.btnLaserOff.TabIndex = 127;
      this.btnLaserOff.Text = "off";
      this.btnLaserOff.UseVisualStyleBackColor = true;
      this.btnLaserOff.Click += new System.EventHandler(this.btnLaserOff_Click);
      // 
      // btnLaserOn
      // 
      this.btnLaserOn.Location = new System.Drawing.Point(8, 16);
      this.btnLaserOn.Name = "btnLaserOn";
      this.btnLaserOn.Size = new System.Drawing.Size(48, 23);
      this.btnLaserOn.TabIndex = 126;
      this.btnLaserOn.Text = "on";
      this.btnLaserOn.UseVisualStyleBackColor = true;
      this.btnLaserOn.Click += new System.EventHandler(this.btnLaserOn_Click);
      // 
      // grpCrawler
      // 
      this.grpCrawler.Controls.Add(this.lblDistMain);
      this.grpCrawler.Controls.Add(this.trkCrawlerSpeed);
      this.grpCrawler.Controls.Add(this.label6);
      this.grpCrawler.Controls.Add(this.tbtnCrawlerBack);
      this.grpCrawler.Controls.Add(this.tbtnCrawlerStop);
      this.grpCrawler.Controls.Add(this.tbtnCrawlerFwd);
      this.grpCrawler.Location = new System.Drawing.Point(344, 8);
      this.grpCrawler.Name = "grpCrawler";
      this.grpCrawler.Size = new System.Drawing.Size(208, 104);
      this.grpCrawler.TabIndex = 128;
      this.grpCrawler.TabStop = false;
      this.grpCrawler.Text = "Crawler";
      // 
      // lblDistMain
      // 
      this.lblDistMain.Location = new System.Drawing.Point(136, 16);
      this.lblDistMain.Name = "lblDistMain";
      this.lblDistMain.Size = new System.Drawing.Size(40, 16);
      this.lblDistMain.TabIndex = 143;
      this.lblDistMain.Text = "-----";
      // 
      // trkCrawlerSpeed
      // 
      this.trkCrawlerSpeed.AutoSize = false;
      this.trkCrawlerSpeed.Location = new System.Drawing.Point(8, 72);
      this.trkCrawlerSpeed.Maximum = 100;
      this.trkCrawlerSpeed.Name = "trkCrawlerSpeed";
      this.trkCrawlerSpeed.Size = new System.Drawing.Size(184, 32);
      this.trkCrawlerSpeed.TabIndex = 141;
      this.trkCrawlerSpeed.TickFrequency = 10;
      this.trkCrawlerSpeed.Value = 50;
      this.trkCrawlerSpeed.Scroll += new System.EventHandler(this.trkCrawlerSpeed_Scroll);
      // 
      // label6
      // 
      this.label6.Location = new System.Drawing.Point(8, 56);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(40, 16);
      this.label6.TabIndex = 142;
      this.label6.Text = "Speed";
      // 
      // tbtnCrawlerBack
      // 
      this.tbtnCrawlerBack.Location = new System.Drawing.Point(88, 16);
      this.tbtnCrawlerBack.Name = "tbtnCrawlerBack";
      this.tbtnCrawlerBack.Size = new System.Drawing.Size(40, 32);
      this.tbtnCrawlerBack.TabIndex = 125;
      this.tbtnCrawlerBack.Text = "▼";
      this.tbtnCrawlerBack.UseVisualStyleBackColor = true;
      this.tbtnCrawlerBack.Click += new System.EventHandler(this.tbtnCrawlerBack_Click);
      // 
      // tbtnCrawlerStop
      // 
      this.tbtnCrawlerStop.Location = new System.Drawing.Point(48, 16);
      this.tbtnCrawlerStop.Name = "tbtnCrawlerStop";
      this.tbtnCrawlerStop.Size = new System.Drawing.Size(40, 32);
      this.tbtnCrawlerStop.TabIndex = 124;
      this.tbtnCrawlerStop.Text = "○";
      this.tbtnCrawlerStop.UseVisualStyleBackColor = true;
      this.tbtnCrawlerStop.Click += new System.EventHandler(this.tbtnCrawlerStop_Click);
      // 
      // tbtnCrawlerFwd
      // 
      this.tbtnCrawlerFwd.Location = new System.Drawing.Point(8, 16);
      this.tbtnCrawlerFwd.Name = "tbtnCrawlerFwd";
      this.tbtnCrawlerFwd.Size = new System.Drawing.Size(40, 32);
      this.tbtnCrawlerFwd.TabIndex = 123;
      this.tbtnCrawlerFwd.Text = "▲";
      this.tbtnCrawlerFwd.UseVisualStyleBackColor = true;
      this.tbtnCrawlerFwd.Click += new System.EventHandler(this.tbtnCrawlerFwd_Click);
      // 
      // btnStopAll
      // 
      this.btnStopAll.Location = new System.Drawing.Point(272, 344);
      this.btnStopAll.Name = "btnStopAll";
      this.btnStopAll.Size = new System.Drawing.Size(320, 23);
      this.btnStopAll.TabIndex = 129;
      this.btnStopAll.Text = "stop";
      this.btnStopAll.UseVisualStyleBackColor = true;
      this.btnStopAll.Click += new System.EventHandler(this.btnStopAll_Click);
      // 
      // tmrJoystick
      // 
      this.tmrJoystick.Tick += new System.EventHandler(this.tmrJoystick_Tick);
      // 
      // UIDevice_VirtualOSD
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(602, 394);
      this.Controls.Add(this.btnStopAll);
      this.Controls.Add(this.grpCrawler);
      this.Controls.Add(this.grpLaser);
      this.Controls.Add(this.grpCameraHead);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "UIDevice_VirtualOSD";
      this.ShowInTaskbar = false;
      this.Text = "Virtual OSD";
      this.Load += new System.EventHandler(this.UIDevice_VirtualOSD_Load);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UIDevice_VirtualOSD_FormClosing);
      this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UIDevice_VirtualOSD_KeyPress);
      this.grpCameraHead.ResumeLayout(false);
      this.grpCameraHead.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.trkCamHeadSpeed)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.picViewGraphics)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.trkMainLight)).EndInit();
      this.grpLaser.ResumeLayout(false);
      this.grpCrawler.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.trkCrawlerSpeed)).EndInit();
      this.ResumeLayout(false);

    }
    private System.Windows.Forms.GroupBox grpCameraHead;
    private System.Windows.Forms.Button btnLightMax;
    private UI.TouchButton tbtnTiltDn;
    private System.Windows.Forms.Button btnLightOff;
    private UI.TouchButton tbtnTiltUp;
    private UI.TouchButton tbtnRotateCW;
    private UI.TouchButton tbtnRotateCCW;
    private System.Windows.Forms.PictureBox picViewGraphics;
    private System.Windows.Forms.Button btnHome;
    private System.Windows.Forms.TrackBar trkMainLight;
    private System.Windows.Forms.Label lblMainLight;
    private System.Windows.Forms.Timer tmrUI;
    private UI.TouchButton tbtnPanLeft;
    private UI.TouchButton tbtnPanRight;
    private System.Windows.Forms.Label lblRotation;
    private System.Windows.Forms.Label lblTilt;
    private System.Windows.Forms.Label lblPan;
    private System.Windows.Forms.Label lblPanTiltMode;
    private System.Windows.Forms.GroupBox grpLaser;
    private System.Windows.Forms.Button btnLaserOff;
    private System.Windows.Forms.Button btnLaserOn;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button btnCameraStop;
    private System.Windows.Forms.Button btnRotate360;
    private System.Windows.Forms.TrackBar trkCamHeadSpeed;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.GroupBox grpCrawler;
    private System.Windows.Forms.TrackBar trkCrawlerSpeed;
    private System.Windows.Forms.Label label6;
    private UI.TouchButton tbtnCrawlerBack;
    private System.Windows.Forms.Button tbtnCrawlerStop;
    private UI.TouchButton tbtnCrawlerFwd;
    private System.Windows.Forms.Label lblDistMain;
    private System.Windows.Forms.Button btnStopAll;
    private System.Windows.Forms.Timer tmrJoystick;

    #endregion
  }
}
