using System;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio.UI
{
    partial class frmShowAllValues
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

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lblValMainDistanceTxt = new System.Windows.Forms.Label();
            this.lblValMainDistance = new System.Windows.Forms.Label();
            this.lblValSatDistance = new System.Windows.Forms.Label();
            this.lblValSatDistanceTxt = new System.Windows.Forms.Label();
            this.lblValThirdDistance = new System.Windows.Forms.Label();
            this.lblValThirdDistanceTxt = new System.Windows.Forms.Label();
            this.lblValTotalDistance = new System.Windows.Forms.Label();
            this.lblValTotalDistanceTxt = new System.Windows.Forms.Label();
            this.lblValCurrentDistance = new System.Windows.Forms.Label();
            this.lblValCurrentDistanceTxt = new System.Windows.Forms.Label();
            this.lblValInclinationLongitudinal = new System.Windows.Forms.Label();
            this.lblValInclinationLongitudinalTxt = new System.Windows.Forms.Label();
            this.lblValInclinationTransversal = new System.Windows.Forms.Label();
            this.lblValInclinationTransversalTxt = new System.Windows.Forms.Label();
            this.lblValPanPosition = new System.Windows.Forms.Label();
            this.lblValPanPositionTxt = new System.Windows.Forms.Label();
            this.lblValTiltPosition = new System.Windows.Forms.Label();
            this.lblValTiltPositionTxt = new System.Windows.Forms.Label();
            this.lblValTemperature = new System.Windows.Forms.Label();
            this.lblValTemperatureTxt = new System.Windows.Forms.Label();
            this.lblValPressure = new System.Windows.Forms.Label();
            this.lblValPressureTxt = new System.Windows.Forms.Label();
            this.lblValLiftPosition = new System.Windows.Forms.Label();
            this.lblValLiftPositionTxt = new System.Windows.Forms.Label();
            this.lblValWatchdogStatus = new System.Windows.Forms.Label();
            this.lblValWatchdogStatusTxt = new System.Windows.Forms.Label();
            this.lblValRadialScanStatus = new System.Windows.Forms.Label();
            this.lblValRadialScanStatusTxt = new System.Windows.Forms.Label();
            this.lblValPhotoNumber = new System.Windows.Forms.Label();
            this.lblValPhotoNumberTxt = new System.Windows.Forms.Label();
            this.lblValTelsPerSecOutTxt = new System.Windows.Forms.Label();
            this.lblValBytesPerSecOutTxt = new System.Windows.Forms.Label();
            this.lblValTelsPerSecOut = new System.Windows.Forms.Label();
            this.lblValBytesPerSecOut = new System.Windows.Forms.Label();
            this.lblValBytesPerSecIn = new System.Windows.Forms.Label();
            this.lblValTelsPerSecIn = new System.Windows.Forms.Label();
            this.lblValBytesPerSecInTxt = new System.Windows.Forms.Label();
            this.lblValTelsPerSecInTxt = new System.Windows.Forms.Label();
            this.lblValBytesSumIn = new System.Windows.Forms.Label();
            this.lblValBytesSumInTxt = new System.Windows.Forms.Label();
            this.lblValBytesSumOut = new System.Windows.Forms.Label();
            this.lblValBytesSumOutTxt = new System.Windows.Forms.Label();
            this.lblValTelegramsInQueue = new System.Windows.Forms.Label();
            this.lblValTelegramsInQueueTxt = new System.Windows.Forms.Label();
            this.lblValInclinationTransversal_dev = new System.Windows.Forms.Label();
            this.lblValInclinationTransversal_devTxt = new System.Windows.Forms.Label();
            this.lblValInclinationLongitudinal_dev = new System.Windows.Forms.Label();
            this.lblValInclinationLongitudinal_devTxt = new System.Windows.Forms.Label();
            this.lblValJointCounterTxt = new System.Windows.Forms.Label();
            this.lblValJointCounter = new System.Windows.Forms.Label();
            this.lblValCurrent = new System.Windows.Forms.Label();
            this.lblValCurrentTxt = new System.Windows.Forms.Label();
            this.lblValInclinationLongitudinal_deg = new System.Windows.Forms.Label();
            this.lblValInclinationLongitudinal_degTxt = new System.Windows.Forms.Label();
            this.lblValInclinationTransversal_deg = new System.Windows.Forms.Label();
            this.lblValInclinationTransversal_degTxt = new System.Windows.Forms.Label();
            this.lblValLight = new System.Windows.Forms.Label();
            this.lblValLightTxt = new System.Windows.Forms.Label();
            this.lblValZoom = new System.Windows.Forms.Label();
            this.lblValZoomTxt = new System.Windows.Forms.Label();
            this.lblValFocus = new System.Windows.Forms.Label();
            this.lblValFocusTxt = new System.Windows.Forms.Label();
            this.lblValBattery = new System.Windows.Forms.Label();
            this.lblValBatteryTxt = new System.Windows.Forms.Label();
            this.lblValMainSpeed = new System.Windows.Forms.Label();
            this.lblValMainSpeedTxt = new System.Windows.Forms.Label();
            this.lblValHeadClockPosition = new System.Windows.Forms.Label();
            this.lblValHeadClockPositionTxt = new System.Windows.Forms.Label();
            this.lblValIntMainSpeed = new System.Windows.Forms.Label();
            this.lblValIntMainSpeedTxt = new System.Windows.Forms.Label();
            this.lblValIntSatSpeed = new System.Windows.Forms.Label();
            this.lblValIntSatSpeedTxt = new System.Windows.Forms.Label();
            this.lblValIntCurrentSpeed = new System.Windows.Forms.Label();
            this.lblValIntCurrentSpeedTxt = new System.Windows.Forms.Label();
            this.lblValLoggedWarnings = new System.Windows.Forms.Label();
            this.lblValLoggedWarningsTxt = new System.Windows.Forms.Label();
            this.lblValLoggedErrors = new System.Windows.Forms.Label();
            this.lblValLoggedErrorsTxt = new System.Windows.Forms.Label();
            this.lblValLoggedExceptions = new System.Windows.Forms.Label();
            this.lblValLoggedExceptionsTxt = new System.Windows.Forms.Label();
            this.lblValVoltage = new System.Windows.Forms.Label();
            this.lblValVoltageTxt = new System.Windows.Forms.Label();
            this.btnResetLogStats = new System.Windows.Forms.Button();
            this.lblValRotatePosition = new System.Windows.Forms.Label();
            this.lblValRotatePositionTxt = new System.Windows.Forms.Label();
            this.lblValAnalog1 = new System.Windows.Forms.Label();
            this.lblValAnalog1Txt = new System.Windows.Forms.Label();
            this.lblValAnalog2 = new System.Windows.Forms.Label();
            this.lblValAnalog2Txt = new System.Windows.Forms.Label();
            this.lblOperatingTime = new System.Windows.Forms.Label();
            this.lblOperatingTimeTxt = new System.Windows.Forms.Label();
            this.lblValAnalog3 = new System.Windows.Forms.Label();
            this.lblValAnalog3Txt = new System.Windows.Forms.Label();
            this.lblValAnalog4 = new System.Windows.Forms.Label();
            this.lblValAnalog4Txt = new System.Windows.Forms.Label();
            this.lblValInclinationLongitudinalOffset = new System.Windows.Forms.Label();
            this.lblValInclinationLongitudinalOffsetTxt = new System.Windows.Forms.Label();
            this.lblValInclinationLongitudinalWithOffset = new System.Windows.Forms.Label();
            this.lblValInclinationLongitudinalWithOffsetTxt = new System.Windows.Forms.Label();
            this.lblValInclinationLongitudinalWithOffset_deg = new System.Windows.Forms.Label();
            this.lblValInclinationLongitudinalWithOffset_degTxt = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lblValMainDistanceTxt
            // 
            this.lblValMainDistanceTxt.AutoSize = true;
            this.lblValMainDistanceTxt.Location = new System.Drawing.Point(8, 16);
            this.lblValMainDistanceTxt.Name = "lblValMainDistanceTxt";
            this.lblValMainDistanceTxt.Size = new System.Drawing.Size(76, 13);
            this.lblValMainDistanceTxt.TabIndex = 0;
            this.lblValMainDistanceTxt.Text = "Main distance:";
            // 
            // lblValMainDistance
            // 
            this.lblValMainDistance.AutoSize = true;
            this.lblValMainDistance.Location = new System.Drawing.Point(136, 16);
            this.lblValMainDistance.Name = "lblValMainDistance";
            this.lblValMainDistance.Size = new System.Drawing.Size(43, 13);
            this.lblValMainDistance.TabIndex = 1;
            this.lblValMainDistance.Text = "------------";
            // 
            // lblValSatDistance
            // 
            this.lblValSatDistance.AutoSize = true;
            this.lblValSatDistance.Location = new System.Drawing.Point(136, 32);
            this.lblValSatDistance.Name = "lblValSatDistance";
            this.lblValSatDistance.Size = new System.Drawing.Size(43, 13);
            this.lblValSatDistance.TabIndex = 3;
            this.lblValSatDistance.Text = "------------";
            // 
            // lblValSatDistanceTxt
            // 
            this.lblValSatDistanceTxt.AutoSize = true;
            this.lblValSatDistanceTxt.Location = new System.Drawing.Point(8, 32);
            this.lblValSatDistanceTxt.Name = "lblValSatDistanceTxt";
            this.lblValSatDistanceTxt.Size = new System.Drawing.Size(69, 13);
            this.lblValSatDistanceTxt.TabIndex = 2;
            this.lblValSatDistanceTxt.Text = "Sat distance:";
            // 
            // lblValThirdDistance
            // 
            this.lblValThirdDistance.AutoSize = true;
            this.lblValThirdDistance.Location = new System.Drawing.Point(136, 48);
            this.lblValThirdDistance.Name = "lblValThirdDistance";
            this.lblValThirdDistance.Size = new System.Drawing.Size(43, 13);
            this.lblValThirdDistance.TabIndex = 5;
            this.lblValThirdDistance.Text = "------------";
            // 
            // lblValThirdDistanceTxt
            // 
            this.lblValThirdDistanceTxt.AutoSize = true;
            this.lblValThirdDistanceTxt.Location = new System.Drawing.Point(8, 48);
            this.lblValThirdDistanceTxt.Name = "lblValThirdDistanceTxt";
            this.lblValThirdDistanceTxt.Size = new System.Drawing.Size(62, 13);
            this.lblValThirdDistanceTxt.TabIndex = 4;
            this.lblValThirdDistanceTxt.Text = "3. distance:";
            // 
            // lblValTotalDistance
            // 
            this.lblValTotalDistance.AutoSize = true;
            this.lblValTotalDistance.Location = new System.Drawing.Point(136, 64);
            this.lblValTotalDistance.Name = "lblValTotalDistance";
            this.lblValTotalDistance.Size = new System.Drawing.Size(43, 13);
            this.lblValTotalDistance.TabIndex = 7;
            this.lblValTotalDistance.Text = "------------";
            // 
            // lblValTotalDistanceTxt
            // 
            this.lblValTotalDistanceTxt.AutoSize = true;
            this.lblValTotalDistanceTxt.Location = new System.Drawing.Point(8, 64);
            this.lblValTotalDistanceTxt.Name = "lblValTotalDistanceTxt";
            this.lblValTotalDistanceTxt.Size = new System.Drawing.Size(77, 13);
            this.lblValTotalDistanceTxt.TabIndex = 6;
            this.lblValTotalDistanceTxt.Text = "Total distance:";
            // 
            // lblValCurrentDistance
            // 
            this.lblValCurrentDistance.AutoSize = true;
            this.lblValCurrentDistance.Location = new System.Drawing.Point(136, 80);
            this.lblValCurrentDistance.Name = "lblValCurrentDistance";
            this.lblValCurrentDistance.Size = new System.Drawing.Size(43, 13);
            this.lblValCurrentDistance.TabIndex = 9;
            this.lblValCurrentDistance.Text = "------------";
            // 
            // lblValCurrentDistanceTxt
            // 
            this.lblValCurrentDistanceTxt.AutoSize = true;
            this.lblValCurrentDistanceTxt.Location = new System.Drawing.Point(8, 80);
            this.lblValCurrentDistanceTxt.Name = "lblValCurrentDistanceTxt";
            this.lblValCurrentDistanceTxt.Size = new System.Drawing.Size(87, 13);
            this.lblValCurrentDistanceTxt.TabIndex = 8;
            this.lblValCurrentDistanceTxt.Text = "Current distance:";
            // 
            // lblValInclinationLongitudinal
            // 
            this.lblValInclinationLongitudinal.AutoSize = true;
            this.lblValInclinationLongitudinal.Location = new System.Drawing.Point(136, 104);
            this.lblValInclinationLongitudinal.Name = "lblValInclinationLongitudinal";
            this.lblValInclinationLongitudinal.Size = new System.Drawing.Size(43, 13);
            this.lblValInclinationLongitudinal.TabIndex = 11;
            this.lblValInclinationLongitudinal.Text = "------------";
            // 
            // lblValInclinationLongitudinalTxt
            // 
            this.lblValInclinationLongitudinalTxt.AutoSize = true;
            this.lblValInclinationLongitudinalTxt.Location = new System.Drawing.Point(8, 104);
            this.lblValInclinationLongitudinalTxt.Name = "lblValInclinationLongitudinalTxt";
            this.lblValInclinationLongitudinalTxt.Size = new System.Drawing.Size(87, 13);
            this.lblValInclinationLongitudinalTxt.TabIndex = 10;
            this.lblValInclinationLongitudinalTxt.Text = "Inclination (L, %):";
            // 
            // lblValInclinationTransversal
            // 
            this.lblValInclinationTransversal.AutoSize = true;
            this.lblValInclinationTransversal.Location = new System.Drawing.Point(136, 200);
            this.lblValInclinationTransversal.Name = "lblValInclinationTransversal";
            this.lblValInclinationTransversal.Size = new System.Drawing.Size(43, 13);
            this.lblValInclinationTransversal.TabIndex = 13;
            this.lblValInclinationTransversal.Text = "------------";
            // 
            // lblValInclinationTransversalTxt
            // 
            this.lblValInclinationTransversalTxt.AutoSize = true;
            this.lblValInclinationTransversalTxt.Location = new System.Drawing.Point(8, 200);
            this.lblValInclinationTransversalTxt.Name = "lblValInclinationTransversalTxt";
            this.lblValInclinationTransversalTxt.Size = new System.Drawing.Size(88, 13);
            this.lblValInclinationTransversalTxt.TabIndex = 12;
            this.lblValInclinationTransversalTxt.Text = "Inclination (T, %):";
            // 
            // lblValPanPosition
            // 
            this.lblValPanPosition.AutoSize = true;
            this.lblValPanPosition.Location = new System.Drawing.Point(136, 264);
            this.lblValPanPosition.Name = "lblValPanPosition";
            this.lblValPanPosition.Size = new System.Drawing.Size(43, 13);
            this.lblValPanPosition.TabIndex = 15;
            this.lblValPanPosition.Text = "------------";
            // 
            // lblValPanPositionTxt
            // 
            this.lblValPanPositionTxt.AutoSize = true;
            this.lblValPanPositionTxt.Location = new System.Drawing.Point(8, 264);
            this.lblValPanPositionTxt.Name = "lblValPanPositionTxt";
            this.lblValPanPositionTxt.Size = new System.Drawing.Size(68, 13);
            this.lblValPanPositionTxt.TabIndex = 14;
            this.lblValPanPositionTxt.Text = "Pan position:";
            // 
            // lblValTiltPosition
            // 
            this.lblValTiltPosition.AutoSize = true;
            this.lblValTiltPosition.Location = new System.Drawing.Point(136, 280);
            this.lblValTiltPosition.Name = "lblValTiltPosition";
            this.lblValTiltPosition.Size = new System.Drawing.Size(43, 13);
            this.lblValTiltPosition.TabIndex = 17;
            this.lblValTiltPosition.Text = "------------";
            // 
            // lblValTiltPositionTxt
            // 
            this.lblValTiltPositionTxt.AutoSize = true;
            this.lblValTiltPositionTxt.Location = new System.Drawing.Point(8, 280);
            this.lblValTiltPositionTxt.Name = "lblValTiltPositionTxt";
            this.lblValTiltPositionTxt.Size = new System.Drawing.Size(63, 13);
            this.lblValTiltPositionTxt.TabIndex = 16;
            this.lblValTiltPositionTxt.Text = "Tilt position:";
            // 
            // lblValTemperature
            // 
            this.lblValTemperature.AutoSize = true;
            this.lblValTemperature.Location = new System.Drawing.Point(136, 328);
            this.lblValTemperature.Name = "lblValTemperature";
            this.lblValTemperature.Size = new System.Drawing.Size(43, 13);
            this.lblValTemperature.TabIndex = 19;
            this.lblValTemperature.Text = "------------";
            // 
            // lblValTemperatureTxt
            // 
            this.lblValTemperatureTxt.AutoSize = true;
            this.lblValTemperatureTxt.Location = new System.Drawing.Point(8, 328);
            this.lblValTemperatureTxt.Name = "lblValTemperatureTxt";
            this.lblValTemperatureTxt.Size = new System.Drawing.Size(70, 13);
            this.lblValTemperatureTxt.TabIndex = 18;
            this.lblValTemperatureTxt.Text = "Temperature:";
            // 
            // lblValPressure
            // 
            this.lblValPressure.AutoSize = true;
            this.lblValPressure.Location = new System.Drawing.Point(136, 344);
            this.lblValPressure.Name = "lblValPressure";
            this.lblValPressure.Size = new System.Drawing.Size(43, 13);
            this.lblValPressure.TabIndex = 21;
            this.lblValPressure.Text = "------------";
            // 
            // lblValPressureTxt
            // 
            this.lblValPressureTxt.AutoSize = true;
            this.lblValPressureTxt.Location = new System.Drawing.Point(8, 344);
            this.lblValPressureTxt.Name = "lblValPressureTxt";
            this.lblValPressureTxt.Size = new System.Drawing.Size(51, 13);
            this.lblValPressureTxt.TabIndex = 20;
            this.lblValPressureTxt.Text = "Pressure:";
            // 
            // lblValLiftPosition
            // 
            this.lblValLiftPosition.AutoSize = true;
            this.lblValLiftPosition.Location = new System.Drawing.Point(344, 16);
            this.lblValLiftPosition.Name = "lblValLiftPosition";
            this.lblValLiftPosition.Size = new System.Drawing.Size(43, 13);
            this.lblValLiftPosition.TabIndex = 23;
            this.lblValLiftPosition.Text = "------------";
            // 
            // lblValLiftPositionTxt
            // 
            this.lblValLiftPositionTxt.AutoSize = true;
            this.lblValLiftPositionTxt.Location = new System.Drawing.Point(216, 16);
            this.lblValLiftPositionTxt.Name = "lblValLiftPositionTxt";
            this.lblValLiftPositionTxt.Size = new System.Drawing.Size(63, 13);
            this.lblValLiftPositionTxt.TabIndex = 22;
            this.lblValLiftPositionTxt.Text = "Lift position:";
            // 
            // lblValWatchdogStatus
            // 
            this.lblValWatchdogStatus.AutoSize = true;
            this.lblValWatchdogStatus.Location = new System.Drawing.Point(344, 32);
            this.lblValWatchdogStatus.Name = "lblValWatchdogStatus";
            this.lblValWatchdogStatus.Size = new System.Drawing.Size(43, 13);
            this.lblValWatchdogStatus.TabIndex = 25;
            this.lblValWatchdogStatus.Text = "------------";
            // 
            // lblValWatchdogStatusTxt
            // 
            this.lblValWatchdogStatusTxt.AutoSize = true;
            this.lblValWatchdogStatusTxt.Location = new System.Drawing.Point(216, 32);
            this.lblValWatchdogStatusTxt.Name = "lblValWatchdogStatusTxt";
            this.lblValWatchdogStatusTxt.Size = new System.Drawing.Size(91, 13);
            this.lblValWatchdogStatusTxt.TabIndex = 24;
            this.lblValWatchdogStatusTxt.Text = "Watchdog status:";
            // 
            // lblValRadialScanStatus
            // 
            this.lblValRadialScanStatus.AutoSize = true;
            this.lblValRadialScanStatus.Location = new System.Drawing.Point(344, 48);
            this.lblValRadialScanStatus.Name = "lblValRadialScanStatus";
            this.lblValRadialScanStatus.Size = new System.Drawing.Size(43, 13);
            this.lblValRadialScanStatus.TabIndex = 27;
            this.lblValRadialScanStatus.Text = "------------";
            // 
            // lblValRadialScanStatusTxt
            // 
            this.lblValRadialScanStatusTxt.AutoSize = true;
            this.lblValRadialScanStatusTxt.Location = new System.Drawing.Point(216, 48);
            this.lblValRadialScanStatusTxt.Name = "lblValRadialScanStatusTxt";
            this.lblValRadialScanStatusTxt.Size = new System.Drawing.Size(97, 13);
            this.lblValRadialScanStatusTxt.TabIndex = 26;
            this.lblValRadialScanStatusTxt.Text = "Radial scan status:";
            // 
            // lblValPhotoNumber
            // 
            this.lblValPhotoNumber.AutoSize = true;
            this.lblValPhotoNumber.Location = new System.Drawing.Point(344, 120);
            this.lblValPhotoNumber.Name = "lblValPhotoNumber";
            this.lblValPhotoNumber.Size = new System.Drawing.Size(43, 13);
            this.lblValPhotoNumber.TabIndex = 29;
            this.lblValPhotoNumber.Text = "------------";
            // 
            // lblValPhotoNumberTxt
            // 
            this.lblValPhotoNumberTxt.AutoSize = true;
            this.lblValPhotoNumberTxt.Location = new System.Drawing.Point(216, 120);
            this.lblValPhotoNumberTxt.Name = "lblValPhotoNumberTxt";
            this.lblValPhotoNumberTxt.Size = new System.Drawing.Size(76, 13);
            this.lblValPhotoNumberTxt.TabIndex = 28;
            this.lblValPhotoNumberTxt.Text = "Photo number:";
            // 
            // lblValTelsPerSecOutTxt
            // 
            this.lblValTelsPerSecOutTxt.AutoSize = true;
            this.lblValTelsPerSecOutTxt.Location = new System.Drawing.Point(424, 16);
            this.lblValTelsPerSecOutTxt.Name = "lblValTelsPerSecOutTxt";
            this.lblValTelsPerSecOutTxt.Size = new System.Drawing.Size(104, 13);
            this.lblValTelsPerSecOutTxt.TabIndex = 30;
            this.lblValTelsPerSecOutTxt.Text = "Tels per second out:";
            // 
            // lblValBytesPerSecOutTxt
            // 
            this.lblValBytesPerSecOutTxt.AutoSize = true;
            this.lblValBytesPerSecOutTxt.Location = new System.Drawing.Point(424, 48);
            this.lblValBytesPerSecOutTxt.Name = "lblValBytesPerSecOutTxt";
            this.lblValBytesPerSecOutTxt.Size = new System.Drawing.Size(110, 13);
            this.lblValBytesPerSecOutTxt.TabIndex = 32;
            this.lblValBytesPerSecOutTxt.Text = "Bytes per second out:";
            // 
            // lblValTelsPerSecOut
            // 
            this.lblValTelsPerSecOut.AutoSize = true;
            this.lblValTelsPerSecOut.Location = new System.Drawing.Point(552, 16);
            this.lblValTelsPerSecOut.Name = "lblValTelsPerSecOut";
            this.lblValTelsPerSecOut.Size = new System.Drawing.Size(43, 13);
            this.lblValTelsPerSecOut.TabIndex = 33;
            this.lblValTelsPerSecOut.Text = "------------";
            // 
            // lblValBytesPerSecOut
            // 
            this.lblValBytesPerSecOut.AutoSize = true;
            this.lblValBytesPerSecOut.Location = new System.Drawing.Point(552, 48);
            this.lblValBytesPerSecOut.Name = "lblValBytesPerSecOut";
            this.lblValBytesPerSecOut.Size = new System.Drawing.Size(43, 13);
            this.lblValBytesPerSecOut.TabIndex = 34;
            this.lblValBytesPerSecOut.Text = "------------";
            // 
            // lblValBytesPerSecIn
            // 
            this.lblValBytesPerSecIn.AutoSize = true;
            this.lblValBytesPerSecIn.Location = new System.Drawing.Point(552, 64);
            this.lblValBytesPerSecIn.Name = "lblValBytesPerSecIn";
            this.lblValBytesPerSecIn.Size = new System.Drawing.Size(43, 13);
            this.lblValBytesPerSecIn.TabIndex = 38;
            this.lblValBytesPerSecIn.Text = "------------";
            // 
            // lblValTelsPerSecIn
            // 
            this.lblValTelsPerSecIn.AutoSize = true;
            this.lblValTelsPerSecIn.Location = new System.Drawing.Point(552, 32);
            this.lblValTelsPerSecIn.Name = "lblValTelsPerSecIn";
            this.lblValTelsPerSecIn.Size = new System.Drawing.Size(43, 13);
            this.lblValTelsPerSecIn.TabIndex = 37;
            this.lblValTelsPerSecIn.Text = "------------";
            // 
            // lblValBytesPerSecInTxt
            // 
            this.lblValBytesPerSecInTxt.AutoSize = true;
            this.lblValBytesPerSecInTxt.Location = new System.Drawing.Point(424, 64);
            this.lblValBytesPerSecInTxt.Name = "lblValBytesPerSecInTxt";
            this.lblValBytesPerSecInTxt.Size = new System.Drawing.Size(103, 13);
            this.lblValBytesPerSecInTxt.TabIndex = 36;
            this.lblValBytesPerSecInTxt.Text = "Bytes per second in:";
            // 
            // lblValTelsPerSecInTxt
            // 
            this.lblValTelsPerSecInTxt.AutoSize = true;
            this.lblValTelsPerSecInTxt.Location = new System.Drawing.Point(424, 32);
            this.lblValTelsPerSecInTxt.Name = "lblValTelsPerSecInTxt";
            this.lblValTelsPerSecInTxt.Size = new System.Drawing.Size(97, 13);
            this.lblValTelsPerSecInTxt.TabIndex = 35;
            this.lblValTelsPerSecInTxt.Text = "Tels per second in:";
            // 
            // lblValBytesSumIn
            // 
            this.lblValBytesSumIn.AutoSize = true;
            this.lblValBytesSumIn.Location = new System.Drawing.Point(552, 104);
            this.lblValBytesSumIn.Name = "lblValBytesSumIn";
            this.lblValBytesSumIn.Size = new System.Drawing.Size(43, 13);
            this.lblValBytesSumIn.TabIndex = 42;
            this.lblValBytesSumIn.Text = "------------";
            // 
            // lblValBytesSumInTxt
            // 
            this.lblValBytesSumInTxt.AutoSize = true;
            this.lblValBytesSumInTxt.Location = new System.Drawing.Point(424, 104);
            this.lblValBytesSumInTxt.Name = "lblValBytesSumInTxt";
            this.lblValBytesSumInTxt.Size = new System.Drawing.Size(73, 13);
            this.lblValBytesSumInTxt.TabIndex = 41;
            this.lblValBytesSumInTxt.Text = "Total bytes in:";
            // 
            // lblValBytesSumOut
            // 
            this.lblValBytesSumOut.AutoSize = true;
            this.lblValBytesSumOut.Location = new System.Drawing.Point(552, 88);
            this.lblValBytesSumOut.Name = "lblValBytesSumOut";
            this.lblValBytesSumOut.Size = new System.Drawing.Size(43, 13);
            this.lblValBytesSumOut.TabIndex = 40;
            this.lblValBytesSumOut.Text = "------------";
            // 
            // lblValBytesSumOutTxt
            // 
            this.lblValBytesSumOutTxt.AutoSize = true;
            this.lblValBytesSumOutTxt.Location = new System.Drawing.Point(424, 88);
            this.lblValBytesSumOutTxt.Name = "lblValBytesSumOutTxt";
            this.lblValBytesSumOutTxt.Size = new System.Drawing.Size(80, 13);
            this.lblValBytesSumOutTxt.TabIndex = 39;
            this.lblValBytesSumOutTxt.Text = "Total bytes out:";
            // 
            // lblValTelegramsInQueue
            // 
            this.lblValTelegramsInQueue.AutoSize = true;
            this.lblValTelegramsInQueue.Location = new System.Drawing.Point(552, 128);
            this.lblValTelegramsInQueue.Name = "lblValTelegramsInQueue";
            this.lblValTelegramsInQueue.Size = new System.Drawing.Size(43, 13);
            this.lblValTelegramsInQueue.TabIndex = 44;
            this.lblValTelegramsInQueue.Text = "------------";
            // 
            // lblValTelegramsInQueueTxt
            // 
            this.lblValTelegramsInQueueTxt.AutoSize = true;
            this.lblValTelegramsInQueueTxt.Location = new System.Drawing.Point(424, 128);
            this.lblValTelegramsInQueueTxt.Name = "lblValTelegramsInQueueTxt";
            this.lblValTelegramsInQueueTxt.Size = new System.Drawing.Size(103, 13);
            this.lblValTelegramsInQueueTxt.TabIndex = 43;
            this.lblValTelegramsInQueueTxt.Text = "Telegrams in queue:";
            // 
            // lblValInclinationTransversal_dev
            // 
            this.lblValInclinationTransversal_dev.AutoSize = true;
            this.lblValInclinationTransversal_dev.Location = new System.Drawing.Point(136, 232);
            this.lblValInclinationTransversal_dev.Name = "lblValInclinationTransversal_dev";
            this.lblValInclinationTransversal_dev.Size = new System.Drawing.Size(43, 13);
            this.lblValInclinationTransversal_dev.TabIndex = 48;
            this.lblValInclinationTransversal_dev.Text = "------------";
            // 
            // lblValInclinationTransversal_devTxt
            // 
            this.lblValInclinationTransversal_devTxt.AutoSize = true;
            this.lblValInclinationTransversal_devTxt.Location = new System.Drawing.Point(8, 232);
            this.lblValInclinationTransversal_devTxt.Name = "lblValInclinationTransversal_devTxt";
            this.lblValInclinationTransversal_devTxt.Size = new System.Drawing.Size(132, 13);
            this.lblValInclinationTransversal_devTxt.TabIndex = 47;
            this.lblValInclinationTransversal_devTxt.Text = "Inclination (T, device unit):";
            // 
            // lblValInclinationLongitudinal_dev
            // 
            this.lblValInclinationLongitudinal_dev.AutoSize = true;
            this.lblValInclinationLongitudinal_dev.Location = new System.Drawing.Point(136, 136);
            this.lblValInclinationLongitudinal_dev.Name = "lblValInclinationLongitudinal_dev";
            this.lblValInclinationLongitudinal_dev.Size = new System.Drawing.Size(43, 13);
            this.lblValInclinationLongitudinal_dev.TabIndex = 46;
            this.lblValInclinationLongitudinal_dev.Text = "------------";
            // 
            // lblValInclinationLongitudinal_devTxt
            // 
            this.lblValInclinationLongitudinal_devTxt.AutoSize = true;
            this.lblValInclinationLongitudinal_devTxt.Location = new System.Drawing.Point(8, 136);
            this.lblValInclinationLongitudinal_devTxt.Name = "lblValInclinationLongitudinal_devTxt";
            this.lblValInclinationLongitudinal_devTxt.Size = new System.Drawing.Size(131, 13);
            this.lblValInclinationLongitudinal_devTxt.TabIndex = 45;
            this.lblValInclinationLongitudinal_devTxt.Text = "Inclination (L, device unit):";
            // 
            // lblValJointCounterTxt
            // 
            this.lblValJointCounterTxt.AutoSize = true;
            this.lblValJointCounterTxt.Location = new System.Drawing.Point(216, 136);
            this.lblValJointCounterTxt.Name = "lblValJointCounterTxt";
            this.lblValJointCounterTxt.Size = new System.Drawing.Size(71, 13);
            this.lblValJointCounterTxt.TabIndex = 49;
            this.lblValJointCounterTxt.Text = "Joint counter:";
            // 
            // lblValJointCounter
            // 
            this.lblValJointCounter.AutoSize = true;
            this.lblValJointCounter.Location = new System.Drawing.Point(344, 136);
            this.lblValJointCounter.Name = "lblValJointCounter";
            this.lblValJointCounter.Size = new System.Drawing.Size(43, 13);
            this.lblValJointCounter.TabIndex = 50;
            this.lblValJointCounter.Text = "------------";
            // 
            // lblValCurrent
            // 
            this.lblValCurrent.AutoSize = true;
            this.lblValCurrent.Location = new System.Drawing.Point(344, 64);
            this.lblValCurrent.Name = "lblValCurrent";
            this.lblValCurrent.Size = new System.Drawing.Size(43, 13);
            this.lblValCurrent.TabIndex = 52;
            this.lblValCurrent.Text = "------------";
            // 
            // lblValCurrentTxt
            // 
            this.lblValCurrentTxt.AutoSize = true;
            this.lblValCurrentTxt.Location = new System.Drawing.Point(216, 64);
            this.lblValCurrentTxt.Name = "lblValCurrentTxt";
            this.lblValCurrentTxt.Size = new System.Drawing.Size(44, 13);
            this.lblValCurrentTxt.TabIndex = 51;
            this.lblValCurrentTxt.Text = "Current:";
            // 
            // lblValInclinationLongitudinal_deg
            // 
            this.lblValInclinationLongitudinal_deg.AutoSize = true;
            this.lblValInclinationLongitudinal_deg.Location = new System.Drawing.Point(136, 120);
            this.lblValInclinationLongitudinal_deg.Name = "lblValInclinationLongitudinal_deg";
            this.lblValInclinationLongitudinal_deg.Size = new System.Drawing.Size(43, 13);
            this.lblValInclinationLongitudinal_deg.TabIndex = 56;
            this.lblValInclinationLongitudinal_deg.Text = "------------";
            // 
            // lblValInclinationLongitudinal_degTxt
            // 
            this.lblValInclinationLongitudinal_degTxt.AutoSize = true;
            this.lblValInclinationLongitudinal_degTxt.Location = new System.Drawing.Point(8, 120);
            this.lblValInclinationLongitudinal_degTxt.Name = "lblValInclinationLongitudinal_degTxt";
            this.lblValInclinationLongitudinal_degTxt.Size = new System.Drawing.Size(83, 13);
            this.lblValInclinationLongitudinal_degTxt.TabIndex = 55;
            this.lblValInclinationLongitudinal_degTxt.Text = "Inclination (L, °):";
            // 
            // lblValInclinationTransversal_deg
            // 
            this.lblValInclinationTransversal_deg.AutoSize = true;
            this.lblValInclinationTransversal_deg.Location = new System.Drawing.Point(136, 216);
            this.lblValInclinationTransversal_deg.Name = "lblValInclinationTransversal_deg";
            this.lblValInclinationTransversal_deg.Size = new System.Drawing.Size(43, 13);
            this.lblValInclinationTransversal_deg.TabIndex = 58;
            this.lblValInclinationTransversal_deg.Text = "------------";
            // 
            // lblValInclinationTransversal_degTxt
            // 
            this.lblValInclinationTransversal_degTxt.AutoSize = true;
            this.lblValInclinationTransversal_degTxt.Location = new System.Drawing.Point(8, 216);
            this.lblValInclinationTransversal_degTxt.Name = "lblValInclinationTransversal_degTxt";
            this.lblValInclinationTransversal_degTxt.Size = new System.Drawing.Size(84, 13);
            this.lblValInclinationTransversal_degTxt.TabIndex = 57;
            this.lblValInclinationTransversal_degTxt.Text = "Inclination (T, °):";
            // 
            // lblValLight
            // 
            this.lblValLight.AutoSize = true;
            this.lblValLight.Location = new System.Drawing.Point(344, 176);
            this.lblValLight.Name = "lblValLight";
            this.lblValLight.Size = new System.Drawing.Size(43, 13);
            this.lblValLight.TabIndex = 60;
            this.lblValLight.Text = "------------";
            // 
            // lblValLightTxt
            // 
            this.lblValLightTxt.AutoSize = true;
            this.lblValLightTxt.Location = new System.Drawing.Point(216, 176);
            this.lblValLightTxt.Name = "lblValLightTxt";
            this.lblValLightTxt.Size = new System.Drawing.Size(33, 13);
            this.lblValLightTxt.TabIndex = 59;
            this.lblValLightTxt.Text = "Light:";
            // 
            // lblValZoom
            // 
            this.lblValZoom.AutoSize = true;
            this.lblValZoom.Location = new System.Drawing.Point(344, 192);
            this.lblValZoom.Name = "lblValZoom";
            this.lblValZoom.Size = new System.Drawing.Size(43, 13);
            this.lblValZoom.TabIndex = 62;
            this.lblValZoom.Text = "------------";
            // 
            // lblValZoomTxt
            // 
            this.lblValZoomTxt.AutoSize = true;
            this.lblValZoomTxt.Location = new System.Drawing.Point(216, 192);
            this.lblValZoomTxt.Name = "lblValZoomTxt";
            this.lblValZoomTxt.Size = new System.Drawing.Size(37, 13);
            this.lblValZoomTxt.TabIndex = 61;
            this.lblValZoomTxt.Text = "Zoom:";
            // 
            // lblValFocus
            // 
            this.lblValFocus.AutoSize = true;
            this.lblValFocus.Location = new System.Drawing.Point(344, 208);
            this.lblValFocus.Name = "lblValFocus";
            this.lblValFocus.Size = new System.Drawing.Size(43, 13);
            this.lblValFocus.TabIndex = 64;
            this.lblValFocus.Text = "------------";
            // 
            // lblValFocusTxt
            // 
            this.lblValFocusTxt.AutoSize = true;
            this.lblValFocusTxt.Location = new System.Drawing.Point(216, 208);
            this.lblValFocusTxt.Name = "lblValFocusTxt";
            this.lblValFocusTxt.Size = new System.Drawing.Size(39, 13);
            this.lblValFocusTxt.TabIndex = 63;
            this.lblValFocusTxt.Text = "Focus:";
            // 
            // lblValBattery
            // 
            this.lblValBattery.AutoSize = true;
            this.lblValBattery.Location = new System.Drawing.Point(344, 224);
            this.lblValBattery.Name = "lblValBattery";
            this.lblValBattery.Size = new System.Drawing.Size(43, 13);
            this.lblValBattery.TabIndex = 66;
            this.lblValBattery.Text = "------------";
            // 
            // lblValBatteryTxt
            // 
            this.lblValBatteryTxt.AutoSize = true;
            this.lblValBatteryTxt.Location = new System.Drawing.Point(216, 224);
            this.lblValBatteryTxt.Name = "lblValBatteryTxt";
            this.lblValBatteryTxt.Size = new System.Drawing.Size(43, 13);
            this.lblValBatteryTxt.TabIndex = 65;
            this.lblValBatteryTxt.Text = "Battery:";
            // 
            // lblValMainSpeed
            // 
            this.lblValMainSpeed.AutoSize = true;
            this.lblValMainSpeed.Location = new System.Drawing.Point(344, 248);
            this.lblValMainSpeed.Name = "lblValMainSpeed";
            this.lblValMainSpeed.Size = new System.Drawing.Size(43, 13);
            this.lblValMainSpeed.TabIndex = 68;
            this.lblValMainSpeed.Text = "------------";
            // 
            // lblValMainSpeedTxt
            // 
            this.lblValMainSpeedTxt.AutoSize = true;
            this.lblValMainSpeedTxt.Location = new System.Drawing.Point(216, 248);
            this.lblValMainSpeedTxt.Name = "lblValMainSpeedTxt";
            this.lblValMainSpeedTxt.Size = new System.Drawing.Size(65, 13);
            this.lblValMainSpeedTxt.TabIndex = 67;
            this.lblValMainSpeedTxt.Text = "Main speed:";
            // 
            // lblValHeadClockPosition
            // 
            this.lblValHeadClockPosition.AutoSize = true;
            this.lblValHeadClockPosition.Location = new System.Drawing.Point(136, 312);
            this.lblValHeadClockPosition.Name = "lblValHeadClockPosition";
            this.lblValHeadClockPosition.Size = new System.Drawing.Size(43, 13);
            this.lblValHeadClockPosition.TabIndex = 70;
            this.lblValHeadClockPosition.Text = "------------";
            // 
            // lblValHeadClockPositionTxt
            // 
            this.lblValHeadClockPositionTxt.AutoSize = true;
            this.lblValHeadClockPositionTxt.Location = new System.Drawing.Point(8, 312);
            this.lblValHeadClockPositionTxt.Name = "lblValHeadClockPositionTxt";
            this.lblValHeadClockPositionTxt.Size = new System.Drawing.Size(104, 13);
            this.lblValHeadClockPositionTxt.TabIndex = 69;
            this.lblValHeadClockPositionTxt.Text = "Head clock position:";
            // 
            // lblValIntMainSpeed
            // 
            this.lblValIntMainSpeed.AutoSize = true;
            this.lblValIntMainSpeed.Location = new System.Drawing.Point(344, 264);
            this.lblValIntMainSpeed.Name = "lblValIntMainSpeed";
            this.lblValIntMainSpeed.Size = new System.Drawing.Size(43, 13);
            this.lblValIntMainSpeed.TabIndex = 72;
            this.lblValIntMainSpeed.Text = "------------";
            // 
            // lblValIntMainSpeedTxt
            // 
            this.lblValIntMainSpeedTxt.AutoSize = true;
            this.lblValIntMainSpeedTxt.Location = new System.Drawing.Point(216, 264);
            this.lblValIntMainSpeedTxt.Name = "lblValIntMainSpeedTxt";
            this.lblValIntMainSpeedTxt.Size = new System.Drawing.Size(108, 13);
            this.lblValIntMainSpeedTxt.TabIndex = 71;
            this.lblValIntMainSpeedTxt.Text = "Main speed (internal):";
            // 
            // lblValIntSatSpeed
            // 
            this.lblValIntSatSpeed.AutoSize = true;
            this.lblValIntSatSpeed.Location = new System.Drawing.Point(344, 280);
            this.lblValIntSatSpeed.Name = "lblValIntSatSpeed";
            this.lblValIntSatSpeed.Size = new System.Drawing.Size(43, 13);
            this.lblValIntSatSpeed.TabIndex = 74;
            this.lblValIntSatSpeed.Text = "------------";
            // 
            // lblValIntSatSpeedTxt
            // 
            this.lblValIntSatSpeedTxt.AutoSize = true;
            this.lblValIntSatSpeedTxt.Location = new System.Drawing.Point(216, 280);
            this.lblValIntSatSpeedTxt.Name = "lblValIntSatSpeedTxt";
            this.lblValIntSatSpeedTxt.Size = new System.Drawing.Size(101, 13);
            this.lblValIntSatSpeedTxt.TabIndex = 73;
            this.lblValIntSatSpeedTxt.Text = "Sat speed (internal):";
            // 
            // lblValIntCurrentSpeed
            // 
            this.lblValIntCurrentSpeed.AutoSize = true;
            this.lblValIntCurrentSpeed.Location = new System.Drawing.Point(344, 296);
            this.lblValIntCurrentSpeed.Name = "lblValIntCurrentSpeed";
            this.lblValIntCurrentSpeed.Size = new System.Drawing.Size(43, 13);
            this.lblValIntCurrentSpeed.TabIndex = 76;
            this.lblValIntCurrentSpeed.Text = "------------";
            // 
            // lblValIntCurrentSpeedTxt
            // 
            this.lblValIntCurrentSpeedTxt.AutoSize = true;
            this.lblValIntCurrentSpeedTxt.Location = new System.Drawing.Point(216, 296);
            this.lblValIntCurrentSpeedTxt.Name = "lblValIntCurrentSpeedTxt";
            this.lblValIntCurrentSpeedTxt.Size = new System.Drawing.Size(107, 13);
            this.lblValIntCurrentSpeedTxt.TabIndex = 75;
            this.lblValIntCurrentSpeedTxt.Text = "Curr. speed (internal):";
            // 
            // lblValLoggedWarnings
            // 
            this.lblValLoggedWarnings.AutoSize = true;
            this.lblValLoggedWarnings.Location = new System.Drawing.Point(552, 152);
            this.lblValLoggedWarnings.Name = "lblValLoggedWarnings";
            this.lblValLoggedWarnings.Size = new System.Drawing.Size(43, 13);
            this.lblValLoggedWarnings.TabIndex = 78;
            this.lblValLoggedWarnings.Text = "------------";
            // 
            // lblValLoggedWarningsTxt
            // 
            this.lblValLoggedWarningsTxt.AutoSize = true;
            this.lblValLoggedWarningsTxt.Location = new System.Drawing.Point(424, 152);
            this.lblValLoggedWarningsTxt.Name = "lblValLoggedWarningsTxt";
            this.lblValLoggedWarningsTxt.Size = new System.Drawing.Size(91, 13);
            this.lblValLoggedWarningsTxt.TabIndex = 77;
            this.lblValLoggedWarningsTxt.Text = "Logged warnings:";
            // 
            // lblValLoggedErrors
            // 
            this.lblValLoggedErrors.AutoSize = true;
            this.lblValLoggedErrors.Location = new System.Drawing.Point(552, 168);
            this.lblValLoggedErrors.Name = "lblValLoggedErrors";
            this.lblValLoggedErrors.Size = new System.Drawing.Size(43, 13);
            this.lblValLoggedErrors.TabIndex = 80;
            this.lblValLoggedErrors.Text = "------------";
            // 
            // lblValLoggedErrorsTxt
            // 
            this.lblValLoggedErrorsTxt.AutoSize = true;
            this.lblValLoggedErrorsTxt.Location = new System.Drawing.Point(424, 168);
            this.lblValLoggedErrorsTxt.Name = "lblValLoggedErrorsTxt";
            this.lblValLoggedErrorsTxt.Size = new System.Drawing.Size(75, 13);
            this.lblValLoggedErrorsTxt.TabIndex = 79;
            this.lblValLoggedErrorsTxt.Text = "Logged errors:";
            // 
            // lblValLoggedExceptions
            // 
            this.lblValLoggedExceptions.AutoSize = true;
            this.lblValLoggedExceptions.Location = new System.Drawing.Point(552, 184);
            this.lblValLoggedExceptions.Name = "lblValLoggedExceptions";
            this.lblValLoggedExceptions.Size = new System.Drawing.Size(43, 13);
            this.lblValLoggedExceptions.TabIndex = 82;
            this.lblValLoggedExceptions.Text = "------------";
            // 
            // lblValLoggedExceptionsTxt
            // 
            this.lblValLoggedExceptionsTxt.AutoSize = true;
            this.lblValLoggedExceptionsTxt.Location = new System.Drawing.Point(424, 184);
            this.lblValLoggedExceptionsTxt.Name = "lblValLoggedExceptionsTxt";
            this.lblValLoggedExceptionsTxt.Size = new System.Drawing.Size(100, 13);
            this.lblValLoggedExceptionsTxt.TabIndex = 81;
            this.lblValLoggedExceptionsTxt.Text = "Logged exceptions:";
            // 
            // lblValVoltage
            // 
            this.lblValVoltage.AutoSize = true;
            this.lblValVoltage.Location = new System.Drawing.Point(344, 80);
            this.lblValVoltage.Name = "lblValVoltage";
            this.lblValVoltage.Size = new System.Drawing.Size(43, 13);
            this.lblValVoltage.TabIndex = 84;
            this.lblValVoltage.Text = "------------";
            // 
            // lblValVoltageTxt
            // 
            this.lblValVoltageTxt.AutoSize = true;
            this.lblValVoltageTxt.Location = new System.Drawing.Point(216, 80);
            this.lblValVoltageTxt.Name = "lblValVoltageTxt";
            this.lblValVoltageTxt.Size = new System.Drawing.Size(46, 13);
            this.lblValVoltageTxt.TabIndex = 83;
            this.lblValVoltageTxt.Text = "Voltage:";
            // 
            // btnResetLogStats
            // 
            this.btnResetLogStats.Location = new System.Drawing.Point(552, 200);
            this.btnResetLogStats.Name = "btnResetLogStats";
            this.btnResetLogStats.Size = new System.Drawing.Size(48, 24);
            this.btnResetLogStats.TabIndex = 85;
            this.btnResetLogStats.Text = "clear";
            this.btnResetLogStats.UseVisualStyleBackColor = true;
            this.btnResetLogStats.Click += new System.EventHandler(this.btnResetLogStats_Click);
            // 
            // lblValRotatePosition
            // 
            this.lblValRotatePosition.AutoSize = true;
            this.lblValRotatePosition.Location = new System.Drawing.Point(136, 296);
            this.lblValRotatePosition.Name = "lblValRotatePosition";
            this.lblValRotatePosition.Size = new System.Drawing.Size(43, 13);
            this.lblValRotatePosition.TabIndex = 87;
            this.lblValRotatePosition.Text = "------------";
            // 
            // lblValRotatePositionTxt
            // 
            this.lblValRotatePositionTxt.AutoSize = true;
            this.lblValRotatePositionTxt.Location = new System.Drawing.Point(8, 296);
            this.lblValRotatePositionTxt.Name = "lblValRotatePositionTxt";
            this.lblValRotatePositionTxt.Size = new System.Drawing.Size(81, 13);
            this.lblValRotatePositionTxt.TabIndex = 86;
            this.lblValRotatePositionTxt.Text = "Rotate position:";
            // 
            // lblValAnalog1
            // 
            this.lblValAnalog1.AutoSize = true;
            this.lblValAnalog1.Location = new System.Drawing.Point(344, 312);
            this.lblValAnalog1.Name = "lblValAnalog1";
            this.lblValAnalog1.Size = new System.Drawing.Size(43, 13);
            this.lblValAnalog1.TabIndex = 89;
            this.lblValAnalog1.Text = "------------";
            // 
            // lblValAnalog1Txt
            // 
            this.lblValAnalog1Txt.AutoSize = true;
            this.lblValAnalog1Txt.Location = new System.Drawing.Point(216, 312);
            this.lblValAnalog1Txt.Name = "lblValAnalog1Txt";
            this.lblValAnalog1Txt.Size = new System.Drawing.Size(51, 13);
            this.lblValAnalog1Txt.TabIndex = 88;
            this.lblValAnalog1Txt.Text = "analog 1:";
            // 
            // lblValAnalog2
            // 
            this.lblValAnalog2.AutoSize = true;
            this.lblValAnalog2.Location = new System.Drawing.Point(344, 328);
            this.lblValAnalog2.Name = "lblValAnalog2";
            this.lblValAnalog2.Size = new System.Drawing.Size(43, 13);
            this.lblValAnalog2.TabIndex = 91;
            this.lblValAnalog2.Text = "------------";
            // 
            // lblValAnalog2Txt
            // 
            this.lblValAnalog2Txt.AutoSize = true;
            this.lblValAnalog2Txt.Location = new System.Drawing.Point(216, 328);
            this.lblValAnalog2Txt.Name = "lblValAnalog2Txt";
            this.lblValAnalog2Txt.Size = new System.Drawing.Size(51, 13);
            this.lblValAnalog2Txt.TabIndex = 90;
            this.lblValAnalog2Txt.Text = "analog 2:";
            // 
            // lblOperatingTime
            // 
            this.lblOperatingTime.AutoSize = true;
            this.lblOperatingTime.Location = new System.Drawing.Point(344, 96);
            this.lblOperatingTime.Name = "lblOperatingTime";
            this.lblOperatingTime.Size = new System.Drawing.Size(43, 13);
            this.lblOperatingTime.TabIndex = 93;
            this.lblOperatingTime.Text = "------------";
            // 
            // lblOperatingTimeTxt
            // 
            this.lblOperatingTimeTxt.AutoSize = true;
            this.lblOperatingTimeTxt.Location = new System.Drawing.Point(216, 96);
            this.lblOperatingTimeTxt.Name = "lblOperatingTimeTxt";
            this.lblOperatingTimeTxt.Size = new System.Drawing.Size(78, 13);
            this.lblOperatingTimeTxt.TabIndex = 92;
            this.lblOperatingTimeTxt.Text = "Operating time:";
            // 
            // lblValAnalog3
            // 
            this.lblValAnalog3.AutoSize = true;
            this.lblValAnalog3.Location = new System.Drawing.Point(344, 344);
            this.lblValAnalog3.Name = "lblValAnalog3";
            this.lblValAnalog3.Size = new System.Drawing.Size(43, 13);
            this.lblValAnalog3.TabIndex = 95;
            this.lblValAnalog3.Text = "------------";
            // 
            // lblValAnalog3Txt
            // 
            this.lblValAnalog3Txt.AutoSize = true;
            this.lblValAnalog3Txt.Location = new System.Drawing.Point(216, 344);
            this.lblValAnalog3Txt.Name = "lblValAnalog3Txt";
            this.lblValAnalog3Txt.Size = new System.Drawing.Size(51, 13);
            this.lblValAnalog3Txt.TabIndex = 94;
            this.lblValAnalog3Txt.Text = "analog 3:";
            // 
            // lblValAnalog4
            // 
            this.lblValAnalog4.AutoSize = true;
            this.lblValAnalog4.Location = new System.Drawing.Point(344, 360);
            this.lblValAnalog4.Name = "lblValAnalog4";
            this.lblValAnalog4.Size = new System.Drawing.Size(43, 13);
            this.lblValAnalog4.TabIndex = 97;
            this.lblValAnalog4.Text = "------------";
            // 
            // lblValAnalog4Txt
            // 
            this.lblValAnalog4Txt.AutoSize = true;
            this.lblValAnalog4Txt.Location = new System.Drawing.Point(216, 360);
            this.lblValAnalog4Txt.Name = "lblValAnalog4Txt";
            this.lblValAnalog4Txt.Size = new System.Drawing.Size(51, 13);
            this.lblValAnalog4Txt.TabIndex = 96;
            this.lblValAnalog4Txt.Text = "analog 4:";
            // 
            // lblValInclinationLongitudinalOffset
            // 
            this.lblValInclinationLongitudinalOffset.AutoSize = true;
            this.lblValInclinationLongitudinalOffset.Location = new System.Drawing.Point(136, 152);
            this.lblValInclinationLongitudinalOffset.Name = "lblValInclinationLongitudinalOffset";
            this.lblValInclinationLongitudinalOffset.Size = new System.Drawing.Size(43, 13);
            this.lblValInclinationLongitudinalOffset.TabIndex = 99;
            this.lblValInclinationLongitudinalOffset.Text = "------------";
            // 
            // lblValInclinationLongitudinalOffsetTxt
            // 
            this.lblValInclinationLongitudinalOffsetTxt.AutoSize = true;
            this.lblValInclinationLongitudinalOffsetTxt.Location = new System.Drawing.Point(8, 152);
            this.lblValInclinationLongitudinalOffsetTxt.Name = "lblValInclinationLongitudinalOffsetTxt";
            this.lblValInclinationLongitudinalOffsetTxt.Size = new System.Drawing.Size(116, 13);
            this.lblValInclinationLongitudinalOffsetTxt.TabIndex = 98;
            this.lblValInclinationLongitudinalOffsetTxt.Text = "Inclination offset (L, %):";
            // 
            // lblValInclinationLongitudinalWithOffset
            // 
            this.lblValInclinationLongitudinalWithOffset.AutoSize = true;
            this.lblValInclinationLongitudinalWithOffset.Location = new System.Drawing.Point(136, 168);
            this.lblValInclinationLongitudinalWithOffset.Name = "lblValInclinationLongitudinalWithOffset";
            this.lblValInclinationLongitudinalWithOffset.Size = new System.Drawing.Size(43, 13);
            this.lblValInclinationLongitudinalWithOffset.TabIndex = 101;
            this.lblValInclinationLongitudinalWithOffset.Text = "------------";
            // 
            // lblValInclinationLongitudinalWithOffsetTxt
            // 
            this.lblValInclinationLongitudinalWithOffsetTxt.AutoSize = true;
            this.lblValInclinationLongitudinalWithOffsetTxt.Location = new System.Drawing.Point(8, 168);
            this.lblValInclinationLongitudinalWithOffsetTxt.Name = "lblValInclinationLongitudinalWithOffsetTxt";
            this.lblValInclinationLongitudinalWithOffsetTxt.Size = new System.Drawing.Size(127, 13);
            this.lblValInclinationLongitudinalWithOffsetTxt.TabIndex = 100;
            this.lblValInclinationLongitudinalWithOffsetTxt.Text = "Inclination w offset (L, %):";
            // 
            // lblValInclinationLongitudinalWithOffset_deg
            // 
            this.lblValInclinationLongitudinalWithOffset_deg.AutoSize = true;
            this.lblValInclinationLongitudinalWithOffset_deg.Location = new System.Drawing.Point(136, 184);
            this.lblValInclinationLongitudinalWithOffset_deg.Name = "lblValInclinationLongitudinalWithOffset_deg";
            this.lblValInclinationLongitudinalWithOffset_deg.Size = new System.Drawing.Size(43, 13);
            this.lblValInclinationLongitudinalWithOffset_deg.TabIndex = 103;
            this.lblValInclinationLongitudinalWithOffset_deg.Text = "------------";
            // 
            // lblValInclinationLongitudinalWithOffset_degTxt
            // 
            this.lblValInclinationLongitudinalWithOffset_degTxt.AutoSize = true;
            this.lblValInclinationLongitudinalWithOffset_degTxt.Location = new System.Drawing.Point(8, 184);
            this.lblValInclinationLongitudinalWithOffset_degTxt.Name = "lblValInclinationLongitudinalWithOffset_degTxt";
            this.lblValInclinationLongitudinalWithOffset_degTxt.Size = new System.Drawing.Size(123, 13);
            this.lblValInclinationLongitudinalWithOffset_degTxt.TabIndex = 102;
            this.lblValInclinationLongitudinalWithOffset_degTxt.Text = "Inclination w offset (L, °):";
            // 
            // frmShowAllValues
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(606, 384);
            this.Controls.Add(this.lblValInclinationLongitudinalWithOffset_deg);
            this.Controls.Add(this.lblValInclinationLongitudinalWithOffset_degTxt);
            this.Controls.Add(this.lblValInclinationLongitudinalWithOffset);
            this.Controls.Add(this.lblValInclinationLongitudinalWithOffsetTxt);
            this.Controls.Add(this.lblValInclinationLongitudinalOffset);
            this.Controls.Add(this.lblValInclinationLongitudinalOffsetTxt);
            this.Controls.Add(this.lblValAnalog4);
            this.Controls.Add(this.lblValAnalog4Txt);
            this.Controls.Add(this.lblValAnalog3);
            this.Controls.Add(this.lblValAnalog3Txt);
            this.Controls.Add(this.lblOperatingTime);
            this.Controls.Add(this.lblOperatingTimeTxt);
            this.Controls.Add(this.lblValAnalog2);
            this.Controls.Add(this.lblValAnalog2Txt);
            this.Controls.Add(this.lblValAnalog1);
            this.Controls.Add(this.lblValAnalog1Txt);
            this.Controls.Add(this.lblValRotatePosition);
            this.Controls.Add(this.lblValRotatePositionTxt);
            this.Controls.Add(this.btnResetLogStats);
            this.Controls.Add(this.lblValVoltage);
            this.Controls.Add(this.lblValVoltageTxt);
            this.Controls.Add(this.lblValLoggedExceptions);
            this.Controls.Add(this.lblValLoggedExceptionsTxt);
            this.Controls.Add(this.lblValLoggedErrors);
            this.Controls.Add(this.lblValLoggedErrorsTxt);
            this.Controls.Add(this.lblValLoggedWarnings);
            this.Controls.Add(this.lblValLoggedWarningsTxt);
            this.Controls.Add(this.lblValIntCurrentSpeed);
            this.Controls.Add(this.lblValIntCurrentSpeedTxt);
            this.Controls.Add(this.lblValIntSatSpeed);
            this.Controls.Add(this.lblValIntSatSpeedTxt);
            this.Controls.Add(this.lblValIntMainSpeed);
            this.Controls.Add(this.lblValIntMainSpeedTxt);
            this.Controls.Add(this.lblValHeadClockPosition);
            this.Controls.Add(this.lblValHeadClockPositionTxt);
            this.Controls.Add(this.lblValMainSpeed);
            this.Controls.Add(this.lblValMainSpeedTxt);
            this.Controls.Add(this.lblValBattery);
            this.Controls.Add(this.lblValBatteryTxt);
            this.Controls.Add(this.lblValFocus);
            this.Controls.Add(this.lblValFocusTxt);
            this.Controls.Add(this.lblValZoom);
            this.Controls.Add(this.lblValZoomTxt);
            this.Controls.Add(this.lblValLight);
            this.Controls.Add(this.lblValLightTxt);
            this.Controls.Add(this.lblValInclinationTransversal_deg);
            this.Controls.Add(this.lblValInclinationTransversal_degTxt);
            this.Controls.Add(this.lblValInclinationLongitudinal_deg);
            this.Controls.Add(this.lblValInclinationLongitudinal_degTxt);
            this.Controls.Add(this.lblValCurrent);
            this.Controls.Add(this.lblValCurrentTxt);
            this.Controls.Add(this.lblValJointCounter);
            this.Controls.Add(this.lblValJointCounterTxt);
            this.Controls.Add(this.lblValInclinationTransversal_dev);
            this.Controls.Add(this.lblValInclinationTransversal_devTxt);
            this.Controls.Add(this.lblValInclinationLongitudinal_dev);
            this.Controls.Add(this.lblValInclinationLongitudinal_devTxt);
            this.Controls.Add(this.lblValTelegramsInQueue);
            this.Controls.Add(this.lblValTelegramsInQueueTxt);
            this.Controls.Add(this.lblValBytesSumIn);
            this.Controls.Add(this.lblValBytesSumInTxt);
            this.Controls.Add(this.lblValBytesSumOut);
            this.Controls.Add(this.lblValBytesSumOutTxt);
            this.Controls.Add(this.lblValBytesPerSecIn);
            this.Controls.Add(this.lblValTelsPerSecIn);
            this.Controls.Add(this.lblValBytesPerSecInTxt);
            this.Controls.Add(this.lblValTelsPerSecInTxt);
            this.Controls.Add(this.lblValBytesPerSecOut);
            this.Controls.Add(this.lblValTelsPerSecOut);
            this.Controls.Add(this.lblValBytesPerSecOutTxt);
            this.Controls.Add(this.lblValTelsPerSecOutTxt);
            this.Controls.Add(this.lblValPhotoNumber);
            this.Controls.Add(this.lblValPhotoNumberTxt);
            this.Controls.Add(this.lblValRadialScanStatus);
            this.Controls.Add(this.lblValRadialScanStatusTxt);
            this.Controls.Add(this.lblValWatchdogStatus);
            this.Controls.Add(this.lblValWatchdogStatusTxt);
            this.Controls.Add(this.lblValLiftPosition);
            this.Controls.Add(this.lblValLiftPositionTxt);
            this.Controls.Add(this.lblValPressure);
            this.Controls.Add(this.lblValPressureTxt);
            this.Controls.Add(this.lblValTemperature);
            this.Controls.Add(this.lblValTemperatureTxt);
            this.Controls.Add(this.lblValTiltPosition);
            this.Controls.Add(this.lblValTiltPositionTxt);
            this.Controls.Add(this.lblValPanPosition);
            this.Controls.Add(this.lblValPanPositionTxt);
            this.Controls.Add(this.lblValInclinationTransversal);
            this.Controls.Add(this.lblValInclinationTransversalTxt);
            this.Controls.Add(this.lblValInclinationLongitudinal);
            this.Controls.Add(this.lblValInclinationLongitudinalTxt);
            this.Controls.Add(this.lblValCurrentDistance);
            this.Controls.Add(this.lblValCurrentDistanceTxt);
            this.Controls.Add(this.lblValTotalDistance);
            this.Controls.Add(this.lblValTotalDistanceTxt);
            this.Controls.Add(this.lblValThirdDistance);
            this.Controls.Add(this.lblValThirdDistanceTxt);
            this.Controls.Add(this.lblValSatDistance);
            this.Controls.Add(this.lblValSatDistanceTxt);
            this.Controls.Add(this.lblValMainDistance);
            this.Controls.Add(this.lblValMainDistanceTxt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmShowAllValues";
            this.ShowInTaskbar = false;
            this.Text = "ShowAllValues";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ShowAllValues_FormClosing);
            this.Load += new System.EventHandler(this.ShowAllValues_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label lblValMainDistanceTxt;
        private System.Windows.Forms.Label lblValMainDistance;
        private System.Windows.Forms.Label lblValSatDistance;
        private System.Windows.Forms.Label lblValSatDistanceTxt;
        private System.Windows.Forms.Label lblValThirdDistance;
        private System.Windows.Forms.Label lblValThirdDistanceTxt;
        private System.Windows.Forms.Label lblValTotalDistance;
        private System.Windows.Forms.Label lblValTotalDistanceTxt;
        private System.Windows.Forms.Label lblValCurrentDistance;
        private System.Windows.Forms.Label lblValCurrentDistanceTxt;
        private System.Windows.Forms.Label lblValInclinationLongitudinal;
        private System.Windows.Forms.Label lblValInclinationLongitudinalTxt;
        private System.Windows.Forms.Label lblValInclinationTransversal;
        private System.Windows.Forms.Label lblValInclinationTransversalTxt;
        private System.Windows.Forms.Label lblValPanPosition;
        private System.Windows.Forms.Label lblValPanPositionTxt;
        private System.Windows.Forms.Label lblValTiltPosition;
        private System.Windows.Forms.Label lblValTiltPositionTxt;
        private System.Windows.Forms.Label lblValTemperature;
        private System.Windows.Forms.Label lblValTemperatureTxt;
        private System.Windows.Forms.Label lblValPressure;
        private System.Windows.Forms.Label lblValPressureTxt;
        private System.Windows.Forms.Label lblValLiftPosition;
        private System.Windows.Forms.Label lblValLiftPositionTxt;
        private System.Windows.Forms.Label lblValWatchdogStatus;
        private System.Windows.Forms.Label lblValWatchdogStatusTxt;
        private System.Windows.Forms.Label lblValRadialScanStatus;
        private System.Windows.Forms.Label lblValRadialScanStatusTxt;
        private System.Windows.Forms.Label lblValPhotoNumber;
        private System.Windows.Forms.Label lblValPhotoNumberTxt;
        private System.Windows.Forms.Label lblValTelsPerSecOutTxt;
        private System.Windows.Forms.Label lblValBytesPerSecOutTxt;
        private System.Windows.Forms.Label lblValTelsPerSecOut;
        private System.Windows.Forms.Label lblValBytesPerSecOut;
        private System.Windows.Forms.Label lblValBytesPerSecIn;
        private System.Windows.Forms.Label lblValTelsPerSecIn;
        private System.Windows.Forms.Label lblValBytesPerSecInTxt;
        private System.Windows.Forms.Label lblValTelsPerSecInTxt;
        private System.Windows.Forms.Label lblValBytesSumIn;
        private System.Windows.Forms.Label lblValBytesSumInTxt;
        private System.Windows.Forms.Label lblValBytesSumOut;
        private System.Windows.Forms.Label lblValBytesSumOutTxt;
        private System.Windows.Forms.Label lblValTelegramsInQueue;
        private System.Windows.Forms.Label lblValTelegramsInQueueTxt;
        private System.Windows.Forms.Label lblValInclinationTransversal_dev;
        private System.Windows.Forms.Label lblValInclinationTransversal_devTxt;
        private System.Windows.Forms.Label lblValInclinationLongitudinal_dev;
        private System.Windows.Forms.Label lblValInclinationLongitudinal_devTxt;
        private System.Windows.Forms.Label lblValJointCounterTxt;
        private System.Windows.Forms.Label lblValJointCounter;
        private System.Windows.Forms.Label lblValCurrent;
        private System.Windows.Forms.Label lblValCurrentTxt;
        private System.Windows.Forms.Label lblValInclinationLongitudinal_deg;
        private System.Windows.Forms.Label lblValInclinationLongitudinal_degTxt;
        private System.Windows.Forms.Label lblValInclinationTransversal_deg;
        private System.Windows.Forms.Label lblValInclinationTransversal_degTxt;
        private System.Windows.Forms.Label lblValLight;
        private System.Windows.Forms.Label lblValLightTxt;
        private System.Windows.Forms.Label lblValZoom;
        private System.Windows.Forms.Label lblValZoomTxt;
        private System.Windows.Forms.Label lblValFocus;
        private System.Windows.Forms.Label lblValFocusTxt;
        private System.Windows.Forms.Label lblValBattery;
        private System.Windows.Forms.Label lblValBatteryTxt;
        private System.Windows.Forms.Label lblValMainSpeed;
        private System.Windows.Forms.Label lblValMainSpeedTxt;
        private System.Windows.Forms.Label lblValHeadClockPosition;
        private System.Windows.Forms.Label lblValHeadClockPositionTxt;
        private System.Windows.Forms.Label lblValIntMainSpeed;
        private System.Windows.Forms.Label lblValIntMainSpeedTxt;
        private System.Windows.Forms.Label lblValIntSatSpeed;
        private System.Windows.Forms.Label lblValIntSatSpeedTxt;
        private System.Windows.Forms.Label lblValIntCurrentSpeed;
        private System.Windows.Forms.Label lblValIntCurrentSpeedTxt;
        private System.Windows.Forms.Label lblValLoggedWarnings;
        private System.Windows.Forms.Label lblValLoggedWarningsTxt;
        private System.Windows.Forms.Label lblValLoggedErrors;
        private System.Windows.Forms.Label lblValLoggedErrorsTxt;
        private System.Windows.Forms.Label lblValLoggedExceptions;
        private System.Windows.Forms.Label lblValLoggedExceptionsTxt;
        private System.Windows.Forms.Label lblValVoltage;
        private System.Windows.Forms.Label lblValVoltageTxt;
        private System.Windows.Forms.Button btnResetLogStats;
        private System.Windows.Forms.Label lblValRotatePosition;
        private System.Windows.Forms.Label lblValRotatePositionTxt;
        private System.Windows.Forms.Label lblValAnalog1;
        private System.Windows.Forms.Label lblValAnalog1Txt;
        private System.Windows.Forms.Label lblValAnalog2;
        private System.Windows.Forms.Label lblValAnalog2Txt;
        private System.Windows.Forms.Label lblOperatingTime;
        private System.Windows.Forms.Label lblOperatingTimeTxt;
        private System.Windows.Forms.Label lblValAnalog3;
        private System.Windows.Forms.Label lblValAnalog3Txt;
        private System.Windows.Forms.Label lblValAnalog4;
        private System.Windows.Forms.Label lblValAnalog4Txt;
        private System.Windows.Forms.Label lblValInclinationLongitudinalOffset;
        private System.Windows.Forms.Label lblValInclinationLongitudinalOffsetTxt;
        private System.Windows.Forms.Label lblValInclinationLongitudinalWithOffset;
        private System.Windows.Forms.Label lblValInclinationLongitudinalWithOffsetTxt;
        private System.Windows.Forms.Label lblValInclinationLongitudinalWithOffset_deg;
        private System.Windows.Forms.Label lblValInclinationLongitudinalWithOffset_degTxt;
    }
}
