namespace TORLATIX.MiraRio.DevUI
{
    partial class UIDevice_Easysight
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
            this.btnAuxLightMax = new System.Windows.Forms.Button();
            this.btnAuxLightOff = new System.Windows.Forms.Button();
            this.trkAuxLight = new System.Windows.Forms.TrackBar();
            this.lblAuxLight = new System.Windows.Forms.Label();
            this.btnLightMax = new System.Windows.Forms.Button();
            this.btnLightRear = new System.Windows.Forms.Button();
            this.btnLightFront = new System.Windows.Forms.Button();
            this.tbtnTiltDn = new TORLATIX.MiraRio.UI.TouchButton();
            this.btnLightOff = new System.Windows.Forms.Button();
            this.tbtnTiltUp = new TORLATIX.MiraRio.UI.TouchButton();
            this.tbtnRotateCW = new TORLATIX.MiraRio.UI.TouchButton();
            this.tbtnRotateCCW = new TORLATIX.MiraRio.UI.TouchButton();
            this.picViewGraphics = new System.Windows.Forms.PictureBox();
            this.btnHome = new System.Windows.Forms.Button();
            this.trkMainLight = new System.Windows.Forms.TrackBar();
            this.lblMainLight = new System.Windows.Forms.Label();
            this.grpElevator = new System.Windows.Forms.GroupBox();
            this.tbtnElevatorUp = new TORLATIX.MiraRio.UI.TouchButton();
            this.tbtnElevatorDn = new TORLATIX.MiraRio.UI.TouchButton();
            this.grpLaser = new System.Windows.Forms.GroupBox();
            this.btnLaserOff = new System.Windows.Forms.Button();
            this.btnLaserOn = new System.Windows.Forms.Button();
            this.grpTest = new System.Windows.Forms.GroupBox();
            this.btnTestOff = new System.Windows.Forms.Button();
            this.btnTestOn = new System.Windows.Forms.Button();
            this.grpPanelData = new System.Windows.Forms.GroupBox();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.lblLight = new System.Windows.Forms.Label();
            this.lblElevator = new System.Windows.Forms.Label();
            this.lblCameraMoving = new System.Windows.Forms.Label();
            this.lblCameraCenter = new System.Windows.Forms.Label();
            this.lblZoomFocus = new System.Windows.Forms.Label();
            this.lblSelectedCamera = new System.Windows.Forms.Label();
            this.lblMotorMove = new System.Windows.Forms.Label();
            this.lblClutch = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabCamControl = new System.Windows.Forms.TabPage();
            this.grpWheelSize = new System.Windows.Forms.GroupBox();
            this.radWheel_10 = new System.Windows.Forms.RadioButton();
            this.radWheel_8 = new System.Windows.Forms.RadioButton();
            this.radWheel_6 = new System.Windows.Forms.RadioButton();
            this.radWheel_4 = new System.Windows.Forms.RadioButton();
            this.radWheel_2_3 = new System.Windows.Forms.RadioButton();
            this.grpFocus = new System.Windows.Forms.GroupBox();
            this.tbtnFocusNear = new TORLATIX.MiraRio.UI.TouchButton();
            this.tbtnFocusFar = new TORLATIX.MiraRio.UI.TouchButton();
            this.grpZoom = new System.Windows.Forms.GroupBox();
            this.tbtnZoomIn = new TORLATIX.MiraRio.UI.TouchButton();
            this.tbtnZoomOut = new TORLATIX.MiraRio.UI.TouchButton();
            this.grpHeater = new System.Windows.Forms.GroupBox();
            this.btnHeaterOff = new System.Windows.Forms.Button();
            this.btnHeaterOn = new System.Windows.Forms.Button();
            this.btnStopAll = new System.Windows.Forms.Button();
            this.grpWiper = new System.Windows.Forms.GroupBox();
            this.btnWiperOff = new System.Windows.Forms.Button();
            this.btnWiperOn = new System.Windows.Forms.Button();
            this.tabUSBPanel = new System.Windows.Forms.TabPage();
            this.tabAdvanced = new System.Windows.Forms.TabPage();
            this.grpCrawler = new System.Windows.Forms.GroupBox();
            this.btnCrawlerClutchOff = new System.Windows.Forms.Button();
            this.btnCrawlerClutchOn = new System.Windows.Forms.Button();
            this.btnCrawlerRight = new System.Windows.Forms.Button();
            this.btnCrawlerLeft = new System.Windows.Forms.Button();
            this.btnCrawlerStop = new System.Windows.Forms.Button();
            this.btnCrawlerBack = new System.Windows.Forms.Button();
            this.btnCrawlerFwd = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.trkCrawlerSpeed = new System.Windows.Forms.TrackBar();
            this.grpCableReel = new System.Windows.Forms.GroupBox();
            this.btnReelBackStop = new System.Windows.Forms.Button();
            this.btnReelFwdStop = new System.Windows.Forms.Button();
            this.btnReelBack = new System.Windows.Forms.Button();
            this.btnReelFwd = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.trkReelSpeed = new System.Windows.Forms.TrackBar();
            this.grpCameraHead.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkAuxLight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picViewGraphics)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkMainLight)).BeginInit();
            this.grpElevator.SuspendLayout();
            this.grpLaser.SuspendLayout();
            this.grpTest.SuspendLayout();
            this.grpPanelData.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabCamControl.SuspendLayout();
            this.grpWheelSize.SuspendLayout();
            this.grpFocus.SuspendLayout();
            this.grpZoom.SuspendLayout();
            this.grpHeater.SuspendLayout();
            this.grpWiper.SuspendLayout();
            this.tabUSBPanel.SuspendLayout();
            this.tabAdvanced.SuspendLayout();
            this.grpCrawler.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkCrawlerSpeed)).BeginInit();
            this.grpCableReel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkReelSpeed)).BeginInit();
            this.SuspendLayout();
            // 
            // grpCameraHead
            // 
            this.grpCameraHead.Controls.Add(this.btnAuxLightMax);
            this.grpCameraHead.Controls.Add(this.btnAuxLightOff);
            this.grpCameraHead.Controls.Add(this.trkAuxLight);
            this.grpCameraHead.Controls.Add(this.lblAuxLight);
            this.grpCameraHead.Controls.Add(this.btnLightMax);
            this.grpCameraHead.Controls.Add(this.btnLightRear);
            this.grpCameraHead.Controls.Add(this.btnLightFront);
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
            this.grpCameraHead.Size = new System.Drawing.Size(248, 320);
            this.grpCameraHead.TabIndex = 118;
            this.grpCameraHead.TabStop = false;
            this.grpCameraHead.Text = "Camera head";
            // 
            // btnAuxLightMax
            // 
            this.btnAuxLightMax.Location = new System.Drawing.Point(104, 248);
            this.btnAuxLightMax.Name = "btnAuxLightMax";
            this.btnAuxLightMax.Size = new System.Drawing.Size(48, 23);
            this.btnAuxLightMax.TabIndex = 130;
            this.btnAuxLightMax.Text = "max";
            this.btnAuxLightMax.UseVisualStyleBackColor = true;
            this.btnAuxLightMax.Click += new System.EventHandler(this.btnAuxLightMax_Click);
            // 
            // btnAuxLightOff
            // 
            this.btnAuxLightOff.Location = new System.Drawing.Point(56, 248);
            this.btnAuxLightOff.Name = "btnAuxLightOff";
            this.btnAuxLightOff.Size = new System.Drawing.Size(48, 23);
            this.btnAuxLightOff.TabIndex = 129;
            this.btnAuxLightOff.Text = "off";
            this.btnAuxLightOff.UseVisualStyleBackColor = true;
            this.btnAuxLightOff.Click += new System.EventHandler(this.btnAuxLightOff_Click);
            // 
            // trkAuxLight
            // 
            this.trkAuxLight.AutoSize = false;
            this.trkAuxLight.Location = new System.Drawing.Point(8, 272);
            this.trkAuxLight.Maximum = 100;
            this.trkAuxLight.Name = "trkAuxLight";
            this.trkAuxLight.Size = new System.Drawing.Size(240, 32);
            this.trkAuxLight.TabIndex = 127;
            this.trkAuxLight.TickFrequency = 10;
            this.trkAuxLight.Scroll += new System.EventHandler(this.trkAuxLight_Scroll);
            // 
            // lblAuxLight
            // 
            this.lblAuxLight.Location = new System.Drawing.Point(0, 256);
            this.lblAuxLight.Name = "lblAuxLight";
            this.lblAuxLight.Size = new System.Drawing.Size(56, 16);
            this.lblAuxLight.TabIndex = 128;
            this.lblAuxLight.Text = "Aux Light";
            // 
            // btnLightMax
            // 
            this.btnLightMax.Location = new System.Drawing.Point(96, 192);
            this.btnLightMax.Name = "btnLightMax";
            this.btnLightMax.Size = new System.Drawing.Size(48, 23);
            this.btnLightMax.TabIndex = 126;
            this.btnLightMax.Text = "max";
            this.btnLightMax.UseVisualStyleBackColor = true;
            this.btnLightMax.Click += new System.EventHandler(this.btnLightMax_Click);
            // 
            // btnLightRear
            // 
            this.btnLightRear.Location = new System.Drawing.Point(192, 192);
            this.btnLightRear.Name = "btnLightRear";
            this.btnLightRear.Size = new System.Drawing.Size(48, 23);
            this.btnLightRear.TabIndex = 125;
            this.btnLightRear.Text = "rear";
            this.btnLightRear.UseVisualStyleBackColor = true;
            this.btnLightRear.Click += new System.EventHandler(this.btnLightRear_Click);
            // 
            // btnLightFront
            // 
            this.btnLightFront.Location = new System.Drawing.Point(144, 192);
            this.btnLightFront.Name = "btnLightFront";
            this.btnLightFront.Size = new System.Drawing.Size(48, 23);
            this.btnLightFront.TabIndex = 124;
            this.btnLightFront.Text = "front";
            this.btnLightFront.UseVisualStyleBackColor = true;
            this.btnLightFront.Click += new System.EventHandler(this.btnLightFront_Click);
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
            this.btnLightOff.Location = new System.Drawing.Point(48, 192);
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
            this.tbtnRotateCW.Size = new System.Drawing.Size(32, 32);
            this.tbtnRotateCW.TabIndex = 121;
            this.tbtnRotateCW.Text = "▶";
            this.tbtnRotateCW.UseVisualStyleBackColor = true;
            this.tbtnRotateCW.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbtnRotateCW_MouseDown);
            this.tbtnRotateCW.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tbtnRotateCW_MouseUp);
            // 
            // tbtnRotateCCW
            // 
            this.tbtnRotateCCW.Location = new System.Drawing.Point(16, 48);
            this.tbtnRotateCCW.Name = "tbtnRotateCCW";
            this.tbtnRotateCCW.Size = new System.Drawing.Size(32, 32);
            this.tbtnRotateCCW.TabIndex = 120;
            this.tbtnRotateCCW.Text = "◀";
            this.tbtnRotateCCW.UseVisualStyleBackColor = true;
            this.tbtnRotateCCW.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbtnRotateCCW_MouseDown);
            this.tbtnRotateCCW.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tbtnRotateCCW_MouseUp);
            // 
            // picViewGraphics
            // 
            this.picViewGraphics.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picViewGraphics.Location = new System.Drawing.Point(128, 8);
            this.picViewGraphics.Name = "picViewGraphics";
            this.picViewGraphics.Size = new System.Drawing.Size(112, 136);
            this.picViewGraphics.TabIndex = 116;
            this.picViewGraphics.TabStop = false;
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
            this.trkMainLight.Location = new System.Drawing.Point(8, 216);
            this.trkMainLight.Maximum = 100;
            this.trkMainLight.Name = "trkMainLight";
            this.trkMainLight.Size = new System.Drawing.Size(240, 32);
            this.trkMainLight.TabIndex = 62;
            this.trkMainLight.TickFrequency = 10;
            this.trkMainLight.Scroll += new System.EventHandler(this.trkMainLight_Scroll);
            // 
            // lblMainLight
            // 
            this.lblMainLight.Location = new System.Drawing.Point(0, 200);
            this.lblMainLight.Name = "lblMainLight";
            this.lblMainLight.Size = new System.Drawing.Size(56, 16);
            this.lblMainLight.TabIndex = 63;
            this.lblMainLight.Text = "Light";
            // 
            // grpElevator
            // 
            this.grpElevator.Controls.Add(this.tbtnElevatorUp);
            this.grpElevator.Controls.Add(this.tbtnElevatorDn);
            this.grpElevator.Location = new System.Drawing.Point(260, 2);
            this.grpElevator.Name = "grpElevator";
            this.grpElevator.Size = new System.Drawing.Size(64, 70);
            this.grpElevator.TabIndex = 125;
            this.grpElevator.TabStop = false;
            this.grpElevator.Text = "Elevator";
            // 
            // tbtnElevatorUp
            // 
            this.tbtnElevatorUp.Location = new System.Drawing.Point(8, 16);
            this.tbtnElevatorUp.Name = "tbtnElevatorUp";
            this.tbtnElevatorUp.Size = new System.Drawing.Size(40, 24);
            this.tbtnElevatorUp.TabIndex = 123;
            this.tbtnElevatorUp.Text = "▲";
            this.tbtnElevatorUp.UseVisualStyleBackColor = true;
            this.tbtnElevatorUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbtnElevatorUp_MouseDown);
            this.tbtnElevatorUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tbtnElevatorUp_MouseUp);
            // 
            // tbtnElevatorDn
            // 
            this.tbtnElevatorDn.Location = new System.Drawing.Point(8, 40);
            this.tbtnElevatorDn.Name = "tbtnElevatorDn";
            this.tbtnElevatorDn.Size = new System.Drawing.Size(40, 24);
            this.tbtnElevatorDn.TabIndex = 124;
            this.tbtnElevatorDn.Text = "▼";
            this.tbtnElevatorDn.UseVisualStyleBackColor = true;
            this.tbtnElevatorDn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbtnElevatorDn_MouseDown);
            this.tbtnElevatorDn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tbtnElevatorDn_MouseUp);
            // 
            // grpLaser
            // 
            this.grpLaser.Controls.Add(this.btnLaserOff);
            this.grpLaser.Controls.Add(this.btnLaserOn);
            this.grpLaser.Location = new System.Drawing.Point(256, 72);
            this.grpLaser.Name = "grpLaser";
            this.grpLaser.Size = new System.Drawing.Size(68, 72);
            this.grpLaser.TabIndex = 126;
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
            // grpTest
            // 
            this.grpTest.Controls.Add(this.btnTestOff);
            this.grpTest.Controls.Add(this.btnTestOn);
            this.grpTest.Location = new System.Drawing.Point(160, 328);
            this.grpTest.Name = "grpTest";
            this.grpTest.Size = new System.Drawing.Size(72, 80);
            this.grpTest.TabIndex = 127;
            this.grpTest.TabStop = false;
            this.grpTest.Text = "Test";
            // 
            // btnTestOff
            // 
            this.btnTestOff.Location = new System.Drawing.Point(8, 40);
            this.btnTestOff.Name = "btnTestOff";
            this.btnTestOff.Size = new System.Drawing.Size(48, 23);
            this.btnTestOff.TabIndex = 127;
            this.btnTestOff.Text = "off";
            this.btnTestOff.UseVisualStyleBackColor = true;
            this.btnTestOff.Click += new System.EventHandler(this.btnTestOff_Click);
            // 
            // btnTestOn
            // 
            this.btnTestOn.Location = new System.Drawing.Point(8, 16);
            this.btnTestOn.Name = "btnTestOn";
            this.btnTestOn.Size = new System.Drawing.Size(48, 23);
            this.btnTestOn.TabIndex = 126;
            this.btnTestOn.Text = "on";
            this.btnTestOn.UseVisualStyleBackColor = true;
            this.btnTestOn.Click += new System.EventHandler(this.btnTestOn_Click);
            // 
            // grpPanelData
            // 
            this.grpPanelData.Controls.Add(this.lblSpeed);
            this.grpPanelData.Controls.Add(this.lblLight);
            this.grpPanelData.Controls.Add(this.lblElevator);
            this.grpPanelData.Controls.Add(this.lblCameraMoving);
            this.grpPanelData.Controls.Add(this.lblCameraCenter);
            this.grpPanelData.Controls.Add(this.lblZoomFocus);
            this.grpPanelData.Controls.Add(this.lblSelectedCamera);
            this.grpPanelData.Controls.Add(this.lblMotorMove);
            this.grpPanelData.Controls.Add(this.lblClutch);
            this.grpPanelData.Controls.Add(this.label9);
            this.grpPanelData.Controls.Add(this.label8);
            this.grpPanelData.Controls.Add(this.label7);
            this.grpPanelData.Controls.Add(this.label6);
            this.grpPanelData.Controls.Add(this.label5);
            this.grpPanelData.Controls.Add(this.label4);
            this.grpPanelData.Controls.Add(this.label3);
            this.grpPanelData.Controls.Add(this.label2);
            this.grpPanelData.Controls.Add(this.label1);
            this.grpPanelData.Location = new System.Drawing.Point(12, 10);
            this.grpPanelData.Name = "grpPanelData";
            this.grpPanelData.Size = new System.Drawing.Size(192, 184);
            this.grpPanelData.TabIndex = 128;
            this.grpPanelData.TabStop = false;
            this.grpPanelData.Text = "Panel data";
            // 
            // lblSpeed
            // 
            this.lblSpeed.Location = new System.Drawing.Point(104, 152);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(80, 16);
            this.lblSpeed.TabIndex = 81;
            this.lblSpeed.Text = "------";
            // 
            // lblLight
            // 
            this.lblLight.Location = new System.Drawing.Point(104, 136);
            this.lblLight.Name = "lblLight";
            this.lblLight.Size = new System.Drawing.Size(80, 16);
            this.lblLight.TabIndex = 80;
            this.lblLight.Text = "------";
            // 
            // lblElevator
            // 
            this.lblElevator.Location = new System.Drawing.Point(104, 120);
            this.lblElevator.Name = "lblElevator";
            this.lblElevator.Size = new System.Drawing.Size(80, 16);
            this.lblElevator.TabIndex = 79;
            this.lblElevator.Text = "------";
            // 
            // lblCameraMoving
            // 
            this.lblCameraMoving.Location = new System.Drawing.Point(104, 104);
            this.lblCameraMoving.Name = "lblCameraMoving";
            this.lblCameraMoving.Size = new System.Drawing.Size(80, 16);
            this.lblCameraMoving.TabIndex = 78;
            this.lblCameraMoving.Text = "------";
            // 
            // lblCameraCenter
            // 
            this.lblCameraCenter.Location = new System.Drawing.Point(104, 88);
            this.lblCameraCenter.Name = "lblCameraCenter";
            this.lblCameraCenter.Size = new System.Drawing.Size(80, 16);
            this.lblCameraCenter.TabIndex = 77;
            this.lblCameraCenter.Text = "------";
            // 
            // lblZoomFocus
            // 
            this.lblZoomFocus.Location = new System.Drawing.Point(104, 72);
            this.lblZoomFocus.Name = "lblZoomFocus";
            this.lblZoomFocus.Size = new System.Drawing.Size(80, 16);
            this.lblZoomFocus.TabIndex = 76;
            this.lblZoomFocus.Text = "------";
            // 
            // lblSelectedCamera
            // 
            this.lblSelectedCamera.Location = new System.Drawing.Point(104, 56);
            this.lblSelectedCamera.Name = "lblSelectedCamera";
            this.lblSelectedCamera.Size = new System.Drawing.Size(80, 16);
            this.lblSelectedCamera.TabIndex = 75;
            this.lblSelectedCamera.Text = "------";
            // 
            // lblMotorMove
            // 
            this.lblMotorMove.Location = new System.Drawing.Point(104, 40);
            this.lblMotorMove.Name = "lblMotorMove";
            this.lblMotorMove.Size = new System.Drawing.Size(80, 16);
            this.lblMotorMove.TabIndex = 74;
            this.lblMotorMove.Text = "------";
            // 
            // lblClutch
            // 
            this.lblClutch.Location = new System.Drawing.Point(104, 24);
            this.lblClutch.Name = "lblClutch";
            this.lblClutch.Size = new System.Drawing.Size(80, 16);
            this.lblClutch.TabIndex = 73;
            this.lblClutch.Text = "------";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(8, 152);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(80, 16);
            this.label9.TabIndex = 72;
            this.label9.Text = "Speed";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(8, 136);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(80, 16);
            this.label8.TabIndex = 71;
            this.label8.Text = "Light";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(8, 120);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(80, 16);
            this.label7.TabIndex = 70;
            this.label7.Text = "Elevator";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 104);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 16);
            this.label6.TabIndex = 69;
            this.label6.Text = "Camera moving";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 88);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 16);
            this.label5.TabIndex = 68;
            this.label5.Text = "Camera center";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 72);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 16);
            this.label4.TabIndex = 67;
            this.label4.Text = "Zoom / Focus";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 56);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 16);
            this.label3.TabIndex = 66;
            this.label3.Text = "Camera";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 16);
            this.label2.TabIndex = 65;
            this.label2.Text = "Motor move";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 16);
            this.label1.TabIndex = 64;
            this.label1.Text = "Clutch";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabCamControl);
            this.tabControl1.Controls.Add(this.tabUSBPanel);
            this.tabControl1.Controls.Add(this.tabAdvanced);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(616, 472);
            this.tabControl1.TabIndex = 129;
            // 
            // tabCamControl
            // 
            this.tabCamControl.BackColor = System.Drawing.SystemColors.Control;
            this.tabCamControl.Controls.Add(this.grpWheelSize);
            this.tabCamControl.Controls.Add(this.grpFocus);
            this.tabCamControl.Controls.Add(this.grpZoom);
            this.tabCamControl.Controls.Add(this.grpHeater);
            this.tabCamControl.Controls.Add(this.btnStopAll);
            this.tabCamControl.Controls.Add(this.grpWiper);
            this.tabCamControl.Controls.Add(this.grpCameraHead);
            this.tabCamControl.Controls.Add(this.grpTest);
            this.tabCamControl.Controls.Add(this.grpElevator);
            this.tabCamControl.Controls.Add(this.grpLaser);
            this.tabCamControl.Location = new System.Drawing.Point(4, 22);
            this.tabCamControl.Name = "tabCamControl";
            this.tabCamControl.Padding = new System.Windows.Forms.Padding(3);
            this.tabCamControl.Size = new System.Drawing.Size(608, 446);
            this.tabCamControl.TabIndex = 0;
            this.tabCamControl.Text = "Cam control";
            // 
            // grpWheelSize
            // 
            this.grpWheelSize.Controls.Add(this.radWheel_10);
            this.grpWheelSize.Controls.Add(this.radWheel_8);
            this.grpWheelSize.Controls.Add(this.radWheel_6);
            this.grpWheelSize.Controls.Add(this.radWheel_4);
            this.grpWheelSize.Controls.Add(this.radWheel_2_3);
            this.grpWheelSize.Location = new System.Drawing.Point(336, 0);
            this.grpWheelSize.Name = "grpWheelSize";
            this.grpWheelSize.Size = new System.Drawing.Size(264, 80);
            this.grpWheelSize.TabIndex = 137;
            this.grpWheelSize.TabStop = false;
            this.grpWheelSize.Text = "Wheel size";
            // 
            // radWheel_10
            // 
            this.radWheel_10.AutoSize = true;
            this.radWheel_10.Location = new System.Drawing.Point(112, 32);
            this.radWheel_10.Name = "radWheel_10";
            this.radWheel_10.Size = new System.Drawing.Size(89, 17);
            this.radWheel_10.TabIndex = 9;
            this.radWheel_10.TabStop = true;
            this.radWheel_10.Text = "10\" XL wheel";
            this.radWheel_10.UseVisualStyleBackColor = true;
            this.radWheel_10.CheckedChanged += new System.EventHandler(this.radWheel_CheckedChanged);
            // 
            // radWheel_8
            // 
            this.radWheel_8.AutoSize = true;
            this.radWheel_8.Location = new System.Drawing.Point(112, 16);
            this.radWheel_8.Name = "radWheel_8";
            this.radWheel_8.Size = new System.Drawing.Size(76, 17);
            this.radWheel_8.TabIndex = 8;
            this.radWheel_8.TabStop = true;
            this.radWheel_8.Text = "8\" L wheel";
            this.radWheel_8.UseVisualStyleBackColor = true;
            this.radWheel_8.CheckedChanged += new System.EventHandler(this.radWheel_CheckedChanged);
            // 
            // radWheel_6
            // 
            this.radWheel_6.AutoSize = true;
            this.radWheel_6.Location = new System.Drawing.Point(8, 48);
            this.radWheel_6.Name = "radWheel_6";
            this.radWheel_6.Size = new System.Drawing.Size(79, 17);
            this.radWheel_6.TabIndex = 7;
            this.radWheel_6.TabStop = true;
            this.radWheel_6.Text = "6\" M wheel";
            this.radWheel_6.UseVisualStyleBackColor = true;
            this.radWheel_6.CheckedChanged += new System.EventHandler(this.radWheel_CheckedChanged);
            // 
            // radWheel_4
            // 
            this.radWheel_4.AutoSize = true;
            this.radWheel_4.Location = new System.Drawing.Point(8, 32);
            this.radWheel_4.Name = "radWheel_4";
            this.radWheel_4.Size = new System.Drawing.Size(77, 17);
            this.radWheel_4.TabIndex = 6;
            this.radWheel_4.TabStop = true;
            this.radWheel_4.Text = "4\" S wheel";
            this.radWheel_4.UseVisualStyleBackColor = true;
            this.radWheel_4.CheckedChanged += new System.EventHandler(this.radWheel_CheckedChanged);
            // 
            // radWheel_2_3
            // 
            this.radWheel_2_3.AutoSize = true;
            this.radWheel_2_3.Location = new System.Drawing.Point(8, 16);
            this.radWheel_2_3.Name = "radWheel_2_3";
            this.radWheel_2_3.Size = new System.Drawing.Size(95, 17);
            this.radWheel_2_3.TabIndex = 5;
            this.radWheel_2_3.TabStop = true;
            this.radWheel_2_3.Text = "3/2\" XS wheel";
            this.radWheel_2_3.UseVisualStyleBackColor = true;
            this.radWheel_2_3.CheckedChanged += new System.EventHandler(this.radWheel_CheckedChanged);
            // 
            // grpFocus
            // 
            this.grpFocus.Controls.Add(this.tbtnFocusNear);
            this.grpFocus.Controls.Add(this.tbtnFocusFar);
            this.grpFocus.Location = new System.Drawing.Point(256, 216);
            this.grpFocus.Name = "grpFocus";
            this.grpFocus.Size = new System.Drawing.Size(64, 70);
            this.grpFocus.TabIndex = 136;
            this.grpFocus.TabStop = false;
            this.grpFocus.Text = "Focus";
            // 
            // tbtnFocusNear
            // 
            this.tbtnFocusNear.Location = new System.Drawing.Point(8, 16);
            this.tbtnFocusNear.Name = "tbtnFocusNear";
            this.tbtnFocusNear.Size = new System.Drawing.Size(40, 24);
            this.tbtnFocusNear.TabIndex = 123;
            this.tbtnFocusNear.Text = "near";
            this.tbtnFocusNear.UseVisualStyleBackColor = true;
            this.tbtnFocusNear.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbtnFocusNear_MouseDown);
            this.tbtnFocusNear.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tbtnFocusNear_MouseUp);
            // 
            // tbtnFocusFar
            // 
            this.tbtnFocusFar.Location = new System.Drawing.Point(8, 40);
            this.tbtnFocusFar.Name = "tbtnFocusFar";
            this.tbtnFocusFar.Size = new System.Drawing.Size(40, 24);
            this.tbtnFocusFar.TabIndex = 124;
            this.tbtnFocusFar.Text = "far";
            this.tbtnFocusFar.UseVisualStyleBackColor = true;
            this.tbtnFocusFar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbtnFocusFar_MouseDown);
            this.tbtnFocusFar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tbtnFocusFar_MouseUp);
            // 
            // grpZoom
            // 
            this.grpZoom.Controls.Add(this.tbtnZoomIn);
            this.grpZoom.Controls.Add(this.tbtnZoomOut);
            this.grpZoom.Location = new System.Drawing.Point(256, 144);
            this.grpZoom.Name = "grpZoom";
            this.grpZoom.Size = new System.Drawing.Size(64, 70);
            this.grpZoom.TabIndex = 135;
            this.grpZoom.TabStop = false;
            this.grpZoom.Text = "Zoom";
            // 
            // tbtnZoomIn
            // 
            this.tbtnZoomIn.Location = new System.Drawing.Point(8, 16);
            this.tbtnZoomIn.Name = "tbtnZoomIn";
            this.tbtnZoomIn.Size = new System.Drawing.Size(40, 24);
            this.tbtnZoomIn.TabIndex = 123;
            this.tbtnZoomIn.Text = "in";
            this.tbtnZoomIn.UseVisualStyleBackColor = true;
            this.tbtnZoomIn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbtnZoomIn_MouseDown);
            this.tbtnZoomIn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tbtnZoomIn_MouseUp);
            // 
            // tbtnZoomOut
            // 
            this.tbtnZoomOut.Location = new System.Drawing.Point(8, 40);
            this.tbtnZoomOut.Name = "tbtnZoomOut";
            this.tbtnZoomOut.Size = new System.Drawing.Size(40, 24);
            this.tbtnZoomOut.TabIndex = 124;
            this.tbtnZoomOut.Text = "out";
            this.tbtnZoomOut.UseVisualStyleBackColor = true;
            this.tbtnZoomOut.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbtnZoomOut_MouseDown);
            this.tbtnZoomOut.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tbtnZoomOut_MouseUp);
            // 
            // grpHeater
            // 
            this.grpHeater.Controls.Add(this.btnHeaterOff);
            this.grpHeater.Controls.Add(this.btnHeaterOn);
            this.grpHeater.Location = new System.Drawing.Point(252, 370);
            this.grpHeater.Name = "grpHeater";
            this.grpHeater.Size = new System.Drawing.Size(68, 72);
            this.grpHeater.TabIndex = 134;
            this.grpHeater.TabStop = false;
            this.grpHeater.Text = "Heater";
            // 
            // btnHeaterOff
            // 
            this.btnHeaterOff.Location = new System.Drawing.Point(8, 40);
            this.btnHeaterOff.Name = "btnHeaterOff";
            this.btnHeaterOff.Size = new System.Drawing.Size(48, 23);
            this.btnHeaterOff.TabIndex = 127;
            this.btnHeaterOff.Text = "off";
            this.btnHeaterOff.UseVisualStyleBackColor = true;
            this.btnHeaterOff.Click += new System.EventHandler(this.btnHeaterOff_Click);
            // 
            // btnHeaterOn
            // 
            this.btnHeaterOn.Location = new System.Drawing.Point(8, 16);
            this.btnHeaterOn.Name = "btnHeaterOn";
            this.btnHeaterOn.Size = new System.Drawing.Size(48, 23);
            this.btnHeaterOn.TabIndex = 126;
            this.btnHeaterOn.Text = "on";
            this.btnHeaterOn.UseVisualStyleBackColor = true;
            this.btnHeaterOn.Click += new System.EventHandler(this.btnHeaterOn_Click);
            // 
            // btnStopAll
            // 
            this.btnStopAll.Location = new System.Drawing.Point(48, 328);
            this.btnStopAll.Name = "btnStopAll";
            this.btnStopAll.Size = new System.Drawing.Size(104, 72);
            this.btnStopAll.TabIndex = 132;
            this.btnStopAll.Text = "&Stop all";
            this.btnStopAll.UseVisualStyleBackColor = true;
            this.btnStopAll.Click += new System.EventHandler(this.btnStopAll_Click);
            // 
            // grpWiper
            // 
            this.grpWiper.Controls.Add(this.btnWiperOff);
            this.grpWiper.Controls.Add(this.btnWiperOn);
            this.grpWiper.Location = new System.Drawing.Point(252, 290);
            this.grpWiper.Name = "grpWiper";
            this.grpWiper.Size = new System.Drawing.Size(68, 72);
            this.grpWiper.TabIndex = 133;
            this.grpWiper.TabStop = false;
            this.grpWiper.Text = "Wiper";
            // 
            // btnWiperOff
            // 
            this.btnWiperOff.Location = new System.Drawing.Point(8, 40);
            this.btnWiperOff.Name = "btnWiperOff";
            this.btnWiperOff.Size = new System.Drawing.Size(48, 23);
            this.btnWiperOff.TabIndex = 127;
            this.btnWiperOff.Text = "off";
            this.btnWiperOff.UseVisualStyleBackColor = true;
            this.btnWiperOff.Click += new System.EventHandler(this.btnWiperOff_Click);
            // 
            // btnWiperOn
            // 
            this.btnWiperOn.Location = new System.Drawing.Point(8, 16);
            this.btnWiperOn.Name = "btnWiperOn";
            this.btnWiperOn.Size = new System.Drawing.Size(48, 23);
            this.btnWiperOn.TabIndex = 126;
            this.btnWiperOn.Text = "on";
            this.btnWiperOn.UseVisualStyleBackColor = true;
            this.btnWiperOn.Click += new System.EventHandler(this.btnWiperOn_Click);
            // 
            // tabUSBPanel
            // 
            this.tabUSBPanel.BackColor = System.Drawing.SystemColors.Control;
            this.tabUSBPanel.Controls.Add(this.grpPanelData);
            this.tabUSBPanel.Location = new System.Drawing.Point(4, 22);
            this.tabUSBPanel.Name = "tabUSBPanel";
            this.tabUSBPanel.Padding = new System.Windows.Forms.Padding(3);
            this.tabUSBPanel.Size = new System.Drawing.Size(608, 446);
            this.tabUSBPanel.TabIndex = 1;
            this.tabUSBPanel.Text = "USB panel";
            // 
            // tabAdvanced
            // 
            this.tabAdvanced.Controls.Add(this.grpCrawler);
            this.tabAdvanced.Controls.Add(this.grpCableReel);
            this.tabAdvanced.Location = new System.Drawing.Point(4, 22);
            this.tabAdvanced.Name = "tabAdvanced";
            this.tabAdvanced.Size = new System.Drawing.Size(608, 446);
            this.tabAdvanced.TabIndex = 2;
            this.tabAdvanced.Text = "Advanced";
            this.tabAdvanced.UseVisualStyleBackColor = true;
            // 
            // grpCrawler
            // 
            this.grpCrawler.Controls.Add(this.btnCrawlerClutchOff);
            this.grpCrawler.Controls.Add(this.btnCrawlerClutchOn);
            this.grpCrawler.Controls.Add(this.btnCrawlerRight);
            this.grpCrawler.Controls.Add(this.btnCrawlerLeft);
            this.grpCrawler.Controls.Add(this.btnCrawlerStop);
            this.grpCrawler.Controls.Add(this.btnCrawlerBack);
            this.grpCrawler.Controls.Add(this.btnCrawlerFwd);
            this.grpCrawler.Controls.Add(this.label11);
            this.grpCrawler.Controls.Add(this.trkCrawlerSpeed);
            this.grpCrawler.Location = new System.Drawing.Point(264, 0);
            this.grpCrawler.Name = "grpCrawler";
            this.grpCrawler.Size = new System.Drawing.Size(256, 184);
            this.grpCrawler.TabIndex = 130;
            this.grpCrawler.TabStop = false;
            this.grpCrawler.Text = "Crawler";
            // 
            // btnCrawlerClutchOff
            // 
            this.btnCrawlerClutchOff.Location = new System.Drawing.Point(80, 128);
            this.btnCrawlerClutchOff.Name = "btnCrawlerClutchOff";
            this.btnCrawlerClutchOff.Size = new System.Drawing.Size(72, 23);
            this.btnCrawlerClutchOff.TabIndex = 140;
            this.btnCrawlerClutchOff.Text = "Clutch off";
            this.btnCrawlerClutchOff.UseVisualStyleBackColor = true;
            this.btnCrawlerClutchOff.Click += new System.EventHandler(this.btnCrawlerClutchOff_Click);
            // 
            // btnCrawlerClutchOn
            // 
            this.btnCrawlerClutchOn.Location = new System.Drawing.Point(8, 128);
            this.btnCrawlerClutchOn.Name = "btnCrawlerClutchOn";
            this.btnCrawlerClutchOn.Size = new System.Drawing.Size(72, 23);
            this.btnCrawlerClutchOn.TabIndex = 139;
            this.btnCrawlerClutchOn.Text = "Clutch on";
            this.btnCrawlerClutchOn.UseVisualStyleBackColor = true;
            this.btnCrawlerClutchOn.Click += new System.EventHandler(this.btnCrawlerClutchOn_Click);
            // 
            // btnCrawlerRight
            // 
            this.btnCrawlerRight.Location = new System.Drawing.Point(120, 24);
            this.btnCrawlerRight.Name = "btnCrawlerRight";
            this.btnCrawlerRight.Size = new System.Drawing.Size(48, 23);
            this.btnCrawlerRight.TabIndex = 138;
            this.btnCrawlerRight.Text = "right";
            this.btnCrawlerRight.UseVisualStyleBackColor = true;
            this.btnCrawlerRight.Click += new System.EventHandler(this.btnCrawlerRight_Click);
            // 
            // btnCrawlerLeft
            // 
            this.btnCrawlerLeft.Location = new System.Drawing.Point(24, 24);
            this.btnCrawlerLeft.Name = "btnCrawlerLeft";
            this.btnCrawlerLeft.Size = new System.Drawing.Size(48, 23);
            this.btnCrawlerLeft.TabIndex = 137;
            this.btnCrawlerLeft.Text = "left";
            this.btnCrawlerLeft.UseVisualStyleBackColor = true;
            this.btnCrawlerLeft.Click += new System.EventHandler(this.btnCrawlerLeft_Click);
            // 
            // btnCrawlerStop
            // 
            this.btnCrawlerStop.Location = new System.Drawing.Point(184, 24);
            this.btnCrawlerStop.Name = "btnCrawlerStop";
            this.btnCrawlerStop.Size = new System.Drawing.Size(48, 23);
            this.btnCrawlerStop.TabIndex = 136;
            this.btnCrawlerStop.Text = "stop";
            this.btnCrawlerStop.UseVisualStyleBackColor = true;
            this.btnCrawlerStop.Click += new System.EventHandler(this.btnCrawlerStop_Click);
            // 
            // btnCrawlerBack
            // 
            this.btnCrawlerBack.Location = new System.Drawing.Point(72, 40);
            this.btnCrawlerBack.Name = "btnCrawlerBack";
            this.btnCrawlerBack.Size = new System.Drawing.Size(48, 23);
            this.btnCrawlerBack.TabIndex = 135;
            this.btnCrawlerBack.Text = "back";
            this.btnCrawlerBack.UseVisualStyleBackColor = true;
            this.btnCrawlerBack.Click += new System.EventHandler(this.btnCrawlerBack_Click);
            // 
            // btnCrawlerFwd
            // 
            this.btnCrawlerFwd.Location = new System.Drawing.Point(72, 16);
            this.btnCrawlerFwd.Name = "btnCrawlerFwd";
            this.btnCrawlerFwd.Size = new System.Drawing.Size(48, 23);
            this.btnCrawlerFwd.TabIndex = 134;
            this.btnCrawlerFwd.Text = "fwd";
            this.btnCrawlerFwd.UseVisualStyleBackColor = true;
            this.btnCrawlerFwd.Click += new System.EventHandler(this.btnCrawlerFwd_Click);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(8, 68);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(56, 16);
            this.label11.TabIndex = 131;
            this.label11.Text = "Speed";
            // 
            // trkCrawlerSpeed
            // 
            this.trkCrawlerSpeed.AutoSize = false;
            this.trkCrawlerSpeed.Location = new System.Drawing.Point(8, 84);
            this.trkCrawlerSpeed.Maximum = 100;
            this.trkCrawlerSpeed.Name = "trkCrawlerSpeed";
            this.trkCrawlerSpeed.Size = new System.Drawing.Size(240, 32);
            this.trkCrawlerSpeed.TabIndex = 130;
            this.trkCrawlerSpeed.TickFrequency = 10;
            this.trkCrawlerSpeed.Scroll += new System.EventHandler(this.trkCrawlerSpeed_Scroll);
            // 
            // grpCableReel
            // 
            this.grpCableReel.Controls.Add(this.btnReelBackStop);
            this.grpCableReel.Controls.Add(this.btnReelFwdStop);
            this.grpCableReel.Controls.Add(this.btnReelBack);
            this.grpCableReel.Controls.Add(this.btnReelFwd);
            this.grpCableReel.Controls.Add(this.label10);
            this.grpCableReel.Controls.Add(this.trkReelSpeed);
            this.grpCableReel.Location = new System.Drawing.Point(0, 0);
            this.grpCableReel.Name = "grpCableReel";
            this.grpCableReel.Size = new System.Drawing.Size(256, 182);
            this.grpCableReel.TabIndex = 129;
            this.grpCableReel.TabStop = false;
            this.grpCableReel.Text = "Cable reel";
            // 
            // btnReelBackStop
            // 
            this.btnReelBackStop.Location = new System.Drawing.Point(56, 40);
            this.btnReelBackStop.Name = "btnReelBackStop";
            this.btnReelBackStop.Size = new System.Drawing.Size(48, 23);
            this.btnReelBackStop.TabIndex = 133;
            this.btnReelBackStop.Text = "stop";
            this.btnReelBackStop.UseVisualStyleBackColor = true;
            this.btnReelBackStop.Click += new System.EventHandler(this.btnReelBackStop_Click);
            // 
            // btnReelFwdStop
            // 
            this.btnReelFwdStop.Location = new System.Drawing.Point(56, 16);
            this.btnReelFwdStop.Name = "btnReelFwdStop";
            this.btnReelFwdStop.Size = new System.Drawing.Size(48, 23);
            this.btnReelFwdStop.TabIndex = 132;
            this.btnReelFwdStop.Text = "stop";
            this.btnReelFwdStop.UseVisualStyleBackColor = true;
            this.btnReelFwdStop.Click += new System.EventHandler(this.btnReelFwdStop_Click);
            // 
            // btnReelBack
            // 
            this.btnReelBack.Location = new System.Drawing.Point(8, 40);
            this.btnReelBack.Name = "btnReelBack";
            this.btnReelBack.Size = new System.Drawing.Size(48, 23);
            this.btnReelBack.TabIndex = 131;
            this.btnReelBack.Text = "back";
            this.btnReelBack.UseVisualStyleBackColor = true;
            this.btnReelBack.Click += new System.EventHandler(this.btnReelBack_Click);
            // 
            // btnReelFwd
            // 
            this.btnReelFwd.Location = new System.Drawing.Point(8, 16);
            this.btnReelFwd.Name = "btnReelFwd";
            this.btnReelFwd.Size = new System.Drawing.Size(48, 23);
            this.btnReelFwd.TabIndex = 130;
            this.btnReelFwd.Text = "fwd";
            this.btnReelFwd.UseVisualStyleBackColor = true;
            this.btnReelFwd.Click += new System.EventHandler(this.btnReelFwd_Click);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(8, 72);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(56, 16);
            this.label10.TabIndex = 129;
            this.label10.Text = "Speed";
            // 
            // trkReelSpeed
            // 
            this.trkReelSpeed.AutoSize = false;
            this.trkReelSpeed.Location = new System.Drawing.Point(8, 88);
            this.trkReelSpeed.Maximum = 100;
            this.trkReelSpeed.Name = "trkReelSpeed";
            this.trkReelSpeed.Size = new System.Drawing.Size(240, 32);
            this.trkReelSpeed.TabIndex = 128;
            this.trkReelSpeed.TickFrequency = 10;
            this.trkReelSpeed.Scroll += new System.EventHandler(this.trkReelSpeed_Scroll);
            // 
            // UIDevice_Easysight
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(618, 474);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UIDevice_Easysight";
            this.ShowInTaskbar = false;
            this.Text = "Easysight";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UIDevice_Easysight_FormClosing);
            this.Load += new System.EventHandler(this.UIDevice_Easysight_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UIDevice_Easysight_KeyPress);
            this.grpCameraHead.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trkAuxLight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picViewGraphics)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkMainLight)).EndInit();
            this.grpElevator.ResumeLayout(false);
            this.grpLaser.ResumeLayout(false);
            this.grpTest.ResumeLayout(false);
            this.grpPanelData.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabCamControl.ResumeLayout(false);
            this.grpWheelSize.ResumeLayout(false);
            this.grpWheelSize.PerformLayout();
            this.grpFocus.ResumeLayout(false);
            this.grpZoom.ResumeLayout(false);
            this.grpHeater.ResumeLayout(false);
            this.grpWiper.ResumeLayout(false);
            this.tabUSBPanel.ResumeLayout(false);
            this.tabAdvanced.ResumeLayout(false);
            this.grpCrawler.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trkCrawlerSpeed)).EndInit();
            this.grpCableReel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trkReelSpeed)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpCameraHead;
        private TORLATIX.MiraRio.UI.TouchButton tbtnTiltDn;
        private System.Windows.Forms.Button btnLightOff;
        private TORLATIX.MiraRio.UI.TouchButton tbtnTiltUp;
        private TORLATIX.MiraRio.UI.TouchButton tbtnRotateCW;
        private TORLATIX.MiraRio.UI.TouchButton tbtnRotateCCW;
        private System.Windows.Forms.PictureBox picViewGraphics;
        private System.Windows.Forms.Button btnHome;
        private System.Windows.Forms.TrackBar trkMainLight;
        private System.Windows.Forms.Label lblMainLight;
        private System.Windows.Forms.Button btnLightRear;
        private System.Windows.Forms.Button btnLightFront;
        private System.Windows.Forms.Button btnLightMax;
        private System.Windows.Forms.TrackBar trkAuxLight;
        private System.Windows.Forms.Label lblAuxLight;
        private System.Windows.Forms.Button btnAuxLightMax;
        private System.Windows.Forms.Button btnAuxLightOff;
        private TORLATIX.MiraRio.UI.TouchButton tbtnElevatorUp;
        private TORLATIX.MiraRio.UI.TouchButton tbtnElevatorDn;
        private System.Windows.Forms.GroupBox grpElevator;
        private System.Windows.Forms.GroupBox grpLaser;
        private System.Windows.Forms.Button btnLaserOff;
        private System.Windows.Forms.Button btnLaserOn;
        private System.Windows.Forms.GroupBox grpTest;
        private System.Windows.Forms.Button btnTestOff;
        private System.Windows.Forms.Button btnTestOn;
        private System.Windows.Forms.GroupBox grpPanelData;
        private System.Windows.Forms.Label lblSpeed;
        private System.Windows.Forms.Label lblLight;
        private System.Windows.Forms.Label lblElevator;
        private System.Windows.Forms.Label lblCameraMoving;
        private System.Windows.Forms.Label lblCameraCenter;
        private System.Windows.Forms.Label lblZoomFocus;
        private System.Windows.Forms.Label lblSelectedCamera;
        private System.Windows.Forms.Label lblMotorMove;
        private System.Windows.Forms.Label lblClutch;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabCamControl;
        private System.Windows.Forms.TabPage tabUSBPanel;
        private System.Windows.Forms.Button btnStopAll;
        private System.Windows.Forms.GroupBox grpWiper;
        private System.Windows.Forms.Button btnWiperOff;
        private System.Windows.Forms.Button btnWiperOn;
        private System.Windows.Forms.GroupBox grpHeater;
        private System.Windows.Forms.Button btnHeaterOff;
        private System.Windows.Forms.Button btnHeaterOn;
        private System.Windows.Forms.GroupBox grpFocus;
        private TORLATIX.MiraRio.UI.TouchButton tbtnFocusNear;
        private TORLATIX.MiraRio.UI.TouchButton tbtnFocusFar;
        private System.Windows.Forms.GroupBox grpZoom;
        private TORLATIX.MiraRio.UI.TouchButton tbtnZoomIn;
        private TORLATIX.MiraRio.UI.TouchButton tbtnZoomOut;
        private System.Windows.Forms.GroupBox grpWheelSize;
        private System.Windows.Forms.RadioButton radWheel_10;
        private System.Windows.Forms.RadioButton radWheel_8;
        private System.Windows.Forms.RadioButton radWheel_6;
        private System.Windows.Forms.RadioButton radWheel_4;
        private System.Windows.Forms.RadioButton radWheel_2_3;
        private System.Windows.Forms.TabPage tabAdvanced;
        private System.Windows.Forms.GroupBox grpCrawler;
        private System.Windows.Forms.Button btnCrawlerClutchOff;
        private System.Windows.Forms.Button btnCrawlerClutchOn;
        private System.Windows.Forms.Button btnCrawlerRight;
        private System.Windows.Forms.Button btnCrawlerLeft;
        private System.Windows.Forms.Button btnCrawlerStop;
        private System.Windows.Forms.Button btnCrawlerBack;
        private System.Windows.Forms.Button btnCrawlerFwd;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TrackBar trkCrawlerSpeed;
        private System.Windows.Forms.GroupBox grpCableReel;
        private System.Windows.Forms.Button btnReelBackStop;
        private System.Windows.Forms.Button btnReelFwdStop;
        private System.Windows.Forms.Button btnReelBack;
        private System.Windows.Forms.Button btnReelFwd;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TrackBar trkReelSpeed;
    }
}
