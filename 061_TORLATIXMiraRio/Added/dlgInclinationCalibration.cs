// TORLATIX.MiraRio.UI: the inclination calibration that ValvaRiaCOMM.InclinationCalibrationDlg opens: it shows the
// longitudinal inclination the device reports and sets the device's zero offset to it (DAInclinationLSetZeroOffset)
// or removes the offset (DAInclinationLRemoveZeroOffset).
using System;
using System.Drawing;
using System.Windows.Forms;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio.UI
{
    internal class dlgInclinationCalibration : Form
    {
        readonly ValvaRiaCOMM m_ValvaRiaCOMM;
        readonly Label lblInclination = new Label { Dock = DockStyle.Top, Height = 40, TextAlign = ContentAlignment.MiddleCenter };
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, so ShowInclination can set the label
        /// directly. It refreshes the reading every 500 ms while the form is open.
        /// </summary>
        readonly Timer tmrRefresh = new Timer { Interval = 500 };

        public dlgInclinationCalibration(ValvaRiaCOMM WCCOMM)
        {
            m_ValvaRiaCOMM = WCCOMM;
            Text = "Inclination";
            ClientSize = new Size(300, 110);
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            Button btnClose = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button btnSetZero = new Button { Text = "Set zero", AutoSize = true };
            Button btnRemoveZero = new Button { Text = "Remove zero", AutoSize = true };
            btnSetZero.Click += (s, e) => Execute(Functions.DAInclinationLSetZeroOffset);
            btnRemoveZero.Click += (s, e) => Execute(Functions.DAInclinationLRemoveZeroOffset);
            // With RightToLeft flow the first control added sits at the right edge: OK on the
            // right, then Remove zero, with Set zero at the left.
            buttons.Controls.AddRange(new Control[] { btnClose, btnRemoveZero, btnSetZero });
            Controls.Add(lblInclination);
            Controls.Add(buttons);
            AcceptButton = btnClose;
            tmrRefresh.Tick += (s, e) => ShowInclination();
            // The reading is shown once on Load, so the label holds a value before the first tick
            // arrives 500 ms later.
            Load += (s, e) => { ShowInclination(); tmrRefresh.Start(); };
            // Stopping the timer on close ends the polling of the COMM once the form is gone.
            FormClosed += (s, e) => tmrRefresh.Stop();
        }

        void Execute(Functions function)
        {
            ReturnCodes rc = m_ValvaRiaCOMM.ExecuteFunction(function);
            // A failed call shows the name of its return code. Either way the reading is refreshed
            // at once rather than at the next tick.
            if (rc != ReturnCodes.NoError)
                MessageBox.Show(this, rc.ToString(), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            ShowInclination();
        }

        void ShowInclination()
        {
            bool isValid;
            double value = m_ValvaRiaCOMM.GetValue(Values.InclinationL, out isValid);
            // An invalid reading shows "---". A valid one is rounded to one decimal and followed
            // by its unit, so 1.26 is shown as "1.3" plus the unit text.
            lblInclination.Text = isValid ? value.ToString("0.0") + " " + Utils.MeasuringUnitToStr(m_ValvaRiaCOMM.GetValueUnit(Values.InclinationL)) : "---";
        }
    }
}
