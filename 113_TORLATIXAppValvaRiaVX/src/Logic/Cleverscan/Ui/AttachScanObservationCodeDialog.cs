/*
 * Lets the user pick one observation code from a caller-supplied list, shown as code and
 * description rows with the first row preselected. Each selection change copies that row's code
 * into SelectedCode. OK keeps the value. Cancel, or closing the dialog any other way, clears
 * SelectedCode to null, so callers read null as "no choice".
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using static TORLATIX.ValvaRia.Standards.CatalogHelper;
using TORLATIX.Core.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Ui
{
	public class AttachScanObservationCodeDialog : DialogBase
	{
		private const string CLASS_NAME = nameof(AttachScanObservationCodeDialog);
		/// <summary>
		/// Rows appear in the order of this list. An empty list leaves SelectedCode null even after
		/// OK.
		/// </summary>
		private readonly IReadOnlyList<OpCode> _opCodes;
		private IContainer components;
		private ListView lstCodes;
		private bool _okClicked;

		public AttachScanObservationCodeDialog(IReadOnlyList<OpCode> opCodes)
		{
			InitializeComponent();
			cmdHelp.Visible = false;
			cmdSave.Visible = false;
			cmdOpenFile.Visible = false;
			cmdDelete.Visible = false;
			Title = Translation.Txt(CLASS_NAME, "Title", "Select observation code for cleverscan observation");
			// Handlers are attached before the list is filled and the first row is selected, so
			// that selection fires SelectedIndexChanged and sets SelectedCode without any click.
			SubscribeToEvents();
			_opCodes = opCodes;
			lstCodes.View = View.Details;
			lstCodes.GridLines = false;
			lstCodes.FullRowSelect = true;
			lstCodes.Columns.Add(Translation.Txt(CLASS_NAME, "CodeColumn", "Code"), 100);
			lstCodes.Columns.Add(Translation.Txt(CLASS_NAME, "DescriptionColumn", "Description"), 300);
			FillListWithOpCodes();
			SelectFirstItem();
		}

		private void FillListWithOpCodes()
		{
			foreach (var opCode in _opCodes)
			{
				var item = new ListViewItem(new[] { opCode.Code, opCode.Text });
				// Each row gets a 13-point font in the item's current font family, making the rows
				// larger than the default list text.
				item.Font = new Font(item.Font.FontFamily.Name, 13, FontStyle.Regular);
				lstCodes.Items.Add(item);
			}
		}

		private void SelectFirstItem()
		{
			if (lstCodes.Items.Count > 0)
			{
				lstCodes.Items[0].Selected = true;
				lstCodes.Items[0].Focused = true;
				lstCodes.Items[0].EnsureVisible();
				lstCodes.Select();
			}
		}

		private void LstCodes_SelectedIndexChanged(object sender, EventArgs e)
		{
			// SubItems[0] is the Code column. The description column is never returned.
			if (lstCodes.SelectedItems.Count > 0)
				SelectedCode = lstCodes.SelectedItems[0].SubItems[0].Text;
		}

		private void SubscribeToEvents()
		{
			lstCodes.SelectedIndexChanged += LstCodes_SelectedIndexChanged;
			cmdOk.Click += OkClicked;
			cmdCancel.Click += CancelClicked;
		}

		private void UnsubscribeFromEvents()
		{
			lstCodes.SelectedIndexChanged -= LstCodes_SelectedIndexChanged;
			cmdOk.Click -= OkClicked;
			cmdCancel.Click -= CancelClicked;
		}

		private void CancelClicked(object sender, EventArgs e)
		{
			SelectedCode = null;
			Close();
		}

		/// <summary>
		/// OnClosed reads this flag to decide whether the selection survives.
		/// </summary>
		private void OkClicked(object sender, EventArgs e)
		{
			_okClicked = true;
			Close();
		}

		public string SelectedCode { get; private set; }

		/// <summary>
		/// SelectedCode is cleared before base.OnClosed runs, so anything reacting to the close
		/// already sees null when the dialog was cancelled.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			if (!_okClicked)
				SelectedCode = null;
			base.OnClosed(e);
			UnsubscribeFromEvents();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The designer setup docks the ListView to fill the content panel, so it resizes with the
		/// dialog.
		/// </summary>
		private void InitializeComponent()
		{
			this.lstCodes = new System.Windows.Forms.ListView();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.panelBottom.SuspendLayout();
			this.panelContent.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdCancel
			// 
			this.cmdCancel.Location = new System.Drawing.Point(308, 4);
			// 
			// cmdDelete
			// 
			this.cmdDelete.Location = new System.Drawing.Point(206, 4);
			// 
			// cmdHelp
			// 
			this.cmdHelp.Location = new System.Drawing.Point(104, 4);
			// 
			// cmdOk
			// 
			this.cmdOk.Location = new System.Drawing.Point(206, 4);
			// 
			// cmdOpenFile
			// 
			this.cmdOpenFile.Location = new System.Drawing.Point(2, 4);
			// 
			// panelBottom
			// 
			this.panelBottom.Location = new System.Drawing.Point(0, 163);
			this.panelBottom.Size = new System.Drawing.Size(412, 50);
			// 
			// panelContent
			// 
			this.panelContent.Controls.Add(this.lstCodes);
			this.panelContent.Size = new System.Drawing.Size(412, 127);
			// 
			// lstCodes
			// 
			this.lstCodes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstCodes.Location = new System.Drawing.Point(0, 0);
			this.lstCodes.Margin = new System.Windows.Forms.Padding(5);
			this.lstCodes.Name = "lstCodes";
			this.lstCodes.Size = new System.Drawing.Size(412, 127);
			this.lstCodes.TabIndex = 0;
			this.lstCodes.UseCompatibleStateImageBehavior = false;
			// 
			// AttachScanObservationCodeDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(412, 213);
			this.Name = "AttachScanObservationCodeDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "AttachScanObservationCodeDialog";
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.panelBottom.ResumeLayout(false);
			this.panelContent.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
