/*
 * Sets up and exposes the state of the main scan-viewer form. Property setters for context menu
 * items and the colour-map dialog attach the form's handlers to each new object and detach them
 * from the old one. The constructor fills defaults, creates the menu items, builds the designer
 * controls and then calls Init, which creates a fresh inspection, builds windows and panels, and
 * selects the starting drawing mode and tool. Several setters (scan direction, drawing mode, tool)
 * keep the toolbar buttons, cursors and scroll bars in step with the inspection, so each should be
 * set through its property rather than its field.
 */
#pragma warning disable 1591

namespace TORLATIX.ScanExplorer
{
	using System;
	using System.Collections;
	using System.IO;
	using System.Drawing;
    using System.Drawing.Drawing2D;
	using System.Drawing.Imaging;
	using System.Runtime.CompilerServices;
    using System.Windows.Forms;
	using Microsoft.VisualBasic.CompilerServices;
	using TORLATIX.ScanEx.Base.VB;
	using TORLATIX.ScanEx.Base.CS;
	using TORLATIX.Core;
	using Infragistics.Win.UltraWinToolbars;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinStatusBar;
	using Infragistics.Win.UltraWinDock;

	internal partial class frmMain : frmBase {

        /// <summary>
        /// Menu-item wrapper: the setter removes m_oMnuContextDel_Click from the previous item
        /// before storing the new one and adds it to the new one, so replacing the item moves the
        /// handler instead of leaving it on both; assigning null just detaches.
        /// </summary>
        internal virtual System.Windows.Forms.MenuItem m_oMnuContextDel {
            get {
                return _m_oMnuContextDel;
            }
            // Synchronized makes the setter lock on the form instance, so two threads cannot
            // interleave the detach, store and attach steps.
            [MethodImpl(MethodImplOptions.Synchronized)]

            set {
                // A new delegate is built on each call, but -= still removes the earlier
                // subscription because delegates compare equal by target and method.
                EventHandler __m_oMnuContextDel_Click = m_oMnuContextDel_Click;
                if (_m_oMnuContextDel != null) {
                    _m_oMnuContextDel.Click -= __m_oMnuContextDel_Click;
                }

                _m_oMnuContextDel = value;
                if (_m_oMnuContextDel != null) {
                    _m_oMnuContextDel.Click += __m_oMnuContextDel_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.MenuItem m_oMnuContextEdit {
            get {
                return _m_oMnuContextEdit;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                EventHandler __m_oMnuContextEdit_Click = m_oMnuContextEdit_Click;
                if (_m_oMnuContextEdit != null) {
                    _m_oMnuContextEdit.Click -= __m_oMnuContextEdit_Click;
                }

                _m_oMnuContextEdit = value;
                if (_m_oMnuContextEdit != null) {
                    _m_oMnuContextEdit.Click += __m_oMnuContextEdit_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.MenuItem m_oMnuContextDelPoint {
            get {
                return _m_oMnuContextDelPoint;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                EventHandler __m_oMnuContextDelPoint_Click = m_oMnuContextDelPoint_Click;
                if (_m_oMnuContextDelPoint != null) {
                    _m_oMnuContextDelPoint.Click -= __m_oMnuContextDelPoint_Click;
                }

                _m_oMnuContextDelPoint = value;
                if (_m_oMnuContextDelPoint != null) {
                    _m_oMnuContextDelPoint.Click += __m_oMnuContextDelPoint_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.MenuItem m_oMnuContextFinishGraphic {
            get {
                return _m_oMnuContextFinishGraphic;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                EventHandler __m_oMnuContextFinishGraphic_Click = m_oMnuContextFinishGraphic_Click;
                if (_m_oMnuContextFinishGraphic != null) {
                    _m_oMnuContextFinishGraphic.Click -= __m_oMnuContextFinishGraphic_Click;
                }

                _m_oMnuContextFinishGraphic = value;
                if (_m_oMnuContextFinishGraphic != null) {
                    _m_oMnuContextFinishGraphic.Click += __m_oMnuContextFinishGraphic_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.MenuItem m_oMnuContextCorrectGamma {
            get {
                return _m_oMnuContextCorrectGamma;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                EventHandler __m_oMnuContextCorrectGamma_Click = m_oMnuContextCorrectGamma_Click;
                if (_m_oMnuContextCorrectGamma != null) {
                    _m_oMnuContextCorrectGamma.Click -= __m_oMnuContextCorrectGamma_Click;
                }

                _m_oMnuContextCorrectGamma = value;
                if (_m_oMnuContextCorrectGamma != null) {
                    _m_oMnuContextCorrectGamma.Click += __m_oMnuContextCorrectGamma_Click;
                }
            }
        }

        /// <summary>
        /// Unlike the other menu items, this setter only stores the item and wires no Click handler
        /// here.
        /// </summary>
        internal virtual System.Windows.Forms.MenuItem m_oMnuContextKeepWindowTopMost {
            get {
                return _m_oMnuContextKeepWindowTopMost;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _m_oMnuContextKeepWindowTopMost = value;
            }
        }

        internal virtual System.Windows.Forms.MenuItem m_oMnuContextHideAll {
            get {
                return _m_oMnuContextHideAll;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                EventHandler __m_oMnuContextHideAll_Click = m_oMnuContextHideAll_Click;
                if (_m_oMnuContextHideAll != null) {
                    _m_oMnuContextHideAll.Click -= __m_oMnuContextHideAll_Click;
                }

                _m_oMnuContextHideAll = value;
                if (_m_oMnuContextHideAll != null) {
                    _m_oMnuContextHideAll.Click += __m_oMnuContextHideAll_Click;
                }
            }
        }

        /// <summary>
        /// The dialog's UpdateRadiusPalette event is routed to frmMain_UpdateRadiusPalette;
        /// swapping dialogs moves that subscription the same way the menu items move their Click
        /// handlers.
        /// </summary>
        internal virtual dlgColorMap m_oColorMapDlg {
            get {
                return _m_oColorMapDlg;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                UpdateRadiusPaletteEvent __m_oColorMapDlg_UpdateRadiusPalette = frmMain_UpdateRadiusPalette;
                if ((_m_oColorMapDlg != null)) {
                    _m_oColorMapDlg.UpdateRadiusPalette -= __m_oColorMapDlg_UpdateRadiusPalette;
                }

                _m_oColorMapDlg = value;
                if ((_m_oColorMapDlg != null)) {
                    _m_oColorMapDlg.UpdateRadiusPalette += __m_oColorMapDlg_UpdateRadiusPalette;
                }

            }
        }

        /// <summary>
        /// oWndLayouts is kept as the same list object the caller passed, so layouts added or
        /// removed later through WndLayouts are visible to the caller too; isSlave defaults to a
        /// normal (non-slave) window.
        /// </summary>
        internal frmMain(ref ArrayList oWndLayouts, bool isSlave = false) {
			this.ResizeEnd += frmMain_ResizeEnd;
			Load += frmMain_Load;
			Activated += frmMain_Activated;
			Deactivate += frmMain_Deactivate;
			this.Paint += frmMain_Paint;
			this.MouseDown += frmMain_MouseDown;
			this.MouseMove += frmMain_MouseMove;
			this.MouseUp += frmMain_MouseUp;
			this.MouseWheel += frmMain_MouseWheel;
			this.DoubleClick += frmMain_DoubleClick;
			this.KeyDown += frmMain_KeyDown;
			this.KeyPress += frmMain_KeyPress;
			this.FormClosing += frmMain_Closing;
			m_oGamma = new clsGammaCorrector();
			m_dZoomFactor = 1;
			m_iRulerH = 20;
			m_iRulerTick_cmH = 3;
			m_iRulerTick_dmH = 6;
			m_iPosR = 5;
			m_bIsRecoveringOldSS = false;
			m_leftPanesWidth = 0;
			m_rightPanesWidth = 0;
			m_topPanesHeight = 0;
			m_bottomPanesHeight = 0;
			m_shiftRight = 0;
			m_shiftLeft = 0;
			m_shiftBottom = 0;
			m_shiftTop = 0;
			m_totPanelWidth = 0;
			m_totPanelheight = 0;
			m_resizeLayoutStream = new MemoryStream();
			m_oStrFormatCenter = new System.Drawing.StringFormat();
			m_oStrFormatNear = new System.Drawing.StringFormat();
			m_oStrFormatFar = new System.Drawing.StringFormat();
			m_ribbonMenuMaximixedState = false;
			// Assigning through the properties rather than the fields is what hooks each item's
			// Click handler.
			m_oMnuContextDel = new MenuItem("Delete Graphic");
			m_oMnuContextEdit = new MenuItem("Edit Properties");
			m_oMnuContextDelPoint = new MenuItem("Delete Point");
			m_oMnuContextFinishGraphic = new MenuItem("Finish Graphic");
			m_oMnuContextCorrectGamma = new MenuItem("Change brightness");
			m_oMnuContextKeepWindowTopMost = new MenuItem("Keep Window Top Most");
			m_oMnuContextHideAll = new MenuItem("Hide all graphics");
			m_oToolTip1 = new ToolTip();

			// Runs after the defaults above so designer-created controls can rely on the rulers,
			// string formats and menu items already existing.
			InitializeComponent();
			this.Icon = My.Resources.Resources.ScanEx;

			m_oMain = this;
			m_oWndLayouts = oWndLayouts;
			m_slave = isSlave;
			m_hasSlaveWindow = false;
			// DoubleBuffer with AllPaintingInWmPaint paints into an off-screen buffer in one pass,
			// and ResizeRedraw repaints the whole client area on every resize.
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);

			this.TopLevel = true;
			// Init comes last because it needs both the designer controls and the fields set
			// above.
			Init();
		}

		internal frmPano FrmPanoramo {
			get {
				return m_oFrmPanoramo;
			}
		}

		internal frmFront FrmFront {
			get {
				return m_oFrmFront;
			}
		}

		internal frmSect FrmSection {
			get {
				return m_oFrmSection;
			}
		}

		internal frmOver FrmOverview {
			get {
				return m_oFrmOverview;
			}
		}
		
        internal frm3DGL Frm3DView {
			get {
				return m_oFrm3DView;
			}
			set {
				m_oFrm3DView = value;
			}
		}

		internal StateButtonTool L2RButton {
			get {
				return m_l2rBtn;
			}
		}

		internal StateButtonTool T2BButton {
			get {
				return m_t2bBtn;
			}
		}

		internal bool HasSlaveWindow {
			get {
				return m_hasSlaveWindow;
			}
			set {
				m_hasSlaveWindow = value;
			}
		}

		internal clsInspection Insp {
            get {
                return m_oInsp;
            }
		}

		internal double MMScrPx {
			get {
				return m_dMMScrPX;
			}
		}

		internal int LeftMM {
			get {
				return m_iMinXMM;
			}
		}

		internal int RightMM {
			get {
				return m_iMaxXMM;
			}
		}

		internal StateButtonTool DepthBtn {
			get {
				return m_depthBtn;
			}
		}

		internal StateButtonTool InclinationBtn {
			get {
				return m_inclinationBtn;
			}
		}

		internal ArrayList WndLayouts {
			get {
				return m_oWndLayouts;
			}
		}
 
		/// <summary>
		/// Exposed as an indexer named CurrentDistString; the label text is prefixed and the unit
		/// only chooses between millimetres (true) and the other unit. With ShowDistInverted,
		/// MaxDistMM minus OffsetDistMM is passed as well, e.g. 5000 and 200 give 4800.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("CurrentDistString")]
		internal string this[clsUC.enmMeasureUnit unit] {
			get {
				if (!m_oInsp.ShowDistInverted) {
					return strCurrentPos.Text + m_oInsp.Pos.GetDistString(unit == clsUC.enmMeasureUnit.MM_UNIT);
				} else {
					return strCurrentPos.Text + m_oInsp.Pos.GetDistString(unit == clsUC.enmMeasureUnit.MM_UNIT, m_oInsp.MaxDistMM - m_oInsp.OffsetDistMM);
				}
			}
		}

		internal clsGammaCorrector clsGammaCorrector
        {
			get {
				return m_oGamma;
			}
		}

		internal clsImgCache ImgCache {
			get {
				return m_oImgCache;
			}
		}

		internal string PanoViewHelpFile {
			get {
				return m_sPanoViewHelpFile;
			}
		}

		internal int ShiftClockMM {
			get {
				return m_shiftClockMM;
			}
		}

		/// <summary>
		/// The getter returns the stored field, but the setter never writes it: it pushes the value
		/// to whichever scroll bar carries distance for the scan direction, horizontal for
		/// left/right, vertical for top/bottom, clamped by HSBarMM_Value or VSBarMM_Value.
		/// </summary>
		internal int ShiftDistMM {
			get {
				return m_shiftDistMM;
			}
			set {
				enmSSDir enumResult = m_oInsp.SSDir;
				if (enumResult == enmSSDir.SSDIR_R2L | enumResult == enmSSDir.SSDIR_L2R) {
					if (HSBarMM.Value != value)
                    {
                        HSBarMM_Value = value;
                    }
				} else if (enumResult == enmSSDir.SSDIR_T2B | enumResult == enmSSDir.SSDIR_B2T) {
					if (VSBarMM.Value != value)
                    {
                        VSBarMM_Value = value;
                    }
				}
			}
		}

		internal bool IsSlave {
			get {
				return m_slave;
			}
		}

		/// <summary>
		/// Requests are ignored when the app was started as APP_INSPECTUBE; otherwise the
		/// multi-delete tool is also re-enabled only while the graphic list has at least one entry.
		/// </summary>
		internal bool SaveEnabled {
			get {
				return m_saveBtn.SharedProps.Enabled;
			}
			set {
				bool isApp = !(SE.AppStarter == enmAppStarter.APP_INSPECTUBE);
				if (isApp) {
					m_saveBtn.SharedProps.Enabled = value;
					m_oMain.UltraToolbarsManager1.Tools[DEL_MULTIPLE_GRAPHICS_KEY_BTN].SharedProps.Enabled = (m_oInsp.GraphicList.Count > 0);
				}
			}
		}

		/// <summary>
		/// Only DistMM and ClockH are copied into the stored position, so any other member of it
		/// keeps its earlier value.
		/// </summary>
		internal sSSPos MeasureStartPosSS {
			get {
				return m_oMeasureStartPosSS;
			}
			set {
				m_oMeasureStartPosSS.DistMM = value.DistMM;
				m_oMeasureStartPosSS.ClockH = value.ClockH;
			}
		}

		/// <summary>
		/// Same as MeasureStartPosSS but RadiusMM is copied too.
		/// </summary>
		internal sSSPos MousePosSS {
			get {
				return m_oMousePosSS;
			}
			set {
				m_oMousePosSS.DistMM = value.DistMM;
				m_oMousePosSS.ClockH = value.ClockH;
				m_oMousePosSS.RadiusMM = value.RadiusMM;
			}
		}

		/// <summary>
		/// Surface (SS) mode allows the 3D measure tool and forbids the water-level tool,
		/// cross-section (CS) mode the reverse; if the active tool becomes forbidden it falls back
		/// to POINTER. Any other mode value only stores and syncs.
		/// </summary>
		internal enmDrawingMode enmDrawingMode {
			get {
				return m_enmDrawingMode;
			}
			set {
				m_enmDrawingMode = value;
				if (m_enmDrawingMode == enmDrawingMode.DRAW_MODE_SS) {
					m_drawModeSSBtn.Checked = true;
					m_drawModeCSBtn.Checked = false;
					m_measure3DBtn.SharedProps.Enabled = true;
					m_waterLevelBtn.SharedProps.Enabled = false;
					if (Tool == enmGraphicTool.EDIT_WATERLEVELPOS) {
						Tool = enmGraphicTool.POINTER;
					}
				} else if (m_enmDrawingMode == enmDrawingMode.DRAW_MODE_CS) {
					m_drawModeSSBtn.Checked = false;
					m_drawModeCSBtn.Checked = true;
					m_measure3DBtn.SharedProps.Enabled = false;
					m_waterLevelBtn.SharedProps.Enabled = true;
					if (Tool == enmGraphicTool.EDIT_3DMEASURE) {
						Tool = enmGraphicTool.POINTER;
					}
				}
				SE.SyncForms(this, true, true);
			}
		}

		/// <summary>
		/// m_eLastTool remembers the last tool that was not POINTER: going from EDIT_POLYGON to
		/// POINTER stores EDIT_POLYGON, while going from POINTER to ZOOM leaves it unchanged. Every
		/// assignment, even of the same tool, clears the selected graphic.
		/// </summary>
		internal enmGraphicTool Tool {
			get {
				return m_eTool;
			}
			set {
				if (m_eTool != enmGraphicTool.POINTER) {
					m_eLastTool = m_eTool;
				}
				m_eTool = value;
				m_oInsp.SelectedGraphic = null;
				// Pointer and zoom show an arrow; every drawing tool shows a cross on this form
				// and on m_oFrmFront, so m_oFrmFront must exist before Tool is set.
				if (value == enmGraphicTool.POINTER | value == enmGraphicTool.ZOOM) {
					this.Cursor = Cursors.Arrow;
					m_oFrmFront.Cursor = Cursors.Arrow;
				} else {
					this.Cursor = Cursors.Cross;
					m_oFrmFront.Cursor = Cursors.Cross;
				}
				SE.SyncForms(this, true, true);
				this.Invalidate();
			
				// Each button is checked only when it matches the new tool, so at most one stays
				// checked; the zoom button is touched only while it is enabled.
				m_pointerBtn.Checked = value == enmGraphicTool.POINTER;
				m_pointBtn.Checked = value == enmGraphicTool.ADD_POINT;
				m_measure2DBtn.Checked = value == enmGraphicTool.EDIT_MEASURE;
				m_polylineBtn.Checked = value == enmGraphicTool.EDIT_POLYLINE;
				m_polygonBtn.Checked = value == enmGraphicTool.EDIT_POLYGON;
				m_rectangleBtn.Checked = value == enmGraphicTool.EDIT_RECTANGLE;
				m_ellipseBtn.Checked = value == enmGraphicTool.EDIT_ELLIPSE;
				m_measure3DBtn.Checked = value == enmGraphicTool.EDIT_3DMEASURE;
				m_waterLevelBtn.Checked = value == enmGraphicTool.EDIT_WATERLEVELPOS;
				if ((m_zoomBtn.SharedProps.Enabled)){
					m_zoomBtn.Checked = value == enmGraphicTool.ZOOM;
				}
			}
		}

		internal bool GraphicHasMoved {
			get {
				return m_bGraphicHasMoved;
			}
			set {
				m_bGraphicHasMoved = value;
			}
		}

		internal int ScrollDelta {
			get {
				return m_iScrollDelta;
			}
			set {
				m_iScrollDelta = value;
			}
		}

		internal int AutoSpeedMM {
			get {
				return m_iAutoSpeedMM;
			}
			set {
				m_iAutoSpeedMM = value;
			}
		}
		
        internal cPanoFX cPanoFX {
			get {
				return m_oPanoFX;
			}
			set {
				m_oPanoFX = value;
			}
		}

        /// <summary>
        /// Clamps into the scroll bar range before writing, e.g. with range 0..1000 a value of 1200
        /// becomes 1000 and -5 becomes 0; when the value already equals the current position
        /// nothing is written.
        /// </summary>
        internal int HSBarMM_Value
        {
			get {
				return HSBarMM.Value;
			}
			set {
				if (HSBarMM.Value != value) {
					if (value < HSBarMM.Minimum)
                    {
						HSBarMM.Value = HSBarMM.Minimum;
					}
					else if (value > HSBarMM.Maximum)
                    {
						HSBarMM.Value = HSBarMM.Maximum;
					}
					else
                    {
                        HSBarMM.Value = value;
                    }
				}
			}
		}

		internal int VSBarMM_Value {
			get {
				return VSBarMM.Value;
			}
			set {
				if (VSBarMM.Value != value) {
					if (value < VSBarMM.Minimum)
                    {
                        VSBarMM.Value = VSBarMM.Minimum;
                    }
					else if (value > VSBarMM.Maximum)
                    {
                        VSBarMM.Value = VSBarMM.Maximum;
                    }
					else
                    {
                        VSBarMM.Value = value;
                    }
				}
			}
		}

		/// <summary>
		/// Radio-style buttons are initialised for the new direction, then the scroll bars are
		/// rebuilt: one bar carries the scan distance and the other the unfold (clock) shift, and
		/// which bar does which depends on whether the scan runs horizontally or vertically.
		/// </summary>
		internal enmSSDir SSDir {
			get {
                return m_oInsp.SSDir;
			}
			set {
				m_l2rBtn.InitializeChecked(value == enmSSDir.SSDIR_L2R);
				m_b2tBtn.InitializeChecked(value == enmSSDir.SSDIR_B2T);
				m_r2lBtn.InitializeChecked(value == enmSSDir.SSDIR_R2L);
				m_t2bBtn.InitializeChecked(value == enmSSDir.SSDIR_T2B);

				m_oInsp.SSDir = value;
				if (value == enmSSDir.SSDIR_L2R | value == enmSSDir.SSDIR_R2L) {
					if (value == enmSSDir.SSDIR_L2R) {
						m_selectPrevBtn.SharedProps.AppearancesSmall.Appearance.Image = My.Resources.Resources.go_to_start;
						m_selectNextBtn.SharedProps.AppearancesSmall.Appearance.Image = My.Resources.Resources.go_to_end;
						// Right-to-left scans mirror the distance bar and swap the previous/next
						// images so the buttons point the way the scan runs.
						HSBarMM.RightToLeft = RightToLeft.No;
					}
					else {
						m_selectPrevBtn.SharedProps.AppearancesSmall.Appearance.Image = My.Resources.Resources.go_to_end;
						m_selectNextBtn.SharedProps.AppearancesSmall.Appearance.Image = My.Resources.Resources.go_to_start;
						HSBarMM.RightToLeft = RightToLeft.Yes;
					}
					// The distance bar spans the inspection's distance range and is reset to its
					// start whenever the direction changes.
					HSBarMM.Minimum = m_oInsp.MinDistMM;
					HSBarMM.Maximum = m_oInsp.MaxDistMM;
					HSBarMM_Value = m_oInsp.MinDistMM;

					if (m_oInsp.ScanApp == enmScanApp.APP_ACOM_INCASTONE) {
						// ACOM scans page by twice the interval when it is under 60 mm, e.g. 40
						// gives 80 while 60 stays 60; TORLATIX scans page by a fixed 100 and the
						// rest by one interval.
						HSBarMM.LargeChange = (m_oInsp.FvIntervalMM < 60) ? m_oInsp.FvIntervalMM * 2 : m_oInsp.FvIntervalMM;
					} else if (m_oInsp.ScanApp == enmScanApp.APP_TORLATIX_INCASTONE) {
						HSBarMM.LargeChange = 100;
					} else
                    {
                        HSBarMM.LargeChange = m_oInsp.FvIntervalMM;
                    }

					HSBarMM.SmallChange = 10;
					HSBarMM.Visible = true;

					// Stores the starting position as the previous value for later comparisons.
					m_iLastHSBarValue = HSBarMM.Value;
                    // The reset-distance tool is enabled only while a distance offset is applied.
                    UltraToolbarsManager1.Tools[RESET_DISTANCE_SCALE_SHIFT_KEY_BTN].SharedProps.Enabled = Conversions.ToBoolean(m_oInsp.OffsetDistMM == 0 ? false : true);

					// The shift bar spans half the unfold length either side of zero, e.g. a
					// maxUnfoldMM of 1000 gives -500..500, and moves in steps of 1.
					VSBarMM.Minimum = (int)Math.Round((0 - sSSPos.maxUnfoldMM) / 2d);
					VSBarMM.Maximum = (int)Math.Round((sSSPos.maxUnfoldMM) / 2d);
					VSBarMM.LargeChange = 1;
					VSBarMM.SmallChange = 1;
					if ((value == enmSSDir.SSDIR_L2R)) {
						VSBarMM_Value = m_oInsp.UnfoldShiftMM;
					} else {
						// Right-to-left scans show the unfold shift with its sign flipped so the
						// bar still moves the image the same visual way.
						VSBarMM_Value = 0 - m_oInsp.UnfoldShiftMM;
					}
					VSBarMM.Visible = true;
                    // The reset-clock tool is enabled only while the shift bar is away from zero.
                    UltraToolbarsManager1.Tools[RESET_CLOCK_SHIFT_SCROLL_KEY_BTN].SharedProps.Enabled = Conversions.ToBoolean(VSBarMM.Value == 0 ? false : true);
				} else if (value == enmSSDir.SSDIR_B2T | value == enmSSDir.SSDIR_T2B) {
					// Vertical scans swap roles: VSBarMM carries distance with the same paging
					// rules, and HSBarMM carries the unfold shift.
					VSBarMM.Minimum = m_oInsp.MinDistMM;
					VSBarMM.Maximum = m_oInsp.MaxDistMM;
					VSBarMM_Value = m_oInsp.MinDistMM;
					if (m_oInsp.ScanApp == enmScanApp.APP_ACOM_INCASTONE) {
						VSBarMM.LargeChange = (m_oInsp.FvIntervalMM < 60) ? m_oInsp.FvIntervalMM * 2 : m_oInsp.FvIntervalMM;
					} else if (m_oInsp.ScanApp == enmScanApp.APP_TORLATIX_INCASTONE) {
						VSBarMM.LargeChange = 100;
					} else
                    {
                        VSBarMM.LargeChange = m_oInsp.FvIntervalMM;
                    }

					VSBarMM.SmallChange = 10;
					VSBarMM.Visible = true;

					m_iLastVSBarValue = VSBarMM.Value;
				    UltraToolbarsManager1.Tools[RESET_DISTANCE_SCALE_SHIFT_KEY_BTN].SharedProps.Enabled = Conversions.ToBoolean(m_oInsp.OffsetDistMM == 0 ? false : true);
					// Top-to-bottom scans use up/down images for previous/next and mirror the
					// horizontal bar.
					if (value == enmSSDir.SSDIR_T2B) {
						m_selectPrevBtn.SharedProps.AppearancesSmall.Appearance.Image = My.Resources.Resources.SelectUp;
						m_selectNextBtn.SharedProps.AppearancesSmall.Appearance.Image = My.Resources.Resources.SelectDown;
						HSBarMM.RightToLeft = RightToLeft.Yes;
					}
					else {
						m_selectPrevBtn.SharedProps.AppearancesSmall.Appearance.Image = My.Resources.Resources.SelectDown;
						m_selectNextBtn.SharedProps.AppearancesSmall.Appearance.Image = My.Resources.Resources.SelectUp;
						HSBarMM.RightToLeft = RightToLeft.No;
					}
					HSBarMM.Minimum = (int)Math.Round((0 - sSSPos.maxUnfoldMM) / 2d);
					HSBarMM.Maximum = (int)Math.Round((sSSPos.maxUnfoldMM) / 2d);
					HSBarMM.LargeChange = 1;
					HSBarMM.SmallChange = 1;
					// Unlike the left/right branch, the shift is never negated here for either
					// vertical direction.
					HSBarMM_Value = m_oInsp.UnfoldShiftMM;
					HSBarMM.Visible = true;
				    UltraToolbarsManager1.Tools[RESET_CLOCK_SHIFT_SCROLL_KEY_BTN].SharedProps.Enabled = Conversions.ToBoolean(HSBarMM.Value == 0 ? false : true);
				}
			}
		}

		/// <summary>
		/// Reads from m_oColorMapDlg, so the dialog must be assigned before this is used.
		/// </summary>
		internal ColorPalette ColorMapPalette {
			get
            {
				return m_oColorMapDlg.Palette;
			}
		}

		/// <summary>
		/// Starts from a new, unloaded inspection tied to this form with an empty graphic list.
		/// </summary>
		internal void Init() {
			m_oInsp = new clsInspection(this);
			m_oInsp.IsLoaded = false;
            m_oInsp.GraphicList.Clear();

			m_eTool = enmGraphicTool.POINTER;

			m_oStrFormatCenter.Alignment = StringAlignment.Center;
			m_oStrFormatCenter.LineAlignment = StringAlignment.Center;
			m_oStrFormatNear.Alignment = StringAlignment.Near;
			m_oStrFormatFar.Alignment = StringAlignment.Far;

			// The selection pens are reached through the clsGraphic type, so these styles apply to
			// every graphic; dash1 draws 1 unit on and 3 units off, scaled by pen width.
			clsGraphic.oPenSelect.DashStyle = DashStyle.Dot;
			float[] dash1 = {
				1,
				3
			};
			clsGraphic.oPenSelect2.DashPattern = dash1;
			clsGraphic.oPenSelect2.DashStyle = DashStyle.Custom;

			// Moves the dummy focus box far left of the client area so it can take focus without
			// being seen.
			txtDummyFocus.Left = -1000;
			// Windows are created and translated before panels, and all of them before the mode
			// and tool are chosen.
			CreateWindows();
			TranslateWindows();
			CreatePanels();

			// Set through the properties, not the fields, so the toolbar buttons, enabled states,
			// cursors and synced forms all match the starting state.
			enmDrawingMode = enmDrawingMode.DRAW_MODE_SS;
			Tool = enmGraphicTool.POINTER;
			Text = SE.AppTitle;
		}

        /// <summary>
        /// When a project is loaded, CloseProject must return true before the dialog is shown;
        /// otherwise nothing happens. Cancelling the dialog also leaves things as they are, and
        /// only a chosen file is passed to LoadProject.
        /// </summary>
        private void OpenWithOpenFileDialog()
        {
            if (!m_oInsp.IsLoaded || CloseProject())
            {
                // Title and filter come from the Text of strOpenScanHeader and strFileFilter, and
                // only one file can be picked.
                var dlg = new OpenFileDialog
                {
                    Title = strOpenScanHeader.Text,
                    Multiselect = false,
                    ReadOnlyChecked = false,
                    ShowHelp = false,
                    RestoreDirectory = true,
                    Filter = strFileFilter.Text
                };
                if (dlg.ShowDialog(this) != DialogResult.Cancel)
                {
                    LoadProject(dlg.FileName);
                }
            }
        }
    }
}

#pragma warning restore 1591
