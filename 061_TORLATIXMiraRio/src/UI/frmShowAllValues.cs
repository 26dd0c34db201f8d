/*
 * Shows a live table of readings taken from the ValvaRiaCOMM instance given to the constructor,
 * plus three logging counters. Loading the form starts a 200 ms timer. On each tick, if the
 * connection reports itself initialized, every value label is refreshed through ShowAValue, which
 * checks whether the value is supported, reads it with its validity flag, formats it and appends
 * its unit. Closing the form stops the timer. The clear button zeroes the static logging counters,
 * and the labels pick this up on the next tick.
 */
using System;
using System.Windows.Forms;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio.UI
{
    public partial class frmShowAllValues : Form
    {
        /// <summary>
        /// The connection is handed in by the caller and is only read from here; no code in this
        /// class sends anything to it.
        /// </summary>
        private ValvaRiaCOMM m_ValvaRiaCOMM;

        public frmShowAllValues(ValvaRiaCOMM WCCOMM)
        {
            // The designer creates the timer disabled, so no tick can run before this field is
            // assigned and Load has checked it.
            this.InitializeComponent();
            this.m_ValvaRiaCOMM = WCCOMM;
        }

        private void ShowAllValues_Load(object sender, EventArgs e)
        {
            try
            {
                // The constructor accepts null, so the check is made here. Throwing before the
                // timer is enabled keeps any tick from dereferencing a null connection.
                if (m_ValvaRiaCOMM == null)
                    throw new ArgumentNullException("ValvaRiaCOMM", "The field must be set before the form is loaded.");

                // About five refreshes per second. A Windows Forms timer raises Tick on the UI
                // thread, so the handlers can set label text directly.
                timer1.Interval = 200;
                timer1.Enabled = true;

            } catch (Exception ex)
            {
                // With a debugger attached, the exception is only shown and the form stays open
                // without a running timer. Otherwise it is rethrown to whoever showed the form.
                if (System.Diagnostics.Debugger.IsAttached)
                    MessageBox.Show(ex.ToString(), "Exception in ShowAllValues_Load()", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    throw;
            }
        }

        private void ShowAllValues_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Disabling the timer stops further ticks from updating labels while the form is
            // closing.
            timer1.Enabled = false;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // While the connection is not initialized, the whole refresh is skipped and every
            // label keeps its last text, which is the dashes at first.
            if (!this.m_ValvaRiaCOMM.IsInitialized)
                return;

            // These are .NET custom numeric formats. For example, 12.34567 becomes "12.3457" with
            // "0.0000", and with "0" it rounds to "12".
            ShowAValue(Values.MainDistance, this.lblValMainDistance, "0.0000");
            ShowAValue(Values.SatelliteDistance, this.lblValSatDistance, "0.0000");
            ShowAValue(Values.U3Distance, this.lblValThirdDistance, "0.0000");
            ShowAValue(Values.TotalDistance, this.lblValTotalDistance, "0.0000");
            ShowAValue(Values.CurrentDistance, this.lblValCurrentDistance, "0.0000");
            ShowAValue(Values.InclinationLongitudinal, this.lblValInclinationLongitudinal, "0.0000");
            ShowAValue(Values.InclinationTransversal, this.lblValInclinationTransversal, "0.0000");
            ShowAValue(Values.InclinationLongitudinal_dev, this.lblValInclinationLongitudinal_dev, "0.0000");
            ShowAValue(Values.InclinationTransversal_dev, this.lblValInclinationTransversal_dev, "0.0000");
            ShowAValue(Values.InclinationLongitudinal_deg, this.lblValInclinationLongitudinal_deg, "0.0000");
            ShowAValue(Values.InclinationTransversal_deg, this.lblValInclinationTransversal_deg, "0.0000");
            ShowAValue(Values.InclinationLongitudinalOffsetValue_in_percent, this.lblValInclinationLongitudinalOffset, "0.0000");
            ShowAValue(Values.InclinationLongitudinalWithOffset_in_percent, this.lblValInclinationLongitudinalWithOffset, "0.0000");
            ShowAValue(Values.InclinationLongitudinalWithOffset_in_deg, this.lblValInclinationLongitudinalWithOffset_deg, "0.0000");
            ShowAValue(Values.PanPosition, this.lblValPanPosition, "0.0");
            ShowAValue(Values.TiltPosition, this.lblValTiltPosition, "0.0");
            ShowAValue(Values.RotatePosition, this.lblValRotatePosition, "0.0");
            ShowAValue(Values.HeadClockPosition, this.lblValHeadClockPosition, "0.0");
            ShowAValue(Values.Temperature, this.lblValTemperature, "0.0");
            ShowAValue(Values.Pressure, this.lblValPressure, "0.00");
            ShowAValue(Values.LiftPosition, this.lblValLiftPosition, "0.0000");
            ShowAValue(Values.WatchdogStatus, this.lblValWatchdogStatus, "0.0000");
            ShowAValue(Values.RadialScanStatus, this.lblValRadialScanStatus, "0.0000");
            ShowAValue(Values.PhotoNumber, this.lblValPhotoNumber, "0.00");
            ShowAValue(Values.JointCounter, this.lblValJointCounter, "0.00");
            ShowAValue(Values.Current, this.lblValCurrent, "0.00");
            ShowAValue(Values.Voltage, this.lblValVoltage, "0.00");
            ShowAValue(Values.OperatingTime, this.lblOperatingTime, "0.00");
            ShowAValue(Values.LightLevel, this.lblValLight, "0.00");
            ShowAValue(Values.OpticZoomLevel, this.lblValZoom, "0.00");
            ShowAValue(Values.OpticFocusLevel, this.lblValFocus, "0.00");
            ShowAValue(Values.Battery, this.lblValBattery, "0.00");
            ShowAValue(Values.MainSpeed, this.lblValMainSpeed, "0.00");
            ShowAValue(Values.MainSpeed_intern, this.lblValIntMainSpeed, "0.00");
            ShowAValue(Values.SatelliteSpeed_intern, this.lblValIntSatSpeed, "0.00");
            ShowAValue(Values.CurrentSpeed_intern, this.lblValIntCurrentSpeed, "0.00");
            ShowAValue(Values.Analog1, this.lblValAnalog1, "0.00");
            ShowAValue(Values.Analog2, this.lblValAnalog2, "0.00");
            ShowAValue(Values.Analog3, this.lblValAnalog3, "0.00");
            ShowAValue(Values.Analog4, this.lblValAnalog4, "0.00");
            ShowAValue(Values.Statistics_TelegramsPerSecondOut, this.lblValTelsPerSecOut, "0");
            ShowAValue(Values.Statistics_BytesPerSecondOut, this.lblValBytesPerSecOut, "0");
            ShowAValue(Values.Statistics_TelegramsPerSecondIn, this.lblValTelsPerSecIn, "0");
            ShowAValue(Values.Statistics_BytesPerSecondIn, this.lblValBytesPerSecIn, "0");
            ShowAValue(Values.Statistics_BytesTotalOut, this.lblValBytesSumOut, "0");
            ShowAValue(Values.Statistics_BytesTotalIn, this.lblValBytesSumIn, "0");
            ShowAValue(Values.Statistics_TelegramsInQueue, this.lblValTelegramsInQueue, "0");

            // hard-coded TORLATIX.Core statistics (won't work in other libs)
            try
            {
                // These are static counters read directly. If any of the three reads throws, all
                // three labels show "n.a.".
                this.lblValLoggedWarnings.Text = TORLATIX.Core.clsLogging.cntWarnings.ToString();
                this.lblValLoggedErrors.Text = TORLATIX.Core.clsLogging.cntErrors.ToString();
                this.lblValLoggedExceptions.Text = TORLATIX.Core.clsLogging.cntExceptions.ToString();
            }
            catch
            {
                this.lblValLoggedWarnings.Text = "n.a.";
                this.lblValLoggedErrors.Text = "n.a.";
                this.lblValLoggedExceptions.Text = "n.a.";
            }

        }

        private void ShowAValue(Values valueType, Label lbl, string format)
        {
            // Only a result of 0 counts as supported. Any other result gives "not supported", and
            // the value and unit are not read.
            if (this.m_ValvaRiaCOMM.CheckValue(valueType) == 0)
            {
                double val = this.m_ValvaRiaCOMM.GetValue(valueType, out bool valueIsValid);
                // An invalid reading still gets its unit appended, so the label shows "n.a."
                // followed by a space and the unit text. For example, 3.5 with "0.00" gives "3.50"
                // plus the unit.
                string valStr = valueIsValid ? val.ToString(format) : "n.a.";
                valStr += " " + Utils.MeasuringUnitToStr(this.m_ValvaRiaCOMM.GetValueUnit(valueType));
                lbl.Text = valStr;
            }
            else
            {
                lbl.Text = "not supported";
            }
        }

        /// <summary>
        /// The labels are not updated here; the zeros appear on the next timer tick, and only if
        /// the connection is initialized at that point.
        /// </summary>
        private void btnResetLogStats_Click(object sender, EventArgs e)
        {
            TORLATIX.Core.clsLogging.cntWarnings = 0;
            TORLATIX.Core.clsLogging.cntErrors = 0;
            TORLATIX.Core.clsLogging.cntExceptions = 0;
        }
    }
}
