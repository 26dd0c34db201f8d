/*
 * Shows a fixed-size, top-most dialog that lists the string form of each element of an ArrayList.
 * The caller reads the chosen entry back through SelectedString. The lstList property setter wires
 * the selection and double-click handlers when InitializeComponent assigns the list box. Selecting
 * an item records its text and enables OK. Double-clicking an item records it and closes the
 * dialog with an OK result.
 */
using TORLATIX.ScanEx.Base.VB;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

using System;
using System.Collections;


using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TORLATIX.ScanExplorer
{
	internal class dlgList : System.Windows.Forms.Form
	{

		//blank form with just a listbox
		internal string SelectedString;


		protected override void Dispose(bool disposing)
		{
		    if (disposing && components != null) {
		        components.Dispose();
		    }
		    base.Dispose(disposing);
		}

		// Required by the Windows Form Designer
		private System.ComponentModel.IContainer components; //Required by the Windows Form Designer

		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.  
		// Do not modify it using the code editor.
		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.ListBox _lstList;

		internal System.Windows.Forms.ListBox lstList
		{
			get
			{
				return _lstList;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				// Both handlers are detached from the previous list box before being attached to
				// the new one, so reassigning the property never leaves a handler on a discarded
				// control or attached twice.
				EventHandler selectedHandler = lstWndLayout_SelectedIndexChanged;
				EventHandler doubleClickHandler = lstWndLayout_DoubleClick;
				System.Windows.Forms.ListBox tmp = _lstList;
				if (tmp != null)
				{
					tmp.SelectedIndexChanged -= selectedHandler;
					tmp.DoubleClick -= doubleClickHandler;
				}
				_lstList = value;
				tmp = _lstList;
				if (tmp != null)
				{
					tmp.SelectedIndexChanged += selectedHandler;
					tmp.DoubleClick += doubleClickHandler;
				}
			}
		}

		[System.Diagnostics.DebuggerStepThrough()]
	    private void InitializeComponent()
		{
			lstList = new System.Windows.Forms.ListBox();
			btnCancel = new System.Windows.Forms.Button();
			btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			//lstList
			//
			lstList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			lstList.Location = new System.Drawing.Point(8, 8);
			lstList.Name = "lstList";
			lstList.Size = new System.Drawing.Size(260, 303);
			lstList.TabIndex = 0;
			//
			//btnCancel
			//
			btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnCancel.Image = global::TORLATIX.ScanExplorer.My.Resources.Resources.not_ok;
			btnCancel.Location = new System.Drawing.Point(67, 326);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(75, 44);
			btnCancel.TabIndex = 6;
			//
			//btnOK
			//
			btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			btnOK.Enabled = false;
			btnOK.Image = global::TORLATIX.ScanExplorer.My.Resources.Resources.ok;
			btnOK.Location = new System.Drawing.Point(150, 326);
			btnOK.Name = "btnOK";
			btnOK.Size = new System.Drawing.Size(75, 44);
			btnOK.TabIndex = 5;
			//
			//dlgList
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(278, 380);
			this.Controls.Add(btnCancel);
			this.Controls.Add(btnOK);
			this.Controls.Add(lstList);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgList";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select from List";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#region "Constructors"


		internal dlgList(System.Collections.ArrayList list)
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();
			this.Icon = My.Resources.Resources.ScanEx;
			//Add any initialization after the InitializeComponent() call
			foreach (object strItem in list)
			{
				// Each element is converted with Conversions.ToString, so non-string entries
				// appear as their string form, and SelectedString later holds that same text
				// rather than the original object.
				lstList.Items.Add(Conversions.ToString(strItem));
			}
		}
		#endregion

		private void lstWndLayout_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			// OK stays disabled, as the designer set it, until the first selection change reaches
			// this handler.
			SelectedString = Conversions.ToString(lstList.SelectedItem);
			btnOK.Enabled = true;
		}

		private void lstWndLayout_DoubleClick(System.Object sender, System.EventArgs e)
		{
			// A double-click on empty space leaves SelectedItem null; returning here keeps the
			// dialog open and SelectedString unchanged.
			if (lstList.SelectedItem == null)
			{
				return;
			}
			SelectedString = Conversions.ToString(lstList.SelectedItem);
			btnOK.Enabled = true;
			// Setting DialogResult on a modal form closes it with the same result the OK button
			// would give.
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}
	}
}
