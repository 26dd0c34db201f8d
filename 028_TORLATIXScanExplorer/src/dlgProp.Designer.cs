using Microsoft.VisualBasic;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX;
using TORLATIX.Core;
using TORLATIX.ScanEx.Base;
using TORLATIX.ScanEx.Base.VB;

namespace TORLATIX.ScanExplorer
{
	class dlgProp : Form
	{
		private clsGraphic m_oG;
		private frmBase m_oFrm;
		private clsInspection m_oInsp;
		private bool m_showDialog;
		private IContainer components;

		internal dlgProp(ref clsInspection oInsp, ref clsGraphic selectedGraphic, ref frmBase frmParent, bool isNewGraphic = false, bool showDialog = true)
		{
			this.MouseWheel += dlgProp_MouseWheel;
			InitializeComponent();
			Icon = TORLATIX.ScanExplorer.My.Resources.Resources.ScanEx;
			m_oInsp = oInsp;
			m_oG = selectedGraphic;
			m_oFrm = frmParent;
			m_showDialog = showDialog;

			if (isNewGraphic)
			{
				m_oG.ShowMeasureSS = clsGraphic.bLastShowMeasureInSS;
				m_oG.ShowMeasureFV = clsGraphic.bLastShowMeasureInFV;
				m_oG.MeasureAsDiameter = clsGraphic.bLastMeasureAsDiameter;
				m_oG.Layer = clsGraphic.bLastLayer;
				if (m_oG.Layer == "")
				{
					m_oG.Layer = "Standard";
				}
			}
			if (frmBase.SE.AppStarter == enmAppStarter.asP08_SwitchInspection | frmBase.SE.AppStarter == enmAppStarter.asPK1_SWITCHPIPE)
			{
				txtOpCode.Enabled = false;
				txtLabel.Enabled = false;
			}
		}

		internal clsGraphic graphic
		{
			get { return m_oG; }
		}

		/// <summary>
		/// Overrides dispose to clean up the component list.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private TextBox _txtOpCode;
		internal virtual TextBox txtOpCode
		{
			get { return _txtOpCode; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = txtOpCode_TextChanged;
				if (_txtOpCode != null)
				{
					_txtOpCode.TextChanged -= eventHandler;
				}
				_txtOpCode = value;
				if (_txtOpCode != null)
				{
					_txtOpCode.TextChanged += eventHandler;
				}
			}
		}

		private Label _lblOpCode;
		internal virtual Label lblOpCode
		{
			get { return _lblOpCode; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_lblOpCode = value;
			}
		}

		private CheckBox _chkIsLateral;
		internal virtual CheckBox chkIsLateral
		{
			get { return _chkIsLateral; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = chkIsLateral_CheckedChanged;
				if (_chkIsLateral != null)
				{
					_chkIsLateral.CheckedChanged -= eventHandler;
				}
				_chkIsLateral = value;
				if (_chkIsLateral != null)
				{
					_chkIsLateral.CheckedChanged += eventHandler;
				}
			}
		}

		private Button _btnCancel;
		internal virtual Button btnCancel
		{
			get { return _btnCancel; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = btnCancel_Click;
				if (_btnCancel != null)
				{
					_btnCancel.Click -= eventHandler;
				}
				_btnCancel = value;
				if (_btnCancel != null)
				{
					_btnCancel.Click += eventHandler;
				}
			}
		}

		private Button _btnSave;
		internal virtual Button btnSave
		{
			get { return _btnSave; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = btnSave_Click;
				if (_btnSave != null)
				{
					_btnSave.Click -= eventHandler;
				}
				_btnSave = value;
				if (_btnSave != null)
				{
					_btnSave.Click += eventHandler;
				}
			}
		}

		private Label _lblLabel;
		internal virtual Label lblLabel
		{
			get { return _lblLabel; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_lblLabel = value;
			}
		}

		private Button _btnPen;
		internal virtual Button btnPen
		{
			get { return _btnPen; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				PaintEventHandler paintEventHandler = btnPen_Paint;
				EventHandler eventHandler = btnPen_Click;
				if (_btnPen != null)
				{
					_btnPen.Paint -= paintEventHandler;
					_btnPen.Click -= eventHandler;
				}
				_btnPen = value;
				if (_btnPen != null)
				{
					_btnPen.Paint += paintEventHandler;
					_btnPen.Click += eventHandler;
				}
			}
		}

		private Label _lblPen;
		internal virtual Label lblPen
		{
			get { return _lblPen; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_lblPen = value;
			}
		}

		private TextBox _txtLabel;
		internal virtual TextBox txtLabel
		{
			get { return _txtLabel; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = txtLabel_TextChanged;
				if (_txtLabel != null)
				{
					_txtLabel.TextChanged -= eventHandler;
				}
				_txtLabel = value;
				if (_txtLabel != null)
				{
					_txtLabel.TextChanged += eventHandler;
				}
			}
		}

		private CheckBox _chkWithGraphic2;
		internal virtual CheckBox chkWithGraphic2
		{
			get { return _chkWithGraphic2; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = chkWithGraphic2_CheckedChanged;
				if (_chkWithGraphic2 != null)
				{
					_chkWithGraphic2.CheckedChanged -= eventHandler;
				}
				_chkWithGraphic2 = value;
				if (_chkWithGraphic2 != null)
				{
					_chkWithGraphic2.CheckedChanged += eventHandler;
				}
			}
		}

		private CheckBox _chkWithGraphic1;
		internal virtual CheckBox chkWithGraphic1
		{
			get { return _chkWithGraphic1; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = chkWithGraphic1_CheckedChanged;
				if (_chkWithGraphic1 != null)
				{
					_chkWithGraphic1.CheckedChanged -= eventHandler;
				}
				_chkWithGraphic1 = value;
				if (_chkWithGraphic1 != null)
				{
					_chkWithGraphic1.CheckedChanged += eventHandler;
				}
			}
		}

