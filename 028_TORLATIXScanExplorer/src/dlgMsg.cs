/*
 * Shows a small top-most message box with a label, an OK button and an optional Cancel button,
 * whose results come from the buttons' DialogResult values. The constructor stores which button
 * should start focused. OnLoad then moves the form so that button sits under the mouse pointer,
 * keeping the form's left and top edges at zero or above.
 */
using TORLATIX.ScanEx.Base.VB;
using Microsoft.VisualBasic;
using System;


using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.ScanExplorer
{
	internal class dlgMsg : System.Windows.Forms.Form
	{

		private bool m_bOKHasFocus;


        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        //Required by the Windows Form Designer
        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.Button btnOK;
		internal System.Windows.Forms.Label lblMsg;
		protected override void Dispose(bool disposing)
		{
		    if (disposing && components != null) {
		        components.Dispose();
		    }
		    base.Dispose(disposing);
		}
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            btnCancel = new System.Windows.Forms.Button();
            btnOK = new System.Windows.Forms.Button();
            lblMsg = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Image = TORLATIX.ScanExplorer.My.Resources.Resources.not_ok;
            btnCancel.Location = new System.Drawing.Point(57, 77);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 44);
            btnCancel.TabIndex = 13;
            // 
            // btnOK
            // 
            btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOK.Image = TORLATIX.ScanExplorer.My.Resources.Resources.ok;
            btnOK.Location = new System.Drawing.Point(141, 77);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 44);
            btnOK.TabIndex = 12;
            // 
            // lblMsg
            // 
            lblMsg.Location = new System.Drawing.Point(8, 8);
            lblMsg.Name = "lblMsg";
            lblMsg.Size = new System.Drawing.Size(264, 56);
            lblMsg.TabIndex = 11;
            lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dlgMsg
            // 
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            ClientSize = new System.Drawing.Size(278, 128);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(lblMsg);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "dlgMsg";
            ShowInTaskbar = false;
            ResumeLayout(false);
        }
		#region "Constructors"

		internal dlgMsg(string msg, string caption, bool okOnly, bool okHasFocus = true)
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();
			this.Icon = My.Resources.Resources.ScanEx;
			//Add any initialization after the InitializeComponent() call
			lblMsg.Text = msg;
			this.Text = caption;
			// Kept for OnLoad, which runs after the constructor and needs it to choose the focused
			// button and the placement.
			m_bOKHasFocus = okHasFocus;

			TopMost = true;
			if (okOnly) {
				// With Cancel hidden, OK is the only button left to close the dialog.
				btnCancel.Visible = false;
				btnOK.Left = this.Left + this.Width / 2 - btnOK.Width / 2;
			}
		}
		#endregion


		// place the dialog so that the focused button is under the mouse pointer

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);
			if (m_bOKHasFocus) {
				this.btnOK.Focus();
				// Example: cursor at (500, 400) with btnOK at Left 141, Top 77 and size 75 by 44
				// gives Left = 500 - 141 - 37 = 322 and Top = 400 - 77 - 22 - 20 = 281; Math.Max
				// turns any negative result into 0.
				this.Left = Math.Max(Cursor.Position.X - btnOK.Left - btnOK.Width / 2, 0);
				this.Top = Math.Max(Cursor.Position.Y - btnOK.Top - btnOK.Height / 2 - 20, 0);
			}
			else {
				// Cancel becomes the active control, so keyboard focus starts on it rather than on
				// OK.
				this.ActiveControl = this.btnCancel;
				this.Left = Math.Max(Cursor.Position.X - btnCancel.Left - btnCancel.Width / 2, 0);
				this.Top = Math.Max(Cursor.Position.Y - btnCancel.Top - btnCancel.Height / 2 - 20, 0);
			}
			if (this.Left < 0) {
				this.Left = 0;
			}
			if (this.Top < 0) {
				this.Top = 0;
			}
		}
	}
}
