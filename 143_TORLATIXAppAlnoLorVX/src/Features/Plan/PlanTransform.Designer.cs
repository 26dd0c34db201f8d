namespace TORLATIX.App.AlnoLor.VX.Features.Plan
{
	partial class PlanTransform
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlanTransform));
            this.txtTranslateX = new System.Windows.Forms.TextBox();
            this.txtTranslateY = new System.Windows.Forms.TextBox();
            this.txtTranslateZ = new System.Windows.Forms.TextBox();
            this.grpTranslate = new System.Windows.Forms.GroupBox();
            this.lblZ_t = new System.Windows.Forms.Label();
            this.lblY_t = new System.Windows.Forms.Label();
            this.lblX_t = new System.Windows.Forms.Label();
            this.grpScale = new System.Windows.Forms.GroupBox();
            this.lblY_s = new System.Windows.Forms.Label();
            this.txtScaleX = new System.Windows.Forms.TextBox();
            this.lblX_s = new System.Windows.Forms.Label();
            this.chkScaleLinked = new System.Windows.Forms.CheckBox();
            this.txtScaleY = new System.Windows.Forms.TextBox();
            this.grpRotate = new System.Windows.Forms.GroupBox();
            this.lblZ_r = new System.Windows.Forms.Label();
            this.txtRotateZ = new System.Windows.Forms.TextBox();
            this.lblShiftKey = new System.Windows.Forms.Label();
            this.btnCancel_RotScaleByMouse = new System.Windows.Forms.Button();
            this.btnOK_RotScaleByMouse = new System.Windows.Forms.Button();
            this.btnRotScaleByMouse = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.grpRSbyMouse = new System.Windows.Forms.GroupBox();
            this.grpTranslate.SuspendLayout();
            this.grpScale.SuspendLayout();
            this.grpRotate.SuspendLayout();
            this.grpRSbyMouse.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtTranslateX
            // 
            this.txtTranslateX.Location = new System.Drawing.Point(46, 21);
            this.txtTranslateX.Name = "txtTranslateX";
            this.txtTranslateX.Size = new System.Drawing.Size(100, 20);
            this.txtTranslateX.TabIndex = 0;
            this.txtTranslateX.Enter += new System.EventHandler(this.txt_Enter);
            this.txtTranslateX.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // txtTranslateY
            // 
            this.txtTranslateY.Location = new System.Drawing.Point(46, 56);
            this.txtTranslateY.Name = "txtTranslateY";
            this.txtTranslateY.Size = new System.Drawing.Size(100, 20);
            this.txtTranslateY.TabIndex = 1;
            this.txtTranslateY.Enter += new System.EventHandler(this.txt_Enter);
            this.txtTranslateY.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // txtTranslateZ
            // 
            this.txtTranslateZ.Location = new System.Drawing.Point(46, 91);
            this.txtTranslateZ.Name = "txtTranslateZ";
            this.txtTranslateZ.Size = new System.Drawing.Size(100, 20);
            this.txtTranslateZ.TabIndex = 2;
            this.txtTranslateZ.Enter += new System.EventHandler(this.txt_Enter);
            this.txtTranslateZ.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // grpTranslate
            // 
            this.grpTranslate.Controls.Add(this.lblZ_t);
            this.grpTranslate.Controls.Add(this.lblY_t);
            this.grpTranslate.Controls.Add(this.lblX_t);
            this.grpTranslate.Controls.Add(this.txtTranslateZ);
            this.grpTranslate.Controls.Add(this.txtTranslateX);
            this.grpTranslate.Controls.Add(this.txtTranslateY);
            this.grpTranslate.Location = new System.Drawing.Point(6, 3);
            this.grpTranslate.Name = "grpTranslate";
            this.grpTranslate.Size = new System.Drawing.Size(161, 125);
            this.grpTranslate.TabIndex = 20;
            this.grpTranslate.TabStop = false;
            this.grpTranslate.Text = "Translate (FG)";
            // 
            // lblZ_t
            // 
            this.lblZ_t.AutoSize = true;
            this.lblZ_t.Location = new System.Drawing.Point(6, 91);
            this.lblZ_t.Name = "lblZ_t";
            this.lblZ_t.Size = new System.Drawing.Size(35, 26);
            this.lblZ_t.TabIndex = 19;
            this.lblZ_t.Text = "Z\r\nctrl-alt";
            this.lblZ_t.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblY_t
            // 
            this.lblY_t.AutoSize = true;
            this.lblY_t.Location = new System.Drawing.Point(23, 56);
            this.lblY_t.Name = "lblY_t";
            this.lblY_t.Size = new System.Drawing.Size(18, 26);
            this.lblY_t.TabIndex = 18;
            this.lblY_t.Text = "Y\r\nalt";
            this.lblY_t.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblX_t
            // 
            this.lblX_t.AutoSize = true;
            this.lblX_t.Location = new System.Drawing.Point(20, 21);
            this.lblX_t.Name = "lblX_t";
            this.lblX_t.Size = new System.Drawing.Size(21, 26);
            this.lblX_t.TabIndex = 17;
            this.lblX_t.Text = "X\r\nctrl";
            this.lblX_t.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // grpScale
            // 
            this.grpScale.Controls.Add(this.lblY_s);
            this.grpScale.Controls.Add(this.txtScaleX);
            this.grpScale.Controls.Add(this.lblX_s);
            this.grpScale.Controls.Add(this.chkScaleLinked);
            this.grpScale.Controls.Add(this.txtScaleY);
            this.grpScale.Location = new System.Drawing.Point(178, 3);
            this.grpScale.Name = "grpScale";
            this.grpScale.Size = new System.Drawing.Size(161, 93);
            this.grpScale.TabIndex = 21;
            this.grpScale.TabStop = false;
            this.grpScale.Text = "Scale (JK)";
            // 
            // lblY_s
            // 
            this.lblY_s.AutoSize = true;
            this.lblY_s.Location = new System.Drawing.Point(28, 56);
            this.lblY_s.Name = "lblY_s";
            this.lblY_s.Size = new System.Drawing.Size(18, 26);
            this.lblY_s.TabIndex = 23;
            this.lblY_s.Text = "Y\r\nalt";
            this.lblY_s.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtScaleX
            // 
            this.txtScaleX.Location = new System.Drawing.Point(51, 21);
            this.txtScaleX.Name = "txtScaleX";
            this.txtScaleX.Size = new System.Drawing.Size(100, 20);
            this.txtScaleX.TabIndex = 0;
            this.txtScaleX.Enter += new System.EventHandler(this.txt_Enter);
            this.txtScaleX.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // lblX_s
            // 
            this.lblX_s.AutoSize = true;
            this.lblX_s.Location = new System.Drawing.Point(25, 21);
            this.lblX_s.Name = "lblX_s";
            this.lblX_s.Size = new System.Drawing.Size(21, 26);
            this.lblX_s.TabIndex = 22;
            this.lblX_s.Text = "X\r\nctrl";
            this.lblX_s.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // chkScaleLinked
            // 
            this.chkScaleLinked.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkScaleLinked.Image = ((System.Drawing.Image)(resources.GetObject("chkScaleLinked.Image")));
            this.chkScaleLinked.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.chkScaleLinked.Location = new System.Drawing.Point(7, 39);
            this.chkScaleLinked.Name = "chkScaleLinked";
            this.chkScaleLinked.Size = new System.Drawing.Size(17, 23);
            this.chkScaleLinked.TabIndex = 27;
            this.chkScaleLinked.UseVisualStyleBackColor = true;
            this.chkScaleLinked.CheckedChanged += new System.EventHandler(this.chkScaleLinked_CheckedChanged);
            // 
            // txtScaleY
            // 
            this.txtScaleY.Location = new System.Drawing.Point(51, 56);
            this.txtScaleY.Name = "txtScaleY";
            this.txtScaleY.Size = new System.Drawing.Size(100, 20);
            this.txtScaleY.TabIndex = 1;
            this.txtScaleY.Enter += new System.EventHandler(this.txt_Enter);
            this.txtScaleY.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // grpRotate
            // 
            this.grpRotate.Controls.Add(this.lblZ_r);
            this.grpRotate.Controls.Add(this.txtRotateZ);
            this.grpRotate.Location = new System.Drawing.Point(178, 101);
            this.grpRotate.Name = "grpRotate";
            this.grpRotate.Size = new System.Drawing.Size(161, 56);
            this.grpRotate.TabIndex = 22;
            this.grpRotate.TabStop = false;
            this.grpRotate.Text = "Rotate (RT)";
            // 
            // lblZ_r
            // 
            this.lblZ_r.AutoSize = true;
            this.lblZ_r.Location = new System.Drawing.Point(32, 24);
            this.lblZ_r.Name = "lblZ_r";
            this.lblZ_r.Size = new System.Drawing.Size(14, 13);
            this.lblZ_r.TabIndex = 21;
            this.lblZ_r.Text = "Z";
            this.lblZ_r.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtRotateZ
            // 
            this.txtRotateZ.Location = new System.Drawing.Point(51, 21);
            this.txtRotateZ.Name = "txtRotateZ";
            this.txtRotateZ.Size = new System.Drawing.Size(100, 20);
            this.txtRotateZ.TabIndex = 0;
            this.txtRotateZ.Enter += new System.EventHandler(this.txt_Enter);
            this.txtRotateZ.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // lblShiftKey
            // 
            this.lblShiftKey.AutoEllipsis = true;
            this.lblShiftKey.Location = new System.Drawing.Point(6, 138);
            this.lblShiftKey.Name = "lblShiftKey";
            this.lblShiftKey.Size = new System.Drawing.Size(161, 13);
            this.lblShiftKey.TabIndex = 23;
            this.lblShiftKey.Text = "Use Shift key for larger steps";
            // 
            // btnCancel_RotScaleByMouse
            // 
            this.btnCancel_RotScaleByMouse.Image = global::TORLATIX.App.AlnoLor.VX.Properties.Resources.btnCancel16;
            this.btnCancel_RotScaleByMouse.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnCancel_RotScaleByMouse.Location = new System.Drawing.Point(48, 23);
            this.btnCancel_RotScaleByMouse.Name = "btnCancel_RotScaleByMouse";
            this.btnCancel_RotScaleByMouse.Size = new System.Drawing.Size(27, 27);
            this.btnCancel_RotScaleByMouse.TabIndex = 26;
            this.btnCancel_RotScaleByMouse.UseVisualStyleBackColor = true;
            this.btnCancel_RotScaleByMouse.Click += new System.EventHandler(this.btnCancel_RotScaleByMouse_Click);
            // 
            // btnOK_RotScaleByMouse
            // 
            this.btnOK_RotScaleByMouse.Image = global::TORLATIX.App.AlnoLor.VX.Properties.Resources.btnOK16;
            this.btnOK_RotScaleByMouse.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnOK_RotScaleByMouse.Location = new System.Drawing.Point(11, 23);
            this.btnOK_RotScaleByMouse.Name = "btnOK_RotScaleByMouse";
            this.btnOK_RotScaleByMouse.Size = new System.Drawing.Size(27, 27);
            this.btnOK_RotScaleByMouse.TabIndex = 25;
            this.btnOK_RotScaleByMouse.UseVisualStyleBackColor = true;
            this.btnOK_RotScaleByMouse.Click += new System.EventHandler(this.btnOK_RotScaleByMouse_Click);
            // 
            // btnRotScaleByMouse
            // 
            this.btnRotScaleByMouse.Image = ((System.Drawing.Image)(resources.GetObject("btnRotScaleByMouse.Image")));
            this.btnRotScaleByMouse.Location = new System.Drawing.Point(29, 23);
            this.btnRotScaleByMouse.Name = "btnRotScaleByMouse";
            this.btnRotScaleByMouse.Size = new System.Drawing.Size(27, 27);
            this.btnRotScaleByMouse.TabIndex = 24;
            this.btnRotScaleByMouse.UseVisualStyleBackColor = true;
            this.btnRotScaleByMouse.Click += new System.EventHandler(this.btnRotScaleByMouse_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnCancel.Image = global::TORLATIX.App.AlnoLor.VX.Properties.Resources.btnCancel;
            this.btnCancel.Location = new System.Drawing.Point(347, 49);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(50, 36);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnOK.Image = global::TORLATIX.App.AlnoLor.VX.Properties.Resources.btnOK;
            this.btnOK.Location = new System.Drawing.Point(347, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(50, 36);
            this.btnOK.TabIndex = 0;
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // grpRSbyMouse
            // 
            this.grpRSbyMouse.Controls.Add(this.btnRotScaleByMouse);
            this.grpRSbyMouse.Controls.Add(this.btnCancel_RotScaleByMouse);
            this.grpRSbyMouse.Controls.Add(this.btnOK_RotScaleByMouse);
            this.grpRSbyMouse.Location = new System.Drawing.Point(345, 94);
            this.grpRSbyMouse.Name = "grpRSbyMouse";
            this.grpRSbyMouse.Size = new System.Drawing.Size(88, 63);
            this.grpRSbyMouse.TabIndex = 27;
            this.grpRSbyMouse.TabStop = false;
            this.grpRSbyMouse.Text = "RS by Mouse";
            // 
            // PlanTransform
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.grpRSbyMouse);
            this.Controls.Add(this.lblShiftKey);
            this.Controls.Add(this.grpRotate);
            this.Controls.Add(this.grpScale);
            this.Controls.Add(this.grpTranslate);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Name = "PlanTransform";
            this.Size = new System.Drawing.Size(440, 164);
            this.grpTranslate.ResumeLayout(false);
            this.grpTranslate.PerformLayout();
            this.grpScale.ResumeLayout(false);
            this.grpScale.PerformLayout();
            this.grpRotate.ResumeLayout(false);
            this.grpRotate.PerformLayout();
            this.grpRSbyMouse.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.TextBox txtTranslateX;
		private System.Windows.Forms.TextBox txtTranslateY;
		private System.Windows.Forms.TextBox txtTranslateZ;
		private System.Windows.Forms.GroupBox grpTranslate;
		private System.Windows.Forms.Label lblZ_t;
		private System.Windows.Forms.Label lblY_t;
		private System.Windows.Forms.Label lblX_t;
		private System.Windows.Forms.GroupBox grpScale;
		private System.Windows.Forms.Label lblY_s;
		private System.Windows.Forms.TextBox txtScaleX;
		private System.Windows.Forms.Label lblX_s;
		private System.Windows.Forms.TextBox txtScaleY;
		private System.Windows.Forms.GroupBox grpRotate;
		private System.Windows.Forms.Label lblZ_r;
		private System.Windows.Forms.TextBox txtRotateZ;
		private System.Windows.Forms.Label lblShiftKey;
		private System.Windows.Forms.Button btnRotScaleByMouse;
		private System.Windows.Forms.Button btnOK_RotScaleByMouse;
		private System.Windows.Forms.Button btnCancel_RotScaleByMouse;
        private System.Windows.Forms.GroupBox grpRSbyMouse;
        private System.Windows.Forms.CheckBox chkScaleLinked;
	}
}
