using System.Windows.Forms;

namespace TORLATIX.Core
{
    partial class AutoNamingControl
    {

        private System.ComponentModel.IContainer components;

        public Label lblAutoNaming;
        public Label lblSelectedAutoNaming;
        private FlowLayoutPanel flowLayoutPanel1;
        public Button btnChangeAutoNaming;
        public Button btnRegenerateKeys;

        private void InitializeComponent()
        {
            this.lblAutoNaming = new System.Windows.Forms.Label();
            this.lblSelectedAutoNaming = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.btnRegenerateKeys = new System.Windows.Forms.Button();
            this.btnChangeAutoNaming = new System.Windows.Forms.Button();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblAutoNaming
            // 
            this.lblAutoNaming.AutoSize = true;
            this.lblAutoNaming.Location = new System.Drawing.Point(0, 0);
            this.lblAutoNaming.MinimumSize = new System.Drawing.Size(94, 20);
            this.lblAutoNaming.Name = "lblAutoNaming";
            this.lblAutoNaming.Padding = new Padding(0, 7, 0, 0);
            this.lblAutoNaming.Size = new System.Drawing.Size(94, 20);
            this.lblAutoNaming.TabIndex = 0;
            this.lblAutoNaming.Text = "AutoNaming:";
            // 
            // lblSelectedAutoNaming
            // 
            this.lblSelectedAutoNaming.AutoSize = true;
            this.lblSelectedAutoNaming.Location = new System.Drawing.Point(100, 0);
            this.lblSelectedAutoNaming.Margin = new System.Windows.Forms.Padding(0);
            this.lblSelectedAutoNaming.MinimumSize = new System.Drawing.Size(90, 20);
            this.lblSelectedAutoNaming.Name = "lblSelectedAutoNaming";
            this.lblSelectedAutoNaming.Padding = new Padding(0, 7, 0, 0);
            this.lblSelectedAutoNaming.Size = new System.Drawing.Size(90, 20);
            this.lblSelectedAutoNaming.TabIndex = 1;
            this.lblSelectedAutoNaming.Text = "{selected}";
            this.lblSelectedAutoNaming.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(lblAutoNaming);
            this.flowLayoutPanel1.Controls.Add(lblSelectedAutoNaming);
            this.flowLayoutPanel1.Controls.Add(btnRegenerateKeys);
            this.flowLayoutPanel1.Controls.Add(btnChangeAutoNaming);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(715, 31);
            this.flowLayoutPanel1.TabIndex = 2;
            // 
            // btnRegenerateKeys
            // 
            this.btnRegenerateKeys.Location = new System.Drawing.Point(193, 3);
            this.btnRegenerateKeys.Name = "btnRegenerateKeys";
            this.btnRegenerateKeys.Size = new System.Drawing.Size(118, 23);
            this.btnRegenerateKeys.TabIndex = 3;
            this.btnRegenerateKeys.Text = "Regenerate";
            this.btnRegenerateKeys.UseVisualStyleBackColor = true;
            this.btnRegenerateKeys.Visible = false;
            this.btnRegenerateKeys.Click += new System.EventHandler(this.btnRegenerateKeys_Click);
            // 
            // btnChangeAutoNaming
            // 
            this.btnChangeAutoNaming.Location = new System.Drawing.Point(317, 3);
            this.btnChangeAutoNaming.Name = "btnChangeAutoNaming";
            this.btnChangeAutoNaming.Size = new System.Drawing.Size(75, 23);
            this.btnChangeAutoNaming.TabIndex = 2;
            this.btnChangeAutoNaming.Text = "Change";
            this.btnChangeAutoNaming.UseVisualStyleBackColor = true;
            this.btnChangeAutoNaming.Click += new System.EventHandler(this.btnChangeAutoNaming_Click);
            // 
            // AutoNamingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "AutoNamingControl";
            this.Size = new System.Drawing.Size(715, 31);
            this.Load += new System.EventHandler(this.AutoNamingControl_Load);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
