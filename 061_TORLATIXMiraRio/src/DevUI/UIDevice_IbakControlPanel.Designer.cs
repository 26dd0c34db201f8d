namespace TORLATIX.MiraRio.DevUI
{
    partial class UIDevice_IbakControlPanel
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.trkCamHeadSpeed = new System.Windows.Forms.TrackBar();
            this.lblCameraHeadSpeed = new System.Windows.Forms.Label();
            this.trkMainLight = new System.Windows.Forms.TrackBar();
            this.lblMainLight = new System.Windows.Forms.Label();
            this.btnRorateCW = new System.Windows.Forms.Button();
            this.btnRorateCCW = new System.Windows.Forms.Button();
            this.btnPanTiltPlus = new System.Windows.Forms.Button();
            this.btnPanTiltMinus = new System.Windows.Forms.Button();
            this.btnHome = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lblPanTiltMode = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblUPCMode = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblLaserOnOff = new System.Windows.Forms.Label();
            this.btnRotate360 = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.lblTrackingOnOff = new System.Windows.Forms.Label();
            this.btnZoomPlus = new System.Windows.Forms.Button();
            this.btnZoomMinus = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.lblBatteryState = new System.Windows.Forms.Label();
            this.lblTxtDistance = new System.Windows.Forms.Label();
            this.lblDistance = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblPan = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblRotation = new System.Windows.Forms.Label();
            this.lblTxtPressure = new System.Windows.Forms.Label();
            this.lblPressure = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lblVoltage1 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lblVoltage2 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lblLight = new System.Windows.Forms.Label();
            this.btnFocusPlus = new System.Windows.Forms.Button();
            this.btnFocusMinus = new System.Windows.Forms.Button();
            this.btnAutoFocus = new System.Windows.Forms.Button();
            this.btnShutterPlus = new System.Windows.Forms.Button();
            this.btnShutterMinus = new System.Windows.Forms.Button();
            this.btnShutterDefault = new System.Windows.Forms.Button();
            this.grpValues_Service = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.lblJoyZ = new System.Windows.Forms.Label();
            this.lblStAutoFocus = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.lblJoyY = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.lblJoyX = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.lblJoyV = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.lblJoyU = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.lblJoyR = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.lblRotateSpeed = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.lblPanSpeed = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.picViewGraphics = new System.Windows.Forms.PictureBox();
            this.grpCameraHead = new System.Windows.Forms.GroupBox();
            this.btnLightOff = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnCamMoveSE = new System.Windows.Forms.Button();
            this.btnCamMoveNE = new System.Windows.Forms.Button();
            this.btnCamMoveSW = new System.Windows.Forms.Button();
            this.btnCamMoveNW = new System.Windows.Forms.Button();
            this.grpCamera = new System.Windows.Forms.GroupBox();
            this.tbtnRorateCCW = new TORLATIX.MiraRio.UI.TouchButton();
            this.tbtnRorateCW = new TORLATIX.MiraRio.UI.TouchButton();
            this.tbtnPanTiltPlus = new TORLATIX.MiraRio.UI.TouchButton();
            this.tbtnPanTiltMinus = new TORLATIX.MiraRio.UI.TouchButton();
            this.btnSaveFocus = new System.Windows.Forms.Button();
            this.btnAutomaticAutoFocus = new System.Windows.Forms.Button();
            this.grpOtherFunctions = new System.Windows.Forms.GroupBox();
            this.btnUpDnMode = new TORLATIX.MiraRio.UI.ctlPanelButton();
            this.btnTracking = new TORLATIX.MiraRio.UI.ctlPanelButton();
            this.btnUPC = new TORLATIX.MiraRio.UI.ctlPanelButton();
            this.btnLaser = new TORLATIX.MiraRio.UI.ctlPanelButton();
            this.lblLowBattery = new System.Windows.Forms.Label();
            this.grpValues = new System.Windows.Forms.GroupBox();
            this.lblPowerSupply = new System.Windows.Forms.Label();
            this.lblTxtPowerSupply = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.trkCamHeadSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkMainLight)).BeginInit();
            this.grpValues_Service.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picViewGraphics)).BeginInit();
            this.grpCameraHead.SuspendLayout();
            this.grpCamera.SuspendLayout();
            this.grpOtherFunctions.SuspendLayout();
            this.grpValues.SuspendLayout();
            this.SuspendLayout();

            this.trkCamHeadSpeed.AutoSize = false;
            this.trkCamHeadSpeed.Location = new System.Drawing.Point(8, 168);
            this.trkCamHeadSpeed.Maximum = 100;
            this.trkCamHeadSpeed.Name = "trkCamHeadSpeed";
            this.trkCamHeadSpeed.Size = new System.Drawing.Size(240, 32);
            this.trkCamHeadSpeed.TabIndex = 60;
            this.trkCamHeadSpeed.TickFrequency = 10;
            this.trkCamHeadSpeed.Value = 50;

            this.lblCameraHeadSpeed.Location = new System.Drawing.Point(16, 152);
            this.lblCameraHeadSpeed.Name = "lblCameraHeadSpeed";
            this.lblCameraHeadSpeed.Size = new System.Drawing.Size(96, 16);
            this.lblCameraHeadSpeed.TabIndex = 61;
            this.lblCameraHeadSpeed.Text = "Speed";

            this.trkMainLight.AutoSize = false;
            this.trkMainLight.Location = new System.Drawing.Point(8, 216);
            this.trkMainLight.Maximum = 100;
            this.trkMainLight.Name = "trkMainLight";
            this.trkMainLight.Size = new System.Drawing.Size(240, 32);
            this.trkMainLight.TabIndex = 62;
            this.trkMainLight.TickFrequency = 10;
            this.trkMainLight.Scroll += new System.EventHandler(this.trkMainLight_Scroll);

            this.lblMainLight.Location = new System.Drawing.Point(16, 200);
            this.lblMainLight.Name = "lblMainLight";
            this.lblMainLight.Size = new System.Drawing.Size(56, 16);
            this.lblMainLight.TabIndex = 63;
            this.lblMainLight.Text = "Light";

            this.btnRorateCW.Font = new System.Drawing.Font("Wingdings", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnRorateCW.Location = new System.Drawing.Point(640, 280);
            this.btnRorateCW.Name = "btnRorateCW";
            this.btnRorateCW.Size = new System.Drawing.Size(40, 32);
            this.btnRorateCW.TabIndex = 64;
            this.btnRorateCW.Text = "ÜÜ";
            this.btnRorateCW.UseVisualStyleBackColor = true;
            this.btnRorateCW.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnRorateCW_MouseDown);
            this.btnRorateCW.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnRorateCW_MouseUp);

            this.btnRorateCCW.Font = new System.Drawing.Font("Wingdings", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnRorateCCW.Location = new System.Drawing.Point(640, 312);
            this.btnRorateCCW.Name = "btnRorateCCW";
            this.btnRorateCCW.Size = new System.Drawing.Size(40, 32);
            this.btnRorateCCW.TabIndex = 65;
            this.btnRorateCCW.Text = "ÛÛ";
            this.btnRorateCCW.UseVisualStyleBackColor = true;
            this.btnRorateCCW.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnRorateCCW_MouseDown);
            this.btnRorateCCW.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnRorateCCW_MouseUp);

            this.btnPanTiltPlus.Font = new System.Drawing.Font("Wingdings", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnPanTiltPlus.Location = new System.Drawing.Point(680, 296);
            this.btnPanTiltPlus.Name = "btnPanTiltPlus";
            this.btnPanTiltPlus.Size = new System.Drawing.Size(32, 32);
            this.btnPanTiltPlus.TabIndex = 66;
            this.btnPanTiltPlus.Text = "Ø";
            this.btnPanTiltPlus.UseVisualStyleBackColor = true;
            this.btnPanTiltPlus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnPanTiltPlus_MouseDown);
            this.btnPanTiltPlus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPanTiltPlus_MouseUp);

            this.btnPanTiltMinus.Font = new System.Drawing.Font("Wingdings", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnPanTiltMinus.Location = new System.Drawing.Point(608, 296);
            this.btnPanTiltMinus.Name = "btnPanTiltMinus";
            this.btnPanTiltMinus.Size = new System.Drawing.Size(32, 32);
            this.btnPanTiltMinus.TabIndex = 67;
            this.btnPanTiltMinus.Text = "×";
            this.btnPanTiltMinus.UseVisualStyleBackColor = true;
            this.btnPanTiltMinus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnPanTiltMinus_MouseDown);
            this.btnPanTiltMinus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPanTiltMinus_MouseUp);

            this.btnHome.Location = new System.Drawing.Point(48, 48);
            this.btnHome.Name = "btnHome";
            this.btnHome.Size = new System.Drawing.Size(40, 32);
            this.btnHome.TabIndex = 69;
            this.btnHome.Text = "o";
            this.btnHome.UseVisualStyleBackColor = true;
            this.btnHome.Click += new System.EventHandler(this.btnHome_Click);

            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);

            this.lblPanTiltMode.Location = new System.Drawing.Point(72, 32);
            this.lblPanTiltMode.Name = "lblPanTiltMode";
            this.lblPanTiltMode.Size = new System.Drawing.Size(50, 16);
            this.lblPanTiltMode.TabIndex = 74;
            this.lblPanTiltMode.Text = "----";

            this.label2.Location = new System.Drawing.Point(8, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 16);
            this.label2.TabIndex = 75;
            this.label2.Text = "Pan mode:";

            this.label1.Location = new System.Drawing.Point(8, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 16);
            this.label1.TabIndex = 77;
            this.label1.Text = "UPC:";

            this.lblUPCMode.Location = new System.Drawing.Point(72, 48);
            this.lblUPCMode.Name = "lblUPCMode";
            this.lblUPCMode.Size = new System.Drawing.Size(50, 16);
            this.lblUPCMode.TabIndex = 76;
            this.lblUPCMode.Text = "----";

            this.label3.Location = new System.Drawing.Point(8, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 16);
            this.label3.TabIndex = 81;
            this.label3.Text = "Laser:";

            this.lblLaserOnOff.Location = new System.Drawing.Point(72, 64);
            this.lblLaserOnOff.Name = "lblLaserOnOff";
            this.lblLaserOnOff.Size = new System.Drawing.Size(50, 16);
            this.lblLaserOnOff.TabIndex = 80;
            this.lblLaserOnOff.Text = "----";

            this.btnRotate360.Location = new System.Drawing.Point(16, 88);
            this.btnRotate360.Name = "btnRotate360";
            this.btnRotate360.Size = new System.Drawing.Size(32, 31);
            this.btnRotate360.TabIndex = 82;
            this.btnRotate360.Text = "360°";
            this.btnRotate360.UseVisualStyleBackColor = true;
            this.btnRotate360.Click += new System.EventHandler(this.btnRotate360_Click);

            this.label4.Location = new System.Drawing.Point(8, 80);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 16);
            this.label4.TabIndex = 84;
            this.label4.Text = "Tracking:";

            this.lblTrackingOnOff.Location = new System.Drawing.Point(72, 80);
            this.lblTrackingOnOff.Name = "lblTrackingOnOff";
            this.lblTrackingOnOff.Size = new System.Drawing.Size(50, 16);
            this.lblTrackingOnOff.TabIndex = 83;
            this.lblTrackingOnOff.Text = "----";

            this.btnZoomPlus.Location = new System.Drawing.Point(8, 16);
            this.btnZoomPlus.Name = "btnZoomPlus";
            this.btnZoomPlus.Size = new System.Drawing.Size(72, 23);
            this.btnZoomPlus.TabIndex = 87;
            this.btnZoomPlus.Text = "Zoom +";
            this.btnZoomPlus.UseVisualStyleBackColor = true;
            this.btnZoomPlus.Click += new System.EventHandler(this.btnZoomPlus_Click);

            this.btnZoomMinus.Location = new System.Drawing.Point(8, 40);
            this.btnZoomMinus.Name = "btnZoomMinus";
            this.btnZoomMinus.Size = new System.Drawing.Size(72, 23);
            this.btnZoomMinus.TabIndex = 88;
            this.btnZoomMinus.Text = "Zoom -";
            this.btnZoomMinus.UseVisualStyleBackColor = true;
            this.btnZoomMinus.Click += new System.EventHandler(this.btnZoomMinus_Click);

            this.label5.Location = new System.Drawing.Point(8, 96);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 16);
            this.label5.TabIndex = 90;
            this.label5.Text = "Battery:";

            this.lblBatteryState.Location = new System.Drawing.Point(72, 96);
            this.lblBatteryState.Name = "lblBatteryState";
            this.lblBatteryState.Size = new System.Drawing.Size(50, 16);
            this.lblBatteryState.TabIndex = 89;
            this.lblBatteryState.Text = "----";

            this.lblTxtDistance.Location = new System.Drawing.Point(8, 24);
            this.lblTxtDistance.Name = "lblTxtDistance";
            this.lblTxtDistance.Size = new System.Drawing.Size(112, 16);
            this.lblTxtDistance.TabIndex = 92;
            this.lblTxtDistance.Text = "Distance:";

            this.lblDistance.Location = new System.Drawing.Point(120, 24);
            this.lblDistance.Name = "lblDistance";
            this.lblDistance.Size = new System.Drawing.Size(64, 16);
            this.lblDistance.TabIndex = 91;
            this.lblDistance.Text = "----";

            this.label7.Location = new System.Drawing.Point(128, 48);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(58, 16);
            this.label7.TabIndex = 94;
            this.label7.Text = "Pan:";

            this.lblPan.Location = new System.Drawing.Point(192, 48);
            this.lblPan.Name = "lblPan";
            this.lblPan.Size = new System.Drawing.Size(50, 16);
            this.lblPan.TabIndex = 93;
            this.lblPan.Text = "----";

            this.label9.Location = new System.Drawing.Point(128, 64);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(58, 16);
            this.label9.TabIndex = 98;
            this.label9.Text = "Rotation:";

            this.lblRotation.Location = new System.Drawing.Point(192, 64);
            this.lblRotation.Name = "lblRotation";
            this.lblRotation.Size = new System.Drawing.Size(50, 16);
            this.lblRotation.TabIndex = 97;
            this.lblRotation.Text = "----";

            this.lblTxtPressure.Location = new System.Drawing.Point(8, 40);
            this.lblTxtPressure.Name = "lblTxtPressure";
            this.lblTxtPressure.Size = new System.Drawing.Size(112, 16);
            this.lblTxtPressure.TabIndex = 100;
            this.lblTxtPressure.Text = "Pressure:";

            this.lblPressure.Location = new System.Drawing.Point(120, 40);
            this.lblPressure.Name = "lblPressure";
            this.lblPressure.Size = new System.Drawing.Size(64, 16);
            this.lblPressure.TabIndex = 99;
            this.lblPressure.Text = "----";

            this.label11.Location = new System.Drawing.Point(128, 96);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(58, 16);
            this.label11.TabIndex = 102;
            this.label11.Text = "Voltage1:";

            this.lblVoltage1.Location = new System.Drawing.Point(192, 96);
            this.lblVoltage1.Name = "lblVoltage1";
            this.lblVoltage1.Size = new System.Drawing.Size(50, 16);
            this.lblVoltage1.TabIndex = 101;
            this.lblVoltage1.Text = "----";

            this.label12.Location = new System.Drawing.Point(128, 112);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(58, 16);
            this.label12.TabIndex = 104;
            this.label12.Text = "Voltage2:";

            this.lblVoltage2.Location = new System.Drawing.Point(192, 112);
            this.lblVoltage2.Name = "lblVoltage2";
            this.lblVoltage2.Size = new System.Drawing.Size(50, 16);
            this.lblVoltage2.TabIndex = 103;
            this.lblVoltage2.Text = "----";

            this.label13.Location = new System.Drawing.Point(128, 128);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(58, 16);
            this.label13.TabIndex = 106;
            this.label13.Text = "Light:";

            this.lblLight.Location = new System.Drawing.Point(192, 128);
            this.lblLight.Name = "lblLight";
            this.lblLight.Size = new System.Drawing.Size(50, 16);
            this.lblLight.TabIndex = 105;
            this.lblLight.Text = "----";

            this.btnFocusPlus.Location = new System.Drawing.Point(88, 16);
            this.btnFocusPlus.Name = "btnFocusPlus";
            this.btnFocusPlus.Size = new System.Drawing.Size(72, 23);
            this.btnFocusPlus.TabIndex = 109;
            this.btnFocusPlus.Text = "Focus +";
            this.btnFocusPlus.UseVisualStyleBackColor = true;
            this.btnFocusPlus.Click += new System.EventHandler(this.btnFocusPlus_Click);

            this.btnFocusMinus.Location = new System.Drawing.Point(88, 40);
            this.btnFocusMinus.Name = "btnFocusMinus";
            this.btnFocusMinus.Size = new System.Drawing.Size(72, 23);
            this.btnFocusMinus.TabIndex = 110;
            this.btnFocusMinus.Text = "Focus -";
            this.btnFocusMinus.UseVisualStyleBackColor = true;
            this.btnFocusMinus.Click += new System.EventHandler(this.btnFocusMinus_Click);

            this.btnAutoFocus.Location = new System.Drawing.Point(160, 64);
            this.btnAutoFocus.Name = "btnAutoFocus";
            this.btnAutoFocus.Size = new System.Drawing.Size(80, 24);
            this.btnAutoFocus.TabIndex = 111;
            this.btnAutoFocus.Text = "Auto Focus";
            this.btnAutoFocus.UseVisualStyleBackColor = true;
            this.btnAutoFocus.Click += new System.EventHandler(this.btnAutoFocus_Click);

            this.btnShutterPlus.Location = new System.Drawing.Point(88, 120);
            this.btnShutterPlus.Name = "btnShutterPlus";
            this.btnShutterPlus.Size = new System.Drawing.Size(72, 23);
            this.btnShutterPlus.TabIndex = 112;
            this.btnShutterPlus.Text = "Shutter +";
            this.btnShutterPlus.UseVisualStyleBackColor = true;
            this.btnShutterPlus.Click += new System.EventHandler(this.btnShutterPlus_Click);

            this.btnShutterMinus.Location = new System.Drawing.Point(88, 144);
            this.btnShutterMinus.Name = "btnShutterMinus";
            this.btnShutterMinus.Size = new System.Drawing.Size(72, 23);
            this.btnShutterMinus.TabIndex = 113;
            this.btnShutterMinus.Text = "Shutter -";
            this.btnShutterMinus.UseVisualStyleBackColor = true;
            this.btnShutterMinus.Click += new System.EventHandler(this.btnShutterMinus_Click);

            this.btnShutterDefault.Location = new System.Drawing.Point(160, 120);
            this.btnShutterDefault.Name = "btnShutterDefault";
            this.btnShutterDefault.Size = new System.Drawing.Size(80, 48);
            this.btnShutterDefault.TabIndex = 114;
            this.btnShutterDefault.Text = "Shutter default";
            this.btnShutterDefault.UseVisualStyleBackColor = true;
            this.btnShutterDefault.Click += new System.EventHandler(this.btnShutterDefault_Click);

            this.grpValues_Service.Controls.Add(this.label15);
            this.grpValues_Service.Controls.Add(this.label14);
            this.grpValues_Service.Controls.Add(this.lblJoyZ);
            this.grpValues_Service.Controls.Add(this.lblStAutoFocus);
            this.grpValues_Service.Controls.Add(this.label28);
            this.grpValues_Service.Controls.Add(this.lblJoyY);
            this.grpValues_Service.Controls.Add(this.label26);
            this.grpValues_Service.Controls.Add(this.lblJoyX);
            this.grpValues_Service.Controls.Add(this.label24);
            this.grpValues_Service.Controls.Add(this.lblJoyV);
            this.grpValues_Service.Controls.Add(this.label22);
            this.grpValues_Service.Controls.Add(this.lblJoyU);
            this.grpValues_Service.Controls.Add(this.label20);
            this.grpValues_Service.Controls.Add(this.lblJoyR);
            this.grpValues_Service.Controls.Add(this.label18);
            this.grpValues_Service.Controls.Add(this.lblRotateSpeed);
            this.grpValues_Service.Controls.Add(this.label17);
            this.grpValues_Service.Controls.Add(this.lblPanSpeed);
            this.grpValues_Service.Controls.Add(this.label16);
            this.grpValues_Service.Controls.Add(this.label2);
            this.grpValues_Service.Controls.Add(this.lblPanTiltMode);
            this.grpValues_Service.Controls.Add(this.lblUPCMode);
            this.grpValues_Service.Controls.Add(this.label1);
            this.grpValues_Service.Controls.Add(this.lblLaserOnOff);
            this.grpValues_Service.Controls.Add(this.label3);
            this.grpValues_Service.Controls.Add(this.lblTrackingOnOff);
            this.grpValues_Service.Controls.Add(this.label4);
            this.grpValues_Service.Controls.Add(this.lblBatteryState);
            this.grpValues_Service.Controls.Add(this.label13);
            this.grpValues_Service.Controls.Add(this.label5);
            this.grpValues_Service.Controls.Add(this.lblLight);
            this.grpValues_Service.Controls.Add(this.label12);
            this.grpValues_Service.Controls.Add(this.lblVoltage2);
            this.grpValues_Service.Controls.Add(this.lblPan);
            this.grpValues_Service.Controls.Add(this.label11);
            this.grpValues_Service.Controls.Add(this.label7);
            this.grpValues_Service.Controls.Add(this.lblVoltage1);
            this.grpValues_Service.Controls.Add(this.lblRotation);
            this.grpValues_Service.Controls.Add(this.label9);
            this.grpValues_Service.Location = new System.Drawing.Point(520, 8);
            this.grpValues_Service.Name = "grpValues_Service";
            this.grpValues_Service.Size = new System.Drawing.Size(248, 240);
            this.grpValues_Service.TabIndex = 115;
            this.grpValues_Service.TabStop = false;
            this.grpValues_Service.Text = "Values";

            this.label15.Location = new System.Drawing.Point(128, 32);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(58, 16);
            this.label15.TabIndex = 126;
            this.label15.Text = "Autofocus:";

            this.label14.Location = new System.Drawing.Point(8, 160);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(104, 16);
            this.label14.TabIndex = 125;
            this.label14.Text = "Joystick positions";

            this.lblJoyZ.Location = new System.Drawing.Point(72, 216);
            this.lblJoyZ.Name = "lblJoyZ";
            this.lblJoyZ.Size = new System.Drawing.Size(50, 16);
            this.lblJoyZ.TabIndex = 123;
            this.lblJoyZ.Text = "----";

            this.lblStAutoFocus.Location = new System.Drawing.Point(192, 32);
            this.lblStAutoFocus.Name = "lblStAutoFocus";
            this.lblStAutoFocus.Size = new System.Drawing.Size(50, 16);
            this.lblStAutoFocus.TabIndex = 115;
            this.lblStAutoFocus.Text = "----";

            this.label28.Location = new System.Drawing.Point(8, 216);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(58, 16);
            this.label28.TabIndex = 124;
            this.label28.Text = "JZ:";

            this.lblJoyY.Location = new System.Drawing.Point(72, 200);
            this.lblJoyY.Name = "lblJoyY";
            this.lblJoyY.Size = new System.Drawing.Size(50, 16);
            this.lblJoyY.TabIndex = 121;
            this.lblJoyY.Text = "----";

            this.label26.Location = new System.Drawing.Point(8, 200);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(58, 16);
            this.label26.TabIndex = 122;
            this.label26.Text = "JY:";

            this.lblJoyX.Location = new System.Drawing.Point(72, 184);
            this.lblJoyX.Name = "lblJoyX";
            this.lblJoyX.Size = new System.Drawing.Size(50, 16);
            this.lblJoyX.TabIndex = 119;
            this.lblJoyX.Text = "----";

            this.label24.Location = new System.Drawing.Point(8, 184);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(58, 16);
            this.label24.TabIndex = 120;
            this.label24.Text = "JX:";

            this.lblJoyV.Location = new System.Drawing.Point(192, 216);
            this.lblJoyV.Name = "lblJoyV";
            this.lblJoyV.Size = new System.Drawing.Size(50, 16);
            this.lblJoyV.TabIndex = 117;
            this.lblJoyV.Text = "----";

            this.label22.Location = new System.Drawing.Point(128, 216);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(58, 16);
            this.label22.TabIndex = 118;
            this.label22.Text = "JV:";

            this.lblJoyU.Location = new System.Drawing.Point(192, 200);
            this.lblJoyU.Name = "lblJoyU";
            this.lblJoyU.Size = new System.Drawing.Size(50, 16);
            this.lblJoyU.TabIndex = 115;
            this.lblJoyU.Text = "----";

            this.label20.Location = new System.Drawing.Point(128, 200);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(58, 16);
            this.label20.TabIndex = 116;
            this.label20.Text = "JU:";

            this.lblJoyR.Location = new System.Drawing.Point(192, 184);
            this.lblJoyR.Name = "lblJoyR";
            this.lblJoyR.Size = new System.Drawing.Size(50, 16);
            this.lblJoyR.TabIndex = 113;
            this.lblJoyR.Text = "----";

            this.label18.Location = new System.Drawing.Point(128, 184);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(58, 16);
            this.label18.TabIndex = 114;
            this.label18.Text = "JR:";

            this.lblRotateSpeed.Location = new System.Drawing.Point(72, 136);
            this.lblRotateSpeed.Name = "lblRotateSpeed";
            this.lblRotateSpeed.Size = new System.Drawing.Size(50, 16);
            this.lblRotateSpeed.TabIndex = 111;
            this.lblRotateSpeed.Text = "----";

            this.label17.Location = new System.Drawing.Point(8, 136);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(58, 16);
            this.label17.TabIndex = 112;
            this.label17.Text = "Rot. sp:";

            this.lblPanSpeed.Location = new System.Drawing.Point(72, 120);
            this.lblPanSpeed.Name = "lblPanSpeed";
            this.lblPanSpeed.Size = new System.Drawing.Size(50, 16);
            this.lblPanSpeed.TabIndex = 109;
            this.lblPanSpeed.Text = "----";

            this.label16.Location = new System.Drawing.Point(8, 120);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(58, 16);
            this.label16.TabIndex = 110;
            this.label16.Text = "Pan sp.:";

            this.picViewGraphics.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picViewGraphics.Location = new System.Drawing.Point(128, 8);
            this.picViewGraphics.Name = "picViewGraphics";
            this.picViewGraphics.Size = new System.Drawing.Size(112, 136);
            this.picViewGraphics.TabIndex = 116;
            this.picViewGraphics.TabStop = false;
            this.picViewGraphics.Paint += new System.Windows.Forms.PaintEventHandler(this.picViewGraphics_Paint);

            this.grpCameraHead.Controls.Add(this.tbtnRorateCCW);
            this.grpCameraHead.Controls.Add(this.btnLightOff);
            this.grpCameraHead.Controls.Add(this.tbtnRorateCW);
            this.grpCameraHead.Controls.Add(this.btnStop);
            this.grpCameraHead.Controls.Add(this.tbtnPanTiltPlus);
            this.grpCameraHead.Controls.Add(this.btnCamMoveSE);
            this.grpCameraHead.Controls.Add(this.tbtnPanTiltMinus);
            this.grpCameraHead.Controls.Add(this.btnRotate360);
            this.grpCameraHead.Controls.Add(this.btnCamMoveNE);
            this.grpCameraHead.Controls.Add(this.btnCamMoveSW);
            this.grpCameraHead.Controls.Add(this.btnCamMoveNW);
            this.grpCameraHead.Controls.Add(this.picViewGraphics);
            this.grpCameraHead.Controls.Add(this.btnHome);
            this.grpCameraHead.Controls.Add(this.lblCameraHeadSpeed);
            this.grpCameraHead.Controls.Add(this.trkCamHeadSpeed);
            this.grpCameraHead.Controls.Add(this.trkMainLight);
            this.grpCameraHead.Controls.Add(this.lblMainLight);
            this.grpCameraHead.Location = new System.Drawing.Point(8, 8);
            this.grpCameraHead.Name = "grpCameraHead";
            this.grpCameraHead.Size = new System.Drawing.Size(248, 256);
            this.grpCameraHead.TabIndex = 117;
            this.grpCameraHead.TabStop = false;
            this.grpCameraHead.Text = "Camera head";

            this.btnLightOff.Location = new System.Drawing.Point(72, 192);
            this.btnLightOff.Name = "btnLightOff";
            this.btnLightOff.Size = new System.Drawing.Size(48, 23);
            this.btnLightOff.TabIndex = 121;
            this.btnLightOff.Text = "off";
            this.btnLightOff.UseVisualStyleBackColor = true;
            this.btnLightOff.Click += new System.EventHandler(this.btnLightOff_Click);

            this.btnStop.Location = new System.Drawing.Point(88, 88);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(32, 31);
            this.btnStop.TabIndex = 119;
            this.btnStop.Text = "stop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);

            this.btnCamMoveSE.Font = new System.Drawing.Font("Wingdings", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnCamMoveSE.Location = new System.Drawing.Point(88, 120);
            this.btnCamMoveSE.Name = "btnCamMoveSE";
            this.btnCamMoveSE.Size = new System.Drawing.Size(32, 23);
            this.btnCamMoveSE.TabIndex = 120;
            this.btnCamMoveSE.UseVisualStyleBackColor = true;
            this.btnCamMoveSE.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCamMoveSE_MouseDown);
            this.btnCamMoveSE.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCamMoveSE_MouseUp);

            this.btnCamMoveNE.Font = new System.Drawing.Font("Wingdings", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnCamMoveNE.Location = new System.Drawing.Point(88, 16);
            this.btnCamMoveNE.Name = "btnCamMoveNE";
            this.btnCamMoveNE.Size = new System.Drawing.Size(32, 23);
            this.btnCamMoveNE.TabIndex = 120;
            this.btnCamMoveNE.UseVisualStyleBackColor = true;
            this.btnCamMoveNE.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCamMoveNE_MouseDown);
            this.btnCamMoveNE.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCamMoveNE_MouseUp);

            this.btnCamMoveSW.Font = new System.Drawing.Font("Wingdings", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnCamMoveSW.Location = new System.Drawing.Point(16, 120);
            this.btnCamMoveSW.Name = "btnCamMoveSW";
            this.btnCamMoveSW.Size = new System.Drawing.Size(32, 23);
            this.btnCamMoveSW.TabIndex = 120;
            this.btnCamMoveSW.UseVisualStyleBackColor = true;
            this.btnCamMoveSW.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCamMoveSW_MouseDown);
            this.btnCamMoveSW.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCamMoveSW_MouseUp);

            this.btnCamMoveNW.Font = new System.Drawing.Font("Wingdings", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnCamMoveNW.Location = new System.Drawing.Point(16, 16);
            this.btnCamMoveNW.Name = "btnCamMoveNW";
            this.btnCamMoveNW.Size = new System.Drawing.Size(32, 23);
            this.btnCamMoveNW.TabIndex = 119;
            this.btnCamMoveNW.UseVisualStyleBackColor = true;
            this.btnCamMoveNW.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCamMoveNW_MouseDown);
            this.btnCamMoveNW.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCamMoveNW_MouseUp);

            this.grpCamera.Controls.Add(this.btnSaveFocus);
            this.grpCamera.Controls.Add(this.btnAutomaticAutoFocus);
            this.grpCamera.Controls.Add(this.btnZoomPlus);
            this.grpCamera.Controls.Add(this.btnZoomMinus);
            this.grpCamera.Controls.Add(this.btnFocusPlus);
            this.grpCamera.Controls.Add(this.btnShutterDefault);
            this.grpCamera.Controls.Add(this.btnFocusMinus);
            this.grpCamera.Controls.Add(this.btnShutterMinus);
            this.grpCamera.Controls.Add(this.btnAutoFocus);
            this.grpCamera.Controls.Add(this.btnShutterPlus);
            this.grpCamera.Location = new System.Drawing.Point(264, 8);
            this.grpCamera.Name = "grpCamera";
            this.grpCamera.Size = new System.Drawing.Size(248, 192);
            this.grpCamera.TabIndex = 109;
            this.grpCamera.TabStop = false;
            this.grpCamera.Text = "Camera";

            this.tbtnRorateCCW.Location = new System.Drawing.Point(48, 80);
            this.tbtnRorateCCW.Name = "tbtnRorateCCW";
            this.tbtnRorateCCW.Size = new System.Drawing.Size(40, 32);
            this.tbtnRorateCCW.TabIndex = 123;
            this.tbtnRorateCCW.Text = "<";
            this.tbtnRorateCCW.UseVisualStyleBackColor = true;
            this.tbtnRorateCCW.OnPointerDown += new System.EventHandler(this.tbtnRorateCCW_OnPointerDown);
            this.tbtnRorateCCW.OnPointerUp += new System.EventHandler(this.tbtnRorateCCW_OnPointerUp);
            this.tbtnRorateCCW.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbtnRorateCCW_MouseDown);
            this.tbtnRorateCCW.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tbtnRorateCCW_MouseUp);

            this.tbtnRorateCW.Location = new System.Drawing.Point(48, 16);
            this.tbtnRorateCW.Name = "tbtnRorateCW";
            this.tbtnRorateCW.Size = new System.Drawing.Size(40, 32);
            this.tbtnRorateCW.TabIndex = 122;
            this.tbtnRorateCW.Text = ">";
            this.tbtnRorateCW.UseVisualStyleBackColor = true;
            this.tbtnRorateCW.OnPointerDown += new System.EventHandler(this.tbtnRorateCW_OnPointerDown);
            this.tbtnRorateCW.OnPointerUp += new System.EventHandler(this.tbtnRorateCW_OnPointerUp);
            this.tbtnRorateCW.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbtnRorateCW_MouseDown);
            this.tbtnRorateCW.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tbtnRorateCW_MouseUp);

            this.tbtnPanTiltPlus.Location = new System.Drawing.Point(88, 48);
            this.tbtnPanTiltPlus.Name = "tbtnPanTiltPlus";
            this.tbtnPanTiltPlus.Size = new System.Drawing.Size(32, 32);
            this.tbtnPanTiltPlus.TabIndex = 121;
            this.tbtnPanTiltPlus.Text = ">";
            this.tbtnPanTiltPlus.UseVisualStyleBackColor = true;
            this.tbtnPanTiltPlus.OnPointerDown += new System.EventHandler(this.tbtnPanTiltPlus_OnPointerDown);
            this.tbtnPanTiltPlus.OnPointerUp += new System.EventHandler(this.tbtnPanTiltPlus_OnPointerUp);
            this.tbtnPanTiltPlus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbtnPanTiltPlus_MouseDown);
            this.tbtnPanTiltPlus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tbtnPanTiltPlus_MouseUp);

            this.tbtnPanTiltMinus.Location = new System.Drawing.Point(16, 48);
            this.tbtnPanTiltMinus.Name = "tbtnPanTiltMinus";
            this.tbtnPanTiltMinus.Size = new System.Drawing.Size(32, 32);
            this.tbtnPanTiltMinus.TabIndex = 120;
            this.tbtnPanTiltMinus.Text = "<";
            this.tbtnPanTiltMinus.UseVisualStyleBackColor = true;
            this.tbtnPanTiltMinus.OnPointerDown += new System.EventHandler(this.tbtnPanTiltMinus_OnPointerDown);
            this.tbtnPanTiltMinus.OnPointerUp += new System.EventHandler(this.tbtnPanTiltMinus_OnPointerUp);
            this.tbtnPanTiltMinus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbtnPanTiltMinus_MouseDown);
            this.tbtnPanTiltMinus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tbtnPanTiltMinus_MouseUp);

            this.btnSaveFocus.Location = new System.Drawing.Point(160, 88);
            this.btnSaveFocus.Name = "btnSaveFocus";
            this.btnSaveFocus.Size = new System.Drawing.Size(80, 24);
            this.btnSaveFocus.TabIndex = 117;
            this.btnSaveFocus.Text = "Save Focus";
            this.btnSaveFocus.UseVisualStyleBackColor = true;
            this.btnSaveFocus.Click += new System.EventHandler(this.btnSaveFocus_Click);

            this.btnAutomaticAutoFocus.Location = new System.Drawing.Point(160, 16);
            this.btnAutomaticAutoFocus.Name = "btnAutomaticAutoFocus";
            this.btnAutomaticAutoFocus.Size = new System.Drawing.Size(80, 48);
            this.btnAutomaticAutoFocus.TabIndex = 116;
            this.btnAutomaticAutoFocus.Text = "Autofocus automatic";
            this.btnAutomaticAutoFocus.UseVisualStyleBackColor = true;
            this.btnAutomaticAutoFocus.Click += new System.EventHandler(this.btnAutomaticAutoFocus_Click);

            this.grpOtherFunctions.Controls.Add(this.btnUpDnMode);
            this.grpOtherFunctions.Controls.Add(this.btnTracking);
            this.grpOtherFunctions.Controls.Add(this.btnUPC);
            this.grpOtherFunctions.Controls.Add(this.btnLaser);
            this.grpOtherFunctions.Location = new System.Drawing.Point(8, 264);
            this.grpOtherFunctions.Name = "grpOtherFunctions";
            this.grpOtherFunctions.Size = new System.Drawing.Size(248, 80);
            this.grpOtherFunctions.TabIndex = 118;
            this.grpOtherFunctions.TabStop = false;
            this.grpOtherFunctions.Text = "other";

            this.btnUpDnMode.Blinking = false;
            this.btnUpDnMode.BlinkState = false;
            this.btnUpDnMode.ButtonText = "UpDn mode";
            this.btnUpDnMode.Checked = false;
            this.btnUpDnMode.HasFunction = false;
            this.btnUpDnMode.HasValue = false;
            this.btnUpDnMode.Image = null;
            this.btnUpDnMode.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUpDnMode.Location = new System.Drawing.Point(8, 48);
            this.btnUpDnMode.Name = "btnUpDnMode";
            this.btnUpDnMode.Size = new System.Drawing.Size(72, 24);
            this.btnUpDnMode.TabIndex = 124;
            this.btnUpDnMode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnUpDnMode.ValueActive = false;
            this.btnUpDnMode.ValueBackColor = System.Drawing.SystemColors.Control;
            this.btnUpDnMode.ValueChecked = false;
            this.btnUpDnMode.ValueText = "----";
            this.btnUpDnMode.xFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpDnMode.Click += new System.EventHandler(this.btnUpDnMode_Click);

            this.btnTracking.Blinking = false;
            this.btnTracking.BlinkState = false;
            this.btnTracking.ButtonText = "Tracking";
            this.btnTracking.Checked = false;
            this.btnTracking.HasFunction = false;
            this.btnTracking.HasValue = false;
            this.btnTracking.Image = null;
            this.btnTracking.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTracking.Location = new System.Drawing.Point(8, 16);
            this.btnTracking.Name = "btnTracking";
            this.btnTracking.Size = new System.Drawing.Size(72, 24);
            this.btnTracking.TabIndex = 121;
            this.btnTracking.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTracking.ValueActive = false;
            this.btnTracking.ValueBackColor = System.Drawing.SystemColors.Control;
            this.btnTracking.ValueChecked = false;
            this.btnTracking.ValueText = "----";
            this.btnTracking.xFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTracking.Click += new System.EventHandler(this.btnTracking_Click);

            this.btnUPC.Blinking = false;
            this.btnUPC.BlinkState = false;
            this.btnUPC.ButtonText = "UPC";
            this.btnUPC.Checked = false;
            this.btnUPC.HasFunction = false;
            this.btnUPC.HasValue = false;
            this.btnUPC.Image = null;
            this.btnUPC.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUPC.Location = new System.Drawing.Point(168, 16);
            this.btnUPC.Name = "btnUPC";
            this.btnUPC.Size = new System.Drawing.Size(72, 24);
            this.btnUPC.TabIndex = 123;
            this.btnUPC.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnUPC.ValueActive = false;
            this.btnUPC.ValueBackColor = System.Drawing.SystemColors.Control;
            this.btnUPC.ValueChecked = false;
            this.btnUPC.ValueText = "----";
            this.btnUPC.xFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUPC.Click += new System.EventHandler(this.btnUPC_Click);

            this.btnLaser.Blinking = false;
            this.btnLaser.BlinkState = false;
            this.btnLaser.ButtonText = "Laser";
            this.btnLaser.Checked = false;
            this.btnLaser.HasFunction = false;
            this.btnLaser.HasValue = false;
            this.btnLaser.Image = null;
            this.btnLaser.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLaser.Location = new System.Drawing.Point(88, 16);
            this.btnLaser.Name = "btnLaser";
            this.btnLaser.Size = new System.Drawing.Size(72, 24);
            this.btnLaser.TabIndex = 122;
            this.btnLaser.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnLaser.ValueActive = false;
            this.btnLaser.ValueBackColor = System.Drawing.SystemColors.Control;
            this.btnLaser.ValueChecked = false;
            this.btnLaser.ValueText = "----";
            this.btnLaser.xFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLaser.Click += new System.EventHandler(this.btnLaser_Click);

            this.lblLowBattery.BackColor = System.Drawing.Color.Red;
            this.lblLowBattery.Location = new System.Drawing.Point(64, 80);
            this.lblLowBattery.Name = "lblLowBattery";
            this.lblLowBattery.Size = new System.Drawing.Size(80, 16);
            this.lblLowBattery.TabIndex = 92;
            this.lblLowBattery.Text = "low battery";
            this.lblLowBattery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblLowBattery.Visible = false;

            this.grpValues.Controls.Add(this.lblLowBattery);
            this.grpValues.Controls.Add(this.lblPowerSupply);
            this.grpValues.Controls.Add(this.lblTxtPowerSupply);
            this.grpValues.Controls.Add(this.lblTxtDistance);
            this.grpValues.Controls.Add(this.lblDistance);
            this.grpValues.Controls.Add(this.lblTxtPressure);
            this.grpValues.Controls.Add(this.lblPressure);
            this.grpValues.Location = new System.Drawing.Point(264, 232);
            this.grpValues.Name = "grpValues";
            this.grpValues.Size = new System.Drawing.Size(248, 112);
            this.grpValues.TabIndex = 119;
            this.grpValues.TabStop = false;
            this.grpValues.Text = "Values";

            this.lblPowerSupply.Location = new System.Drawing.Point(120, 56);
            this.lblPowerSupply.Name = "lblPowerSupply";
            this.lblPowerSupply.Size = new System.Drawing.Size(120, 16);
            this.lblPowerSupply.TabIndex = 102;
            this.lblPowerSupply.Text = "----";

            this.lblTxtPowerSupply.Location = new System.Drawing.Point(8, 56);
            this.lblTxtPowerSupply.Name = "lblTxtPowerSupply";
            this.lblTxtPowerSupply.Size = new System.Drawing.Size(112, 16);
            this.lblTxtPowerSupply.TabIndex = 101;
            this.lblTxtPowerSupply.Text = "Power supply:";

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(772, 347);
            this.Controls.Add(this.grpValues);
            this.Controls.Add(this.grpOtherFunctions);
            this.Controls.Add(this.grpCamera);
            this.Controls.Add(this.grpCameraHead);
            this.Controls.Add(this.grpValues_Service);
            this.Controls.Add(this.btnRorateCCW);
            this.Controls.Add(this.btnRorateCW);
            this.Controls.Add(this.btnPanTiltMinus);
            this.Controls.Add(this.btnPanTiltPlus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UIDevice_IbakControlPanel";
            this.ShowInTaskbar = false;
            this.Text = "Ibak Control Panel";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UIDevice_IbakControlPanel_FormClosing);
            this.Load += new System.EventHandler(this.UIDevice_IbakControlPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.trkCamHeadSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkMainLight)).EndInit();
            this.grpValues_Service.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picViewGraphics)).EndInit();
            this.grpCameraHead.ResumeLayout(false);
            this.grpCamera.ResumeLayout(false);
            this.grpOtherFunctions.ResumeLayout(false);
            this.grpValues.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TrackBar trkCamHeadSpeed;
        private System.Windows.Forms.Label lblCameraHeadSpeed;
        private System.Windows.Forms.TrackBar trkMainLight;
        private System.Windows.Forms.Label lblMainLight;
        private System.Windows.Forms.Button btnRorateCW;
        private System.Windows.Forms.Button btnRorateCCW;
        private System.Windows.Forms.Button btnPanTiltPlus;
        private System.Windows.Forms.Button btnPanTiltMinus;
        private System.Windows.Forms.Button btnHome;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label lblPanTiltMode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblUPCMode;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblLaserOnOff;
        private System.Windows.Forms.Button btnRotate360;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblTrackingOnOff;
        private System.Windows.Forms.Button btnZoomPlus;
        private System.Windows.Forms.Button btnZoomMinus;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblBatteryState;
        private System.Windows.Forms.Label lblTxtDistance;
        private System.Windows.Forms.Label lblDistance;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblPan;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblRotation;
        private System.Windows.Forms.Label lblTxtPressure;
        private System.Windows.Forms.Label lblPressure;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lblVoltage1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lblVoltage2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lblLight;
        private System.Windows.Forms.Button btnFocusPlus;
        private System.Windows.Forms.Button btnFocusMinus;
        private System.Windows.Forms.Button btnAutoFocus;
        private System.Windows.Forms.Button btnShutterPlus;
        private System.Windows.Forms.Button btnShutterMinus;
        private System.Windows.Forms.Button btnShutterDefault;
        private System.Windows.Forms.GroupBox grpValues_Service;
        private System.Windows.Forms.PictureBox picViewGraphics;
        private System.Windows.Forms.GroupBox grpCameraHead;
        private System.Windows.Forms.GroupBox grpCamera;
        private System.Windows.Forms.GroupBox grpOtherFunctions;
        private System.Windows.Forms.Button btnCamMoveSE;
        private System.Windows.Forms.Button btnCamMoveSW;
        private System.Windows.Forms.Button btnCamMoveNE;
        private System.Windows.Forms.Button btnCamMoveNW;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnLightOff;
        private System.Windows.Forms.Label lblRotateSpeed;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lblPanSpeed;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label lblJoyZ;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label lblJoyY;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label lblJoyX;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label lblJoyV;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label lblJoyU;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label lblJoyR;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label lblStAutoFocus;
        private System.Windows.Forms.Button btnSaveFocus;
        private System.Windows.Forms.Button btnAutomaticAutoFocus;
        private System.Windows.Forms.Label lblLowBattery;
        private System.Windows.Forms.GroupBox grpValues;
        private TORLATIX.MiraRio.UI.ctlPanelButton btnTracking;
        private TORLATIX.MiraRio.UI.ctlPanelButton btnLaser;
        private TORLATIX.MiraRio.UI.ctlPanelButton btnUPC;
        private TORLATIX.MiraRio.UI.ctlPanelButton btnUpDnMode;
        private System.Windows.Forms.Label lblPowerSupply;
        private System.Windows.Forms.Label lblTxtPowerSupply;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private TORLATIX.MiraRio.UI.TouchButton tbtnPanTiltPlus;
        private TORLATIX.MiraRio.UI.TouchButton tbtnPanTiltMinus;
        private TORLATIX.MiraRio.UI.TouchButton tbtnRorateCCW;
        private TORLATIX.MiraRio.UI.TouchButton tbtnRorateCW;
    }
}
