using System;
using System.Runtime.CompilerServices;

namespace TORLATIX.AlnoLor
{
	public partial class frmMain : System.Windows.Forms.Form
    {
        #region Windows Forms Designer generated code

        private System.Windows.Forms.Button _btnIncDist;

        internal virtual System.Windows.Forms.Button btnIncDist
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnIncDist;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = btnIncDist_Click;
                if (_btnIncDist != null)
                {
                    _btnIncDist.Click -= handler;
                }

                _btnIncDist = value;
                if (_btnIncDist != null)
                {
                    _btnIncDist.Click += handler;
                }
            }
        }

        private System.Windows.Forms.Button _btnDecDist;

        internal virtual System.Windows.Forms.Button btnDecDist
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnDecDist;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = btnDecDist_Click;
                if (_btnDecDist != null)
                {
                    _btnDecDist.Click -= handler;
                }

                _btnDecDist = value;
                if (_btnDecDist != null)
                {
                    _btnDecDist.Click += handler;
                }
            }
        }

        private System.Windows.Forms.Button _btnSat;

        internal virtual System.Windows.Forms.Button btnSat
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnSat;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = btnSat_Click;
                if (_btnSat != null)
                {
                    _btnSat.Click -= handler;
                }

                _btnSat = value;
                if (_btnSat != null)
                {
                    _btnSat.Click += handler;
                }
            }
        }

        private System.Windows.Forms.OpenFileDialog _dlgOpen;

        internal virtual System.Windows.Forms.OpenFileDialog dlgOpen
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _dlgOpen;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _dlgOpen = value;
            }
        }

        private System.Windows.Forms.SaveFileDialog _dlgSave;

        internal virtual System.Windows.Forms.SaveFileDialog dlgSave
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _dlgSave;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _dlgSave = value;
            }
        }

        private System.Windows.Forms.Button _btnViewOrthoSide;

        internal virtual System.Windows.Forms.Button btnViewOrthoSide
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnViewOrthoSide;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = btnViewOrthoSide_Click;
                if (_btnViewOrthoSide != null)
                {
                    _btnViewOrthoSide.Click -= handler;
                }

                _btnViewOrthoSide = value;
                if (_btnViewOrthoSide != null)
                {
                    _btnViewOrthoSide.Click += handler;
                }
            }
        }

        private System.Windows.Forms.Button _btnViewPersp;

        internal virtual System.Windows.Forms.Button btnViewPersp
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnViewPersp;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = btnViewPersp_Click;
                if (_btnViewPersp != null)
                {
                    _btnViewPersp.Click -= handler;
                }

                _btnViewPersp = value;
                if (_btnViewPersp != null)
                {
                    _btnViewPersp.Click += handler;
                }
            }
        }

        private System.Windows.Forms.Button _btnViewOrthoTop;

        internal virtual System.Windows.Forms.Button btnViewOrthoTop
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnViewOrthoTop;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = btnViewOrthoTop_Click;
                if (_btnViewOrthoTop != null)
                {
                    _btnViewOrthoTop.Click -= handler;
                }

                _btnViewOrthoTop = value;
                if (_btnViewOrthoTop != null)
                {
                    _btnViewOrthoTop.Click += handler;
                }
            }
        }

        private System.Windows.Forms.Button _btnViewOrthoFront;

        internal virtual System.Windows.Forms.Button btnViewOrthoFront
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnViewOrthoFront;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = btnViewOrthoFront_Click;
                if (_btnViewOrthoFront != null)
                {
                    _btnViewOrthoFront.Click -= handler;
                }

                _btnViewOrthoFront = value;
                if (_btnViewOrthoFront != null)
                {
                    _btnViewOrthoFront.Click += handler;
                }
            }
        }

        private System.Windows.Forms.ToolStrip _ToolStrip1;

        internal virtual System.Windows.Forms.ToolStrip ToolStrip1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ToolStrip1;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ToolStrip1 = value;
            }
        }

        private System.Windows.Forms.ToolStripButton _btnNew;

        internal virtual System.Windows.Forms.ToolStripButton btnNew
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnNew;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _btnNew = value;
            }
        }

        private System.Windows.Forms.ToolStripButton _btnOpenProject;

        internal virtual System.Windows.Forms.ToolStripButton btnOpenProject
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnOpenProject;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = btnOpenProject_Click;
                if (_btnOpenProject != null)
                {
                    _btnOpenProject.Click -= handler;
                }

                _btnOpenProject = value;
                if (_btnOpenProject != null)
                {
                    _btnOpenProject.Click += handler;
                }
            }
        }

        private System.Windows.Forms.ToolStripButton _btnExport;

        internal virtual System.Windows.Forms.ToolStripButton btnExport
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnExport;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = btnExport_Click;
                if (_btnExport != null)
                {
                    _btnExport.Click -= handler;
                }

                _btnExport = value;
                if (_btnExport != null)
                {
                    _btnExport.Click += handler;
                }
            }
        }

        private System.Windows.Forms.ToolStripButton _btnPrint;

        internal virtual System.Windows.Forms.ToolStripButton btnPrint
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnPrint;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = btnPrint_Click;
                if (_btnPrint != null)
                {
                    _btnPrint.Click -= handler;
                }

                _btnPrint = value;
                if (_btnPrint != null)
                {
                    _btnPrint.Click += handler;
                }
            }
        }

        private System.Windows.Forms.ToolStripSeparator _toolStripSeparator3;

        internal virtual System.Windows.Forms.ToolStripSeparator toolStripSeparator3
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _toolStripSeparator3;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _toolStripSeparator3 = value;
            }
        }

        private System.Windows.Forms.ToolStripButton _btnHelp;

        internal virtual System.Windows.Forms.ToolStripButton btnHelp
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnHelp;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = btnHelp_Click;
                if (_btnHelp != null)
                {
                    _btnHelp.Click -= handler;
                }

                _btnHelp = value;
                if (_btnHelp != null)
                {
                    _btnHelp.Click += handler;
                }
            }
        }

        private System.Windows.Forms.ToolStripButton _btnPhoto;

        internal virtual System.Windows.Forms.ToolStripButton btnPhoto
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnPhoto;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = btnPhoto_Click;
                if (_btnPhoto != null)
                {
                    _btnPhoto.Click -= handler;
                }

                _btnPhoto = value;
                if (_btnPhoto != null)
                {
                    _btnPhoto.Click += handler;
                }
            }
        }

        private System.Windows.Forms.ToolStripButton _btnPlanOpen;

        internal virtual System.Windows.Forms.ToolStripButton btnPlanOpen
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnPlanOpen;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = btnPlanOpen_Click;
                if (_btnPlanOpen != null)
                {
                    _btnPlanOpen.Click -= handler;
                }

                _btnPlanOpen = value;
                if (_btnPlanOpen != null)
                {
                    _btnPlanOpen.Click += handler;
                }
            }
        }

        private System.Windows.Forms.ToolStripButton _btnPlanScaleXY;

        internal virtual System.Windows.Forms.ToolStripButton btnPlanScaleXY
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnPlanScaleXY;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = btnPlanScaleXY_Click;
                if (_btnPlanScaleXY != null)
                {
                    _btnPlanScaleXY.Click -= handler;
                }

                _btnPlanScaleXY = value;
                if (_btnPlanScaleXY != null)
                {
                    _btnPlanScaleXY.Click += handler;
                }
            }
        }

        private System.Windows.Forms.StatusStrip _StatusStrip1;

        internal virtual System.Windows.Forms.StatusStrip StatusStrip1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _StatusStrip1;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _StatusStrip1 = value;
            }
        }

        private System.Windows.Forms.ToolStripStatusLabel _Statusbar;

        internal virtual System.Windows.Forms.ToolStripStatusLabel Statusbar
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Statusbar;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Statusbar = value;
            }
        }

        private System.Windows.Forms.ToolStripButton _btnPlanMoveXY;

        internal virtual System.Windows.Forms.ToolStripButton btnPlanMoveXY
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnPlanMoveXY;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = btnPlanMoveXY_Click;
                if (_btnPlanMoveXY != null)
                {
                    _btnPlanMoveXY.Click -= handler;
                }

                _btnPlanMoveXY = value;
                if (_btnPlanMoveXY != null)
                {
                    _btnPlanMoveXY.Click += handler;
                }
            }
        }

        private System.Windows.Forms.ToolStripButton _btnMainRotateZ;

        internal virtual System.Windows.Forms.ToolStripButton btnMainRotateZ
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnMainRotateZ;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = btnMainRotateZ_Click;
                if (_btnMainRotateZ != null)
                {
                    _btnMainRotateZ.Click -= handler;
                }

                _btnMainRotateZ = value;
                if (_btnMainRotateZ != null)
                {
                    _btnMainRotateZ.Click += handler;
                }
            }
        }

        private System.Windows.Forms.ContextMenuStrip _mnuContext;

        internal virtual System.Windows.Forms.ContextMenuStrip mnuContext
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _mnuContext;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _mnuContext = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuShowStrip;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuShowStrip
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _mnuShowStrip;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = mnuShowStrip_CheckedChanged;
                if (_mnuShowStrip != null)
                {
                    _mnuShowStrip.CheckedChanged -= handler;
                }

                _mnuShowStrip = value;
                if (_mnuShowStrip != null)
                {
                    _mnuShowStrip.CheckedChanged += handler;
                }
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuShowBar;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuShowBar
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _mnuShowBar;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = mnuShowBar_CheckedChanged;
                if (_mnuShowBar != null)
                {
                    _mnuShowBar.CheckedChanged -= handler;
                }

                _mnuShowBar = value;
                if (_mnuShowBar != null)
                {
                    _mnuShowBar.CheckedChanged += handler;
                }
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuShowViewButtons;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuShowViewButtons
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _mnuShowViewButtons;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = mnuShowViewButtons_CheckedChanged;
                if (_mnuShowViewButtons != null)
                {
                    _mnuShowViewButtons.CheckedChanged -= handler;
                }

                _mnuShowViewButtons = value;
                if (_mnuShowViewButtons != null)
                {
                    _mnuShowViewButtons.CheckedChanged += handler;
                }
            }
        }

        private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator2;

        internal virtual System.Windows.Forms.ToolStripSeparator ToolStripSeparator2
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ToolStripSeparator2;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ToolStripSeparator2 = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuTopmost;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuTopmost
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _mnuTopmost;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = mnuTopmost_CheckedChanged;
                if (_mnuTopmost != null)
                {
                    _mnuTopmost.Click -= handler;
                }

                _mnuTopmost = value;
                if (_mnuTopmost != null)
                {
                    _mnuTopmost.Click += handler;
                }
            }
        }

        private System.Windows.Forms.Button _btnMoveDown;

        internal virtual System.Windows.Forms.Button btnMoveDown
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnMoveDown;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = btnMoveDown_Click;
                if (_btnMoveDown != null)
                {
                    _btnMoveDown.Click -= handler;
                }

                _btnMoveDown = value;
                if (_btnMoveDown != null)
                {
                    _btnMoveDown.Click += handler;
                }
            }
        }

        private System.Windows.Forms.Button _btnMoveLeft;

        internal virtual System.Windows.Forms.Button btnMoveLeft
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnMoveLeft;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = btnMoveLeft_Click;
                if (_btnMoveLeft != null)
                {
                    _btnMoveLeft.Click -= handler;
                }

                _btnMoveLeft = value;
                if (_btnMoveLeft != null)
                {
                    _btnMoveLeft.Click += handler;
                }
            }
        }

        private System.Windows.Forms.Button _btnMoveRight;

        internal virtual System.Windows.Forms.Button btnMoveRight
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnMoveRight;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = btnMoveRight_Click;
                if (_btnMoveRight != null)
                {
                    _btnMoveRight.Click -= handler;
                }

                _btnMoveRight = value;
                if (_btnMoveRight != null)
                {
                    _btnMoveRight.Click += handler;
                }
            }
        }

        private System.Windows.Forms.Button _btnMoveUp;

        internal virtual System.Windows.Forms.Button btnMoveUp
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnMoveUp;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = btnMoveUp_Click;
                if (_btnMoveUp != null)
                {
                    _btnMoveUp.Click -= handler;
                }

                _btnMoveUp = value;
                if (_btnMoveUp != null)
                {
                    _btnMoveUp.Click += handler;
                }
            }
        }

        private System.Windows.Forms.Button _btnMoveForward;

        internal virtual System.Windows.Forms.Button btnMoveForward
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnMoveForward;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = btnMoveForward_Click;
                if (_btnMoveForward != null)
                {
                    _btnMoveForward.Click -= handler;
                }

                _btnMoveForward = value;
                if (_btnMoveForward != null)
                {
                    _btnMoveForward.Click += handler;
                }
            }
        }

        private System.Windows.Forms.Button _btnMoveBack;

        internal virtual System.Windows.Forms.Button btnMoveBack
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnMoveBack;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = btnMoveBack_Click;
                if (_btnMoveBack != null)
                {
                    _btnMoveBack.Click -= handler;
                }

                _btnMoveBack = value;
                if (_btnMoveBack != null)
                {
                    _btnMoveBack.Click += handler;
                }
            }
        }

        private System.Windows.Forms.Button _btnRotateLeft;

        internal virtual System.Windows.Forms.Button btnRotateLeft
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnRotateLeft;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = btnRotateLeft_Click;
                if (_btnRotateLeft != null)
                {
                    _btnRotateLeft.Click -= handler;
                }

                _btnRotateLeft = value;
                if (_btnRotateLeft != null)
                {
                    _btnRotateLeft.Click += handler;
                }
            }
        }

        private System.Windows.Forms.Button _btnRotateUp;

        internal virtual System.Windows.Forms.Button btnRotateUp
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnRotateUp;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = btnRotateUp_Click;
                if (_btnRotateUp != null)
                {
                    _btnRotateUp.Click -= handler;
                }

                _btnRotateUp = value;
                if (_btnRotateUp != null)
                {
                    _btnRotateUp.Click += handler;
                }
            }
        }

        private System.Windows.Forms.Button _btnRotateDown;

        internal virtual System.Windows.Forms.Button btnRotateDown
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnRotateDown;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = btnRotateDown_Click;
                if (_btnRotateDown != null)
                {
                    _btnRotateDown.Click -= handler;
                }

                _btnRotateDown = value;
                if (_btnRotateDown != null)
                {
                    _btnRotateDown.Click += handler;
                }
            }
        }

        private System.Windows.Forms.Button _btnRotateRight;

        internal virtual System.Windows.Forms.Button btnRotateRight
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnRotateRight;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = btnRotateRight_Click;
                if (_btnRotateRight != null)
                {
                    _btnRotateRight.Click -= handler;
                }

                _btnRotateRight = value;
                if (_btnRotateRight != null)
                {
                    _btnRotateRight.Click += handler;
                }
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuShowMoveButtons;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuShowMoveButtons
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _mnuShowMoveButtons;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = mnuShowMoveButtons_CheckedChanged;
                if (_mnuShowMoveButtons != null)
                {
                    _mnuShowMoveButtons.CheckedChanged -= handler;
                }

                _mnuShowMoveButtons = value;
                if (_mnuShowMoveButtons != null)
                {
                    _mnuShowMoveButtons.CheckedChanged += handler;
                }
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuShowNavigationButtons;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuShowNavigationButtons
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _mnuShowNavigationButtons;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = mnuShowNavigationButtons_CheckedChanged;
                if (_mnuShowNavigationButtons != null)
                {
                    _mnuShowNavigationButtons.CheckedChanged -= handler;
                }

                _mnuShowNavigationButtons = value;
                if (_mnuShowNavigationButtons != null)
                {
                    _mnuShowNavigationButtons.CheckedChanged += handler;
                }
            }
        }

        private System.Windows.Forms.Button _btnReset;

        internal virtual System.Windows.Forms.Button btnReset
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnReset;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = btnReset_Click;
                if (_btnReset != null)
                {
                    _btnReset.Click -= handler;
                }

                _btnReset = value;
                if (_btnReset != null)
                {
                    _btnReset.Click += handler;
                }
            }
        }

        private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator1;

        internal virtual System.Windows.Forms.ToolStripSeparator ToolStripSeparator1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ToolStripSeparator1;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ToolStripSeparator1 = value;
            }
        }

        private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator4;

        internal virtual System.Windows.Forms.ToolStripSeparator ToolStripSeparator4
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ToolStripSeparator4;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ToolStripSeparator4 = value;
            }
        }

        private System.Windows.Forms.ToolStripButton _btnPrefs;

        internal virtual System.Windows.Forms.ToolStripButton btnPrefs
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnPrefs;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = btnPrefs_Click;
                if (_btnPrefs != null)
                {
                    _btnPrefs.Click -= handler;
                }

                _btnPrefs = value;
                if (_btnPrefs != null)
                {
                    _btnPrefs.Click += handler;
                }
            }
        }

        private System.Windows.Forms.ToolStripButton _btnPlanRemove;

        internal virtual System.Windows.Forms.ToolStripButton btnPlanRemove
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnPlanRemove;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = btnPlanRemove_Click;
                if (_btnPlanRemove != null)
                {
                    _btnPlanRemove.Click -= handler;
                }

                _btnPlanRemove = value;
                if (_btnPlanRemove != null)
                {
                    _btnPlanRemove.Click += handler;
                }
            }
        }

        private System.Windows.Forms.ToolStripButton _btnPlanRotate90;

        internal virtual System.Windows.Forms.ToolStripButton btnPlanRotate90
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnPlanRotate90;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = btnPlanRotate90_Click;
                if (_btnPlanRotate90 != null)
                {
                    _btnPlanRotate90.Click -= handler;
                }

                _btnPlanRotate90 = value;
                if (_btnPlanRotate90 != null)
                {
                    _btnPlanRotate90.Click += handler;
                }
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuShowSectDiameter;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuShowSectDiameter
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _mnuShowSectDiameter;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = mnuShowSectDiameter_Click;
                if (_mnuShowSectDiameter != null)
                {
                    _mnuShowSectDiameter.Click -= handler;
                }

                _mnuShowSectDiameter = value;
                if (_mnuShowSectDiameter != null)
                {
                    _mnuShowSectDiameter.Click += handler;
                }
            }
        }

        private System.Windows.Forms.ToolStripButton _btnRootMoveXY;

        internal virtual System.Windows.Forms.ToolStripButton btnRootMoveXY
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnRootMoveXY;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = btnRootMoveXY_Click;
                if (_btnRootMoveXY != null)
                {
                    _btnRootMoveXY.Click -= handler;
                }

                _btnRootMoveXY = value;
                if (_btnRootMoveXY != null)
                {
                    _btnRootMoveXY.Click += handler;
                }
            }
        }

        private System.Windows.Forms.GroupBox _Trans;

        internal virtual System.Windows.Forms.GroupBox Trans
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Trans;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Trans = value;
            }
        }

        private System.Windows.Forms.Label _strDownScaleImg;

        internal virtual System.Windows.Forms.Label strDownScaleImg
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _strDownScaleImg;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strDownScaleImg = value;
            }
        }

        private System.Windows.Forms.Label _ttRotUp;

        internal virtual System.Windows.Forms.Label ttRotUp
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ttRotUp;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ttRotUp = value;
            }
        }
        #endregion
    }
}