		private CheckBox _chkLinkValvaRia;
		internal virtual CheckBox chkLinkValvaRia
		{
			get { return _chkLinkValvaRia; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = chkLinkValvaRia_CheckedChanged;
				if (_chkLinkValvaRia != null)
				{
					_chkLinkValvaRia.CheckedChanged -= eventHandler;
				}
				_chkLinkValvaRia = value;
				if (_chkLinkValvaRia != null)
				{
					_chkLinkValvaRia.CheckedChanged += eventHandler;
				}
			}
		}

		private GroupBox _grpValvaRia;
		internal virtual GroupBox grpValvaRia
		{
			get { return _grpValvaRia; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_grpValvaRia = value;
			}
		}

		private ComboBox _cboLayer;
		internal virtual ComboBox cboLayer
		{
			get { return _cboLayer; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_cboLayer = value;
			}
		}

		private GroupBox _grpMeasure;
		internal virtual GroupBox grpMeasure
		{
			get { return _grpMeasure; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_grpMeasure = value;
			}
		}

		private CheckBox _chkShowMeasureSS;
		internal virtual CheckBox chkShowMeasureSS
		{
			get { return _chkShowMeasureSS; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = chkShowMeasureSS_CheckedChanged;
				if (_chkShowMeasureSS != null)
				{
					_chkShowMeasureSS.CheckedChanged -= eventHandler;
				}
				_chkShowMeasureSS = value;
				if (_chkShowMeasureSS != null)
				{
					_chkShowMeasureSS.CheckedChanged += eventHandler;
				}
			}
		}

		private CheckBox _chkShowMeasureFV;
		internal virtual CheckBox chkShowMeasureFV
		{
			get { return _chkShowMeasureFV; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = chkShowMeasureFV_CheckedChanged;
				if (_chkShowMeasureFV != null)
				{
					_chkShowMeasureFV.CheckedChanged -= eventHandler;
				}
				_chkShowMeasureFV = value;
				if (_chkShowMeasureFV != null)
				{
					_chkShowMeasureFV.CheckedChanged += eventHandler;
				}
			}
		}

		private CheckBox _chkMeasureAsDiameter;
		internal virtual CheckBox chkMeasureAsDiameter
		{
			get { return _chkMeasureAsDiameter; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_chkMeasureAsDiameter = value;
			}
		}

		private Label _lblLayer;
		internal virtual Label lblLayer
		{
			get { return _lblLayer; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_lblLayer = value;
			}
		}

		private Button _btnNew;
		internal virtual Button btnNew
		{
			get { return _btnNew; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = btnNew_Click;
				if (_btnNew != null)
				{
					_btnNew.Click -= eventHandler;
				}
				_btnNew = value;
				if (_btnNew != null)
				{
					_btnNew.Click += eventHandler;
				}
			}
		}

		private Label _strNewLayer;
		internal virtual Label strNewLayer
		{
			get { return _strNewLayer; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_strNewLayer = value;
			}
		}

		private Label _strLayerExists;
		internal virtual Label strLayerExists
		{
			get { return _strLayerExists; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_strLayerExists = value;
			}
		}

		private CheckBox _chkCopyPhoto2;
		internal virtual CheckBox chkCopyPhoto2
		{
			get { return _chkCopyPhoto2; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = chkCopyPhoto2_CheckedChanged;
				if (_chkCopyPhoto2 != null)
				{
					_chkCopyPhoto2.CheckedChanged -= eventHandler;
				}
				_chkCopyPhoto2 = value;
				if (_chkCopyPhoto2 != null)
				{
					_chkCopyPhoto2.CheckedChanged += eventHandler;
				}
			}
		}

		private CheckBox _chkCopyPhoto1;
		internal virtual CheckBox chkCopyPhoto1
		{
			get { return _chkCopyPhoto1; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = chkCopyPhoto1_CheckedChanged;
				if (_chkCopyPhoto1 != null)
				{
					_chkCopyPhoto1.CheckedChanged -= eventHandler;
				}
				_chkCopyPhoto1 = value;
				if (_chkCopyPhoto1 != null)
				{
					_chkCopyPhoto1.CheckedChanged += eventHandler;
				}
			}
		}

		private ComboBox _cboSource2;
		internal virtual ComboBox cboSource2
		{
			get { return _cboSource2; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = cboSource2_SelectedIndexChanged;
				if (_cboSource2 != null)
				{
					_cboSource2.SelectedIndexChanged -= eventHandler;
				}
				_cboSource2 = value;
				if (_cboSource2 != null)
				{
					_cboSource2.SelectedIndexChanged += eventHandler;
				}
			}
		}

		private ComboBox _cboSource1;
		internal virtual ComboBox cboSource1
		{
			get { return _cboSource1; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = cboSource1_SelectedIndexChanged;
				if (_cboSource1 != null)
				{
					_cboSource1.SelectedIndexChanged -= eventHandler;
				}
				_cboSource1 = value;
				if (_cboSource1 != null)
				{
					_cboSource1.SelectedIndexChanged += eventHandler;
				}
			}
		}

		private Label _strSidescan;
		internal virtual Label strSidescan
		{
			get { return _strSidescan; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_strSidescan = value;
			}
		}

		private Label _strFrontview;
		internal virtual Label strFrontview
		{
			get { return _strFrontview; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_strFrontview = value;
			}
		}

		private Label _str3Dview;
		internal virtual Label str3Dview
		{
			get { return _str3Dview; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_str3Dview = value;
			}
		}

		private Label _strPanoview;
		internal virtual Label strPanoview
		{
			get { return _strPanoview; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_strPanoview = value;
			}
		}

