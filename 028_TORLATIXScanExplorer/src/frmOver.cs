/*
 * Draws a scrollable overview window that wraps one long strip of thumbnail images into rows as
 * wide as the client area. It overlays graphics, a position marker and a dashed slice rectangle,
 * and maps mouse points back to distance and clock values. Each paint recomputes the scrollbar
 * range and stores the scroll state in m_imgY, m_startX and m_yShiftPx, which WndPosToSSPos and
 * WndPosFromSSPos then read, so conversions match the last paint. Clicks and left drags set the
 * position and pass it on through SyncForms, while wheel and key input go to the main form. A
 * context menu, rebuilt on each popup from hidden translated labels, toggles graphics, opens a
 * brightness dialog and changes the thumbnail height by deleting the tnSS* files and reloading the
 * project.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using TORLATIX.ScanEx.Base.VB;

using Infragistics.Win.UltraWinToolbars;

namespace TORLATIX.ScanExplorer
{

	/// <summary>
	/// Overview form bound to one main form; m_oMain and m_oInsp, set in the constructor, supply
	/// every value that is drawn or converted.
	/// </summary>
	internal class frmOver
		: frmBase
	{
		private System.ComponentModel.IContainer components;
		private TextBox _txtDummyFocus;
		private ContextMenu _ContextMenu1;
		private GroupBox _grpStr;
		private Label _strCaption;
		private Label _strSetTNH200;
		private Label _strSetTNH150;
		private Label _strSetTNH100;
		private Label _strSetTNH50;
		private Label _strSetTNH;
		private Label _strSetTNH175;
		private Label _strSetTNH125;
		private Label _strSetTNH75;
		private Label _strReadOnlyDrive;
		private Infragistics.Win.UltraWinScrollBar.UltraScrollBar _VSBar;
		private Infragistics.Win.UltraWinStatusBar.UltraStatusBar _StatusBar;
		/// <summary>
		/// Set by the Hide graphics menu item or HideAllGraphics; when true, OnPaint skips the
		/// graphic overlay and draws a dotted red frame instead.
		/// </summary>
		private bool m_hideGraphics;
		/// <summary>
		/// Blank pixels between two thumbnail rows; each row takes TNH + m_spaceHeight pixels,
		/// called rowUnit below.
		/// </summary>
		private int m_spaceHeight;
		/// <summary>
		/// Radius in pixels of the position circle drawn by OnPaint.
		/// </summary>
		private int m_posR;
		/// <summary>
		/// Pixels of the first visible row that are scrolled out above the top edge, written by
		/// OnPaint as scroll % rowUnit and read back by both coordinate converters.
		/// </summary>
		private int m_imgY;
		/// <summary>
		/// Strip pixel where the first visible row begins (first visible row index times row
		/// width), also written by OnPaint.
		/// </summary>
		private int m_startX;
		/// <summary>
		/// Vertical wrap of the thumbnails in pixels, from the summed clock shifts divided by
		/// TN_MMperPixel.
		/// </summary>
		private int m_yShiftPx;
		private MenuItem _m_oMnuContextDeleteGraphics;
		private MenuItem _m_oMnuContextHideGraphics;
		private MenuItem _m_oMnuContextCorrectGamma;
		private MenuItem _m_oMnuContextKeepWindowTopMost;
		private MenuItem _m_oMnuContextSetTNH;
		private MenuItem _m_oMnuContextSetTNH050;
		private MenuItem _m_oMnuContextSetTNH075;
		private MenuItem _m_oMnuContextSetTNH100;
		private MenuItem _m_oMnuContextSetTNH125;
		private MenuItem _m_oMnuContextSetTNH150;
		private MenuItem _m_oMnuContextSetTNH175;
		private MenuItem _m_oMnuContextSetTNH200;
		/// <summary>
		/// Pens reused on every paint: _redPen1 draws the marker circle and line, with its width
		/// switched between 2 and 1, and _redPenDashed draws the slice rectangle after the
		/// constructor makes it dotted.
		/// </summary>
		private Pen _redPen1;
		private Pen _redPenDashed;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		internal virtual TextBox txtDummyFocus
		{
			get
			{
				return _txtDummyFocus;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				// Each synchronized setter detaches the handler from the old control before
				// attaching it to the new one, so replacing a control never leaves a handler wired
				// to a discarded control or added twice.
				KeyEventHandler __txtDummyFocus_KeyDown = new KeyEventHandler(txtDummyFocus_KeyDown);
				if (_txtDummyFocus != null)
				{
					_txtDummyFocus.KeyDown -= __txtDummyFocus_KeyDown;
				}

				_txtDummyFocus = value;
				if (_txtDummyFocus != null)
				{
					_txtDummyFocus.KeyDown += __txtDummyFocus_KeyDown;
				}
			}
		}
		/// <summary>
		/// Shown by OnMouseDown on a right click; its Popup handler rebuilds the whole item list
		/// each time.
		/// </summary>
		internal virtual ContextMenu ContextMenu1
		{
			get
			{
				return _ContextMenu1;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler __ContextMenu1_Popup = new EventHandler(ContextMenu1_Popup);
				if (_ContextMenu1 != null)
				{
					_ContextMenu1.Popup -= __ContextMenu1_Popup;
				}

				_ContextMenu1 = value;
				if (_ContextMenu1 != null)
				{
					_ContextMenu1.Popup += __ContextMenu1_Popup;
				}
			}
		}
		/// <summary>
		/// Hidden group that only carries translatable label texts; strCaption, the strSetTNH
		/// labels and strReadOnlyDrive are read for the window title, the menu captions and the
		/// read-only message.
		/// </summary>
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
		internal virtual Label strCaption
		{
			get
			{
				return _strCaption;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_strCaption = value;
			}
		}
		internal virtual Label strSetTNH200
		{
			get
			{
				return _strSetTNH200;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_strSetTNH200 = value;
			}
		}
		internal virtual Label strSetTNH150
		{
			get
			{
				return _strSetTNH150;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_strSetTNH150 = value;
			}
		}
		internal virtual Label strSetTNH100
		{
			get
			{
				return _strSetTNH100;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_strSetTNH100 = value;
			}
		}
		internal virtual Label strSetTNH50
		{
			get
			{
				return _strSetTNH50;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_strSetTNH50 = value;
			}
		}
		internal virtual Label strSetTNH
		{
			get
			{
				return _strSetTNH;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_strSetTNH = value;
			}
		}
		internal virtual Label strSetTNH175
		{
			get
			{
				return _strSetTNH175;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_strSetTNH175 = value;
			}
		}
		internal virtual Label strSetTNH125
		{
			get
			{
				return _strSetTNH125;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_strSetTNH125 = value;
			}
		}
		internal virtual Label strSetTNH75
		{
			get
			{
				return _strSetTNH75;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_strSetTNH75 = value;
			}
		}
		internal virtual Label strReadOnlyDrive
		{
			get
			{
				return _strReadOnlyDrive;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_strReadOnlyDrive = value;
			}
		}
		/// <summary>
		/// Scrolls in pixels; OnPaint sets its range on each paint and reads Value to find the
		/// first visible row, and its Scroll handler mirrors the value to the other main form's
		/// overview.
		/// </summary>
		internal virtual Infragistics.Win.UltraWinScrollBar.UltraScrollBar VSBar
		{
			get
			{
				return _VSBar;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				System.Windows.Forms.ScrollEventHandler __VSBar_Scroll = new System.Windows.Forms.ScrollEventHandler(VSBar_Scroll);
				if (_VSBar != null)
				{
					_VSBar.Scroll -= __VSBar_Scroll;
				}

				_VSBar = value;
				if (_VSBar != null)
				{
					_VSBar.Scroll += __VSBar_Scroll;
				}
			}
		}
		/// <summary>
		/// Panel 0 holds a direction icon, panel 1 the position text (clicking it opens the go-to
		/// dialog) and panel 2 a percentage; OnPaint and the Activated handler fill them.
		/// </summary>
		internal virtual Infragistics.Win.UltraWinStatusBar.UltraStatusBar StatusBar
		{
			get
			{
				return _StatusBar;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				Infragistics.Win.UltraWinStatusBar.PanelClickEventHandler __StatusBar_PanelClick = new Infragistics.Win.UltraWinStatusBar.PanelClickEventHandler(StatusBar_PanelClick);
				if (_StatusBar != null)
				{
					_StatusBar.PanelClick -= __StatusBar_PanelClick;
				}

				_StatusBar = value;
				if (_StatusBar != null)
				{
					_StatusBar.PanelClick += __StatusBar_PanelClick;
				}
			}
		}
		/// <summary>
		/// Designer layout; assigning the wrapped properties here also wires their event handlers
		/// through the setters above.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			Infragistics.Win.UltraWinStatusBar.UltraStatusPanel UltraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
			Infragistics.Win.UltraWinStatusBar.UltraStatusPanel UltraStatusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
			Infragistics.Win.UltraWinStatusBar.UltraStatusPanel UltraStatusPanel3 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
			Infragistics.Win.UltraWinStatusBar.UltraStatusPanel UltraStatusPanel4 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
			this.txtDummyFocus = new System.Windows.Forms.TextBox();
			this.ContextMenu1 = new System.Windows.Forms.ContextMenu();
			this.grpStr = new System.Windows.Forms.GroupBox();
			this.strReadOnlyDrive = new System.Windows.Forms.Label();
			this.strSetTNH175 = new System.Windows.Forms.Label();
			this.strSetTNH125 = new System.Windows.Forms.Label();
			this.strSetTNH75 = new System.Windows.Forms.Label();
			this.strSetTNH200 = new System.Windows.Forms.Label();
			this.strSetTNH150 = new System.Windows.Forms.Label();
			this.strSetTNH100 = new System.Windows.Forms.Label();
			this.strSetTNH50 = new System.Windows.Forms.Label();
			this.strSetTNH = new System.Windows.Forms.Label();
			this.strCaption = new System.Windows.Forms.Label();
			this.VSBar = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
			this.StatusBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
			this.grpStr.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.VSBar).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.StatusBar).BeginInit();
			this.SuspendLayout();
			//
			//txtDummyFocus
			//
			this.txtDummyFocus.Location = new System.Drawing.Point(464, 416);
			this.txtDummyFocus.Name = "txtDummyFocus";
			this.txtDummyFocus.Size = new System.Drawing.Size(88, 20);
			this.txtDummyFocus.TabIndex = 0;
			this.txtDummyFocus.Text = "txtDummyFocus";
			//
			//grpStr
			//
			this.grpStr.Controls.Add(this.strReadOnlyDrive);
			this.grpStr.Controls.Add(this.strSetTNH175);
			this.grpStr.Controls.Add(this.strSetTNH125);
			this.grpStr.Controls.Add(this.strSetTNH75);
			this.grpStr.Controls.Add(this.strSetTNH200);
			this.grpStr.Controls.Add(this.strSetTNH150);
			this.grpStr.Controls.Add(this.strSetTNH100);
			this.grpStr.Controls.Add(this.strSetTNH50);
			this.grpStr.Controls.Add(this.strSetTNH);
			this.grpStr.Controls.Add(this.strCaption);
			this.grpStr.Location = new System.Drawing.Point(8, 8);
			this.grpStr.Name = "grpStr";
			this.grpStr.Size = new System.Drawing.Size(520, 312);
			this.grpStr.TabIndex = 7;
			this.grpStr.TabStop = false;
			this.grpStr.Text = "Invisible labels for translation";
			this.grpStr.Visible = false;
			//
			//strReadOnlyDrive
			//
			this.strReadOnlyDrive.BackColor = System.Drawing.Color.Silver;
			this.strReadOnlyDrive.Location = new System.Drawing.Point(8, 48);
			this.strReadOnlyDrive.Name = "strReadOnlyDrive";
			this.strReadOnlyDrive.Size = new System.Drawing.Size(407, 48);
			this.strReadOnlyDrive.TabIndex = 9;
			this.strReadOnlyDrive.Text = "The overview sidescan images can not be overwritten because they are on a read-on" + "ly media. Please copy the project onto a writeable harddisc.";
			//
			//strSetTNH175
			//
			this.strSetTNH175.BackColor = System.Drawing.Color.Silver;
			this.strSetTNH175.Location = new System.Drawing.Point(421, 96);
			this.strSetTNH175.Name = "strSetTNH175";
			this.strSetTNH175.Size = new System.Drawing.Size(93, 16);
			this.strSetTNH175.TabIndex = 8;
			this.strSetTNH175.Text = "175 pixels";
			//
			//strSetTNH125
			//
			this.strSetTNH125.BackColor = System.Drawing.Color.Silver;
			this.strSetTNH125.Location = new System.Drawing.Point(421, 64);
			this.strSetTNH125.Name = "strSetTNH125";
			this.strSetTNH125.Size = new System.Drawing.Size(93, 16);
			this.strSetTNH125.TabIndex = 7;
			this.strSetTNH125.Text = "125 pixels";
			//
			//strSetTNH75
			//
			this.strSetTNH75.BackColor = System.Drawing.Color.Silver;
			this.strSetTNH75.Location = new System.Drawing.Point(421, 32);
			this.strSetTNH75.Name = "strSetTNH75";
			this.strSetTNH75.Size = new System.Drawing.Size(93, 16);
			this.strSetTNH75.TabIndex = 6;
			this.strSetTNH75.Text = "75 pixels";
			//
			//strSetTNH200
			//
			this.strSetTNH200.BackColor = System.Drawing.Color.Silver;
			this.strSetTNH200.Location = new System.Drawing.Point(421, 112);
			this.strSetTNH200.Name = "strSetTNH200";
			this.strSetTNH200.Size = new System.Drawing.Size(93, 16);
			this.strSetTNH200.TabIndex = 5;
			this.strSetTNH200.Text = "200 pixels";
			//
			//strSetTNH150
			//
			this.strSetTNH150.BackColor = System.Drawing.Color.Silver;
			this.strSetTNH150.Location = new System.Drawing.Point(421, 80);
			this.strSetTNH150.Name = "strSetTNH150";
			this.strSetTNH150.Size = new System.Drawing.Size(93, 16);
			this.strSetTNH150.TabIndex = 4;
			this.strSetTNH150.Text = "150 pixels";
			//
			//strSetTNH100
			//
			this.strSetTNH100.BackColor = System.Drawing.Color.Silver;
			this.strSetTNH100.Location = new System.Drawing.Point(421, 48);
			this.strSetTNH100.Name = "strSetTNH100";
			this.strSetTNH100.Size = new System.Drawing.Size(93, 16);
			this.strSetTNH100.TabIndex = 3;
			this.strSetTNH100.Text = "100 pixels";
			//
			//strSetTNH50
			//
			this.strSetTNH50.BackColor = System.Drawing.Color.Silver;
			this.strSetTNH50.Location = new System.Drawing.Point(421, 16);
			this.strSetTNH50.Name = "strSetTNH50";
			this.strSetTNH50.Size = new System.Drawing.Size(93, 16);
			this.strSetTNH50.TabIndex = 2;
			this.strSetTNH50.Text = "50 pixels";
			//
			//strSetTNH
			//
			this.strSetTNH.BackColor = System.Drawing.Color.Silver;
			this.strSetTNH.Location = new System.Drawing.Point(8, 32);
			this.strSetTNH.Name = "strSetTNH";
			this.strSetTNH.Size = new System.Drawing.Size(272, 16);
			this.strSetTNH.TabIndex = 1;
			this.strSetTNH.Text = "Sidescan height";
			//
			//strCaption
			//
			this.strCaption.BackColor = System.Drawing.Color.Silver;
			this.strCaption.Location = new System.Drawing.Point(8, 16);
			this.strCaption.Name = "strCaption";
			this.strCaption.Size = new System.Drawing.Size(272, 16);
			this.strCaption.TabIndex = 0;
			this.strCaption.Text = "Sidescan Overview";
			//
			//VSBar
			//
			this.VSBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.VSBar.Location = new System.Drawing.Point(567, 8);
			this.VSBar.Name = "VSBar";
			this.VSBar.NonAutoSize = new System.Drawing.Size(80, 17);
			this.VSBar.ScrollBarInfo.Enabled = true;
			this.VSBar.ScrollBarInfo.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.VSBar.ScrollBarInfo.SetFocusOnClick = true;
			this.VSBar.ScrollBarInfo.ViewStyle = (Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle)6;
			this.VSBar.Size = new System.Drawing.Size(17, 441);
			this.VSBar.TabIndex = 8;
			//
			//StatusBar
			//
			this.StatusBar.Location = new System.Drawing.Point(0, 454);
			this.StatusBar.Name = "StatusBar";
			//
			//StatusBar.UltraStatusPanel1
			//
			UltraStatusPanel1.MinWidth = 23;
			UltraStatusPanel1.Width = 23;
			//
			//StatusBar.UltraStatusPanel2
			//
			UltraStatusPanel2.Width = 200;
			//
			//StatusBar.UltraStatusPanel3
			//
			UltraStatusPanel3.Width = 40;
			//
			//StatusBar.UltraStatusPanel4
			//
			UltraStatusPanel4.Width = 60;
			this.StatusBar.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {UltraStatusPanel1, UltraStatusPanel2, UltraStatusPanel3, UltraStatusPanel4});
			this.StatusBar.Size = new System.Drawing.Size(584, 23);
			this.StatusBar.TabIndex = 9;
			this.StatusBar.Text = "UltraStatusBar1";
			this.StatusBar.ViewStyle = (Infragistics.Win.UltraWinStatusBar.ViewStyle)4;
			//
			//frmOver
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(584, 477);
			this.Controls.Add(StatusBar);
			this.Controls.Add(this.VSBar);
			this.Controls.Add(this.grpStr);
			this.Controls.Add(this.txtDummyFocus);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MinimumSize = new System.Drawing.Size(400, 250);
			this.Name = "frmOver";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Sidescan Overview: ";
			this.grpStr.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.VSBar).EndInit();
			((System.ComponentModel.ISupportInitialize)this.StatusBar).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		internal virtual MenuItem m_oMnuContextDeleteGraphics
		{
			get
			{
				return _m_oMnuContextDeleteGraphics;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler __m_oMnuContextDeleteGraphics_Click = new EventHandler(m_oMnuContextDeleteGraphics_Click);
				if (_m_oMnuContextDeleteGraphics != null)
				{
					_m_oMnuContextDeleteGraphics.Click -= __m_oMnuContextDeleteGraphics_Click;
				}

				_m_oMnuContextDeleteGraphics = value;
				if (_m_oMnuContextDeleteGraphics != null)
				{
					_m_oMnuContextDeleteGraphics.Click += __m_oMnuContextDeleteGraphics_Click;
				}
			}
		}
		internal virtual MenuItem m_oMnuContextHideGraphics
		{
			get
			{
				return _m_oMnuContextHideGraphics;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler __m_oMnuContextHideGraphics_Click = new EventHandler(m_oMnuContextHideGraphics_Click);
				if (_m_oMnuContextHideGraphics != null)
				{
					_m_oMnuContextHideGraphics.Click -= __m_oMnuContextHideGraphics_Click;
				}

				_m_oMnuContextHideGraphics = value;
				if (_m_oMnuContextHideGraphics != null)
				{
					_m_oMnuContextHideGraphics.Click += __m_oMnuContextHideGraphics_Click;
				}
			}
		}
		internal virtual MenuItem m_oMnuContextCorrectGamma
		{
			get
			{
				return _m_oMnuContextCorrectGamma;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler __m_oMnuContextCorrectGamma_Click = new EventHandler(m_oMnuContextCorrectGamma_Click);
				if (_m_oMnuContextCorrectGamma != null)
				{
					_m_oMnuContextCorrectGamma.Click -= __m_oMnuContextCorrectGamma_Click;
				}

				_m_oMnuContextCorrectGamma = value;
				if (_m_oMnuContextCorrectGamma != null)
				{
					_m_oMnuContextCorrectGamma.Click += __m_oMnuContextCorrectGamma_Click;
				}
			}
		}
		internal virtual MenuItem m_oMnuContextKeepWindowTopMost
		{
			get
			{
				return _m_oMnuContextKeepWindowTopMost;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_m_oMnuContextKeepWindowTopMost = value;
			}
		}
		/// <summary>
		/// Parent of the height submenu; it has no Click handler because its seven children carry
		/// the actions.
		/// </summary>
		internal virtual MenuItem m_oMnuContextSetTNH
		{
			get
			{
				return _m_oMnuContextSetTNH;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_m_oMnuContextSetTNH = value;
			}
		}
		internal virtual MenuItem m_oMnuContextSetTNH050
		{
			get
			{
				return _m_oMnuContextSetTNH050;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler __m_oMnuContextSetTNH050_Click = new EventHandler(m_oMnuContextSetTNH050_Click);
				if (_m_oMnuContextSetTNH050 != null)
				{
					_m_oMnuContextSetTNH050.Click -= __m_oMnuContextSetTNH050_Click;
				}

				_m_oMnuContextSetTNH050 = value;
				if (_m_oMnuContextSetTNH050 != null)
				{
					_m_oMnuContextSetTNH050.Click += __m_oMnuContextSetTNH050_Click;
				}
			}
		}
		internal virtual MenuItem m_oMnuContextSetTNH075
		{
			get
			{
				return _m_oMnuContextSetTNH075;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler __m_oMnuContextSetTNH075_Click = new EventHandler(m_oMnuContextSetTNH075_Click);
				if (_m_oMnuContextSetTNH075 != null)
				{
					_m_oMnuContextSetTNH075.Click -= __m_oMnuContextSetTNH075_Click;
				}

				_m_oMnuContextSetTNH075 = value;
				if (_m_oMnuContextSetTNH075 != null)
				{
					_m_oMnuContextSetTNH075.Click += __m_oMnuContextSetTNH075_Click;
				}
			}
		}
		internal virtual MenuItem m_oMnuContextSetTNH100
		{
			get
			{
				return _m_oMnuContextSetTNH100;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler __m_oMnuContextSetTNH100_Click = new EventHandler(m_oMnuContextSetTNH100_Click);
				if (_m_oMnuContextSetTNH100 != null)
				{
					_m_oMnuContextSetTNH100.Click -= __m_oMnuContextSetTNH100_Click;
				}

				_m_oMnuContextSetTNH100 = value;
				if (_m_oMnuContextSetTNH100 != null)
				{
					_m_oMnuContextSetTNH100.Click += __m_oMnuContextSetTNH100_Click;
				}
			}
		}
		internal virtual MenuItem m_oMnuContextSetTNH125
		{
			get
			{
				return _m_oMnuContextSetTNH125;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler __m_oMnuContextSetTNH125_Click = new EventHandler(m_oMnuContextSetTNH125_Click);
				if (_m_oMnuContextSetTNH125 != null)
				{
					_m_oMnuContextSetTNH125.Click -= __m_oMnuContextSetTNH125_Click;
				}

				_m_oMnuContextSetTNH125 = value;
				if (_m_oMnuContextSetTNH125 != null)
				{
					_m_oMnuContextSetTNH125.Click += __m_oMnuContextSetTNH125_Click;
				}
			}
		}
		internal virtual MenuItem m_oMnuContextSetTNH150
		{
			get
			{
				return _m_oMnuContextSetTNH150;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler __m_oMnuContextSetTNH150_Click = new EventHandler(m_oMnuContextSetTNH150_Click);
				if (_m_oMnuContextSetTNH150 != null)
				{
					_m_oMnuContextSetTNH150.Click -= __m_oMnuContextSetTNH150_Click;
				}

				_m_oMnuContextSetTNH150 = value;
				if (_m_oMnuContextSetTNH150 != null)
				{
					_m_oMnuContextSetTNH150.Click += __m_oMnuContextSetTNH150_Click;
				}
			}
		}
		internal virtual MenuItem m_oMnuContextSetTNH175
		{
			get
			{
				return _m_oMnuContextSetTNH175;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler __m_oMnuContextSetTNH175_Click = new EventHandler(m_oMnuContextSetTNH175_Click);
				if (_m_oMnuContextSetTNH175 != null)
				{
					_m_oMnuContextSetTNH175.Click -= __m_oMnuContextSetTNH175_Click;
				}

				_m_oMnuContextSetTNH175 = value;
				if (_m_oMnuContextSetTNH175 != null)
				{
					_m_oMnuContextSetTNH175.Click += __m_oMnuContextSetTNH175_Click;
				}
			}
		}
		internal virtual MenuItem m_oMnuContextSetTNH200
		{
			get
			{
				return _m_oMnuContextSetTNH200;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler __m_oMnuContextSetTNH200_Click = new EventHandler(m_oMnuContextSetTNH200_Click);
				if (_m_oMnuContextSetTNH200 != null)
				{
					_m_oMnuContextSetTNH200.Click -= __m_oMnuContextSetTNH200_Click;
				}

				_m_oMnuContextSetTNH200 = value;
				if (_m_oMnuContextSetTNH200 != null)
				{
					_m_oMnuContextSetTNH200.Click += __m_oMnuContextSetTNH200_Click;
				}
			}
		}

		/// <summary>
		/// Wires window events, creates menu items and pens, and sets m_oMain and m_oInsp before
		/// InitializeComponent runs.
		/// </summary>
		internal frmOver(frmMain oMyMain)
		{

			this.KeyDown += frmOver_KeyDown;
			this.KeyPress += frmOver_KeyPress;
			Activated += frmOver_Activated;
			Deactivate += frmOver_Deactivate;
			Closing += frmOver_Closing;

			m_spaceHeight = 2;
			m_posR = 5;
			// Initial English captions; ContextMenu1_Popup overwrites them with translated label
			// texts every time the menu opens.
			m_oMnuContextDeleteGraphics = new MenuItem("Delete graphic");
			m_oMnuContextHideGraphics = new MenuItem("Hide graphics");
			m_oMnuContextCorrectGamma = new MenuItem("Change brightness");
			m_oMnuContextKeepWindowTopMost = new MenuItem("Keep Window Top Most");
			m_oMnuContextSetTNH = new MenuItem("Sidescan height in overview");
			m_oMnuContextSetTNH050 = new MenuItem("50 Pixels");
			m_oMnuContextSetTNH075 = new MenuItem("75 Pixels");
			m_oMnuContextSetTNH100 = new MenuItem("100 Pixels");
			m_oMnuContextSetTNH125 = new MenuItem("125 Pixels");
			m_oMnuContextSetTNH150 = new MenuItem("150 Pixels");
			m_oMnuContextSetTNH175 = new MenuItem("175 Pixels");
			m_oMnuContextSetTNH200 = new MenuItem("200 Pixels");
			_redPen1 = new Pen(Color.Red, 1);
			_redPenDashed = new Pen(Color.Red, 3);
			m_oMain = oMyMain;
			m_oInsp = m_oMain.Insp;
			InitializeComponent();
			Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
			// Double buffering with all painting in WM_PAINT keeps the full repaint from
			// flickering, and ResizeRedraw repaints everything on resize because the row width
			// depends on the client width.
			SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
			// Moves the focus sink off-screen; Activated focuses it so keys reach the main form
			// through its KeyDown handler while no caret is visible.
			txtDummyFocus.Left = -1000;
			_redPenDashed.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
		}

		/// <summary>
		/// Rebuilds the menu on every opening, so items and captions follow the current language,
		/// the current selection and the current TNH.
		/// </summary>
		private void ContextMenu1_Popup(object sender, EventArgs e)
		{
			ContextMenu1.MenuItems.Clear();
			m_oMnuContextDeleteGraphics.Text = m_oMain.strMnuDelGraphic.Text;
			m_oMnuContextHideGraphics.Text = m_oMain.strMnuHideAll.Text;
			m_oMnuContextCorrectGamma.Text = m_oMain.FrmFront.strGamma.Text;
			m_oMnuContextSetTNH.Text = strSetTNH.Text;
			m_oMnuContextSetTNH050.Text = strSetTNH50.Text;
			m_oMnuContextSetTNH075.Text = strSetTNH75.Text;
			m_oMnuContextSetTNH100.Text = strSetTNH100.Text;
			m_oMnuContextSetTNH125.Text = strSetTNH125.Text;
			m_oMnuContextSetTNH150.Text = strSetTNH150.Text;
			m_oMnuContextSetTNH175.Text = strSetTNH175.Text;
			m_oMnuContextSetTNH200.Text = strSetTNH200.Text;
			// Delete is offered only with a selected graphic, when SE.AppStarter is not _AppES and
			// this overview belongs to SE.FrmM1.
			if (m_oInsp.SelectedGraphic != null & SE.AppStarter != enmAppStarter._AppES && this.MyMain == SE.FrmM1)
			{
				ContextMenu1.MenuItems.Add(m_oMnuContextDeleteGraphics);
			}
			ContextMenu1.MenuItems.Add(m_oMnuContextHideGraphics);
			ContextMenu1.MenuItems.Add(m_oMnuContextCorrectGamma);
			m_oMnuContextSetTNH.MenuItems.Add(m_oMnuContextSetTNH050);
			m_oMnuContextSetTNH.MenuItems.Add(m_oMnuContextSetTNH075);
			m_oMnuContextSetTNH.MenuItems.Add(m_oMnuContextSetTNH100);
			m_oMnuContextSetTNH.MenuItems.Add(m_oMnuContextSetTNH125);
			m_oMnuContextSetTNH.MenuItems.Add(m_oMnuContextSetTNH150);
			m_oMnuContextSetTNH.MenuItems.Add(m_oMnuContextSetTNH175);
            m_oMnuContextSetTNH.MenuItems.Add(m_oMnuContextSetTNH200);
			// Checks the submenu entry that matches the current TNH; a height outside these seven
			// values leaves all of them unchecked.
			m_oMnuContextSetTNH050.Checked = m_oInsp.TNH == 50;
			m_oMnuContextSetTNH075.Checked = m_oInsp.TNH == 75;
			m_oMnuContextSetTNH100.Checked = m_oInsp.TNH == 100;
			m_oMnuContextSetTNH125.Checked = m_oInsp.TNH == 125;
			m_oMnuContextSetTNH150.Checked = m_oInsp.TNH == 150;
			m_oMnuContextSetTNH175.Checked = m_oInsp.TNH == 175;
			m_oMnuContextSetTNH200.Checked = m_oInsp.TNH == 200;
			ContextMenu1.MenuItems.Add(m_oMnuContextSetTNH);
		}

		private void m_oMnuContextHideGraphics_Click(object sender, EventArgs e)
		{
			// Toggles the flag and repaints at once; the check mark shows the new state the next
			// time the menu opens.
			m_hideGraphics = !m_hideGraphics;
			m_oMnuContextHideGraphics.Checked = m_hideGraphics;
			this.Invalidate();
		}

		private void m_oMnuContextDeleteGraphics_Click(object sender, EventArgs e)
		{
			m_oMain.DeleteSelectedGraphic();
		}

		/// <summary>
		/// Opens the brightness dialog modally with this form as owner, disposes it, then enables
		/// saving on SE.FrmM1 whatever the dialog returned.
		/// </summary>
		private void m_oMnuContextCorrectGamma_Click(object sender, EventArgs e)
		{
			frmBase ownerForm = this;
			dlgGamma loForm = new dlgGamma(ref ownerForm);
			SE.Translator.Translate(loForm);
			loForm.ShowDialog(this);
			loForm.Dispose();
			SE.FrmM1.SaveEnabled = true;
		}

		/// <summary>
		/// Each height item calls ChangeTNHeight with its own pixel value.
		/// </summary>
		private void m_oMnuContextSetTNH050_Click(object sender, EventArgs e)
		{
			ChangeTNHeight(50);
		}

		private void m_oMnuContextSetTNH075_Click(object sender, EventArgs e)
		{
            ChangeTNHeight(75);
		}

		private void m_oMnuContextSetTNH100_Click(object sender, EventArgs e)
		{
            ChangeTNHeight(100);
		}

		private void m_oMnuContextSetTNH125_Click(object sender, EventArgs e)
		{
            ChangeTNHeight(125);
		}

		private void m_oMnuContextSetTNH150_Click(object sender, EventArgs e)
		{
            ChangeTNHeight(150);
		}

		private void m_oMnuContextSetTNH175_Click(object sender, EventArgs e)
		{
            ChangeTNHeight(175);
		}

		private void m_oMnuContextSetTNH200_Click(object sender, EventArgs e)
		{
            ChangeTNHeight(200);
		}

		/// <summary>
		/// Lets other forms set the flag and the check mark together; unlike the menu click it does
		/// not call Invalidate, so the change shows at the next paint.
		/// </summary>
		internal bool HideAllGraphics
		{
			get
			{
				return m_hideGraphics;
			}
			set
			{
				m_hideGraphics = value;
				m_oMnuContextHideGraphics.Checked = value;
			}
		}

		/// <summary>
		/// Draws nothing until m_oInsp.IsLoaded. The thumbnails form one strip cut into rows of
		/// w2paint pixels, each rowUnit high; the scroll value picks the first visible row and the
		/// offset into it, and both are saved for the coordinate converters.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle viewPort = new Rectangle();
			base.OnPaint(e);
			if (m_oInsp.IsLoaded)
			{
				Graphics gS = e.Graphics;
				// Example: a client 584 wide minus a 17 px bar gives w2paint 567, and a strip of
				// 2000 px then needs 2000 / 567 + 1 = 4 rows.
				int w2paint = ClientSize.Width - VSBar.Width;
				int nFullImg = checked(m_oInsp.TN_TotalLengthPX / w2paint + 1);
				//now loop thru the images
				int dWPos = 0;
				int dHPos = 0;
				int dWPix;
				int iPos = 0;
				int dWLen = w2paint;
				Rectangle rcDs;
				Rectangle rcImg;
				int sh = m_oInsp.TNH;
				// With TNH 100 the row unit is 102, the full picture is 4 * 102 = 408 px high, and
				// a 477 px client holds 477 / 102 = 4 whole rows.
				int rowUnit = sh + m_spaceHeight;
				int porH = nFullImg * rowUnit;
				int wndH1Row = ClientSize.Height / rowUnit;

				//Setup single image clipping area (Complete image width)
				viewPort.X = 0;
				viewPort.Y = 0;
				viewPort.Width = w2paint;
				// viewPort spans one row at full paint width; the converters move its Y onto the
				// row of whatever they convert, and graphics and markers are clipped or placed
				// against it.
				viewPort.Height = m_oInsp.TNH;
				//
				//Set up the scrollbar attributes
				//
				VSBar.Minimum = 0;
				// The range covers the rows that do not fit plus two spare rows, in whole row
				// units: ((408 - 477) / 102 + 2) * 102 = (0 + 2) * 102 = 204, because integer
				// division truncates toward zero.
				VSBar.Maximum = ((porH - ClientSize.Height) / rowUnit + 2) * rowUnit;
				VSBar.LargeChange = rowUnit;
				VSBar.SmallChange = 1;
				int iShift = m_oMain.ShiftClockMM + m_oInsp.OffsetClockMM;
				int scroll = VSBar.Value - VSBar.Minimum;
				// A scroll value of 150 gives nRow1 1, m_imgY 48 and m_startX 567, so drawing
				// starts one row into the strip with 48 px hidden above the window top.
				int nRow1 = scroll / rowUnit;
				m_imgY = scroll % rowUnit;
				m_startX = nRow1 * w2paint;
				m_yShiftPx = (int)Math.Round(iShift / m_oInsp.TN_MMperPixel);
				//Ensures we pre-draw to avoid flickering
				int stopX = m_startX + (wndH1Row + 2) * w2paint;
				// Rows start at -m_imgY, so the partly scrolled-out row is drawn cut off at the
				// top.
				int currH = 0 - m_imgY;
				if (frmMain.SE.Prefs.bDoBilinearInterpol)
				{
					gS.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Bilinear;
				}
				else
				{
					gS.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
				}
				// iPos is the running strip pixel over all images and gaps; anything before
				// m_startX advances it without drawing, and the loop stops past stopX (3969 in the
				// example).
				for (int i = 0, loopTo = m_oInsp.SS.Length - 1; i <= loopTo; i++)
				{
					if (iPos > stopX)
					{
						break;
					}
					// Part 1 is the thumbnail itself; part 2 is the blank gap up to the next
					// image's start, which only advances the positions.
					for (int part = 1; part <= 2; part++)
					{

						//setup part dims
						dHPos = 0;
						dWPix = m_oInsp.SS[i].iTNW;
						if (part == 2)
						{
							int imgWPix2 = 0;
							if (i < m_oInsp.SS.Length - 1)
							{
								// Gap width is the distance between the two images' iMinMM in
								// pixels, minus 0.5 and rounded, minus this image's width, with a
								// floor of 0. With 1034 mm, 10 mm per pixel and iTNW 80:
								// round(102.9) = 103, minus 80, gives 23 px. The last image has no
								// gap.
								imgWPix2 = Math.Max((int)Math.Round((m_oInsp.SS[i + 1].iMinMM - m_oInsp.SS[i].iMinMM) / m_oInsp.TN_MMperPixel - 0.5) - m_oInsp.SS[i].iTNW, 0);
								dWPix = imgWPix2;
							}
							else
							{
								dWPix = 0;
							}
						}
						// Splits a run at row ends: with 50 px left in the row and 80 px to place,
						// 50 px are drawn at the end of the row and the other 30 px start the next
						// row, read from source X dHPos = 50.
						while (dWPix > 0)
						{
							int dwPix2 = dWPix;
							if (dWPix > dWLen)
							{
								dwPix2 = dWLen;
							}
							//Only Paint Image/Rect when needed!
							if (part == 1 & iPos >= m_startX)
							{
								// A nonzero m_yShiftPx wraps the thumbnail vertically in two
								// draws. With sh 100 and shift 30, source rows 70..99 go to the
								// top 30 rows and rows 0..69 go below them. With shift -30, source
								// rows 30..99 fill the top 70 rows and rows 0..29 fill the bottom.
								if (m_yShiftPx == 0)
								{
									rcDs = new Rectangle(dWPos, currH, dwPix2, sh);
									rcImg = new Rectangle(dHPos, 0, dwPix2, sh);
									gS.DrawImage(m_oInsp.SS[i].oImgTN, rcDs, rcImg, GraphicsUnit.Pixel);
								}
								else if (m_yShiftPx > 0)
								{
									rcDs = new Rectangle(dWPos, currH, dwPix2, m_yShiftPx);
									rcImg = new Rectangle(dHPos, sh - m_yShiftPx, dwPix2, m_yShiftPx);
									gS.DrawImage(m_oInsp.SS[i].oImgTN, rcDs, rcImg, GraphicsUnit.Pixel);
									rcDs = new Rectangle(dWPos, currH + m_yShiftPx, dwPix2, sh - m_yShiftPx);
									rcImg = new Rectangle(dHPos, 0, dwPix2, sh - m_yShiftPx);
									gS.DrawImage(m_oInsp.SS[i].oImgTN, rcDs, rcImg, GraphicsUnit.Pixel);
								}
								//Down
								else
								{
									rcDs = new Rectangle(dWPos, currH, dwPix2, sh + m_yShiftPx);
									//m_yShiftPx is negative!
									rcImg = new Rectangle(dHPos, 0 - m_yShiftPx, dwPix2, sh + m_yShiftPx);
									gS.DrawImage(m_oInsp.SS[i].oImgTN, rcDs, rcImg, GraphicsUnit.Pixel);
									rcDs = new Rectangle(dWPos, currH + sh + m_yShiftPx, dwPix2, 0 - m_yShiftPx);
									rcImg = new Rectangle(dHPos, 0, dwPix2, 0 - m_yShiftPx);
									gS.DrawImage(m_oInsp.SS[i].oImgTN, rcDs, rcImg, GraphicsUnit.Pixel);
								}
							}
							dWPix -= dwPix2;
							dWLen -= dwPix2;
							dWPos += dwPix2;
							// At a row end the x position and remaining width reset; currH grows
							// only once drawing has begun, so rows skipped before m_startX take no
							// height.
							if (dWLen <= 0)
							{
								dWPos = 0;
								dWLen = w2paint;
								if (iPos >= m_startX)
								{
									//Only Update Height on Visible Part
									currH += rowUnit;
								}
							}
							dHPos += dwPix2;
							iPos += dwPix2;
						}
					}
				}
				if (!(m_hideGraphics))
				{
					// The original clip is kept and restored after the loop; the row clip is
					// rebuilt only when a graphic lands on a row other than the previous
					// graphic's.
					var clip = gS.Clip;
					var lastY = int.MinValue;
					foreach (clsGraphic graph in m_oInsp.GraphicList)
					{
						int shift2ndDrawY = 0;
						sSSPos[] graphPts = graph.P;
						// The converter takes the point array by reference, so the array is
						// assigned back to graph.P. It also moves viewPort.Y to the graphic's row
						// and sets shift2ndDrawY when a point lies above or below that row, and
						// DrawInSS is handed that shift.
						Point[] pts = WndPosFromSSPos(ref graphPts, ref shift2ndDrawY, ref viewPort);
						graph.P = graphPts;
						if (lastY != viewPort.Y)
						{
							using (Region rowClip = new Region(viewPort))
							{
								gS.Clip = rowClip;
							}
							lastY = viewPort.Y;
						}
						graph.DrawInSS(ref pts, ref gS, false, viewPort, enmSSDir.enmSSNear, shift2ndDrawY);
					}
					gS.Clip = clip;
				}
				else
				{
					// With graphics hidden, a dotted 8 px red frame around the image area,
					// excluding the scrollbar and status bar, shows that state.
					Pen borderP = new Pen(Color.Red);
					var vpRect = this.ClientRectangle;
					vpRect.Width -= VSBar.Width; //Remove Y Bar from paint area
					vpRect.Height -= StatusBar.Height; //Remove status bar from paint area
					borderP.Width = 8;
					borderP.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
					gS.DrawRectangle(borderP, vpRect);
					borderP.Dispose();

				}
				//Overlay Position Markers
				int shiftPosAuto = 0;
				// Places the current position and moves viewPort.Y to its row; the circle, the
				// line and the slice rectangle are all drawn relative to that row.
				Point oWndPos = WndPosFromSSPos(m_oInsp.Pos, ref viewPort);
				_redPen1.Width = 2;
				gS.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				//Redraw marker in upper- or lower row (we see their shifting part)
				if (oWndPos.Y < viewPort.Top)
				{

					shiftPosAuto = rowUnit;
				}
				if (oWndPos.Y > (viewPort.Top + viewPort.Height))
				{

					shiftPosAuto = 0 - rowUnit;
				}
				// The circle has a diameter of 2 * m_posR = 10 around the position, moved one row
				// down when the point lies above its row and one row up when it lies below, since
				// the ShiftClockMM term can push Y out of the row.
				gS.DrawEllipse(_redPen1, oWndPos.X - m_posR, oWndPos.Y + shiftPosAuto - m_posR, m_posR + m_posR, m_posR + m_posR);
				_redPen1.Width = 1;

				// Vertical line over the full height of the marker's row at the position's X.
				gS.DrawLine(_redPen1, oWndPos.X, viewPort.Y, oWndPos.X, viewPort.Y + m_oInsp.TNH - 1);

				// Slice width in pixels comes from the main form's LeftMM..RightMM span and is
				// centred on the marker: a 500 mm span at 10 mm per pixel gives 50 px starting 25
				// px left of the marker.
				int hSliceW = (int)Math.Round((m_oMain.RightMM - m_oMain.LeftMM) / m_oInsp.TN_MMperPixel);

				int hSLicePixX = oWndPos.X - (int)Math.Round((double)hSliceW / 2.0);
				gS.DrawRectangle(_redPenDashed, hSLicePixX, viewPort.Y, hSliceW, m_oInsp.TNH - 1);
				//rectclip
				if ((hSLicePixX + hSliceW) > viewPort.Right)
				{
					// The part of the slice past the row's right edge is repeated at the start of
					// the next row, shifted left by the row width; the part left of 0 is repeated
					// at the end of the previous row.
					gS.DrawRectangle(_redPenDashed, hSLicePixX - viewPort.Right, viewPort.Y + rowUnit, hSliceW, m_oInsp.TNH - 1);
				}
				if (hSLicePixX < viewPort.Left)
				{
					gS.DrawRectangle(_redPenDashed, viewPort.Right + hSLicePixX, viewPort.Y - rowUnit, hSliceW, m_oInsp.TNH - 1);
				} 
				// While SE.ObservationIsOpen is set, the whole client area gets a translucent red
				// tint.
				if (SE.ObservationIsOpen)
				{
					var brushTintRed = new SolidBrush(Color.FromArgb(100, 255, 0, 0));
	
					gS.FillRectangle(brushTintRed, this.ClientRectangle);
					brushTintRed.Dispose();
				
					
				}

				StatusBar.Panels[1].Text = m_oMain.strCurrentPos.Text + m_oInsp.PosString;
				if (m_oInsp.ScanApp != enmScanApp._C4)
				{
					// Shows fInclPC of the FV entry for the distance 25 mm past the position; _C4
					// scans show a fixed 0%.
					StatusBar.Panels[2].Text = m_oInsp.FV[m_oInsp.GetFVIndexAtDist(m_oInsp.Pos.DistMM + 25)].fInclPC.ToString("0.0") + "%";
				}
				else
				{
					StatusBar.Panels[2].Text = "0%";
				}

				// Full title with the caption, section name, the three numbers and the position;
				// Deactivate cuts it back to the caption, and the next paint restores it.
				Text = string.Format("{0} {1} ({2}>{3}>{4}): {5} {6}", strCaption.Text, m_oInsp.SectName, m_oInsp.SectNo, m_oInsp.InspNo, m_oInsp.ObsNo, m_oMain.strMouseAt.Text, m_oInsp.PosString);

			}
		}
		/// <summary>
		/// A right click opens the context menu at the cursor; any other button moves the position
		/// and hit-tests graphics.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				ContextMenu1.Show(this, new Point(e.X, e.Y));
			}
			else
			{
				SyncOnMouseLocation(e, true); // click sets graphic
			}
			base.OnMouseDown(e);
		}
		/// <summary>
		/// Dragging with the left button moves the position without changing the selection.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				SyncOnMouseLocation(e, false); // mousemove does not set graphic
			}
			base.OnMouseMove(e);
		}

		/// <summary>
		/// Converts the point with the scroll state of the last paint, so the result matches what
		/// is on screen.
		/// </summary>
		protected void SyncOnMouseLocation(MouseEventArgs e, bool deselectGraphic)
		{
			// Sets the main form's AutoSpeedMM to 0 before taking over the position.
			m_oMain.AutoSpeedMM = 0;
			sSSPos oPos = WndPosToSSPos(e.X, e.Y);
			if (deselectGraphic) //only on click
			{
				var gFound = false;
				// The first graphic whose IsHitInSS accepts the point becomes selected; a click
				// that hits none clears IsSelected on the previous selection and drops it.
				foreach (clsGraphic gItem in m_oInsp.GraphicList)
				{
					if (gItem.IsHitInSS(oPos))
					{
						m_oInsp.SelectedGraphic = gItem;
						gFound = true;
						break;
					}
				}
				if (!gFound && m_oInsp.SelectedGraphic != null)
				{
					m_oInsp.SelectedGraphic.IsSelected = false;
					m_oInsp.SelectedGraphic = null;
				}
			}
			// Only a changed position is stored and broadcast, so repeated events at one spot do
			// not resync every form; panorama scans also turn the panorama view to the new clock
			// angle in degrees.
			if (!m_oInsp.Pos.Equals(oPos))
			{
				m_oInsp.Pos = oPos;
				if (m_oInsp.ScanApp == enmScanApp._Pano)
				{
					m_oMain.FrmPanoramo.SetPanoViewerPhi((int)Math.Round(m_oInsp.Pos.GetDegrees()));
				}
				frmMain.SE.SyncForms(this, true, true);
			}
		}
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			// The wheel delta is negated and multiplied by the iMouseWheelDir preference; before
			// HandleScroll is called, ShiftDistMM is brought to the current position's distance.
			m_oMain.ScrollDelta = (0 - e.Delta) * frmMain.SE.Prefs.iMouseWheelDir;
			if (m_oMain.ShiftDistMM != m_oInsp.Pos.DistMM)
			{
				m_oMain.ShiftDistMM = m_oInsp.Pos.DistMM;
			}
			m_oMain.HandleScroll();
			base.OnMouseWheel(e);
		}

		/// <summary>
		/// Keys pressed on the form go to the main form's handler, the same as keys on
		/// txtDummyFocus.
		/// </summary>
		private void frmOver_KeyDown(object sender, KeyEventArgs e)
		{
			m_oMain.HandleKeyDown(sender, e);
		}

		private void frmOver_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Marks every character as handled so that no control on this form processes it.
			e.Handled = true;
		}

		private void frmOver_Activated(object sender, EventArgs e)
		{
			// Focus goes to the off-screen text box; the first status panel then shows a direction
			// icon chosen from the inspection's downstream and manhole flags.
			txtDummyFocus.Focus();
			if (this.m_oInsp != null)
			{
				var statusFirstPanel = StatusBar.Panels[0].Appearance;
				object imgByTrip = statusFirstPanel.Image;
				SetDirectionIcon(ref imgByTrip, this.m_oInsp.InspIsDownstreams, true, this.m_oInsp.IsManhole);
				statusFirstPanel.Image = imgByTrip;
			}
		}

		private void frmOver_Deactivate(object sender, EventArgs e)
		{
			// Leaves only the caption in the title while inactive.
			Text = strCaption.Text;
		}
		private void frmOver_Closing(object sender, CancelEventArgs e)
		{
			// Cancelling the close and hiding keeps this instance, with its scroll state and menu,
			// for reuse when the window is shown again.
			e.Cancel = true;
			Hide();
		}

		/// <summary>
		/// Returns the Position in Ships coordinate system from mouse coordinates
		/// </summary>
		/// <remarks></remarks>
		private sSSPos WndPosToSSPos(int x, int y)
		{
			// Inverse of the paint layout. Example with TNH 100, rowUnit 102, m_imgY 48 and
			// m_startX 567: y 60 gives row (60 + 48) / 102 = 1, and x 10 gives strip pixel 567 +
			// 10 + 567 = 1144, converted to mm, offset by MinDistMM and passed through
			// AdjustDistMM.
			int rowUnit = m_oInsp.TNH + m_spaceHeight;
			int rowNo = (y + m_imgY) / rowUnit;
			sSSPos retVal = new sSSPos();
			retVal.DistMM = m_oInsp.AdjustDistMM(m_oInsp.MinDistMM + (int)Math.Round((m_startX + x + rowNo * (ClientSize.Width - VSBar.Width)) * m_oInsp.TN_MMperPixel));
			// Fraction of the way down the row: (108 % 102) / 100 = 0.06, reversed when UnfoldDir
			// is -1. The two gap pixels give fractions just above 1.
			double y1 = (float)((y + m_imgY) % rowUnit / (double)m_oInsp.TNH);
			if (m_oInsp.UnfoldDir == -1)
			{
				y1 = 1.0 - y1;
			}
			// Clock hours grow by 12 over one full row height, starting at sSSPos.startH, plus
			// ShiftClockMM taken as a share of sSSPos.maxUnfoldMM.
			retVal.ClockH = sSSPos.startH + (float)(y1 + (double)m_oMain.ShiftClockMM / sSSPos.maxUnfoldMM) * 12.0f;
			return retVal;
		}
		/// <summary>
		/// Returns the point in wincoordinates relative to settings of clock
		/// </summary>
		/// <remarks></remarks>
		private Point WndPosFromSSPos(sSSPos pos, ref Rectangle clipRc)
		{
			// Mirrors WndPosToSSPos: strip pixel relative to m_startX, X within the row and the
			// row number, then Y from the clock fraction scaled to TNH plus ShiftClockMM in
			// pixels. It also writes clipRc.Y, the on-screen top of that row, for the caller.
			Point retVal = new Point();
			int w2paint = ClientSize.Width - VSBar.Width;
            int rowUnit = m_oInsp.TNH + m_spaceHeight;
			int posPx = (int)Math.Round((pos.DistMM - m_oInsp.MinDistMM) / m_oInsp.TN_MMperPixel) - m_startX;
			
			retVal.X = posPx % (w2paint);
            int rowNo = posPx / (w2paint);
			double delta = (pos.ClockH - sSSPos.startH) / 12.0f;
			if (m_oInsp.UnfoldDir == -1)
			{
				delta = 1.0 - delta;
			}
			clipRc.Y = rowNo * rowUnit - m_imgY;
			retVal.Y = clipRc.Y + (int)Math.Round(delta * m_oInsp.TNH) + (int)Math.Round(m_oMain.ShiftClockMM / m_oInsp.TN_MMperPixel);
			return retVal;
		}

		//returns multiple points (if points are markes out of clipping area it returns two points with different locations
		private Point[] WndPosFromSSPos(ref sSSPos[] pos, ref int shift2ndDrawY, ref Rectangle clipRc)
		{
			// Unlike the single-point version, X is measured from the first point's row, so later
			// points of a graphic that crosses a row end get X beyond the row width instead of
			// wrapping; clipRc.Y is that first row's top.
			Point[] retVal = new Point[pos.Length - 1 + 1];
			int w2paint = ClientSize.Width - VSBar.Width;
			int rowUnit = m_oInsp.TNH + m_spaceHeight;
			int firstRowNo = -1;
			for (int i = 0, loopTo = retVal.Length - 1; i <= loopTo; i++)
			{
				int oPos = ((int)Math.Round((pos[i].DistMM - m_oInsp.MinDistMM) / m_oInsp.TN_MMperPixel) - m_startX);
				int rowNo = oPos / (w2paint);
				if (firstRowNo == -1 | firstRowNo == rowNo)
				{
					firstRowNo = rowNo;
				}
				retVal[i].X = (oPos - (firstRowNo) * (w2paint));
				double delta = (pos[i].ClockH - sSSPos.startH) / 12.0f;
				if (m_oInsp.UnfoldDir == -1)
				{
					delta = 1.0 - delta;
				}
				clipRc.Y = firstRowNo * rowUnit - m_imgY;
				// rowUnit - m_spaceHeight equals TNH, so this matches the single-point formula.
				retVal[i].Y = clipRc.Y + (int)Math.Round(delta * ((double)rowUnit - m_spaceHeight)) + (int)Math.Round(m_oMain.ShiftClockMM / m_oInsp.TN_MMperPixel);
				// A point above the row sets shift2ndDrawY to +rowUnit and a point below sets it
				// to -rowUnit; a later point overwrites an earlier setting, and the value stays 0
				// when all points fit.
				if (retVal[i].Y < clipRc.Top)
				{
					shift2ndDrawY = rowUnit;
				}
				if (retVal[i].Y > (clipRc.Top + clipRc.Height))
				{
					shift2ndDrawY = 0 - rowUnit;
				}
			}
			return retVal;
		}

		/// <summary>
		/// Repaints, then copies the value to the overview of the other main form (SE.FrmM1 or
		/// SE.FrmM2), but only when it is below that bar's Maximum, so both overviews scroll
		/// together.
		/// </summary>
		private void VSBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			this.Invalidate();
			if (m_oMain == SE.FrmM2)
			{
				if (SE.FrmM1.FrmOverview != null)
				{
					if (VSBar.Value < SE.FrmM1.FrmOverview.VSBar.Maximum)
					{
						SE.FrmM1.FrmOverview.VSBar.Value = VSBar.Value;
						SE.FrmM1.FrmOverview.Invalidate();
					}
				}
			}
			else
			{
				if (SE.FrmM2 != null)
				{
					if (SE.FrmM2.FrmOverview != null && VSBar.Value < SE.FrmM2.FrmOverview.VSBar.Maximum)
					{
						SE.FrmM2.FrmOverview.VSBar.Value = VSBar.Value;
						SE.FrmM2.FrmOverview.Invalidate();
					}
				}
			}
		}

		private void txtDummyFocus_KeyDown(object sender, KeyEventArgs e)
		{
			m_oMain.HandleKeyDown(sender, e);
		}

		internal void ApplyToolTipTranslation()
		{
        }

        private void ChangeTNHeight(int iNewHeight)
        {
            // Seitenscan Höhe im Übersichtsfenster
            System.IO.DirectoryInfo dirSrc = new System.IO.DirectoryInfo(this.m_oInsp.HeaderFile.DirectoryName + "/SIDESCAN");
            // fileIsReadOnly starts true and turns false as soon as one tnSS* file in the SIDESCAN
            // folder next to the header file carries the ReadOnly attribute; no matching files
            // leave it true. Only while it stays true is the new height stored in the preferences
            // and the inspection, the header saved, the inspection closed, every tnSS* file
            // deleted and the project reloaded from the same header; otherwise the
            // strReadOnlyDrive text is shown.
            bool fileIsReadOnly = true;
            foreach (System.IO.FileInfo flItem in dirSrc.GetFiles("tnSS*"))
			{
				if ((flItem.Attributes & System.IO.FileAttributes.ReadOnly) != 0)
				{
					fileIsReadOnly = false;
					break;
				}
			}
			if (fileIsReadOnly)
			{
                SE.Prefs.iTNH = iNewHeight;
                m_oInsp.TNH = SE.Prefs.iTNH;
				m_oInsp.SaveHeaderFile();
				m_oInsp.Close();
				foreach (System.IO.FileInfo flItem in dirSrc.GetFiles("tnSS*"))
				{
					flItem.Delete();
				}
				m_oMain.LoadProject(m_oInsp.HeaderFile.FullName, "", "");
			}
			else
			{
				TORLATIX.Core.clsMB.InfoMsg(this.strReadOnlyDrive.Text);
			}
		}
        /// <summary>
        /// Only a click on panel 1, the position text, opens the main form's go-to dialog with this
        /// form as owner.
        /// </summary>
        private void StatusBar_PanelClick(object sender, Infragistics.Win.UltraWinStatusBar.PanelClickEventArgs e)
        {
            if (e.Panel == StatusBar.Panels[1])
            {
                Form ownerForm = this;
                m_oMain.ActionGoToDialog(ref ownerForm);
            }
        }

    }
} // namespace TORLATIX.ScanExplorer
