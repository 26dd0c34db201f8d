/*
 * A modal dialog that deletes several graphics of an inspection in one step: all of them, those
 * whose label starts with typed text, those within a distance range in metres, or those in one
 * layer. The constructor stores the main form and the inspection, and OnLoad fills the layer list
 * and pre-fills the range from the inspection. btnOK_Click asks for confirmation through dlgMsg,
 * collects the matching graphics, then removes them, optionally sending a message for graphics
 * flagged IsInValvaRia, and finally refreshes the inspection and the main form. The radio handlers
 * enable only the inputs of the chosen mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Infragistics.Win.UltraWinToolbars;

namespace TORLATIX.ScanExplorer
{
	[DesignerGenerated()]
	internal class dlgDelete : Form
	{

		//Form overrides dispose to clean up the component list.
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; child controls are disposed by
			// base.Dispose through the form's Controls collection.
			if (disposing && components is object)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Each control field is reached through the like-named property below, so
		/// InitializeComponent assigns through that property and any event wiring in its setter
		/// runs.
		/// </summary>
		[AccessedThroughProperty("btnCancel")]
		private Button _btnCancel;

		[AccessedThroughProperty("btnOK")]
		private Button _btnOK;

		[AccessedThroughProperty("grpDelete")]
		private GroupBox _grpDelete;

		[AccessedThroughProperty("radDeleteAll")]
		private RadioButton _radDeleteAll;

		[AccessedThroughProperty("radDeleteByObs")]
		private RadioButton _radDeleteByObs;

		[AccessedThroughProperty("radDeleteByDist")]
		private RadioButton _radDeleteByDist;

		[AccessedThroughProperty("lblFrom")]
		private Label _lblFrom;

		[AccessedThroughProperty("txtTo")]
		private TextBox _txtTo;

		[AccessedThroughProperty("txtFrom")]
		private TextBox _txtFrom;

		[AccessedThroughProperty("grpStr")]
		private GroupBox _grpStr;

		[AccessedThroughProperty("cboLayer")]
		private ComboBox _cboLayer;

		[AccessedThroughProperty("txtText")]
		private TextBox _txtText;

		[AccessedThroughProperty("strDeleteAll")]
		private Label _strDeleteAll;

		[AccessedThroughProperty("strDeleteByLayer")]
		private Label _strDeleteByLayer;

		[AccessedThroughProperty("strDeleteByText")]
		private Label _strDeleteByText;

		[AccessedThroughProperty("strDeleteObsInValvaria")]
		private Label _strDeleteObsInValvaria;

		[AccessedThroughProperty("radDeleteByLayer")]
		private RadioButton _radDeleteByLayer;

		[AccessedThroughProperty("lblText")]
		private Label _lblText;

		[AccessedThroughProperty("lblLayer")]
		private Label _lblLayer;

		[AccessedThroughProperty("lblTo")]
		private Label _lblTo;

		[AccessedThroughProperty("strDeleteByDist")]
		private Label _strDeleteByDist;
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			btnCancel = new Button();
			btnOK = new Button();
			grpDelete = new GroupBox();
			lblLayer = new Label();
			cboLayer = new ComboBox();
			radDeleteByLayer = new RadioButton();
			lblTo = new Label();
			lblFrom = new Label();
			txtTo = new TextBox();
			txtFrom = new TextBox();
			radDeleteByDist = new RadioButton();
			lblText = new Label();
			txtText = new TextBox();
			radDeleteByObs = new RadioButton();
			radDeleteAll = new RadioButton();
			grpStr = new GroupBox();
			strDeleteObsInValvaria = new Label();
			strDeleteByText = new Label();
			strDeleteAll = new Label();
			strDeleteByLayer = new Label();
			strDeleteByDist = new Label();
			grpDelete.SuspendLayout();
			grpStr.SuspendLayout();
			this.SuspendLayout();
			//
			//btnCancel
			//
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Image = My.Resources.Resources.not_ok;
			btnCancel.Location = new Point(88, 246);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new Size(75, 44);
			btnCancel.TabIndex = 8;
			// 
			// btnOK
			// 
			btnOK.Image = My.Resources.Resources.ok;
			btnOK.Location = new Point(177, 246);
			btnOK.Name = "btnOK";
			btnOK.Size = new Size(75, 44);
			btnOK.TabIndex = 7;
			// 
			// grpDelete
			// 
			grpDelete.Controls.Add(lblLayer);
			grpDelete.Controls.Add(cboLayer);
			grpDelete.Controls.Add(radDeleteByLayer);
			grpDelete.Controls.Add(lblTo);
			grpDelete.Controls.Add(lblFrom);
			grpDelete.Controls.Add(txtTo);
			grpDelete.Controls.Add(txtFrom);
			grpDelete.Controls.Add(radDeleteByDist);
			grpDelete.Controls.Add(lblText);
			grpDelete.Controls.Add(txtText);
			grpDelete.Controls.Add(radDeleteByObs);
			grpDelete.Controls.Add(radDeleteAll);
			grpDelete.Location = new Point(8, 8);
			grpDelete.Name = "grpDelete";
			grpDelete.Size = new Size(296, 232);
			grpDelete.TabIndex = 10;
			grpDelete.TabStop = false;
			grpDelete.Text = "Choose graphics to delete";
			// 
			// lblLayer
			// 
			lblLayer.Location = new Point(16, 203);
			lblLayer.Name = "lblLayer";
			lblLayer.Size = new Size(72, 16);
			lblLayer.TabIndex = 25;
			lblLayer.Text = "Layer:";
			lblLayer.TextAlign = ContentAlignment.MiddleRight;
			// 
			// cboLayer
			// 
			cboLayer.DropDownStyle = ComboBoxStyle.DropDownList;
			cboLayer.Enabled = false;
			cboLayer.Location = new Point(88, 200);
			cboLayer.Name = "cboLayer";
			cboLayer.Size = new Size(200, 21);
			cboLayer.TabIndex = 24;
			// 
			// radDeleteByLayer
			// 
			radDeleteByLayer.Location = new Point(16, 176);
			radDeleteByLayer.Name = "radDeleteByLayer";
			radDeleteByLayer.Size = new Size(224, 24);
			radDeleteByLayer.TabIndex = 23;
			radDeleteByLayer.Text = "By layer";
			// 
			// lblTo
			// 
			lblTo.Location = new Point(16, 144);
			lblTo.Name = "lblTo";
			lblTo.Size = new Size(72, 16);
			lblTo.TabIndex = 22;
			lblTo.Text = "To (m):";
			lblTo.TextAlign = ContentAlignment.MiddleRight;
			// 
			// lblFrom
			// 
			lblFrom.Location = new Point(16, 120);
			lblFrom.Name = "lblFrom";
			lblFrom.Size = new Size(72, 16);
			lblFrom.TabIndex = 21;
			lblFrom.Text = "From (m):";
			lblFrom.TextAlign = ContentAlignment.MiddleRight;
			// 
			// txtTo
			// 
			txtTo.Enabled = false;
			txtTo.Location = new Point(88, 144);
			txtTo.MaxLength = 8;
			txtTo.Name = "txtTo";
			txtTo.Size = new Size(200, 20);
			txtTo.TabIndex = 20;
			// 
			// txtFrom
			// 
			txtFrom.Enabled = false;
			txtFrom.Location = new Point(88, 120);
			txtFrom.MaxLength = 8;
			txtFrom.Name = "txtFrom";
			txtFrom.Size = new Size(200, 20);
			txtFrom.TabIndex = 19;
			// 
			// radDeleteByDist
			// 
			radDeleteByDist.Location = new Point(16, 96);
			radDeleteByDist.Name = "radDeleteByDist";
			radDeleteByDist.Size = new Size(224, 24);
			radDeleteByDist.TabIndex = 18;
			radDeleteByDist.Text = "By distance";
			// 
			// lblText
			// 
			lblText.Location = new Point(24, 67);
			lblText.Name = "lblText";
			lblText.Size = new Size(64, 16);
			lblText.TabIndex = 14;
			lblText.Text = "Text:";
			lblText.TextAlign = ContentAlignment.MiddleRight;
			// 
			// txtText
			// 
			txtText.Enabled = false;
			txtText.Location = new Point(88, 64);
			txtText.MaxLength = 255;
			txtText.Name = "txtText";
			txtText.Size = new Size(200, 20);
			txtText.TabIndex = 12;
			// 
			// radDeleteByObs
			// 
			radDeleteByObs.Location = new Point(16, 40);
			radDeleteByObs.Name = "radDeleteByObs";
			radDeleteByObs.Size = new Size(224, 24);
			radDeleteByObs.TabIndex = 11;
			radDeleteByObs.Text = "By observation text";
			// 
			// radDeleteAll
			// 
			radDeleteAll.Checked = true;
			radDeleteAll.Location = new Point(16, 16);
			radDeleteAll.Name = "radDeleteAll";
			radDeleteAll.Size = new Size(224, 24);
			radDeleteAll.TabIndex = 10;
			radDeleteAll.TabStop = true;
			radDeleteAll.Text = "All graphics";
			// 
			// grpStr
			// 
			grpStr.Controls.Add(strDeleteObsInValvaria);
			grpStr.Controls.Add(strDeleteByText);
			grpStr.Controls.Add(strDeleteAll);
			grpStr.Controls.Add(strDeleteByLayer);
			grpStr.Controls.Add(strDeleteByDist);
			grpStr.Location = new Point(320, 8);
			grpStr.Name = "grpStr";
			grpStr.Size = new Size(520, 232);
			grpStr.TabIndex = 11;
			grpStr.TabStop = false;
			grpStr.Text = "Invisible labels for translation";
			grpStr.Visible = false;
			// 
			// strDeleteObsInValvaria
			// 
			strDeleteObsInValvaria.Location = new Point(8, 88);
			strDeleteObsInValvaria.Name = "strDeleteObsInValvaria";
			strDeleteObsInValvaria.Size = new Size(504, 16);
			strDeleteObsInValvaria.TabIndex = 13;
			strDeleteObsInValvaria.Text = "Do you want to delete the according observation in ValvaRia too?";
			// 
			// strDeleteByText
			// 
			strDeleteByText.Location = new Point(8, 72);
			strDeleteByText.Name = "strDeleteByText";
			strDeleteByText.Size = new Size(504, 16);
			strDeleteByText.TabIndex = 12;
			strDeleteByText.Text = "Do you want to delete all graphics with an observation text that beginns with:  ";
			// 
			// strDeleteAll
			// 
			strDeleteAll.Location = new Point(8, 24);
			strDeleteAll.Name = "strDeleteAll";
			strDeleteAll.Size = new Size(504, 16);
			strDeleteAll.TabIndex = 11;
			strDeleteAll.Text = "Are you sure that you want to delete ALL graphics?";
			// 
			// strDeleteByLayer
			// 
			strDeleteByLayer.Location = new Point(8, 56);
			strDeleteByLayer.Name = "strDeleteByLayer";
			strDeleteByLayer.Size = new Size(504, 16);
			strDeleteByLayer.TabIndex = 9;
			strDeleteByLayer.Text = "Are you sure that you want to delete all graphics in the layer:  ";
			// 
			// strDeleteByDist
			// 
			strDeleteByDist.Location = new Point(8, 40);
			strDeleteByDist.Name = "strDeleteByDist";
			strDeleteByDist.Size = new Size(504, 16);
			strDeleteByDist.TabIndex = 8;
			strDeleteByDist.Text = "Are you sure that you want to delete all graphics between: ";
			// 
			// dlgDelete
			// 
			this.AutoScaleBaseSize = new Size(5, 13);
			this.ClientSize = new Size(315, 294);
			this.Controls.Add(grpStr);
			this.Controls.Add(grpDelete);
			this.Controls.Add(btnCancel);
			this.Controls.Add(btnOK);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgDelete";
			this.ShowInTaskbar = false;
			this.Text = "Delete multiple graphics";
			grpDelete.ResumeLayout(false);
			grpDelete.PerformLayout();
			grpStr.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		internal virtual Button btnCancel
		{
			get
			{
				return _btnCancel;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_btnCancel = value;
			}
		}
		internal virtual Button btnOK
		{
			get
			{
				return _btnOK;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				// The handler is detached from the old button before it is attached to the new
				// one, so replacing the control never leaves it attached twice; assigning null
				// only detaches.
				EventHandler eventHandler = btnOK_Click;
				if (_btnOK is object)
				{
					_btnOK.Click -= eventHandler;
				}
				_btnOK = value;
				if (_btnOK is object)
				{
					_btnOK.Click += eventHandler;
				}
			}
		}

		internal virtual GroupBox grpDelete
		{
			get
			{
				return _grpDelete;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_grpDelete = value;
			}
		}
		internal virtual RadioButton radDeleteAll
		{
			get
			{
				return _radDeleteAll;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_radDeleteAll = value;
			}
		}
		internal virtual RadioButton radDeleteByObs
		{
			get
			{
				return _radDeleteByObs;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				// Same detach-then-attach pattern, wiring radDeleteByObs_CheckedChanged.
				EventHandler eventHandler = radDeleteByObs_CheckedChanged;
				if (_radDeleteByObs is object)
				{
					_radDeleteByObs.CheckedChanged -= eventHandler;
				}
				_radDeleteByObs = value;
				if (_radDeleteByObs is object)
				{
					_radDeleteByObs.CheckedChanged += eventHandler;
				}
			}
		}

		internal virtual RadioButton radDeleteByDist
		{
			get
			{
				return _radDeleteByDist;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = radDeleteByDist_CheckedChanged;
				if (_radDeleteByDist is object)
				{
					_radDeleteByDist.CheckedChanged -= eventHandler;
				}
				_radDeleteByDist = value;
				if (_radDeleteByDist is object)
				{
					_radDeleteByDist.CheckedChanged += eventHandler;
				}
			}
		}

		internal virtual Label lblFrom
		{
			get
			{
				return _lblFrom;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblFrom = value;
			}
		}
		internal virtual TextBox txtTo
		{
			get
			{
				return _txtTo;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtTo = value;
			}
		}
		internal virtual TextBox txtFrom
		{
			get
			{
				return _txtFrom;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtFrom = value;
			}
		}
		internal virtual GroupBox grpStr
		{
			get
			{
				return _grpStr;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_grpStr = value;
			}
		}

		internal virtual ComboBox cboLayer
		{
			get
			{
				return _cboLayer;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_cboLayer = value;
			}
		}
		internal virtual TextBox txtText
		{
			get
			{
				return _txtText;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtText = value;
			}
		}
		internal virtual Label strDeleteAll
		{
			get
			{
				return _strDeleteAll;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_strDeleteAll = value;
			}
		}
		internal virtual Label strDeleteByLayer
		{
			get
			{
				return _strDeleteByLayer;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_strDeleteByLayer = value;
			}
		}
		internal virtual Label strDeleteByText
		{
			get
			{
				return _strDeleteByText;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_strDeleteByText = value;
			}
		}
		internal virtual Label strDeleteObsInValvaria
		{
			get
			{
				return _strDeleteObsInValvaria;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_strDeleteObsInValvaria = value;
			}
		}
		internal virtual RadioButton radDeleteByLayer
		{
			get
			{
				return _radDeleteByLayer;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				// Same pattern, but the handler here is named radLayer_CheckedChanged.
				EventHandler eventHandler = radLayer_CheckedChanged;
				if (_radDeleteByLayer is object)
				{
					_radDeleteByLayer.CheckedChanged -= eventHandler;
				}
				_radDeleteByLayer = value;
				if (_radDeleteByLayer is object)
				{
					_radDeleteByLayer.CheckedChanged += eventHandler;
				}
			}
		}

		internal virtual Label lblText
		{
			get
			{
				return _lblText;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblText = value;
			}
		}
		internal virtual Label lblLayer
		{
			get
			{
				return _lblLayer;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblLayer = value;
			}
		}
		internal virtual Label lblTo
		{
			get
			{
				return _lblTo;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblTo = value;
			}
		}
		internal virtual Label strDeleteByDist
		{
			get
			{
				return _strDeleteByDist;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_strDeleteByDist = value;
			}
		}
		/// <summary>
		/// The inspection whose GraphicList this dialog edits. It is read in OnLoad and changed in
		/// btnOK_Click.
		/// </summary>
		private clsInspection m_oInsp;
		/// <summary>
		/// The main form, used for positioning, the Save flag, the menu item state, the current
		/// tool and SyncForms.
		/// </summary>
		private frmMain m_oMain;

		internal dlgDelete(ref frmMain oMain, ref clsInspection oInsp)
		{
			// InitializeComponent must run before Icon and the other members are touched. The ref
			// parameters are only read.
			InitializeComponent();
			Icon = My.Resources.Resources.ScanEx;
			m_oInsp = oInsp;
			m_oMain = oMain;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Places the dialog 100 pixels right of and below the main form; checked makes an
			// overflow throw instead of wrapping.
			Top = checked(m_oMain.Top + 100);
			Left = checked(m_oMain.Left + 100);
			// The combo starts empty, and since it is a DropDownList, the user can only pick one
			// of these layer names.
			foreach (object oLayer in clsGraphic.oLayers)
			{
				string sLayer = Conversions.ToString(oLayer);
				cboLayer.Items.Add(sLayer);
			}

			// MinDistMM and MaxDistMM are millimetres; dividing by 1000 gives metres, e.g. 12340
			// becomes "12.34".
			txtFrom.Text = (m_oInsp.MinDistMM / 1000d).ToString("0.00");
			txtTo.Text = (m_oInsp.MaxDistMM / 1000d).ToString("0.00");
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// True while the question about deleting the observation is still unasked. An empty
			// strDeleteInValvaRia means no message is sent.
			bool bAskedIfDeleteInValvaRia = true;
			string strDeleteInValvaRia = "";
			// Matches are gathered here first and removed later, so GraphicList is not changed
			// while it is enumerated.
			var alGraphics = new System.Collections.ArrayList();
			if (radDeleteAll.Checked)
			{
				// Every mode confirms first; any answer other than OK returns and leaves the
				// dialog open with nothing deleted. The prompts come from the hidden labels in
				// grpStr.
				var oMsg = new dlgMsg(strDeleteAll.Text + "?", Text, false, true);
				if (oMsg.ShowDialog() != DialogResult.OK)
				{
					return;
				}

				foreach (clsGraphic oGraphic in m_oInsp.GraphicList)
				{
					alGraphics.Add(oGraphic);
				}
			}
			else if (radDeleteByDist.Checked)
			{
				// Both fields must be numeric; & evaluates both checks.
				if (Information.IsNumeric(txtFrom.Text) & Information.IsNumeric(txtTo.Text))
				{
					// Allows 20 mm of slack on each end of the inspection's range. Example:
					// MinDistMM 5000 and From "4.99" gives 4990 >= 4980 and passes, while "4.97"
					// gives 4970 and is rejected.
					if (checked(Conversions.ToDouble(txtFrom.Text) * 1000d >= m_oInsp.MinDistMM - 20 & Conversions.ToDouble(txtTo.Text) * 1000d <= m_oInsp.MaxDistMM + 20))
					{
						var oMsg = new dlgMsg(strDeleteByDist.Text + " " + txtFrom.Text + "m - " + txtTo.Text + "m ?", Text, false, true);
						if (oMsg.ShowDialog() != DialogResult.OK)
						{
							return;
						}

						foreach (clsGraphic oGraphic in m_oInsp.GraphicList)
						{
							// Inclusive at both ends in metres: with From 1.00 and To 2.00,
							// graphics at exactly 1.00 and 2.00 are both taken.
							if (oGraphic.DistanceM >= Conversions.ToDouble(txtFrom.Text) & oGraphic.DistanceM <= Conversions.ToDouble(txtTo.Text))
							{
								alGraphics.Add(oGraphic);
							}
						}
					}
					else
					{
						frmBase.SE.Msg(this, "Invalid distance.");
						return;
					}
				}
				else
				{
					frmBase.SE.Msg(this, "Value is not numeric.");
					return;
				}
			}
			else if (radDeleteByLayer.Checked)
			{
				var oMsg = new dlgMsg(strDeleteByLayer.Text + " " + cboLayer.Text + "?", Text, false, true);
				if (oMsg.ShowDialog() != DialogResult.OK)
				{
					return;
				}

				foreach (clsGraphic oGraphic in m_oInsp.GraphicList)
				{
					// Exact, case-sensitive comparison of the graphic's layer with the selected
					// layer name.
					if (Operators.CompareString(oGraphic.Layer, cboLayer.Text, false) == 0)
					{
						alGraphics.Add(oGraphic);
					}
				}
			}
			else if (radDeleteByObs.Checked)
			{
				var oMsg = new dlgMsg(strDeleteByText.Text + " " + txtText.Text + "... ?", Text, false, true);
				if (oMsg.ShowDialog() != DialogResult.OK)
				{
					return;
				}

				foreach (clsGraphic oGraphic in m_oInsp.GraphicList)
				{
					// Prefix test: the label is cut to the typed length, then compared
					// case-sensitively. Typed "AB" matches label "ABC1"; label "A" becomes "A" and
					// does not match. Empty typed text matches every graphic.
					string strLabel = oGraphic.Label.Substring(0, Math.Min(txtText.Text.Length, oGraphic.Label.Length));
					if (Operators.CompareString(txtText.Text, strLabel, false) == 0)
					{
						alGraphics.Add(oGraphic);
					}
				}
			}

			foreach (clsGraphic oGraphic in alGraphics)
			{
				// The question is asked only at the first graphic flagged IsInValvaRia; its answer
				// then holds for every later one. OK chooses "DELETEOBSERVATION", anything else
				// "DELETED".
				if (oGraphic.IsInValvaRia & bAskedIfDeleteInValvaRia)
				{
					var oMsg3 = new dlgMsg(strDeleteObsInValvaria.Text, Text, false, true);
					if (oMsg3.ShowDialog() == DialogResult.OK)
					{
						strDeleteInValvaRia = "DELETEOBSERVATION";
						bAskedIfDeleteInValvaRia = false;
					}
					else
					{
						strDeleteInValvaRia = "DELETED";
						bAskedIfDeleteInValvaRia = false;
					}
				}

				// The string is built before the graphic is removed. A flagged graphic always has
				// an answer by now, because the question is asked earlier in the same pass.
				string strString = oGraphic.ValvaRiaString();
				if (oGraphic.IsInValvaRia & Operators.CompareString(strDeleteInValvaRia, "", false) != 0)
				{
					frmBase.SE.SendMsgToValvaRia(strDeleteInValvaRia, strString);
				}

				// The loop runs over alGraphics, not GraphicList, so this removal does not disturb
				// the enumeration.
				m_oInsp.GraphicList.Remove(oGraphic);
			}

			// Runs even when nothing matched. The layer list is rebuilt and the selection cleared,
			// because the selected graphic may have been removed.
			m_oInsp.UpdateGraphicsLayerList();
			m_oInsp.SelectedGraphic = null;
			m_oMain.SaveEnabled = true;
			// The multiple-delete menu item stays enabled only while graphics remain.
			m_oMain.UltraToolbarsManager1.Tools["Menu1.mnuEdit.mnuDeleteMultiple"].SharedProps.Enabled = m_oInsp.GraphicList.Count > 0;
			frmBase.SE.SyncForms(m_oMain, true, true);
			m_oMain.Tool = TORLATIX.ScanEx.Base.VB.enmGraphicTool.None;
			Invalidate();
			// Setting DialogResult closes the modal dialog with OK; the early returns above keep
			// it open.
			DialogResult = DialogResult.OK;
		}

		private void radDeleteByObs_CheckedChanged(object sender, EventArgs e)
		{
			// The three handlers set the same states from the radio buttons, so only the chosen
			// mode's inputs are enabled. radDeleteAll has no handler, but checking it unchecks
			// another button, whose handler then runs.
			txtFrom.Enabled = radDeleteByDist.Checked;
			txtTo.Enabled = radDeleteByDist.Checked;
			txtText.Enabled = radDeleteByObs.Checked;
			cboLayer.Enabled = radDeleteByLayer.Checked;
		}

		private void radDeleteByDist_CheckedChanged(object sender, EventArgs e)
		{
			txtFrom.Enabled = radDeleteByDist.Checked;
			txtTo.Enabled = radDeleteByDist.Checked;
			txtText.Enabled = radDeleteByObs.Checked;
			cboLayer.Enabled = radDeleteByLayer.Checked;
		}

		private void radLayer_CheckedChanged(object sender, EventArgs e)
		{
			txtFrom.Enabled = radDeleteByDist.Checked;
			txtTo.Enabled = radDeleteByDist.Checked;
			txtText.Enabled = radDeleteByObs.Checked;
			cboLayer.Enabled = radDeleteByLayer.Checked;
			// Choosing the first layer keeps cboLayer.Text from being empty. This also runs when
			// the button is unchecked, resetting the choice.
			if (cboLayer.Items.Count > 0)
			{
				cboLayer.SelectedIndex = 0;
			}
		}
	}
}
