namespace TORLATIX.MiraRio.DevUI
{
    partial class UIDevice_RenvenoRemote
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
            this.btnClose = new System.Windows.Forms.Button();
            this.lblWaiting = new System.Windows.Forms.Label();
            this.abtnPipeDiameter = new TORLATIX.MiraRio.UI.ctlCamControlPanelDataField();
            this.abtnDistance = new TORLATIX.MiraRio.UI.ctlCamControlPanelDataField();
            this.lblPnlReelType = new TORLATIX.MiraRio.UI.ctlCamControlPanelLabel();
            this.lblPnlCrawlerType = new TORLATIX.MiraRio.UI.ctlCamControlPanelLabel();
            this.abtnWheelDiameter = new TORLATIX.MiraRio.UI.ctlCamControlPanelDataField();
            this.abtnDriveToPosition = new TORLATIX.MiraRio.UI.ctlCamControlPanelDataField();
            this.abtnMaxSpeed = new TORLATIX.MiraRio.UI.ctlCamControlPanelDataField();
            this.btnPnlLocatingFrequency = new TORLATIX.MiraRio.UI.ctlCamControlPanelButton();
            this.btnPnlCameraCenter = new TORLATIX.MiraRio.UI.ctlCamControlPanelButton();
            this.dirctlCamera = new TORLATIX.MiraRio.UI.ctlCamControlPanelDirectionControl();
            this.btnPnlCameraAlign = new TORLATIX.MiraRio.UI.ctlCamControlPanelButton();
            this.btnPnlScanJoint = new TORLATIX.MiraRio.UI.ctlCamControlPanelButton();
            this.btnPnlCameraBrightLights = new TORLATIX.MiraRio.UI.ctlCamControlPanelButton();
            this.lblPnlCameraPivoting = new TORLATIX.MiraRio.UI.ctlCamControlPanelLabel();
            this.lblPnlCameraRotation = new TORLATIX.MiraRio.UI.ctlCamControlPanelLabel();
            this.trkPnlFocus = new TORLATIX.MiraRio.UI.ctlCamControlPanelTrackBar();
            this.trkPnlAdjustLight = new TORLATIX.MiraRio.UI.ctlCamControlPanelTrackBar();
            this.trkPnlZoom = new TORLATIX.MiraRio.UI.ctlCamControlPanelTrackBar();
            this.btnPnlCameraPower = new TORLATIX.MiraRio.UI.ctlCamControlPanelButton();
            this.lblPnlCameraType = new TORLATIX.MiraRio.UI.ctlCamControlPanelLabel();
            this.lblPnlBatteryCapacity = new TORLATIX.MiraRio.UI.ctlCamControlPanelLabel();
            this.lblPnlCrawlerSlope = new TORLATIX.MiraRio.UI.ctlCamControlPanelLabel();
            this.lblPnlTotalDistance = new TORLATIX.MiraRio.UI.ctlCamControlPanelLabel();
            this.lblPnlCurrentDistance = new TORLATIX.MiraRio.UI.ctlCamControlPanelLabel();
            this.lblPnlCameraSlope = new TORLATIX.MiraRio.UI.ctlCamControlPanelLabel();
            this.lblPnlCrawlerSpeed = new TORLATIX.MiraRio.UI.ctlCamControlPanelLabel();
            this.lblPnlCameraPressure = new TORLATIX.MiraRio.UI.ctlCamControlPanelLabel();
            this.lblPnlLocatingFrequency = new TORLATIX.MiraRio.UI.ctlCamControlPanelLabel();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(240, 456);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 32);
            this.btnClose.TabIndex = 34;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblWaiting
            // 
            this.lblWaiting.AutoSize = true;
            this.lblWaiting.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWaiting.Location = new System.Drawing.Point(8, 456);
            this.lblWaiting.Name = "lblWaiting";
            this.lblWaiting.Size = new System.Drawing.Size(86, 25);
            this.lblWaiting.TabIndex = 35;
            this.lblWaiting.Text = "waiting";
            this.lblWaiting.Visible = false;
            // 
            // abtnPipeDiameter
            // 
            this.abtnPipeDiameter.Active = true;
            this.abtnPipeDiameter.Location = new System.Drawing.Point(192, 160);
            this.abtnPipeDiameter.Margin = new System.Windows.Forms.Padding(2);
            this.abtnPipeDiameter.Name = "abtnPipeDiameter";
            this.abtnPipeDiameter.Size = new System.Drawing.Size(180, 52);
            this.abtnPipeDiameter.TabIndex = 33;
            this.abtnPipeDiameter.TextBoxValueText = "Set Pipe Diameter";
            // 
            // abtnDistance
            // 
            this.abtnDistance.Active = true;
            this.abtnDistance.Location = new System.Drawing.Point(376, 232);
            this.abtnDistance.Margin = new System.Windows.Forms.Padding(2);
            this.abtnDistance.Name = "abtnDistance";
            this.abtnDistance.Size = new System.Drawing.Size(180, 52);
            this.abtnDistance.TabIndex = 32;
            this.abtnDistance.TextBoxValueText = "Set Distance";
            // 
            // lblPnlReelType
            // 
            this.lblPnlReelType.Active = true;
            this.lblPnlReelType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPnlReelType.LabelIdentifierText = "Reel Type: ";
            this.lblPnlReelType.LabelValueText = "-";
            this.lblPnlReelType.Location = new System.Drawing.Point(376, 408);
            this.lblPnlReelType.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.lblPnlReelType.Name = "lblPnlReelType";
            this.lblPnlReelType.Size = new System.Drawing.Size(180, 28);
            this.lblPnlReelType.TabIndex = 31;
            // 
            // lblPnlCrawlerType
            // 
            this.lblPnlCrawlerType.Active = true;
            this.lblPnlCrawlerType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPnlCrawlerType.LabelIdentifierText = "Crawler Type: ";
            this.lblPnlCrawlerType.LabelValueText = "-";
            this.lblPnlCrawlerType.Location = new System.Drawing.Point(192, 408);
            this.lblPnlCrawlerType.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.lblPnlCrawlerType.Name = "lblPnlCrawlerType";
            this.lblPnlCrawlerType.Size = new System.Drawing.Size(180, 28);
            this.lblPnlCrawlerType.TabIndex = 30;
            // 
            // abtnWheelDiameter
            // 
            this.abtnWheelDiameter.Active = true;
            this.abtnWheelDiameter.Location = new System.Drawing.Point(8, 240);
            this.abtnWheelDiameter.Margin = new System.Windows.Forms.Padding(2);
            this.abtnWheelDiameter.Name = "abtnWheelDiameter";
            this.abtnWheelDiameter.Size = new System.Drawing.Size(180, 52);
            this.abtnWheelDiameter.TabIndex = 29;
            this.abtnWheelDiameter.TextBoxValueText = "Wheel Diameter";
            // 
            // abtnDriveToPosition
            // 
            this.abtnDriveToPosition.Active = true;
            this.abtnDriveToPosition.Location = new System.Drawing.Point(376, 288);
            this.abtnDriveToPosition.Margin = new System.Windows.Forms.Padding(2);
            this.abtnDriveToPosition.Name = "abtnDriveToPosition";
            this.abtnDriveToPosition.Size = new System.Drawing.Size(180, 52);
            this.abtnDriveToPosition.TabIndex = 28;
            this.abtnDriveToPosition.TextBoxValueText = "Drive To Position";
            // 
            // abtnMaxSpeed
            // 
            this.abtnMaxSpeed.Active = true;
            this.abtnMaxSpeed.Location = new System.Drawing.Point(192, 280);
            this.abtnMaxSpeed.Margin = new System.Windows.Forms.Padding(2);
            this.abtnMaxSpeed.Name = "abtnMaxSpeed";
            this.abtnMaxSpeed.Size = new System.Drawing.Size(180, 52);
            this.abtnMaxSpeed.TabIndex = 27;
            this.abtnMaxSpeed.TextBoxValueText = "Max Speed";
            // 
            // btnPnlLocatingFrequency
            // 
            this.btnPnlLocatingFrequency.ButtonText1 = "Change Locating Frequency";
            this.btnPnlLocatingFrequency.ButtonText2 = "";
            this.btnPnlLocatingFrequency.Location = new System.Drawing.Point(8, 304);
            this.btnPnlLocatingFrequency.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnPnlLocatingFrequency.Name = "btnPnlLocatingFrequency";
            this.btnPnlLocatingFrequency.Size = new System.Drawing.Size(180, 28);
            this.btnPnlLocatingFrequency.State = true;
            this.btnPnlLocatingFrequency.TabIndex = 26;
            this.btnPnlLocatingFrequency.ToggleButton = false;
            // 
            // btnPnlCameraCenter
            // 
            this.btnPnlCameraCenter.ButtonText1 = "Center Camera";
            this.btnPnlCameraCenter.ButtonText2 = "";
            this.btnPnlCameraCenter.Location = new System.Drawing.Point(192, 216);
            this.btnPnlCameraCenter.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnPnlCameraCenter.Name = "btnPnlCameraCenter";
            this.btnPnlCameraCenter.Size = new System.Drawing.Size(180, 28);
            this.btnPnlCameraCenter.State = true;
            this.btnPnlCameraCenter.TabIndex = 25;
            this.btnPnlCameraCenter.ToggleButton = false;
            // 
            // dirctlCamera
            // 
            this.dirctlCamera.Active = true;
            this.dirctlCamera.ButtonAutoRepeat = false;
            this.dirctlCamera.CenterButtonVisible = false;
            this.dirctlCamera.HoldMouseButton = false;
            this.dirctlCamera.Location = new System.Drawing.Point(192, 8);
            this.dirctlCamera.Margin = new System.Windows.Forms.Padding(2);
            this.dirctlCamera.Name = "dirctlCamera";
            this.dirctlCamera.Size = new System.Drawing.Size(180, 119);
            this.dirctlCamera.TabIndex = 24;
            // 
            // btnPnlCameraAlign
            // 
            this.btnPnlCameraAlign.ButtonText1 = "Align Camera";
            this.btnPnlCameraAlign.ButtonText2 = "";
            this.btnPnlCameraAlign.Location = new System.Drawing.Point(192, 128);
            this.btnPnlCameraAlign.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnPnlCameraAlign.Name = "btnPnlCameraAlign";
            this.btnPnlCameraAlign.Size = new System.Drawing.Size(180, 28);
            this.btnPnlCameraAlign.State = true;
            this.btnPnlCameraAlign.TabIndex = 23;
            this.btnPnlCameraAlign.ToggleButton = false;
            // 
            // btnPnlScanJoint
            // 
            this.btnPnlScanJoint.ButtonText1 = "Scan Joint";
            this.btnPnlScanJoint.ButtonText2 = "";
            this.btnPnlScanJoint.Location = new System.Drawing.Point(192, 248);
            this.btnPnlScanJoint.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnPnlScanJoint.Name = "btnPnlScanJoint";
            this.btnPnlScanJoint.Size = new System.Drawing.Size(180, 28);
            this.btnPnlScanJoint.State = true;
            this.btnPnlScanJoint.TabIndex = 22;
            this.btnPnlScanJoint.ToggleButton = false;
            // 
            // btnPnlCameraBrightLights
            // 
            this.btnPnlCameraBrightLights.ButtonText1 = "Bright Lights On";
            this.btnPnlCameraBrightLights.ButtonText2 = "Bright Lights Off";
            this.btnPnlCameraBrightLights.Location = new System.Drawing.Point(8, 152);
            this.btnPnlCameraBrightLights.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnPnlCameraBrightLights.Name = "btnPnlCameraBrightLights";
            this.btnPnlCameraBrightLights.Size = new System.Drawing.Size(180, 28);
            this.btnPnlCameraBrightLights.State = true;
            this.btnPnlCameraBrightLights.TabIndex = 21;
            this.btnPnlCameraBrightLights.ToggleButton = false;
            // 
            // lblPnlCameraPivoting
            // 
            this.lblPnlCameraPivoting.Active = true;
            this.lblPnlCameraPivoting.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPnlCameraPivoting.LabelIdentifierText = "Camera Pivoting: ";
            this.lblPnlCameraPivoting.LabelValueText = "-";
            this.lblPnlCameraPivoting.Location = new System.Drawing.Point(376, 40);
            this.lblPnlCameraPivoting.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.lblPnlCameraPivoting.Name = "lblPnlCameraPivoting";
            this.lblPnlCameraPivoting.Size = new System.Drawing.Size(180, 28);
            this.lblPnlCameraPivoting.TabIndex = 20;
            // 
            // lblPnlCameraRotation
            // 
            this.lblPnlCameraRotation.Active = true;
            this.lblPnlCameraRotation.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPnlCameraRotation.LabelIdentifierText = "Camera Rotation: ";
            this.lblPnlCameraRotation.LabelValueText = "-";
            this.lblPnlCameraRotation.Location = new System.Drawing.Point(376, 8);
            this.lblPnlCameraRotation.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.lblPnlCameraRotation.Name = "lblPnlCameraRotation";
            this.lblPnlCameraRotation.Size = new System.Drawing.Size(180, 28);
            this.lblPnlCameraRotation.TabIndex = 19;
            // 
            // trkPnlFocus
            // 
            this.trkPnlFocus.Active = true;
            this.trkPnlFocus.Location = new System.Drawing.Point(8, 184);
            this.trkPnlFocus.Margin = new System.Windows.Forms.Padding(2);
            this.trkPnlFocus.Name = "trkPnlFocus";
            this.trkPnlFocus.Size = new System.Drawing.Size(180, 52);
            this.trkPnlFocus.TabIndex = 17;
            this.trkPnlFocus.TrackBarMaxValue = 10;
            this.trkPnlFocus.TrackBarMinValue = 0;
            this.trkPnlFocus.TrackBarValue = 0;
            this.trkPnlFocus.ValueText = "---";
            // 
            // trkPnlAdjustLight
            // 
            this.trkPnlAdjustLight.Active = true;
            this.trkPnlAdjustLight.Location = new System.Drawing.Point(8, 96);
            this.trkPnlAdjustLight.Margin = new System.Windows.Forms.Padding(2);
            this.trkPnlAdjustLight.Name = "trkPnlAdjustLight";
            this.trkPnlAdjustLight.Size = new System.Drawing.Size(180, 52);
            this.trkPnlAdjustLight.TabIndex = 15;
            this.trkPnlAdjustLight.TrackBarMaxValue = 10;
            this.trkPnlAdjustLight.TrackBarMinValue = 0;
            this.trkPnlAdjustLight.TrackBarValue = 0;
            this.trkPnlAdjustLight.ValueText = "---";
            // 
            // trkPnlZoom
            // 
            this.trkPnlZoom.Active = true;
            this.trkPnlZoom.Location = new System.Drawing.Point(8, 40);
            this.trkPnlZoom.Margin = new System.Windows.Forms.Padding(2);
            this.trkPnlZoom.Name = "trkPnlZoom";
            this.trkPnlZoom.Size = new System.Drawing.Size(180, 52);
            this.trkPnlZoom.TabIndex = 14;
            this.trkPnlZoom.TrackBarMaxValue = 10;
            this.trkPnlZoom.TrackBarMinValue = 0;
            this.trkPnlZoom.TrackBarValue = 0;
            this.trkPnlZoom.ValueText = "---";
            // 
            // btnPnlCameraPower
            // 
            this.btnPnlCameraPower.ButtonText1 = "Power Camera On";
            this.btnPnlCameraPower.ButtonText2 = "Power Camera Off";
            this.btnPnlCameraPower.Location = new System.Drawing.Point(8, 8);
            this.btnPnlCameraPower.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnPnlCameraPower.Name = "btnPnlCameraPower";
            this.btnPnlCameraPower.Size = new System.Drawing.Size(180, 28);
            this.btnPnlCameraPower.State = true;
            this.btnPnlCameraPower.TabIndex = 13;
            this.btnPnlCameraPower.ToggleButton = false;
            // 
            // lblPnlCameraType
            // 
            this.lblPnlCameraType.Active = true;
            this.lblPnlCameraType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPnlCameraType.LabelIdentifierText = "Camera Type: ";
            this.lblPnlCameraType.LabelValueText = "-";
            this.lblPnlCameraType.Location = new System.Drawing.Point(8, 408);
            this.lblPnlCameraType.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.lblPnlCameraType.Name = "lblPnlCameraType";
            this.lblPnlCameraType.Size = new System.Drawing.Size(180, 28);
            this.lblPnlCameraType.TabIndex = 11;
            // 
            // lblPnlBatteryCapacity
            // 
            this.lblPnlBatteryCapacity.Active = true;
            this.lblPnlBatteryCapacity.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPnlBatteryCapacity.LabelIdentifierText = "Battery Capacity: ";
            this.lblPnlBatteryCapacity.LabelValueText = "-";
            this.lblPnlBatteryCapacity.Location = new System.Drawing.Point(8, 376);
            this.lblPnlBatteryCapacity.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.lblPnlBatteryCapacity.Name = "lblPnlBatteryCapacity";
            this.lblPnlBatteryCapacity.Size = new System.Drawing.Size(180, 28);
            this.lblPnlBatteryCapacity.TabIndex = 10;
            // 
            // lblPnlCrawlerSlope
            // 
            this.lblPnlCrawlerSlope.Active = true;
            this.lblPnlCrawlerSlope.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPnlCrawlerSlope.LabelIdentifierText = "Crawler Slope: ";
            this.lblPnlCrawlerSlope.LabelValueText = "-";
            this.lblPnlCrawlerSlope.Location = new System.Drawing.Point(376, 104);
            this.lblPnlCrawlerSlope.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.lblPnlCrawlerSlope.Name = "lblPnlCrawlerSlope";
            this.lblPnlCrawlerSlope.Size = new System.Drawing.Size(180, 28);
            this.lblPnlCrawlerSlope.TabIndex = 9;
            // 
            // lblPnlTotalDistance
            // 
            this.lblPnlTotalDistance.Active = true;
            this.lblPnlTotalDistance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPnlTotalDistance.LabelIdentifierText = "Total Distance: ";
            this.lblPnlTotalDistance.LabelValueText = "-";
            this.lblPnlTotalDistance.Location = new System.Drawing.Point(376, 168);
            this.lblPnlTotalDistance.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.lblPnlTotalDistance.Name = "lblPnlTotalDistance";
            this.lblPnlTotalDistance.Size = new System.Drawing.Size(180, 28);
            this.lblPnlTotalDistance.TabIndex = 8;
            // 
            // lblPnlCurrentDistance
            // 
            this.lblPnlCurrentDistance.Active = true;
            this.lblPnlCurrentDistance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPnlCurrentDistance.LabelIdentifierText = "Current Distance: ";
            this.lblPnlCurrentDistance.LabelValueText = "-";
            this.lblPnlCurrentDistance.Location = new System.Drawing.Point(376, 136);
            this.lblPnlCurrentDistance.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.lblPnlCurrentDistance.Name = "lblPnlCurrentDistance";
            this.lblPnlCurrentDistance.Size = new System.Drawing.Size(180, 28);
            this.lblPnlCurrentDistance.TabIndex = 7;
            // 
            // lblPnlCameraSlope
            // 
            this.lblPnlCameraSlope.Active = true;
            this.lblPnlCameraSlope.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPnlCameraSlope.LabelIdentifierText = "Crawler Slope H: ";
            this.lblPnlCameraSlope.LabelValueText = "-";
            this.lblPnlCameraSlope.Location = new System.Drawing.Point(376, 72);
            this.lblPnlCameraSlope.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.lblPnlCameraSlope.Name = "lblPnlCameraSlope";
            this.lblPnlCameraSlope.Size = new System.Drawing.Size(180, 28);
            this.lblPnlCameraSlope.TabIndex = 6;
            // 
            // lblPnlCrawlerSpeed
            // 
            this.lblPnlCrawlerSpeed.Active = true;
            this.lblPnlCrawlerSpeed.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPnlCrawlerSpeed.LabelIdentifierText = "Speed: ";
            this.lblPnlCrawlerSpeed.LabelValueText = "-";
            this.lblPnlCrawlerSpeed.Location = new System.Drawing.Point(376, 200);
            this.lblPnlCrawlerSpeed.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.lblPnlCrawlerSpeed.Name = "lblPnlCrawlerSpeed";
            this.lblPnlCrawlerSpeed.Size = new System.Drawing.Size(180, 28);
            this.lblPnlCrawlerSpeed.TabIndex = 5;
            // 
            // lblPnlCameraPressure
            // 
            this.lblPnlCameraPressure.Active = true;
            this.lblPnlCameraPressure.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPnlCameraPressure.LabelIdentifierText = "Pressure: ";
            this.lblPnlCameraPressure.LabelValueText = "-";
            this.lblPnlCameraPressure.Location = new System.Drawing.Point(192, 376);
            this.lblPnlCameraPressure.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.lblPnlCameraPressure.Name = "lblPnlCameraPressure";
            this.lblPnlCameraPressure.Size = new System.Drawing.Size(180, 28);
            this.lblPnlCameraPressure.TabIndex = 4;
            // 
            // lblPnlLocatingFrequency
            // 
            this.lblPnlLocatingFrequency.Active = true;
            this.lblPnlLocatingFrequency.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPnlLocatingFrequency.LabelIdentifierText = "Locating Frequency:";
            this.lblPnlLocatingFrequency.LabelValueText = "-";
            this.lblPnlLocatingFrequency.Location = new System.Drawing.Point(8, 336);
            this.lblPnlLocatingFrequency.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.lblPnlLocatingFrequency.Name = "lblPnlLocatingFrequency";
            this.lblPnlLocatingFrequency.Size = new System.Drawing.Size(180, 28);
            this.lblPnlLocatingFrequency.TabIndex = 36;
            // 
            // UIDevice_RenvenoRemote
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(565, 494);
            this.Controls.Add(this.lblPnlLocatingFrequency);
            this.Controls.Add(this.lblWaiting);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.abtnPipeDiameter);
            this.Controls.Add(this.abtnDistance);
            this.Controls.Add(this.lblPnlReelType);
            this.Controls.Add(this.lblPnlCrawlerType);
            this.Controls.Add(this.abtnWheelDiameter);
            this.Controls.Add(this.abtnDriveToPosition);
            this.Controls.Add(this.abtnMaxSpeed);
            this.Controls.Add(this.btnPnlLocatingFrequency);
            this.Controls.Add(this.btnPnlCameraCenter);
            this.Controls.Add(this.dirctlCamera);
            this.Controls.Add(this.btnPnlCameraAlign);
            this.Controls.Add(this.btnPnlScanJoint);
            this.Controls.Add(this.btnPnlCameraBrightLights);
            this.Controls.Add(this.lblPnlCameraPivoting);
            this.Controls.Add(this.lblPnlCameraRotation);
            this.Controls.Add(this.trkPnlFocus);
            this.Controls.Add(this.trkPnlAdjustLight);
            this.Controls.Add(this.trkPnlZoom);
            this.Controls.Add(this.btnPnlCameraPower);
            this.Controls.Add(this.lblPnlCameraType);
            this.Controls.Add(this.lblPnlBatteryCapacity);
            this.Controls.Add(this.lblPnlCrawlerSlope);
            this.Controls.Add(this.lblPnlTotalDistance);
            this.Controls.Add(this.lblPnlCurrentDistance);
            this.Controls.Add(this.lblPnlCameraSlope);
            this.Controls.Add(this.lblPnlCrawlerSpeed);
            this.Controls.Add(this.lblPnlCameraPressure);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "UIDevice_RenvenoRemote";
            this.Text = "Renveno control";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UIDevice_RenvenoRemote_FormClosing);
            this.Load += new System.EventHandler(this.UIDevice_RenvenoRemote_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Timer timer1;
        private TORLATIX.MiraRio.UI.ctlCamControlPanelLabel lblPnlCameraPressure;
        private TORLATIX.MiraRio.UI.ctlCamControlPanelLabel lblPnlCrawlerSpeed;
        private TORLATIX.MiraRio.UI.ctlCamControlPanelLabel lblPnlCameraSlope;
        private TORLATIX.MiraRio.UI.ctlCamControlPanelLabel lblPnlCurrentDistance;
        private TORLATIX.MiraRio.UI.ctlCamControlPanelLabel lblPnlTotalDistance;
        private TORLATIX.MiraRio.UI.ctlCamControlPanelLabel lblPnlCrawlerSlope;
        private TORLATIX.MiraRio.UI.ctlCamControlPanelLabel lblPnlBatteryCapacity;
        private TORLATIX.MiraRio.UI.ctlCamControlPanelLabel lblPnlCameraType;
        private TORLATIX.MiraRio.UI.ctlCamControlPanelButton btnPnlCameraPower;
        private TORLATIX.MiraRio.UI.ctlCamControlPanelTrackBar trkPnlZoom;
        private TORLATIX.MiraRio.UI.ctlCamControlPanelTrackBar trkPnlAdjustLight;
        private TORLATIX.MiraRio.UI.ctlCamControlPanelTrackBar trkPnlFocus;
        private TORLATIX.MiraRio.UI.ctlCamControlPanelLabel lblPnlCameraRotation;
        private TORLATIX.MiraRio.UI.ctlCamControlPanelLabel lblPnlCameraPivoting;
        private TORLATIX.MiraRio.UI.ctlCamControlPanelButton btnPnlCameraBrightLights;
        private TORLATIX.MiraRio.UI.ctlCamControlPanelButton btnPnlScanJoint;
        private TORLATIX.MiraRio.UI.ctlCamControlPanelButton btnPnlCameraAlign;
        private TORLATIX.MiraRio.UI.ctlCamControlPanelDirectionControl dirctlCamera;
        private TORLATIX.MiraRio.UI.ctlCamControlPanelButton btnPnlCameraCenter;
        private TORLATIX.MiraRio.UI.ctlCamControlPanelButton btnPnlLocatingFrequency;
        private TORLATIX.MiraRio.UI.ctlCamControlPanelDataField abtnMaxSpeed;
        private TORLATIX.MiraRio.UI.ctlCamControlPanelDataField abtnDriveToPosition;
        private TORLATIX.MiraRio.UI.ctlCamControlPanelDataField abtnWheelDiameter;
        private TORLATIX.MiraRio.UI.ctlCamControlPanelLabel lblPnlCrawlerType;
        private TORLATIX.MiraRio.UI.ctlCamControlPanelLabel lblPnlReelType;
        private TORLATIX.MiraRio.UI.ctlCamControlPanelDataField abtnDistance;
        private TORLATIX.MiraRio.UI.ctlCamControlPanelDataField abtnPipeDiameter;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblWaiting;
        private TORLATIX.MiraRio.UI.ctlCamControlPanelLabel lblPnlLocatingFrequency;
    }
}
