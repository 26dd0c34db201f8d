using TORLATIX.PhotoAssistant.Core.My;

namespace TORLATIX.MiraRio.UI
{
    internal partial class dlgMeasurementTools : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TrackBar trkCameraHeight;
        private System.Windows.Forms.TrackBar trkWaterLevel;
        private System.Windows.Forms.Button btnStyleNothing;
        private System.Windows.Forms.Button btnStyleMinimal;
        private System.Windows.Forms.Button btnStyleMaximal;
        private System.Windows.Forms.TrackBar trkOffsetVert;
        private System.Windows.Forms.TrackBar trkOffsetHor;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TrackBar trkScale;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblYOffsetValue;
        private System.Windows.Forms.Label lblXOffsetValue;
        private System.Windows.Forms.Label lblScaleValue;
        private System.Windows.Forms.Button btnModeWaterlevel;
        private System.Windows.Forms.Button btnModeTwoPointMeasure;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnClearPoints;
        private System.Windows.Forms.Button btnResetOffsetsAndScale;
        private System.Windows.Forms.TrackBar trkBackOpacity;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblWaterLevelValue;
        private System.Windows.Forms.Label lblCameraHeightValue;
        private System.Windows.Forms.Button btnModeDeformation;
        private System.Windows.Forms.Button btnModeCrossSection;
        private System.Windows.Forms.Button btnModeCrackLength;
        private System.Windows.Forms.Button btnCalibrate;
        private System.Windows.Forms.TrackBar trkCrossSectionDistance;
        private System.Windows.Forms.Label lblCrossSectionDistance;
        private System.Windows.Forms.Button btnConfig;
        private System.Windows.Forms.Button btnTypeLateral;
        private System.Windows.Forms.Button btnTypePipe;
        private System.Windows.Forms.Button btnTypeBend;
        private System.Windows.Forms.Button btnTypeJoint;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox grpMode;
        private System.Windows.Forms.GroupBox grpCameraHeight;
        private System.Windows.Forms.GroupBox grpStyle;
        private System.Windows.Forms.GroupBox grpCrossSectionDistance;
        private System.Windows.Forms.GroupBox grpWaterLevel;
        private System.Windows.Forms.GroupBox grpHour;
        private System.Windows.Forms.TrackBar trkHour;
        private System.Windows.Forms.Label lblHour;
        private System.Windows.Forms.GroupBox grpLateralDiameter;
        private System.Windows.Forms.TrackBar trkLateralDiameter;
        private System.Windows.Forms.Label lblLateralDiameterValue;
        private System.Windows.Forms.GroupBox grpJointDistance;
        private System.Windows.Forms.TrackBar trkJointDistance;
        private System.Windows.Forms.Label lblJointDistanceValue;
        private System.Windows.Forms.GroupBox grpLateralAngle;
        private System.Windows.Forms.TrackBar trkLateralAngle;
        private System.Windows.Forms.Label lblLateralAngleValue;
        private System.Windows.Forms.GroupBox grpBendAngle;
        private System.Windows.Forms.TrackBar trkBendAngle;
        private System.Windows.Forms.Label lblBendAngleValue;
        private System.Windows.Forms.GroupBox grpDirection;
        private System.Windows.Forms.Button btnUpstream;
        private System.Windows.Forms.Button btnDownstream;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.trkCameraHeight = new System.Windows.Forms.TrackBar();
            this.trkWaterLevel = new System.Windows.Forms.TrackBar();
            this.btnStyleNothing = new System.Windows.Forms.Button();
            this.btnStyleMinimal = new System.Windows.Forms.Button();
            this.btnStyleMaximal = new System.Windows.Forms.Button();
            this.trkOffsetVert = new System.Windows.Forms.TrackBar();
            this.trkOffsetHor = new System.Windows.Forms.TrackBar();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.trkScale = new System.Windows.Forms.TrackBar();
            this.label4 = new System.Windows.Forms.Label();
            this.lblYOffsetValue = new System.Windows.Forms.Label();
            this.lblXOffsetValue = new System.Windows.Forms.Label();
            this.lblScaleValue = new System.Windows.Forms.Label();
            this.btnModeWaterlevel = new System.Windows.Forms.Button();
            this.btnModeTwoPointMeasure = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.trkBackOpacity = new System.Windows.Forms.TrackBar();
            this.label6 = new System.Windows.Forms.Label();
            this.btnResetOffsetsAndScale = new System.Windows.Forms.Button();
            this.btnClearPoints = new System.Windows.Forms.Button();
            this.lblWaterLevelValue = new System.Windows.Forms.Label();
            this.lblCameraHeightValue = new System.Windows.Forms.Label();
            this.btnModeDeformation = new System.Windows.Forms.Button();
            this.btnModeCrossSection = new System.Windows.Forms.Button();
            this.btnModeCrackLength = new System.Windows.Forms.Button();
            this.btnCalibrate = new System.Windows.Forms.Button();
            this.trkCrossSectionDistance = new System.Windows.Forms.TrackBar();
            this.lblCrossSectionDistance = new System.Windows.Forms.Label();
            this.btnConfig = new System.Windows.Forms.Button();
            this.btnTypeLateral = new System.Windows.Forms.Button();
            this.btnTypePipe = new System.Windows.Forms.Button();
            this.btnTypeBend = new System.Windows.Forms.Button();
            this.btnTypeJoint = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.grpDirection = new System.Windows.Forms.GroupBox();
            this.btnUpstream = new System.Windows.Forms.Button();
            this.btnDownstream = new System.Windows.Forms.Button();
            this.grpHour = new System.Windows.Forms.GroupBox();
            this.trkHour = new System.Windows.Forms.TrackBar();
            this.lblHour = new System.Windows.Forms.Label();
            this.grpCrossSectionDistance = new System.Windows.Forms.GroupBox();
            this.grpWaterLevel = new System.Windows.Forms.GroupBox();
            this.grpCameraHeight = new System.Windows.Forms.GroupBox();
            this.grpStyle = new System.Windows.Forms.GroupBox();
            this.grpMode = new System.Windows.Forms.GroupBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.grpLateralDiameter = new System.Windows.Forms.GroupBox();
            this.trkLateralDiameter = new System.Windows.Forms.TrackBar();
            this.lblLateralDiameterValue = new System.Windows.Forms.Label();
            this.grpJointDistance = new System.Windows.Forms.GroupBox();
            this.trkJointDistance = new System.Windows.Forms.TrackBar();
            this.lblJointDistanceValue = new System.Windows.Forms.Label();
            this.grpLateralAngle = new System.Windows.Forms.GroupBox();
            this.trkLateralAngle = new System.Windows.Forms.TrackBar();
            this.lblLateralAngleValue = new System.Windows.Forms.Label();
            this.grpBendAngle = new System.Windows.Forms.GroupBox();
            this.trkBendAngle = new System.Windows.Forms.TrackBar();
            this.lblBendAngleValue = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.trkCameraHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkWaterLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkOffsetVert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkOffsetHor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkScale)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkBackOpacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkCrossSectionDistance)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.grpDirection.SuspendLayout();
            this.grpHour.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkHour)).BeginInit();
            this.grpCrossSectionDistance.SuspendLayout();
            this.grpWaterLevel.SuspendLayout();
            this.grpCameraHeight.SuspendLayout();
            this.grpStyle.SuspendLayout();
            this.grpMode.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.grpLateralDiameter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkLateralDiameter)).BeginInit();
            this.grpJointDistance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkJointDistance)).BeginInit();
            this.grpLateralAngle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkLateralAngle)).BeginInit();
            this.grpBendAngle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkBendAngle)).BeginInit();
            this.SuspendLayout();
            // 
            // trkCameraHeight
            // 
            this.trkCameraHeight.AutoSize = false;
            this.trkCameraHeight.Location = new System.Drawing.Point(4, 22);
            this.trkCameraHeight.Maximum = 100;
            this.trkCameraHeight.Name = "trkCameraHeight";
            this.trkCameraHeight.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trkCameraHeight.Size = new System.Drawing.Size(24, 256);
            this.trkCameraHeight.TabIndex = 0;
            this.trkCameraHeight.Value = 50;
            this.trkCameraHeight.Scroll += new System.EventHandler(this.trkCameraHeight_Scroll);
            // 
            // trkWaterLevel
            // 
            this.trkWaterLevel.AutoSize = false;
            this.trkWaterLevel.Location = new System.Drawing.Point(8, 24);
            this.trkWaterLevel.Maximum = 100;
            this.trkWaterLevel.Name = "trkWaterLevel";
            this.trkWaterLevel.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trkWaterLevel.Size = new System.Drawing.Size(24, 256);
            this.trkWaterLevel.TabIndex = 1;
            this.trkWaterLevel.Value = 50;
            this.trkWaterLevel.Scroll += new System.EventHandler(this.trkWaterLevel_Scroll);
            // 
            // btnStyleNothing
            // 
            this.btnStyleNothing.Location = new System.Drawing.Point(4, 14);
            this.btnStyleNothing.Name = "btnStyleNothing";
            this.btnStyleNothing.Size = new System.Drawing.Size(48, 40);
            this.btnStyleNothing.TabIndex = 4;
            this.btnStyleNothing.Text = "Nothing";
            this.btnStyleNothing.UseVisualStyleBackColor = true;
            this.btnStyleNothing.Click += new System.EventHandler(this.btnStyleNothing_Click);
            // 
            // btnStyleMinimal
            // 
            this.btnStyleMinimal.Location = new System.Drawing.Point(52, 14);
            this.btnStyleMinimal.Name = "btnStyleMinimal";
            this.btnStyleMinimal.Size = new System.Drawing.Size(48, 40);
            this.btnStyleMinimal.TabIndex = 5;
            this.btnStyleMinimal.Text = "Minimal";
            this.btnStyleMinimal.UseVisualStyleBackColor = true;
            this.btnStyleMinimal.Click += new System.EventHandler(this.btnStyleMinimal_Click);
            // 
            // btnStyleMaximal
            // 
            this.btnStyleMaximal.Location = new System.Drawing.Point(100, 14);
            this.btnStyleMaximal.Name = "btnStyleMaximal";
            this.btnStyleMaximal.Size = new System.Drawing.Size(48, 40);
            this.btnStyleMaximal.TabIndex = 6;
            this.btnStyleMaximal.Text = "Maximal";
            this.btnStyleMaximal.UseVisualStyleBackColor = true;
            this.btnStyleMaximal.Click += new System.EventHandler(this.btnStyleMaximal_Click);
            // 
            // trkOffsetVert
            // 
            this.trkOffsetVert.AutoSize = false;
            this.trkOffsetVert.Location = new System.Drawing.Point(88, 16);
            this.trkOffsetVert.Maximum = 250;
            this.trkOffsetVert.Minimum = -250;
            this.trkOffsetVert.Name = "trkOffsetVert";
            this.trkOffsetVert.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trkOffsetVert.Size = new System.Drawing.Size(24, 200);
            this.trkOffsetVert.TabIndex = 8;
            this.trkOffsetVert.TickFrequency = 20;
            this.trkOffsetVert.Scroll += new System.EventHandler(this.trkOffsetVert_Scroll);
            // 
            // trkOffsetHor
            // 
            this.trkOffsetHor.AutoSize = false;
            this.trkOffsetHor.Location = new System.Drawing.Point(8, 216);
            this.trkOffsetHor.Maximum = 350;
            this.trkOffsetHor.Minimum = -350;
            this.trkOffsetHor.Name = "trkOffsetHor";
            this.trkOffsetHor.Size = new System.Drawing.Size(200, 24);
            this.trkOffsetHor.TabIndex = 9;
            this.trkOffsetHor.TickFrequency = 20;
            this.trkOffsetHor.Scroll += new System.EventHandler(this.trkOffsetHor_Scroll);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 184);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "X offset";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(24, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "Y offset";
            // 
            // trkScale
            // 
            this.trkScale.AutoSize = false;
            this.trkScale.Location = new System.Drawing.Point(8, 256);
            this.trkScale.Maximum = 200;
            this.trkScale.Minimum = 30;
            this.trkScale.Name = "trkScale";
            this.trkScale.Size = new System.Drawing.Size(200, 24);
            this.trkScale.TabIndex = 12;
            this.trkScale.TickFrequency = 10;
            this.trkScale.Value = 100;
            this.trkScale.Scroll += new System.EventHandler(this.trkScale_Scroll);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 240);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 13);
            this.label4.TabIndex = 13;
            this.label4.Text = "scale";
            // 
            // lblYOffsetValue
            // 
            this.lblYOffsetValue.AutoSize = true;
            this.lblYOffsetValue.Location = new System.Drawing.Point(24, 40);
            this.lblYOffsetValue.Name = "lblYOffsetValue";
            this.lblYOffsetValue.Size = new System.Drawing.Size(13, 13);
            this.lblYOffsetValue.TabIndex = 14;
            this.lblYOffsetValue.Text = "0";
            // 
            // lblXOffsetValue
            // 
            this.lblXOffsetValue.AutoSize = true;
            this.lblXOffsetValue.Location = new System.Drawing.Point(16, 200);
            this.lblXOffsetValue.Name = "lblXOffsetValue";
            this.lblXOffsetValue.Size = new System.Drawing.Size(13, 13);
            this.lblXOffsetValue.TabIndex = 15;
            this.lblXOffsetValue.Text = "0";
            // 
            // lblScaleValue
            // 
            this.lblScaleValue.AutoSize = true;
            this.lblScaleValue.Location = new System.Drawing.Point(64, 240);
            this.lblScaleValue.Name = "lblScaleValue";
            this.lblScaleValue.Size = new System.Drawing.Size(13, 13);
            this.lblScaleValue.TabIndex = 16;
            this.lblScaleValue.Text = "1";
            // 
            // btnModeWaterlevel
            // 
            this.btnModeWaterlevel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnModeWaterlevel.Location = new System.Drawing.Point(52, 54);
            this.btnModeWaterlevel.Name = "btnModeWaterlevel";
            this.btnModeWaterlevel.Size = new System.Drawing.Size(48, 40);
            this.btnModeWaterlevel.TabIndex = 18;
            this.btnModeWaterlevel.Text = "Waterlevel";
            this.btnModeWaterlevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnModeWaterlevel.UseVisualStyleBackColor = true;
            this.btnModeWaterlevel.Click += new System.EventHandler(this.btnModeWaterlevel_Click);
            // 
            // btnModeTwoPointMeasure
            // 
            this.btnModeTwoPointMeasure.Location = new System.Drawing.Point(4, 14);
            this.btnModeTwoPointMeasure.Name = "btnModeTwoPointMeasure";
            this.btnModeTwoPointMeasure.Size = new System.Drawing.Size(48, 40);
            this.btnModeTwoPointMeasure.TabIndex = 19;
            this.btnModeTwoPointMeasure.Text = "2pt measure";
            this.btnModeTwoPointMeasure.UseVisualStyleBackColor = true;
            this.btnModeTwoPointMeasure.Click += new System.EventHandler(this.btnModeTwoPointMeasure_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.trkBackOpacity);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.btnResetOffsetsAndScale);
            this.groupBox1.Controls.Add(this.trkOffsetVert);
            this.groupBox1.Controls.Add(this.trkOffsetHor);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.lblScaleValue);
            this.groupBox1.Controls.Add(this.trkScale);
            this.groupBox1.Controls.Add(this.lblXOffsetValue);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.lblYOffsetValue);
            this.groupBox1.Location = new System.Drawing.Point(4, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(224, 328);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.TabStop = false;
            // 
            // trkBackOpacity
            // 
            this.trkBackOpacity.AutoSize = false;
            this.trkBackOpacity.Location = new System.Drawing.Point(8, 288);
            this.trkBackOpacity.Maximum = 255;
            this.trkBackOpacity.Name = "trkBackOpacity";
            this.trkBackOpacity.Size = new System.Drawing.Size(200, 24);
            this.trkBackOpacity.TabIndex = 18;
            this.trkBackOpacity.TickFrequency = 10;
            this.trkBackOpacity.Scroll += new System.EventHandler(this.trkBackOpacity_Scroll);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(16, 272);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(68, 13);
            this.label6.TabIndex = 19;
            this.label6.Text = "back opacity";
            // 
            // btnResetOffsetsAndScale
            // 
            this.btnResetOffsetsAndScale.Location = new System.Drawing.Point(128, 176);
            this.btnResetOffsetsAndScale.Name = "btnResetOffsetsAndScale";
            this.btnResetOffsetsAndScale.Size = new System.Drawing.Size(75, 23);
            this.btnResetOffsetsAndScale.TabIndex = 17;
            this.btnResetOffsetsAndScale.Text = "Reset";
            this.btnResetOffsetsAndScale.UseVisualStyleBackColor = true;
            this.btnResetOffsetsAndScale.Click += new System.EventHandler(this.btnResetOffsetsAndScale_Click);
            // 
            // btnClearPoints
            // 
            this.btnClearPoints.Location = new System.Drawing.Point(4, 102);
            this.btnClearPoints.Name = "btnClearPoints";
            this.btnClearPoints.Size = new System.Drawing.Size(48, 40);
            this.btnClearPoints.TabIndex = 21;
            this.btnClearPoints.Text = "clear pts";
            this.btnClearPoints.UseVisualStyleBackColor = true;
            this.btnClearPoints.Click += new System.EventHandler(this.btnClearPoints_Click);
            // 
            // lblWaterLevelValue
            // 
            this.lblWaterLevelValue.AutoSize = true;
            this.lblWaterLevelValue.Location = new System.Drawing.Point(40, 24);
            this.lblWaterLevelValue.Name = "lblWaterLevelValue";
            this.lblWaterLevelValue.Size = new System.Drawing.Size(22, 13);
            this.lblWaterLevelValue.TabIndex = 22;
            this.lblWaterLevelValue.Text = "-----";
            // 
            // lblCameraHeightValue
            // 
            this.lblCameraHeightValue.AutoSize = true;
            this.lblCameraHeightValue.Location = new System.Drawing.Point(44, 22);
            this.lblCameraHeightValue.Name = "lblCameraHeightValue";
            this.lblCameraHeightValue.Size = new System.Drawing.Size(22, 13);
            this.lblCameraHeightValue.TabIndex = 23;
            this.lblCameraHeightValue.Text = "-----";
            // 
            // btnModeDeformation
            // 
            this.btnModeDeformation.Location = new System.Drawing.Point(100, 14);
            this.btnModeDeformation.Name = "btnModeDeformation";
            this.btnModeDeformation.Size = new System.Drawing.Size(48, 40);
            this.btnModeDeformation.TabIndex = 24;
            this.btnModeDeformation.Text = "Deformation";
            this.btnModeDeformation.UseVisualStyleBackColor = true;
            this.btnModeDeformation.Click += new System.EventHandler(this.btnModeDeformation_Click);
            // 
            // btnModeCrossSection
            // 
            this.btnModeCrossSection.Location = new System.Drawing.Point(4, 54);
            this.btnModeCrossSection.Name = "btnModeCrossSection";
            this.btnModeCrossSection.Size = new System.Drawing.Size(48, 40);
            this.btnModeCrossSection.TabIndex = 25;
            this.btnModeCrossSection.Text = "Cross section";
            this.btnModeCrossSection.UseVisualStyleBackColor = true;
            this.btnModeCrossSection.Click += new System.EventHandler(this.btnModeCrossSection_Click);
            // 
            // btnModeCrackLength
            // 
            this.btnModeCrackLength.Location = new System.Drawing.Point(52, 14);
            this.btnModeCrackLength.Name = "btnModeCrackLength";
            this.btnModeCrackLength.Size = new System.Drawing.Size(48, 40);
            this.btnModeCrackLength.TabIndex = 26;
            this.btnModeCrackLength.Text = "Crack length";
            this.btnModeCrackLength.UseVisualStyleBackColor = true;
            this.btnModeCrackLength.Click += new System.EventHandler(this.btnModeCrackLength_Click);
            // 
            // btnCalibrate
            // 
            this.btnCalibrate.Location = new System.Drawing.Point(52, 102);
            this.btnCalibrate.Name = "btnCalibrate";
            this.btnCalibrate.Size = new System.Drawing.Size(48, 40);
            this.btnCalibrate.TabIndex = 27;
            this.btnCalibrate.Text = "Calibrate";
            this.btnCalibrate.UseVisualStyleBackColor = true;
            this.btnCalibrate.Click += new System.EventHandler(this.btnCalibrate_Click);
            // 
            // trkCrossSectionDistance
            // 
            this.trkCrossSectionDistance.AutoSize = false;
            this.trkCrossSectionDistance.Location = new System.Drawing.Point(0, 16);
            this.trkCrossSectionDistance.Maximum = 100;
            this.trkCrossSectionDistance.Name = "trkCrossSectionDistance";
            this.trkCrossSectionDistance.Size = new System.Drawing.Size(276, 24);
            this.trkCrossSectionDistance.TabIndex = 32;
            this.trkCrossSectionDistance.Value = 50;
            this.trkCrossSectionDistance.Scroll += new System.EventHandler(this.trkCrossSectionDistance_Scroll);
            // 
            // lblCrossSectionDistance
            // 
            this.lblCrossSectionDistance.AutoSize = true;
            this.lblCrossSectionDistance.Location = new System.Drawing.Point(128, 0);
            this.lblCrossSectionDistance.Name = "lblCrossSectionDistance";
            this.lblCrossSectionDistance.Size = new System.Drawing.Size(22, 13);
            this.lblCrossSectionDistance.TabIndex = 34;
            this.lblCrossSectionDistance.Text = "-----";
            // 
            // btnConfig
            // 
            this.btnConfig.Location = new System.Drawing.Point(16, 480);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Size = new System.Drawing.Size(75, 23);
            this.btnConfig.TabIndex = 35;
            this.btnConfig.Text = "Config";
            this.btnConfig.UseVisualStyleBackColor = true;
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // btnTypeLateral
            // 
            this.btnTypeLateral.Location = new System.Drawing.Point(64, 424);
            this.btnTypeLateral.Name = "btnTypeLateral";
            this.btnTypeLateral.Size = new System.Drawing.Size(48, 39);
            this.btnTypeLateral.TabIndex = 36;
            this.btnTypeLateral.Text = "Lateral";
            this.btnTypeLateral.UseVisualStyleBackColor = true;
            this.btnTypeLateral.Click += new System.EventHandler(this.btnTypeLateral_Click);
            // 
            // btnTypePipe
            // 
            this.btnTypePipe.Location = new System.Drawing.Point(16, 424);
            this.btnTypePipe.Name = "btnTypePipe";
            this.btnTypePipe.Size = new System.Drawing.Size(48, 39);
            this.btnTypePipe.TabIndex = 37;
            this.btnTypePipe.Text = "Pipe";
            this.btnTypePipe.UseVisualStyleBackColor = true;
            this.btnTypePipe.Click += new System.EventHandler(this.btnTypePipe_Click);
            // 
            // btnTypeBend
            // 
            this.btnTypeBend.Location = new System.Drawing.Point(112, 424);
            this.btnTypeBend.Name = "btnTypeBend";
            this.btnTypeBend.Size = new System.Drawing.Size(48, 39);
            this.btnTypeBend.TabIndex = 38;
            this.btnTypeBend.Text = "Bend";
            this.btnTypeBend.UseVisualStyleBackColor = true;
            this.btnTypeBend.Click += new System.EventHandler(this.btnTypeBend_Click);
            // 
            // btnTypeJoint
            // 
            this.btnTypeJoint.Location = new System.Drawing.Point(160, 424);
            this.btnTypeJoint.Name = "btnTypeJoint";
            this.btnTypeJoint.Size = new System.Drawing.Size(48, 39);
            this.btnTypeJoint.TabIndex = 39;
            this.btnTypeJoint.Text = "Joint";
            this.btnTypeJoint.UseVisualStyleBackColor = true;
            this.btnTypeJoint.Click += new System.EventHandler(this.btnTypeJoint_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(360, 536);
            this.tabControl1.TabIndex = 40;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.grpDirection);
            this.tabPage1.Controls.Add(this.grpHour);
            this.tabPage1.Controls.Add(this.grpCrossSectionDistance);
            this.tabPage1.Controls.Add(this.grpWaterLevel);
            this.tabPage1.Controls.Add(this.grpCameraHeight);
            this.tabPage1.Controls.Add(this.grpStyle);
            this.tabPage1.Controls.Add(this.grpMode);
            this.tabPage1.Controls.Add(this.btnTypeJoint);
            this.tabPage1.Controls.Add(this.btnTypeBend);
            this.tabPage1.Controls.Add(this.btnTypePipe);
            this.tabPage1.Controls.Add(this.btnTypeLateral);
            this.tabPage1.Controls.Add(this.btnConfig);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(352, 510);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // grpDirection
            // 
            this.grpDirection.Controls.Add(this.btnUpstream);
            this.grpDirection.Controls.Add(this.btnDownstream);
            this.grpDirection.Location = new System.Drawing.Point(84, 280);
            this.grpDirection.Name = "grpDirection";
            this.grpDirection.Size = new System.Drawing.Size(144, 64);
            this.grpDirection.TabIndex = 43;
            this.grpDirection.TabStop = false;
            this.grpDirection.Text = "Direction";
            // 
            // btnUpstream
            // 
            this.btnUpstream.Location = new System.Drawing.Point(52, 16);
            this.btnUpstream.Name = "btnUpstream";
            this.btnUpstream.Size = new System.Drawing.Size(48, 40);
            this.btnUpstream.TabIndex = 27;
            this.btnUpstream.Text = "Upstream";
            this.btnUpstream.UseVisualStyleBackColor = true;
            this.btnUpstream.Click += new System.EventHandler(this.btnUpstream_Click);
            // 
            // btnDownstream
            // 
            this.btnDownstream.Location = new System.Drawing.Point(4, 16);
            this.btnDownstream.Name = "btnDownstream";
            this.btnDownstream.Size = new System.Drawing.Size(48, 40);
            this.btnDownstream.TabIndex = 26;
            this.btnDownstream.Text = "Downstream";
            this.btnDownstream.UseVisualStyleBackColor = true;
            this.btnDownstream.Click += new System.EventHandler(this.btnDownstream_Click);
            // 
            // grpHour
            // 
            this.grpHour.Controls.Add(this.trkHour);
            this.grpHour.Controls.Add(this.lblHour);
            this.grpHour.Location = new System.Drawing.Point(12, 2);
            this.grpHour.Name = "grpHour";
            this.grpHour.Size = new System.Drawing.Size(280, 48);
            this.grpHour.TabIndex = 42;
            this.grpHour.TabStop = false;
            this.grpHour.Text = "Hour";
            // 
            // trkHour
            // 
            this.trkHour.AutoSize = false;
            this.trkHour.Location = new System.Drawing.Point(0, 16);
            this.trkHour.Maximum = 120;
            this.trkHour.Name = "trkHour";
            this.trkHour.Size = new System.Drawing.Size(276, 24);
            this.trkHour.TabIndex = 32;
            this.trkHour.Scroll += new System.EventHandler(this.trkHour_Scroll);
            // 
            // lblHour
            // 
            this.lblHour.AutoSize = true;
            this.lblHour.Location = new System.Drawing.Point(128, 0);
            this.lblHour.Name = "lblHour";
            this.lblHour.Size = new System.Drawing.Size(22, 13);
            this.lblHour.TabIndex = 34;
            this.lblHour.Text = "-----";
            // 
            // grpCrossSectionDistance
            // 
            this.grpCrossSectionDistance.Controls.Add(this.trkCrossSectionDistance);
            this.grpCrossSectionDistance.Controls.Add(this.lblCrossSectionDistance);
            this.grpCrossSectionDistance.Location = new System.Drawing.Point(8, 360);
            this.grpCrossSectionDistance.Name = "grpCrossSectionDistance";
            this.grpCrossSectionDistance.Size = new System.Drawing.Size(280, 46);
            this.grpCrossSectionDistance.TabIndex = 41;
            this.grpCrossSectionDistance.TabStop = false;
            this.grpCrossSectionDistance.Text = "Cross section distance";
            // 
            // grpWaterLevel
            // 
            this.grpWaterLevel.Controls.Add(this.trkWaterLevel);
            this.grpWaterLevel.Controls.Add(this.lblWaterLevelValue);
            this.grpWaterLevel.Location = new System.Drawing.Point(4, 58);
            this.grpWaterLevel.Name = "grpWaterLevel";
            this.grpWaterLevel.Size = new System.Drawing.Size(76, 280);
            this.grpWaterLevel.TabIndex = 41;
            this.grpWaterLevel.TabStop = false;
            this.grpWaterLevel.Text = "Water level";
            // 
            // grpCameraHeight
            // 
            this.grpCameraHeight.Controls.Add(this.trkCameraHeight);
            this.grpCameraHeight.Controls.Add(this.lblCameraHeightValue);
            this.grpCameraHeight.Location = new System.Drawing.Point(244, 58);
            this.grpCameraHeight.Name = "grpCameraHeight";
            this.grpCameraHeight.Size = new System.Drawing.Size(96, 280);
            this.grpCameraHeight.TabIndex = 41;
            this.grpCameraHeight.TabStop = false;
            this.grpCameraHeight.Text = "Camera height";
            // 
            // grpStyle
            // 
            this.grpStyle.Controls.Add(this.btnStyleMinimal);
            this.grpStyle.Controls.Add(this.btnStyleMaximal);
            this.grpStyle.Controls.Add(this.btnStyleNothing);
            this.grpStyle.Location = new System.Drawing.Point(84, 66);
            this.grpStyle.Name = "grpStyle";
            this.grpStyle.Size = new System.Drawing.Size(152, 56);
            this.grpStyle.TabIndex = 41;
            this.grpStyle.TabStop = false;
            this.grpStyle.Text = "Style";
            // 
            // grpMode
            // 
            this.grpMode.Controls.Add(this.btnModeCrackLength);
            this.grpMode.Controls.Add(this.btnModeDeformation);
            this.grpMode.Controls.Add(this.btnModeCrossSection);
            this.grpMode.Controls.Add(this.btnClearPoints);
            this.grpMode.Controls.Add(this.btnCalibrate);
            this.grpMode.Controls.Add(this.btnModeTwoPointMeasure);
            this.grpMode.Controls.Add(this.btnModeWaterlevel);
            this.grpMode.Location = new System.Drawing.Point(84, 130);
            this.grpMode.Name = "grpMode";
            this.grpMode.Size = new System.Drawing.Size(152, 144);
            this.grpMode.TabIndex = 41;
            this.grpMode.TabStop = false;
            this.grpMode.Text = "Mode";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(352, 510);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // grpLateralDiameter
            // 
            this.grpLateralDiameter.Controls.Add(this.trkLateralDiameter);
            this.grpLateralDiameter.Controls.Add(this.lblLateralDiameterValue);
            this.grpLateralDiameter.Location = new System.Drawing.Point(376, 80);
            this.grpLateralDiameter.Name = "grpLateralDiameter";
            this.grpLateralDiameter.Size = new System.Drawing.Size(76, 280);
            this.grpLateralDiameter.TabIndex = 42;
            this.grpLateralDiameter.TabStop = false;
            this.grpLateralDiameter.Text = "Lat. diam.";
            // 
            // trkLateralDiameter
            // 
            this.trkLateralDiameter.AutoSize = false;
            this.trkLateralDiameter.Location = new System.Drawing.Point(8, 24);
            this.trkLateralDiameter.Maximum = 100;
            this.trkLateralDiameter.Name = "trkLateralDiameter";
            this.trkLateralDiameter.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trkLateralDiameter.Size = new System.Drawing.Size(24, 256);
            this.trkLateralDiameter.TabIndex = 1;
            this.trkLateralDiameter.Value = 50;
            this.trkLateralDiameter.Scroll += new System.EventHandler(this.trkLateralDiameter_Scroll);
            // 
            // lblLateralDiameterValue
            // 
            this.lblLateralDiameterValue.AutoSize = true;
            this.lblLateralDiameterValue.Location = new System.Drawing.Point(40, 24);
            this.lblLateralDiameterValue.Name = "lblLateralDiameterValue";
            this.lblLateralDiameterValue.Size = new System.Drawing.Size(22, 13);
            this.lblLateralDiameterValue.TabIndex = 22;
            this.lblLateralDiameterValue.Text = "-----";
            // 
            // grpJointDistance
            // 
            this.grpJointDistance.Controls.Add(this.trkJointDistance);
            this.grpJointDistance.Controls.Add(this.lblJointDistanceValue);
            this.grpJointDistance.Location = new System.Drawing.Point(464, 80);
            this.grpJointDistance.Name = "grpJointDistance";
            this.grpJointDistance.Size = new System.Drawing.Size(76, 280);
            this.grpJointDistance.TabIndex = 43;
            this.grpJointDistance.TabStop = false;
            this.grpJointDistance.Text = "Joint dist.";
            // 
            // trkJointDistance
            // 
            this.trkJointDistance.AutoSize = false;
            this.trkJointDistance.Location = new System.Drawing.Point(8, 24);
            this.trkJointDistance.Maximum = 100;
            this.trkJointDistance.Name = "trkJointDistance";
            this.trkJointDistance.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trkJointDistance.Size = new System.Drawing.Size(24, 256);
            this.trkJointDistance.TabIndex = 1;
            this.trkJointDistance.Value = 50;
            this.trkJointDistance.Scroll += new System.EventHandler(this.trkJointDistance_Scroll);
            // 
            // lblJointDistanceValue
            // 
            this.lblJointDistanceValue.AutoSize = true;
            this.lblJointDistanceValue.Location = new System.Drawing.Point(40, 24);
            this.lblJointDistanceValue.Name = "lblJointDistanceValue";
            this.lblJointDistanceValue.Size = new System.Drawing.Size(22, 13);
            this.lblJointDistanceValue.TabIndex = 22;
            this.lblJointDistanceValue.Text = "-----";
            // 
            // grpLateralAngle
            // 
            this.grpLateralAngle.Controls.Add(this.trkLateralAngle);
            this.grpLateralAngle.Controls.Add(this.lblLateralAngleValue);
            this.grpLateralAngle.Location = new System.Drawing.Point(368, 376);
            this.grpLateralAngle.Name = "grpLateralAngle";
            this.grpLateralAngle.Size = new System.Drawing.Size(280, 46);
            this.grpLateralAngle.TabIndex = 44;
            this.grpLateralAngle.TabStop = false;
            this.grpLateralAngle.Text = "Lateral angle";
            // 
            // trkLateralAngle
            // 
            this.trkLateralAngle.AutoSize = false;
            this.trkLateralAngle.Location = new System.Drawing.Point(0, 16);
            this.trkLateralAngle.Maximum = 150;
            this.trkLateralAngle.Minimum = 30;
            this.trkLateralAngle.Name = "trkLateralAngle";
            this.trkLateralAngle.Size = new System.Drawing.Size(276, 24);
            this.trkLateralAngle.TabIndex = 32;
            this.trkLateralAngle.Value = 50;
            this.trkLateralAngle.Scroll += new System.EventHandler(this.trkLateralAngle_Scroll);
            // 
            // lblLateralAngleValue
            // 
            this.lblLateralAngleValue.AutoSize = true;
            this.lblLateralAngleValue.Location = new System.Drawing.Point(128, 0);
            this.lblLateralAngleValue.Name = "lblLateralAngleValue";
            this.lblLateralAngleValue.Size = new System.Drawing.Size(22, 13);
            this.lblLateralAngleValue.TabIndex = 34;
            this.lblLateralAngleValue.Text = "-----";
            // 
            // grpBendAngle
            // 
            this.grpBendAngle.Controls.Add(this.trkBendAngle);
            this.grpBendAngle.Controls.Add(this.lblBendAngleValue);
            this.grpBendAngle.Location = new System.Drawing.Point(368, 432);
            this.grpBendAngle.Name = "grpBendAngle";
            this.grpBendAngle.Size = new System.Drawing.Size(280, 46);
            this.grpBendAngle.TabIndex = 45;
            this.grpBendAngle.TabStop = false;
            this.grpBendAngle.Text = "Bend angle";
            // 
            // trkBendAngle
            // 
            this.trkBendAngle.AutoSize = false;
            this.trkBendAngle.Location = new System.Drawing.Point(0, 16);
            this.trkBendAngle.Maximum = 90;
            this.trkBendAngle.Name = "trkBendAngle";
            this.trkBendAngle.Size = new System.Drawing.Size(276, 24);
            this.trkBendAngle.TabIndex = 32;
            this.trkBendAngle.Value = 50;
            this.trkBendAngle.Scroll += new System.EventHandler(this.trkBendAngle_Scroll);
            // 
            // lblBendAngleValue
            // 
            this.lblBendAngleValue.AutoSize = true;
            this.lblBendAngleValue.Location = new System.Drawing.Point(128, 0);
            this.lblBendAngleValue.Name = "lblBendAngleValue";
            this.lblBendAngleValue.Size = new System.Drawing.Size(22, 13);
            this.lblBendAngleValue.TabIndex = 34;
            this.lblBendAngleValue.Text = "-----";
            // 
            // dlgMeasurementTools
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(668, 539);
            this.Controls.Add(this.grpBendAngle);
            this.Controls.Add(this.grpLateralAngle);
            this.Controls.Add(this.grpJointDistance);
            this.Controls.Add(this.grpLateralDiameter);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "dlgMeasurementTools";
            this.ShowInTaskbar = false;
            this.Text = "Measurement Tools";
            this.Load += new System.EventHandler(this.dlgMeasurementTools_Load);
            ((System.ComponentModel.ISupportInitialize)(this.trkCameraHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkWaterLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkOffsetVert)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkOffsetHor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkScale)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkBackOpacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkCrossSectionDistance)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.grpDirection.ResumeLayout(false);
            this.grpHour.ResumeLayout(false);
            this.grpHour.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkHour)).EndInit();
            this.grpCrossSectionDistance.ResumeLayout(false);
            this.grpCrossSectionDistance.PerformLayout();
            this.grpWaterLevel.ResumeLayout(false);
            this.grpWaterLevel.PerformLayout();
            this.grpCameraHeight.ResumeLayout(false);
            this.grpCameraHeight.PerformLayout();
            this.grpStyle.ResumeLayout(false);
            this.grpMode.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.grpLateralDiameter.ResumeLayout(false);
            this.grpLateralDiameter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkLateralDiameter)).EndInit();
            this.grpJointDistance.ResumeLayout(false);
            this.grpJointDistance.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkJointDistance)).EndInit();
            this.grpLateralAngle.ResumeLayout(false);
            this.grpLateralAngle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkLateralAngle)).EndInit();
            this.grpBendAngle.ResumeLayout(false);
            this.grpBendAngle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkBendAngle)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
