namespace TORLATIX.PhotoAssistant
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    internal partial class dlgJointAngle : System.Windows.Forms.Form
    {
        // Form heeft deze overbelasting om de onderdelenlijst op te schonen door te gebruiken.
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

        private System.ComponentModel.IContainer components;

        // Systeem-ComponentModel.ComponentModel heeft deze procedure nodig
        // Kan gewijzigd worden in Windows-Formulierontwerper.
        // Gebruik de Windows-Formulierontwerper om het te wijzigen.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            txtPrevious = new System.Windows.Forms.TextBox();
            txtCurrent = new System.Windows.Forms.TextBox();
            lblPrevious = new System.Windows.Forms.Label();
            lblCurrent = new System.Windows.Forms.Label();
            lblDiameter = new System.Windows.Forms.Label();
            lblMM3 = new System.Windows.Forms.Label();
            lblMM2 = new System.Windows.Forms.Label();
            lblMM1 = new System.Windows.Forms.Label();
            btnCancel = new System.Windows.Forms.Button();
            btnOK = new System.Windows.Forms.Button();
            txtDiameter = new System.Windows.Forms.TextBox();
            txtAngleDegrees = new System.Windows.Forms.TextBox();
            lblDegrees = new System.Windows.Forms.Label();
            lblAngle = new System.Windows.Forms.Label();
            grpInput = new System.Windows.Forms.GroupBox();
            grpInput.SuspendLayout();
            SuspendLayout();
            // 
            // txtPrevious
            // 
            txtPrevious.Location = new System.Drawing.Point(88, 19);
            txtPrevious.Name = "txtPrevious";
            txtPrevious.Size = new System.Drawing.Size(100, 20);
            txtPrevious.TabIndex = 0;
            // 
            // txtCurrent
            // 
            txtCurrent.Location = new System.Drawing.Point(88, 49);
            txtCurrent.Name = "txtCurrent";
            txtCurrent.Size = new System.Drawing.Size(100, 20);
            txtCurrent.TabIndex = 1;
            // 
            // lblPrevious
            // 
            lblPrevious.AutoSize = true;
            lblPrevious.Location = new System.Drawing.Point(10, 23);
            lblPrevious.Name = "lblPrevious";
            lblPrevious.Size = new System.Drawing.Size(48, 13);
            lblPrevious.TabIndex = 2;
            lblPrevious.Text = "Previous";
            // 
            // lblCurrent
            // 
            lblCurrent.AutoSize = true;
            lblCurrent.Location = new System.Drawing.Point(10, 52);
            lblCurrent.Name = "lblCurrent";
            lblCurrent.Size = new System.Drawing.Size(41, 13);
            lblCurrent.TabIndex = 3;
            lblCurrent.Text = "Current";
            // 
            // lblDiameter
            // 
            lblDiameter.AutoSize = true;
            lblDiameter.Location = new System.Drawing.Point(265, 22);
            lblDiameter.Name = "lblDiameter";
            lblDiameter.Size = new System.Drawing.Size(49, 13);
            lblDiameter.TabIndex = 4;
            lblDiameter.Text = "Diameter";
            // 
            // lblMM3
            // 
            lblMM3.AutoSize = true;
            lblMM3.Location = new System.Drawing.Point(375, 52);
            lblMM3.Name = "lblMM3";
            lblMM3.Size = new System.Drawing.Size(23, 13);
            lblMM3.TabIndex = 5;
            lblMM3.Text = "mm";
            // 
            // lblMM2
            // 
            lblMM2.AutoSize = true;
            lblMM2.Location = new System.Drawing.Point(194, 52);
            lblMM2.Name = "lblMM2";
            lblMM2.Size = new System.Drawing.Size(23, 13);
            lblMM2.TabIndex = 6;
            lblMM2.Text = "mm";
            // 
            // lblMM1
            // 
            lblMM1.AutoSize = true;
            lblMM1.Location = new System.Drawing.Point(194, 22);
            lblMM1.Name = "lblMM1";
            lblMM1.Size = new System.Drawing.Size(23, 13);
            lblMM1.TabIndex = 7;
            lblMM1.Text = "mm";
            // 
            // btnCancel
            // 
            btnCancel.BackColor = System.Drawing.SystemColors.ControlLight;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnCancel.Image = global::TORLATIX.PhotoAssistant.My.Resources.Resources.btnCancel_24;
            btnCancel.Location = new System.Drawing.Point(154, 140);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(58, 38);
            btnCancel.TabIndex = 9;
            btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnOK
            // 
            btnOK.BackColor = System.Drawing.SystemColors.ControlLight;
            btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnOK.Image = global::TORLATIX.PhotoAssistant.My.Resources.Resources.btnOK_24;
            btnOK.Location = new System.Drawing.Point(220, 140);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(58, 38);
            btnOK.TabIndex = 8;
            btnOK.UseVisualStyleBackColor = false;
            // 
            // txtDiameter
            // 
            txtDiameter.Location = new System.Drawing.Point(269, 49);
            txtDiameter.Name = "txtDiameter";
            txtDiameter.ReadOnly = true;
            txtDiameter.Size = new System.Drawing.Size(100, 20);
            txtDiameter.TabIndex = 10;
            txtDiameter.TabStop = false;
            // 
            // txtAngleDegrees
            // 
            txtAngleDegrees.Location = new System.Drawing.Point(95, 103);
            txtAngleDegrees.Name = "txtAngleDegrees";
            txtAngleDegrees.ReadOnly = true;
            txtAngleDegrees.Size = new System.Drawing.Size(100, 20);
            txtAngleDegrees.TabIndex = 13;
            txtAngleDegrees.TabStop = false;
            // 
            // lblDegrees
            // 
            lblDegrees.AutoSize = true;
            lblDegrees.Location = new System.Drawing.Point(201, 106);
            lblDegrees.Name = "lblDegrees";
            lblDegrees.Size = new System.Drawing.Size(45, 13);
            lblDegrees.TabIndex = 12;
            lblDegrees.Text = "degrees";
            // 
            // lblAngle
            // 
            lblAngle.AutoSize = true;
            lblAngle.Location = new System.Drawing.Point(17, 106);
            lblAngle.Name = "lblAngle";
            lblAngle.Size = new System.Drawing.Size(34, 13);
            lblAngle.TabIndex = 11;
            lblAngle.Text = "Angle";
            // 
            // grpInput
            // 
            grpInput.Controls.Add(txtPrevious);
            grpInput.Controls.Add(txtCurrent);
            grpInput.Controls.Add(lblPrevious);
            grpInput.Controls.Add(lblCurrent);
            grpInput.Controls.Add(txtDiameter);
            grpInput.Controls.Add(lblDiameter);
            grpInput.Controls.Add(lblMM3);
            grpInput.Controls.Add(lblMM2);
            grpInput.Controls.Add(lblMM1);
            grpInput.Location = new System.Drawing.Point(7, 6);
            grpInput.Name = "grpInput";
            grpInput.Size = new System.Drawing.Size(415, 85);
            grpInput.TabIndex = 14;
            grpInput.TabStop = false;
            grpInput.Text = "Input";
            // 
            // dlgJointAngle
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(430, 185);
            Controls.Add(grpInput);
            Controls.Add(txtAngleDegrees);
            Controls.Add(lblDegrees);
            Controls.Add(lblAngle);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "dlgJointAngle";
            ShowInTaskbar = false;
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            Text = "Joint Angle";
            grpInput.ResumeLayout(false);
            grpInput.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private global::System.Windows.Forms.TextBox _txtPrevious;

        internal virtual global::System.Windows.Forms.TextBox txtPrevious
        {
            [global::System.Runtime.CompilerServices.MethodImpl()]
            get
            {
                return _txtPrevious;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                var withBlockVariable = _txtPrevious;
                if (withBlockVariable is object)
                {
                    withBlockVariable.TextChanged -= txt_Changed;
                    withBlockVariable.Enter -= txt_Enter;
                }

                _txtPrevious = value;
                if (_txtPrevious is object)
                {
                    _txtPrevious.TextChanged += txt_Changed;
                    _txtPrevious.Enter += txt_Enter;
                }
            }
        }

        private global::System.Windows.Forms.TextBox _txtCurrent;

        internal virtual global::System.Windows.Forms.TextBox txtCurrent
        {
            [global::System.Runtime.CompilerServices.MethodImpl()]
            get
            {
                return _txtCurrent;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                var withBlockVariable = _txtCurrent;
                if (withBlockVariable is object)
                {
                    withBlockVariable.TextChanged -= txt_Changed;
                    withBlockVariable.Enter -= txt_Enter;
                }

                _txtCurrent = value;
                if (_txtCurrent is object)
                {
                    _txtCurrent.TextChanged += txt_Changed;
                    _txtCurrent.Enter += txt_Enter;
                }
            }
        }

        private global::System.Windows.Forms.Label _lblPrevious;

        internal virtual global::System.Windows.Forms.Label lblPrevious
        {
            [global::System.Runtime.CompilerServices.MethodImpl()]
            get
            {
                return _lblPrevious;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _lblPrevious = value;
            }
        }

        private global::System.Windows.Forms.Label _lblCurrent;

        internal virtual global::System.Windows.Forms.Label lblCurrent
        {
            [global::System.Runtime.CompilerServices.MethodImpl()]
            get
            {
                return _lblCurrent;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _lblCurrent = value;
            }
        }

        private global::System.Windows.Forms.Label _lblDiameter;

        internal virtual global::System.Windows.Forms.Label lblDiameter
        {
            [global::System.Runtime.CompilerServices.MethodImpl()]
            get
            {
                return _lblDiameter;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _lblDiameter = value;
            }
        }

        private global::System.Windows.Forms.Label _lblMM3;

        internal virtual global::System.Windows.Forms.Label lblMM3
        {
            [global::System.Runtime.CompilerServices.MethodImpl()]
            get
            {
                return _lblMM3;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _lblMM3 = value;
            }
        }

        private global::System.Windows.Forms.Label _lblMM2;

        internal virtual global::System.Windows.Forms.Label lblMM2
        {
            [global::System.Runtime.CompilerServices.MethodImpl()]
            get
            {
                return _lblMM2;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _lblMM2 = value;
            }
        }

        private global::System.Windows.Forms.Label _lblMM1;

        internal virtual global::System.Windows.Forms.Label lblMM1
        {
            [global::System.Runtime.CompilerServices.MethodImpl()]
            get
            {
                return _lblMM1;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _lblMM1 = value;
            }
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

        private global::System.Windows.Forms.TextBox _txtDiameter;

        internal virtual global::System.Windows.Forms.TextBox txtDiameter
        {
            [global::System.Runtime.CompilerServices.MethodImpl()]
            get
            {
                return _txtDiameter;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _txtDiameter = value;
            }
        }

        private global::System.Windows.Forms.TextBox _txtAngleDegrees;

        internal virtual global::System.Windows.Forms.TextBox txtAngleDegrees
        {
            [global::System.Runtime.CompilerServices.MethodImpl()]
            get
            {
                return _txtAngleDegrees;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _txtAngleDegrees = value;
            }
        }

        private global::System.Windows.Forms.Label _lblDegrees;

        internal virtual global::System.Windows.Forms.Label lblDegrees
        {
            [global::System.Runtime.CompilerServices.MethodImpl()]
            get
            {
                return _lblDegrees;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _lblDegrees = value;
            }
        }

        private global::System.Windows.Forms.Label _lblAngle;

        internal virtual global::System.Windows.Forms.Label lblAngle
        {
            [global::System.Runtime.CompilerServices.MethodImpl()]
            get
            {
                return _lblAngle;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _lblAngle = value;
            }
        }

        private global::System.Windows.Forms.GroupBox _grpInput;

        internal virtual global::System.Windows.Forms.GroupBox grpInput
        {
            [global::System.Runtime.CompilerServices.MethodImpl()]
            get
            {
                return _grpInput;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _grpInput = value;
            }
        }
    }
}