		private Label _lblAdjustDistance;
		internal virtual Label lblAdjustDistance
		{
			get { return _lblAdjustDistance; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_lblAdjustDistance = value;
			}
		}

		private Label _strFrameSizeFree;
		internal virtual Label strFrameSizeFree
		{
			get { return _strFrameSizeFree; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = btnPen_Click;
				if (_strFrameSizeFree != null)
				{
					_strFrameSizeFree.Click -= eventHandler;
				}
				_strFrameSizeFree = value;
				if (_strFrameSizeFree != null)
				{
					_strFrameSizeFree.Click += eventHandler;
				}
			}
		}

		private Label _lblAdjustFVOffset;
		internal virtual Label lblAdjustFVOffset
		{
			get { return _lblAdjustFVOffset; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_lblAdjustFVOffset = value;
			}
		}

		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.btnCancel = new Button();
			this.btnSave = new Button();
			this.lblLabel = new Label();
			this.txtLabel = new TextBox();
			this.btnPen = new Button();
			this.lblPen = new Label();
			this.grpValvaRia = new GroupBox();
			this.cboSource2 = new ComboBox();
			this.cboSource1 = new ComboBox();
			this.chkWithGraphic2 = new CheckBox();
			this.chkWithGraphic1 = new CheckBox();
			this.chkCopyPhoto2 = new CheckBox();
			this.chkCopyPhoto1 = new CheckBox();
			this.chkLinkValvaRia = new CheckBox();
			this.txtOpCode = new TextBox();
			this.lblOpCode = new Label();
			this.chkIsLateral = new CheckBox();
			this.cboLayer = new ComboBox();
			this.lblLayer = new Label();
			this.grpMeasure = new GroupBox();
			this.chkMeasureAsDiameter = new CheckBox();
			this.chkShowMeasureSS = new CheckBox();
			this.chkShowMeasureFV = new CheckBox();
			this.btnNew = new Button();
			this.strNewLayer = new Label();
			this.strLayerExists = new Label();
			this.strSidescan = new Label();
			this.strFrontview = new Label();
			this.str3Dview = new Label();
			this.strPanoview = new Label();
			this.lblAdjustDistance = new Label();
			this.strFrameSizeFree = new Label();
			this.lblAdjustFVOffset = new Label();
			this.grpValvaRia.SuspendLayout();
			this.grpMeasure.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
			this.btnCancel.Image = TORLATIX.ScanExplorer.My.Resources.Resources.not_ok;
			this.btnCancel.Location = new System.Drawing.Point(132, 394);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 44);
			this.btnCancel.TabIndex = 7;
			// 
			// btnSave
			// 
			this.btnSave.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
			this.btnSave.Image = TORLATIX.ScanExplorer.My.Resources.Resources.ok;
			this.btnSave.Location = new System.Drawing.Point(214, 394);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 44);
			this.btnSave.TabIndex = 6;
			// 
			// lblLabel
			// 
			this.lblLabel.Location = new System.Drawing.Point(8, 33);
			this.lblLabel.Name = "lblLabel";
			this.lblLabel.Size = new System.Drawing.Size(171, 16);
			this.lblLabel.TabIndex = 10;
			this.lblLabel.Text = "Observation Text:";
			this.lblLabel.TextAlign = ContentAlignment.TopRight;
			// 
			// txtLabel
			// 
			this.txtLabel.Location = new System.Drawing.Point(179, 30);
			this.txtLabel.MaxLength = 500;
			this.txtLabel.Multiline = true;
			this.txtLabel.Name = "txtLabel";
			this.txtLabel.Size = new System.Drawing.Size(256, 48);
			this.txtLabel.TabIndex = 1;
			this.txtLabel.Text = "txtLabel";
			// 
			// btnPen
			// 
			this.btnPen.FlatStyle = FlatStyle.Flat;
			this.btnPen.Location = new System.Drawing.Point(179, 82);
			this.btnPen.Name = "btnPen";
			this.btnPen.TabStop = false;
			this.btnPen.Size = new System.Drawing.Size(120, 20);
			this.btnPen.TabIndex = 8;
			// 
			// lblPen
			// 
			this.lblPen.Location = new System.Drawing.Point(8, 85);
			this.lblPen.Name = "lblPen";
			this.lblPen.Size = new System.Drawing.Size(171, 16);
			this.lblPen.TabIndex = 16;
			this.lblPen.Text = "Pen && framesize:";
			this.lblPen.TextAlign = ContentAlignment.TopRight;
			// 
			// grpValvaRia
			// 
			this.grpValvaRia.Controls.Add(this.cboSource2);
			this.grpValvaRia.Controls.Add(this.cboSource1);
			this.grpValvaRia.Controls.Add(this.chkWithGraphic2);
			this.grpValvaRia.Controls.Add(this.chkWithGraphic1);
			this.grpValvaRia.Controls.Add(this.chkCopyPhoto2);
			this.grpValvaRia.Controls.Add(this.chkCopyPhoto1);
			this.grpValvaRia.Controls.Add(this.chkLinkValvaRia);
			this.grpValvaRia.Location = new System.Drawing.Point(8, 241);
			this.grpValvaRia.Name = "grpValvaRia";
			this.grpValvaRia.Size = new System.Drawing.Size(427, 104);
			this.grpValvaRia.TabIndex = 5;
			this.grpValvaRia.TabStop = false;
			this.grpValvaRia.Text = "ValvaRia";
			// 
			// cboSource2
			// 
			this.cboSource2.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboSource2.Location = new System.Drawing.Point(153, 72);
			this.cboSource2.Name = "cboSource2";
			this.cboSource2.Size = new System.Drawing.Size(120, 21);
			this.cboSource2.Sorted = true;
			this.cboSource2.TabIndex = 5;
			// 
			// cboSource1
			// 
			this.cboSource1.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboSource1.Location = new System.Drawing.Point(153, 45);
			this.cboSource1.Name = "cboSource1";
			this.cboSource1.Size = new System.Drawing.Size(120, 21);
			this.cboSource1.Sorted = true;
			this.cboSource1.TabIndex = 2;
			// 
			// chkWithGraphic2
			// 
			this.chkWithGraphic2.Location = new System.Drawing.Point(281, 72);
			this.chkWithGraphic2.Name = "chkWithGraphic2";
			this.chkWithGraphic2.Size = new System.Drawing.Size(138, 19);
			this.chkWithGraphic2.TabIndex = 6;
			this.chkWithGraphic2.Text = "with graphic";
			// 
			// chkWithGraphic1
			// 
			this.chkWithGraphic1.Location = new System.Drawing.Point(281, 45);
			this.chkWithGraphic1.Name = "chkWithGraphic1";
			this.chkWithGraphic1.Size = new System.Drawing.Size(138, 21);
			this.chkWithGraphic1.TabIndex = 3;
			this.chkWithGraphic1.Text = "with graphic";
			// 
			// chkCopyPhoto2
			// 
			this.chkCopyPhoto2.Enabled = false;
			this.chkCopyPhoto2.Location = new System.Drawing.Point(8, 72);
			this.chkCopyPhoto2.Name = "chkCopyPhoto2";
			this.chkCopyPhoto2.Size = new System.Drawing.Size(144, 26);
			this.chkCopyPhoto2.TabIndex = 4;
			this.chkCopyPhoto2.Text = "Copy to Pic2 from";
			// 
			// chkCopyPhoto1
			// 
			this.chkCopyPhoto1.Location = new System.Drawing.Point(8, 45);
			this.chkCopyPhoto1.Name = "chkCopyPhoto1";
			this.chkCopyPhoto1.Size = new System.Drawing.Size(144, 24);
			this.chkCopyPhoto1.TabIndex = 1;
			this.chkCopyPhoto1.Text = "Copy to Pic1 from";
			// 
			// chkLinkValvaRia
			// 
			this.chkLinkValvaRia.Location = new System.Drawing.Point(8, 24);
			this.chkLinkValvaRia.Name = "chkLinkValvaRia";
			this.chkLinkValvaRia.Size = new System.Drawing.Size(186, 16);
			this.chkLinkValvaRia.TabIndex = 0;
			this.chkLinkValvaRia.Text = "Linked to ValvaRia";
			// 
			// txtOpCode
			// 
			this.txtOpCode.Location = new System.Drawing.Point(179, 6);
			this.txtOpCode.MaxLength = 10;
			this.txtOpCode.Name = "txtOpCode";
			this.txtOpCode.Size = new System.Drawing.Size(120, 20);
			this.txtOpCode.TabIndex = 0;
			this.txtOpCode.Text = "txtOpCode";
			// 
			// lblOpCode
			// 
			this.lblOpCode.Location = new System.Drawing.Point(8, 10);
			this.lblOpCode.Name = "lblOpCode";
			this.lblOpCode.Size = new System.Drawing.Size(171, 16);
			this.lblOpCode.TabIndex = 26;
			this.lblOpCode.Text = "Observation Code:";
			this.lblOpCode.TextAlign = ContentAlignment.TopRight;
			// 
			// chkIsLateral
			// 
			this.chkIsLateral.Location = new System.Drawing.Point(179, 138);
			this.chkIsLateral.Name = "chkIsLateral";
			this.chkIsLateral.Size = new System.Drawing.Size(248, 19);
			this.chkIsLateral.TabIndex = 3;
			this.chkIsLateral.Text = "Show lateral in Section window";
			// 
			// cboLayer
			// 
			this.cboLayer.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboLayer.Location = new System.Drawing.Point(179, 108);
			this.cboLayer.Name = "cboLayer";
			this.cboLayer.Size = new System.Drawing.Size(120, 21);
			this.cboLayer.Sorted = true;
			this.cboLayer.TabIndex = 2;
			// 
			// lblLayer
			// 
			this.lblLayer.Location = new System.Drawing.Point(8, 111);
			this.lblLayer.Name = "lblLayer";
			this.lblLayer.Size = new System.Drawing.Size(171, 16);
			this.lblLayer.TabIndex = 28;
			this.lblLayer.Text = "Layer:";
			this.lblLayer.TextAlign = ContentAlignment.TopRight;
			// 
			// grpMeasure
			// 
			this.grpMeasure.Controls.Add(this.chkMeasureAsDiameter);
			this.grpMeasure.Controls.Add(this.chkShowMeasureSS);
			this.grpMeasure.Controls.Add(this.chkShowMeasureFV);
			this.grpMeasure.Location = new System.Drawing.Point(179, 162);
			this.grpMeasure.Name = "grpMeasure";
			this.grpMeasure.Size = new System.Drawing.Size(256, 77);
			this.grpMeasure.TabIndex = 4;
			this.grpMeasure.TabStop = false;
			this.grpMeasure.Text = "Measure =";
			// 
			// chkMeasureAsDiameter
			// 
			this.chkMeasureAsDiameter.Location = new System.Drawing.Point(8, 52);
			this.chkMeasureAsDiameter.Name = "chkMeasureAsDiameter";
			this.chkMeasureAsDiameter.Size = new System.Drawing.Size(240, 16);
			this.chkMeasureAsDiameter.TabIndex = 2;
			this.chkMeasureAsDiameter.Text = "Measure is used as diameter";
			this.chkMeasureAsDiameter.Visible = false;
			// 
			// chkShowMeasureSS
			// 
			this.chkShowMeasureSS.Location = new System.Drawing.Point(8, 16);
			this.chkShowMeasureSS.Name = "chkShowMeasureSS";
			this.chkShowMeasureSS.Size = new System.Drawing.Size(240, 16);
			this.chkShowMeasureSS.TabIndex = 0;
			this.chkShowMeasureSS.Text = "Show measure in Sidescan";
			// 
			// chkShowMeasureFV
			// 
			this.chkShowMeasureFV.Location = new System.Drawing.Point(8, 34);
			this.chkShowMeasureFV.Name = "chkShowMeasureFV";
			this.chkShowMeasureFV.Size = new System.Drawing.Size(240, 16);
			this.chkShowMeasureFV.TabIndex = 1;
			this.chkShowMeasureFV.Text = "Show measure in Frontview";
			// 
			// btnNew
			// 
			this.btnNew.Location = new System.Drawing.Point(307, 108);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(64, 22);
			this.btnNew.TabIndex = 29;
			this.btnNew.Text = "New";
			// 
			// strNewLayer
			// 
			this.strNewLayer.Location = new System.Drawing.Point(536, 16);
			this.strNewLayer.Name = "strNewLayer";
			this.strNewLayer.Size = new System.Drawing.Size(192, 16);
			this.strNewLayer.TabIndex = 30;
			this.strNewLayer.Text = "Enter a new layer name:";
			// 
			// strLayerExists
			// 
			this.strLayerExists.Location = new System.Drawing.Point(536, 32);
			this.strLayerExists.Name = "strLayerExists";
			this.strLayerExists.Size = new System.Drawing.Size(192, 16);
			this.strLayerExists.TabIndex = 31;
			this.strLayerExists.Text = "This layer name allready exists.";
			// 
			// strSidescan
			// 
			this.strSidescan.Location = new System.Drawing.Point(536, 48);
			this.strSidescan.Name = "strSidescan";
			this.strSidescan.Size = new System.Drawing.Size(192, 16);
			this.strSidescan.TabIndex = 32;
			this.strSidescan.Text = "Sidescan";
			// 
			// strFrontview
			// 
			this.strFrontview.Location = new System.Drawing.Point(536, 64);
			this.strFrontview.Name = "strFrontview";
			this.strFrontview.Size = new System.Drawing.Size(192, 16);
			this.strFrontview.TabIndex = 33;
			this.strFrontview.Text = "Frontview";
			// 
			// str3Dview
			// 
			this.str3Dview.Location = new System.Drawing.Point(536, 96);
			this.str3Dview.Name = "str3Dview";
			this.str3Dview.Size = new System.Drawing.Size(192, 16);
			this.str3Dview.TabIndex = 34;
			this.str3Dview.Text = "3D-view";
			// 
			// strPanoview
			// 
			this.strPanoview.Location = new System.Drawing.Point(536, 80);
			this.strPanoview.Name = "strPanoview";
			this.strPanoview.Size = new System.Drawing.Size(192, 16);
			this.strPanoview.TabIndex = 35;
			this.strPanoview.Text = "Panoview";
			// 
			// lblAdjustDistance
			// 
			this.lblAdjustDistance.Location = new System.Drawing.Point(8, 353);
			this.lblAdjustDistance.Name = "lblAdjustDistance";
			this.lblAdjustDistance.Size = new System.Drawing.Size(427, 16);
			this.lblAdjustDistance.TabIndex = 36;
			this.lblAdjustDistance.Text = "Tip: You can adjust the current position with the mouse wheel.";
			// 
			// strFrameSizeFree
			// 
			this.strFrameSizeFree.Location = new System.Drawing.Point(304, 85);
			this.strFrameSizeFree.Name = "strFrameSizeFree";
			this.strFrameSizeFree.Size = new System.Drawing.Size(131, 16);
			this.strFrameSizeFree.TabIndex = 37;
			this.strFrameSizeFree.Text = "(free)";
			// 
			// lblAdjustFVOffset
			// 
			this.lblAdjustFVOffset.Location = new System.Drawing.Point(8, 369);
			this.lblAdjustFVOffset.Name = "lblAdjustFVOffset";
			this.lblAdjustFVOffset.Size = new System.Drawing.Size(427, 16);
			this.lblAdjustFVOffset.TabIndex = 38;
			this.lblAdjustFVOffset.Text = "Tip: Adjust the graphic in the frontview by SHIFT-CTRL-mousewheel";
			// 
			// dlgProp
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(442, 444);
			this.Controls.Add(this.lblAdjustFVOffset);
			this.Controls.Add(this.strFrameSizeFree);
			this.Controls.Add(this.lblAdjustDistance);
			this.Controls.Add(this.strPanoview);
			this.Controls.Add(this.str3Dview);
			this.Controls.Add(this.strFrontview);
			this.Controls.Add(this.strSidescan);
			this.Controls.Add(this.strLayerExists);
			this.Controls.Add(this.strNewLayer);
			this.Controls.Add(this.btnNew);
			this.Controls.Add(this.grpMeasure);
			this.Controls.Add(this.lblLayer);
			this.Controls.Add(this.cboLayer);
			this.Controls.Add(this.chkIsLateral);
			this.Controls.Add(this.lblOpCode);
			this.Controls.Add(this.txtOpCode);
			this.Controls.Add(this.grpValvaRia);
			this.Controls.Add(this.lblPen);
			this.Controls.Add(this.btnPen);
			this.Controls.Add(this.txtLabel);
			this.Controls.Add(this.lblLabel);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgProp";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Graphic Properties";
			this.TopMost = true;
			this.grpValvaRia.ResumeLayout(false);
			this.grpMeasure.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#region Ereignisbehandler

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			Rectangle formBounds = new Rectangle(frmBase.SE.Prefs.oPropDlgPoint.X, frmBase.SE.Prefs.oPropDlgPoint.Y, this.Width, this.Height);
			bool visible = clsMaWin.RectangleIsVisibleOnScreens(formBounds);
			this.Left = (int)Interaction.IIf(visible, formBounds.Left, 100);
			this.Top = (int)Interaction.IIf(visible, formBounds.Top, 100);

			foreach (string item in clsGraphic.oLayers)
			{
				cboLayer.Items.Add(item);
			}
			if (cboLayer.Items.Count == 0)
			{
				cboLayer.Items.Add("Standard");
			}

			cboSource1.Items.Clear();
			cboSource2.Items.Clear();
			cboSource1.Items.Add(strSidescan.Text);
			cboSource2.Items.Add(strSidescan.Text);
			switch (m_oInsp.ScanApp)
			{
				case enmScanApp.APP_mr2:
				case enmScanApp.APP_bb2:
					AddSourceForm(m_oFrm.MyMain.FrmFront.IsOpen, strFrontview.Text);
					break;
				case enmScanApp.APP_m2:
					AddSourceForm(m_oFrm.MyMain.FrmFront.IsOpen, strFrontview.Text);
					AddSourceForm(m_oFrm.MyMain.FrmPanoramo.IsOpen, strPanoview.Text);
					break;
			}

			this.Text = this.Text + " (ID:" + m_oG.Id.ToString() + ")";
			this.txtLabel.Text = m_oG.Label;
			this.grpMeasure.Text = this.grpMeasure.Text + ": " + m_oG.MeasureString().Trim();
			this.txtOpCode.Text = m_oG.OpCode.Trim();
			this.chkIsLateral.Checked = m_oG.IsLateral;
			this.chkShowMeasureSS.Checked = m_oG.ShowMeasureSS;
			this.chkShowMeasureFV.Enabled = !(m_oInsp.ScanApp == enmScanApp.APP_bb2);
			if (chkShowMeasureFV.Enabled)
			{
				this.chkShowMeasureFV.Checked = m_oG.ShowMeasureFV;
			}
			this.cboLayer.SelectedIndex = this.cboLayer.FindStringExact(m_oG.Layer);
			this.strFrameSizeFree.Text = "[" + clsGraphic.FrameSizeToStr(m_oG.FrameSize) + "]";

			if (frmBase.SE.AppStarter == enmAppStarter.asP08_SwitchInspection | this.m_oFrm.MyMain == frmBase.SE.FrmM2)
			{
				btnPen.Enabled = false;
				txtLabel.ReadOnly = true;
				txtOpCode.ReadOnly = true;
				chkShowMeasureSS.Enabled = false;
				chkShowMeasureFV.Enabled = false;
				chkMeasureAsDiameter.Enabled = false;
				btnNew.Enabled = false;
				chkIsLateral.Enabled = false;
				cboLayer.Enabled = false;
				grpValvaRia.Enabled = false;
				btnCancel.Enabled = true;
				btnSave.Enabled = false;
				btnCancel.Focus();
				return;
			}

			this.chkLinkValvaRia.Checked = m_oG.IsInValvaRia;
			this.chkCopyPhoto1.Enabled = m_oG.IsInValvaRia;
			this.chkCopyPhoto2.Enabled = m_oG.IsInValvaRia;
			this.chkWithGraphic1.Enabled = m_oG.IsInValvaRia;
			this.chkWithGraphic2.Enabled = m_oG.IsInValvaRia;
			this.cboSource1.Enabled = m_oG.IsInValvaRia;
			this.cboSource2.Enabled = m_oG.IsInValvaRia;
			this.txtLabel.ReadOnly = this.chkLinkValvaRia.Checked;
			this.txtOpCode.ReadOnly = false;
			if (frmBase.SE.AppStarter == enmAppStarter.asUK08_ANTENNA | frmBase.SE.AppStarter == enmAppStarter.asP07_ASSETMANANGER)
			{
				this.grpValvaRia.Enabled = false;
			}
			else
			{
				this.grpValvaRia.Enabled = true;
				if (!m_oG.IsInValvaRia)
				{
					this.chkMeasureAsDiameter.Checked = clsGraphic.bLastMeasureAsDiameter;
					this.chkLinkValvaRia.Checked = clsGraphic.bLastLinkToValvaRia;
				}
				this.chkCopyPhoto1.Checked = clsGraphic.bLastCopyPhoto1;
				this.chkCopyPhoto2.Checked = clsGraphic.bLastCopyPhoto2;
				this.chkWithGraphic1.Checked = clsGraphic.bLastWidthGraphic1;
				this.chkWithGraphic2.Checked = clsGraphic.bLastWidthGraphic2;
				this.cboSource1.SelectedIndex = Math.Min(clsGraphic.iLastSource1, cboSource1.Items.Count - 1);
				this.cboSource2.SelectedIndex = Math.Min(clsGraphic.iLastSource2, cboSource2.Items.Count - 1);
				if (cboSource1.SelectedIndex == -1) cboSource1.SelectedIndex = 0;
				if (cboSource2.SelectedIndex == -1) cboSource2.SelectedIndex = 0;
				if (cboSource1.SelectedIndex == cboSource2.SelectedIndex & cboSource1.Items.Count > 1)
				{
					SourceSelectNextOrPrev(cboSource2);
				}
				SetWithGraphicControls();
				this.txtLabel.Focus();
			}
			this.grpMeasure.Enabled = m_oG.Type != enmGraphicTool.GT_Text;
		}

		private void AddSourceForm(bool isOpen, string text)
		{
			if (isOpen)
			{
				this.cboSource1.Items.Add(text);
				this.cboSource2.Items.Add(text);
			}
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (!m_showDialog)
			{
				btnSave_Click(null, null);
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.Enter)
			{
				btnSave_Click(null, null);
			}
			else if (e.KeyCode == Keys.Escape)
			{
				btnCancel_Click(null, null);
			}
			else if (e.KeyCode == Keys.F12)
			{
				clsGraphic oG = graphic;
				m_oInsp.CreateAndSavePhoto(1, 1, ref oG);
			}
		}

		private void txtOpCode_TextChanged(object sender, EventArgs e)
		{
			if (m_oG != null)
			{
				m_oG.OpCode = this.txtOpCode.Text;
				frmBase.SE.SyncForms(m_oFrm, true, true);
			}
		}

		private void txtLabel_TextChanged(object sender, EventArgs e)
		{
			if (m_oG != null)
			{
				m_oG.Label = this.txtLabel.Text;
				frmBase.SE.SyncForms(m_oFrm, true, true);
			}
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			this.m_oG.Pic1 = 0;
			this.m_oG.Pic2 = 0;
			// oG.IsLateral is set live when checking/un-checking chkIsLateral
			if (this.chkCopyPhoto1.Checked)
			{
				if ((this.cboSource1.Text ?? "") == (this.strSidescan.Text ?? ""))
				{
					this.m_oG.Pic1 = 1;
				}
				if ((this.cboSource1.Text ?? "") == (this.strFrontview.Text ?? ""))
				{
					this.m_oG.Pic1 = 2;
				}
				if ((this.cboSource1.Text ?? "") == (this.str3Dview.Text ?? ""))
				{
					this.m_oG.Pic1 = 3;
				}
				if ((this.cboSource1.Text ?? "") == (this.strPanoview.Text ?? ""))
				{
					this.m_oG.Pic1 = 4;
				}
				if (this.chkWithGraphic1.Checked)
				{
					this.m_oG.Pic1 *= -1;
				}
			}
			if (this.chkCopyPhoto2.Checked)
			{
				if ((this.cboSource2.Text ?? "") == (this.strSidescan.Text ?? ""))
				{
					this.m_oG.Pic2 = 1;
				}
				if ((this.cboSource2.Text ?? "") == (this.strFrontview.Text ?? ""))
				{
					this.m_oG.Pic2 = 2;
				}
				if ((this.cboSource2.Text ?? "") == (this.str3Dview.Text ?? ""))
				{
					this.m_oG.Pic2 = 3;
				}
				if ((this.cboSource2.Text ?? "") == (this.strPanoview.Text ?? ""))
				{
					this.m_oG.Pic2 = 4;
				}
				if (this.chkWithGraphic2.Checked)
				{
					this.m_oG.Pic2 *= -1;
				}
			}

			clsGraphic.bLastLayer = this.cboLayer.Text;
			clsGraphic.bLastShowMeasureInFV = this.chkShowMeasureFV.Checked;
			clsGraphic.bLastShowMeasureInSS = this.chkShowMeasureSS.Checked;
			clsGraphic.bLastMeasureAsDiameter = this.chkMeasureAsDiameter.Checked;
			clsGraphic.bLastLinkToValvaRia = this.chkLinkValvaRia.Checked;
			clsGraphic.bLastCopyPhoto1 = this.chkCopyPhoto1.Checked;
			clsGraphic.bLastCopyPhoto2 = this.chkCopyPhoto2.Checked;
			clsGraphic.bLastWidthGraphic1 = this.chkWithGraphic1.Checked;
			clsGraphic.bLastWidthGraphic2 = this.chkWithGraphic2.Checked;
			clsGraphic.iLastSource1 = this.cboSource1.SelectedIndex;
			clsGraphic.iLastSource2 = this.cboSource2.SelectedIndex;

			if (m_oG != null)
			{
				m_oG.Label = this.txtLabel.Text.Replace(";", " ").Trim();
				m_oG.OpCode = this.txtOpCode.Text.Replace(";", " ").Trim();
				m_oG.IsLateral = this.chkIsLateral.Checked;
				m_oG.Layer = this.cboLayer.Text;
				m_oG.ShowMeasureFV = this.chkShowMeasureFV.Checked;
				m_oG.ShowMeasureSS = this.chkShowMeasureSS.Checked;
				m_oG.SetCorners();
			}
			frmBase.SE.Prefs.oPropDlgPoint.X = this.Left;
			frmBase.SE.Prefs.oPropDlgPoint.Y = this.Top;
			this.DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			frmBase.SE.Prefs.oPropDlgPoint.X = this.Left;
			frmBase.SE.Prefs.oPropDlgPoint.Y = this.Top;
			this.DialogResult = DialogResult.Cancel;
		}

		private void btnPen_Paint(object sender, PaintEventArgs e)
		{
			if (m_oG != null)
			{
				e.Graphics.DrawLine(m_oG.PenLine, 5, 10, btnPen.Width - 5, 10);
			}
		}

		private void btnPen_Click(object sender, EventArgs e)
		{
			Pen penLine = m_oG.PenLine;
			clsGraphic.eFrameSize frameSize = m_oG.FrameSize;
			dlgPen dlgPen = new dlgPen(ref penLine, ref frameSize, this.m_oFrm.MyMain);
			m_oG.FrameSize = frameSize;
			m_oG.PenLine = penLine;
			frmBase.SE.Translator.Translate(dlgPen);
			dlgPen.ShowDialog(this);
			m_oG.FrameSize = dlgPen.FrameSize;
			dlgPen.Dispose();
			this.strFrameSizeFree.Text = "[" + clsGraphic.FrameSizeToStr(m_oG.FrameSize) + "]";
			m_oG.PenLine = m_oG.PenLine;
			btnPen.Invalidate();
			frmBase.SE.SyncForms(m_oFrm, true, true);
		}

		private void chkIsLateral_CheckedChanged(object sender, EventArgs e)
		{
			if (m_oG != null)
			{
				m_oG.IsLateral = this.chkIsLateral.Checked;
				frmBase.SE.SyncForms(m_oFrm, true, true);
			}
		}

		private void chkShowMeasureSS_CheckedChanged(object sender, EventArgs e)
		{
			if (m_oG != null)
			{
				m_oG.ShowMeasureSS = this.chkShowMeasureSS.Checked;
				frmBase.SE.SyncForms(m_oFrm, true, true);
			}
		}

		private void chkShowMeasureFV_CheckedChanged(object sender, EventArgs e)
		{
			if (m_oG != null)
			{
				m_oG.ShowMeasureFV = this.chkShowMeasureFV.Checked;
				frmBase.SE.SyncForms(m_oFrm, true, true);
			}
		}

		private void chkLinkValvaRia_CheckedChanged(object sender, EventArgs e)
		{
			if (m_oG != null)
			{
				m_oG.IsInValvaRia = this.chkLinkValvaRia.Checked;
			}
			this.txtLabel.ReadOnly = this.chkLinkValvaRia.Checked;
			this.chkCopyPhoto1.Enabled = this.chkLinkValvaRia.Checked;
			this.chkCopyPhoto2.Enabled = this.chkLinkValvaRia.Checked;
			this.chkWithGraphic1.Enabled = this.chkLinkValvaRia.Checked;
			this.chkWithGraphic2.Enabled = this.chkLinkValvaRia.Checked;
			this.cboSource1.Enabled = this.chkLinkValvaRia.Checked;
			this.cboSource2.Enabled = this.chkLinkValvaRia.Checked;
			this.chkCopyPhoto1.Checked = false;
			this.chkCopyPhoto2.Checked = false;
			this.chkWithGraphic1.Checked = false;
			this.chkWithGraphic2.Checked = false;
			this.SetWithGraphicControls();
			if (!this.chkLinkValvaRia.Checked)
			{
				this.txtLabel.Enabled = true;
				this.txtOpCode.Enabled = true;
			}
			else
			{
				this.txtLabel.Enabled = false;
				this.txtOpCode.Enabled = false;
			}
		}

		private void chkCopyPhoto1_CheckedChanged(object sender, EventArgs e)
		{
			if (!this.chkCopyPhoto1.Checked)
			{
				this.chkWithGraphic1.Checked = false;
			}
		}

		private void chkCopyPhoto2_CheckedChanged(object sender, EventArgs e)
		{
			if (!this.chkCopyPhoto2.Checked)
			{
				this.chkWithGraphic2.Checked = false;
			}
		}

		private void chkWithGraphic1_CheckedChanged(object sender, EventArgs e)
		{
			if (this.chkWithGraphic1.Checked)
			{
				this.chkCopyPhoto1.Checked = true;
			}
		}

		private void chkWithGraphic2_CheckedChanged(object sender, EventArgs e)
		{
			if (this.chkWithGraphic2.Checked)
			{
				this.chkCopyPhoto2.Checked = true;
			}
		}

		private void btnNew_Click(object sender, EventArgs e)
		{
			dlgEnterText dlg = new dlgEnterText("ScanExplorer", this.strNewLayer.Text, 50);
			frmBase.SE.Translator.Translate(dlg);
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				if (clsGraphic.LayerExist(dlg.enteredText.Replace(";", " ")))
				{
					frmBase.SE.Msg(this, this.strLayerExists.Text);
				}
				else
				{
					var newLayer = dlg.enteredText.Replace(";", " ");
					clsGraphic.oLayers.Add(newLayer);
					this.cboLayer.Items.Add(newLayer);
					this.cboLayer.SelectedIndex = this.cboLayer.FindStringExact(newLayer);
				}
			}
			dlg.Dispose();
		}

		private void cboSource1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cboSource1.SelectedIndex == cboSource2.SelectedIndex)
			{
				SourceSelectNextOrPrev(cboSource2);
			}
			SetWithGraphicControls();
		}

		private void cboSource2_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cboSource2.SelectedIndex == cboSource1.SelectedIndex)
			{
				SourceSelectNextOrPrev(cboSource1);
			}
			SetWithGraphicControls();
		}

		private void SourceSelectNextOrPrev(ComboBox cboSource)
		{
			if (cboSource.SelectedIndex + 1 <= cboSource.Items.Count - 1)
			{
				cboSource.SelectedIndex = cboSource.SelectedIndex + 1;
			}
			else if (cboSource.SelectedIndex - 1 >= 0)
			{
				cboSource.SelectedIndex = cboSource.SelectedIndex - 1;
			}
		}
		#endregion
		#region Methoden
		private void dlgProp_MouseWheel(object sender, MouseEventArgs e)
		{
			// Hier kann man mit dem Mauszeiger den Abstand des dlgProp verändern
			m_oFrm.MyMain.ScrollDelta = ((0 - e.Delta) * frmBase.SE.Prefs.iMouseWheelDir);
			m_oFrm.MyMain.HandleScroll();
		}

		public void SetWithGraphicControls()
		{
			SourceSetWithGraphic(cboSource1, chkWithGraphic1);
			SourceSetWithGraphic(cboSource2, chkWithGraphic2);
		}

		private void SourceSetWithGraphic(ComboBox cboSource, CheckBox chkWithGraphic)
		{
			if (cboSource.Text == strPanoview.Text | cboSource.Text == str3Dview.Text | (cboSource.Text == strFrontview.Text & m_oInsp.ScanApp == enmScanApp.APP_bb2))
			{
				chkWithGraphic.Checked = false;
				chkWithGraphic.Enabled = false;

			}
			else
			{
				if (chkLinkValvaRia.Checked)
				{
					chkWithGraphic.Enabled = true;
				}
				else
				{
					chkWithGraphic.Enabled = false;
				}

			}
		}
		#endregion
	}
}
