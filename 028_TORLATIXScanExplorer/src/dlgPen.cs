/*
 * Edits a pen's colour, width and dash style, plus a graphic frame size, on a working clone. The
 * caller's Pen object is written back only when OK is clicked. The constructor loads the controls
 * from the clone. The control handlers change the clone and call Invalidate, and OnPaint draws a
 * sample line with it. OnLoad fills the frame-size list and selects the incoming size. OK copies
 * the clone's settings into the original pen, stores the chosen frame size for the FrameSize
 * property, and closes the form.
 */
using TORLATIX.ScanEx.Base.VB;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

using System;


using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TORLATIX.ScanExplorer
{
	internal class dlgPen : System.Windows.Forms.Form
	{

		/// <summary>
		/// The caller's pen object; btnOK_Click changes it in place, so the caller sees the edits
		/// on the same instance it passed in.
		/// </summary>
		private Pen m_oPenOld;
		/// <summary>
		/// Clone edited live by the handlers and drawn by OnPaint; owned by this form and disposed
		/// in Dispose.
		/// </summary>
		private Pen m_oPenNew;
		/// <summary>
		/// Holds the incoming frame size until OK replaces it with the selected one, so after
		/// Cancel it still equals the constructor argument.
		/// </summary>
		private clsGraphic.eFrameSize m_enmFrameSize;
		private frmMain m_oMain;


		/// <summary>
		/// Read after the dialog closes; returns the list choice only if OK was clicked.
		/// </summary>
		internal clsGraphic.eFrameSize FrameSize
		{
			get { return m_enmFrameSize; }
		}


		protected override void Dispose(bool disposing)
		{
		    if (disposing && components != null) {
		        components.Dispose();
		    }
		    // Only the clone is disposed here; the original pen stays with the caller.
		    if (disposing && m_oPenNew != null) {
		        m_oPenNew.Dispose();
		        m_oPenNew = null;
		    }
		    base.Dispose(disposing);
		}

		// Required by the Windows Form Designer
		private System.ComponentModel.IContainer components; //Required by the Windows Form Designer
		internal System.Windows.Forms.Label lblPenWidth;
		private System.Windows.Forms.NumericUpDown _numPenWidth;

		internal System.Windows.Forms.NumericUpDown numPenWidth
		{
			get
			{
				return _numPenWidth;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				// Assigning this property in InitializeComponent is what connects
				// numPenWidth_ValueChanged; the previous control is detached first.
				EventHandler handler = numPenWidth_ValueChanged;
				System.Windows.Forms.NumericUpDown tmp = _numPenWidth;
				if (tmp != null)
				{
					tmp.ValueChanged -= handler;
				}
				_numPenWidth = value;
				tmp = _numPenWidth;
				if (tmp != null)
				{
					tmp.ValueChanged += handler;
				}
			}
		}

		internal System.Windows.Forms.Label lblDashStyle;
		private System.Windows.Forms.ComboBox _cboDashStyle;

		internal System.Windows.Forms.ComboBox cboDashStyle
		{
			get
			{
				return _cboDashStyle;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = cboDashStyle_SelectedIndexChanged;
				System.Windows.Forms.ComboBox tmp = _cboDashStyle;
				if (tmp != null)
				{
					tmp.SelectedIndexChanged -= handler;
				}
				_cboDashStyle = value;
				tmp = _cboDashStyle;
				if (tmp != null)
				{
					tmp.SelectedIndexChanged += handler;
				}
			}
		}

		private System.Windows.Forms.Button _btnColor;

		internal System.Windows.Forms.Button btnColor
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get
			{
				return _btnColor;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = btnColor_Click;
				System.Windows.Forms.Button tmp = _btnColor;
				if (tmp != null)
				{
					tmp.Click -= handler;
				}
				_btnColor = value;
				tmp = _btnColor;
				if (tmp != null)
				{
					tmp.Click += handler;
				}
			}
		}

		internal System.Windows.Forms.Label lblPenColor;
		private System.Windows.Forms.Button _btnCancel;

		internal System.Windows.Forms.Button btnCancel
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get
			{
				return _btnCancel;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				// No handler is attached; Cancel closes through its designer DialogResult and
				// leaves the original pen and frame size untouched.
				_btnCancel = value;
			}
		}

		private System.Windows.Forms.Button _btnOK;

		internal System.Windows.Forms.Button btnOK
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get
			{
				return _btnOK;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				// The designer gives btnOK no DialogResult, so this Click handler is the only path
				// that applies the edits and returns OK.
				EventHandler handler = btnOK_Click;
				System.Windows.Forms.Button tmp = _btnOK;
				if (tmp != null)
				{
					tmp.Click -= handler;
				}
				_btnOK = value;
				tmp = _btnOK;
				if (tmp != null)
				{
					tmp.Click += handler;
				}
			}
		}

		private System.Windows.Forms.ColorDialog _ColorDialog1;

		internal System.Windows.Forms.ColorDialog ColorDialog1
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get
			{
				return _ColorDialog1;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_ColorDialog1 = value;
			}
		}

		internal System.Windows.Forms.Label _lblExample;

		internal System.Windows.Forms.Label lblExample
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get
			{
				return _lblExample;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_lblExample = value;
			}
		}
		internal System.Windows.Forms.ComboBox _cboFrameSize;

		internal System.Windows.Forms.ComboBox cboFrameSize
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get
			{
				return _cboFrameSize;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_cboFrameSize = value;
			}
		}
		internal System.Windows.Forms.Label _lblFrameSize;

		internal System.Windows.Forms.Label lblFrameSize
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get
			{
				return _lblFrameSize;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_lblFrameSize = value;
			}
		}


		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.  
		// Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
	    private void InitializeComponent()
		{
			lblPenWidth = new System.Windows.Forms.Label();
			numPenWidth = new System.Windows.Forms.NumericUpDown();
			cboDashStyle = new System.Windows.Forms.ComboBox();
			lblDashStyle = new System.Windows.Forms.Label();
			btnColor = new System.Windows.Forms.Button();
			lblPenColor = new System.Windows.Forms.Label();
			btnCancel = new System.Windows.Forms.Button();
			btnOK = new System.Windows.Forms.Button();
			ColorDialog1 = new System.Windows.Forms.ColorDialog();
			lblExample = new System.Windows.Forms.Label();
			cboFrameSize = new System.Windows.Forms.ComboBox();
			lblFrameSize = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)numPenWidth).BeginInit();
			this.SuspendLayout();
			//
			//lblPenWidth
			//
			lblPenWidth.Location = new System.Drawing.Point(5, 35);
			lblPenWidth.Name = "lblPenWidth";
			lblPenWidth.Size = new System.Drawing.Size(168, 16);
			lblPenWidth.TabIndex = 0;
			lblPenWidth.Text = "Pen Width:";
			lblPenWidth.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			//numPenWidth
			//
			numPenWidth.Location = new System.Drawing.Point(175, 32);
			numPenWidth.Maximum = new decimal(new int[] {10, 0, 0, 0});
			numPenWidth.Minimum = new decimal(new int[] {1, 0, 0, 0});
			numPenWidth.Name = "numPenWidth";
			numPenWidth.Size = new System.Drawing.Size(121, 20);
			numPenWidth.TabIndex = 1;
			numPenWidth.Value = new decimal(new int[] {1, 0, 0, 0});
			//
			//cboDashStyle
			//
			cboDashStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboDashStyle.Items.AddRange(new object[] {"Solid", "Dot", "Dash", "Dash Dot", "Dash Dot Dot"});
			cboDashStyle.Location = new System.Drawing.Point(175, 56);
			cboDashStyle.Name = "cboDashStyle";
			cboDashStyle.Size = new System.Drawing.Size(121, 21);
			cboDashStyle.TabIndex = 2;
			//
			//lblDashStyle
			//
			lblDashStyle.Location = new System.Drawing.Point(5, 59);
			lblDashStyle.Name = "lblDashStyle";
			lblDashStyle.Size = new System.Drawing.Size(168, 16);
			lblDashStyle.TabIndex = 3;
			lblDashStyle.Text = "Dash Style:";
			lblDashStyle.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			//btnColor
			//
			btnColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			btnColor.Location = new System.Drawing.Point(175, 8);
			btnColor.Name = "btnColor";
			btnColor.Size = new System.Drawing.Size(121, 20);
			btnColor.TabIndex = 4;
			//
			//lblPenColor
			//
			lblPenColor.Location = new System.Drawing.Point(5, 12);
			lblPenColor.Name = "lblPenColor";
			lblPenColor.Size = new System.Drawing.Size(168, 16);
			lblPenColor.TabIndex = 5;
			lblPenColor.Text = "Pen Color:";
			lblPenColor.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			//btnCancel
			//
			btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnCancel.Image = global::TORLATIX.ScanExplorer.My.Resources.Resources.not_ok;
			btnCancel.Location = new System.Drawing.Point(82, 155);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(75, 44);
			btnCancel.TabIndex = 7;
			//
			//btnOK
			//
			btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			btnOK.Image = global::TORLATIX.ScanExplorer.My.Resources.Resources.ok;
			btnOK.Location = new System.Drawing.Point(165, 155);
			btnOK.Name = "btnOK";
			btnOK.Size = new System.Drawing.Size(75, 44);
			btnOK.TabIndex = 6;
			//
			//lblExample
			//
			lblExample.Location = new System.Drawing.Point(5, 96);
			lblExample.Name = "lblExample";
			lblExample.Size = new System.Drawing.Size(168, 16);
			lblExample.TabIndex = 8;
			lblExample.Text = "Example:";
			lblExample.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			//cboFrameSize
			//
			cboFrameSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFrameSize.Location = new System.Drawing.Point(175, 120);
			cboFrameSize.Name = "cboFrameSize";
			cboFrameSize.Size = new System.Drawing.Size(121, 21);
			cboFrameSize.TabIndex = 9;
			//
			//lblFrameSize
			//
			lblFrameSize.Location = new System.Drawing.Point(5, 123);
			lblFrameSize.Name = "lblFrameSize";
			lblFrameSize.Size = new System.Drawing.Size(168, 16);
			lblFrameSize.TabIndex = 10;
			lblFrameSize.Text = "Graphic frame size:";
			lblFrameSize.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			//dlgPen
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(308, 206);
			this.Controls.Add(lblFrameSize);
			this.Controls.Add(cboFrameSize);
			this.Controls.Add(lblExample);
			this.Controls.Add(btnCancel);
			this.Controls.Add(btnOK);
			this.Controls.Add(lblPenColor);
			this.Controls.Add(btnColor);
			this.Controls.Add(lblDashStyle);
			this.Controls.Add(cboDashStyle);
			this.Controls.Add(numPenWidth);
			this.Controls.Add(lblPenWidth);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgPen";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = " Pen & Frame Settings";
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)numPenWidth).EndInit();
			this.ResumeLayout(false);

		}


		// EDITING PEN OPTIONS

		#region "constructors"


		internal dlgPen(ref Pen oldPen, ref clsGraphic.eFrameSize frameSizeOld, frmMain main)
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();
			this.Icon = My.Resources.Resources.ScanEx;
			this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
			this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);
			//Add any initialization after the InitializeComponent() call
			m_oMain = main;
			m_oPenOld = oldPen; //by reference when used like this
			// Edits go to this clone so the original pen stays unchanged until OK.
			m_oPenNew = (Pen)oldPen.Clone(); //copy so edits are not put into effect yet
			m_enmFrameSize = frameSizeOld;
			btnColor.BackColor = m_oPenNew.Color;
			// The width must lie within the control's range of 1 to 10, or setting Value throws
			// ArgumentOutOfRangeException. Setting Value raises ValueChanged, which writes the
			// width back to the clone.
			numPenWidth.Value = new decimal(m_oPenNew.Width);

			// Setting SelectedIndex raises cboDashStyle_SelectedIndexChanged, which re-derives the
			// clone's style from the item text. A style not listed here leaves the combo box
			// unselected and the clone's style untouched.
			switch (m_oPenNew.DashStyle)
			{
				case DashStyle.Solid:
					cboDashStyle.SelectedIndex = 0;
					break;
				case DashStyle.Dot:
					cboDashStyle.SelectedIndex = 1;
					break;
				case DashStyle.Dash:
					cboDashStyle.SelectedIndex = 2;
					break;
				case DashStyle.DashDot:
					cboDashStyle.SelectedIndex = 3;
					break;
				case DashStyle.DashDotDot:
					cboDashStyle.SelectedIndex = 4;
					break;
			}

			TopMost = true;
		}
		#endregion

		// Functions to update the form with help of the options available
		private void btnOK_Click(System.Object sender, System.EventArgs e)
		{
			//Copy the settings back to the passed pen index
			m_oPenOld.Color = m_oPenNew.Color;
			m_oPenOld.DashStyle = m_oPenNew.DashStyle;
			m_oPenOld.Width = m_oPenNew.Width;
			// OnLoad added the items for sizes 0 to 6 in index order, so passing the selected
			// index back through IntToFrameSize recovers the size behind that item.
			m_enmFrameSize = clsGraphic.IntToFrameSize(cboFrameSize.SelectedIndex);

			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			// DialogResult is set before Close so the caller of ShowDialog receives OK.
			this.Close();
		}

		private void btnColor_Click(System.Object sender, System.EventArgs e)
		{
			ColorDialog1.Color = m_oPenNew.Color;
			ColorDialog1.AllowFullOpen = true;
			// If the colour dialog is cancelled, the clone and the button colour keep their
			// previous value.
			if (ColorDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				m_oPenNew.Color = ColorDialog1.Color;
				btnColor.BackColor = m_oPenNew.Color;
			}
			//update the redrawn preview
			this.Invalidate();
		}

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);
			// add the items manually; more order-indepent (in case the designer gets another item-ordering)
			cboFrameSize.Items.Add(clsGraphic.FrameSizeToStr(clsGraphic.IntToFrameSize(0)));
			// All seven entries must be added in ascending order so that an item's index equals
			// the number it was built from.
			cboFrameSize.Items.Add(clsGraphic.FrameSizeToStr(clsGraphic.IntToFrameSize(1)));
			cboFrameSize.Items.Add(clsGraphic.FrameSizeToStr(clsGraphic.IntToFrameSize(2)));
			cboFrameSize.Items.Add(clsGraphic.FrameSizeToStr(clsGraphic.IntToFrameSize(3)));
			cboFrameSize.Items.Add(clsGraphic.FrameSizeToStr(clsGraphic.IntToFrameSize(4)));
			cboFrameSize.Items.Add(clsGraphic.FrameSizeToStr(clsGraphic.IntToFrameSize(5)));
			cboFrameSize.Items.Add(clsGraphic.FrameSizeToStr(clsGraphic.IntToFrameSize(6)));
			// set the selected item which is used to initialize the values when the pen-setting dialog is created
			cboFrameSize.SelectedIndex = (int)m_enmFrameSize;
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaint(e);
			//paint an example line using the pen settings
			e.Graphics.DrawLine(m_oPenNew, btnColor.Left, 103, btnColor.Right, 103);
		}

		private void cboDashStyle_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			// The lookup uses the displayed text, so the strings in the designer's Items.AddRange
			// must be ones modGlobal.String2DashStyle recognises.
			m_oPenNew.DashStyle = modGlobal.String2DashStyle(cboDashStyle.Text);
			this.Invalidate();
		}

		private void numPenWidth_ValueChanged(System.Object sender, System.EventArgs e)
		{
			// m_oPenNew is null until the constructor clones the pen, so any ValueChanged raised
			// before that point only repaints.
			if (m_oPenNew != null)
			{
				// Convert.ToInt32 rounds a decimal to the nearest integer with halves going to
				// even, so a Value of 2.5 gives width 2 and 3.5 gives width 4.
				m_oPenNew.Width = Convert.ToSingle(Convert.ToInt32(numPenWidth.Value));
			}
			this.Invalidate();
		}
	}
}
