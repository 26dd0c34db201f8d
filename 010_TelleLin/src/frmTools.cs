using TORLATIX.Core;
using TORLATIX.MiraRio;
using System;
using System.Windows.Forms;

namespace TelleLin
{
    /// <summary>
    /// Tool form designed for the test execution.
    /// This form calls the test functions 
    /// </summary>
    public partial class frmTools : Form
    {
        ValvaRiaCOMM m_ValvaRiaCOMM;                                // Global OSD COMM class

        /// <summary>
        /// m_wc must not be null; the dialog buttons call it without a check.
        /// </summary>
        public frmTools(ValvaRiaCOMM m_wc)
        {
            m_ValvaRiaCOMM = m_wc;
            InitializeComponent();
        }

        private void btnSelectDevices_Click(object sender, EventArgs e)
        {
            m_ValvaRiaCOMM.DeviceSelectionDlg(this);       // Call OSD-Application dialog for selecting and configuration COM port
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            m_ValvaRiaCOMM.SettingsDlg(this);             // Call settings dialog
        }

        private void btnPanel_Click(object sender, EventArgs e)
        {
            // Each click opens a new container, so several panels can share this ValvaRiaCOMM at
            // once. Because they are owned by this form, they close and minimize with it.
            frmPanelContainer pnl = new frmPanelContainer(m_ValvaRiaCOMM);
            pnl.Show(this);
        }

        private void btnStartDebugMonitor_Click(object sender, EventArgs e)
        {
            clsLogging.StartDebugMonitor();
        }

        private void btnOpenConfigFolder_Click(object sender, EventArgs e)
        {
            clsCore.OpenRunningAppConfigFolder();
        }

        private void btnOpenAppFolder_Click(object sender, EventArgs e)
        {
            clsCore.OpenRunningAppFolder();
        }

    }
}
