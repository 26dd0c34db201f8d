using System;
using System.Drawing;
using System.Windows.Forms;

namespace SolbeRex
{
    /// <summary>
    /// The values window of the test client: the readings the client holds (main, lateral and current distance,
    /// inclination, pan, rotate), each with whether it was valid, refreshed while the client keeps polling.
    /// </summary>
    public class frmAllValues : Form
    {
        private readonly frmSolbeRex m_client;
        private readonly Label m_values = new Label { Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 10f) };
        private readonly Timer m_timer = new Timer { Interval = 200 };

        public frmAllValues(frmSolbeRex client)
        {
            m_client = client;
            Text = "All values";
            ClientSize = new Size(320, 150);
            Controls.Add(m_values);
            m_timer.Tick += (s, e) => ShowValues();
            m_timer.Enabled = true;
            FormClosed += (s, e) => m_timer.Dispose();
            ShowValues();
        }

        private void ShowValues()
        {
            m_values.Text = string.Join(Environment.NewLine,
                Line("DistMain", m_client.m_valDistMain, m_client.m_valDistMainValid),
                Line("DistLateral", m_client.m_valDistLateral, m_client.m_valDistLateralValid),
                Line("DistCurrent", m_client.m_valDistCurrent, m_client.m_valDistCurrentValid),
                Line("InclinationL", m_client.m_valInclinationL, m_client.m_valInclinationValid),
                Line("Pan", m_client.m_valPan, m_client.m_valPanValid),
                Line("Rotate", m_client.m_valRotate, m_client.m_valRotateValid));
        }

        private static string Line(string name, double value, bool valid)
        {
            return string.Format("{0,-13}{1,12:0.000}  {2}", name, value, valid ? "valid" : "invalid");
        }
    }
}
