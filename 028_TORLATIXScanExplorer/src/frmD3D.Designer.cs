using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using TORLATIX.ScanEx.Base.CS;
using TORLATIX.ScanEx.Base.VB;
using TORLATIX.Core;
using TORLATIX.ScanEx;
using TORLATIX.Tech.CS;

namespace TORLATIX.ScanExplorer
{
	internal partial class frmD3D
	{
		private const float MOUSESENSIBILITY = 0.5f;
		[AccessedThroughProperty("m_oDev")]
		private clsDev3D _m_oDev;

		private clsDev3D m_oDev
		{
			get
			{
				return _m_oDev;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_m_oDev != null)
				{
					_m_oDev.GetBitmap -= new GetBitmapEvent(m_oDev_GetBitmap);
				}
				_m_oDev = value;
				if (_m_oDev != null)
				{
					_m_oDev.GetBitmap += new GetBitmapEvent(m_oDev_GetBitmap);
				}
			}
		}

		private float[] m_fSSMin;
		private float[] m_fSSMax;
		private Point m_oMousePos;
		private int m_iSpeedMM;
		private bool m_bAppIdleIsAttached;
		private bool m_bHasRotated;
		private DateTime m_oExpiryDate;
		[AccessedThroughProperty("m_oMnuContextCorrectGamma")]
		private MenuItem _m_oMnuContextCorrectGamma;

