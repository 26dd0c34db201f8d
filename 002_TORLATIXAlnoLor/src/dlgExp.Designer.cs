using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


namespace TORLATIX.AlnoLor
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class dlgExp : Form
	{
		private System.ComponentModel.IContainer components;

		[DebuggerNonUserCode()]
		public dlgExp()
		{
			Load += new EventHandler(dlgExport_Load);
			__ENCAddToList(this);
			InitializeComponent();
		}

		private static List<WeakReference> __ENCList = new List<WeakReference>();

		[DebuggerNonUserCode()]
		private static void __ENCAddToList(object value)
		{
			List<WeakReference> obj = __ENCList;
			lock (obj) {
				if (__ENCList.Count == __ENCList.Capacity) {
					int NewIndex = 0;
					int LastIndex = __ENCList.Count - 1;
					for (int i = 0; i <= LastIndex; i++) {
						WeakReference wr = __ENCList[i];
						if (wr.IsAlive) {
							if (i != NewIndex) __ENCList[NewIndex] = __ENCList[i];
							NewIndex++;
						}
					}
					__ENCList.RemoveRange(NewIndex, __ENCList.Count - NewIndex);
					__ENCList.Capacity = __ENCList.Count;
				}
				__ENCList.Add(new WeakReference(RuntimeHelpers.GetObjectValue(value)));
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgExp));
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.txtX = new System.Windows.Forms.TextBox();
			this.txtY = new System.Windows.Forms.TextBox();
			this.txtZ = new System.Windows.Forms.TextBox();
			this.grpL = new System.Windows.Forms.GroupBox();
			this.grpL.SuspendLayout();
			this.SuspendLayout();

			this.chkLabels = new System.Windows.Forms.CheckBox();
			this.chkLabels.AutoSize = true;
			this.chkLabels.Location = new System.Drawing.Point(143, 111);
			this.chkLabels.Name = "chkLabels";
			this.chkLabels.Size = new System.Drawing.Size(57, 17);
			this.chkLabels.TabIndex = 9;
			this.chkLabels.Text = "Labels";
			this.chkLabels.UseVisualStyleBackColor = true;

			this.chkMeasurement = new System.Windows.Forms.CheckBox();
			this.chkMeasurement.AutoSize = true;
			this.chkMeasurement.Location = new System.Drawing.Point(143, 88);
			this.chkMeasurement.Name = "chkMeasurement";
			this.chkMeasurement.Size = new System.Drawing.Size(90, 17);
			this.chkMeasurement.TabIndex = 8;
			this.chkMeasurement.Text = "Measurement";
			this.chkMeasurement.UseVisualStyleBackColor = true;


			this.chkFlowArrows = new System.Windows.Forms.CheckBox();
			this.chkFlowArrows.AutoSize = true;
			this.chkFlowArrows.Location = new System.Drawing.Point(11, 88);
			this.chkFlowArrows.Name = "chkFlowArrows";
			this.chkFlowArrows.Size = new System.Drawing.Size(83, 17);
			this.chkFlowArrows.TabIndex = 7;
			this.chkFlowArrows.Text = "Flow Arrows";
			this.chkFlowArrows.UseVisualStyleBackColor = true;
			this.chkSectInfo = new System.Windows.Forms.CheckBox();
			this.chkSectInfo.AutoSize = true;
			this.chkSectInfo.Location = new System.Drawing.Point(11, 65);
			this.chkSectInfo.Name = "chkSectInfo";
			this.chkSectInfo.Size = new System.Drawing.Size(107, 17);
			this.chkSectInfo.TabIndex = 6;
			this.chkSectInfo.Text = "Section Info Text";
			this.chkSectInfo.UseVisualStyleBackColor = true;
			this.chkMHInfo = new System.Windows.Forms.CheckBox();
			this.chkMHInfo.AutoSize = true;
			this.chkMHInfo.Location = new System.Drawing.Point(143, 65);
			this.chkMHInfo.Name = "chkMHInfo";
			this.chkMHInfo.Size = new System.Drawing.Size(112, 17);
			this.chkMHInfo.TabIndex = 5;
			this.chkMHInfo.Text = "Manhole Info Text";
			this.chkMHInfo.UseVisualStyleBackColor = true;
			this.chkMH3D = new System.Windows.Forms.CheckBox();
			this.chkMH3D.AutoSize = true;
			this.chkMH3D.Location = new System.Drawing.Point(143, 42);
			this.chkMH3D.Name = "chkMH3D";
			this.chkMH3D.Size = new System.Drawing.Size(84, 17);
			this.chkMH3D.TabIndex = 4;
			this.chkMH3D.Text = "Manhole 3D";
			this.chkMH3D.UseVisualStyleBackColor = true;
			this.chkMH2D = new System.Windows.Forms.CheckBox();
			this.chkMH2D.AutoSize = true;
			this.chkMH2D.Location = new System.Drawing.Point(143, 19);
			this.chkMH2D.Name = "chkMH2D";
			this.chkMH2D.Size = new System.Drawing.Size(124, 17);
			this.chkMH2D.TabIndex = 3;
			this.chkMH2D.Text = "Manhole 2D (Circles)";
			this.chkMH2D.UseVisualStyleBackColor = true;
			this.chkPipes = new System.Windows.Forms.CheckBox();
			this.chkPipes.AutoSize = true;
			this.chkPipes.Location = new System.Drawing.Point(11, 111);
			this.chkPipes.Name = "chkPipes";
			this.chkPipes.Size = new System.Drawing.Size(64, 17);
			this.chkPipes.TabIndex = 2;
			this.chkPipes.Text = "Pipe 3D";
			this.chkPipes.UseVisualStyleBackColor = true;
			this.chkLines3D = new System.Windows.Forms.CheckBox();
			this.chkLines3D.AutoSize = true;
			this.chkLines3D.Location = new System.Drawing.Point(11, 42);
			this.chkLines3D.Name = "chkLines3D";
			this.chkLines3D.Size = new System.Drawing.Size(107, 17);
			this.chkLines3D.TabIndex = 1;
			this.chkLines3D.Text = "Section Lines 3D";
			this.chkLines3D.UseVisualStyleBackColor = true;
			this.chkLines2D = new System.Windows.Forms.CheckBox();
			this.chkLines2D.AutoSize = true;
			this.chkLines2D.Location = new System.Drawing.Point(11, 19);
			this.chkLines2D.Name = "chkLines2D";
			this.chkLines2D.Size = new System.Drawing.Size(107, 17);
			this.chkLines2D.TabIndex = 0;
			this.chkLines2D.Text = "Section Lines 2D";
			this.chkLines2D.UseVisualStyleBackColor = true;
			this.cboFormat = new System.Windows.Forms.ComboBox();
			this.cboFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFormat.FormattingEnabled = true;
			this.cboFormat.Location = new System.Drawing.Point(12, 27);
			this.cboFormat.Name = "cboFormat";
			this.cboFormat.Size = new System.Drawing.Size(288, 21);
			this.cboFormat.TabIndex = 8;
			this.lblFormat = new System.Windows.Forms.Label();
			this.lblFormat.AutoSize = true;
			this.lblFormat.Location = new System.Drawing.Point(10, 8);
			this.lblFormat.Name = "lblFormat";
			this.lblFormat.Size = new System.Drawing.Size(75, 13);
			this.lblFormat.TabIndex = 9;
			this.lblFormat.Text = "Export Format:";
			this.lblSuccess = new System.Windows.Forms.Label();
			this.lblSuccess.AutoSize = true;
			this.lblSuccess.Location = new System.Drawing.Point(321, 8);
			this.lblSuccess.Name = "lblSuccess";
			this.lblSuccess.Size = new System.Drawing.Size(130, 13);
			this.lblSuccess.TabIndex = 10;
			this.lblSuccess.Text = "File successfully exported:";
			this.lblSuccess.Visible = false;
			this.lblOverwrite = new System.Windows.Forms.Label();
			this.lblOverwrite.AutoSize = true;
			this.lblOverwrite.Location = new System.Drawing.Point(321, 21);
			this.lblOverwrite.Name = "lblOverwrite";
			this.lblOverwrite.Size = new System.Drawing.Size(272, 13);
			this.lblOverwrite.TabIndex = 11;
			this.lblOverwrite.Text = "The export file allready exists. Do you want to overwrite?";
			this.lblOverwrite.Visible = false;
			this.grpWC = new System.Windows.Forms.GroupBox();
			this.grpWC.SuspendLayout();
			this.lblZ = new System.Windows.Forms.Label();
			this.lblZ.AutoSize = true;
			this.lblZ.Location = new System.Drawing.Point(9, 66);
			this.lblZ.Name = "lblZ";
			this.lblZ.Size = new System.Drawing.Size(17, 13);
			this.lblZ.TabIndex = 5;
			this.lblZ.Text = "Z:";
			this.lblY = new System.Windows.Forms.Label();
			this.lblY.AutoSize = true;
			this.lblY.Location = new System.Drawing.Point(9, 44);
			this.lblY.Name = "lblY";
			this.lblY.Size = new System.Drawing.Size(17, 13);
			this.lblY.TabIndex = 4;
			this.lblY.Text = "Y:";
			this.lblX = new System.Windows.Forms.Label();
			this.lblX.AutoSize = true;
			this.lblX.Location = new System.Drawing.Point(9, 22);
			this.lblX.Name = "lblX";
			this.lblX.Size = new System.Drawing.Size(17, 13);
			this.lblX.TabIndex = 3;
			this.lblX.Text = "X:";
			this.txtZ.Location = new System.Drawing.Point(29, 63);
			this.txtZ.Name = "txtZ";
			this.txtZ.Size = new System.Drawing.Size(155, 20);
			this.txtZ.TabIndex = 2;
			this.txtZ.Text = "0";
			this.txtY.Location = new System.Drawing.Point(29, 41);
			this.txtY.Name = "txtY";
			this.txtY.Size = new System.Drawing.Size(155, 20);
			this.txtY.TabIndex = 1;
			this.txtY.Text = "0";
			this.txtX.Location = new System.Drawing.Point(29, 19);
			this.txtX.Name = "txtX";
			this.txtX.Size = new System.Drawing.Size(155, 20);
			this.txtX.TabIndex = 0;
			this.txtX.Text = "0";

			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.btnCancel.BackColor = System.Drawing.Color.White;
			this.btnCancel.BackgroundImage = (System.Drawing.Image)resources.GetObject("btnCancel.BackgroundImage");
			this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnCancel.Image = (System.Drawing.Image)resources.GetObject("btnCancel.Image");
			this.btnCancel.Location = new System.Drawing.Point(12, 311);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(140, 43);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.btnOK.BackColor = System.Drawing.Color.White;
			this.btnOK.BackgroundImage = (System.Drawing.Image)resources.GetObject("btnOK.BackgroundImage");
			this.btnOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnOK.Image = (System.Drawing.Image)resources.GetObject("btnOK.Image");
			this.btnOK.Location = new System.Drawing.Point(160, 311);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(140, 43);
			this.btnOK.TabIndex = 5;
			this.btnOK.UseVisualStyleBackColor = false;
			this.grpL.Controls.Add(this.chkLabels);
			this.grpL.Controls.Add(this.chkMeasurement);
			this.grpL.Controls.Add(this.chkFlowArrows);
			this.grpL.Controls.Add(this.chkSectInfo);
			this.grpL.Controls.Add(this.chkMHInfo);
			this.grpL.Controls.Add(this.chkMH3D);
			this.grpL.Controls.Add(this.chkMH2D);
			this.grpL.Controls.Add(this.chkPipes);
			this.grpL.Controls.Add(this.chkLines3D);
			this.grpL.Controls.Add(this.chkLines2D);
			this.grpL.Location = new System.Drawing.Point(12, 56);
			this.grpL.Name = "grpL";
			this.grpL.Size = new System.Drawing.Size(288, 150);
			this.grpL.TabIndex = 7;
			this.grpL.TabStop = false;
			this.grpL.Text = "Layer to Export";

			this.grpWC.Controls.Add(this.lblZ);
			this.grpWC.Controls.Add(this.lblY);
			this.grpWC.Controls.Add(this.lblX);
			this.grpWC.Controls.Add(this.txtZ);
			this.grpWC.Controls.Add(this.txtY);
			this.grpWC.Controls.Add(this.txtX);
			this.grpWC.Location = new System.Drawing.Point(12, 212);
			this.grpWC.Name = "grpWC";
			this.grpWC.Size = new System.Drawing.Size(288, 93);
			this.grpWC.TabIndex = 12;
			this.grpWC.TabStop = false;
			this.grpWC.Text = "World Coordinate Offset (m)";

			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(311, 366);
			this.Controls.Add(this.grpWC);
			this.Controls.Add(this.lblOverwrite);
			this.Controls.Add(this.lblSuccess);
			this.Controls.Add(this.lblFormat);
			this.Controls.Add(this.cboFormat);
			this.Controls.Add(this.grpL);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgExp";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "  Export";
			this.grpL.ResumeLayout(false);
			this.grpL.PerformLayout();
			this.grpWC.ResumeLayout(false);
			this.grpWC.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		internal virtual Button btnCancel
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get {
				return _btnCancel;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[System.Diagnostics.DebuggerNonUserCode()]
			set {
				EventHandler EventHandler = new System.EventHandler(btnCancel_Click);
				if (_btnCancel != null) {
					_btnCancel.Click -= EventHandler;
				}
				_btnCancel = value;

				if (_btnCancel != null) {
					_btnCancel.Click += EventHandler;
				}
			}
		}
		private Button _btnCancel;

		internal virtual Button btnOK
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get {
				return _btnOK;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[System.Diagnostics.DebuggerNonUserCode()]
			set {
				EventHandler EventHandler = new System.EventHandler(btnOK_Click);
				if (_btnOK != null) {
					_btnOK.Click -= EventHandler;
				}
				_btnOK = value;

				if (_btnOK != null) {
					_btnOK.Click += EventHandler;
				}
			}
		}
		private Button _btnOK;

		internal virtual GroupBox grpL
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get {
				return _grpL;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[System.Diagnostics.DebuggerNonUserCode()]
			set {
				_grpL = value;
			}
		}
		private GroupBox _grpL;

		internal virtual CheckBox chkLines2D
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get {
				return _chkLines2D;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[System.Diagnostics.DebuggerNonUserCode()]
			set {
				_chkLines2D = value;
			}
		}
		private CheckBox _chkLines2D;

		internal virtual CheckBox chkLines3D
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get {
				return _chkLines3D;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[System.Diagnostics.DebuggerNonUserCode()]
			set {
				_chkLines3D = value;
			}
		}
		private CheckBox _chkLines3D;

		internal virtual CheckBox chkMH3D
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get {
				return _chkMH3D;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[System.Diagnostics.DebuggerNonUserCode()]
			set {
				_chkMH3D = value;
			}
		}
		private CheckBox _chkMH3D;

		internal virtual CheckBox chkMH2D
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get {
				return _chkMH2D;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[System.Diagnostics.DebuggerNonUserCode()]
			set {
				_chkMH2D = value;
			}
		}
		private CheckBox _chkMH2D;

		internal virtual CheckBox chkPipes
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get {
				return _chkPipes;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[System.Diagnostics.DebuggerNonUserCode()]
			set {
				_chkPipes = value;
			}
		}
		private CheckBox _chkPipes;

		internal virtual CheckBox chkMHInfo
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get {
				return _chkMHInfo;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[System.Diagnostics.DebuggerNonUserCode()]
			set {
				_chkMHInfo = value;
			}
		}
		private CheckBox _chkMHInfo;

		internal virtual CheckBox chkFlowArrows
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get {
				return _chkFlowArrows;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[System.Diagnostics.DebuggerNonUserCode()]
			set {
				_chkFlowArrows = value;
			}
		}
		private CheckBox _chkFlowArrows;

		internal virtual CheckBox chkSectInfo
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get {
				return _chkSectInfo;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[System.Diagnostics.DebuggerNonUserCode()]
			set {
				_chkSectInfo = value;
			}
		}
		private CheckBox _chkSectInfo;

		internal virtual ComboBox cboFormat
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get {
				return _cboFormat;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[System.Diagnostics.DebuggerNonUserCode()]
			set {
				_cboFormat = value;
			}
		}
		private ComboBox _cboFormat;

		internal virtual Label lblFormat
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get {
				return _lblFormat;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[System.Diagnostics.DebuggerNonUserCode()]
			set {
				_lblFormat = value;
			}
		}
		private Label _lblFormat;

		internal virtual Label lblSuccess
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get {
				return _lblSuccess;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[System.Diagnostics.DebuggerNonUserCode()]
			set {
				_lblSuccess = value;
			}
		}
		private Label _lblSuccess;

		internal virtual Label lblOverwrite
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get {
				return _lblOverwrite;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[System.Diagnostics.DebuggerNonUserCode()]
			set {
				_lblOverwrite = value;
			}
		}
		private Label _lblOverwrite;

		internal virtual GroupBox grpWC
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get {
				return _grpWC;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[System.Diagnostics.DebuggerNonUserCode()]
			set {
				_grpWC = value;
			}
		}
		private GroupBox _grpWC;

		internal virtual TextBox txtZ
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get {
				return _txtZ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[System.Diagnostics.DebuggerNonUserCode()]
			set {
				EventHandler EventHandler = new System.EventHandler(txtZ_TextChanged);
				if (_txtZ != null) {
					_txtZ.TextChanged -= EventHandler;
				}
				_txtZ = value;

				if (_txtZ != null) {
					_txtZ.TextChanged += EventHandler;
				}
			}
		}
		private TextBox _txtZ;

		internal virtual TextBox txtY
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get {
				return _txtY;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[System.Diagnostics.DebuggerNonUserCode()]
			set {
				EventHandler EventHandler = new System.EventHandler(txtY_TextChanged);
				if (_txtY != null) {
					_txtY.TextChanged -= EventHandler;
				}
				_txtY = value;

				if (_txtY != null) {
					_txtY.TextChanged += EventHandler;
				}
			}
		}
		private TextBox _txtY;

		internal virtual TextBox txtX
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get {
				return _txtX;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[System.Diagnostics.DebuggerNonUserCode()]
			set {
				EventHandler EventHandler = new System.EventHandler(txtX_TextChanged);
				if (_txtX != null) {
					_txtX.TextChanged -= EventHandler;
				}
				_txtX = value;

				if (_txtX != null) {
					_txtX.TextChanged += EventHandler;
				}
			}
		}
		private TextBox _txtX;

		internal virtual Label lblZ
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get {
				return _lblZ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[System.Diagnostics.DebuggerNonUserCode()]
			set {
				_lblZ = value;
			}
		}
		private Label _lblZ;

		internal virtual Label lblY
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get {
				return _lblY;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[System.Diagnostics.DebuggerNonUserCode()]
			set {
				_lblY = value;
			}
		}
		private Label _lblY;

		internal virtual Label lblX
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get {
				return _lblX;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[System.Diagnostics.DebuggerNonUserCode()]
			set {
				_lblX = value;
			}
		}
		private Label _lblX;

		internal virtual CheckBox chkLabels
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get {
				return _chkLabels;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[System.Diagnostics.DebuggerNonUserCode()]
			set {
				_chkLabels = value;
			}
		}
		private CheckBox _chkLabels;

		internal virtual CheckBox chkMeasurement
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get {
				return _chkMeasurement;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[System.Diagnostics.DebuggerNonUserCode()]
			set {
				_chkMeasurement = value;
			}
		}
		private CheckBox _chkMeasurement;
	}
}
