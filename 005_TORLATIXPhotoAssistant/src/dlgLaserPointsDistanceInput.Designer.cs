namespace TORLATIX.PhotoAssistant
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class dlgLaserPointsDistanceInput : System.Windows.Forms.Form
    {

        // Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components is object)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // Required by the Windows Form Designer

        private System.ComponentModel.IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            btnCancel = new System.Windows.Forms.Button();
            btnOK = new System.Windows.Forms.Button();
            DistanceBetweenLaserPoints = new System.Windows.Forms.NumericUpDown();
            lblPleaseEnterDistance = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)DistanceBetweenLaserPoints).BeginInit();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            btnCancel.BackColor = System.Drawing.Color.White;
            btnCancel.BackgroundImage = global::TORLATIX.PhotoAssistant.My.Resources.Resources.background;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            btnCancel.Image = global::TORLATIX.PhotoAssistant.My.Resources.Resources.btnCancel_32;
            btnCancel.Location = new System.Drawing.Point(74, 84);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(56, 35);
            btnCancel.TabIndex = 6;
            btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnOK
            // 
            btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            btnOK.BackColor = System.Drawing.Color.White;
            btnOK.BackgroundImage = global::TORLATIX.PhotoAssistant.My.Resources.Resources.background;
            btnOK.DialogResult = System.Windows.Forms.DialogResult.Yes;
            btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            btnOK.Image = global::TORLATIX.PhotoAssistant.My.Resources.Resources.btnOK_32;
            btnOK.Location = new System.Drawing.Point(136, 84);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(55, 35);
            btnOK.TabIndex = 5;
            btnOK.UseVisualStyleBackColor = false;
            // 
            // DistanceBetweenLaserPoints
            // 
            DistanceBetweenLaserPoints.Location = new System.Drawing.Point(74, 51);
            DistanceBetweenLaserPoints.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            DistanceBetweenLaserPoints.Name = "DistanceBetweenLaserPoints";
            DistanceBetweenLaserPoints.Size = new System.Drawing.Size(120, 20);
            DistanceBetweenLaserPoints.TabIndex = 7;
            // 
            // lblPleaseEnterDistance
            // 
            lblPleaseEnterDistance.Location = new System.Drawing.Point(12, 9);
            lblPleaseEnterDistance.Name = "lblPleaseEnterDistance";
            lblPleaseEnterDistance.Size = new System.Drawing.Size(252, 39);
            lblPleaseEnterDistance.TabIndex = 8;
            lblPleaseEnterDistance.Text = "Please enter distance in mm between the laser dots";
            lblPleaseEnterDistance.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dlgLaserPointsDistanceInput
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(276, 131);
            Controls.Add(lblPleaseEnterDistance);
            Controls.Add(DistanceBetweenLaserPoints);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MaximumSize = new System.Drawing.Size(292, 170);
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(292, 170);
            Name = CLASS_NAME;
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)DistanceBetweenLaserPoints).EndInit();
            ResumeLayout(false);

        }

        private global::System.Windows.Forms.Button _btnCancel;

        internal virtual global::System.Windows.Forms.Button btnCancel
        {
            [global::System.Runtime.CompilerServices.MethodImpl()]
            get
            {
                return _btnCancel;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _btnCancel = value;
            }
        }

        private global::System.Windows.Forms.Button _btnOK;

        internal virtual global::System.Windows.Forms.Button btnOK
        {
            [global::System.Runtime.CompilerServices.MethodImpl()]
            get
            {
                return _btnOK;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _btnOK = value;
            }
        }

        private global::System.Windows.Forms.NumericUpDown _DistanceBetweenLaserPoints;

        internal virtual global::System.Windows.Forms.NumericUpDown DistanceBetweenLaserPoints
        {
            [global::System.Runtime.CompilerServices.MethodImpl()]
            get
            {
                return _DistanceBetweenLaserPoints;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _DistanceBetweenLaserPoints = value;
            }
        }

        private global::System.Windows.Forms.Label _lblPleaseEnterDistance;

        internal virtual global::System.Windows.Forms.Label lblPleaseEnterDistance
        {
            [global::System.Runtime.CompilerServices.MethodImpl()]
            get
            {
                return _lblPleaseEnterDistance;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _lblPleaseEnterDistance = value;
            }
        }

        private const string CLASS_NAME = "dlgLaserPointsDistanceInput";
    }
}
