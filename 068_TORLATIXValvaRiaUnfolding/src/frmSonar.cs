/*
 * Hosts a sonar control in a fixed-border dialog that works either as a viewer or as a recorder,
 * depending on a flag passed to the constructor. The constructor builds the control and hands it
 * the connection object and data path. Snapshots taken in the control are passed on through
 * EvTakeSnapshot, and closing the form raises EvFormClosed.
 */
using System;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.Unfolding
{
    public class frmSonar : Form
    {
        public event EventHandler EvFormClosed;
        public delegate void TakeSnapshotEvent(System.Drawing.Image sonarImage);
        public event TakeSnapshotEvent EvTakeSnapshot;

        private bool m_IsViewer;
        private string m_DataPath;

        public TORLATIX.MiraRio.UI.ctlSonar ctlSonar1;
        private System.ComponentModel.IContainer components;

        public frmSonar(TORLATIX.MiraRio.ValvaRiaCOMM wcc, bool IsViewer, string DataPath)
        {
            InitializeComponent();

            // Setting Size here overrides the ClientSize set by InitializeComponent. Viewer mode
            // is 800 pixels wide instead of 414, and both modes are 464 high.
            if (IsViewer)
            {
                this.Size = new System.Drawing.Size(800, 464);
            }
            else
            {
                this.Size = new System.Drawing.Size(414, 464);
            }

            this.ctlSonar1 = new TORLATIX.MiraRio.UI.ctlSonar();
            this.SuspendLayout();
            this.ctlSonar1.IsViewer = IsViewer;
            this.ctlSonar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlSonar1.Location = new System.Drawing.Point(0, 0);
            this.ctlSonar1.Name = "ctlSonar1";
            this.ctlSonar1.TabIndex = 0;
            // Subscribing here lets the form relay the control's snapshot image to its own
            // subscribers.
            this.ctlSonar1.TakeSnapshot += new TORLATIX.MiraRio.UI.ctlSonar.TakeSnapshotEvent(this.ctlSonar1_TakeSnapshot);
            this.Controls.Add(this.ctlSonar1);
            this.ResumeLayout(false);

            m_IsViewer = IsViewer;
            m_DataPath = DataPath;

            ctlSonar1.ValvaRiaCommInstance = wcc;
            ctlSonar1.DataPath = DataPath;
        }

        private void ctlSonar1_TakeSnapshot(System.Drawing.Image sonarImage)
        {
            // With no subscribers, the snapshot image is simply dropped.
            if (EvTakeSnapshot != null)
                EvTakeSnapshot(sonarImage);
        }

        private void frmSonar_Load(object sender, EventArgs e)
        {
            // The title is built at Load from the flag and path that the constructor stored.
            if (m_IsViewer)
                this.Text = "Sonar Viewer - " + m_DataPath;
            else
                this.Text = "Sonar Recorder - " + m_DataPath;
        }

        private void frmSonar_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (EvFormClosed != null)
                EvFormClosed(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(398, 425);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSonar";
            this.ShowInTaskbar = false;
            this.Text = "frmSonar";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSonar_FormClosed);
            this.Load += new System.EventHandler(this.frmSonar_Load);
            this.ResumeLayout(false);
        }
    }
}
