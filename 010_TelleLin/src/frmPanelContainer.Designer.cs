namespace TelleLin
{
    partial class frmPanelContainer
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.cboInspectionObject = new System.Windows.Forms.ComboBox();
            this.btnIncStop = new System.Windows.Forms.Button();
            this.btnIncRev = new System.Windows.Forms.Button();
            this.btnIncFwd = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnObservation = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnObservation);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.cboInspectionObject);
            this.panel1.Controls.Add(this.btnIncStop);
            this.panel1.Controls.Add(this.btnIncRev);
            this.panel1.Controls.Add(this.btnIncFwd);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 192);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1013, 60);
            this.panel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(184, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Inspection object";
            // 
            // cboInspectionObject
            // 
            this.cboInspectionObject.FormattingEnabled = true;
            this.cboInspectionObject.Items.AddRange(new object[] {
            "Section",
            "Lateral",
            "Manhole"});
            this.cboInspectionObject.Location = new System.Drawing.Point(272, 8);
            this.cboInspectionObject.Name = "cboInspectionObject";
            this.cboInspectionObject.Size = new System.Drawing.Size(80, 21);
            this.cboInspectionObject.TabIndex = 3;
            this.cboInspectionObject.SelectedIndexChanged += new System.EventHandler(this.cboInspectionObject_SelectedIndexChanged);
            // 
            // btnIncStop
            // 
            this.btnIncStop.Location = new System.Drawing.Point(120, 8);
            this.btnIncStop.Name = "btnIncStop";
            this.btnIncStop.Size = new System.Drawing.Size(56, 24);
            this.btnIncStop.TabIndex = 2;
            this.btnIncStop.Text = "Inc ><";
            this.btnIncStop.UseVisualStyleBackColor = true;
            this.btnIncStop.Click += new System.EventHandler(this.btnIncStop_Click);
            // 
            // btnIncRev
            // 
            this.btnIncRev.Location = new System.Drawing.Point(64, 8);
            this.btnIncRev.Name = "btnIncRev";
            this.btnIncRev.Size = new System.Drawing.Size(56, 24);
            this.btnIncRev.TabIndex = 1;
            this.btnIncRev.Text = "Inc <<";
            this.btnIncRev.UseVisualStyleBackColor = true;
            this.btnIncRev.Click += new System.EventHandler(this.btnIncRev_Click);
            // 
            // btnIncFwd
            // 
            this.btnIncFwd.Location = new System.Drawing.Point(8, 8);
            this.btnIncFwd.Name = "btnIncFwd";
            this.btnIncFwd.Size = new System.Drawing.Size(56, 24);
            this.btnIncFwd.TabIndex = 0;
            this.btnIncFwd.Text = "Inc >>";
            this.btnIncFwd.UseVisualStyleBackColor = true;
            this.btnIncFwd.Click += new System.EventHandler(this.btnIncFwd_Click);
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1013, 192);
            this.panel2.TabIndex = 1;
            // 
            // btnObservation
            // 
            this.btnObservation.Location = new System.Drawing.Point(360, 8);
            this.btnObservation.Name = "btnObservation";
            this.btnObservation.Size = new System.Drawing.Size(115, 24);
            this.btnObservation.TabIndex = 5;
            this.btnObservation.Text = "Observation (App)";
            this.btnObservation.UseVisualStyleBackColor = true;
            this.btnObservation.Click += new System.EventHandler(this.btnObservation_Click);
            // 
            // frmPanelContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1013, 252);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "frmPanelContainer";
            this.ShowInTaskbar = false;
            this.Text = "frmPanelContainer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPanelContainer_FormClosing);
            this.Load += new System.EventHandler(this.frmPanelContainer_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnIncStop;
        private System.Windows.Forms.Button btnIncRev;
        private System.Windows.Forms.Button btnIncFwd;
        private System.Windows.Forms.ComboBox cboInspectionObject;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnObservation;
    }
}