		internal virtual MenuItem m_oMnuContextCorrectGamma
		{
			get
			{
				return _m_oMnuContextCorrectGamma;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_m_oMnuContextCorrectGamma != null)
				{
					_m_oMnuContextCorrectGamma.Click -= new EventHandler(m_oMnuContextCorrectGamma_Click);
				}
				_m_oMnuContextCorrectGamma = value;
				if (_m_oMnuContextCorrectGamma != null)
				{
					_m_oMnuContextCorrectGamma.Click += new EventHandler(m_oMnuContextCorrectGamma_Click);
				}
			}
		}

		[AccessedThroughProperty("m_oMnuContextKeepWindowTopMost")]
		private MenuItem _m_oMnuContextKeepWindowTopMost;

		internal virtual MenuItem m_oMnuContextKeepWindowTopMost
		{
			get
			{
				return _m_oMnuContextKeepWindowTopMost;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_m_oMnuContextKeepWindowTopMost != null)
				{
					_m_oMnuContextKeepWindowTopMost.Click -= new EventHandler(m_oMnuContextKeepWindowTopMost_Click);
				}
				_m_oMnuContextKeepWindowTopMost = value;
				if (_m_oMnuContextKeepWindowTopMost != null)
				{
					_m_oMnuContextKeepWindowTopMost.Click += new EventHandler(m_oMnuContextKeepWindowTopMost_Click);
				}
			}
		}

		[AccessedThroughProperty("strRestr1")]
		private Label _strRestr1;

		internal virtual Label strRestr1
		{
			get
			{
				return _strRestr1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_strRestr1 = value;
			}
		}

		[AccessedThroughProperty("strRestr3")]
		private Label _strRestr3;

		internal virtual Label strRestr3
		{
			get
			{
				return _strRestr3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_strRestr3 = value;
			}
		}

		[AccessedThroughProperty("strRestr2")]
		private Label _strRestr2;

		internal virtual Label strRestr2
		{
			get
			{
				return _strRestr2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_strRestr2 = value;
			}
		}

		[AccessedThroughProperty("strRestr4")]
		private Label _strRestr4;

		internal virtual Label strRestr4
		{
			get
			{
				return _strRestr4;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_strRestr4 = value;
			}
		}

		[AccessedThroughProperty("strRestr5")]
		private Label _strRestr5;

		internal virtual Label strRestr5
		{
			get
			{
				return _strRestr5;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_strRestr5 = value;
			}
		}

		internal clsDev3D Dev3D
		{
			get
			{
				return m_oDev;
			}
		}

		internal int SpeedMM
		{
			get
			{
				return m_iSpeedMM;
			}
			set
			{
				m_iSpeedMM = value;

				if (m_iSpeedMM == 0)
				{
					RenderTimer.Enabled = false;
				}
				else
				{
					m_oInsp.PosDistMM += m_iSpeedMM;

					if (! RenderTimer.Enabled)
					{
						RenderTimer.Enabled = true;
					}
				}
			}
		}

		#region form Generated Code
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if ((components != null))
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;

		[AccessedThroughProperty("StatusBar")]private System.Windows.Forms.StatusBar _StatusBar;
		[AccessedThroughProperty("grpStr")]private System.Windows.Forms.GroupBox _grpStr;
		[AccessedThroughProperty("Panel1")]private System.Windows.Forms.StatusBarPanel _Panel1;
		[AccessedThroughProperty("Panel3")]private System.Windows.Forms.StatusBarPanel _Panel3;
		[AccessedThroughProperty("Panel4")]private System.Windows.Forms.StatusBarPanel _Panel4;
		[AccessedThroughProperty("str3DView")]private System.Windows.Forms.Label _str3DView;
		[AccessedThroughProperty("RenderTimer")]private System.Windows.Forms.Timer _RenderTimer;
		[AccessedThroughProperty("ContextMenu1")]private System.Windows.Forms.ContextMenu _ContextMenu1;
		[AccessedThroughProperty("strReset3DView")]private System.Windows.Forms.Label _strReset3DView;
		[AccessedThroughProperty("strGamma")]private System.Windows.Forms.Label _strGamma;
		[AccessedThroughProperty("strTTPanel0")]private System.Windows.Forms.Label _strTTPanel0;
		[AccessedThroughProperty("strTTPanel2")]private System.Windows.Forms.Label _strTTPanel2;
		[AccessedThroughProperty("strTTPanel1")]private System.Windows.Forms.Label _strTTPanel1;

		internal virtual System.Windows.Forms.StatusBar StatusBar
		{
			get
			{
				return _StatusBar;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_StatusBar != null)
				{
					_StatusBar.PanelClick -= StatusBar_PanelClick;
				}
				_StatusBar = value;
				if (_StatusBar != null)
				{
					_StatusBar.PanelClick += StatusBar_PanelClick;
				}
			}
		}

		internal virtual System.Windows.Forms.GroupBox grpStr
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

		internal virtual System.Windows.Forms.StatusBarPanel Panel1
		{
			get
			{
				return _Panel1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_Panel1 = value;
			}
		}

		internal virtual System.Windows.Forms.StatusBarPanel Panel3
		{
			get
			{
				return _Panel3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_Panel3 = value;
			}
		}

		internal virtual System.Windows.Forms.StatusBarPanel Panel4
		{
			get
			{
				return _Panel4;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_Panel4 = value;
			}
		}

		internal virtual System.Windows.Forms.Label str3DView
		{
			get
			{
				return _str3DView;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_str3DView = value;
			}
		}

		internal virtual System.Windows.Forms.Timer RenderTimer
		{
			get
			{
				return _RenderTimer;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_RenderTimer != null)
				{
					_RenderTimer.Tick -= RenderTimer_Tick;
				}
				_RenderTimer = value;
				if (_RenderTimer != null)
				{
					_RenderTimer.Tick += RenderTimer_Tick;
				}
			}
		}

		internal virtual System.Windows.Forms.ContextMenu ContextMenu1
		{
			get
			{
				return _ContextMenu1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_ContextMenu1 != null)
				{
					_ContextMenu1.Popup -= ContextMenu1_Popup;
				}
				_ContextMenu1 = value;
				if (_ContextMenu1 != null)
				{
					_ContextMenu1.Popup += ContextMenu1_Popup;
				}
			}
		}

		internal virtual System.Windows.Forms.Label strReset3DView
		{
			get
			{
				return _strReset3DView;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_strReset3DView = value;
			}
		}

		internal virtual System.Windows.Forms.Label strGamma
		{
			get
			{
				return _strGamma;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_strGamma = value;
			}
		}

		internal virtual System.Windows.Forms.Label strTTPanel0
		{
			get
			{
				return _strTTPanel0;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_strTTPanel0 = value;
			}
		}

		internal virtual System.Windows.Forms.Label strTTPanel2
		{
			get
			{
				return _strTTPanel2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_strTTPanel2 = value;
			}
		}

		internal virtual System.Windows.Forms.Label strTTPanel1
		{
			get
			{
				return _strTTPanel1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_strTTPanel1 = value;
			}
		}

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmD3D));
			StatusBar = new System.Windows.Forms.StatusBar();
			Panel1 = new System.Windows.Forms.StatusBarPanel();
			Panel3 = new System.Windows.Forms.StatusBarPanel();
			Panel4 = new System.Windows.Forms.StatusBarPanel();
			grpStr = new System.Windows.Forms.GroupBox();
			strRestr5 = new System.Windows.Forms.Label();
			strRestr4 = new System.Windows.Forms.Label();
			strRestr3 = new System.Windows.Forms.Label();
			strRestr2 = new System.Windows.Forms.Label();
			strRestr1 = new System.Windows.Forms.Label();
			strTTPanel1 = new System.Windows.Forms.Label();
			strTTPanel2 = new System.Windows.Forms.Label();
			strTTPanel0 = new System.Windows.Forms.Label();
			strGamma = new System.Windows.Forms.Label();
			strReset3DView = new System.Windows.Forms.Label();
			str3DView = new System.Windows.Forms.Label();
			RenderTimer = new System.Windows.Forms.Timer(components);
			ContextMenu1 = new System.Windows.Forms.ContextMenu();
			((System.ComponentModel.ISupportInitialize)Panel1).BeginInit();
			((System.ComponentModel.ISupportInitialize)Panel3).BeginInit();
			((System.ComponentModel.ISupportInitialize)Panel4).BeginInit();
			grpStr.SuspendLayout();
			SuspendLayout();

			StatusBar.Location = new System.Drawing.Point(0, 458);
			StatusBar.Name = "StatusBar";
			StatusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
				Panel1,
				Panel3,
				Panel4
			});
			StatusBar.ShowPanels = true;
			StatusBar.Size = new System.Drawing.Size(720, 25);
			StatusBar.TabIndex = 0;

			Panel1.MinWidth = 220;
			Panel1.Name = "Panel1";
			Panel1.Width = 220;

			Panel3.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			Panel3.MinWidth = 40;
			Panel3.Name = "Panel3";
			Panel3.Width = 40;

			Panel4.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			Panel4.MinWidth = 40;
			Panel4.Name = "Panel4";
			Panel4.Width = 40;

			grpStr.Controls.Add(strRestr5);
			grpStr.Controls.Add(strRestr4);
			grpStr.Controls.Add(strRestr3);
			grpStr.Controls.Add(strRestr2);
			grpStr.Controls.Add(strRestr1);
			grpStr.Controls.Add(strTTPanel1);
			grpStr.Controls.Add(strTTPanel2);
			grpStr.Controls.Add(strTTPanel0);
			grpStr.Controls.Add(strGamma);
			grpStr.Controls.Add(strReset3DView);
			grpStr.Controls.Add(str3DView);
			grpStr.Location = new System.Drawing.Point(10, 9);
			grpStr.Name = "grpStr";
			grpStr.Size = new System.Drawing.Size(694, 417);
			grpStr.TabIndex = 9;
			grpStr.TabStop = false;
			grpStr.Text = "Invisible labels for translation";
			grpStr.Visible = false;

			strRestr5.BackColor = System.Drawing.SystemColors.ActiveBorder;
			strRestr5.Location = new System.Drawing.Point(7, 218);
			strRestr5.Name = "strRestr5";
			strRestr5.Size = new System.Drawing.Size(678, 19);
			strRestr5.TabIndex = 46;
			strRestr5.Text = "Rotating to another view direction than straight foreward can generate in a wrong image.";

			strRestr4.BackColor = System.Drawing.SystemColors.ActiveBorder;
			strRestr4.Location = new System.Drawing.Point(7, 200);
			strRestr4.Name = "strRestr4";
			strRestr4.Size = new System.Drawing.Size(678, 18);
			strRestr4.TabIndex = 45;
			strRestr4.Text = "Only the straight foreward view direction generates a correct perspective.";

			strRestr3.BackColor = System.Drawing.SystemColors.ActiveBorder;
			strRestr3.Location = new System.Drawing.Point(8, 181);
			strRestr3.Name = "strRestr3";
			strRestr3.Size = new System.Drawing.Size(678, 19);
			strRestr3.TabIndex = 44;
			strRestr3.Text = "The generated view will allways show a perfect cricular pipe, even if the pipe was deformed in reality.";

			strRestr2.BackColor = System.Drawing.SystemColors.ActiveBorder;
			strRestr2.Location = new System.Drawing.Point(8, 163);
			strRestr2.Name = "strRestr2";
			strRestr2.Size = new System.Drawing.Size(678, 18);
			strRestr2.TabIndex = 43;
			strRestr2.Text = "This has the following limitations:";

			strRestr1.BackColor = System.Drawing.SystemColors.ActiveBorder;
			strRestr1.Location = new System.Drawing.Point(8, 144);
			strRestr1.Name = "strRestr1";
			strRestr1.Size = new System.Drawing.Size(678, 19);
			strRestr1.TabIndex = 42;
			strRestr1.Text = "The 3D-View is generated by remapping the sidescan images back onto a cylinder.";

			strTTPanel1.BackColor = System.Drawing.SystemColors.ActiveBorder;
			strTTPanel1.Location = new System.Drawing.Point(10, 92);
			strTTPanel1.Name = "strTTPanel1";
			strTTPanel1.Size = new System.Drawing.Size(424, 19);
			strTTPanel1.TabIndex = 41;
			strTTPanel1.Text = "Shows the current view angle in degrees.";

			strTTPanel2.BackColor = System.Drawing.SystemColors.ActiveBorder;
			strTTPanel2.Location = new System.Drawing.Point(10, 111);
			strTTPanel2.Name = "strTTPanel2";
			strTTPanel2.Size = new System.Drawing.Size(424, 18);
			strTTPanel2.TabIndex = 40;
			strTTPanel2.Text = "Shows the direction angle from the center direction.";

			strTTPanel0.BackColor = System.Drawing.SystemColors.ActiveBorder;
			strTTPanel0.Location = new System.Drawing.Point(8, 74);
			strTTPanel0.Name = "strTTPanel0";
			strTTPanel0.Size = new System.Drawing.Size(425, 18);
			strTTPanel0.TabIndex = 39;
			strTTPanel0.Text = "Shows the current position.";

			strGamma.Location = new System.Drawing.Point(10, 55);
			strGamma.Name = "strGamma";
			strGamma.Size = new System.Drawing.Size(424, 19);
			strGamma.TabIndex = 5;
			strGamma.Text = "Change brightness";

			strReset3DView.Location = new System.Drawing.Point(10, 37);
			strReset3DView.Name = "strReset3DView";
			strReset3DView.Size = new System.Drawing.Size(422, 18);
			strReset3DView.TabIndex = 1;
			strReset3DView.Text = "Resest 3D view (SPACE)";

			str3DView.Location = new System.Drawing.Point(10, 18);
			str3DView.Name = "str3DView";
			str3DView.Size = new System.Drawing.Size(412, 19);
			str3DView.TabIndex = 0;
			str3DView.Text = "3D view";

			RenderTimer.Interval = 50;
			AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			ClientSize = new System.Drawing.Size(720, 483);
			Controls.Add(grpStr);
			Controls.Add(StatusBar);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			Name = "frmD3D";
			Text = "3D View";
			((System.ComponentModel.ISupportInitialize)Panel1).EndInit();
			((System.ComponentModel.ISupportInitialize)Panel3).EndInit();
			((System.ComponentModel.ISupportInitialize)Panel4).EndInit();
			grpStr.ResumeLayout(false);
			ResumeLayout(false);
		}

		#endregion
	}
}
