namespace TORLATIX.App.AlnoLor.VX.Features.PathManipulation
{
    partial class DropScrollbar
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

        private void InitializeComponent()
        {
            this.lbl10000 = new System.Windows.Forms.Label();
            this.lbl5000 = new System.Windows.Forms.Label();
            this.lbl0 = new System.Windows.Forms.Label();
            this.sbDrop = new System.Windows.Forms.HScrollBar();
            this.lbl2500 = new System.Windows.Forms.Label();
            this.lbl7500 = new System.Windows.Forms.Label();
            this.lbl833 = new System.Windows.Forms.Label();
            this.lbl1666 = new System.Windows.Forms.Label();
            this.lbl4166 = new System.Windows.Forms.Label();
            this.lbl3333 = new System.Windows.Forms.Label();
            this.lbl6666 = new System.Windows.Forms.Label();
            this.lbl5833 = new System.Windows.Forms.Label();
            this.lbl9166 = new System.Windows.Forms.Label();
            this.lbl8333 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbl10000
            // 
            this.lbl10000.AutoSize = true;
            this.lbl10000.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl10000.Location = new System.Drawing.Point(201, 19);
            this.lbl10000.Name = "lbl10000";
            this.lbl10000.Size = new System.Drawing.Size(19, 13);
            this.lbl10000.TabIndex = 8;
            this.lbl10000.Tag = "10000";
            this.lbl10000.Text = "10";
            this.lbl10000.Click += new System.EventHandler(this.lblNumber_Click);
            // 
            // lbl5000
            // 
            this.lbl5000.AutoSize = true;
            this.lbl5000.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl5000.Location = new System.Drawing.Point(111, 19);
            this.lbl5000.Name = "lbl5000";
            this.lbl5000.Size = new System.Drawing.Size(13, 13);
            this.lbl5000.TabIndex = 7;
            this.lbl5000.Tag = "5000";
            this.lbl5000.Text = "•";
            this.lbl5000.Click += new System.EventHandler(this.lblNumber_Click);
            // 
            // lbl0
            // 
            this.lbl0.AutoSize = true;
            this.lbl0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl0.Location = new System.Drawing.Point(17, 19);
            this.lbl0.Name = "lbl0";
            this.lbl0.Size = new System.Drawing.Size(13, 13);
            this.lbl0.TabIndex = 6;
            this.lbl0.Tag = "0";
            this.lbl0.Text = "0";
            this.lbl0.Click += new System.EventHandler(this.lblNumber_Click);
            // 
            // sbDrop
            // 
            this.sbDrop.Location = new System.Drawing.Point(0, 0);
            this.sbDrop.Maximum = 10000;
            this.sbDrop.Name = "sbDrop";
            this.sbDrop.Size = new System.Drawing.Size(237, 16);
            this.sbDrop.TabIndex = 5;
            this.sbDrop.Value = 1;
            this.sbDrop.Scroll += new System.Windows.Forms.ScrollEventHandler(this.sbDrop_Scroll);
            // 
            // lbl2500
            // 
            this.lbl2500.AutoSize = true;
            this.lbl2500.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl2500.Location = new System.Drawing.Point(64, 19);
            this.lbl2500.Name = "lbl2500";
            this.lbl2500.Size = new System.Drawing.Size(13, 13);
            this.lbl2500.TabIndex = 9;
            this.lbl2500.Tag = "2500";
            this.lbl2500.Text = "•";
            this.lbl2500.Click += new System.EventHandler(this.lblNumber_Click);
            // 
            // lbl7500
            // 
            this.lbl7500.AutoSize = true;
            this.lbl7500.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl7500.Location = new System.Drawing.Point(159, 19);
            this.lbl7500.Name = "lbl7500";
            this.lbl7500.Size = new System.Drawing.Size(13, 13);
            this.lbl7500.TabIndex = 10;
            this.lbl7500.Tag = "7500";
            this.lbl7500.Text = "•";
            this.lbl7500.Click += new System.EventHandler(this.lblNumber_Click);
            // 
            // lbl833
            // 
            this.lbl833.AutoSize = true;
            this.lbl833.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl833.Location = new System.Drawing.Point(33, 19);
            this.lbl833.Name = "lbl833";
            this.lbl833.Size = new System.Drawing.Size(13, 13);
            this.lbl833.TabIndex = 12;
            this.lbl833.Tag = "833";
            this.lbl833.Text = "•";
            this.lbl833.UseMnemonic = false;
            this.lbl833.Click += new System.EventHandler(this.lblNumber_Click);
            // 
            // lbl1666
            // 
            this.lbl1666.AutoSize = true;
            this.lbl1666.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl1666.Location = new System.Drawing.Point(49, 19);
            this.lbl1666.Name = "lbl1666";
            this.lbl1666.Size = new System.Drawing.Size(13, 13);
            this.lbl1666.TabIndex = 13;
            this.lbl1666.Tag = "1666";
            this.lbl1666.Text = "•";
            this.lbl1666.UseMnemonic = false;
            this.lbl1666.Click += new System.EventHandler(this.lblNumber_Click);
            // 
            // lbl4166
            // 
            this.lbl4166.AutoSize = true;
            this.lbl4166.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl4166.Location = new System.Drawing.Point(96, 19);
            this.lbl4166.Name = "lbl4166";
            this.lbl4166.Size = new System.Drawing.Size(13, 13);
            this.lbl4166.TabIndex = 15;
            this.lbl4166.Tag = "4166";
            this.lbl4166.Text = "•";
            this.lbl4166.UseMnemonic = false;
            this.lbl4166.Click += new System.EventHandler(this.lblNumber_Click);
            // 
            // lbl3333
            // 
            this.lbl3333.AutoSize = true;
            this.lbl3333.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl3333.Location = new System.Drawing.Point(80, 19);
            this.lbl3333.Name = "lbl3333";
            this.lbl3333.Size = new System.Drawing.Size(13, 13);
            this.lbl3333.TabIndex = 14;
            this.lbl3333.Tag = "3333";
            this.lbl3333.Text = "•";
            this.lbl3333.UseMnemonic = false;
            this.lbl3333.Click += new System.EventHandler(this.lblNumber_Click);
            // 
            // lbl6666
            // 
            this.lbl6666.AutoSize = true;
            this.lbl6666.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl6666.Location = new System.Drawing.Point(143, 19);
            this.lbl6666.Name = "lbl6666";
            this.lbl6666.Size = new System.Drawing.Size(13, 13);
            this.lbl6666.TabIndex = 17;
            this.lbl6666.Tag = "6666";
            this.lbl6666.Text = "•";
            this.lbl6666.UseMnemonic = false;
            this.lbl6666.Click += new System.EventHandler(this.lblNumber_Click);
            // 
            // lbl5833
            // 
            this.lbl5833.AutoSize = true;
            this.lbl5833.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl5833.Location = new System.Drawing.Point(128, 19);
            this.lbl5833.Name = "lbl5833";
            this.lbl5833.Size = new System.Drawing.Size(13, 13);
            this.lbl5833.TabIndex = 16;
            this.lbl5833.Tag = "5833";
            this.lbl5833.Text = "•";
            this.lbl5833.UseMnemonic = false;
            this.lbl5833.Click += new System.EventHandler(this.lblNumber_Click);
            // 
            // lbl9166
            // 
            this.lbl9166.AutoSize = true;
            this.lbl9166.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl9166.Location = new System.Drawing.Point(191, 19);
            this.lbl9166.Name = "lbl9166";
            this.lbl9166.Size = new System.Drawing.Size(13, 13);
            this.lbl9166.TabIndex = 19;
            this.lbl9166.Tag = "9166";
            this.lbl9166.Text = "•";
            this.lbl9166.UseMnemonic = false;
            this.lbl9166.Click += new System.EventHandler(this.lblNumber_Click);
            // 
            // lbl8333
            // 
            this.lbl8333.AutoSize = true;
            this.lbl8333.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl8333.Location = new System.Drawing.Point(175, 19);
            this.lbl8333.Name = "lbl8333";
            this.lbl8333.Size = new System.Drawing.Size(13, 13);
            this.lbl8333.TabIndex = 18;
            this.lbl8333.Tag = "8333";
            this.lbl8333.Text = "•";
            this.lbl8333.UseMnemonic = false;
            this.lbl8333.Click += new System.EventHandler(this.lblNumber_Click);
            // 
            // DropScrollbar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbl9166);
            this.Controls.Add(this.lbl8333);
            this.Controls.Add(this.lbl6666);
            this.Controls.Add(this.lbl5833);
            this.Controls.Add(this.lbl4166);
            this.Controls.Add(this.lbl3333);
            this.Controls.Add(this.lbl1666);
            this.Controls.Add(this.lbl833);
            this.Controls.Add(this.lbl7500);
            this.Controls.Add(this.lbl2500);
            this.Controls.Add(this.lbl10000);
            this.Controls.Add(this.lbl5000);
            this.Controls.Add(this.lbl0);
            this.Controls.Add(this.sbDrop);
            this.Name = "DropScrollbar";
            this.Size = new System.Drawing.Size(237, 37);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbl10000;
        private System.Windows.Forms.Label lbl5000;
        private System.Windows.Forms.Label lbl0;
        private System.Windows.Forms.HScrollBar sbDrop;
        private System.Windows.Forms.Label lbl2500;
        private System.Windows.Forms.Label lbl7500;
        private System.Windows.Forms.Label lbl833;
        private System.Windows.Forms.Label lbl1666;
        private System.Windows.Forms.Label lbl4166;
        private System.Windows.Forms.Label lbl3333;
        private System.Windows.Forms.Label lbl6666;
        private System.Windows.Forms.Label lbl5833;
        private System.Windows.Forms.Label lbl9166;
        private System.Windows.Forms.Label lbl8333;
    }
}
