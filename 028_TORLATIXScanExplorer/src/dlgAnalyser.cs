/*
 * Shows a modal dialog where the user sets how detected joints and laterals become graphics:
 * whether to insert each kind, the minimum lateral probability, observation text and code, pen,
 * and graphic shape. The constructor stores the caller's probability step, per-level lateral
 * counts and totals. OnLoad fills the controls from frmBase.SE.AnalyserSettings and those counts.
 * btnOK_Click writes the edited values back into the same settings object. The pen buttons open
 * dlgPen on the settings' pen fields by reference and paint a sample line with the current pen.
 * Text, check box and combo values are written back only in btnOK_Click.
 */
using TORLATIX.ScanEx.Base.VB;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TORLATIX.ScanExplorer
{
	/// <summary>
	/// Designer-style form: each control lives in a private field reached through a same-named
	/// virtual property, and setters that need events attach the handlers when the control is
	/// assigned.
	/// </summary>
	[DesignerGenerated]
	internal class dlgAnalyser : Form
	{
		/// <summary>
		/// Nothing in InitializeComponent assigns this container, so it stays null and the null
		/// check in Dispose skips it.
		/// </summary>
		private IContainer components;

		/// <summary>
		/// Backing field for the lblPen property; the other underscore fields below follow the same
		/// pattern.
		/// </summary>
		[AccessedThroughProperty("lblPen")]
		private Label _lblPen;

		[AccessedThroughProperty("lblLabel")]
		private Label _lblLabel;

		[AccessedThroughProperty("btnCancel")]
		private Button _btnCancel;

		[AccessedThroughProperty("btnOK")]
		private Button _btnOK;

		[AccessedThroughProperty("lblObsCode")]
		private Label _lblObsCode;

		[AccessedThroughProperty("grpLaterals")]
		private GroupBox _grpLaterals;

		[AccessedThroughProperty("txtCodeLaterals")]
		private TextBox _txtCodeLaterals;

		[AccessedThroughProperty("btnPenLaterals")]
		private Button _btnPenLaterals;

		[AccessedThroughProperty("txtLabelLaterals")]
		private TextBox _txtLabelLaterals;

		[AccessedThroughProperty("txtCodeJoints")]
		private TextBox _txtCodeJoints;

		[AccessedThroughProperty("btnPenJoints")]
		private Button _btnPenJoints;

		[AccessedThroughProperty("txtLabelJoint")]
		private TextBox _txtLabelJoint;

		[AccessedThroughProperty("grpJoints")]
		private GroupBox _grpJoints;

		[AccessedThroughProperty("cboGraphicLaterals")]
		private ComboBox _cboGraphicLaterals;

		[AccessedThroughProperty("cboGraphicJoints")]
		private ComboBox _cboGraphicJoints;

		[AccessedThroughProperty("lblGraphic")]
		private Label _lblGraphic;

		[AccessedThroughProperty("lblLinkToValvaRia")]
		private Label _lblLinkToValvaRia;

		[AccessedThroughProperty("chkLinkValvaRiaLaterals")]
		private CheckBox _chkLinkValvaRiaLaterals;

		[AccessedThroughProperty("chkLinkValvaRiaJoints")]
		private CheckBox _chkLinkValvaRiaJoints;

		[AccessedThroughProperty("lblProbability")]
		private Label _lblProbability;

		[AccessedThroughProperty("lblNumCandidates")]
		private Label _lblNumCandidates;

		[AccessedThroughProperty("txtNumFoundLaterals")]
		private TextBox _txtNumFoundLaterals;

		[AccessedThroughProperty("cboProbabilty")]
		private ComboBox _cboProbabilty;

		[AccessedThroughProperty("txtNumFoundJoints")]
		private TextBox _txtNumFoundJoints;

		[AccessedThroughProperty("grpStr")]
		private GroupBox _grpStr;

		[AccessedThroughProperty("strRectangle")]
		private Label _strRectangle;

		[AccessedThroughProperty("strMeasure3D")]
		private Label _strMeasure3D;

		[AccessedThroughProperty("strEllipse")]
		private Label _strEllipse;

		[AccessedThroughProperty("strLateral")]
		private Label _strLateral;

		[AccessedThroughProperty("strJoint")]
		private Label _strJoint;

		[AccessedThroughProperty("chkInsertLaterals")]
		private CheckBox _chkInsertLaterals;

		[AccessedThroughProperty("chkInsertJoints")]
		private CheckBox _chkInsertJoints;

		[AccessedThroughProperty("lblInsertGraphics")]
		private Label _lblInsertGraphics;

		/// <summary>
		/// Main form, stored only so it can be handed on to each dlgPen this dialog opens.
		/// </summary>
		private frmMain m_oMain;

		/// <summary>
		/// Width in percent of one probability level: combo index i stands for i * m_iProbStep
		/// percent. It must be non-zero, because OnLoad divides by it.
		/// </summary>
		private int m_iProbStep;

		/// <summary>
		/// One count per probability level, shown in brackets beside each combo item; its length
		/// sets how many items cboProbabilty gets. The caller's array is held by reference, not
		/// copied.
		/// </summary>
		private int[] m_iLateralProbCnt;

		/// <summary>
		/// Total joints found; zero disables the Joints group and clears its insert check box in
		/// OnLoad.
		/// </summary>
		private int m_iNumJoints;

		/// <summary>
		/// Total laterals found; zero disables the Laterals group and clears its insert check box
		/// in OnLoad.
		/// </summary>
		private int m_iNumLaterals;

		internal virtual Label lblPen
		{
			get
			{
				return _lblPen;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblPen = value;
			}
		}

		internal virtual Label lblLabel
		{
			get
			{
				return _lblLabel;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblLabel = value;
			}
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
				// Detaches btnOK_Click from the old button before attaching it to the new one, so
				// replacing the control never leaves two subscriptions. Assigning the button in
				// InitializeComponent is what hooks up the handler.
				EventHandler value2 = btnOK_Click;
				Button button = _btnOK;
				if (button != null)
				{
					button.Click -= value2;
				}
				_btnOK = value;
				button = _btnOK;
				if (button != null)
				{
					button.Click += value2;
				}
			}
		}

		internal virtual Label lblObsCode
		{
			get
			{
				return _lblObsCode;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblObsCode = value;
			}
		}

		internal virtual GroupBox grpLaterals
		{
			get
			{
				return _grpLaterals;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_grpLaterals = value;
			}
		}

		internal virtual TextBox txtCodeLaterals
		{
			get
			{
				return _txtCodeLaterals;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtCodeLaterals = value;
			}
		}

		internal virtual Button btnPenLaterals
		{
			get
			{
				return _btnPenLaterals;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				// Rewires both Click and Paint, so the pen sample keeps drawing on whichever
				// button instance is current.
				EventHandler value2 = btnPenLaterals_Click;
				PaintEventHandler value3 = btnPenLaterals_Paint;
				Button button = _btnPenLaterals;
				if (button != null)
				{
					button.Click -= value2;
					button.Paint -= value3;
				}
				_btnPenLaterals = value;
				button = _btnPenLaterals;
				if (button != null)
				{
					button.Click += value2;
					button.Paint += value3;
				}
			}
		}

		internal virtual TextBox txtLabelLaterals
		{
			get
			{
				return _txtLabelLaterals;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtLabelLaterals = value;
			}
		}

		internal virtual TextBox txtCodeJoints
		{
			get
			{
				return _txtCodeJoints;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtCodeJoints = value;
			}
		}

		internal virtual Button btnPenJoints
		{
			get
			{
				return _btnPenJoints;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				// Same rewiring as the laterals pen button, using the joint handlers.
				EventHandler value2 = btnPenJoints_Click;
				PaintEventHandler value3 = btnPenJoints_Paint;
				Button button = _btnPenJoints;
				if (button != null)
				{
					button.Click -= value2;
					button.Paint -= value3;
				}
				_btnPenJoints = value;
				button = _btnPenJoints;
				if (button != null)
				{
					button.Click += value2;
					button.Paint += value3;
				}
			}
		}

		internal virtual TextBox txtLabelJoint
		{
			get
			{
				return _txtLabelJoint;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtLabelJoint = value;
			}
		}

		internal virtual GroupBox grpJoints
		{
			get
			{
				return _grpJoints;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_grpJoints = value;
			}
		}

		internal virtual ComboBox cboGraphicLaterals
		{
			get
			{
				return _cboGraphicLaterals;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_cboGraphicLaterals = value;
			}
		}

		internal virtual ComboBox cboGraphicJoints
		{
			get
			{
				return _cboGraphicJoints;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_cboGraphicJoints = value;
			}
		}

		internal virtual Label lblGraphic
		{
			get
			{
				return _lblGraphic;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblGraphic = value;
			}
		}

		internal virtual Label lblLinkToValvaRia
		{
			get
			{
				return _lblLinkToValvaRia;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblLinkToValvaRia = value;
			}
		}

		internal virtual CheckBox chkLinkValvaRiaLaterals
		{
			get
			{
				return _chkLinkValvaRiaLaterals;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_chkLinkValvaRiaLaterals = value;
			}
		}

		internal virtual CheckBox chkLinkValvaRiaJoints
		{
			get
			{
				return _chkLinkValvaRiaJoints;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_chkLinkValvaRiaJoints = value;
			}
		}

		internal virtual Label lblProbability
		{
			get
			{
				return _lblProbability;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblProbability = value;
			}
		}

		internal virtual Label lblNumCandidates
		{
			get
			{
				return _lblNumCandidates;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblNumCandidates = value;
			}
		}

		internal virtual TextBox txtNumFoundLaterals
		{
			get
			{
				return _txtNumFoundLaterals;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtNumFoundLaterals = value;
			}
		}

		internal virtual ComboBox cboProbabilty
		{
			get
			{
				return _cboProbabilty;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_cboProbabilty = value;
			}
		}

		internal virtual TextBox txtNumFoundJoints
		{
			get
			{
				return _txtNumFoundJoints;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtNumFoundJoints = value;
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

		internal virtual Label strRectangle
		{
			get
			{
				return _strRectangle;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_strRectangle = value;
			}
		}

		internal virtual Label strMeasure3D
		{
			get
			{
				return _strMeasure3D;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_strMeasure3D = value;
			}
		}

		internal virtual Label strEllipse
		{
			get
			{
				return _strEllipse;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_strEllipse = value;
			}
		}

		internal virtual Label strLateral
		{
			get
			{
				return _strLateral;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_strLateral = value;
			}
		}

		internal virtual Label strJoint
		{
			get
			{
				return _strJoint;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_strJoint = value;
			}
		}

		internal virtual CheckBox chkInsertLaterals
		{
			get
			{
				return _chkInsertLaterals;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_chkInsertLaterals = value;
			}
		}

		internal virtual CheckBox chkInsertJoints
		{
			get
			{
				return _chkInsertJoints;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_chkInsertJoints = value;
			}
		}

		internal virtual Label lblInsertGraphics
		{
			get
			{
				return _lblInsertGraphics;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblInsertGraphics = value;
			}
		}

		/// <summary>
		/// Frees the component container when disposing, then lets the base form release its
		/// controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the fixed layout. grpStr sits at x=520, outside the 476-wide client area, and its
		/// labels are hidden. Their Text values serve only as display strings: default observation
		/// texts and the graphic names that OnLoad adds and btnOK_Click compares. The placeholder
		/// texts in the text boxes are overwritten in OnLoad. btnCancel closes through its Cancel
		/// DialogResult, while btnOK has none and relies on btnOK_Click.
		/// </summary>
		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			lblPen = new Label();
			lblLabel = new Label();
			btnCancel = new Button();
			btnOK = new Button();
			lblObsCode = new Label();
			grpLaterals = new GroupBox();
			chkInsertLaterals = new CheckBox();
			txtNumFoundLaterals = new TextBox();
			cboProbabilty = new ComboBox();
			chkLinkValvaRiaLaterals = new CheckBox();
			cboGraphicLaterals = new ComboBox();
			txtCodeLaterals = new TextBox();
			btnPenLaterals = new Button();
			txtLabelLaterals = new TextBox();
			grpJoints = new GroupBox();
			chkInsertJoints = new CheckBox();
			txtNumFoundJoints = new TextBox();
			cboGraphicJoints = new ComboBox();
			txtCodeJoints = new TextBox();
			btnPenJoints = new Button();
			txtLabelJoint = new TextBox();
			chkLinkValvaRiaJoints = new CheckBox();
			lblGraphic = new Label();
			lblLinkToValvaRia = new Label();
			lblProbability = new Label();
			lblNumCandidates = new Label();
			grpStr = new GroupBox();
			strJoint = new Label();
			strLateral = new Label();
			strEllipse = new Label();
			strMeasure3D = new Label();
			strRectangle = new Label();
			lblInsertGraphics = new Label();
			grpLaterals.SuspendLayout();
			grpJoints.SuspendLayout();
			grpStr.SuspendLayout();
			SuspendLayout();
			lblPen.Location = new Point(8, 130);
			lblPen.Name = "lblPen";
			lblPen.Size = new Size(208, 16);
			lblPen.TabIndex = 22;
			lblPen.Text = "Pen:";
			lblPen.TextAlign = ContentAlignment.MiddleRight;
			lblLabel.Location = new Point(8, 106);
			lblLabel.Name = "lblLabel";
			lblLabel.Size = new Size(208, 16);
			lblLabel.TabIndex = 20;
			lblLabel.Text = "Observation Text:";
			lblLabel.TextAlign = ContentAlignment.MiddleRight;
			btnCancel.Anchor = AnchorStyles.Bottom;
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnCancel.Image = My.Resources.Resources.not_ok;
			btnCancel.Location = new Point(157, 247);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new Size(75, 44);
			btnCancel.TabIndex = 4;
			btnOK.Anchor = AnchorStyles.Bottom;
			btnOK.Image = My.Resources.Resources.ok;
			btnOK.Location = new Point(258, 247);
			btnOK.Name = "btnOK";
			btnOK.Size = new Size(75, 44);
			btnOK.TabIndex = 0;
			lblObsCode.Location = new Point(8, 154);
			lblObsCode.Name = "lblObsCode";
			lblObsCode.Size = new Size(208, 16);
			lblObsCode.TabIndex = 33;
			lblObsCode.Text = "Observation Code:";
			lblObsCode.TextAlign = ContentAlignment.MiddleRight;
			grpLaterals.Controls.Add(chkInsertLaterals);
			grpLaterals.Controls.Add(txtNumFoundLaterals);
			grpLaterals.Controls.Add(cboProbabilty);
			grpLaterals.Controls.Add(chkLinkValvaRiaLaterals);
			grpLaterals.Controls.Add(cboGraphicLaterals);
			grpLaterals.Controls.Add(txtCodeLaterals);
			grpLaterals.Controls.Add(btnPenLaterals);
			grpLaterals.Controls.Add(txtLabelLaterals);
			grpLaterals.Location = new Point(216, 16);
			grpLaterals.Name = "grpLaterals";
			grpLaterals.Size = new Size(120, 216);
			grpLaterals.TabIndex = 34;
			grpLaterals.TabStop = false;
			grpLaterals.Text = "Laterals";
			chkInsertLaterals.Location = new Point(8, 16);
			chkInsertLaterals.Name = "chkInsertLaterals";
			chkInsertLaterals.Size = new Size(16, 16);
			chkInsertLaterals.TabIndex = 45;
			txtNumFoundLaterals.Location = new Point(8, 64);
			txtNumFoundLaterals.Name = "txtNumFoundLaterals";
			txtNumFoundLaterals.ReadOnly = true;
			txtNumFoundLaterals.Size = new Size(104, 20);
			txtNumFoundLaterals.TabIndex = 44;
			txtNumFoundLaterals.TabStop = false;
			txtNumFoundLaterals.Text = "txtFoundLaterals";
			cboProbabilty.DropDownStyle = ComboBoxStyle.DropDownList;
			cboProbabilty.Location = new Point(8, 40);
			cboProbabilty.Name = "cboProbabilty";
			cboProbabilty.Size = new Size(104, 21);
			cboProbabilty.TabIndex = 0;
			chkLinkValvaRiaLaterals.Location = new Point(8, 192);
			chkLinkValvaRiaLaterals.Name = "chkLinkValvaRiaLaterals";
			chkLinkValvaRiaLaterals.Size = new Size(16, 16);
			chkLinkValvaRiaLaterals.TabIndex = 39;
			chkLinkValvaRiaLaterals.Visible = false;
			cboGraphicLaterals.DropDownStyle = ComboBoxStyle.DropDownList;
			cboGraphicLaterals.Location = new Point(8, 160);
			cboGraphicLaterals.Name = "cboGraphicLaterals";
			cboGraphicLaterals.Size = new Size(104, 21);
			cboGraphicLaterals.TabIndex = 3;
			txtCodeLaterals.Location = new Point(8, 136);
			txtCodeLaterals.Name = "txtCodeLaterals";
			txtCodeLaterals.Size = new Size(104, 20);
			txtCodeLaterals.TabIndex = 2;
			txtCodeLaterals.Text = "txtCodeLaterals";
			btnPenLaterals.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			btnPenLaterals.Location = new Point(8, 112);
			btnPenLaterals.Name = "btnPenLaterals";
			btnPenLaterals.Size = new Size(104, 20);
			btnPenLaterals.TabIndex = 33;
			btnPenLaterals.TabStop = false;
			txtLabelLaterals.Location = new Point(8, 88);
			txtLabelLaterals.Name = "txtLabelLaterals";
			txtLabelLaterals.Size = new Size(104, 20);
			txtLabelLaterals.TabIndex = 1;
			txtLabelLaterals.Text = "txtLabelLaterals";
			grpJoints.Controls.Add(chkInsertJoints);
			grpJoints.Controls.Add(txtNumFoundJoints);
			grpJoints.Controls.Add(cboGraphicJoints);
			grpJoints.Controls.Add(txtCodeJoints);
			grpJoints.Controls.Add(btnPenJoints);
			grpJoints.Controls.Add(txtLabelJoint);
			grpJoints.Controls.Add(chkLinkValvaRiaJoints);
			grpJoints.Location = new Point(344, 16);
			grpJoints.Name = "grpJoints";
			grpJoints.Size = new Size(120, 216);
			grpJoints.TabIndex = 35;
			grpJoints.TabStop = false;
			grpJoints.Text = "Joints";
			chkInsertJoints.Location = new Point(8, 16);
			chkInsertJoints.Name = "chkInsertJoints";
			chkInsertJoints.Size = new Size(16, 16);
			chkInsertJoints.TabIndex = 46;
			txtNumFoundJoints.Location = new Point(8, 64);
			txtNumFoundJoints.Name = "txtNumFoundJoints";
			txtNumFoundJoints.ReadOnly = true;
			txtNumFoundJoints.Size = new Size(104, 20);
			txtNumFoundJoints.TabIndex = 44;
			txtNumFoundJoints.TabStop = false;
			txtNumFoundJoints.Text = "txtFoundJoints";
			cboGraphicJoints.DropDownStyle = ComboBoxStyle.DropDownList;
			cboGraphicJoints.Location = new Point(8, 160);
			cboGraphicJoints.Name = "cboGraphicJoints";
			cboGraphicJoints.Size = new Size(104, 21);
			cboGraphicJoints.TabIndex = 2;
			txtCodeJoints.Location = new Point(8, 136);
			txtCodeJoints.Name = "txtCodeJoints";
			txtCodeJoints.Size = new Size(104, 20);
			txtCodeJoints.TabIndex = 1;
			txtCodeJoints.Text = "txtCodeJoints";
			btnPenJoints.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			btnPenJoints.Location = new Point(8, 112);
			btnPenJoints.Name = "btnPenJoints";
			btnPenJoints.Size = new Size(104, 20);
			btnPenJoints.TabIndex = 34;
			btnPenJoints.TabStop = false;
			txtLabelJoint.Location = new Point(8, 88);
			txtLabelJoint.Name = "txtLabelJoint";
			txtLabelJoint.Size = new Size(104, 20);
			txtLabelJoint.TabIndex = 0;
			txtLabelJoint.Text = "txtLabelJoint";
			chkLinkValvaRiaJoints.Location = new Point(8, 192);
			chkLinkValvaRiaJoints.Name = "chkLinkValvaRiaJoints";
			chkLinkValvaRiaJoints.Size = new Size(16, 16);
			chkLinkValvaRiaJoints.TabIndex = 40;
			chkLinkValvaRiaJoints.Visible = false;
			lblGraphic.Location = new Point(8, 178);
			lblGraphic.Name = "lblGraphic";
			lblGraphic.Size = new Size(208, 16);
			lblGraphic.TabIndex = 36;
			lblGraphic.Text = "Graphic Type:";
			lblGraphic.TextAlign = ContentAlignment.MiddleRight;
			lblLinkToValvaRia.Location = new Point(8, 208);
			lblLinkToValvaRia.Name = "lblLinkToValvaRia";
			lblLinkToValvaRia.Size = new Size(208, 16);
			lblLinkToValvaRia.TabIndex = 38;
			lblLinkToValvaRia.Text = "Link to ValvaRia:";
			lblLinkToValvaRia.TextAlign = ContentAlignment.MiddleRight;
			lblLinkToValvaRia.Visible = false;
			lblProbability.Location = new Point(8, 58);
			lblProbability.Name = "lblProbability";
			lblProbability.Size = new Size(208, 16);
			lblProbability.TabIndex = 39;
			lblProbability.Text = "Min. probability (# found):";
			lblProbability.TextAlign = ContentAlignment.MiddleRight;
			lblNumCandidates.Location = new Point(8, 82);
			lblNumCandidates.Name = "lblNumCandidates";
			lblNumCandidates.Size = new Size(208, 16);
			lblNumCandidates.TabIndex = 40;
			lblNumCandidates.Text = "Total No. of candidates:";
			lblNumCandidates.TextAlign = ContentAlignment.MiddleRight;
			grpStr.Controls.Add(strJoint);
			grpStr.Controls.Add(strLateral);
			grpStr.Controls.Add(strEllipse);
			grpStr.Controls.Add(strMeasure3D);
			grpStr.Controls.Add(strRectangle);
			grpStr.Location = new Point(520, 16);
			grpStr.Name = "grpStr";
			grpStr.Size = new Size(232, 216);
			grpStr.TabIndex = 41;
			grpStr.TabStop = false;
			grpStr.Text = "to be translated";
			strJoint.Location = new Point(8, 80);
			strJoint.Name = "strJoint";
			strJoint.Size = new Size(216, 16);
			strJoint.TabIndex = 43;
			strJoint.Text = "Joint";
			strJoint.Visible = false;
			strLateral.Location = new Point(8, 64);
			strLateral.Name = "strLateral";
			strLateral.Size = new Size(216, 16);
			strLateral.TabIndex = 42;
			strLateral.Text = "Lateral";
			strLateral.Visible = false;
			strEllipse.Location = new Point(8, 32);
			strEllipse.Name = "strEllipse";
			strEllipse.Size = new Size(216, 16);
			strEllipse.TabIndex = 41;
			strEllipse.Text = "Ellipse";
			strEllipse.Visible = false;
			strMeasure3D.Location = new Point(8, 48);
			strMeasure3D.Name = "strMeasure3D";
			strMeasure3D.Size = new Size(216, 16);
			strMeasure3D.TabIndex = 40;
			strMeasure3D.Text = "Measure 3D";
			strMeasure3D.Visible = false;
			strRectangle.Location = new Point(8, 16);
			strRectangle.Name = "strRectangle";
			strRectangle.Size = new Size(216, 16);
			strRectangle.TabIndex = 39;
			strRectangle.Text = "Rectangle";
			strRectangle.Visible = false;
			lblInsertGraphics.Location = new Point(8, 32);
			lblInsertGraphics.Name = "lblInsertGraphics";
			lblInsertGraphics.Size = new Size(208, 16);
			lblInsertGraphics.TabIndex = 42;
			lblInsertGraphics.Text = "Insert new graphics:";
			lblInsertGraphics.TextAlign = ContentAlignment.MiddleRight;
			base.AutoScaleBaseSize = new Size(5, 13);
			base.ClientSize = new Size(476, 298);
			base.Controls.Add(lblInsertGraphics);
			base.Controls.Add(grpStr);
			base.Controls.Add(lblNumCandidates);
			base.Controls.Add(lblProbability);
			base.Controls.Add(lblLinkToValvaRia);
			base.Controls.Add(lblGraphic);
			base.Controls.Add(grpJoints);
			base.Controls.Add(grpLaterals);
			base.Controls.Add(lblObsCode);
			base.Controls.Add(btnOK);
			base.Controls.Add(lblPen);
			base.Controls.Add(lblLabel);
			base.Controls.Add(btnCancel);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			base.Name = "dlgAnalyser";
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Scan Analyser: Graphic creation settings for detected objects";
			grpLaterals.ResumeLayout(false);
			grpLaterals.PerformLayout();
			grpJoints.ResumeLayout(false);
			grpJoints.PerformLayout();
			grpStr.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// InitializeComponent runs first so the controls exist before OnLoad reads the stored
		/// arguments.
		/// </summary>
		internal dlgAnalyser(frmMain main, int iProbStep, int[] arrLateralProbCnt, int iNumJoints, int iNumLaterlas)
		{
			InitializeComponent();
			base.Icon = My.Resources.Resources.ScanEx;
			m_oMain = main;
			m_iProbStep = iProbStep;
			m_iLateralProbCnt = arrLateralProbCnt;
			m_iNumJoints = iNumJoints;
			m_iNumLaterals = iNumLaterlas;
		}

		/// <summary>
		/// Loads settings into the controls once the form is loading. It runs after the constructor
		/// has stored the counts and step it depends on.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The non-short-circuit & evaluates both sides. The box is checked only when the
			// stored setting is on and at least one joint was found.
			chkInsertJoints.Checked = (frmBase.SE.AnalyserSettings.bInsertJoints & m_iNumJoints > 0);
			chkInsertLaterals.Checked = (frmBase.SE.AnalyserSettings.bInsertLaterals & m_iNumLaterals > 0);
			grpJoints.Enabled = (m_iNumJoints > 0);
			grpLaterals.Enabled = (m_iNumLaterals > 0);
			int maxProbability = 0;
			checked
			{
				// Builds one item per level and tracks the highest level with a non-zero count.
				// Example: step 10, index 3, count 4 adds "30% (4)". With an empty array, no items
				// are added and maxProbability stays 0. The checked block makes an overflowing
				// index * step throw OverflowException.
				int lastIndex = m_iLateralProbCnt.Length - 1;
				int index = 0;
				while (true)
				{
					if (index > lastIndex)
					{
						break;
					}
					cboProbabilty.Items.Add(Conversions.ToString(index * m_iProbStep) + "% (" + m_iLateralProbCnt[index].ToString() + ")");
					if (m_iLateralProbCnt[index] != 0 && index * m_iProbStep > maxProbability)
					{
						maxProbability = index * m_iProbStep;
					}
					index++;
				}
				// If no lateral was found at or above the stored minimum, the selection drops to
				// the highest level that has any candidates, so the dialog never opens on a level
				// listing zero. Example: step 10, counts {5, 3, 0, 0}, stored minimum 30, gives
				// maxProbability = 10 and index 1 ("10% (3)"). With all counts zero, maxProbability
				// stays 0 and index 0 is chosen.
				if (maxProbability < frmBase.SE.AnalyserSettings.iMinLateralProbabilty)
				{
					cboProbabilty.SelectedIndex = maxProbability / m_iProbStep;
				}
				else
				{
					// Integer division rounds an off-step stored minimum down, so 25 with step 10
					// selects index 2 (20%). Since maxProbability is at most (Length - 1) * step, this index
					// stays within the list whenever the stored value is not negative.
					cboProbabilty.SelectedIndex = frmBase.SE.AnalyserSettings.iMinLateralProbabilty / m_iProbStep;
				}
				// An empty stored label falls back to the hidden strJoint text, so a translated
				// "Joint" becomes the default.
				txtLabelJoint.Text = frmBase.SE.AnalyserSettings.sLabelJoint;
				if (Operators.CompareString(txtLabelJoint.Text, "", TextCompare: false) == 0)
				{
					txtLabelJoint.Text = strJoint.Text;
				}
				// Same fallback for laterals, using the strLateral text.
				txtLabelLaterals.Text = frmBase.SE.AnalyserSettings.sLabelLateral;
				if (Operators.CompareString(txtLabelLaterals.Text, "", TextCompare: false) == 0)
				{
					txtLabelLaterals.Text = strLateral.Text;
				}
				// Codes have no fallback and may stay empty.
				txtCodeJoints.Text = frmBase.SE.AnalyserSettings.sCodeJoint;
				txtCodeLaterals.Text = frmBase.SE.AnalyserSettings.sCodeLateral;
				txtNumFoundJoints.Text = m_iNumJoints.ToString();
				txtNumFoundLaterals.Text = m_iNumLaterals.ToString();
				// The items are added in the order Rectangle, Ellipse, Measure3D, which the
				// switches below rely on: indices 0, 1 and 2 map to those enum values.
				cboGraphicJoints.Items.Add(strRectangle.Text);
				cboGraphicJoints.Items.Add(strEllipse.Text);
				cboGraphicJoints.Items.Add(strMeasure3D.Text);
				cboGraphicLaterals.Items.Add(strRectangle.Text);
				cboGraphicLaterals.Items.Add(strEllipse.Text);
				cboGraphicLaterals.Items.Add(strMeasure3D.Text);
				// A stored value outside the three cases leaves no item selected.
				// cboGraphicJoints.Text is then empty, and btnOK_Click keeps the stored enum
				// unchanged.
				switch (frmBase.SE.AnalyserSettings.eGraphicJoint)
				{
				case enmGraphicTool.Rect:
					cboGraphicJoints.SelectedIndex = 0;
					break;
				case enmGraphicTool.Ellipse:
					cboGraphicJoints.SelectedIndex = 1;
					break;
				case enmGraphicTool.Measure3D:
					cboGraphicJoints.SelectedIndex = 2;
					break;
				}
				// Same mapping for laterals, with the same no-selection case for other enum
				// values.
				switch (frmBase.SE.AnalyserSettings.eGraphicLateral)
				{
				case enmGraphicTool.Rect:
					cboGraphicLaterals.SelectedIndex = 0;
					break;
				case enmGraphicTool.Ellipse:
					cboGraphicLaterals.SelectedIndex = 1;
					break;
				case enmGraphicTool.Measure3D:
					cboGraphicLaterals.SelectedIndex = 2;
					break;
				}
				btnOK.Focus();
			}
		}

		/// <summary>
		/// Copies every control value back into frmBase.SE.AnalyserSettings, then closes the dialog
		/// with OK. Cancel never reaches this code.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			frmBase.SE.AnalyserSettings.bInsertJoints = chkInsertJoints.Checked;
			frmBase.SE.AnalyserSettings.bInsertLaterals = chkInsertLaterals.Checked;
			// Semicolons become spaces, so stored labels and codes never contain ';'. Example:
			// "A;B" is saved as "A B".
			frmBase.SE.AnalyserSettings.sLabelJoint = txtLabelJoint.Text.Replace(";", " ");
			frmBase.SE.AnalyserSettings.sLabelLateral = txtLabelLaterals.Text.Replace(";", " ");
			frmBase.SE.AnalyserSettings.sCodeJoint = txtCodeJoints.Text.Replace(";", " ");
			frmBase.SE.AnalyserSettings.sCodeLateral = txtCodeLaterals.Text.Replace(";", " ");
			// The shape is matched by its display text, which is the same hidden-label text OnLoad
			// put into the combo. That keeps the match working after translation. If nothing
			// matches, the previous enum value is kept.
			string jointGraphic = cboGraphicJoints.Text;
			if (Operators.CompareString(jointGraphic, strRectangle.Text, TextCompare: false) == 0)
			{
				frmBase.SE.AnalyserSettings.eGraphicJoint = enmGraphicTool.Rect;
			}
			else if (Operators.CompareString(jointGraphic, strEllipse.Text, TextCompare: false) == 0)
			{
				frmBase.SE.AnalyserSettings.eGraphicJoint = enmGraphicTool.Ellipse;
			}
			else if (Operators.CompareString(jointGraphic, strMeasure3D.Text, TextCompare: false) == 0)
			{
				frmBase.SE.AnalyserSettings.eGraphicJoint = enmGraphicTool.Measure3D;
			}
			// Same text-to-enum matching for the lateral graphic.
			string lateralGraphic = cboGraphicLaterals.Text;
			if (Operators.CompareString(lateralGraphic, strRectangle.Text, TextCompare: false) == 0)
			{
				frmBase.SE.AnalyserSettings.eGraphicLateral = enmGraphicTool.Rect;
			}
			else if (Operators.CompareString(lateralGraphic, strEllipse.Text, TextCompare: false) == 0)
			{
				frmBase.SE.AnalyserSettings.eGraphicLateral = enmGraphicTool.Ellipse;
			}
			else if (Operators.CompareString(lateralGraphic, strMeasure3D.Text, TextCompare: false) == 0)
			{
				frmBase.SE.AnalyserSettings.eGraphicLateral = enmGraphicTool.Measure3D;
			}
			// Stores the level as a percentage, always a multiple of the step. Example: index 2
			// with step 10 stores 20. OnLoad divides it back into an index next time.
			frmBase.SE.AnalyserSettings.iMinLateralProbabilty = checked(cboProbabilty.SelectedIndex * m_iProbStep);
			// Setting DialogResult ends the modal ShowDialog call, which returns OK to the caller.
			base.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private void btnPenJoints_Click(object sender, EventArgs e)
		{
			// Joints pass the free frame size; the lateral button passes fix4To3Top instead. Both
			// are passed by reference along with the settings pen.
			clsGraphic.eFrameSize fixedFrameSize = clsGraphic.eFrameSize.free;
			dlgPen dlgPen = new dlgPen(ref frmBase.SE.AnalyserSettings.oPenJoints, ref fixedFrameSize, m_oMain);
			// Translation runs before the pen dialog is shown, so it opens already translated.
			frmBase.SE.Translator.Translate(dlgPen);
			dlgPen.ShowDialog(this);
			// A form shown with ShowDialog is not disposed on close, so it is disposed here
			// explicitly.
			dlgPen.Dispose();
			// Invalidate raises Paint, which redraws the sample line with whatever pen the
			// settings now hold.
			btnPenJoints.Invalidate();
		}

		private void btnPenLaterals_Click(object sender, EventArgs e)
		{
			clsGraphic.eFrameSize fixedFrameSize = clsGraphic.eFrameSize.fix4To3Top;
			dlgPen dlgPen = new dlgPen(ref frmBase.SE.AnalyserSettings.oPenLaterals, ref fixedFrameSize, m_oMain);
			frmBase.SE.Translator.Translate(dlgPen);
			dlgPen.ShowDialog(this);
			dlgPen.Dispose();
			btnPenLaterals.Invalidate();
		}

		/// <summary>
		/// Draws a horizontal sample line at y=10, inset 5 pixels from each side. On the 104-wide
		/// button it runs from x=5 to x=99.
		/// </summary>
		private void btnPenJoints_Paint(object sender, PaintEventArgs e)
		{
			checked
			{
				e.Graphics.DrawLine(frmBase.SE.AnalyserSettings.oPenJoints, 5, 10, btnPenJoints.Width - 5, 10);
			}
		}

		/// <summary>
		/// Same sample line as for joints, drawn with the lateral pen.
		/// </summary>
		private void btnPenLaterals_Paint(object sender, PaintEventArgs e)
		{
			checked
			{
				e.Graphics.DrawLine(frmBase.SE.AnalyserSettings.oPenLaterals, 5, 10, btnPenLaterals.Width - 5, 10);
			}
		}
	}
}
