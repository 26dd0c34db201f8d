/*
 * Designer setup that fills the control with one ActionGrid and hooks VisibleChanged so the grid
 * is prepared lazily.
 */
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Observations
{
    partial class ObservationsControl
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.actionGrid = new TORLATIX.Core.UI.ActionGrid();
            this.SuspendLayout();
            this.actionGrid.AllowDrop = true;
            this.actionGrid.Dock = DockStyle.Fill;
            this.actionGrid.IsEnabled = true;
            this.actionGrid.IsObjectEditSource = false;
            this.actionGrid.Location = new System.Drawing.Point(0, 0);
            this.actionGrid.Name = "actionGrid";
            this.actionGrid.Size = new System.Drawing.Size(666, 295);
            this.actionGrid.TabIndex = 0;
            this.AllowDrop = true;
            this.Controls.Add(this.actionGrid);
            this.Name = "ObservationsControl";
            this.Size = new System.Drawing.Size(666, 295);
            this.ResumeLayout(false);

            this.VisibleChanged += OnVisibleChanged;
        }

        private TORLATIX.Core.UI.ActionGrid actionGrid;
    }
}
