using System.Windows.Forms;
using System.Drawing;
using System;

namespace TORLATIX.MiraRio
{
    public partial class frmAllPanelFunctions : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageF1 = new System.Windows.Forms.TabPage();
            this.grpFunctions = new System.Windows.Forms.GroupBox();
            this.btnFuInclinationLRemoveZeroOffset = new System.Windows.Forms.Button();
            this.btnFuInclinationLSetZeroOffset = new System.Windows.Forms.Button();
            this.btnFuObsAutoManu = new System.Windows.Forms.Button();
            this.btnFuInclinationLZeroAdjust = new System.Windows.Forms.Button();
            this.btnFuTemperatureFWD = new System.Windows.Forms.Button();
            this.btnFuFreeTextPanel = new System.Windows.Forms.Button();
            this.btnFuDontChangeDistCounter = new System.Windows.Forms.Button();
            this.btnFuInclinationCalibration = new System.Windows.Forms.Button();
            this.btnFuOSDKeyboardControl = new System.Windows.Forms.Button();
            this.btnFuDeviceControlPanel = new System.Windows.Forms.Button();
            this.btnFuXchgMainLatDist = new System.Windows.Forms.Button();
            this.btnFuDistAutoManu = new System.Windows.Forms.Button();
            this.btnFuShowOSDIDText = new System.Windows.Forms.Button();
            this.btnFuSetDateAndTime = new System.Windows.Forms.Button();
            this.btnFuParallelLaser = new System.Windows.Forms.Button();
            this.btnFuInclinationREV = new System.Windows.Forms.Button();
            this.btnFuInclinationFWD = new System.Windows.Forms.Button();
            this.btnFuOSDReinit = new System.Windows.Forms.Button();
            this.btnFuOSDObjects = new System.Windows.Forms.Button();
            this.btnFuResetDistance = new System.Windows.Forms.Button();
            this.btnFuSetDistance = new System.Windows.Forms.Button();
            this.grpMasks = new System.Windows.Forms.GroupBox();
            this.btnFuNone = new System.Windows.Forms.Button();
            this.btnMaClearScreen = new System.Windows.Forms.Button();
            this.btnMaCharacterSet2 = new System.Windows.Forms.Button();
            this.btnMaCharacterSet1 = new System.Windows.Forms.Button();
            this.btnMaClient = new System.Windows.Forms.Button();
            this.btnMaContractor = new System.Windows.Forms.Button();
            this.btnMaProjectManager = new System.Windows.Forms.Button();
            this.btnMaSectionData = new System.Windows.Forms.Button();
            this.btnMaObservation = new System.Windows.Forms.Button();
            this.btnMaProjectBar = new System.Windows.Forms.Button();
            this.tabPageObjects = new System.Windows.Forms.TabPage();
            this.grpOSDObjects = new System.Windows.Forms.GroupBox();
            this.btnTgOOGraSpeedGauge = new System.Windows.Forms.Button();
            this.btnTgOOTemperature = new System.Windows.Forms.Button();
            this.btnTgOOHeaderLine = new System.Windows.Forms.Button();
            this.btnTgOOGraArrow6 = new System.Windows.Forms.Button();
            this.btnTgOOGraArrow5 = new System.Windows.Forms.Button();
            this.btnTgOOGraArrow4 = new System.Windows.Forms.Button();
            this.btnTgOOGraArrow3 = new System.Windows.Forms.Button();
            this.btnTgOOGraArrow2 = new System.Windows.Forms.Button();
            this.btnTgOOGraArrow1 = new System.Windows.Forms.Button();
            this.btnTgOOGraViewDirection = new System.Windows.Forms.Button();
            this.btnTgOOCurrentDistance = new System.Windows.Forms.Button();
            this.btnTgOOHideAll = new System.Windows.Forms.Button();
            this.btnTgOORotation = new System.Windows.Forms.Button();
            this.btnTgOOViewDirection = new System.Windows.Forms.Button();
            this.btnTgOOPressure = new System.Windows.Forms.Button();
            this.btnTgOOTilt = new System.Windows.Forms.Button();
            this.btnTgOOPan = new System.Windows.Forms.Button();
            this.btnTgOOLogo = new System.Windows.Forms.Button();
            this.btnTgOOStatusline4 = new System.Windows.Forms.Button();
            this.btnTgOOJointCounter = new System.Windows.Forms.Button();
            this.btnTgOOSpeedBarMainDistance = new System.Windows.Forms.Button();
            this.btnTgOOStatusline3 = new System.Windows.Forms.Button();
            this.btnTgOOStatusline2 = new System.Windows.Forms.Button();
            this.btnTgOOStatusline1 = new System.Windows.Forms.Button();
            this.btnTgOOVCRCounter = new System.Windows.Forms.Button();
            this.btnTgOOPhotoCounter = new System.Windows.Forms.Button();
            this.btnTgOOSpeedMainDistance = new System.Windows.Forms.Button();
            this.btnTgOOTInclination = new System.Windows.Forms.Button();
            this.btnTgOOLInclination = new System.Windows.Forms.Button();
            this.btnTgOOLateralDistance = new System.Windows.Forms.Button();
            this.btnTgOOMainDistance = new System.Windows.Forms.Button();
            this.btnTgOOTime = new System.Windows.Forms.Button();
            this.btnTgOODate = new System.Windows.Forms.Button();
            this.btnTgOOScreen = new System.Windows.Forms.Button();
            this.tabPageFreeTextButtons = new System.Windows.Forms.TabPage();
            this.flowLayoutFreeTextButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.tabPageValues = new System.Windows.Forms.TabPage();
            this.grpValues = new System.Windows.Forms.GroupBox();
            this.btnValLInclinationLWithOffset_DEG = new System.Windows.Forms.Button();
            this.btnValLInclinationLWithOffset = new System.Windows.Forms.Button();
            this.btnValLInclinationLOffset = new System.Windows.Forms.Button();
            this.btnValRotatePos = new System.Windows.Forms.Button();
            this.btnValVoltage = new System.Windows.Forms.Button();
            this.btnValIntCurrentSpeed = new System.Windows.Forms.Button();
            this.btnValIntLateralSpeed = new System.Windows.Forms.Button();
            this.btnValIntMainSpeed = new System.Windows.Forms.Button();
            this.btnValTInclinationDeg = new System.Windows.Forms.Button();
            this.btnValLInclinationDeg = new System.Windows.Forms.Button();
            this.btnValTInclinationDev = new System.Windows.Forms.Button();
            this.btnValLInclinationDev = new System.Windows.Forms.Button();
            this.btnValAnalog4 = new System.Windows.Forms.Button();
            this.btnValAnalog3 = new System.Windows.Forms.Button();
            this.btnValAnalog2 = new System.Windows.Forms.Button();
            this.btnValAnalog1 = new System.Windows.Forms.Button();
            this.btnValSpeed = new System.Windows.Forms.Button();
            this.btnValLiftPos = new System.Windows.Forms.Button();
            this.btnValPressure = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.btnValVCRCounter = new System.Windows.Forms.Button();
            this.btnValPhotoNo = new System.Windows.Forms.Button();
            this.btnValTemperature = new System.Windows.Forms.Button();
            this.btnValTotalDistance = new System.Windows.Forms.Button();
            this.btnValCurrentDistance = new System.Windows.Forms.Button();
            this.btnValHub = new System.Windows.Forms.Button();
            this.btnValCurrent = new System.Windows.Forms.Button();
            this.btnValPanPosAsClock = new System.Windows.Forms.Button();
            this.btnValViewDirection = new System.Windows.Forms.Button();
            this.btnValTiltPos = new System.Windows.Forms.Button();
            this.btnValPanPos = new System.Windows.Forms.Button();
            this.btnValNone = new System.Windows.Forms.Button();
            this.btnValTInclination = new System.Windows.Forms.Button();
            this.btnValLInclination = new System.Windows.Forms.Button();
            this.btnValLateralDistance = new System.Windows.Forms.Button();
            this.btnValMainDistance = new System.Windows.Forms.Button();
            this.tabPageVTG = new System.Windows.Forms.TabPage();
            this.grpVTGToggles = new System.Windows.Forms.GroupBox();
            this.btnRauschDeltaMode = new System.Windows.Forms.Button();
            this.btnTgOOContentField15 = new System.Windows.Forms.Button();
            this.btnTgOOContentField14 = new System.Windows.Forms.Button();
            this.btnTgOOContentField13 = new System.Windows.Forms.Button();
            this.btnTgOOContentField12 = new System.Windows.Forms.Button();
            this.btnTgOOContentField11 = new System.Windows.Forms.Button();
            this.btnTgOOContentField10 = new System.Windows.Forms.Button();
            this.btnTgOOContentField9 = new System.Windows.Forms.Button();
            this.btnTgOOContentField8 = new System.Windows.Forms.Button();
            this.btnTgOOContentField7 = new System.Windows.Forms.Button();
            this.btnTgOOContentField6 = new System.Windows.Forms.Button();
            this.btnTgOOContentField5 = new System.Windows.Forms.Button();
            this.btnTgOOContentField4 = new System.Windows.Forms.Button();
            this.btnTgOOContentField3 = new System.Windows.Forms.Button();
            this.btnTgOOContentField2 = new System.Windows.Forms.Button();
            this.btnTgOOContentField1 = new System.Windows.Forms.Button();
            this.btnTgOOField15 = new System.Windows.Forms.Button();
            this.btnTgOOField14 = new System.Windows.Forms.Button();
            this.btnTgOOField13 = new System.Windows.Forms.Button();
            this.btnTgOOField12 = new System.Windows.Forms.Button();
            this.btnTgOOField11 = new System.Windows.Forms.Button();
            this.btnTgOOField10 = new System.Windows.Forms.Button();
            this.btnTgOOField9 = new System.Windows.Forms.Button();
            this.btnTgOOField8 = new System.Windows.Forms.Button();
            this.btnTgOOField7 = new System.Windows.Forms.Button();
            this.btnTgOOField6 = new System.Windows.Forms.Button();
            this.btnTgOOField5 = new System.Windows.Forms.Button();
            this.btnTgOOField4 = new System.Windows.Forms.Button();
            this.btnTgOOField3 = new System.Windows.Forms.Button();
            this.btnTgOOField2 = new System.Windows.Forms.Button();
            this.btnTgOOField1 = new System.Windows.Forms.Button();
            this.tabPageFreeTextConfig = new System.Windows.Forms.TabPage();
            this.chkLargeFreeTextPanel = new System.Windows.Forms.CheckBox();
            this.chkShowGroupOnButtons = new System.Windows.Forms.CheckBox();
            this.btnMoveDnFt = new System.Windows.Forms.Button();
            this.btnMoveUpFt = new System.Windows.Forms.Button();
            this.btnRemoveAllFt = new System.Windows.Forms.Button();
            this.grpGroupPositions = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.txtFGrp5Y = new System.Windows.Forms.TextBox();
            this.txtFGrp5X = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtFGrp4Y = new System.Windows.Forms.TextBox();
            this.txtFGrp4X = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtFGrp3Y = new System.Windows.Forms.TextBox();
            this.txtFGrp3X = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtFGrp2Y = new System.Windows.Forms.TextBox();
            this.txtFGrp2X = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtFGrp1Y = new System.Windows.Forms.TextBox();
            this.txtFGrp1X = new System.Windows.Forms.TextBox();
            this.lblGroup5 = new System.Windows.Forms.Label();
            this.lblGroup4 = new System.Windows.Forms.Label();
            this.lblGroup3 = new System.Windows.Forms.Label();
            this.lblGroup2 = new System.Windows.Forms.Label();
            this.lblGroup1 = new System.Windows.Forms.Label();
            this.btnSavtFt = new System.Windows.Forms.Button();
            this.btnCheckFt = new System.Windows.Forms.Button();
            this.btnRemoveFt = new System.Windows.Forms.Button();
            this.btnShowFt = new System.Windows.Forms.Button();
            this.grdFreeText = new System.Windows.Forms.DataGridView();
            this.grdFreeTextObjectsColXPos = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grdFreeTextObjectsColYPos = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grdFreeTextObjectsColGroup = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.grdFreeTextObjectsColText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grdFreeTextObjectsColShortText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grdFreeTextObjectsColCLSremove = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.grdFreeTextObjectsColGuid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabServiceFunctions = new System.Windows.Forms.TabPage();
            this.grpServicePanelFunctions = new System.Windows.Forms.GroupBox();
            this.btnFuTest2 = new System.Windows.Forms.Button();
            this.btnFuTest1 = new System.Windows.Forms.Button();
            this.grpValvaRiaCOMM = new System.Windows.Forms.GroupBox();
            this.btnAllDeviceFeatures = new System.Windows.Forms.Button();
            this.chkServiceFeatures = new System.Windows.Forms.CheckBox();
            this.chkDeviceBackgroundTask = new System.Windows.Forms.CheckBox();
            this.lblTORLATIXValvaRiaCOMMInfo = new System.Windows.Forms.Label();
            this.lblTORLATIXTechCSInfo = new System.Windows.Forms.Label();
            this.lblTORLATIXCoreInfo = new System.Windows.Forms.Label();
            this.chkUseOtherDeviceManualObjects = new System.Windows.Forms.CheckBox();
            this.chkUseAlternateDeviceValues = new System.Windows.Forms.CheckBox();
            this.chkUseAlternateDeviceFunctions = new System.Windows.Forms.CheckBox();
            this.cboWrite = new System.Windows.Forms.ComboBox();
            this.btnWriteText = new System.Windows.Forms.Button();
            this.chkOverFillY = new System.Windows.Forms.CheckBox();
            this.chkOverFillX = new System.Windows.Forms.CheckBox();
            this.chkAlignmentTest = new System.Windows.Forms.CheckBox();
            this.chkTransparentBg = new System.Windows.Forms.CheckBox();
            this.btnFillScreen1 = new System.Windows.Forms.Button();
            this.btnWCCLS = new System.Windows.Forms.Button();
            this.grpServiceFunctions1 = new System.Windows.Forms.GroupBox();
            this.btnServiceData = new System.Windows.Forms.Button();
            this.btnGCInfo = new System.Windows.Forms.Button();
            this.btnGCCollect = new System.Windows.Forms.Button();
            this.btnOpenAssembliesFolder = new System.Windows.Forms.Button();
            this.btnOpenAppConfigFolder = new System.Windows.Forms.Button();
            this.btnOpenAppFolder = new System.Windows.Forms.Button();
            this.tabPageSpecials = new System.Windows.Forms.TabPage();
            this.grpSpecialDeviceFunctions = new System.Windows.Forms.GroupBox();
            this.btnFuGrabberSelect2 = new System.Windows.Forms.Button();
            this.btnFuGrabberSelect1 = new System.Windows.Forms.Button();
            this.btnFuGrabberSelectInput = new System.Windows.Forms.Button();
            this.btnFuIbakPanoramo = new System.Windows.Forms.Button();
            this.tabPageF3 = new System.Windows.Forms.TabPage();
            this.grpColors = new System.Windows.Forms.GroupBox();
            this.btnToggleOSDTextBgOnOff = new System.Windows.Forms.Button();
            this.btnSetAllDefaultColors = new System.Windows.Forms.Button();
            this.btnToggleOSDTextBW = new System.Windows.Forms.Button();
            this.btnToggleOSDTextAllBgOnOff = new System.Windows.Forms.Button();
            this.btnToggleOSDStatusBgColor = new System.Windows.Forms.Button();
            this.btnToggleOSDStatusFgColor = new System.Windows.Forms.Button();
            this.btnToggleOSDObjectBgColor = new System.Windows.Forms.Button();
            this.btnToggleOSDObjectFgColor = new System.Windows.Forms.Button();
            this.btnToggleOSDTextBgColor = new System.Windows.Forms.Button();
            this.btnToggleOSDTextFgColor = new System.Windows.Forms.Button();
            this.btnSelectOSDStatusBgColor = new System.Windows.Forms.Button();
            this.btnSelectOSDStatusFgColor = new System.Windows.Forms.Button();
            this.btnSelectOSDObjBgColor = new System.Windows.Forms.Button();
            this.btnSelectOSDObjFgColor = new System.Windows.Forms.Button();
            this.btnSelectOSDTextBgColor = new System.Windows.Forms.Button();
            this.btnToggleOSDTextAllBW = new System.Windows.Forms.Button();
            this.btnSelectOSDTextFgColor = new System.Windows.Forms.Button();
            this.tabPageF2 = new System.Windows.Forms.TabPage();
            this.grpFunctions2 = new System.Windows.Forms.GroupBox();
            this.btnFuMPEGMarker = new System.Windows.Forms.Button();
            this.btnFuConfirmMessage = new System.Windows.Forms.Button();
            this.btnFuAlarmOff = new System.Windows.Forms.Button();
            this.btnFuObjectControlPanel = new System.Windows.Forms.Button();
            this.btnFuTgUseAlternateDevice = new System.Windows.Forms.Button();
            this.btnFuInitialiseDevice = new System.Windows.Forms.Button();
            this.btnFuSendLicense = new System.Windows.Forms.Button();
            this.btnFuCloseDebugMonitor = new System.Windows.Forms.Button();
            this.btnFuInvertMainDistanceDirection = new System.Windows.Forms.Button();
            this.btnFuStartDebugMonitor = new System.Windows.Forms.Button();
            this.btnFuVideoInputToggle = new System.Windows.Forms.Button();
            this.btnFuVideoInput2 = new System.Windows.Forms.Button();
            this.btnFuVideoInput1 = new System.Windows.Forms.Button();
            this.btnFuAltDevForOSDValues = new System.Windows.Forms.Button();
            this.btnFuAltDevForOSDFunctions = new System.Windows.Forms.Button();
            this.btnFuShowAllValues = new System.Windows.Forms.Button();
            this.btnFuObjectMeasurement = new System.Windows.Forms.Button();
            this.btnFuDiameterMeasurement = new System.Windows.Forms.Button();
            this.btnFuPhotoCounterReset = new System.Windows.Forms.Button();
            this.btnFuPhotoCounterDec = new System.Windows.Forms.Button();
            this.btnFuPhotoCounterInc = new System.Windows.Forms.Button();
            this.btnFuJointCounterReset = new System.Windows.Forms.Button();
            this.btnFuJointCounterDec = new System.Windows.Forms.Button();
            this.btnFuJointCounterInc = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPageF1.SuspendLayout();
            this.grpFunctions.SuspendLayout();
            this.grpMasks.SuspendLayout();
            this.tabPageF2.SuspendLayout();
            this.grpFunctions2.SuspendLayout();
            this.tabPageF3.SuspendLayout();
            this.grpColors.SuspendLayout();
            this.tabPageSpecials.SuspendLayout();
            this.grpSpecialDeviceFunctions.SuspendLayout();
            this.tabPageObjects.SuspendLayout();
            this.grpOSDObjects.SuspendLayout();
            this.tabPageFreeTextButtons.SuspendLayout();
            this.tabPageValues.SuspendLayout();
            this.grpValues.SuspendLayout();
            this.tabPageVTG.SuspendLayout();
            this.grpVTGToggles.SuspendLayout();
            this.tabPageFreeTextConfig.SuspendLayout();
            this.grpGroupPositions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFreeText)).BeginInit();
            this.tabServiceFunctions.SuspendLayout();
            this.grpServicePanelFunctions.SuspendLayout();
            this.grpValvaRiaCOMM.SuspendLayout();
            this.grpServiceFunctions1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageF1);
            this.tabControl1.Controls.Add(this.tabPageF2);
            this.tabControl1.Controls.Add(this.tabPageF3);
            this.tabControl1.Controls.Add(this.tabPageSpecials);
            this.tabControl1.Controls.Add(this.tabPageObjects);
            this.tabControl1.Controls.Add(this.tabPageFreeTextButtons);
            this.tabControl1.Controls.Add(this.tabPageValues);
            this.tabControl1.Controls.Add(this.tabPageVTG);
            this.tabControl1.Controls.Add(this.tabPageFreeTextConfig);
            this.tabControl1.Controls.Add(this.tabServiceFunctions);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(664, 432);
            this.tabControl1.TabIndex = 2;
            // 
            // tabPageF1
            // 
            this.tabPageF1.Controls.Add(this.grpFunctions);
            this.tabPageF1.Controls.Add(this.grpMasks);
            this.tabPageF1.Location = new System.Drawing.Point(4, 22);
            this.tabPageF1.Name = "tabPageF1";
            this.tabPageF1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageF1.Size = new System.Drawing.Size(656, 406);
            this.tabPageF1.TabIndex = 0;
            this.tabPageF1.Text = "F1";
            this.tabPageF1.UseVisualStyleBackColor = true;
            // 
            // grpFunctions
            // 
            this.grpFunctions.Controls.Add(this.btnFuInclinationLRemoveZeroOffset);
            this.grpFunctions.Controls.Add(this.btnFuInclinationLSetZeroOffset);
            this.grpFunctions.Controls.Add(this.btnFuObsAutoManu);
            this.grpFunctions.Controls.Add(this.btnFuInclinationLZeroAdjust);
            this.grpFunctions.Controls.Add(this.btnFuTemperatureFWD);
            this.grpFunctions.Controls.Add(this.btnFuFreeTextPanel);
            this.grpFunctions.Controls.Add(this.btnFuDontChangeDistCounter);
            this.grpFunctions.Controls.Add(this.btnFuInclinationCalibration);
            this.grpFunctions.Controls.Add(this.btnFuOSDKeyboardControl);
            this.grpFunctions.Controls.Add(this.btnFuDeviceControlPanel);
            this.grpFunctions.Controls.Add(this.btnFuXchgMainLatDist);
            this.grpFunctions.Controls.Add(this.btnFuDistAutoManu);
            this.grpFunctions.Controls.Add(this.btnFuShowOSDIDText);
            this.grpFunctions.Controls.Add(this.btnFuSetDateAndTime);
            this.grpFunctions.Controls.Add(this.btnFuParallelLaser);
            this.grpFunctions.Controls.Add(this.btnFuInclinationREV);
            this.grpFunctions.Controls.Add(this.btnFuInclinationFWD);
            this.grpFunctions.Controls.Add(this.btnFuOSDReinit);
            this.grpFunctions.Controls.Add(this.btnFuOSDObjects);
            this.grpFunctions.Controls.Add(this.btnFuResetDistance);
            this.grpFunctions.Controls.Add(this.btnFuSetDistance);
            this.grpFunctions.Location = new System.Drawing.Point(232, 0);
            this.grpFunctions.Name = "grpFunctions";
            this.grpFunctions.Size = new System.Drawing.Size(416, 400);
            this.grpFunctions.TabIndex = 1;
            this.grpFunctions.TabStop = false;
            this.grpFunctions.Text = "Functions";
            // 
            // btnFuInclinationLRemoveZeroOffset
            // 
            this.btnFuInclinationLRemoveZeroOffset.Location = new System.Drawing.Point(208, 208);
            this.btnFuInclinationLRemoveZeroOffset.Name = "btnFuInclinationLRemoveZeroOffset";
            this.btnFuInclinationLRemoveZeroOffset.Size = new System.Drawing.Size(200, 24);
            this.btnFuInclinationLRemoveZeroOffset.TabIndex = 44;
            this.btnFuInclinationLRemoveZeroOffset.Tag = "100";
            this.btnFuInclinationLRemoveZeroOffset.Text = "Remove inclination zero offset";
            this.btnFuInclinationLRemoveZeroOffset.UseVisualStyleBackColor = true;
            // 
            // btnFuInclinationLSetZeroOffset
            // 
            this.btnFuInclinationLSetZeroOffset.Location = new System.Drawing.Point(208, 176);
            this.btnFuInclinationLSetZeroOffset.Name = "btnFuInclinationLSetZeroOffset";
            this.btnFuInclinationLSetZeroOffset.Size = new System.Drawing.Size(200, 24);
            this.btnFuInclinationLSetZeroOffset.TabIndex = 43;
            this.btnFuInclinationLSetZeroOffset.Tag = "100";
            this.btnFuInclinationLSetZeroOffset.Text = "Set inclination zero offset";
            this.btnFuInclinationLSetZeroOffset.UseVisualStyleBackColor = true;
            // 
            // btnFuObsAutoManu
            // 
            this.btnFuObsAutoManu.Location = new System.Drawing.Point(8, 176);
            this.btnFuObsAutoManu.Name = "btnFuObsAutoManu";
            this.btnFuObsAutoManu.Size = new System.Drawing.Size(200, 24);
            this.btnFuObsAutoManu.TabIndex = 42;
            this.btnFuObsAutoManu.Tag = "100";
            this.btnFuObsAutoManu.Text = "Observation auto/manual";
            this.btnFuObsAutoManu.UseVisualStyleBackColor = true;
            // 
            // btnFuInclinationLZeroAdjust
            // 
            this.btnFuInclinationLZeroAdjust.Location = new System.Drawing.Point(208, 112);
            this.btnFuInclinationLZeroAdjust.Name = "btnFuInclinationLZeroAdjust";
            this.btnFuInclinationLZeroAdjust.Size = new System.Drawing.Size(200, 24);
            this.btnFuInclinationLZeroAdjust.TabIndex = 41;
            this.btnFuInclinationLZeroAdjust.Tag = "100";
            this.btnFuInclinationLZeroAdjust.Text = "Inclination zero";
            this.btnFuInclinationLZeroAdjust.UseVisualStyleBackColor = true;
            // 
            // btnFuTemperatureFWD
            // 
            this.btnFuTemperatureFWD.Location = new System.Drawing.Point(208, 240);
            this.btnFuTemperatureFWD.Name = "btnFuTemperatureFWD";
            this.btnFuTemperatureFWD.Size = new System.Drawing.Size(200, 24);
            this.btnFuTemperatureFWD.TabIndex = 40;
            this.btnFuTemperatureFWD.Tag = "103";
            this.btnFuTemperatureFWD.Text = "°C";
            this.btnFuTemperatureFWD.UseVisualStyleBackColor = true;
            // 
            // btnFuFreeTextPanel
            // 
            this.btnFuFreeTextPanel.Location = new System.Drawing.Point(8, 336);
            this.btnFuFreeTextPanel.Name = "btnFuFreeTextPanel";
            this.btnFuFreeTextPanel.Size = new System.Drawing.Size(200, 24);
            this.btnFuFreeTextPanel.TabIndex = 39;
            this.btnFuFreeTextPanel.Tag = "100";
            this.btnFuFreeTextPanel.Text = "Free text panel";
            this.btnFuFreeTextPanel.UseVisualStyleBackColor = true;
            // 
            // btnFuDontChangeDistCounter
            // 
            this.btnFuDontChangeDistCounter.Location = new System.Drawing.Point(8, 112);
            this.btnFuDontChangeDistCounter.Name = "btnFuDontChangeDistCounter";
            this.btnFuDontChangeDistCounter.Size = new System.Drawing.Size(200, 24);
            this.btnFuDontChangeDistCounter.TabIndex = 38;
            this.btnFuDontChangeDistCounter.Tag = "100";
            this.btnFuDontChangeDistCounter.Text = "Don\'t chg. dist counter";
            this.btnFuDontChangeDistCounter.UseVisualStyleBackColor = true;
            // 
            // btnFuInclinationCalibration
            // 
            this.btnFuInclinationCalibration.Location = new System.Drawing.Point(208, 144);
            this.btnFuInclinationCalibration.Name = "btnFuInclinationCalibration";
            this.btnFuInclinationCalibration.Size = new System.Drawing.Size(200, 24);
            this.btnFuInclinationCalibration.TabIndex = 35;
            this.btnFuInclinationCalibration.Tag = "100";
            this.btnFuInclinationCalibration.Text = "Inclination calibration";
            this.btnFuInclinationCalibration.UseVisualStyleBackColor = true;
            // 
            // btnFuOSDKeyboardControl
            // 
            this.btnFuOSDKeyboardControl.Location = new System.Drawing.Point(208, 304);
            this.btnFuOSDKeyboardControl.Name = "btnFuOSDKeyboardControl";
            this.btnFuOSDKeyboardControl.Size = new System.Drawing.Size(200, 24);
            this.btnFuOSDKeyboardControl.TabIndex = 34;
            this.btnFuOSDKeyboardControl.Tag = "100";
            this.btnFuOSDKeyboardControl.Text = "OSD keyboard control";
            this.btnFuOSDKeyboardControl.UseVisualStyleBackColor = true;
            // 
            // btnFuDeviceControlPanel
            // 
            this.btnFuDeviceControlPanel.Location = new System.Drawing.Point(208, 272);
            this.btnFuDeviceControlPanel.Name = "btnFuDeviceControlPanel";
            this.btnFuDeviceControlPanel.Size = new System.Drawing.Size(200, 24);
            this.btnFuDeviceControlPanel.TabIndex = 33;
            this.btnFuDeviceControlPanel.Tag = "100";
            this.btnFuDeviceControlPanel.Text = "Device ctl. panel";
            this.btnFuDeviceControlPanel.UseVisualStyleBackColor = true;
            // 
            // btnFuXchgMainLatDist
            // 
            this.btnFuXchgMainLatDist.Location = new System.Drawing.Point(8, 80);
            this.btnFuXchgMainLatDist.Name = "btnFuXchgMainLatDist";
            this.btnFuXchgMainLatDist.Size = new System.Drawing.Size(200, 24);
            this.btnFuXchgMainLatDist.TabIndex = 29;
            this.btnFuXchgMainLatDist.Tag = "100";
            this.btnFuXchgMainLatDist.Text = "Main Dist <-> Lat. Dist";
            this.btnFuXchgMainLatDist.UseVisualStyleBackColor = true;
            // 
            // btnFuDistAutoManu
            // 
            this.btnFuDistAutoManu.Location = new System.Drawing.Point(8, 144);
            this.btnFuDistAutoManu.Name = "btnFuDistAutoManu";
            this.btnFuDistAutoManu.Size = new System.Drawing.Size(200, 24);
            this.btnFuDistAutoManu.TabIndex = 28;
            this.btnFuDistAutoManu.Tag = "100";
            this.btnFuDistAutoManu.Text = "Dist auto/manual";
            this.btnFuDistAutoManu.UseVisualStyleBackColor = true;
            // 
            // btnFuShowOSDIDText
            // 
            this.btnFuShowOSDIDText.Location = new System.Drawing.Point(8, 272);
            this.btnFuShowOSDIDText.Name = "btnFuShowOSDIDText";
            this.btnFuShowOSDIDText.Size = new System.Drawing.Size(200, 24);
            this.btnFuShowOSDIDText.TabIndex = 23;
            this.btnFuShowOSDIDText.Tag = "103";
            this.btnFuShowOSDIDText.Text = "Show OSD ID text";
            this.btnFuShowOSDIDText.UseVisualStyleBackColor = true;
            // 
            // btnFuSetDateAndTime
            // 
            this.btnFuSetDateAndTime.Location = new System.Drawing.Point(8, 304);
            this.btnFuSetDateAndTime.Name = "btnFuSetDateAndTime";
            this.btnFuSetDateAndTime.Size = new System.Drawing.Size(200, 24);
            this.btnFuSetDateAndTime.TabIndex = 20;
            this.btnFuSetDateAndTime.Tag = "103";
            this.btnFuSetDateAndTime.Text = "Set date and time";
            this.btnFuSetDateAndTime.UseVisualStyleBackColor = true;
            // 
            // btnFuParallelLaser
            // 
            this.btnFuParallelLaser.Location = new System.Drawing.Point(208, 16);
            this.btnFuParallelLaser.Name = "btnFuParallelLaser";
            this.btnFuParallelLaser.Size = new System.Drawing.Size(200, 24);
            this.btnFuParallelLaser.TabIndex = 18;
            this.btnFuParallelLaser.Tag = "100";
            this.btnFuParallelLaser.Text = "Parallel laser";
            this.btnFuParallelLaser.UseVisualStyleBackColor = true;
            // 
            // btnFuInclinationREV
            // 
            this.btnFuInclinationREV.Location = new System.Drawing.Point(208, 80);
            this.btnFuInclinationREV.Name = "btnFuInclinationREV";
            this.btnFuInclinationREV.Size = new System.Drawing.Size(200, 24);
            this.btnFuInclinationREV.TabIndex = 17;
            this.btnFuInclinationREV.Tag = "103";
            this.btnFuInclinationREV.Text = "% <<";
            this.btnFuInclinationREV.UseVisualStyleBackColor = true;
            // 
            // btnFuInclinationFWD
            // 
            this.btnFuInclinationFWD.Location = new System.Drawing.Point(208, 48);
            this.btnFuInclinationFWD.Name = "btnFuInclinationFWD";
            this.btnFuInclinationFWD.Size = new System.Drawing.Size(200, 24);
            this.btnFuInclinationFWD.TabIndex = 16;
            this.btnFuInclinationFWD.Tag = "103";
            this.btnFuInclinationFWD.Text = "% >>";
            this.btnFuInclinationFWD.UseVisualStyleBackColor = true;
            // 
            // btnFuOSDReinit
            // 
            this.btnFuOSDReinit.Location = new System.Drawing.Point(8, 240);
            this.btnFuOSDReinit.Name = "btnFuOSDReinit";
            this.btnFuOSDReinit.Size = new System.Drawing.Size(200, 24);
            this.btnFuOSDReinit.TabIndex = 12;
            this.btnFuOSDReinit.Tag = "103";
            this.btnFuOSDReinit.Text = "OSD reinit";
            this.btnFuOSDReinit.UseVisualStyleBackColor = true;
            // 
            // btnFuOSDObjects
            // 
            this.btnFuOSDObjects.Location = new System.Drawing.Point(8, 208);
            this.btnFuOSDObjects.Name = "btnFuOSDObjects";
            this.btnFuOSDObjects.Size = new System.Drawing.Size(200, 24);
            this.btnFuOSDObjects.TabIndex = 11;
            this.btnFuOSDObjects.Tag = "102";
            this.btnFuOSDObjects.Text = "OSD objects";
            this.btnFuOSDObjects.UseVisualStyleBackColor = true;
            // 
            // btnFuResetDistance
            // 
            this.btnFuResetDistance.Location = new System.Drawing.Point(8, 48);
            this.btnFuResetDistance.Name = "btnFuResetDistance";
            this.btnFuResetDistance.Size = new System.Drawing.Size(200, 24);
            this.btnFuResetDistance.TabIndex = 10;
            this.btnFuResetDistance.Tag = "101";
            this.btnFuResetDistance.Text = "Reset distance";
            this.btnFuResetDistance.UseVisualStyleBackColor = true;
            // 
            // btnFuSetDistance
            // 
            this.btnFuSetDistance.Location = new System.Drawing.Point(8, 16);
            this.btnFuSetDistance.Name = "btnFuSetDistance";
            this.btnFuSetDistance.Size = new System.Drawing.Size(200, 24);
            this.btnFuSetDistance.TabIndex = 9;
            this.btnFuSetDistance.Tag = "100";
            this.btnFuSetDistance.Text = "Set distance";
            this.btnFuSetDistance.UseVisualStyleBackColor = true;
            // 
            // grpMasks
            // 
            this.grpMasks.Controls.Add(this.btnFuNone);
            this.grpMasks.Controls.Add(this.btnMaClearScreen);
            this.grpMasks.Controls.Add(this.btnMaCharacterSet2);
            this.grpMasks.Controls.Add(this.btnMaCharacterSet1);
            this.grpMasks.Controls.Add(this.btnMaClient);
            this.grpMasks.Controls.Add(this.btnMaContractor);
            this.grpMasks.Controls.Add(this.btnMaProjectManager);
            this.grpMasks.Controls.Add(this.btnMaSectionData);
            this.grpMasks.Controls.Add(this.btnMaObservation);
            this.grpMasks.Controls.Add(this.btnMaProjectBar);
            this.grpMasks.Location = new System.Drawing.Point(0, 0);
            this.grpMasks.Name = "grpMasks";
            this.grpMasks.Size = new System.Drawing.Size(216, 400);
            this.grpMasks.TabIndex = 0;
            this.grpMasks.TabStop = false;
            this.grpMasks.Text = "Masks";
            // 
            // btnFuNone
            // 
            this.btnFuNone.Location = new System.Drawing.Point(8, 352);
            this.btnFuNone.Name = "btnFuNone";
            this.btnFuNone.Size = new System.Drawing.Size(136, 24);
            this.btnFuNone.TabIndex = 9;
            this.btnFuNone.Tag = "-2";
            this.btnFuNone.Text = "NO FUNCTION";
            this.btnFuNone.UseVisualStyleBackColor = true;
            // 
            // btnMaClearScreen
            // 
            this.btnMaClearScreen.Location = new System.Drawing.Point(8, 272);
            this.btnMaClearScreen.Name = "btnMaClearScreen";
            this.btnMaClearScreen.Size = new System.Drawing.Size(200, 24);
            this.btnMaClearScreen.TabIndex = 8;
            this.btnMaClearScreen.Tag = "9";
            this.btnMaClearScreen.Text = "Clear screen";
            this.btnMaClearScreen.UseVisualStyleBackColor = true;
            // 
            // btnMaCharacterSet2
            // 
            this.btnMaCharacterSet2.Location = new System.Drawing.Point(8, 240);
            this.btnMaCharacterSet2.Name = "btnMaCharacterSet2";
            this.btnMaCharacterSet2.Size = new System.Drawing.Size(200, 24);
            this.btnMaCharacterSet2.TabIndex = 7;
            this.btnMaCharacterSet2.Tag = "8";
            this.btnMaCharacterSet2.Text = "Character set 2";
            this.btnMaCharacterSet2.UseVisualStyleBackColor = true;
            // 
            // btnMaCharacterSet1
            // 
            this.btnMaCharacterSet1.Location = new System.Drawing.Point(8, 208);
            this.btnMaCharacterSet1.Name = "btnMaCharacterSet1";
            this.btnMaCharacterSet1.Size = new System.Drawing.Size(200, 24);
            this.btnMaCharacterSet1.TabIndex = 6;
            this.btnMaCharacterSet1.Tag = "7";
            this.btnMaCharacterSet1.Text = "Character set 1";
            this.btnMaCharacterSet1.UseVisualStyleBackColor = true;
            // 
            // btnMaClient
            // 
            this.btnMaClient.Location = new System.Drawing.Point(8, 176);
            this.btnMaClient.Name = "btnMaClient";
            this.btnMaClient.Size = new System.Drawing.Size(200, 24);
            this.btnMaClient.TabIndex = 5;
            this.btnMaClient.Tag = "6";
            this.btnMaClient.Text = "Client";
            this.btnMaClient.UseVisualStyleBackColor = true;
            // 
            // btnMaContractor
            // 
            this.btnMaContractor.Location = new System.Drawing.Point(8, 144);
            this.btnMaContractor.Name = "btnMaContractor";
            this.btnMaContractor.Size = new System.Drawing.Size(200, 24);
            this.btnMaContractor.TabIndex = 4;
            this.btnMaContractor.Tag = "5";
            this.btnMaContractor.Text = "Contractor";
            this.btnMaContractor.UseVisualStyleBackColor = true;
            // 
            // btnMaProjectManager
            // 
            this.btnMaProjectManager.Location = new System.Drawing.Point(8, 112);
            this.btnMaProjectManager.Name = "btnMaProjectManager";
            this.btnMaProjectManager.Size = new System.Drawing.Size(200, 24);
            this.btnMaProjectManager.TabIndex = 3;
            this.btnMaProjectManager.Tag = "4";
            this.btnMaProjectManager.Text = "Project manager";
            this.btnMaProjectManager.UseVisualStyleBackColor = true;
            // 
            // btnMaSectionData
            // 
            this.btnMaSectionData.Location = new System.Drawing.Point(8, 80);
            this.btnMaSectionData.Name = "btnMaSectionData";
            this.btnMaSectionData.Size = new System.Drawing.Size(200, 24);
            this.btnMaSectionData.TabIndex = 2;
            this.btnMaSectionData.Tag = "3";
            this.btnMaSectionData.Text = "Section data";
            this.btnMaSectionData.UseVisualStyleBackColor = true;
            // 
            // btnMaObservation
            // 
            this.btnMaObservation.Location = new System.Drawing.Point(8, 48);
            this.btnMaObservation.Name = "btnMaObservation";
            this.btnMaObservation.Size = new System.Drawing.Size(200, 24);
            this.btnMaObservation.TabIndex = 1;
            this.btnMaObservation.Tag = "2";
            this.btnMaObservation.Text = "Observation";
            this.btnMaObservation.UseVisualStyleBackColor = true;
            // 
            // btnMaProjectBar
            // 
            this.btnMaProjectBar.Location = new System.Drawing.Point(8, 16);
            this.btnMaProjectBar.Name = "btnMaProjectBar";
            this.btnMaProjectBar.Size = new System.Drawing.Size(200, 24);
            this.btnMaProjectBar.TabIndex = 0;
            this.btnMaProjectBar.Tag = "1";
            this.btnMaProjectBar.Text = "Project bar";
            this.btnMaProjectBar.UseVisualStyleBackColor = true;
            // 
            // tabPageObjects
            // 
            this.tabPageObjects.Controls.Add(this.grpOSDObjects);
            this.tabPageObjects.Location = new System.Drawing.Point(4, 22);
            this.tabPageObjects.Name = "tabPageObjects";
            this.tabPageObjects.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageObjects.Size = new System.Drawing.Size(656, 406);
            this.tabPageObjects.TabIndex = 1;
            this.tabPageObjects.Text = "Obj";
            this.tabPageObjects.UseVisualStyleBackColor = true;
            // 
            // grpOSDObjects
            // 
            this.grpOSDObjects.Controls.Add(this.btnTgOOGraSpeedGauge);
            this.grpOSDObjects.Controls.Add(this.btnTgOOTemperature);
            this.grpOSDObjects.Controls.Add(this.btnTgOOHeaderLine);
            this.grpOSDObjects.Controls.Add(this.btnTgOOGraArrow6);
            this.grpOSDObjects.Controls.Add(this.btnTgOOGraArrow5);
            this.grpOSDObjects.Controls.Add(this.btnTgOOGraArrow4);
            this.grpOSDObjects.Controls.Add(this.btnTgOOGraArrow3);
            this.grpOSDObjects.Controls.Add(this.btnTgOOGraArrow2);
            this.grpOSDObjects.Controls.Add(this.btnTgOOGraArrow1);
            this.grpOSDObjects.Controls.Add(this.btnTgOOGraViewDirection);
            this.grpOSDObjects.Controls.Add(this.btnTgOOCurrentDistance);
            this.grpOSDObjects.Controls.Add(this.btnTgOOHideAll);
            this.grpOSDObjects.Controls.Add(this.btnTgOORotation);
            this.grpOSDObjects.Controls.Add(this.btnTgOOViewDirection);
            this.grpOSDObjects.Controls.Add(this.btnTgOOPressure);
            this.grpOSDObjects.Controls.Add(this.btnTgOOTilt);
            this.grpOSDObjects.Controls.Add(this.btnTgOOPan);
            this.grpOSDObjects.Controls.Add(this.btnTgOOLogo);
            this.grpOSDObjects.Controls.Add(this.btnTgOOStatusline4);
            this.grpOSDObjects.Controls.Add(this.btnTgOOJointCounter);
            this.grpOSDObjects.Controls.Add(this.btnTgOOSpeedBarMainDistance);
            this.grpOSDObjects.Controls.Add(this.btnTgOOStatusline3);
            this.grpOSDObjects.Controls.Add(this.btnTgOOStatusline2);
            this.grpOSDObjects.Controls.Add(this.btnTgOOStatusline1);
            this.grpOSDObjects.Controls.Add(this.btnTgOOVCRCounter);
            this.grpOSDObjects.Controls.Add(this.btnTgOOPhotoCounter);
            this.grpOSDObjects.Controls.Add(this.btnTgOOSpeedMainDistance);
            this.grpOSDObjects.Controls.Add(this.btnTgOOTInclination);
            this.grpOSDObjects.Controls.Add(this.btnTgOOLInclination);
            this.grpOSDObjects.Controls.Add(this.btnTgOOLateralDistance);
            this.grpOSDObjects.Controls.Add(this.btnTgOOMainDistance);
            this.grpOSDObjects.Controls.Add(this.btnTgOOTime);
            this.grpOSDObjects.Controls.Add(this.btnTgOODate);
            this.grpOSDObjects.Controls.Add(this.btnTgOOScreen);
            this.grpOSDObjects.Location = new System.Drawing.Point(0, 0);
            this.grpOSDObjects.Name = "grpOSDObjects";
            this.grpOSDObjects.Size = new System.Drawing.Size(648, 400);
            this.grpOSDObjects.TabIndex = 1;
            this.grpOSDObjects.TabStop = false;
            this.grpOSDObjects.Text = "OSD Objects";
            // 
            // btnTgOOGraSpeedGauge
            // 
            this.btnTgOOGraSpeedGauge.Location = new System.Drawing.Point(488, 240);
            this.btnTgOOGraSpeedGauge.Name = "btnTgOOGraSpeedGauge";
            this.btnTgOOGraSpeedGauge.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOGraSpeedGauge.TabIndex = 43;
            this.btnTgOOGraSpeedGauge.Tag = "100";
            this.btnTgOOGraSpeedGauge.Text = "Speed gauge";
            this.btnTgOOGraSpeedGauge.UseVisualStyleBackColor = true;
            // 
            // btnTgOOTemperature
            // 
            this.btnTgOOTemperature.Location = new System.Drawing.Point(328, 48);
            this.btnTgOOTemperature.Name = "btnTgOOTemperature";
            this.btnTgOOTemperature.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOTemperature.TabIndex = 42;
            this.btnTgOOTemperature.Tag = "100";
            this.btnTgOOTemperature.Text = "Temperature";
            this.btnTgOOTemperature.UseVisualStyleBackColor = true;
            // 
            // btnTgOOHeaderLine
            // 
            this.btnTgOOHeaderLine.Location = new System.Drawing.Point(328, 16);
            this.btnTgOOHeaderLine.Name = "btnTgOOHeaderLine";
            this.btnTgOOHeaderLine.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOHeaderLine.TabIndex = 41;
            this.btnTgOOHeaderLine.Tag = "100";
            this.btnTgOOHeaderLine.Text = "Header line";
            this.btnTgOOHeaderLine.UseVisualStyleBackColor = true;
            // 
            // btnTgOOGraArrow6
            // 
            this.btnTgOOGraArrow6.Location = new System.Drawing.Point(488, 208);
            this.btnTgOOGraArrow6.Name = "btnTgOOGraArrow6";
            this.btnTgOOGraArrow6.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOGraArrow6.TabIndex = 40;
            this.btnTgOOGraArrow6.Tag = "100";
            this.btnTgOOGraArrow6.Text = "Arrow 6";
            this.btnTgOOGraArrow6.UseVisualStyleBackColor = true;
            // 
            // btnTgOOGraArrow5
            // 
            this.btnTgOOGraArrow5.Location = new System.Drawing.Point(488, 176);
            this.btnTgOOGraArrow5.Name = "btnTgOOGraArrow5";
            this.btnTgOOGraArrow5.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOGraArrow5.TabIndex = 39;
            this.btnTgOOGraArrow5.Tag = "100";
            this.btnTgOOGraArrow5.Text = "Arrow 5";
            this.btnTgOOGraArrow5.UseVisualStyleBackColor = true;
            // 
            // btnTgOOGraArrow4
            // 
            this.btnTgOOGraArrow4.Location = new System.Drawing.Point(488, 144);
            this.btnTgOOGraArrow4.Name = "btnTgOOGraArrow4";
            this.btnTgOOGraArrow4.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOGraArrow4.TabIndex = 38;
            this.btnTgOOGraArrow4.Tag = "100";
            this.btnTgOOGraArrow4.Text = "Arrow 4";
            this.btnTgOOGraArrow4.UseVisualStyleBackColor = true;
            // 
            // btnTgOOGraArrow3
            // 
            this.btnTgOOGraArrow3.Location = new System.Drawing.Point(488, 112);
            this.btnTgOOGraArrow3.Name = "btnTgOOGraArrow3";
            this.btnTgOOGraArrow3.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOGraArrow3.TabIndex = 37;
            this.btnTgOOGraArrow3.Tag = "100";
            this.btnTgOOGraArrow3.Text = "Arrow 3";
            this.btnTgOOGraArrow3.UseVisualStyleBackColor = true;
            // 
            // btnTgOOGraArrow2
            // 
            this.btnTgOOGraArrow2.Location = new System.Drawing.Point(488, 80);
            this.btnTgOOGraArrow2.Name = "btnTgOOGraArrow2";
            this.btnTgOOGraArrow2.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOGraArrow2.TabIndex = 36;
            this.btnTgOOGraArrow2.Tag = "100";
            this.btnTgOOGraArrow2.Text = "Arrow 2";
            this.btnTgOOGraArrow2.UseVisualStyleBackColor = true;
            // 
            // btnTgOOGraArrow1
            // 
            this.btnTgOOGraArrow1.Location = new System.Drawing.Point(488, 48);
            this.btnTgOOGraArrow1.Name = "btnTgOOGraArrow1";
            this.btnTgOOGraArrow1.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOGraArrow1.TabIndex = 35;
            this.btnTgOOGraArrow1.Tag = "100";
            this.btnTgOOGraArrow1.Text = "Arrow 1";
            this.btnTgOOGraArrow1.UseVisualStyleBackColor = true;
            // 
            // btnTgOOGraViewDirection
            // 
            this.btnTgOOGraViewDirection.Location = new System.Drawing.Point(488, 16);
            this.btnTgOOGraViewDirection.Name = "btnTgOOGraViewDirection";
            this.btnTgOOGraViewDirection.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOGraViewDirection.TabIndex = 34;
            this.btnTgOOGraViewDirection.Tag = "100";
            this.btnTgOOGraViewDirection.Text = "View direction";
            this.btnTgOOGraViewDirection.UseVisualStyleBackColor = true;
            // 
            // btnTgOOCurrentDistance
            // 
            this.btnTgOOCurrentDistance.Location = new System.Drawing.Point(168, 80);
            this.btnTgOOCurrentDistance.Name = "btnTgOOCurrentDistance";
            this.btnTgOOCurrentDistance.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOCurrentDistance.TabIndex = 33;
            this.btnTgOOCurrentDistance.Tag = "100";
            this.btnTgOOCurrentDistance.Text = "Current Distance";
            this.btnTgOOCurrentDistance.UseVisualStyleBackColor = true;
            // 
            // btnTgOOHideAll
            // 
            this.btnTgOOHideAll.Location = new System.Drawing.Point(336, 368);
            this.btnTgOOHideAll.Name = "btnTgOOHideAll";
            this.btnTgOOHideAll.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOHideAll.TabIndex = 32;
            this.btnTgOOHideAll.Tag = "100";
            this.btnTgOOHideAll.Text = "Hide/show OSD objects";
            this.btnTgOOHideAll.UseVisualStyleBackColor = true;
            // 
            // btnTgOORotation
            // 
            this.btnTgOORotation.Location = new System.Drawing.Point(8, 272);
            this.btnTgOORotation.Name = "btnTgOORotation";
            this.btnTgOORotation.Size = new System.Drawing.Size(160, 24);
            this.btnTgOORotation.TabIndex = 31;
            this.btnTgOORotation.Tag = "100";
            this.btnTgOORotation.Text = "Rotation";
            this.btnTgOORotation.UseVisualStyleBackColor = true;
            // 
            // btnTgOOViewDirection
            // 
            this.btnTgOOViewDirection.Location = new System.Drawing.Point(8, 304);
            this.btnTgOOViewDirection.Name = "btnTgOOViewDirection";
            this.btnTgOOViewDirection.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOViewDirection.TabIndex = 30;
            this.btnTgOOViewDirection.Tag = "100";
            this.btnTgOOViewDirection.Text = "View direction";
            this.btnTgOOViewDirection.UseVisualStyleBackColor = true;
            // 
            // btnTgOOPressure
            // 
            this.btnTgOOPressure.Location = new System.Drawing.Point(8, 336);
            this.btnTgOOPressure.Name = "btnTgOOPressure";
            this.btnTgOOPressure.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOPressure.TabIndex = 29;
            this.btnTgOOPressure.Tag = "100";
            this.btnTgOOPressure.Text = "Pressure";
            this.btnTgOOPressure.UseVisualStyleBackColor = true;
            // 
            // btnTgOOTilt
            // 
            this.btnTgOOTilt.Location = new System.Drawing.Point(8, 240);
            this.btnTgOOTilt.Name = "btnTgOOTilt";
            this.btnTgOOTilt.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOTilt.TabIndex = 28;
            this.btnTgOOTilt.Tag = "100";
            this.btnTgOOTilt.Text = "Tilt";
            this.btnTgOOTilt.UseVisualStyleBackColor = true;
            // 
            // btnTgOOPan
            // 
            this.btnTgOOPan.Location = new System.Drawing.Point(8, 208);
            this.btnTgOOPan.Name = "btnTgOOPan";
            this.btnTgOOPan.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOPan.TabIndex = 27;
            this.btnTgOOPan.Tag = "100";
            this.btnTgOOPan.Text = "Pan";
            this.btnTgOOPan.UseVisualStyleBackColor = true;
            // 
            // btnTgOOLogo
            // 
            this.btnTgOOLogo.Location = new System.Drawing.Point(8, 176);
            this.btnTgOOLogo.Name = "btnTgOOLogo";
            this.btnTgOOLogo.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOLogo.TabIndex = 26;
            this.btnTgOOLogo.Tag = "100";
            this.btnTgOOLogo.Text = "Logo";
            this.btnTgOOLogo.UseVisualStyleBackColor = true;
            // 
            // btnTgOOStatusline4
            // 
            this.btnTgOOStatusline4.Location = new System.Drawing.Point(168, 368);
            this.btnTgOOStatusline4.Name = "btnTgOOStatusline4";
            this.btnTgOOStatusline4.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOStatusline4.TabIndex = 25;
            this.btnTgOOStatusline4.Tag = "100";
            this.btnTgOOStatusline4.Text = "Statusline 4";
            this.btnTgOOStatusline4.UseVisualStyleBackColor = true;
            // 
            // btnTgOOJointCounter
            // 
            this.btnTgOOJointCounter.Location = new System.Drawing.Point(8, 144);
            this.btnTgOOJointCounter.Name = "btnTgOOJointCounter";
            this.btnTgOOJointCounter.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOJointCounter.TabIndex = 24;
            this.btnTgOOJointCounter.Tag = "100";
            this.btnTgOOJointCounter.Text = "Joint Counter";
            this.btnTgOOJointCounter.UseVisualStyleBackColor = true;
            // 
            // btnTgOOSpeedBarMainDistance
            // 
            this.btnTgOOSpeedBarMainDistance.Location = new System.Drawing.Point(168, 208);
            this.btnTgOOSpeedBarMainDistance.Name = "btnTgOOSpeedBarMainDistance";
            this.btnTgOOSpeedBarMainDistance.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOSpeedBarMainDistance.TabIndex = 23;
            this.btnTgOOSpeedBarMainDistance.Tag = "100";
            this.btnTgOOSpeedBarMainDistance.Text = "Speed Bar";
            this.btnTgOOSpeedBarMainDistance.UseVisualStyleBackColor = true;
            // 
            // btnTgOOStatusline3
            // 
            this.btnTgOOStatusline3.Location = new System.Drawing.Point(168, 336);
            this.btnTgOOStatusline3.Name = "btnTgOOStatusline3";
            this.btnTgOOStatusline3.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOStatusline3.TabIndex = 22;
            this.btnTgOOStatusline3.Tag = "100";
            this.btnTgOOStatusline3.Text = "Statusline 3";
            this.btnTgOOStatusline3.UseVisualStyleBackColor = true;
            // 
            // btnTgOOStatusline2
            // 
            this.btnTgOOStatusline2.Location = new System.Drawing.Point(168, 304);
            this.btnTgOOStatusline2.Name = "btnTgOOStatusline2";
            this.btnTgOOStatusline2.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOStatusline2.TabIndex = 21;
            this.btnTgOOStatusline2.Tag = "100";
            this.btnTgOOStatusline2.Text = "Statusline 2";
            this.btnTgOOStatusline2.UseVisualStyleBackColor = true;
            // 
            // btnTgOOStatusline1
            // 
            this.btnTgOOStatusline1.Location = new System.Drawing.Point(168, 272);
            this.btnTgOOStatusline1.Name = "btnTgOOStatusline1";
            this.btnTgOOStatusline1.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOStatusline1.TabIndex = 20;
            this.btnTgOOStatusline1.Tag = "100";
            this.btnTgOOStatusline1.Text = "Statusline 1";
            this.btnTgOOStatusline1.UseVisualStyleBackColor = true;
            // 
            // btnTgOOVCRCounter
            // 
            this.btnTgOOVCRCounter.Location = new System.Drawing.Point(8, 112);
            this.btnTgOOVCRCounter.Name = "btnTgOOVCRCounter";
            this.btnTgOOVCRCounter.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOVCRCounter.TabIndex = 19;
            this.btnTgOOVCRCounter.Tag = "100";
            this.btnTgOOVCRCounter.Text = "VCR Counter";
            this.btnTgOOVCRCounter.UseVisualStyleBackColor = true;
            // 
            // btnTgOOPhotoCounter
            // 
            this.btnTgOOPhotoCounter.Location = new System.Drawing.Point(168, 240);
            this.btnTgOOPhotoCounter.Name = "btnTgOOPhotoCounter";
            this.btnTgOOPhotoCounter.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOPhotoCounter.TabIndex = 18;
            this.btnTgOOPhotoCounter.Tag = "100";
            this.btnTgOOPhotoCounter.Text = "Photo Counter";
            this.btnTgOOPhotoCounter.UseVisualStyleBackColor = true;
            // 
            // btnTgOOSpeedMainDistance
            // 
            this.btnTgOOSpeedMainDistance.Location = new System.Drawing.Point(168, 176);
            this.btnTgOOSpeedMainDistance.Name = "btnTgOOSpeedMainDistance";
            this.btnTgOOSpeedMainDistance.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOSpeedMainDistance.TabIndex = 17;
            this.btnTgOOSpeedMainDistance.Tag = "100";
            this.btnTgOOSpeedMainDistance.Text = "Speed";
            this.btnTgOOSpeedMainDistance.UseVisualStyleBackColor = true;
            // 
            // btnTgOOTInclination
            // 
            this.btnTgOOTInclination.Location = new System.Drawing.Point(168, 144);
            this.btnTgOOTInclination.Name = "btnTgOOTInclination";
            this.btnTgOOTInclination.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOTInclination.TabIndex = 16;
            this.btnTgOOTInclination.Tag = "100";
            this.btnTgOOTInclination.Text = "Inclination (T)";
            this.btnTgOOTInclination.UseVisualStyleBackColor = true;
            // 
            // btnTgOOLInclination
            // 
            this.btnTgOOLInclination.Location = new System.Drawing.Point(168, 112);
            this.btnTgOOLInclination.Name = "btnTgOOLInclination";
            this.btnTgOOLInclination.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOLInclination.TabIndex = 15;
            this.btnTgOOLInclination.Tag = "100";
            this.btnTgOOLInclination.Text = "Inclination (L)";
            this.btnTgOOLInclination.UseVisualStyleBackColor = true;
            // 
            // btnTgOOLateralDistance
            // 
            this.btnTgOOLateralDistance.Location = new System.Drawing.Point(168, 48);
            this.btnTgOOLateralDistance.Name = "btnTgOOLateralDistance";
            this.btnTgOOLateralDistance.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOLateralDistance.TabIndex = 14;
            this.btnTgOOLateralDistance.Tag = "100";
            this.btnTgOOLateralDistance.Text = "Lateral Distance";
            this.btnTgOOLateralDistance.UseVisualStyleBackColor = true;
            // 
            // btnTgOOMainDistance
            // 
            this.btnTgOOMainDistance.Location = new System.Drawing.Point(168, 16);
            this.btnTgOOMainDistance.Name = "btnTgOOMainDistance";
            this.btnTgOOMainDistance.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOMainDistance.TabIndex = 13;
            this.btnTgOOMainDistance.Tag = "100";
            this.btnTgOOMainDistance.Text = "Main Distance";
            this.btnTgOOMainDistance.UseVisualStyleBackColor = true;
            // 
            // btnTgOOTime
            // 
            this.btnTgOOTime.Location = new System.Drawing.Point(8, 80);
            this.btnTgOOTime.Name = "btnTgOOTime";
            this.btnTgOOTime.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOTime.TabIndex = 12;
            this.btnTgOOTime.Tag = "100";
            this.btnTgOOTime.Text = "Time";
            this.btnTgOOTime.UseVisualStyleBackColor = true;
            // 
            // btnTgOODate
            // 
            this.btnTgOODate.Location = new System.Drawing.Point(8, 48);
            this.btnTgOODate.Name = "btnTgOODate";
            this.btnTgOODate.Size = new System.Drawing.Size(160, 24);
            this.btnTgOODate.TabIndex = 11;
            this.btnTgOODate.Tag = "100";
            this.btnTgOODate.Text = "Date";
            this.btnTgOODate.UseVisualStyleBackColor = true;
            // 
            // btnTgOOScreen
            // 
            this.btnTgOOScreen.Location = new System.Drawing.Point(8, 16);
            this.btnTgOOScreen.Name = "btnTgOOScreen";
            this.btnTgOOScreen.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOScreen.TabIndex = 10;
            this.btnTgOOScreen.Tag = "100";
            this.btnTgOOScreen.Text = "Screen";
            this.btnTgOOScreen.UseVisualStyleBackColor = true;
            // 
            // tabPageFreeTextButtons
            // 
            this.tabPageFreeTextButtons.Controls.Add(this.flowLayoutFreeTextButtons);
            this.tabPageFreeTextButtons.Location = new System.Drawing.Point(4, 22);
            this.tabPageFreeTextButtons.Name = "tabPageFreeTextButtons";
            this.tabPageFreeTextButtons.Size = new System.Drawing.Size(656, 406);
            this.tabPageFreeTextButtons.TabIndex = 9;
            this.tabPageFreeTextButtons.Text = "FreeTextBtn";
            this.tabPageFreeTextButtons.UseVisualStyleBackColor = true;
            // 
            // flowLayoutFreeTextButtons
            // 
            this.flowLayoutFreeTextButtons.AllowDrop = true;
            this.flowLayoutFreeTextButtons.AutoScroll = true;
            this.flowLayoutFreeTextButtons.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutFreeTextButtons.Location = new System.Drawing.Point(8, 8);
            this.flowLayoutFreeTextButtons.Name = "flowLayoutFreeTextButtons";
            this.flowLayoutFreeTextButtons.Size = new System.Drawing.Size(640, 392);
            this.flowLayoutFreeTextButtons.TabIndex = 3;
            // 
            // tabPageValues
            // 
            this.tabPageValues.Controls.Add(this.grpValues);
            this.tabPageValues.Location = new System.Drawing.Point(4, 22);
            this.tabPageValues.Name = "tabPageValues";
            this.tabPageValues.Size = new System.Drawing.Size(656, 406);
            this.tabPageValues.TabIndex = 2;
            this.tabPageValues.Text = "Val";
            this.tabPageValues.UseVisualStyleBackColor = true;
            // 
            // grpValues
            // 
            this.grpValues.Controls.Add(this.btnValLInclinationLWithOffset_DEG);
            this.grpValues.Controls.Add(this.btnValLInclinationLWithOffset);
            this.grpValues.Controls.Add(this.btnValLInclinationLOffset);
            this.grpValues.Controls.Add(this.btnValRotatePos);
            this.grpValues.Controls.Add(this.btnValVoltage);
            this.grpValues.Controls.Add(this.btnValIntCurrentSpeed);
            this.grpValues.Controls.Add(this.btnValIntLateralSpeed);
            this.grpValues.Controls.Add(this.btnValIntMainSpeed);
            this.grpValues.Controls.Add(this.btnValTInclinationDeg);
            this.grpValues.Controls.Add(this.btnValLInclinationDeg);
            this.grpValues.Controls.Add(this.btnValTInclinationDev);
            this.grpValues.Controls.Add(this.btnValLInclinationDev);
            this.grpValues.Controls.Add(this.btnValAnalog4);
            this.grpValues.Controls.Add(this.btnValAnalog3);
            this.grpValues.Controls.Add(this.btnValAnalog2);
            this.grpValues.Controls.Add(this.btnValAnalog1);
            this.grpValues.Controls.Add(this.btnValSpeed);
            this.grpValues.Controls.Add(this.btnValLiftPos);
            this.grpValues.Controls.Add(this.btnValPressure);
            this.grpValues.Controls.Add(this.button7);
            this.grpValues.Controls.Add(this.button6);
            this.grpValues.Controls.Add(this.btnValVCRCounter);
            this.grpValues.Controls.Add(this.btnValPhotoNo);
            this.grpValues.Controls.Add(this.btnValTemperature);
            this.grpValues.Controls.Add(this.btnValTotalDistance);
            this.grpValues.Controls.Add(this.btnValCurrentDistance);
            this.grpValues.Controls.Add(this.btnValHub);
            this.grpValues.Controls.Add(this.btnValCurrent);
            this.grpValues.Controls.Add(this.btnValPanPosAsClock);
            this.grpValues.Controls.Add(this.btnValViewDirection);
            this.grpValues.Controls.Add(this.btnValTiltPos);
            this.grpValues.Controls.Add(this.btnValPanPos);
            this.grpValues.Controls.Add(this.btnValNone);
            this.grpValues.Controls.Add(this.btnValTInclination);
            this.grpValues.Controls.Add(this.btnValLInclination);
            this.grpValues.Controls.Add(this.btnValLateralDistance);
            this.grpValues.Controls.Add(this.btnValMainDistance);
            this.grpValues.Location = new System.Drawing.Point(0, 0);
            this.grpValues.Name = "grpValues";
            this.grpValues.Size = new System.Drawing.Size(648, 400);
            this.grpValues.TabIndex = 0;
            this.grpValues.TabStop = false;
            this.grpValues.Text = "Values";
            // 
            // btnValLInclinationLWithOffset_DEG
            // 
            this.btnValLInclinationLWithOffset_DEG.Location = new System.Drawing.Point(328, 304);
            this.btnValLInclinationLWithOffset_DEG.Name = "btnValLInclinationLWithOffset_DEG";
            this.btnValLInclinationLWithOffset_DEG.Size = new System.Drawing.Size(160, 24);
            this.btnValLInclinationLWithOffset_DEG.TabIndex = 37;
            this.btnValLInclinationLWithOffset_DEG.Tag = "10003";
            this.btnValLInclinationLWithOffset_DEG.Text = "Inclination with offset (L, °)";
            this.btnValLInclinationLWithOffset_DEG.UseVisualStyleBackColor = true;
            // 
            // btnValLInclinationLWithOffset
            // 
            this.btnValLInclinationLWithOffset.Location = new System.Drawing.Point(328, 272);
            this.btnValLInclinationLWithOffset.Name = "btnValLInclinationLWithOffset";
            this.btnValLInclinationLWithOffset.Size = new System.Drawing.Size(160, 24);
            this.btnValLInclinationLWithOffset.TabIndex = 36;
            this.btnValLInclinationLWithOffset.Tag = "10003";
            this.btnValLInclinationLWithOffset.Text = "Inclination with offset (L, %)";
            this.btnValLInclinationLWithOffset.UseVisualStyleBackColor = true;
            // 
            // btnValLInclinationLOffset
            // 
            this.btnValLInclinationLOffset.Location = new System.Drawing.Point(328, 240);
            this.btnValLInclinationLOffset.Name = "btnValLInclinationLOffset";
            this.btnValLInclinationLOffset.Size = new System.Drawing.Size(160, 24);
            this.btnValLInclinationLOffset.TabIndex = 35;
            this.btnValLInclinationLOffset.Tag = "10003";
            this.btnValLInclinationLOffset.Text = "Inclination offset (L, %)";
            this.btnValLInclinationLOffset.UseVisualStyleBackColor = true;
            // 
            // btnValRotatePos
            // 
            this.btnValRotatePos.Location = new System.Drawing.Point(168, 368);
            this.btnValRotatePos.Name = "btnValRotatePos";
            this.btnValRotatePos.Size = new System.Drawing.Size(160, 24);
            this.btnValRotatePos.TabIndex = 34;
            this.btnValRotatePos.Tag = "10007";
            this.btnValRotatePos.Text = "Rotate position";
            this.btnValRotatePos.UseVisualStyleBackColor = true;
            // 
            // btnValVoltage
            // 
            this.btnValVoltage.Location = new System.Drawing.Point(168, 80);
            this.btnValVoltage.Name = "btnValVoltage";
            this.btnValVoltage.Size = new System.Drawing.Size(160, 24);
            this.btnValVoltage.TabIndex = 33;
            this.btnValVoltage.Tag = "10001";
            this.btnValVoltage.Text = "Voltage";
            this.btnValVoltage.UseVisualStyleBackColor = true;
            // 
            // btnValIntCurrentSpeed
            // 
            this.btnValIntCurrentSpeed.Location = new System.Drawing.Point(168, 304);
            this.btnValIntCurrentSpeed.Name = "btnValIntCurrentSpeed";
            this.btnValIntCurrentSpeed.Size = new System.Drawing.Size(160, 24);
            this.btnValIntCurrentSpeed.TabIndex = 32;
            this.btnValIntCurrentSpeed.Tag = "10002";
            this.btnValIntCurrentSpeed.Text = "Current distance speed (int)";
            this.btnValIntCurrentSpeed.UseVisualStyleBackColor = true;
            // 
            // btnValIntLateralSpeed
            // 
            this.btnValIntLateralSpeed.Location = new System.Drawing.Point(168, 272);
            this.btnValIntLateralSpeed.Name = "btnValIntLateralSpeed";
            this.btnValIntLateralSpeed.Size = new System.Drawing.Size(160, 24);
            this.btnValIntLateralSpeed.TabIndex = 31;
            this.btnValIntLateralSpeed.Tag = "10002";
            this.btnValIntLateralSpeed.Text = "Lateral distance speed (int)";
            this.btnValIntLateralSpeed.UseVisualStyleBackColor = true;
            // 
            // btnValIntMainSpeed
            // 
            this.btnValIntMainSpeed.Location = new System.Drawing.Point(168, 240);
            this.btnValIntMainSpeed.Name = "btnValIntMainSpeed";
            this.btnValIntMainSpeed.Size = new System.Drawing.Size(160, 24);
            this.btnValIntMainSpeed.TabIndex = 30;
            this.btnValIntMainSpeed.Tag = "10002";
            this.btnValIntMainSpeed.Text = "Main distance speed (int)";
            this.btnValIntMainSpeed.UseVisualStyleBackColor = true;
            // 
            // btnValTInclinationDeg
            // 
            this.btnValTInclinationDeg.Location = new System.Drawing.Point(8, 240);
            this.btnValTInclinationDeg.Name = "btnValTInclinationDeg";
            this.btnValTInclinationDeg.Size = new System.Drawing.Size(160, 24);
            this.btnValTInclinationDeg.TabIndex = 29;
            this.btnValTInclinationDeg.Tag = "10004";
            this.btnValTInclinationDeg.Text = "Inclination (T, °)";
            this.btnValTInclinationDeg.UseVisualStyleBackColor = true;
            // 
            // btnValLInclinationDeg
            // 
            this.btnValLInclinationDeg.Location = new System.Drawing.Point(8, 176);
            this.btnValLInclinationDeg.Name = "btnValLInclinationDeg";
            this.btnValLInclinationDeg.Size = new System.Drawing.Size(160, 24);
            this.btnValLInclinationDeg.TabIndex = 28;
            this.btnValLInclinationDeg.Tag = "10003";
            this.btnValLInclinationDeg.Text = "Inclination (L, °)";
            this.btnValLInclinationDeg.UseVisualStyleBackColor = true;
            // 
            // btnValTInclinationDev
            // 
            this.btnValTInclinationDev.Location = new System.Drawing.Point(504, 248);
            this.btnValTInclinationDev.Name = "btnValTInclinationDev";
            this.btnValTInclinationDev.Size = new System.Drawing.Size(136, 24);
            this.btnValTInclinationDev.TabIndex = 27;
            this.btnValTInclinationDev.Tag = "10003";
            this.btnValTInclinationDev.Text = "Inclination (T, dev)";
            this.btnValTInclinationDev.UseVisualStyleBackColor = true;
            this.btnValTInclinationDev.Visible = false;
            // 
            // btnValLInclinationDev
            // 
            this.btnValLInclinationDev.Location = new System.Drawing.Point(504, 224);
            this.btnValLInclinationDev.Name = "btnValLInclinationDev";
            this.btnValLInclinationDev.Size = new System.Drawing.Size(136, 24);
            this.btnValLInclinationDev.TabIndex = 26;
            this.btnValLInclinationDev.Tag = "10003";
            this.btnValLInclinationDev.Text = "Inclination (L, dev)";
            this.btnValLInclinationDev.UseVisualStyleBackColor = true;
            this.btnValLInclinationDev.Visible = false;
            // 
            // btnValAnalog4
            // 
            this.btnValAnalog4.Location = new System.Drawing.Point(328, 176);
            this.btnValAnalog4.Name = "btnValAnalog4";
            this.btnValAnalog4.Size = new System.Drawing.Size(160, 24);
            this.btnValAnalog4.TabIndex = 25;
            this.btnValAnalog4.Tag = "10004";
            this.btnValAnalog4.Text = "Analog 4";
            this.btnValAnalog4.UseVisualStyleBackColor = true;
            // 
            // btnValAnalog3
            // 
            this.btnValAnalog3.Location = new System.Drawing.Point(328, 144);
            this.btnValAnalog3.Name = "btnValAnalog3";
            this.btnValAnalog3.Size = new System.Drawing.Size(160, 24);
            this.btnValAnalog3.TabIndex = 24;
            this.btnValAnalog3.Tag = "10004";
            this.btnValAnalog3.Text = "Analog 3";
            this.btnValAnalog3.UseVisualStyleBackColor = true;
            // 
            // btnValAnalog2
            // 
            this.btnValAnalog2.Location = new System.Drawing.Point(328, 112);
            this.btnValAnalog2.Name = "btnValAnalog2";
            this.btnValAnalog2.Size = new System.Drawing.Size(160, 24);
            this.btnValAnalog2.TabIndex = 23;
            this.btnValAnalog2.Tag = "10004";
            this.btnValAnalog2.Text = "Analog 2";
            this.btnValAnalog2.UseVisualStyleBackColor = true;
            // 
            // btnValAnalog1
            // 
            this.btnValAnalog1.Location = new System.Drawing.Point(328, 80);
            this.btnValAnalog1.Name = "btnValAnalog1";
            this.btnValAnalog1.Size = new System.Drawing.Size(160, 24);
            this.btnValAnalog1.TabIndex = 22;
            this.btnValAnalog1.Tag = "10004";
            this.btnValAnalog1.Text = "Analog 1";
            this.btnValAnalog1.UseVisualStyleBackColor = true;
            // 
            // btnValSpeed
            // 
            this.btnValSpeed.Location = new System.Drawing.Point(168, 208);
            this.btnValSpeed.Name = "btnValSpeed";
            this.btnValSpeed.Size = new System.Drawing.Size(160, 24);
            this.btnValSpeed.TabIndex = 21;
            this.btnValSpeed.Tag = "10002";
            this.btnValSpeed.Text = "Speed";
            this.btnValSpeed.UseVisualStyleBackColor = true;
            // 
            // btnValLiftPos
            // 
            this.btnValLiftPos.Location = new System.Drawing.Point(168, 176);
            this.btnValLiftPos.Name = "btnValLiftPos";
            this.btnValLiftPos.Size = new System.Drawing.Size(160, 24);
            this.btnValLiftPos.TabIndex = 20;
            this.btnValLiftPos.Tag = "10002";
            this.btnValLiftPos.Text = "Lift Pos";
            this.btnValLiftPos.UseVisualStyleBackColor = true;
            // 
            // btnValPressure
            // 
            this.btnValPressure.Location = new System.Drawing.Point(168, 144);
            this.btnValPressure.Name = "btnValPressure";
            this.btnValPressure.Size = new System.Drawing.Size(160, 24);
            this.btnValPressure.TabIndex = 19;
            this.btnValPressure.Tag = "10002";
            this.btnValPressure.Text = "Pressure";
            this.btnValPressure.UseVisualStyleBackColor = true;
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(504, 280);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(136, 24);
            this.button7.TabIndex = 18;
            this.button7.Tag = "10002";
            this.button7.Text = "Rad. Scan";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Visible = false;
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(504, 304);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(136, 24);
            this.button6.TabIndex = 17;
            this.button6.Tag = "10002";
            this.button6.Text = "WD Status";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Visible = false;
            // 
            // btnValVCRCounter
            // 
            this.btnValVCRCounter.Location = new System.Drawing.Point(328, 16);
            this.btnValVCRCounter.Name = "btnValVCRCounter";
            this.btnValVCRCounter.Size = new System.Drawing.Size(160, 24);
            this.btnValVCRCounter.TabIndex = 16;
            this.btnValVCRCounter.Tag = "10002";
            this.btnValVCRCounter.Text = "VCR Counter";
            this.btnValVCRCounter.UseVisualStyleBackColor = true;
            // 
            // btnValPhotoNo
            // 
            this.btnValPhotoNo.Location = new System.Drawing.Point(328, 48);
            this.btnValPhotoNo.Name = "btnValPhotoNo";
            this.btnValPhotoNo.Size = new System.Drawing.Size(160, 24);
            this.btnValPhotoNo.TabIndex = 15;
            this.btnValPhotoNo.Tag = "10002";
            this.btnValPhotoNo.Text = "Photo No.";
            this.btnValPhotoNo.UseVisualStyleBackColor = true;
            // 
            // btnValTemperature
            // 
            this.btnValTemperature.Location = new System.Drawing.Point(168, 112);
            this.btnValTemperature.Name = "btnValTemperature";
            this.btnValTemperature.Size = new System.Drawing.Size(160, 24);
            this.btnValTemperature.TabIndex = 14;
            this.btnValTemperature.Tag = "10002";
            this.btnValTemperature.Text = "Temperature";
            this.btnValTemperature.UseVisualStyleBackColor = true;
            // 
            // btnValTotalDistance
            // 
            this.btnValTotalDistance.Location = new System.Drawing.Point(8, 112);
            this.btnValTotalDistance.Name = "btnValTotalDistance";
            this.btnValTotalDistance.Size = new System.Drawing.Size(160, 24);
            this.btnValTotalDistance.TabIndex = 13;
            this.btnValTotalDistance.Tag = "10002";
            this.btnValTotalDistance.Text = "Total distance";
            this.btnValTotalDistance.UseVisualStyleBackColor = true;
            // 
            // btnValCurrentDistance
            // 
            this.btnValCurrentDistance.Location = new System.Drawing.Point(8, 80);
            this.btnValCurrentDistance.Name = "btnValCurrentDistance";
            this.btnValCurrentDistance.Size = new System.Drawing.Size(160, 24);
            this.btnValCurrentDistance.TabIndex = 12;
            this.btnValCurrentDistance.Tag = "10002";
            this.btnValCurrentDistance.Text = "Current distance";
            this.btnValCurrentDistance.UseVisualStyleBackColor = true;
            // 
            // btnValHub
            // 
            this.btnValHub.Location = new System.Drawing.Point(168, 48);
            this.btnValHub.Name = "btnValHub";
            this.btnValHub.Size = new System.Drawing.Size(160, 24);
            this.btnValHub.TabIndex = 11;
            this.btnValHub.Tag = "10001";
            this.btnValHub.Text = "Hub";
            this.btnValHub.UseVisualStyleBackColor = true;
            // 
            // btnValCurrent
            // 
            this.btnValCurrent.Location = new System.Drawing.Point(168, 16);
            this.btnValCurrent.Name = "btnValCurrent";
            this.btnValCurrent.Size = new System.Drawing.Size(160, 24);
            this.btnValCurrent.TabIndex = 10;
            this.btnValCurrent.Tag = "10001";
            this.btnValCurrent.Text = "Current";
            this.btnValCurrent.UseVisualStyleBackColor = true;
            // 
            // btnValPanPosAsClock
            // 
            this.btnValPanPosAsClock.Location = new System.Drawing.Point(8, 304);
            this.btnValPanPosAsClock.Name = "btnValPanPosAsClock";
            this.btnValPanPosAsClock.Size = new System.Drawing.Size(160, 24);
            this.btnValPanPosAsClock.TabIndex = 9;
            this.btnValPanPosAsClock.Tag = "10008";
            this.btnValPanPosAsClock.Text = "Clock pan pos";
            this.btnValPanPosAsClock.UseVisualStyleBackColor = true;
            // 
            // btnValViewDirection
            // 
            this.btnValViewDirection.Location = new System.Drawing.Point(8, 368);
            this.btnValViewDirection.Name = "btnValViewDirection";
            this.btnValViewDirection.Size = new System.Drawing.Size(160, 24);
            this.btnValViewDirection.TabIndex = 8;
            this.btnValViewDirection.Tag = "10007";
            this.btnValViewDirection.Text = "View direction";
            this.btnValViewDirection.UseVisualStyleBackColor = true;
            // 
            // btnValTiltPos
            // 
            this.btnValTiltPos.Location = new System.Drawing.Point(8, 336);
            this.btnValTiltPos.Name = "btnValTiltPos";
            this.btnValTiltPos.Size = new System.Drawing.Size(160, 24);
            this.btnValTiltPos.TabIndex = 7;
            this.btnValTiltPos.Tag = "10006";
            this.btnValTiltPos.Text = "Tilt position";
            this.btnValTiltPos.UseVisualStyleBackColor = true;
            // 
            // btnValPanPos
            // 
            this.btnValPanPos.Location = new System.Drawing.Point(8, 272);
            this.btnValPanPos.Name = "btnValPanPos";
            this.btnValPanPos.Size = new System.Drawing.Size(160, 24);
            this.btnValPanPos.TabIndex = 6;
            this.btnValPanPos.Tag = "10005";
            this.btnValPanPos.Text = "Pan position";
            this.btnValPanPos.UseVisualStyleBackColor = true;
            // 
            // btnValNone
            // 
            this.btnValNone.Location = new System.Drawing.Point(504, 368);
            this.btnValNone.Name = "btnValNone";
            this.btnValNone.Size = new System.Drawing.Size(136, 24);
            this.btnValNone.TabIndex = 5;
            this.btnValNone.Tag = "-3";
            this.btnValNone.Text = "NO VALUE";
            this.btnValNone.UseVisualStyleBackColor = true;
            // 
            // btnValTInclination
            // 
            this.btnValTInclination.Location = new System.Drawing.Point(8, 208);
            this.btnValTInclination.Name = "btnValTInclination";
            this.btnValTInclination.Size = new System.Drawing.Size(160, 24);
            this.btnValTInclination.TabIndex = 4;
            this.btnValTInclination.Tag = "10004";
            this.btnValTInclination.Text = "Inclination (T)";
            this.btnValTInclination.UseVisualStyleBackColor = true;
            // 
            // btnValLInclination
            // 
            this.btnValLInclination.Location = new System.Drawing.Point(8, 144);
            this.btnValLInclination.Name = "btnValLInclination";
            this.btnValLInclination.Size = new System.Drawing.Size(160, 24);
            this.btnValLInclination.TabIndex = 3;
            this.btnValLInclination.Tag = "10003";
            this.btnValLInclination.Text = "Inclination (L)";
            this.btnValLInclination.UseVisualStyleBackColor = true;
            // 
            // btnValLateralDistance
            // 
            this.btnValLateralDistance.Location = new System.Drawing.Point(8, 48);
            this.btnValLateralDistance.Name = "btnValLateralDistance";
            this.btnValLateralDistance.Size = new System.Drawing.Size(160, 24);
            this.btnValLateralDistance.TabIndex = 2;
            this.btnValLateralDistance.Tag = "10002";
            this.btnValLateralDistance.Text = "Lateral distance";
            this.btnValLateralDistance.UseVisualStyleBackColor = true;
            // 
            // btnValMainDistance
            // 
            this.btnValMainDistance.Location = new System.Drawing.Point(8, 16);
            this.btnValMainDistance.Name = "btnValMainDistance";
            this.btnValMainDistance.Size = new System.Drawing.Size(160, 24);
            this.btnValMainDistance.TabIndex = 1;
            this.btnValMainDistance.Tag = "10001";
            this.btnValMainDistance.Text = "Main distance";
            this.btnValMainDistance.UseVisualStyleBackColor = true;
            // 
            // tabPageVTG
            // 
            this.tabPageVTG.Controls.Add(this.grpVTGToggles);
            this.tabPageVTG.Location = new System.Drawing.Point(4, 22);
            this.tabPageVTG.Name = "tabPageVTG";
            this.tabPageVTG.Size = new System.Drawing.Size(656, 406);
            this.tabPageVTG.TabIndex = 3;
            this.tabPageVTG.Text = "VTG";
            this.tabPageVTG.UseVisualStyleBackColor = true;
            // 
            // grpVTGToggles
            // 
            this.grpVTGToggles.Controls.Add(this.btnRauschDeltaMode);
            this.grpVTGToggles.Controls.Add(this.btnTgOOContentField15);
            this.grpVTGToggles.Controls.Add(this.btnTgOOContentField14);
            this.grpVTGToggles.Controls.Add(this.btnTgOOContentField13);
            this.grpVTGToggles.Controls.Add(this.btnTgOOContentField12);
            this.grpVTGToggles.Controls.Add(this.btnTgOOContentField11);
            this.grpVTGToggles.Controls.Add(this.btnTgOOContentField10);
            this.grpVTGToggles.Controls.Add(this.btnTgOOContentField9);
            this.grpVTGToggles.Controls.Add(this.btnTgOOContentField8);
            this.grpVTGToggles.Controls.Add(this.btnTgOOContentField7);
            this.grpVTGToggles.Controls.Add(this.btnTgOOContentField6);
            this.grpVTGToggles.Controls.Add(this.btnTgOOContentField5);
            this.grpVTGToggles.Controls.Add(this.btnTgOOContentField4);
            this.grpVTGToggles.Controls.Add(this.btnTgOOContentField3);
            this.grpVTGToggles.Controls.Add(this.btnTgOOContentField2);
            this.grpVTGToggles.Controls.Add(this.btnTgOOContentField1);
            this.grpVTGToggles.Controls.Add(this.btnTgOOField15);
            this.grpVTGToggles.Controls.Add(this.btnTgOOField14);
            this.grpVTGToggles.Controls.Add(this.btnTgOOField13);
            this.grpVTGToggles.Controls.Add(this.btnTgOOField12);
            this.grpVTGToggles.Controls.Add(this.btnTgOOField11);
            this.grpVTGToggles.Controls.Add(this.btnTgOOField10);
            this.grpVTGToggles.Controls.Add(this.btnTgOOField9);
            this.grpVTGToggles.Controls.Add(this.btnTgOOField8);
            this.grpVTGToggles.Controls.Add(this.btnTgOOField7);
            this.grpVTGToggles.Controls.Add(this.btnTgOOField6);
            this.grpVTGToggles.Controls.Add(this.btnTgOOField5);
            this.grpVTGToggles.Controls.Add(this.btnTgOOField4);
            this.grpVTGToggles.Controls.Add(this.btnTgOOField3);
            this.grpVTGToggles.Controls.Add(this.btnTgOOField2);
            this.grpVTGToggles.Controls.Add(this.btnTgOOField1);
            this.grpVTGToggles.Location = new System.Drawing.Point(0, 0);
            this.grpVTGToggles.Name = "grpVTGToggles";
            this.grpVTGToggles.Size = new System.Drawing.Size(648, 400);
            this.grpVTGToggles.TabIndex = 0;
            this.grpVTGToggles.TabStop = false;
            this.grpVTGToggles.Text = "VTG2 / SVC1 / SVC2";
            // 
            // btnRauschDeltaMode
            // 
            this.btnRauschDeltaMode.Location = new System.Drawing.Point(488, 16);
            this.btnRauschDeltaMode.Name = "btnRauschDeltaMode";
            this.btnRauschDeltaMode.Size = new System.Drawing.Size(160, 24);
            this.btnRauschDeltaMode.TabIndex = 68;
            this.btnRauschDeltaMode.Tag = "100";
            this.btnRauschDeltaMode.Text = "Delta Mode";
            this.btnRauschDeltaMode.UseVisualStyleBackColor = true;
            // 
            // btnTgOOContentField15
            // 
            this.btnTgOOContentField15.Location = new System.Drawing.Point(328, 304);
            this.btnTgOOContentField15.Name = "btnTgOOContentField15";
            this.btnTgOOContentField15.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOContentField15.TabIndex = 67;
            this.btnTgOOContentField15.Tag = "100";
            this.btnTgOOContentField15.Text = "Content Field 15";
            this.btnTgOOContentField15.UseVisualStyleBackColor = true;
            // 
            // btnTgOOContentField14
            // 
            this.btnTgOOContentField14.Location = new System.Drawing.Point(328, 272);
            this.btnTgOOContentField14.Name = "btnTgOOContentField14";
            this.btnTgOOContentField14.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOContentField14.TabIndex = 66;
            this.btnTgOOContentField14.Tag = "100";
            this.btnTgOOContentField14.Text = "Content Field 14";
            this.btnTgOOContentField14.UseVisualStyleBackColor = true;
            // 
            // btnTgOOContentField13
            // 
            this.btnTgOOContentField13.Location = new System.Drawing.Point(328, 240);
            this.btnTgOOContentField13.Name = "btnTgOOContentField13";
            this.btnTgOOContentField13.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOContentField13.TabIndex = 65;
            this.btnTgOOContentField13.Tag = "100";
            this.btnTgOOContentField13.Text = "Content Field 13";
            this.btnTgOOContentField13.UseVisualStyleBackColor = true;
            // 
            // btnTgOOContentField12
            // 
            this.btnTgOOContentField12.Location = new System.Drawing.Point(328, 208);
            this.btnTgOOContentField12.Name = "btnTgOOContentField12";
            this.btnTgOOContentField12.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOContentField12.TabIndex = 64;
            this.btnTgOOContentField12.Tag = "100";
            this.btnTgOOContentField12.Text = "Content Field 12";
            this.btnTgOOContentField12.UseVisualStyleBackColor = true;
            // 
            // btnTgOOContentField11
            // 
            this.btnTgOOContentField11.Location = new System.Drawing.Point(328, 176);
            this.btnTgOOContentField11.Name = "btnTgOOContentField11";
            this.btnTgOOContentField11.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOContentField11.TabIndex = 63;
            this.btnTgOOContentField11.Tag = "100";
            this.btnTgOOContentField11.Text = "Content Field 11";
            this.btnTgOOContentField11.UseVisualStyleBackColor = true;
            // 
            // btnTgOOContentField10
            // 
            this.btnTgOOContentField10.Location = new System.Drawing.Point(328, 144);
            this.btnTgOOContentField10.Name = "btnTgOOContentField10";
            this.btnTgOOContentField10.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOContentField10.TabIndex = 62;
            this.btnTgOOContentField10.Tag = "100";
            this.btnTgOOContentField10.Text = "Content Field 10";
            this.btnTgOOContentField10.UseVisualStyleBackColor = true;
            // 
            // btnTgOOContentField9
            // 
            this.btnTgOOContentField9.Location = new System.Drawing.Point(328, 112);
            this.btnTgOOContentField9.Name = "btnTgOOContentField9";
            this.btnTgOOContentField9.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOContentField9.TabIndex = 61;
            this.btnTgOOContentField9.Tag = "100";
            this.btnTgOOContentField9.Text = "Content Field 9";
            this.btnTgOOContentField9.UseVisualStyleBackColor = true;
            // 
            // btnTgOOContentField8
            // 
            this.btnTgOOContentField8.Location = new System.Drawing.Point(328, 80);
            this.btnTgOOContentField8.Name = "btnTgOOContentField8";
            this.btnTgOOContentField8.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOContentField8.TabIndex = 60;
            this.btnTgOOContentField8.Tag = "100";
            this.btnTgOOContentField8.Text = "Content Field 8";
            this.btnTgOOContentField8.UseVisualStyleBackColor = true;
            // 
            // btnTgOOContentField7
            // 
            this.btnTgOOContentField7.Location = new System.Drawing.Point(328, 48);
            this.btnTgOOContentField7.Name = "btnTgOOContentField7";
            this.btnTgOOContentField7.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOContentField7.TabIndex = 59;
            this.btnTgOOContentField7.Tag = "100";
            this.btnTgOOContentField7.Text = "Content Field 7";
            this.btnTgOOContentField7.UseVisualStyleBackColor = true;
            // 
            // btnTgOOContentField6
            // 
            this.btnTgOOContentField6.Location = new System.Drawing.Point(328, 16);
            this.btnTgOOContentField6.Name = "btnTgOOContentField6";
            this.btnTgOOContentField6.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOContentField6.TabIndex = 58;
            this.btnTgOOContentField6.Tag = "100";
            this.btnTgOOContentField6.Text = "Content Field 6";
            this.btnTgOOContentField6.UseVisualStyleBackColor = true;
            // 
            // btnTgOOContentField5
            // 
            this.btnTgOOContentField5.Location = new System.Drawing.Point(168, 304);
            this.btnTgOOContentField5.Name = "btnTgOOContentField5";
            this.btnTgOOContentField5.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOContentField5.TabIndex = 57;
            this.btnTgOOContentField5.Tag = "100";
            this.btnTgOOContentField5.Text = "Content Field 5";
            this.btnTgOOContentField5.UseVisualStyleBackColor = true;
            // 
            // btnTgOOContentField4
            // 
            this.btnTgOOContentField4.Location = new System.Drawing.Point(168, 272);
            this.btnTgOOContentField4.Name = "btnTgOOContentField4";
            this.btnTgOOContentField4.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOContentField4.TabIndex = 56;
            this.btnTgOOContentField4.Tag = "100";
            this.btnTgOOContentField4.Text = "Content Field 4";
            this.btnTgOOContentField4.UseVisualStyleBackColor = true;
            // 
            // btnTgOOContentField3
            // 
            this.btnTgOOContentField3.Location = new System.Drawing.Point(168, 240);
            this.btnTgOOContentField3.Name = "btnTgOOContentField3";
            this.btnTgOOContentField3.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOContentField3.TabIndex = 55;
            this.btnTgOOContentField3.Tag = "100";
            this.btnTgOOContentField3.Text = "Content Field 3";
            this.btnTgOOContentField3.UseVisualStyleBackColor = true;
            // 
            // btnTgOOContentField2
            // 
            this.btnTgOOContentField2.Location = new System.Drawing.Point(168, 208);
            this.btnTgOOContentField2.Name = "btnTgOOContentField2";
            this.btnTgOOContentField2.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOContentField2.TabIndex = 54;
            this.btnTgOOContentField2.Tag = "100";
            this.btnTgOOContentField2.Text = "Content Field 2";
            this.btnTgOOContentField2.UseVisualStyleBackColor = true;
            // 
            // btnTgOOContentField1
            // 
            this.btnTgOOContentField1.Location = new System.Drawing.Point(168, 176);
            this.btnTgOOContentField1.Name = "btnTgOOContentField1";
            this.btnTgOOContentField1.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOContentField1.TabIndex = 53;
            this.btnTgOOContentField1.Tag = "100";
            this.btnTgOOContentField1.Text = "Content Field 1";
            this.btnTgOOContentField1.UseVisualStyleBackColor = true;
            // 
            // btnTgOOField15
            // 
            this.btnTgOOField15.Location = new System.Drawing.Point(168, 144);
            this.btnTgOOField15.Name = "btnTgOOField15";
            this.btnTgOOField15.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOField15.TabIndex = 52;
            this.btnTgOOField15.Tag = "100";
            this.btnTgOOField15.Text = "Field 15";
            this.btnTgOOField15.UseVisualStyleBackColor = true;
            // 
            // btnTgOOField14
            // 
            this.btnTgOOField14.Location = new System.Drawing.Point(168, 112);
            this.btnTgOOField14.Name = "btnTgOOField14";
            this.btnTgOOField14.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOField14.TabIndex = 51;
            this.btnTgOOField14.Tag = "100";
            this.btnTgOOField14.Text = "Field 14";
            this.btnTgOOField14.UseVisualStyleBackColor = true;
            // 
            // btnTgOOField13
            // 
            this.btnTgOOField13.Location = new System.Drawing.Point(168, 80);
            this.btnTgOOField13.Name = "btnTgOOField13";
            this.btnTgOOField13.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOField13.TabIndex = 50;
            this.btnTgOOField13.Tag = "100";
            this.btnTgOOField13.Text = "Field 13";
            this.btnTgOOField13.UseVisualStyleBackColor = true;
            // 
            // btnTgOOField12
            // 
            this.btnTgOOField12.Location = new System.Drawing.Point(168, 48);
            this.btnTgOOField12.Name = "btnTgOOField12";
            this.btnTgOOField12.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOField12.TabIndex = 49;
            this.btnTgOOField12.Tag = "100";
            this.btnTgOOField12.Text = "Field 12";
            this.btnTgOOField12.UseVisualStyleBackColor = true;
            // 
            // btnTgOOField11
            // 
            this.btnTgOOField11.Location = new System.Drawing.Point(168, 16);
            this.btnTgOOField11.Name = "btnTgOOField11";
            this.btnTgOOField11.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOField11.TabIndex = 48;
            this.btnTgOOField11.Tag = "100";
            this.btnTgOOField11.Text = "Field 11";
            this.btnTgOOField11.UseVisualStyleBackColor = true;
            // 
            // btnTgOOField10
            // 
            this.btnTgOOField10.Location = new System.Drawing.Point(8, 304);
            this.btnTgOOField10.Name = "btnTgOOField10";
            this.btnTgOOField10.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOField10.TabIndex = 47;
            this.btnTgOOField10.Tag = "100";
            this.btnTgOOField10.Text = "Field 10";
            this.btnTgOOField10.UseVisualStyleBackColor = true;
            // 
            // btnTgOOField9
            // 
            this.btnTgOOField9.Location = new System.Drawing.Point(8, 272);
            this.btnTgOOField9.Name = "btnTgOOField9";
            this.btnTgOOField9.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOField9.TabIndex = 46;
            this.btnTgOOField9.Tag = "100";
            this.btnTgOOField9.Text = "Field 9";
            this.btnTgOOField9.UseVisualStyleBackColor = true;
            // 
            // btnTgOOField8
            // 
            this.btnTgOOField8.Location = new System.Drawing.Point(8, 240);
            this.btnTgOOField8.Name = "btnTgOOField8";
            this.btnTgOOField8.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOField8.TabIndex = 45;
            this.btnTgOOField8.Tag = "100";
            this.btnTgOOField8.Text = "Field 8";
            this.btnTgOOField8.UseVisualStyleBackColor = true;
            // 
            // btnTgOOField7
            // 
            this.btnTgOOField7.Location = new System.Drawing.Point(8, 208);
            this.btnTgOOField7.Name = "btnTgOOField7";
            this.btnTgOOField7.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOField7.TabIndex = 44;
            this.btnTgOOField7.Tag = "100";
            this.btnTgOOField7.Text = "Field 7";
            this.btnTgOOField7.UseVisualStyleBackColor = true;
            // 
            // btnTgOOField6
            // 
            this.btnTgOOField6.Location = new System.Drawing.Point(8, 176);
            this.btnTgOOField6.Name = "btnTgOOField6";
            this.btnTgOOField6.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOField6.TabIndex = 43;
            this.btnTgOOField6.Tag = "100";
            this.btnTgOOField6.Text = "Field 6";
            this.btnTgOOField6.UseVisualStyleBackColor = true;
            // 
            // btnTgOOField5
            // 
            this.btnTgOOField5.Location = new System.Drawing.Point(8, 144);
            this.btnTgOOField5.Name = "btnTgOOField5";
            this.btnTgOOField5.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOField5.TabIndex = 42;
            this.btnTgOOField5.Tag = "100";
            this.btnTgOOField5.Text = "Field 5";
            this.btnTgOOField5.UseVisualStyleBackColor = true;
            // 
            // btnTgOOField4
            // 
            this.btnTgOOField4.Location = new System.Drawing.Point(8, 112);
            this.btnTgOOField4.Name = "btnTgOOField4";
            this.btnTgOOField4.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOField4.TabIndex = 41;
            this.btnTgOOField4.Tag = "100";
            this.btnTgOOField4.Text = "Field 4";
            this.btnTgOOField4.UseVisualStyleBackColor = true;
            // 
            // btnTgOOField3
            // 
            this.btnTgOOField3.Location = new System.Drawing.Point(8, 80);
            this.btnTgOOField3.Name = "btnTgOOField3";
            this.btnTgOOField3.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOField3.TabIndex = 40;
            this.btnTgOOField3.Tag = "100";
            this.btnTgOOField3.Text = "Field 3";
            this.btnTgOOField3.UseVisualStyleBackColor = true;
            // 
            // btnTgOOField2
            // 
            this.btnTgOOField2.Location = new System.Drawing.Point(8, 48);
            this.btnTgOOField2.Name = "btnTgOOField2";
            this.btnTgOOField2.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOField2.TabIndex = 39;
            this.btnTgOOField2.Tag = "100";
            this.btnTgOOField2.Text = "Field 2";
            this.btnTgOOField2.UseVisualStyleBackColor = true;
            // 
            // btnTgOOField1
            // 
            this.btnTgOOField1.Location = new System.Drawing.Point(8, 16);
            this.btnTgOOField1.Name = "btnTgOOField1";
            this.btnTgOOField1.Size = new System.Drawing.Size(160, 24);
            this.btnTgOOField1.TabIndex = 38;
            this.btnTgOOField1.Tag = "100";
            this.btnTgOOField1.Text = "Field 1";
            this.btnTgOOField1.UseVisualStyleBackColor = true;
            // 
            // tabPageFreeTextConfig
            // 
            this.tabPageFreeTextConfig.Controls.Add(this.chkLargeFreeTextPanel);
            this.tabPageFreeTextConfig.Controls.Add(this.chkShowGroupOnButtons);
            this.tabPageFreeTextConfig.Controls.Add(this.btnMoveDnFt);
            this.tabPageFreeTextConfig.Controls.Add(this.btnMoveUpFt);
            this.tabPageFreeTextConfig.Controls.Add(this.btnRemoveAllFt);
            this.tabPageFreeTextConfig.Controls.Add(this.grpGroupPositions);
            this.tabPageFreeTextConfig.Controls.Add(this.btnSavtFt);
            this.tabPageFreeTextConfig.Controls.Add(this.btnCheckFt);
            this.tabPageFreeTextConfig.Controls.Add(this.btnRemoveFt);
            this.tabPageFreeTextConfig.Controls.Add(this.btnShowFt);
            this.tabPageFreeTextConfig.Controls.Add(this.grdFreeText);
            this.tabPageFreeTextConfig.Location = new System.Drawing.Point(4, 22);
            this.tabPageFreeTextConfig.Name = "tabPageFreeTextConfig";
            this.tabPageFreeTextConfig.Size = new System.Drawing.Size(656, 406);
            this.tabPageFreeTextConfig.TabIndex = 5;
            this.tabPageFreeTextConfig.Text = "FreeTextConfig";
            this.tabPageFreeTextConfig.UseVisualStyleBackColor = true;
            // 
            // chkLargeFreeTextPanel
            // 
            this.chkLargeFreeTextPanel.AutoSize = true;
            this.chkLargeFreeTextPanel.Location = new System.Drawing.Point(376, 368);
            this.chkLargeFreeTextPanel.Name = "chkLargeFreeTextPanel";
            this.chkLargeFreeTextPanel.Size = new System.Drawing.Size(123, 17);
            this.chkLargeFreeTextPanel.TabIndex = 52;
            this.chkLargeFreeTextPanel.Text = "Large free text panel";
            this.chkLargeFreeTextPanel.UseVisualStyleBackColor = true;
            // 
            // chkShowGroupOnButtons
            // 
            this.chkShowGroupOnButtons.AutoSize = true;
            this.chkShowGroupOnButtons.Location = new System.Drawing.Point(376, 352);
            this.chkShowGroupOnButtons.Name = "chkShowGroupOnButtons";
            this.chkShowGroupOnButtons.Size = new System.Drawing.Size(136, 17);
            this.chkShowGroupOnButtons.TabIndex = 51;
            this.chkShowGroupOnButtons.Text = "Show group on buttons";
            this.chkShowGroupOnButtons.UseVisualStyleBackColor = true;
            // 
            // btnMoveDnFt
            // 
            this.btnMoveDnFt.Font = new System.Drawing.Font("Wingdings", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnMoveDnFt.Location = new System.Drawing.Point(624, 160);
            this.btnMoveDnFt.Name = "btnMoveDnFt";
            this.btnMoveDnFt.Size = new System.Drawing.Size(24, 24);
            this.btnMoveDnFt.TabIndex = 50;
            this.btnMoveDnFt.Text = "Ú";
            this.btnMoveDnFt.UseVisualStyleBackColor = true;
            this.btnMoveDnFt.Click += new System.EventHandler(this.btnMoveDnFt_Click);
            // 
            // btnMoveUpFt
            // 
            this.btnMoveUpFt.Font = new System.Drawing.Font("Wingdings", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnMoveUpFt.Location = new System.Drawing.Point(624, 128);
            this.btnMoveUpFt.Name = "btnMoveUpFt";
            this.btnMoveUpFt.Size = new System.Drawing.Size(24, 24);
            this.btnMoveUpFt.TabIndex = 49;
            this.btnMoveUpFt.Text = "Ù";
            this.btnMoveUpFt.UseVisualStyleBackColor = true;
            this.btnMoveUpFt.Click += new System.EventHandler(this.btnMoveUpFt_Click);
            // 
            // btnRemoveAllFt
            // 
            this.btnRemoveAllFt.Location = new System.Drawing.Point(280, 352);
            this.btnRemoveAllFt.Name = "btnRemoveAllFt";
            this.btnRemoveAllFt.Size = new System.Drawing.Size(80, 24);
            this.btnRemoveAllFt.TabIndex = 48;
            this.btnRemoveAllFt.Text = "Remove all";
            this.btnRemoveAllFt.UseVisualStyleBackColor = true;
            this.btnRemoveAllFt.Click += new System.EventHandler(this.btnRemoveAllFt_Click);
            // 
            // grpGroupPositions
            // 
            this.grpGroupPositions.Controls.Add(this.label14);
            this.grpGroupPositions.Controls.Add(this.label15);
            this.grpGroupPositions.Controls.Add(this.txtFGrp5Y);
            this.grpGroupPositions.Controls.Add(this.txtFGrp5X);
            this.grpGroupPositions.Controls.Add(this.label12);
            this.grpGroupPositions.Controls.Add(this.label13);
            this.grpGroupPositions.Controls.Add(this.txtFGrp4Y);
            this.grpGroupPositions.Controls.Add(this.txtFGrp4X);
            this.grpGroupPositions.Controls.Add(this.label10);
            this.grpGroupPositions.Controls.Add(this.label11);
            this.grpGroupPositions.Controls.Add(this.txtFGrp3Y);
            this.grpGroupPositions.Controls.Add(this.txtFGrp3X);
            this.grpGroupPositions.Controls.Add(this.label8);
            this.grpGroupPositions.Controls.Add(this.label9);
            this.grpGroupPositions.Controls.Add(this.txtFGrp2Y);
            this.grpGroupPositions.Controls.Add(this.txtFGrp2X);
            this.grpGroupPositions.Controls.Add(this.label7);
            this.grpGroupPositions.Controls.Add(this.label6);
            this.grpGroupPositions.Controls.Add(this.txtFGrp1Y);
            this.grpGroupPositions.Controls.Add(this.txtFGrp1X);
            this.grpGroupPositions.Controls.Add(this.lblGroup5);
            this.grpGroupPositions.Controls.Add(this.lblGroup4);
            this.grpGroupPositions.Controls.Add(this.lblGroup3);
            this.grpGroupPositions.Controls.Add(this.lblGroup2);
            this.grpGroupPositions.Controls.Add(this.lblGroup1);
            this.grpGroupPositions.Location = new System.Drawing.Point(8, 8);
            this.grpGroupPositions.Name = "grpGroupPositions";
            this.grpGroupPositions.Size = new System.Drawing.Size(608, 56);
            this.grpGroupPositions.TabIndex = 47;
            this.grpGroupPositions.TabStop = false;
            this.grpGroupPositions.Text = "Group positions";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(552, 32);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(14, 13);
            this.label14.TabIndex = 24;
            this.label14.Text = "Y";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(496, 32);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(14, 13);
            this.label15.TabIndex = 23;
            this.label15.Text = "X";
            // 
            // txtFGrp5Y
            // 
            this.txtFGrp5Y.Location = new System.Drawing.Point(568, 32);
            this.txtFGrp5Y.Name = "txtFGrp5Y";
            this.txtFGrp5Y.Size = new System.Drawing.Size(32, 20);
            this.txtFGrp5Y.TabIndex = 22;
            // 
            // txtFGrp5X
            // 
            this.txtFGrp5X.Location = new System.Drawing.Point(512, 32);
            this.txtFGrp5X.Name = "txtFGrp5X";
            this.txtFGrp5X.Size = new System.Drawing.Size(32, 20);
            this.txtFGrp5X.TabIndex = 21;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(432, 32);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(14, 13);
            this.label12.TabIndex = 20;
            this.label12.Text = "Y";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(376, 32);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(14, 13);
            this.label13.TabIndex = 19;
            this.label13.Text = "X";
            // 
            // txtFGrp4Y
            // 
            this.txtFGrp4Y.Location = new System.Drawing.Point(448, 32);
            this.txtFGrp4Y.Name = "txtFGrp4Y";
            this.txtFGrp4Y.Size = new System.Drawing.Size(32, 20);
            this.txtFGrp4Y.TabIndex = 18;
            // 
            // txtFGrp4X
            // 
            this.txtFGrp4X.Location = new System.Drawing.Point(392, 32);
            this.txtFGrp4X.Name = "txtFGrp4X";
            this.txtFGrp4X.Size = new System.Drawing.Size(32, 20);
            this.txtFGrp4X.TabIndex = 17;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(312, 32);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(14, 13);
            this.label10.TabIndex = 16;
            this.label10.Text = "Y";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(256, 32);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(14, 13);
            this.label11.TabIndex = 15;
            this.label11.Text = "X";
            // 
            // txtFGrp3Y
            // 
            this.txtFGrp3Y.Location = new System.Drawing.Point(328, 32);
            this.txtFGrp3Y.Name = "txtFGrp3Y";
            this.txtFGrp3Y.Size = new System.Drawing.Size(32, 20);
            this.txtFGrp3Y.TabIndex = 14;
            // 
            // txtFGrp3X
            // 
            this.txtFGrp3X.Location = new System.Drawing.Point(272, 32);
            this.txtFGrp3X.Name = "txtFGrp3X";
            this.txtFGrp3X.Size = new System.Drawing.Size(32, 20);
            this.txtFGrp3X.TabIndex = 13;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(192, 32);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(14, 13);
            this.label8.TabIndex = 12;
            this.label8.Text = "Y";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(136, 32);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(14, 13);
            this.label9.TabIndex = 11;
            this.label9.Text = "X";
            // 
            // txtFGrp2Y
            // 
            this.txtFGrp2Y.Location = new System.Drawing.Point(208, 32);
            this.txtFGrp2Y.Name = "txtFGrp2Y";
            this.txtFGrp2Y.Size = new System.Drawing.Size(32, 20);
            this.txtFGrp2Y.TabIndex = 10;
            // 
            // txtFGrp2X
            // 
            this.txtFGrp2X.Location = new System.Drawing.Point(152, 32);
            this.txtFGrp2X.Name = "txtFGrp2X";
            this.txtFGrp2X.Size = new System.Drawing.Size(32, 20);
            this.txtFGrp2X.TabIndex = 9;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(72, 32);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(14, 13);
            this.label7.TabIndex = 8;
            this.label7.Text = "Y";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(16, 32);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(14, 13);
            this.label6.TabIndex = 7;
            this.label6.Text = "X";
            // 
            // txtFGrp1Y
            // 
            this.txtFGrp1Y.Location = new System.Drawing.Point(88, 32);
            this.txtFGrp1Y.Name = "txtFGrp1Y";
            this.txtFGrp1Y.Size = new System.Drawing.Size(32, 20);
            this.txtFGrp1Y.TabIndex = 6;
            // 
            // txtFGrp1X
            // 
            this.txtFGrp1X.Location = new System.Drawing.Point(32, 32);
            this.txtFGrp1X.Name = "txtFGrp1X";
            this.txtFGrp1X.Size = new System.Drawing.Size(32, 20);
            this.txtFGrp1X.TabIndex = 5;
            // 
            // lblGroup5
            // 
            this.lblGroup5.AutoSize = true;
            this.lblGroup5.Location = new System.Drawing.Point(496, 16);
            this.lblGroup5.Name = "lblGroup5";
            this.lblGroup5.Size = new System.Drawing.Size(45, 13);
            this.lblGroup5.TabIndex = 4;
            this.lblGroup5.Text = "Group 5";
            // 
            // lblGroup4
            // 
            this.lblGroup4.AutoSize = true;
            this.lblGroup4.Location = new System.Drawing.Point(376, 16);
            this.lblGroup4.Name = "lblGroup4";
            this.lblGroup4.Size = new System.Drawing.Size(45, 13);
            this.lblGroup4.TabIndex = 3;
            this.lblGroup4.Text = "Group 4";
            // 
            // lblGroup3
            // 
            this.lblGroup3.AutoSize = true;
            this.lblGroup3.Location = new System.Drawing.Point(256, 16);
            this.lblGroup3.Name = "lblGroup3";
            this.lblGroup3.Size = new System.Drawing.Size(45, 13);
            this.lblGroup3.TabIndex = 2;
            this.lblGroup3.Text = "Group 3";
            // 
            // lblGroup2
            // 
            this.lblGroup2.AutoSize = true;
            this.lblGroup2.Location = new System.Drawing.Point(136, 16);
            this.lblGroup2.Name = "lblGroup2";
            this.lblGroup2.Size = new System.Drawing.Size(45, 13);
            this.lblGroup2.TabIndex = 1;
            this.lblGroup2.Text = "Group 2";
            // 
            // lblGroup1
            // 
            this.lblGroup1.AutoSize = true;
            this.lblGroup1.Location = new System.Drawing.Point(16, 16);
            this.lblGroup1.Name = "lblGroup1";
            this.lblGroup1.Size = new System.Drawing.Size(45, 13);
            this.lblGroup1.TabIndex = 0;
            this.lblGroup1.Text = "Group 1";
            // 
            // btnSavtFt
            // 
            this.btnSavtFt.Location = new System.Drawing.Point(536, 352);
            this.btnSavtFt.Name = "btnSavtFt";
            this.btnSavtFt.Size = new System.Drawing.Size(80, 24);
            this.btnSavtFt.TabIndex = 46;
            this.btnSavtFt.Text = "Save";
            this.btnSavtFt.UseVisualStyleBackColor = true;
            this.btnSavtFt.Click += new System.EventHandler(this.btnSavtFt_Click);
            // 
            // btnCheckFt
            // 
            this.btnCheckFt.Location = new System.Drawing.Point(192, 352);
            this.btnCheckFt.Name = "btnCheckFt";
            this.btnCheckFt.Size = new System.Drawing.Size(80, 24);
            this.btnCheckFt.TabIndex = 45;
            this.btnCheckFt.Text = "Check";
            this.btnCheckFt.UseVisualStyleBackColor = true;
            this.btnCheckFt.Click += new System.EventHandler(this.btnCheckFt_Click);
            // 
            // btnRemoveFt
            // 
            this.btnRemoveFt.Location = new System.Drawing.Point(104, 352);
            this.btnRemoveFt.Name = "btnRemoveFt";
            this.btnRemoveFt.Size = new System.Drawing.Size(80, 24);
            this.btnRemoveFt.TabIndex = 44;
            this.btnRemoveFt.Text = "Remove";
            this.btnRemoveFt.UseVisualStyleBackColor = true;
            this.btnRemoveFt.Click += new System.EventHandler(this.btnRemoveFt_Click);
            // 
            // btnShowFt
            // 
            this.btnShowFt.Location = new System.Drawing.Point(16, 352);
            this.btnShowFt.Name = "btnShowFt";
            this.btnShowFt.Size = new System.Drawing.Size(80, 24);
            this.btnShowFt.TabIndex = 43;
            this.btnShowFt.Text = "Show";
            this.btnShowFt.UseVisualStyleBackColor = true;
            this.btnShowFt.Click += new System.EventHandler(this.btnShowFt_Click);
            // 
            // grdFreeText
            // 
            this.grdFreeText.AllowUserToResizeColumns = false;
            this.grdFreeText.AllowUserToResizeRows = false;
            this.grdFreeText.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grdFreeText.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdFreeText.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.grdFreeTextObjectsColXPos,
            this.grdFreeTextObjectsColYPos,
            this.grdFreeTextObjectsColGroup,
            this.grdFreeTextObjectsColText,
            this.grdFreeTextObjectsColShortText,
            this.grdFreeTextObjectsColCLSremove,
            this.grdFreeTextObjectsColGuid});
            this.grdFreeText.Location = new System.Drawing.Point(8, 72);
            this.grdFreeText.MultiSelect = false;
            this.grdFreeText.Name = "grdFreeText";
            this.grdFreeText.Size = new System.Drawing.Size(608, 272);
            this.grdFreeText.TabIndex = 35;
            // 
            // grdFreeTextObjectsColXPos
            // 
            this.grdFreeTextObjectsColXPos.FillWeight = 10F;
            this.grdFreeTextObjectsColXPos.HeaderText = "X";
            this.grdFreeTextObjectsColXPos.Name = "grdFreeTextObjectsColXPos";
            // 
            // grdFreeTextObjectsColYPos
            // 
            this.grdFreeTextObjectsColYPos.FillWeight = 10F;
            this.grdFreeTextObjectsColYPos.HeaderText = "Y";
            this.grdFreeTextObjectsColYPos.Name = "grdFreeTextObjectsColYPos";
            // 
            // grdFreeTextObjectsColGroup
            // 
            this.grdFreeTextObjectsColGroup.FillWeight = 20F;
            this.grdFreeTextObjectsColGroup.HeaderText = "Group";
            this.grdFreeTextObjectsColGroup.Items.AddRange(new object[] {
            "----",
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.grdFreeTextObjectsColGroup.Name = "grdFreeTextObjectsColGroup";
            this.grdFreeTextObjectsColGroup.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.grdFreeTextObjectsColGroup.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // grdFreeTextObjectsColText
            // 
            this.grdFreeTextObjectsColText.HeaderText = "Text";
            this.grdFreeTextObjectsColText.Name = "grdFreeTextObjectsColText";
            // 
            // grdFreeTextObjectsColShortText
            // 
            this.grdFreeTextObjectsColShortText.FillWeight = 20F;
            this.grdFreeTextObjectsColShortText.HeaderText = "Short text";
            this.grdFreeTextObjectsColShortText.Name = "grdFreeTextObjectsColShortText";
            // 
            // grdFreeTextObjectsColCLSremove
            // 
            this.grdFreeTextObjectsColCLSremove.FillWeight = 15F;
            this.grdFreeTextObjectsColCLSremove.HeaderText = "CLS remove";
            this.grdFreeTextObjectsColCLSremove.Name = "grdFreeTextObjectsColCLSremove";
            // 
            // grdFreeTextObjectsColGuid
            // 
            this.grdFreeTextObjectsColGuid.FillWeight = 15F;
            this.grdFreeTextObjectsColGuid.HeaderText = "guid";
            this.grdFreeTextObjectsColGuid.Name = "grdFreeTextObjectsColGuid";
            this.grdFreeTextObjectsColGuid.ReadOnly = true;
            this.grdFreeTextObjectsColGuid.Visible = false;
            // 
            // tabServiceFunctions
            // 
            this.tabServiceFunctions.Controls.Add(this.grpServicePanelFunctions);
            this.tabServiceFunctions.Controls.Add(this.grpValvaRiaCOMM);
            this.tabServiceFunctions.Controls.Add(this.grpServiceFunctions1);
            this.tabServiceFunctions.Location = new System.Drawing.Point(4, 22);
            this.tabServiceFunctions.Name = "tabServiceFunctions";
            this.tabServiceFunctions.Size = new System.Drawing.Size(656, 406);
            this.tabServiceFunctions.TabIndex = 4;
            this.tabServiceFunctions.Text = "Service1";
            this.tabServiceFunctions.UseVisualStyleBackColor = true;
            // 
            // grpServicePanelFunctions
            // 
            this.grpServicePanelFunctions.Controls.Add(this.btnFuTest2);
            this.grpServicePanelFunctions.Controls.Add(this.btnFuTest1);
            this.grpServicePanelFunctions.Location = new System.Drawing.Point(0, 208);
            this.grpServicePanelFunctions.Name = "grpServicePanelFunctions";
            this.grpServicePanelFunctions.Size = new System.Drawing.Size(216, 176);
            this.grpServicePanelFunctions.TabIndex = 40;
            this.grpServicePanelFunctions.TabStop = false;
            this.grpServicePanelFunctions.Text = "Panel Buttons";
            // 
            // btnFuTest2
            // 
            this.btnFuTest2.Location = new System.Drawing.Point(8, 48);
            this.btnFuTest2.Name = "btnFuTest2";
            this.btnFuTest2.Size = new System.Drawing.Size(96, 24);
            this.btnFuTest2.TabIndex = 11;
            this.btnFuTest2.Tag = "100";
            this.btnFuTest2.Text = "pnl Test 2";
            this.btnFuTest2.UseVisualStyleBackColor = true;
            // 
            // btnFuTest1
            // 
            this.btnFuTest1.Location = new System.Drawing.Point(8, 24);
            this.btnFuTest1.Name = "btnFuTest1";
            this.btnFuTest1.Size = new System.Drawing.Size(96, 24);
            this.btnFuTest1.TabIndex = 10;
            this.btnFuTest1.Tag = "100";
            this.btnFuTest1.Text = "pnl Test 1";
            this.btnFuTest1.UseVisualStyleBackColor = true;
            // 
            // grpValvaRiaCOMM
            // 
            this.grpValvaRiaCOMM.Controls.Add(this.btnAllDeviceFeatures);
            this.grpValvaRiaCOMM.Controls.Add(this.chkServiceFeatures);
            this.grpValvaRiaCOMM.Controls.Add(this.chkDeviceBackgroundTask);
            this.grpValvaRiaCOMM.Controls.Add(this.lblTORLATIXValvaRiaCOMMInfo);
            this.grpValvaRiaCOMM.Controls.Add(this.lblTORLATIXTechCSInfo);
            this.grpValvaRiaCOMM.Controls.Add(this.lblTORLATIXCoreInfo);
            this.grpValvaRiaCOMM.Controls.Add(this.chkUseOtherDeviceManualObjects);
            this.grpValvaRiaCOMM.Controls.Add(this.chkUseAlternateDeviceValues);
            this.grpValvaRiaCOMM.Controls.Add(this.chkUseAlternateDeviceFunctions);
            this.grpValvaRiaCOMM.Controls.Add(this.cboWrite);
            this.grpValvaRiaCOMM.Controls.Add(this.btnWriteText);
            this.grpValvaRiaCOMM.Controls.Add(this.chkOverFillY);
            this.grpValvaRiaCOMM.Controls.Add(this.chkOverFillX);
            this.grpValvaRiaCOMM.Controls.Add(this.chkAlignmentTest);
            this.grpValvaRiaCOMM.Controls.Add(this.chkTransparentBg);
            this.grpValvaRiaCOMM.Controls.Add(this.btnFillScreen1);
            this.grpValvaRiaCOMM.Controls.Add(this.btnWCCLS);
            this.grpValvaRiaCOMM.Location = new System.Drawing.Point(224, 0);
            this.grpValvaRiaCOMM.Name = "grpValvaRiaCOMM";
            this.grpValvaRiaCOMM.Size = new System.Drawing.Size(424, 384);
            this.grpValvaRiaCOMM.TabIndex = 1;
            this.grpValvaRiaCOMM.TabStop = false;
            this.grpValvaRiaCOMM.Text = "ValvaRiaCOMM";
            // 
            // btnAllDeviceFeatures
            // 
            this.btnAllDeviceFeatures.Location = new System.Drawing.Point(304, 16);
            this.btnAllDeviceFeatures.Name = "btnAllDeviceFeatures";
            this.btnAllDeviceFeatures.Size = new System.Drawing.Size(112, 24);
            this.btnAllDeviceFeatures.TabIndex = 5;
            this.btnAllDeviceFeatures.Text = "All device features";
            this.btnAllDeviceFeatures.UseVisualStyleBackColor = true;
            this.btnAllDeviceFeatures.Click += new System.EventHandler(this.btnAllDeviceFeatures_Click);
            // 
            // chkServiceFeatures
            // 
            this.chkServiceFeatures.AutoSize = true;
            this.chkServiceFeatures.Location = new System.Drawing.Point(280, 184);
            this.chkServiceFeatures.Name = "chkServiceFeatures";
            this.chkServiceFeatures.Size = new System.Drawing.Size(136, 17);
            this.chkServiceFeatures.TabIndex = 40;
            this.chkServiceFeatures.Text = "enable service features";
            this.chkServiceFeatures.UseVisualStyleBackColor = true;
            this.chkServiceFeatures.CheckedChanged += new System.EventHandler(this.chkServiceFeatures_CheckedChanged);
            // 
            // chkDeviceBackgroundTask
            // 
            this.chkDeviceBackgroundTask.AutoSize = true;
            this.chkDeviceBackgroundTask.Checked = true;
            this.chkDeviceBackgroundTask.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDeviceBackgroundTask.Location = new System.Drawing.Point(8, 264);
            this.chkDeviceBackgroundTask.Name = "chkDeviceBackgroundTask";
            this.chkDeviceBackgroundTask.Size = new System.Drawing.Size(173, 17);
            this.chkDeviceBackgroundTask.TabIndex = 39;
            this.chkDeviceBackgroundTask.Text = "device background task active";
            this.chkDeviceBackgroundTask.UseVisualStyleBackColor = true;
            this.chkDeviceBackgroundTask.CheckedChanged += new System.EventHandler(this.chkDeviceBackgroundTask_CheckedChanged);
            // 
            // lblTORLATIXValvaRiaCOMMInfo
            // 
            this.lblTORLATIXValvaRiaCOMMInfo.AutoEllipsis = true;
            this.lblTORLATIXValvaRiaCOMMInfo.Location = new System.Drawing.Point(8, 368);
            this.lblTORLATIXValvaRiaCOMMInfo.Name = "lblTORLATIXValvaRiaCOMMInfo";
            this.lblTORLATIXValvaRiaCOMMInfo.Size = new System.Drawing.Size(408, 13);
            this.lblTORLATIXValvaRiaCOMMInfo.TabIndex = 38;
            this.lblTORLATIXValvaRiaCOMMInfo.Text = "lblTORLATIXValvaRiaCOMMInfo";
            // 
            // lblTORLATIXTechCSInfo
            // 
            this.lblTORLATIXTechCSInfo.AutoEllipsis = true;
            this.lblTORLATIXTechCSInfo.Location = new System.Drawing.Point(8, 352);
            this.lblTORLATIXTechCSInfo.Name = "lblTORLATIXTechCSInfo";
            this.lblTORLATIXTechCSInfo.Size = new System.Drawing.Size(408, 13);
            this.lblTORLATIXTechCSInfo.TabIndex = 37;
            this.lblTORLATIXTechCSInfo.Text = "lblTORLATIXTechCSInfo";
            // 
            // lblTORLATIXCoreInfo
            // 
            this.lblTORLATIXCoreInfo.AutoEllipsis = true;
            this.lblTORLATIXCoreInfo.Location = new System.Drawing.Point(8, 336);
            this.lblTORLATIXCoreInfo.Name = "lblTORLATIXCoreInfo";
            this.lblTORLATIXCoreInfo.Size = new System.Drawing.Size(408, 16);
            this.lblTORLATIXCoreInfo.TabIndex = 36;
            this.lblTORLATIXCoreInfo.Text = "lblTORLATIXCoreInfo";
            // 
            // chkUseOtherDeviceManualObjects
            // 
            this.chkUseOtherDeviceManualObjects.AutoSize = true;
            this.chkUseOtherDeviceManualObjects.Location = new System.Drawing.Point(8, 216);
            this.chkUseOtherDeviceManualObjects.Name = "chkUseOtherDeviceManualObjects";
            this.chkUseOtherDeviceManualObjects.Size = new System.Drawing.Size(194, 17);
            this.chkUseOtherDeviceManualObjects.TabIndex = 35;
            this.chkUseOtherDeviceManualObjects.Text = "use other device for manual objects";
            this.chkUseOtherDeviceManualObjects.UseVisualStyleBackColor = true;
            this.chkUseOtherDeviceManualObjects.CheckedChanged += new System.EventHandler(this.chkUseOtherDeviceManualObjects_CheckedChanged);
            // 
            // chkUseAlternateDeviceValues
            // 
            this.chkUseAlternateDeviceValues.AutoSize = true;
            this.chkUseAlternateDeviceValues.Location = new System.Drawing.Point(8, 200);
            this.chkUseAlternateDeviceValues.Name = "chkUseAlternateDeviceValues";
            this.chkUseAlternateDeviceValues.Size = new System.Drawing.Size(171, 17);
            this.chkUseAlternateDeviceValues.TabIndex = 34;
            this.chkUseAlternateDeviceValues.Text = "use alternate device for values";
            this.chkUseAlternateDeviceValues.UseVisualStyleBackColor = true;
            this.chkUseAlternateDeviceValues.CheckedChanged += new System.EventHandler(this.chkUseAlternateDeviceValues_CheckedChanged);
            // 
            // chkUseAlternateDeviceFunctions
            // 
            this.chkUseAlternateDeviceFunctions.AutoSize = true;
            this.chkUseAlternateDeviceFunctions.Location = new System.Drawing.Point(8, 184);
            this.chkUseAlternateDeviceFunctions.Name = "chkUseAlternateDeviceFunctions";
            this.chkUseAlternateDeviceFunctions.Size = new System.Drawing.Size(183, 17);
            this.chkUseAlternateDeviceFunctions.TabIndex = 33;
            this.chkUseAlternateDeviceFunctions.Text = "use alternate device for functions";
            this.chkUseAlternateDeviceFunctions.UseVisualStyleBackColor = true;
            this.chkUseAlternateDeviceFunctions.CheckedChanged += new System.EventHandler(this.chkUseAlternateDeviceFunctions_CheckedChanged);
            // 
            // cboWrite
            // 
            this.cboWrite.FormattingEnabled = true;
            this.cboWrite.Items.AddRange(new object[] {
            "German: abcdeÄÖÜäöüß€",
            "French1: ÀàÂâÆæÇçÈèÉéÊêËë",
            "French2: ÎîÏïÔôŒœÙùÛûŸÿ»«",
            "Italian: ÀàÈèÉéÌìÍíÏïÒòÓóÙùÚú",
            "Danish: ÆæØøÅå",
            "Spanish: ÁáçÉéÍíÑñÓóÚúüªº¡¿",
            "Swedish: åäöÅÄÖ",
            "Icelandic: ÁáÐðÉéÍíÓóÚúÝýÞþÆæÖö",
            "Finnish: ÄäÖöÅåŠšŽž",
            "",
            "Czech: ÁČĎÉĚÍŇÓŘŠŤÚŮÝŽ áčďéěíňóřšťúůýž",
            "Albanian: ÇçËë",
            "Croatian: ĆćČčĐđŠšŽž",
            "Hungarian: ÁáÉéÍíÓóÖöŐőÚúÜüŰű",
            "Polish: ĄąĆćĘęŁłŃńÓóŚśŹźŻż",
            "Romanian: ÂâĂăÎîŞşŢţ",
            "Slovenian: ČčŠšŽž",
            "Slovak: ÁáÄäČčĎďÉéÍíĹĺĽľŇňÓóÔôŔŕŠšŤťÚúÝýŽž",
            "",
            "Estonian: ÄäČčÕõÖöŠšÜüŽž",
            "Liturgical: ąĄĘėĖęįĮŲūŪų",
            "Greek1: ΑαΒβΓγΔδΕεΖζΗηΘθΙιΚκΛλΜμ",
            "Greek2: ΝνΞξΟοΠπΡρΣσΤτΥυΦφΧχΨψΩω",
            "Russian1: АаБбВвГгДдёЁЕеЖжЗзИиЙйКк",
            "Russian2: ЛлМмНнОоПпрРсСтТуУФфХх",
            "Russian3: ЦцчЧшШщЩЪъЫыЬьэЭюЮяЯ",
            "Japanese: --- せっかくの申し出ではあったが遠慮した。---",
            "Thai: --- สะดวก ง่ายดาย กับอินเทอร์เน็ตเช็คอิน ---",
            "CP1252-1: ÀàÁáÂâÃãÄäÅåÆæÇçÈèÉéÊêËëÌìÍíÎîÏï",
            "CP1252-2: ÐðÑñÒòÓóÔôÕõÖöØøÙùÚúÛûÜüÝýÞþßÿ",
            "CP1250-1: €ŠŚŤŽŹšśťžźŁĄŞŻµąşŸĽżŔÁÂĂÄĹĆÇČÉĘËĚ",
            "CP1250-2: ÍÎĎĐŃŇÓÔŐÖŘŮÚŰÜÝŢßŕáâăäĺćçčéęëěíî",
            "CP1250-3: ďđńňóôőöřůúűüýţ",
            "",
            "ASCII:  !\"#$%&\'()*+,-./",
            "ASCII: 0123456789:;<=>?",
            "ASCII: @ABCDEFGHIJKLMNO",
            "ASCII: PQRSTUVWXYZ[\\]^_",
            "ASCII: `abcdefghijklmno",
            "ASCII: pqrstuvwxyz{|}~."});
            this.cboWrite.Location = new System.Drawing.Point(88, 144);
            this.cboWrite.Name = "cboWrite";
            this.cboWrite.Size = new System.Drawing.Size(328, 21);
            this.cboWrite.TabIndex = 32;
            // 
            // btnWriteText
            // 
            this.btnWriteText.Location = new System.Drawing.Point(8, 144);
            this.btnWriteText.Name = "btnWriteText";
            this.btnWriteText.Size = new System.Drawing.Size(75, 23);
            this.btnWriteText.TabIndex = 31;
            this.btnWriteText.Text = "write text";
            this.btnWriteText.UseVisualStyleBackColor = true;
            this.btnWriteText.Click += new System.EventHandler(this.btnWriteText_Click);
            // 
            // chkOverFillY
            // 
            this.chkOverFillY.AutoSize = true;
            this.chkOverFillY.Location = new System.Drawing.Point(89, 123);
            this.chkOverFillY.Name = "chkOverFillY";
            this.chkOverFillY.Size = new System.Drawing.Size(68, 17);
            this.chkOverFillY.TabIndex = 10;
            this.chkOverFillY.Text = "Overfill Y";
            this.chkOverFillY.UseVisualStyleBackColor = true;
            // 
            // chkOverFillX
            // 
            this.chkOverFillX.AutoSize = true;
            this.chkOverFillX.Location = new System.Drawing.Point(89, 100);
            this.chkOverFillX.Name = "chkOverFillX";
            this.chkOverFillX.Size = new System.Drawing.Size(68, 17);
            this.chkOverFillX.TabIndex = 9;
            this.chkOverFillX.Text = "Overfill X";
            this.chkOverFillX.UseVisualStyleBackColor = true;
            // 
            // chkAlignmentTest
            // 
            this.chkAlignmentTest.AutoSize = true;
            this.chkAlignmentTest.Location = new System.Drawing.Point(89, 77);
            this.chkAlignmentTest.Name = "chkAlignmentTest";
            this.chkAlignmentTest.Size = new System.Drawing.Size(96, 17);
            this.chkAlignmentTest.TabIndex = 8;
            this.chkAlignmentTest.Text = "Alignment Test";
            this.chkAlignmentTest.UseVisualStyleBackColor = true;
            // 
            // chkTransparentBg
            // 
            this.chkTransparentBg.AutoSize = true;
            this.chkTransparentBg.Location = new System.Drawing.Point(89, 54);
            this.chkTransparentBg.Name = "chkTransparentBg";
            this.chkTransparentBg.Size = new System.Drawing.Size(144, 17);
            this.chkTransparentBg.TabIndex = 7;
            this.chkTransparentBg.Text = "Transparent Background";
            this.chkTransparentBg.UseVisualStyleBackColor = true;
            // 
            // btnFillScreen1
            // 
            this.btnFillScreen1.Location = new System.Drawing.Point(8, 48);
            this.btnFillScreen1.Name = "btnFillScreen1";
            this.btnFillScreen1.Size = new System.Drawing.Size(75, 23);
            this.btnFillScreen1.TabIndex = 6;
            this.btnFillScreen1.Text = "&Fill Screen";
            this.btnFillScreen1.UseVisualStyleBackColor = true;
            this.btnFillScreen1.Click += new System.EventHandler(this.btnFillScreen1_Click);
            // 
            // btnWCCLS
            // 
            this.btnWCCLS.Location = new System.Drawing.Point(8, 16);
            this.btnWCCLS.Name = "btnWCCLS";
            this.btnWCCLS.Size = new System.Drawing.Size(72, 24);
            this.btnWCCLS.TabIndex = 2;
            this.btnWCCLS.Text = "CLS";
            this.btnWCCLS.UseVisualStyleBackColor = true;
            this.btnWCCLS.Click += new System.EventHandler(this.btnWCCLS_Click);
            // 
            // grpServiceFunctions1
            // 
            this.grpServiceFunctions1.Controls.Add(this.btnServiceData);
            this.grpServiceFunctions1.Controls.Add(this.btnGCInfo);
            this.grpServiceFunctions1.Controls.Add(this.btnGCCollect);
            this.grpServiceFunctions1.Controls.Add(this.btnOpenAssembliesFolder);
            this.grpServiceFunctions1.Controls.Add(this.btnOpenAppConfigFolder);
            this.grpServiceFunctions1.Controls.Add(this.btnOpenAppFolder);
            this.grpServiceFunctions1.Location = new System.Drawing.Point(0, 0);
            this.grpServiceFunctions1.Name = "grpServiceFunctions1";
            this.grpServiceFunctions1.Size = new System.Drawing.Size(216, 208);
            this.grpServiceFunctions1.TabIndex = 0;
            this.grpServiceFunctions1.TabStop = false;
            this.grpServiceFunctions1.Text = "Service Functions";
            // 
            // btnServiceData
            // 
            this.btnServiceData.Location = new System.Drawing.Point(8, 88);
            this.btnServiceData.Name = "btnServiceData";
            this.btnServiceData.Size = new System.Drawing.Size(112, 24);
            this.btnServiceData.TabIndex = 6;
            this.btnServiceData.Text = "Service data";
            this.btnServiceData.UseVisualStyleBackColor = true;
            this.btnServiceData.Click += new System.EventHandler(this.btnServiceData_Click);
            // 
            // btnGCInfo
            // 
            this.btnGCInfo.Location = new System.Drawing.Point(8, 168);
            this.btnGCInfo.Name = "btnGCInfo";
            this.btnGCInfo.Size = new System.Drawing.Size(112, 24);
            this.btnGCInfo.TabIndex = 4;
            this.btnGCInfo.Text = "GC Info";
            this.btnGCInfo.UseVisualStyleBackColor = true;
            this.btnGCInfo.Click += new System.EventHandler(this.btnGCInfo_Click);
            // 
            // btnGCCollect
            // 
            this.btnGCCollect.Location = new System.Drawing.Point(8, 136);
            this.btnGCCollect.Name = "btnGCCollect";
            this.btnGCCollect.Size = new System.Drawing.Size(112, 24);
            this.btnGCCollect.TabIndex = 3;
            this.btnGCCollect.Text = "GC Collect";
            this.btnGCCollect.UseVisualStyleBackColor = true;
            this.btnGCCollect.Click += new System.EventHandler(this.btnGCCollect_Click);
            // 
            // btnOpenAssembliesFolder
            // 
            this.btnOpenAssembliesFolder.Location = new System.Drawing.Point(8, 64);
            this.btnOpenAssembliesFolder.Name = "btnOpenAssembliesFolder";
            this.btnOpenAssembliesFolder.Size = new System.Drawing.Size(112, 24);
            this.btnOpenAssembliesFolder.TabIndex = 2;
            this.btnOpenAssembliesFolder.Text = "Open Ass. Folder";
            this.btnOpenAssembliesFolder.UseVisualStyleBackColor = true;
            this.btnOpenAssembliesFolder.Click += new System.EventHandler(this.btnOpenAssembliesFolder_Click);
            // 
            // btnOpenAppConfigFolder
            // 
            this.btnOpenAppConfigFolder.Location = new System.Drawing.Point(8, 40);
            this.btnOpenAppConfigFolder.Name = "btnOpenAppConfigFolder";
            this.btnOpenAppConfigFolder.Size = new System.Drawing.Size(112, 24);
            this.btnOpenAppConfigFolder.TabIndex = 1;
            this.btnOpenAppConfigFolder.Text = "Open Config Folder";
            this.btnOpenAppConfigFolder.UseVisualStyleBackColor = true;
            this.btnOpenAppConfigFolder.Click += new System.EventHandler(this.btnOpenAppConfigFolder_Click);
            // 
            // btnOpenAppFolder
            // 
            this.btnOpenAppFolder.Location = new System.Drawing.Point(8, 16);
            this.btnOpenAppFolder.Name = "btnOpenAppFolder";
            this.btnOpenAppFolder.Size = new System.Drawing.Size(112, 24);
            this.btnOpenAppFolder.TabIndex = 0;
            this.btnOpenAppFolder.Text = "Open App Folder";
            this.btnOpenAppFolder.UseVisualStyleBackColor = true;
            this.btnOpenAppFolder.Click += new System.EventHandler(this.btnOpenAppFolder_Click);
            // 
            // tabPageSpecials
            // 
            this.tabPageSpecials.Controls.Add(this.grpSpecialDeviceFunctions);
            this.tabPageSpecials.Location = new System.Drawing.Point(4, 22);
            this.tabPageSpecials.Name = "tabPageSpecials";
            this.tabPageSpecials.Size = new System.Drawing.Size(656, 406);
            this.tabPageSpecials.TabIndex = 8;
            this.tabPageSpecials.Text = "Special";
            this.tabPageSpecials.UseVisualStyleBackColor = true;
            // 
            // grpSpecialDeviceFunctions
            // 
            this.grpSpecialDeviceFunctions.Controls.Add(this.btnFuGrabberSelect2);
            this.grpSpecialDeviceFunctions.Controls.Add(this.btnFuGrabberSelect1);
            this.grpSpecialDeviceFunctions.Controls.Add(this.btnFuGrabberSelectInput);
            this.grpSpecialDeviceFunctions.Controls.Add(this.btnFuIbakPanoramo);
            this.grpSpecialDeviceFunctions.Location = new System.Drawing.Point(0, 0);
            this.grpSpecialDeviceFunctions.Name = "grpSpecialDeviceFunctions";
            this.grpSpecialDeviceFunctions.Size = new System.Drawing.Size(216, 408);
            this.grpSpecialDeviceFunctions.TabIndex = 11;
            this.grpSpecialDeviceFunctions.TabStop = false;
            // 
            // btnFuGrabberSelect2
            // 
            this.btnFuGrabberSelect2.Location = new System.Drawing.Point(8, 112);
            this.btnFuGrabberSelect2.Name = "btnFuGrabberSelect2";
            this.btnFuGrabberSelect2.Size = new System.Drawing.Size(200, 24);
            this.btnFuGrabberSelect2.TabIndex = 13;
            this.btnFuGrabberSelect2.Tag = "100";
            this.btnFuGrabberSelect2.Text = "Video grabber 2";
            this.btnFuGrabberSelect2.UseVisualStyleBackColor = true;
            // 
            // btnFuGrabberSelect1
            // 
            this.btnFuGrabberSelect1.Location = new System.Drawing.Point(8, 80);
            this.btnFuGrabberSelect1.Name = "btnFuGrabberSelect1";
            this.btnFuGrabberSelect1.Size = new System.Drawing.Size(200, 24);
            this.btnFuGrabberSelect1.TabIndex = 12;
            this.btnFuGrabberSelect1.Tag = "100";
            this.btnFuGrabberSelect1.Text = "Video grabber 1";
            this.btnFuGrabberSelect1.UseVisualStyleBackColor = true;
            // 
            // btnFuGrabberSelectInput
            // 
            this.btnFuGrabberSelectInput.Location = new System.Drawing.Point(8, 48);
            this.btnFuGrabberSelectInput.Name = "btnFuGrabberSelectInput";
            this.btnFuGrabberSelectInput.Size = new System.Drawing.Size(200, 24);
            this.btnFuGrabberSelectInput.TabIndex = 11;
            this.btnFuGrabberSelectInput.Tag = "100";
            this.btnFuGrabberSelectInput.Text = "Select grabber input";
            this.btnFuGrabberSelectInput.UseVisualStyleBackColor = true;
            // 
            // btnFuIbakPanoramo
            // 
            this.btnFuIbakPanoramo.Location = new System.Drawing.Point(8, 16);
            this.btnFuIbakPanoramo.Name = "btnFuIbakPanoramo";
            this.btnFuIbakPanoramo.Size = new System.Drawing.Size(200, 24);
            this.btnFuIbakPanoramo.TabIndex = 10;
            this.btnFuIbakPanoramo.Tag = "100";
            this.btnFuIbakPanoramo.Text = "Panoramo";
            this.btnFuIbakPanoramo.UseVisualStyleBackColor = true;
            // 
            // tabPageF3
            // 
            this.tabPageF3.Controls.Add(this.grpColors);
            this.tabPageF3.Location = new System.Drawing.Point(4, 22);
            this.tabPageF3.Name = "tabPageF3";
            this.tabPageF3.Size = new System.Drawing.Size(656, 406);
            this.tabPageF3.TabIndex = 7;
            this.tabPageF3.Text = "F3";
            this.tabPageF3.UseVisualStyleBackColor = true;
            // 
            // grpColors
            // 
            this.grpColors.Controls.Add(this.btnToggleOSDTextBgOnOff);
            this.grpColors.Controls.Add(this.btnSetAllDefaultColors);
            this.grpColors.Controls.Add(this.btnToggleOSDTextBW);
            this.grpColors.Controls.Add(this.btnToggleOSDTextAllBgOnOff);
            this.grpColors.Controls.Add(this.btnToggleOSDStatusBgColor);
            this.grpColors.Controls.Add(this.btnToggleOSDStatusFgColor);
            this.grpColors.Controls.Add(this.btnToggleOSDObjectBgColor);
            this.grpColors.Controls.Add(this.btnToggleOSDObjectFgColor);
            this.grpColors.Controls.Add(this.btnToggleOSDTextBgColor);
            this.grpColors.Controls.Add(this.btnToggleOSDTextFgColor);
            this.grpColors.Controls.Add(this.btnSelectOSDStatusBgColor);
            this.grpColors.Controls.Add(this.btnSelectOSDStatusFgColor);
            this.grpColors.Controls.Add(this.btnSelectOSDObjBgColor);
            this.grpColors.Controls.Add(this.btnSelectOSDObjFgColor);
            this.grpColors.Controls.Add(this.btnSelectOSDTextBgColor);
            this.grpColors.Controls.Add(this.btnToggleOSDTextAllBW);
            this.grpColors.Controls.Add(this.btnSelectOSDTextFgColor);
            this.grpColors.Location = new System.Drawing.Point(0, 0);
            this.grpColors.Name = "grpColors";
            this.grpColors.Size = new System.Drawing.Size(648, 400);
            this.grpColors.TabIndex = 1;
            this.grpColors.TabStop = false;
            this.grpColors.Text = "Colors";
            // 
            // btnToggleOSDTextBgOnOff
            // 
            this.btnToggleOSDTextBgOnOff.Location = new System.Drawing.Point(208, 48);
            this.btnToggleOSDTextBgOnOff.Name = "btnToggleOSDTextBgOnOff";
            this.btnToggleOSDTextBgOnOff.Size = new System.Drawing.Size(200, 24);
            this.btnToggleOSDTextBgOnOff.TabIndex = 17;
            this.btnToggleOSDTextBgOnOff.Tag = "100";
            this.btnToggleOSDTextBgOnOff.Text = "Toggle Text Bgr";
            this.btnToggleOSDTextBgOnOff.UseVisualStyleBackColor = true;
            // 
            // btnSetAllDefaultColors
            // 
            this.btnSetAllDefaultColors.Location = new System.Drawing.Point(8, 272);
            this.btnSetAllDefaultColors.Name = "btnSetAllDefaultColors";
            this.btnSetAllDefaultColors.Size = new System.Drawing.Size(200, 24);
            this.btnSetAllDefaultColors.TabIndex = 28;
            this.btnSetAllDefaultColors.Tag = "100";
            this.btnSetAllDefaultColors.Text = "Restore Default Colors";
            this.btnSetAllDefaultColors.UseVisualStyleBackColor = true;
            // 
            // btnToggleOSDTextBW
            // 
            this.btnToggleOSDTextBW.Location = new System.Drawing.Point(8, 48);
            this.btnToggleOSDTextBW.Name = "btnToggleOSDTextBW";
            this.btnToggleOSDTextBW.Size = new System.Drawing.Size(200, 24);
            this.btnToggleOSDTextBW.TabIndex = 16;
            this.btnToggleOSDTextBW.Tag = "100";
            this.btnToggleOSDTextBW.Text = "Toggle Text b/w";
            this.btnToggleOSDTextBW.UseVisualStyleBackColor = true;
            // 
            // btnToggleOSDTextAllBgOnOff
            // 
            this.btnToggleOSDTextAllBgOnOff.Location = new System.Drawing.Point(208, 16);
            this.btnToggleOSDTextAllBgOnOff.Name = "btnToggleOSDTextAllBgOnOff";
            this.btnToggleOSDTextAllBgOnOff.Size = new System.Drawing.Size(200, 24);
            this.btnToggleOSDTextAllBgOnOff.TabIndex = 27;
            this.btnToggleOSDTextAllBgOnOff.Tag = "100";
            this.btnToggleOSDTextAllBgOnOff.Text = "Toggle OSD Bgr";
            this.btnToggleOSDTextAllBgOnOff.UseVisualStyleBackColor = true;
            // 
            // btnToggleOSDStatusBgColor
            // 
            this.btnToggleOSDStatusBgColor.Location = new System.Drawing.Point(208, 240);
            this.btnToggleOSDStatusBgColor.Name = "btnToggleOSDStatusBgColor";
            this.btnToggleOSDStatusBgColor.Size = new System.Drawing.Size(200, 24);
            this.btnToggleOSDStatusBgColor.TabIndex = 26;
            this.btnToggleOSDStatusBgColor.Tag = "100";
            this.btnToggleOSDStatusBgColor.Text = "Tg Status Bgr Color";
            this.btnToggleOSDStatusBgColor.UseVisualStyleBackColor = true;
            // 
            // btnToggleOSDStatusFgColor
            // 
            this.btnToggleOSDStatusFgColor.Location = new System.Drawing.Point(208, 208);
            this.btnToggleOSDStatusFgColor.Name = "btnToggleOSDStatusFgColor";
            this.btnToggleOSDStatusFgColor.Size = new System.Drawing.Size(200, 24);
            this.btnToggleOSDStatusFgColor.TabIndex = 25;
            this.btnToggleOSDStatusFgColor.Tag = "100";
            this.btnToggleOSDStatusFgColor.Text = "Tg Status Fgr Color";
            this.btnToggleOSDStatusFgColor.UseVisualStyleBackColor = true;
            // 
            // btnToggleOSDObjectBgColor
            // 
            this.btnToggleOSDObjectBgColor.Location = new System.Drawing.Point(208, 176);
            this.btnToggleOSDObjectBgColor.Name = "btnToggleOSDObjectBgColor";
            this.btnToggleOSDObjectBgColor.Size = new System.Drawing.Size(200, 24);
            this.btnToggleOSDObjectBgColor.TabIndex = 24;
            this.btnToggleOSDObjectBgColor.Tag = "100";
            this.btnToggleOSDObjectBgColor.Text = "Tg Object Bgr Color";
            this.btnToggleOSDObjectBgColor.UseVisualStyleBackColor = true;
            // 
            // btnToggleOSDObjectFgColor
            // 
            this.btnToggleOSDObjectFgColor.Location = new System.Drawing.Point(208, 144);
            this.btnToggleOSDObjectFgColor.Name = "btnToggleOSDObjectFgColor";
            this.btnToggleOSDObjectFgColor.Size = new System.Drawing.Size(200, 24);
            this.btnToggleOSDObjectFgColor.TabIndex = 23;
            this.btnToggleOSDObjectFgColor.Tag = "100";
            this.btnToggleOSDObjectFgColor.Text = "Tg Object Fgr Color";
            this.btnToggleOSDObjectFgColor.UseVisualStyleBackColor = true;
            // 
            // btnToggleOSDTextBgColor
            // 
            this.btnToggleOSDTextBgColor.Location = new System.Drawing.Point(208, 112);
            this.btnToggleOSDTextBgColor.Name = "btnToggleOSDTextBgColor";
            this.btnToggleOSDTextBgColor.Size = new System.Drawing.Size(200, 24);
            this.btnToggleOSDTextBgColor.TabIndex = 22;
            this.btnToggleOSDTextBgColor.Tag = "100";
            this.btnToggleOSDTextBgColor.Text = "Tg Text Bgr Color";
            this.btnToggleOSDTextBgColor.UseVisualStyleBackColor = true;
            // 
            // btnToggleOSDTextFgColor
            // 
            this.btnToggleOSDTextFgColor.Location = new System.Drawing.Point(208, 80);
            this.btnToggleOSDTextFgColor.Name = "btnToggleOSDTextFgColor";
            this.btnToggleOSDTextFgColor.Size = new System.Drawing.Size(200, 24);
            this.btnToggleOSDTextFgColor.TabIndex = 21;
            this.btnToggleOSDTextFgColor.Tag = "100";
            this.btnToggleOSDTextFgColor.Text = "Tg Text Fgr Color";
            this.btnToggleOSDTextFgColor.UseVisualStyleBackColor = true;
            // 
            // btnSelectOSDStatusBgColor
            // 
            this.btnSelectOSDStatusBgColor.Location = new System.Drawing.Point(8, 240);
            this.btnSelectOSDStatusBgColor.Name = "btnSelectOSDStatusBgColor";
            this.btnSelectOSDStatusBgColor.Size = new System.Drawing.Size(200, 24);
            this.btnSelectOSDStatusBgColor.TabIndex = 20;
            this.btnSelectOSDStatusBgColor.Tag = "100";
            this.btnSelectOSDStatusBgColor.Text = "Status Bgr Color";
            this.btnSelectOSDStatusBgColor.UseVisualStyleBackColor = true;
            // 
            // btnSelectOSDStatusFgColor
            // 
            this.btnSelectOSDStatusFgColor.Location = new System.Drawing.Point(8, 208);
            this.btnSelectOSDStatusFgColor.Name = "btnSelectOSDStatusFgColor";
            this.btnSelectOSDStatusFgColor.Size = new System.Drawing.Size(200, 24);
            this.btnSelectOSDStatusFgColor.TabIndex = 19;
            this.btnSelectOSDStatusFgColor.Tag = "100";
            this.btnSelectOSDStatusFgColor.Text = "Status Fgr Color";
            this.btnSelectOSDStatusFgColor.UseVisualStyleBackColor = true;
            // 
            // btnSelectOSDObjBgColor
            // 
            this.btnSelectOSDObjBgColor.Location = new System.Drawing.Point(8, 176);
            this.btnSelectOSDObjBgColor.Name = "btnSelectOSDObjBgColor";
            this.btnSelectOSDObjBgColor.Size = new System.Drawing.Size(200, 24);
            this.btnSelectOSDObjBgColor.TabIndex = 18;
            this.btnSelectOSDObjBgColor.Tag = "100";
            this.btnSelectOSDObjBgColor.Text = "Object Bgr Color";
            this.btnSelectOSDObjBgColor.UseVisualStyleBackColor = true;
            // 
            // btnSelectOSDObjFgColor
            // 
            this.btnSelectOSDObjFgColor.Location = new System.Drawing.Point(8, 144);
            this.btnSelectOSDObjFgColor.Name = "btnSelectOSDObjFgColor";
            this.btnSelectOSDObjFgColor.Size = new System.Drawing.Size(200, 24);
            this.btnSelectOSDObjFgColor.TabIndex = 17;
            this.btnSelectOSDObjFgColor.Tag = "100";
            this.btnSelectOSDObjFgColor.Text = "Object Fgr Color";
            this.btnSelectOSDObjFgColor.UseVisualStyleBackColor = true;
            // 
            // btnSelectOSDTextBgColor
            // 
            this.btnSelectOSDTextBgColor.Location = new System.Drawing.Point(8, 112);
            this.btnSelectOSDTextBgColor.Name = "btnSelectOSDTextBgColor";
            this.btnSelectOSDTextBgColor.Size = new System.Drawing.Size(200, 24);
            this.btnSelectOSDTextBgColor.TabIndex = 16;
            this.btnSelectOSDTextBgColor.Tag = "100";
            this.btnSelectOSDTextBgColor.Text = "Text Bgr Color";
            this.btnSelectOSDTextBgColor.UseVisualStyleBackColor = true;
            // 
            // btnToggleOSDTextAllBW
            // 
            this.btnToggleOSDTextAllBW.Location = new System.Drawing.Point(8, 16);
            this.btnToggleOSDTextAllBW.Name = "btnToggleOSDTextAllBW";
            this.btnToggleOSDTextAllBW.Size = new System.Drawing.Size(200, 24);
            this.btnToggleOSDTextAllBW.TabIndex = 15;
            this.btnToggleOSDTextAllBW.Tag = "100";
            this.btnToggleOSDTextAllBW.Text = "Toggle OSD b/w";
            this.btnToggleOSDTextAllBW.UseVisualStyleBackColor = true;
            // 
            // btnSelectOSDTextFgColor
            // 
            this.btnSelectOSDTextFgColor.Location = new System.Drawing.Point(8, 80);
            this.btnSelectOSDTextFgColor.Name = "btnSelectOSDTextFgColor";
            this.btnSelectOSDTextFgColor.Size = new System.Drawing.Size(200, 24);
            this.btnSelectOSDTextFgColor.TabIndex = 14;
            this.btnSelectOSDTextFgColor.Tag = "100";
            this.btnSelectOSDTextFgColor.Text = "Text Fgr Color";
            this.btnSelectOSDTextFgColor.UseVisualStyleBackColor = true;
            // 
            // tabPageF2
            // 
            this.tabPageF2.Controls.Add(this.grpFunctions2);
            this.tabPageF2.Location = new System.Drawing.Point(4, 22);
            this.tabPageF2.Name = "tabPageF2";
            this.tabPageF2.Size = new System.Drawing.Size(656, 406);
            this.tabPageF2.TabIndex = 6;
            this.tabPageF2.Text = "F2";
            this.tabPageF2.UseVisualStyleBackColor = true;
            // 
            // grpFunctions2
            // 
            this.grpFunctions2.Controls.Add(this.btnFuMPEGMarker);
            this.grpFunctions2.Controls.Add(this.btnFuConfirmMessage);
            this.grpFunctions2.Controls.Add(this.btnFuAlarmOff);
            this.grpFunctions2.Controls.Add(this.btnFuObjectControlPanel);
            this.grpFunctions2.Controls.Add(this.btnFuTgUseAlternateDevice);
            this.grpFunctions2.Controls.Add(this.btnFuInitialiseDevice);
            this.grpFunctions2.Controls.Add(this.btnFuSendLicense);
            this.grpFunctions2.Controls.Add(this.btnFuCloseDebugMonitor);
            this.grpFunctions2.Controls.Add(this.btnFuInvertMainDistanceDirection);
            this.grpFunctions2.Controls.Add(this.btnFuStartDebugMonitor);
            this.grpFunctions2.Controls.Add(this.btnFuVideoInputToggle);
            this.grpFunctions2.Controls.Add(this.btnFuVideoInput2);
            this.grpFunctions2.Controls.Add(this.btnFuVideoInput1);
            this.grpFunctions2.Controls.Add(this.btnFuAltDevForOSDValues);
            this.grpFunctions2.Controls.Add(this.btnFuAltDevForOSDFunctions);
            this.grpFunctions2.Controls.Add(this.btnFuShowAllValues);
            this.grpFunctions2.Controls.Add(this.btnFuObjectMeasurement);
            this.grpFunctions2.Controls.Add(this.btnFuDiameterMeasurement);
            this.grpFunctions2.Controls.Add(this.btnFuPhotoCounterReset);
            this.grpFunctions2.Controls.Add(this.btnFuPhotoCounterDec);
            this.grpFunctions2.Controls.Add(this.btnFuPhotoCounterInc);
            this.grpFunctions2.Controls.Add(this.btnFuJointCounterReset);
            this.grpFunctions2.Controls.Add(this.btnFuJointCounterDec);
            this.grpFunctions2.Controls.Add(this.btnFuJointCounterInc);
            this.grpFunctions2.Location = new System.Drawing.Point(0, 0);
            this.grpFunctions2.Name = "grpFunctions2";
            this.grpFunctions2.Size = new System.Drawing.Size(648, 400);
            this.grpFunctions2.TabIndex = 0;
            this.grpFunctions2.TabStop = false;
            this.grpFunctions2.Text = "Functions";
            // 
            // btnFuMPEGMarker
            // 
            this.btnFuMPEGMarker.Location = new System.Drawing.Point(288, 360);
            this.btnFuMPEGMarker.Name = "btnFuMPEGMarker";
            this.btnFuMPEGMarker.Size = new System.Drawing.Size(200, 24);
            this.btnFuMPEGMarker.TabIndex = 55;
            this.btnFuMPEGMarker.Tag = "100";
            this.btnFuMPEGMarker.Text = "MPEG marker";
            this.btnFuMPEGMarker.UseVisualStyleBackColor = true;
            this.btnFuMPEGMarker.Visible = false;
            // 
            // btnFuConfirmMessage
            // 
            this.btnFuConfirmMessage.Location = new System.Drawing.Point(208, 176);
            this.btnFuConfirmMessage.Name = "btnFuConfirmMessage";
            this.btnFuConfirmMessage.Size = new System.Drawing.Size(200, 24);
            this.btnFuConfirmMessage.TabIndex = 54;
            this.btnFuConfirmMessage.Tag = "103";
            this.btnFuConfirmMessage.Text = "Confirm message";
            this.btnFuConfirmMessage.UseVisualStyleBackColor = true;
            // 
            // btnFuAlarmOff
            // 
            this.btnFuAlarmOff.Location = new System.Drawing.Point(208, 144);
            this.btnFuAlarmOff.Name = "btnFuAlarmOff";
            this.btnFuAlarmOff.Size = new System.Drawing.Size(200, 24);
            this.btnFuAlarmOff.TabIndex = 53;
            this.btnFuAlarmOff.Tag = "103";
            this.btnFuAlarmOff.Text = "Alarm off";
            this.btnFuAlarmOff.UseVisualStyleBackColor = true;
            // 
            // btnFuObjectControlPanel
            // 
            this.btnFuObjectControlPanel.Location = new System.Drawing.Point(496, 360);
            this.btnFuObjectControlPanel.Name = "btnFuObjectControlPanel";
            this.btnFuObjectControlPanel.Size = new System.Drawing.Size(136, 24);
            this.btnFuObjectControlPanel.TabIndex = 52;
            this.btnFuObjectControlPanel.Tag = "100";
            this.btnFuObjectControlPanel.Text = "n.v.: Object ctl. panel";
            this.btnFuObjectControlPanel.UseVisualStyleBackColor = true;
            this.btnFuObjectControlPanel.Visible = false;
            // 
            // btnFuTgUseAlternateDevice
            // 
            this.btnFuTgUseAlternateDevice.Location = new System.Drawing.Point(408, 112);
            this.btnFuTgUseAlternateDevice.Name = "btnFuTgUseAlternateDevice";
            this.btnFuTgUseAlternateDevice.Size = new System.Drawing.Size(200, 24);
            this.btnFuTgUseAlternateDevice.TabIndex = 51;
            this.btnFuTgUseAlternateDevice.Tag = "100";
            this.btnFuTgUseAlternateDevice.Text = "Use alternate OSD device";
            this.btnFuTgUseAlternateDevice.UseVisualStyleBackColor = true;
            // 
            // btnFuInitialiseDevice
            // 
            this.btnFuInitialiseDevice.Location = new System.Drawing.Point(208, 112);
            this.btnFuInitialiseDevice.Name = "btnFuInitialiseDevice";
            this.btnFuInitialiseDevice.Size = new System.Drawing.Size(200, 24);
            this.btnFuInitialiseDevice.TabIndex = 50;
            this.btnFuInitialiseDevice.Tag = "100";
            this.btnFuInitialiseDevice.Text = "Initialise device";
            this.btnFuInitialiseDevice.UseVisualStyleBackColor = true;
            // 
            // btnFuSendLicense
            // 
            this.btnFuSendLicense.Location = new System.Drawing.Point(208, 80);
            this.btnFuSendLicense.Name = "btnFuSendLicense";
            this.btnFuSendLicense.Size = new System.Drawing.Size(200, 24);
            this.btnFuSendLicense.TabIndex = 49;
            this.btnFuSendLicense.Tag = "100";
            this.btnFuSendLicense.Text = "Send license";
            this.btnFuSendLicense.UseVisualStyleBackColor = true;
            // 
            // btnFuCloseDebugMonitor
            // 
            this.btnFuCloseDebugMonitor.Location = new System.Drawing.Point(408, 176);
            this.btnFuCloseDebugMonitor.Name = "btnFuCloseDebugMonitor";
            this.btnFuCloseDebugMonitor.Size = new System.Drawing.Size(200, 24);
            this.btnFuCloseDebugMonitor.TabIndex = 48;
            this.btnFuCloseDebugMonitor.Tag = "100";
            this.btnFuCloseDebugMonitor.Text = "Close DebugMonitor";
            this.btnFuCloseDebugMonitor.UseVisualStyleBackColor = true;
            // 
            // btnFuInvertMainDistanceDirection
            // 
            this.btnFuInvertMainDistanceDirection.Location = new System.Drawing.Point(8, 304);
            this.btnFuInvertMainDistanceDirection.Name = "btnFuInvertMainDistanceDirection";
            this.btnFuInvertMainDistanceDirection.Size = new System.Drawing.Size(200, 24);
            this.btnFuInvertMainDistanceDirection.TabIndex = 47;
            this.btnFuInvertMainDistanceDirection.Tag = "100";
            this.btnFuInvertMainDistanceDirection.Text = "Inv. main distance direction";
            this.btnFuInvertMainDistanceDirection.UseVisualStyleBackColor = true;
            // 
            // btnFuStartDebugMonitor
            // 
            this.btnFuStartDebugMonitor.Location = new System.Drawing.Point(408, 144);
            this.btnFuStartDebugMonitor.Name = "btnFuStartDebugMonitor";
            this.btnFuStartDebugMonitor.Size = new System.Drawing.Size(200, 24);
            this.btnFuStartDebugMonitor.TabIndex = 46;
            this.btnFuStartDebugMonitor.Tag = "100";
            this.btnFuStartDebugMonitor.Text = "Start DebugMonitor";
            this.btnFuStartDebugMonitor.UseVisualStyleBackColor = true;
            // 
            // btnFuVideoInputToggle
            // 
            this.btnFuVideoInputToggle.Location = new System.Drawing.Point(8, 272);
            this.btnFuVideoInputToggle.Name = "btnFuVideoInputToggle";
            this.btnFuVideoInputToggle.Size = new System.Drawing.Size(200, 24);
            this.btnFuVideoInputToggle.TabIndex = 45;
            this.btnFuVideoInputToggle.Tag = "100";
            this.btnFuVideoInputToggle.Text = "Toggle video";
            this.btnFuVideoInputToggle.UseVisualStyleBackColor = true;
            // 
            // btnFuVideoInput2
            // 
            this.btnFuVideoInput2.Location = new System.Drawing.Point(8, 240);
            this.btnFuVideoInput2.Name = "btnFuVideoInput2";
            this.btnFuVideoInput2.Size = new System.Drawing.Size(200, 24);
            this.btnFuVideoInput2.TabIndex = 44;
            this.btnFuVideoInput2.Tag = "100";
            this.btnFuVideoInput2.Text = "Video 2";
            this.btnFuVideoInput2.UseVisualStyleBackColor = true;
            // 
            // btnFuVideoInput1
            // 
            this.btnFuVideoInput1.Location = new System.Drawing.Point(8, 208);
            this.btnFuVideoInput1.Name = "btnFuVideoInput1";
            this.btnFuVideoInput1.Size = new System.Drawing.Size(200, 24);
            this.btnFuVideoInput1.TabIndex = 43;
            this.btnFuVideoInput1.Tag = "100";
            this.btnFuVideoInput1.Text = "Video 1";
            this.btnFuVideoInput1.UseVisualStyleBackColor = true;
            // 
            // btnFuAltDevForOSDValues
            // 
            this.btnFuAltDevForOSDValues.Location = new System.Drawing.Point(408, 80);
            this.btnFuAltDevForOSDValues.Name = "btnFuAltDevForOSDValues";
            this.btnFuAltDevForOSDValues.Size = new System.Drawing.Size(200, 24);
            this.btnFuAltDevForOSDValues.TabIndex = 42;
            this.btnFuAltDevForOSDValues.Tag = "100";
            this.btnFuAltDevForOSDValues.Text = "Alt. dev. for values";
            this.btnFuAltDevForOSDValues.UseVisualStyleBackColor = true;
            // 
            // btnFuAltDevForOSDFunctions
            // 
            this.btnFuAltDevForOSDFunctions.Location = new System.Drawing.Point(408, 48);
            this.btnFuAltDevForOSDFunctions.Name = "btnFuAltDevForOSDFunctions";
            this.btnFuAltDevForOSDFunctions.Size = new System.Drawing.Size(200, 24);
            this.btnFuAltDevForOSDFunctions.TabIndex = 41;
            this.btnFuAltDevForOSDFunctions.Tag = "100";
            this.btnFuAltDevForOSDFunctions.Text = "Alt. dev. for functions";
            this.btnFuAltDevForOSDFunctions.UseVisualStyleBackColor = true;
            // 
            // btnFuShowAllValues
            // 
            this.btnFuShowAllValues.Location = new System.Drawing.Point(408, 16);
            this.btnFuShowAllValues.Name = "btnFuShowAllValues";
            this.btnFuShowAllValues.Size = new System.Drawing.Size(200, 24);
            this.btnFuShowAllValues.TabIndex = 40;
            this.btnFuShowAllValues.Tag = "100";
            this.btnFuShowAllValues.Text = "Show all values";
            this.btnFuShowAllValues.UseVisualStyleBackColor = true;
            // 
            // btnFuObjectMeasurement
            // 
            this.btnFuObjectMeasurement.Location = new System.Drawing.Point(208, 48);
            this.btnFuObjectMeasurement.Name = "btnFuObjectMeasurement";
            this.btnFuObjectMeasurement.Size = new System.Drawing.Size(200, 24);
            this.btnFuObjectMeasurement.TabIndex = 39;
            this.btnFuObjectMeasurement.Tag = "100";
            this.btnFuObjectMeasurement.Text = "Object measure";
            this.btnFuObjectMeasurement.UseVisualStyleBackColor = true;
            // 
            // btnFuDiameterMeasurement
            // 
            this.btnFuDiameterMeasurement.Location = new System.Drawing.Point(208, 16);
            this.btnFuDiameterMeasurement.Name = "btnFuDiameterMeasurement";
            this.btnFuDiameterMeasurement.Size = new System.Drawing.Size(200, 24);
            this.btnFuDiameterMeasurement.TabIndex = 38;
            this.btnFuDiameterMeasurement.Tag = "100";
            this.btnFuDiameterMeasurement.Text = "Ø measure";
            this.btnFuDiameterMeasurement.UseVisualStyleBackColor = true;
            // 
            // btnFuPhotoCounterReset
            // 
            this.btnFuPhotoCounterReset.Location = new System.Drawing.Point(8, 176);
            this.btnFuPhotoCounterReset.Name = "btnFuPhotoCounterReset";
            this.btnFuPhotoCounterReset.Size = new System.Drawing.Size(200, 24);
            this.btnFuPhotoCounterReset.TabIndex = 32;
            this.btnFuPhotoCounterReset.Tag = "100";
            this.btnFuPhotoCounterReset.Text = "Photo counter reset";
            this.btnFuPhotoCounterReset.UseVisualStyleBackColor = true;
            // 
            // btnFuPhotoCounterDec
            // 
            this.btnFuPhotoCounterDec.Location = new System.Drawing.Point(8, 144);
            this.btnFuPhotoCounterDec.Name = "btnFuPhotoCounterDec";
            this.btnFuPhotoCounterDec.Size = new System.Drawing.Size(200, 24);
            this.btnFuPhotoCounterDec.TabIndex = 31;
            this.btnFuPhotoCounterDec.Tag = "100";
            this.btnFuPhotoCounterDec.Text = "Photo counter -";
            this.btnFuPhotoCounterDec.UseVisualStyleBackColor = true;
            // 
            // btnFuPhotoCounterInc
            // 
            this.btnFuPhotoCounterInc.Location = new System.Drawing.Point(8, 112);
            this.btnFuPhotoCounterInc.Name = "btnFuPhotoCounterInc";
            this.btnFuPhotoCounterInc.Size = new System.Drawing.Size(200, 24);
            this.btnFuPhotoCounterInc.TabIndex = 30;
            this.btnFuPhotoCounterInc.Tag = "100";
            this.btnFuPhotoCounterInc.Text = "Photo counter +";
            this.btnFuPhotoCounterInc.UseVisualStyleBackColor = true;
            // 
            // btnFuJointCounterReset
            // 
            this.btnFuJointCounterReset.Location = new System.Drawing.Point(8, 80);
            this.btnFuJointCounterReset.Name = "btnFuJointCounterReset";
            this.btnFuJointCounterReset.Size = new System.Drawing.Size(200, 24);
            this.btnFuJointCounterReset.TabIndex = 29;
            this.btnFuJointCounterReset.Tag = "100";
            this.btnFuJointCounterReset.Text = "Joint counter reset";
            this.btnFuJointCounterReset.UseVisualStyleBackColor = true;
            // 
            // btnFuJointCounterDec
            // 
            this.btnFuJointCounterDec.Location = new System.Drawing.Point(8, 48);
            this.btnFuJointCounterDec.Name = "btnFuJointCounterDec";
            this.btnFuJointCounterDec.Size = new System.Drawing.Size(200, 24);
            this.btnFuJointCounterDec.TabIndex = 28;
            this.btnFuJointCounterDec.Tag = "100";
            this.btnFuJointCounterDec.Text = "Joint counter -";
            this.btnFuJointCounterDec.UseVisualStyleBackColor = true;
            // 
            // btnFuJointCounterInc
            // 
            this.btnFuJointCounterInc.Location = new System.Drawing.Point(8, 16);
            this.btnFuJointCounterInc.Name = "btnFuJointCounterInc";
            this.btnFuJointCounterInc.Size = new System.Drawing.Size(200, 24);
            this.btnFuJointCounterInc.TabIndex = 27;
            this.btnFuJointCounterInc.Tag = "100";
            this.btnFuJointCounterInc.Text = "Joint counter +";
            this.btnFuJointCounterInc.UseVisualStyleBackColor = true;
            // 
            // frmAllPanelFunctions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(665, 434);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAllPanelFunctions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmAllPanelFunctions";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAllPanelFunctions_FormClosing);
            this.Load += new System.EventHandler(this.frmAllPanelFunctions_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPageF1.ResumeLayout(false);
            this.grpFunctions.ResumeLayout(false);
            this.grpMasks.ResumeLayout(false);
            this.tabPageF2.ResumeLayout(false);
            this.grpFunctions2.ResumeLayout(false);
            this.tabPageF3.ResumeLayout(false);
            this.grpColors.ResumeLayout(false);
            this.tabPageSpecials.ResumeLayout(false);
            this.grpSpecialDeviceFunctions.ResumeLayout(false);
            this.tabPageObjects.ResumeLayout(false);
            this.grpOSDObjects.ResumeLayout(false);
            this.tabPageFreeTextButtons.ResumeLayout(false);
            this.tabPageValues.ResumeLayout(false);
            this.grpValues.ResumeLayout(false);
            this.tabPageVTG.ResumeLayout(false);
            this.grpVTGToggles.ResumeLayout(false);
            this.tabPageFreeTextConfig.ResumeLayout(false);
            this.tabPageFreeTextConfig.PerformLayout();
            this.grpGroupPositions.ResumeLayout(false);
            this.grpGroupPositions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFreeText)).EndInit();
            this.tabServiceFunctions.ResumeLayout(false);
            this.grpServicePanelFunctions.ResumeLayout(false);
            this.grpValvaRiaCOMM.ResumeLayout(false);
            this.grpValvaRiaCOMM.PerformLayout();
            this.grpServiceFunctions1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
