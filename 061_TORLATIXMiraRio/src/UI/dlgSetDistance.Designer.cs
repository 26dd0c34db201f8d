namespace TORLATIX.MiraRio.UI
{
	partial class dlgSetDistance
	{
		private System.ComponentModel.IContainer components;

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
			this.txtDistance = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.radMainDistance = new System.Windows.Forms.RadioButton();
			this.radSatDistance = new System.Windows.Forms.RadioButton();
			this.btnResetDist = new System.Windows.Forms.Button();
			this.radTotalDistance = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// txtDistance
			// 
			this.txtDistance.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtDistance.HideSelection = false;
			this.txtDistance.Location = new System.Drawing.Point(29, 8);
			this.txtDistance.Name = "txtDistance";
			this.txtDistance.Size = new System.Drawing.Size(167, 35);
			this.txtDistance.TabIndex = 0;
			this.txtDistance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtDistance.Click += new System.EventHandler(this.txtDistance_Click);
			this.txtDistance.Enter += new System.EventHandler(this.txtDistance_Enter);
			this.txtDistance.Leave += new System.EventHandler(this.txtDistance_Leave);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(46, 224);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(60, 60);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(118, 224);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(60, 60);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// radMainDistance
			// 
			this.radMainDistance.AutoSize = true;
			this.radMainDistance.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radMainDistance.Location = new System.Drawing.Point(16, 120);
			this.radMainDistance.Name = "radMainDistance";
			this.radMainDistance.Size = new System.Drawing.Size(167, 29);
			this.radMainDistance.TabIndex = 3;
			this.radMainDistance.Text = "Main Distance";
			this.radMainDistance.UseVisualStyleBackColor = true;
			this.radMainDistance.CheckedChanged += new System.EventHandler(this.radDistance_CheckedChanged);
			// 
			// radSatDistance
			// 
			this.radSatDistance.AutoSize = true;
			this.radSatDistance.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radSatDistance.Location = new System.Drawing.Point(16, 152);
			this.radSatDistance.Name = "radSatDistance";
			this.radSatDistance.Size = new System.Drawing.Size(152, 29);
			this.radSatDistance.TabIndex = 4;
			this.radSatDistance.Text = "Sat Distance";
			this.radSatDistance.UseVisualStyleBackColor = true;
			this.radSatDistance.CheckedChanged += new System.EventHandler(this.radDistance_CheckedChanged);
			// 
			// btnResetDist
			// 
			this.btnResetDist.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnResetDist.Location = new System.Drawing.Point(32, 56);
			this.btnResetDist.Name = "btnResetDist";
			this.btnResetDist.Size = new System.Drawing.Size(160, 60);
			this.btnResetDist.TabIndex = 5;
			this.btnResetDist.Text = "Reset";
			this.btnResetDist.UseVisualStyleBackColor = true;
			this.btnResetDist.Click += new System.EventHandler(this.btnResetDist_Click);
			// 
			// radTotalDistance
			// 
			this.radTotalDistance.AutoSize = true;
			this.radTotalDistance.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radTotalDistance.Location = new System.Drawing.Point(16, 184);
			this.radTotalDistance.Name = "radTotalDistance";
			this.radTotalDistance.Size = new System.Drawing.Size(157, 29);
			this.radTotalDistance.TabIndex = 6;
			this.radTotalDistance.Text = "Tot. Distance";
			this.radTotalDistance.UseVisualStyleBackColor = true;
			this.radTotalDistance.CheckedChanged += new System.EventHandler(this.radDistance_CheckedChanged);
			// 
			// dlgSetDistance
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(225, 292);
			this.Controls.Add(this.radTotalDistance);
			this.Controls.Add(this.btnResetDist);
			this.Controls.Add(this.radSatDistance);
			this.Controls.Add(this.radMainDistance);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtDistance);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "dlgSetDistance";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "dlgSetDistance";
			this.Load += new System.EventHandler(this.dlgSetDistance_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
