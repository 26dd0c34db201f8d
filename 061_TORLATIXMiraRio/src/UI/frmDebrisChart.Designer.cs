using System.Windows.Forms.DataVisualization.Charting;

namespace TORLATIX.MiraRio.UI
{
    partial class frmDebrisChart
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
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            this.chartDebris = new System.Windows.Forms.DataVisualization.Charting.Chart();
            ((System.ComponentModel.ISupportInitialize)(this.chartDebris)).BeginInit();
            this.SuspendLayout();
            // 
            // chartDebris
            // 
            this.chartDebris.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            chartArea1.Name = "ChartArea1";
            this.chartDebris.ChartAreas.Add(chartArea1);
            this.chartDebris.Location = new System.Drawing.Point(12, 12);
            this.chartDebris.Name = "chartDebris";
            this.chartDebris.Size = new System.Drawing.Size(859, 418);
            this.chartDebris.TabIndex = 0;
            this.chartDebris.Text = "chart1";
            // 
            // frmDebrisChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(883, 442);
            this.Controls.Add(this.chartDebris);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmDebrisChart";
            this.Text = "Debris Chart";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDebrisChart_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.chartDebris)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Chart chartDebris;
    }
}
