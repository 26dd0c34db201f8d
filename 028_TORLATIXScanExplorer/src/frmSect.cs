/*
 * Draws a vertical diagram of one pipe section between two manholes and lets the user move the
 * current inspection position by clicking or dragging on it. The diagram shows the scanned part
 * shaded, a labelled line for each recorded graphic, a symbol for each lateral, and a horizontal
 * line at the current position. The constructor wires the form events and creates the context menu
 * items. Each paint recomputes the pipe rectangle, the scan rectangle and the
 * millimetres-per-pixel scale and keeps them in fields, and WndPosToSSPos later reads those fields
 * to turn a mouse point back into a distance. Before the first paint the scale is zero, so every
 * click maps to the same distance. Position changes go into the shared inspection object and are
 * broadcast with SE.SyncForms; wheel and key input is passed on to SE.FrmM1.
 */
using TORLATIX.Core;
using TORLATIX.ScanEx.Base;
using TORLATIX.ScanEx.Base.VB;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TORLATIX.ScanExplorer
{
    internal class frmSect : frmBase
    {

        /// <summary>
        /// Designer container, released in Dispose only when disposing is true.
        /// </summary>
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private ContextMenu _ContextMenu1;

        internal virtual ContextMenu ContextMenu1
        {
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _ContextMenu1;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // A new delegate is built on each set; removing it still detaches the earlier
                // subscription because delegates compare equal by target and method, so a replaced
                // menu stops calling ContextMenu1_Popup.
                EventHandler value1 = new EventHandler(ContextMenu1_Popup);
                if (_ContextMenu1 != null)
                {
                    _ContextMenu1.Popup -= value1;
                }

                _ContextMenu1 = value;
                if (_ContextMenu1 != null)
                {
                    _ContextMenu1.Popup += value1;
                }
            }
        }

        private GroupBox _grpStr;

        /// <summary>
        /// Hidden group whose labels are read only for their Text, so the menu captions and
        /// fallback manhole names can be translated like any other label.
        /// </summary>
        internal virtual GroupBox grpStr
        {
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _grpStr;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _grpStr = value;
            }
        }

        private PictureBox _picDirectionDown;

        internal virtual PictureBox picDirectionDown
        {
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _picDirectionDown;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _picDirectionDown = value;
            }
        }

        private PictureBox _picDirectionUp;

        internal virtual PictureBox picDirectionUp
        {
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _picDirectionUp;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _picDirectionUp = value;
            }
        }

        private Label _strMnuMeasureFromMHCenter;

        internal virtual Label strMnuMeasureFromMHCenter
        {
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _strMnuMeasureFromMHCenter;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _strMnuMeasureFromMHCenter = value;
            }
        }

        private Label _strMHEnd;

        /// <summary>
        /// Its Text is the fallback name for the end manhole when the inspection has no end node
        /// name.
        /// </summary>
        internal virtual Label strMHEnd
        {
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _strMHEnd;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _strMHEnd = value;
            }
        }

        private Label _strMHStart;

        /// <summary>
        /// Its Text is the fallback name for the start manhole when the inspection has no start
        /// node name.
        /// </summary>
        internal virtual Label strMHStart
        {
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _strMHStart;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _strMHStart = value;
            }
        }

        private Label _strMnuShowObservationText;

        internal virtual Label strMnuShowObservationText
        {
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _strMnuShowObservationText;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _strMnuShowObservationText = value;
            }
        }
        

        /// <summary>
        /// Designer layout: the two direction arrows load their images from the form resources, and
        /// the translation group is created invisible.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSect));
            ContextMenu1 = new ContextMenu();
            grpStr = new GroupBox();
            strMHEnd = new Label();
            strMHStart = new Label();
            strMnuMeasureFromMHCenter = new Label();
            strMnuShowObservationText = new Label();
            picDirectionDown = new PictureBox();
            picDirectionUp = new PictureBox();
            grpStr.SuspendLayout();
            ((ISupportInitialize)picDirectionDown).BeginInit();
            ((ISupportInitialize)picDirectionUp).BeginInit();
            SuspendLayout();
            // 
            // grpStr
            // 
            this.grpStr.Controls.Add(this.strMHEnd);
            this.grpStr.Controls.Add(this.strMHStart);
            this.grpStr.Controls.Add(this.strMnuMeasureFromMHCenter);
            this.grpStr.Controls.Add(this.strMnuShowObservationText);
            this.grpStr.Location = new System.Drawing.Point(8, 8);
            this.grpStr.Name = "grpStr";
            this.grpStr.Size = new System.Drawing.Size(335, 240);
            this.grpStr.TabIndex = 8;
            this.grpStr.TabStop = false;
            this.grpStr.Text = "Invisible labels for translation";
            this.grpStr.Visible = false;
            // 
            // strMHEnd
            // 
            this.strMHEnd.Location = new System.Drawing.Point(6, 64);
            this.strMHEnd.Name = "strMHEnd";
            this.strMHEnd.Size = new System.Drawing.Size(198, 16);
            this.strMHEnd.TabIndex = 5;
            this.strMHEnd.Text = "Manhole end";
            // 
            // strMHStart
            // 
            this.strMHStart.Location = new System.Drawing.Point(6, 48);
            this.strMHStart.Name = "strMHStart";
            this.strMHStart.Size = new System.Drawing.Size(198, 16);
            this.strMHStart.TabIndex = 4;
            this.strMHStart.Text = "Manhole start";
            // 
            // strMnuMeasureFromMHCenter
            // 
            this.strMnuMeasureFromMHCenter.Location = new System.Drawing.Point(6, 32);
            this.strMnuMeasureFromMHCenter.Name = "strMnuMeasureFromMHCenter";
            this.strMnuMeasureFromMHCenter.Size = new System.Drawing.Size(198, 16);
            this.strMnuMeasureFromMHCenter.TabIndex = 3;
            this.strMnuMeasureFromMHCenter.Text = "Measure from manhole center";
            // 
            // strMnuShowObservationText
            // 
            this.strMnuShowObservationText.Location = new System.Drawing.Point(6, 16);
            this.strMnuShowObservationText.Name = "strMnuShowObservationText";
            this.strMnuShowObservationText.Size = new System.Drawing.Size(198, 16);
            this.strMnuShowObservationText.TabIndex = 2;
            this.strMnuShowObservationText.Text = "Show observation text";
            // 
            // picDirectionDown
            // 
            this.picDirectionDown.Image = ((System.Drawing.Image)(resources.GetObject("picDirectionDown.Image")));
            this.picDirectionDown.Location = new System.Drawing.Point(8, 254);
            this.picDirectionDown.Name = "picDirectionDown";
            this.picDirectionDown.Size = new System.Drawing.Size(10, 98);
            this.picDirectionDown.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picDirectionDown.TabIndex = 9;
            this.picDirectionDown.TabStop = false;
            // 
            // picDirectionUp
            // 
            this.picDirectionUp.Image = ((System.Drawing.Image)(resources.GetObject("picDirectionUp.Image")));
            this.picDirectionUp.Location = new System.Drawing.Point(56, 256);
            this.picDirectionUp.Name = "picDirectionUp";
            this.picDirectionUp.Size = new System.Drawing.Size(10, 98);
            this.picDirectionUp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picDirectionUp.TabIndex = 10;
            this.picDirectionUp.TabStop = false;
            // 
            // frmSect
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(352, 424);
            this.Controls.Add(this.picDirectionUp);
            this.Controls.Add(this.picDirectionDown);
            this.Controls.Add(this.grpStr);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new System.Drawing.Size(100, 250);
            this.Name = "frmSect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Section:";
            this.grpStr.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picDirectionDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDirectionUp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        private MenuItem _m_oMnuContextKeepWindowTopMost;

        internal virtual MenuItem m_oMnuContextKeepWindowTopMost
        {
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _m_oMnuContextKeepWindowTopMost;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _m_oMnuContextKeepWindowTopMost = value;
            }
        }

        private MenuItem _m_oMnuContextShowObservationText;

        internal virtual MenuItem m_oMnuContextShowObservationText
        {
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _m_oMnuContextShowObservationText;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // Same detach-then-attach pattern as ContextMenu1, here for the Click handler.
                EventHandler value1 = new EventHandler(m_oMnuContextShowObservationText_Click);
                if (_m_oMnuContextShowObservationText != null)
                {
                    _m_oMnuContextShowObservationText.Click -= value1;
                }

                _m_oMnuContextShowObservationText = value;
                if (_m_oMnuContextShowObservationText != null)
                {
                    _m_oMnuContextShowObservationText.Click += value1;
                }
            }
        }

        private MenuItem _m_oMnuContextMeasureFromMHCenter;

        internal virtual MenuItem m_oMnuContextMeasureFromMHCenter
        {
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _m_oMnuContextMeasureFromMHCenter;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(m_oMnuContextMeasureFromMHCenter_Click);
                if (_m_oMnuContextMeasureFromMHCenter != null)
                {
                    _m_oMnuContextMeasureFromMHCenter.Click -= value1;
                }

                _m_oMnuContextMeasureFromMHCenter = value;
                if (_m_oMnuContextMeasureFromMHCenter != null)
                {
                    _m_oMnuContextMeasureFromMHCenter.Click += value1;
                }
            }
        }

        /// <summary>
        /// Base size for the whole drawing, shared by every instance because it is static. With 40:
        /// the ring width is 4, lateral stubs are half 7 wide, lateral symbols are radius 5, and
        /// the manhole centre X is 5 + 20 = 25.
        /// </summary>
        internal static int manholeDiameterPX = 40;

        /// <summary>
        /// Margin between the client edge and the manhole circles, in pixels.
        /// </summary>
        internal static int borderPX = 5;

        private System.Drawing.Rectangle m_oRect;

        /// <summary>
        /// Millimetres per screen pixel along the pipe, set in paint as SectLengthMM / pipe height,
        /// e.g. 50000 mm over 250 px gives 200. It stays zero until the first paint.
        /// </summary>
        private double m_iMMScrPX;

        /// <summary>
        /// The whole section as a narrow vertical rectangle. The scan rectangle below is the
        /// scanned part inside it, on the same scale.
        /// </summary>
        private System.Drawing.Rectangle m_oPipeRect;

        private System.Drawing.Rectangle m_oScanRect;

        /// <summary>
        /// Toggled from the context menu; when set, each graphic label also shows that graphic's
        /// Label text.
        /// </summary>
        private bool m_bShowObservationText;

        internal frmSect(frmMain oMyMain)
        {
            // Handlers are attached before the menu items exist, but none of them can run until
            // the form is shown.
            this.Paint += this.frmSect_Paint;
            this.MouseDown += this.frmSect_MouseDown;
            this.MouseMove += this.frmSect_MouseMove;
            this.MouseWheel += this.frmSect_MouseWheel;
            this.KeyDown += this.frmSect_KeyDown;
            this.KeyPress += this.frmSect_KeyPress;
            this.Closing += this.frmSect_Closing;
            // The menu items are created through their properties so that the setters attach the
            // Click handlers; ContextMenu1_Popup needs these items.
            m_oMnuContextKeepWindowTopMost = new MenuItem("Keep Window Top Most");
            m_oMnuContextShowObservationText = new MenuItem("ShowObservationText");
            m_oMnuContextMeasureFromMHCenter = new MenuItem("Measure from manhole center");
            m_oMain = oMyMain;
            m_oInsp = m_oMain.Insp;
            m_oMnuContextMeasureFromMHCenter.Checked = SE.Prefs.bStartMHCenter;
            InitializeComponent();
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            // Double buffering and full repaint on resize matter because every paint recomputes
            // the whole layout from the current client size.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        private void m_oMnuContextShowObservationText_Click(object sender, EventArgs e)
        {
            // No redraw here: frmSect_MouseDown calls Invalidate after ContextMenu1.Show returns,
            // which repaints with the new setting.
            m_bShowObservationText = !m_bShowObservationText;
            m_oMnuContextShowObservationText.Checked = m_bShowObservationText;
        }

        private void m_oMnuContextMeasureFromMHCenter_Click(object sender, EventArgs e)
        {
            // This flag lives in the shared preferences, so it changes the pipe layout for the
            // next paint and for any other code reading it.
            SE.Prefs.bStartMHCenter = !SE.Prefs.bStartMHCenter;
            m_oMnuContextMeasureFromMHCenter.Checked = SE.Prefs.bStartMHCenter;
        }

        private void ContextMenu1_Popup(object sender, EventArgs e)
        {
            // The menu is rebuilt on every popup, so the captions come from the translated hidden
            // labels and the check marks match the current state.
            ContextMenu1.MenuItems.Clear();
            m_oMnuContextShowObservationText.Text = strMnuShowObservationText.Text;
            m_oMnuContextShowObservationText.Checked = m_bShowObservationText;
            m_oMnuContextMeasureFromMHCenter.Text = strMnuMeasureFromMHCenter.Text;
            m_oMnuContextMeasureFromMHCenter.Checked = SE.Prefs.bStartMHCenter;
            ContextMenu1.MenuItems.Add(m_oMnuContextShowObservationText);
            ContextMenu1.MenuItems.Add(m_oMnuContextMeasureFromMHCenter);
        }

        private void frmSect_Paint(object sender, PaintEventArgs e)
        {
            // Without a loaded inspection nothing is drawn and only the background shows.
            if (m_oInsp.IsLoaded)
            {
                Graphics graph = e.Graphics;
                graph.SmoothingMode = SmoothingMode.AntiAlias;
                m_oRect = ClientRectangle;
                var drawBrush = new SolidBrush(Color.Black);
                int lblSize = (int)Math.Round((double)SE.Prefs.oFontSmall.GetHeight());
                // For a font height of 13: lblSize is 13, iHalfLblSize is Math.Round(6.5) = 6
                // (round half to even) minus 1 = 5, and iLblBorder is 14.
                int iHalfLblSize = (int)Math.Round(SE.Prefs.oFontSmall.GetHeight() / 2.0) - 1;
                int iLblBorder = lblSize + 1;
                int iManholeBorderPX = (int)Math.Round(manholeDiameterPX / 10.0);
                int iMiniGraphicsSize = (int)Math.Round(manholeDiameterPX / 6.0);
                int iGraphicsSize = (int)Math.Round(manholeDiameterPX / 8.0);
                int iCenterX = borderPX + (int)Math.Round(manholeDiameterPX / 2.0);
                // An empty node name falls back to the translated label text. IIf evaluates both
                // branches, which is harmless here.
                string sMHStart = Conversions.ToString(Interaction.IIf(Operators.CompareString(m_oInsp.SectNodeStart, "", false) == 0, strMHStart.Text, m_oInsp.SectNodeStart));
                string sMHEnd = Conversions.ToString(Interaction.IIf(Operators.CompareString(m_oInsp.SectNodeEnd, "", false) == 0, strMHEnd.Text, m_oInsp.SectNodeEnd));
                // sMHStart is drawn at the top manhole. The names are swapped when the inspection
                // direction and the flow direction disagree, e.g. an upstream inspection of a
                // section flowing from node 1 to node 2 puts the end node on top.
                if (m_oInsp.InspIsDownstreams != m_oInsp.SectFlowsFromNode1toNode2)
                {
                    string sSwap = sMHStart;
                    sMHStart = sMHEnd;
                    sMHEnd = sSwap;
                }

                // Only one direction arrow is visible, vertically centred near the left edge.
                if (m_oInsp.InspIsDownstreams)
                {
                    picDirectionDown.Visible = true;
                    picDirectionDown.Left = 3;
                    picDirectionDown.Top = (m_oRect.Height - picDirectionDown.Height) / 2;
                    picDirectionUp.Visible = false;
                }
                else
                {
                    picDirectionUp.Visible = true;
                    picDirectionUp.Left = 4;
                    picDirectionUp.Top = (m_oRect.Height - picDirectionDown.Height) / 2;
                    picDirectionDown.Visible = false;
                }

                // Centre mode starts the pipe at the top manhole centre and ends it at the bottom
                // manhole centre. For a client height of 424: Y = 25 and height 374, ending at 399
                // = 424 − 5 − 20. Otherwise Y = 45 and height 334, ending at 379, the top of the
                // bottom manhole.
                if (SE.Prefs.bStartMHCenter)
                {
                    m_oPipeRect = new System.Drawing.Rectangle(iCenterX - iMiniGraphicsSize, borderPX + (int)Math.Round(manholeDiameterPX / 2.0), 2 * iMiniGraphicsSize, m_oRect.Bottom - 2 * borderPX - manholeDiameterPX);
                }
                else
                {
                    m_oPipeRect = new System.Drawing.Rectangle(iCenterX - iMiniGraphicsSize, borderPX + manholeDiameterPX, 2 * iMiniGraphicsSize, m_oRect.Bottom - 2 * borderPX - 2 * manholeDiameterPX);
                }

                // Label geometry to the right of the scan rectangle: an 8 px slanted tick, a
                // horizontal tick up to 12 px, and text starting at 14 px.
                int iTextTickLength = 8;
                int xText = iTextTickLength + 4;
                int iLineBorder = xText + 2;
                m_iMMScrPX = m_oInsp.SectLengthMM / (double)m_oPipeRect.Height;
                m_oScanRect = m_oPipeRect;
                // The top of the scan rectangle is offset by whichever of MinDistMM and MaxDistMM
                // has the smaller magnitude. E.g. min 1000, max 21000 at 200 mm/px gives an offset
                // of 5 px and a height of 100 px.
                if (Math.Abs(m_oInsp.MinDistMM) < Math.Abs(m_oInsp.MaxDistMM))
                {
                    m_oScanRect.Y += (int)Math.Round(m_oInsp.MinDistMM / m_iMMScrPX);
                }
                else
                {
                    m_oScanRect.Y += (int)Math.Round(m_oInsp.MaxDistMM / m_iMMScrPX);
                }

                m_oScanRect.Height = (int)Math.Round((m_oInsp.MaxDistMM - m_oInsp.MinDistMM) / m_iMMScrPX);
                var oLabels = new ArrayList();
                // Four fixed labels: red lines at the pipe ends (0 and the section length) and
                // blue lines at the scan limits.
                oLabels.Add(new cSectLabel(m_oPipeRect.Y, 0, clsUC.LenStr(0.0f, clsGraphic.eUnit), Pens.Red));
                oLabels.Add(new cSectLabel(m_oScanRect.Y, 0, clsUC.LenStr((float)(double)m_oInsp.MinDistMM, clsGraphic.eUnit), Pens.Blue));
                oLabels.Add(new cSectLabel(m_oScanRect.Bottom, 0, clsUC.LenStr((float)(double)m_oInsp.MaxDistMM, clsGraphic.eUnit), Pens.Blue));
                oLabels.Add(new cSectLabel(m_oPipeRect.Bottom, 0, clsUC.LenStr((float)(double)m_oInsp.SectLengthMM, clsGraphic.eUnit), Pens.Red));
                foreach (clsGraphic oGra in m_oInsp.GraphicList)
                {
                    sSSPos pos = oGra.Position;
                    string sLabel = clsUC.LenStr((float)(double)pos.DistMM, clsGraphic.eUnit) + ": ";
                    // The graphic's pen is cloned so that forcing a solid dash style does not
                    // change the graphic's own pen. The clones are disposed after the labels are
                    // drawn.
                    var oPen = (Pen)oGra.PenLine.Clone();
                    oPen.DashStyle = DashStyle.Solid;
                    // SectY is stored on the graphic because the lateral pass below reuses it.
                    // E.g. scan top 50, DistMM 6000, MinDistMM 1000 at 200 mm/px gives 50 + 25 =
                    // 75.
                    oGra.SectY = m_oScanRect.Y + (int)Math.Round(((double)pos.DistMM - m_oInsp.MinDistMM) / m_iMMScrPX);
                    // The label uses the op code if present, else "ID" plus the graphic's Id.
                    if (Operators.CompareString(oGra.OpCode, "", false) != 0)
                    {
                        sLabel = sLabel + oGra.OpCode;
                    }
                    else
                    {
                        sLabel = sLabel + "ID" + oGra.Id.ToString();
                    }

                    if (m_bShowObservationText)
                    {
                        sLabel = sLabel + " (" + oGra.Label + ")";
                    }

                    oLabels.Add(new cSectLabel(oGra.SectY, 0, sLabel, oPen));
                }

                // The placement pass below walks the labels in comparer order and takes the first
                // and last entries as the top and bottom bounds.
                oLabels.Sort(new clsSectLabelComparer());
                // Vertical band available for label text: from half a label above the first line
                // to half a label below the last one.
                int iYMin = ((cSectLabel)oLabels[0]).yPipe - iHalfLblSize - 1;
                int iYMax = ((cSectLabel)oLabels[oLabels.Count - 1]).yPipe + iHalfLblSize + 1;
                bool bOverlap = false;
                // Greedy placement. For each label it tries one label row above its line, then
                // level with its line, then directly below the last placed label. iYMin advances
                // past every placed label, so later labels cannot overlap earlier ones. If no
                // option fits, the overlap flag is set.
                foreach (cSectLabel currentOLabel in oLabels)
                {
                    if (currentOLabel.yPipe - iLblBorder - iHalfLblSize >= iYMin & currentOLabel.yPipe - iLblBorder + iHalfLblSize <= iYMax)
                    {
                        currentOLabel.yLabel = currentOLabel.yPipe - iLblBorder;
                        iYMin = currentOLabel.yLabel + iHalfLblSize + 1;
                    }
                    else if (currentOLabel.yPipe - iHalfLblSize >= iYMin & currentOLabel.yPipe + iHalfLblSize <= iYMax)
                    {
                        currentOLabel.yLabel = currentOLabel.yPipe;
                        iYMin = currentOLabel.yLabel + iHalfLblSize + 1;
                    }
                    else if (currentOLabel.yPipe - iHalfLblSize <= iYMin & iYMin + iLblBorder < iYMax)
                    {
                        currentOLabel.yLabel = iYMin + iHalfLblSize + 1;
                        iYMin = iYMin + iLblBorder;
                    }
                    else
                    {
                        bOverlap = true;
                    }
                }

                if (bOverlap)
                {
                    // Fallback when any label failed to fit: every label is repositioned, spaced
                    // evenly down from the first line, e.g. a 200 px band with 10 labels gives a
                    // step of 20.
                    iYMin = ((cSectLabel)oLabels[0]).yPipe - iHalfLblSize - 1;
                    iYMax = ((cSectLabel)oLabels[oLabels.Count - 1]).yPipe + iHalfLblSize + 1;
                    int iStepPX = (int)Math.Round((iYMax - iYMin) / (double)oLabels.Count);
                    int iYPos = ((cSectLabel)oLabels[0]).yPipe;
                    foreach (cSectLabel currentOLabel1 in oLabels)
                    {
                        currentOLabel1.yLabel = iYPos;
                        iYPos += iStepPX;
                    }
                }

                // Draw manhole:
                graph.DrawEllipse(Pens.Black, borderPX, borderPX, manholeDiameterPX, manholeDiameterPX);
                // Inner ring of the top manhole, inset by the ring width.
                graph.DrawEllipse(Pens.Black, borderPX + iManholeBorderPX, borderPX + iManholeBorderPX, manholeDiameterPX - 2 * iManholeBorderPX, manholeDiameterPX - 2 * iManholeBorderPX);
                // Start name, placed 100 px further right than the label column.
                graph.DrawString(sMHStart, SE.Prefs.oFontSmall, drawBrush, m_oPipeRect.Right + iLineBorder + 100, borderPX);
                // Bottom manhole rings, positioned from the client bottom.
                graph.DrawEllipse(Pens.Black, borderPX, m_oRect.Bottom - manholeDiameterPX - borderPX, manholeDiameterPX, manholeDiameterPX);
                graph.DrawEllipse(Pens.Black, borderPX + iManholeBorderPX, m_oRect.Bottom - manholeDiameterPX - borderPX + iManholeBorderPX, manholeDiameterPX - 2 * iManholeBorderPX, manholeDiameterPX - 2 * iManholeBorderPX);
                graph.DrawString(sMHEnd, SE.Prefs.oFontSmall, drawBrush, m_oPipeRect.Right + iLineBorder, m_oRect.Bottom - borderPX - lblSize);

                // Draw section:
                var oBrush = new LinearGradientBrush(m_oScanRect, Color.Gray, Color.WhiteSmoke, 0.0f);
                // A horizontal gradient that peaks at the middle gives the scan rectangle a
                // rounded, cylindrical shading.
                oBrush.SetBlendTriangularShape(0.5f);
                // Antialiasing is switched off for the fill and the outline so the rectangle edges
                // stay on whole pixels, then switched back on.
                graph.SmoothingMode = SmoothingMode.None;
                graph.FillRectangle(oBrush, m_oScanRect);
                oBrush.Dispose();
                graph.DrawRectangle(Pens.Black, m_oPipeRect);
                graph.SmoothingMode = SmoothingMode.AntiAlias;
                int graphBorderPX = 10;
                foreach (clsGraphic oGra in m_oInsp.GraphicList)
                {
                    // Only laterals get a symbol. The clock value is shifted by at most one 12
                    // hour turn, e.g. 15 becomes 3, and its range picks the symbol: 1.5 to 4.5 a
                    // stub on the left, 4.5 to 7.5 a dotted circle, 7.5 to 10.5 a stub on the
                    // right, otherwise a thick circle.
                    if (oGra.IsLateral)
                    {
                        sSSPos pos = oGra.Position;
                        double fSpiegel = pos.ClockH;
                        if (fSpiegel > 12.0)
                        {
                            fSpiegel = fSpiegel - 12.0;
                        }

                        if (fSpiegel < 0.0)
                        {
                            fSpiegel = fSpiegel + 12.0;
                        }

                        if (fSpiegel >= 1.5 & fSpiegel < 4.5)
                        {
                            var oRect = new System.Drawing.Rectangle(m_oScanRect.Left - graphBorderPX, oGra.SectY - iGraphicsSize, graphBorderPX, iGraphicsSize * 2);
                            var oGradien = new LinearGradientBrush(oRect, Color.Gray, Color.WhiteSmoke, 90.0f);
                            oGradien.SetBlendTriangularShape(0.5f);
                            // A 10 px stub left of the scan rectangle whose right edge bulges up
                            // to 3 px into the pipe.
                            Point[] oPoints = { new Point(oRect.X, oRect.Y), new Point(oRect.Right, oRect.Y), new Point(oRect.Right + 2, oRect.Y + (int)Math.Round(iGraphicsSize * 0.5)), new Point(oRect.Right + 3, oRect.Y + iGraphicsSize), new Point(oRect.Right + 2, oRect.Y + (int)Math.Round(iGraphicsSize * 1.5)), new Point(oRect.Right, oRect.Bottom), new Point(oRect.X, oRect.Bottom) };
                            graph.FillPolygon(oGradien, oPoints);
                            oGradien.Dispose();
                            graph.DrawPolygon(Pens.Black, oPoints);
                        }
                        else if (fSpiegel >= 4.5 & fSpiegel < 7.5)
                        {
                            var pen = new Pen(Color.Black)
                            {
                                DashStyle = DashStyle.Dot
                            };
                            // A dotted circle centred on the pipe axis at the graphic's row.
                            graph.DrawEllipse(pen, m_oScanRect.Left + m_oScanRect.Width / 2 - iGraphicsSize, oGra.SectY - iGraphicsSize, iGraphicsSize * 2, iGraphicsSize * 2);
                            pen.Dispose();
                        }
                        else if (fSpiegel >= 7.5 & fSpiegel < 10.5)
                        {
                            var oRect = new System.Drawing.Rectangle(m_oScanRect.Right, oGra.SectY - iGraphicsSize, graphBorderPX, iGraphicsSize * 2);
                            var oGradien = new LinearGradientBrush(oRect, Color.Gray, Color.WhiteSmoke, 90.0f);
                            oGradien.SetBlendTriangularShape(0.5f);
                            // Mirror of the left stub: it lies right of the scan rectangle and
                            // bulges 3 px left into the pipe.
                            Point[] oPoints = { new Point(oRect.X, oRect.Y), new Point(oRect.Right, oRect.Y), new Point(oRect.Right, oRect.Bottom), new Point(oRect.X, oRect.Bottom), new Point(oRect.X - 2, oRect.Y + (int)Math.Round(iGraphicsSize * 1.5)), new Point(oRect.X - 3, oRect.Y + iGraphicsSize), new Point(oRect.X - 2, oRect.Y + (int)Math.Round(iGraphicsSize * 0.5)) };
                            graph.FillPolygon(oGradien, oPoints);
                            oGradien.Dispose();
                            graph.DrawPolygon(Pens.Black, oPoints);
                        }
                        else if (fSpiegel >= 10.5 | fSpiegel < 1.5)
                        {
                            // A 2 px solid circle, centred like the dotted one.
                            var oPen = new Pen(Color.Black, 2.0f);
                            graph.DrawEllipse(oPen, m_oScanRect.Left + m_oScanRect.Width / 2 - iGraphicsSize, oGra.SectY - iGraphicsSize, iGraphicsSize * 2, iGraphicsSize * 2);
                            oPen.Dispose();
                        }
                    }
                }

                // The manholes are drawn again after the section so the rings sit on top of the
                // pipe, which in centre mode reaches into both circles. The light gray pen, as
                // wide as the ring, fills the space between the two black circles.
                var oPenBorder = new Pen(Color.LightGray, iManholeBorderPX);
                graph.DrawEllipse(oPenBorder, borderPX + iManholeBorderPX / 2, borderPX + iManholeBorderPX / 2, manholeDiameterPX - iManholeBorderPX, manholeDiameterPX - iManholeBorderPX);
                graph.DrawEllipse(Pens.Black, borderPX, borderPX, manholeDiameterPX, manholeDiameterPX);
                graph.DrawEllipse(Pens.Black, borderPX + iManholeBorderPX, borderPX + iManholeBorderPX, manholeDiameterPX - 2 * iManholeBorderPX, manholeDiameterPX - 2 * iManholeBorderPX);
                graph.DrawString(sMHStart, SE.Prefs.oFontSmall, drawBrush, m_oPipeRect.Right + iLineBorder + 100, borderPX);
                graph.DrawEllipse(oPenBorder, borderPX + iManholeBorderPX / 2, m_oRect.Bottom - manholeDiameterPX - borderPX + iManholeBorderPX / 2, manholeDiameterPX - iManholeBorderPX, manholeDiameterPX - iManholeBorderPX);
                oPenBorder.Dispose();
                graph.DrawEllipse(Pens.Black, borderPX, m_oRect.Bottom - manholeDiameterPX - borderPX, manholeDiameterPX, manholeDiameterPX);
                graph.DrawEllipse(Pens.Black, borderPX + iManholeBorderPX, m_oRect.Bottom - manholeDiameterPX - borderPX + iManholeBorderPX, manholeDiameterPX - 2 * iManholeBorderPX, manholeDiameterPX - 2 * iManholeBorderPX);
                graph.DrawString(sMHEnd, SE.Prefs.oFontSmall, drawBrush, m_oPipeRect.Right + iLineBorder, m_oRect.Bottom - borderPX - lblSize);
                
                // Draw labels:
                graph.SmoothingMode = SmoothingMode.HighQuality;
                // For each label: a coloured line across the scan rectangle at its true position,
                // a slanted tick to its text row, a short horizontal tick, then the text centred
                // on yLabel.
                foreach (cSectLabel oLabel in oLabels)
                {
                    graph.DrawLine(oLabel.penLine, m_oScanRect.X, oLabel.yPipe, m_oScanRect.Right, oLabel.yPipe);
                    graph.DrawLine(SE.Prefs.oPenTicks, m_oScanRect.Right, oLabel.yPipe, m_oScanRect.Right + iTextTickLength, oLabel.yLabel);
                    graph.DrawLine(SE.Prefs.oPenTicks, m_oScanRect.Right + iTextTickLength, oLabel.yLabel, m_oScanRect.Right + xText, oLabel.yLabel);
                    graph.DrawString(oLabel.sLabel, SE.Prefs.oFontSmall, drawBrush, m_oScanRect.Right + iLineBorder, oLabel.yLabel - iHalfLblSize);
                    // Only the cloned pens are disposed; the shared stock pens Red and Blue must
                    // stay usable.
                    if (!ReferenceEquals(oLabel.penLine, Pens.Red) && !ReferenceEquals(oLabel.penLine, Pens.Blue))
                    {
                        oLabel.penLine.Dispose();
                    }
                }

                // The current position is measured from the pipe top, the same origin as the 0
                // label, and drawn across the full window width.
                int iScnPosY = m_oPipeRect.Y + (int)Math.Round(m_oInsp.Pos.DistMM / m_iMMScrPX);
                graph.DrawLine(SE.Prefs.oPenCenterLine, 0, iScnPosY, m_oRect.Right, iScnPosY);
                drawBrush.Dispose();
                // While an observation is open, the whole view is tinted with translucent red
                // (alpha 100).
                if (SE.ObservationIsOpen)
                {
                    var oBrushRed = new SolidBrush(Color.FromArgb(100, 255, 0, 0));
                    graph.FillRectangle(oBrushRed, ClientRectangle);
                    oBrushRed.Dispose();
                }
            }
        }

        private void frmSect_MouseDown(object sender, MouseEventArgs e)
        {
            // Right click opens the menu at the cursor; left click moves the position, and for the
            // eSewScan application it also calls SetPanoViewerPhiBI0 on the panorama form.
            if (e.Button == MouseButtons.Right)
            {
                ContextMenu1.Show(this, new System.Drawing.Point(e.X, e.Y));
                Invalidate();
            }
            else if (e.Button == MouseButtons.Left)
            {
                SyncOnMouseLocation(e);
                if (m_oInsp.ScanApp == enmScanApp.eSewScan)
                {
                    m_oMain.FrmPanoramo.SetPanoViewerPhiBI0();
                }
            }
        }

        private void frmSect_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                SyncOnMouseLocation(e);
            }
        }

        protected void SyncOnMouseLocation(MouseEventArgs e)
        {
            // AutoSpeedMM is set to 0 before the mouse sets the position.
            m_oMain.AutoSpeedMM = 0;
            sSSPos oPos = WndPosToSSPos(e.X, e.Y);
            // The position is written and broadcast only when it changes, so drags within one
            // pixel row do not resync every form.
            if (!m_oInsp.Pos.Equals(oPos))
            {
                m_oInsp.Pos = oPos;
                SE.SyncForms(this, true, true);
            }
        }
        private void frmSect_MouseWheel(object sender, MouseEventArgs e)
        {
            // The wheel delta is negated and multiplied by the preference direction, then
            // scrolling is handed to SE.FrmM1.
            SE.FrmM1.ScrollDelta = (0 - e.Delta) * SE.Prefs.iMouseWheelDir;
            SE.FrmM1.HandleScroll();
        }

        private void frmSect_KeyDown(object sender, KeyEventArgs e)
        {
            SE.FrmM1.HandleKeyDown(System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(sender), e);
        }

        private void frmSect_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking every character handled stops any default key-character processing; key
            // commands arrive through KeyDown.
            e.Handled = true;
        }

        private void frmSect_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing is cancelled and the form is hidden, so the same instance can be shown again
            // with its state intact.
            e.Cancel = true;
            Hide();
        }

        private sSSPos WndPosToSSPos(int x, int y)
        {
            var pos = default(sSSPos);
            int distMM = 0;
            // Reverses the paint mapping using the same Min/Max choice as the scan rectangle
            // offset. E.g. y = 95 with the pipe top at 45 and 200 mm/px gives 10000 mm. The other
            // branch adds MinDistMM.
            if (Math.Abs(m_oInsp.MinDistMM) < Math.Abs(m_oInsp.MaxDistMM))
            {
                distMM = (int)Math.Round((y - m_oPipeRect.Y) * m_iMMScrPX);
            }
            else
            {
                distMM = m_oInsp.MinDistMM + (int)Math.Round((y - m_oPipeRect.Y) * m_iMMScrPX);
            }

            // The raw distance goes through AdjustDistMM. The clock value is fixed at startH + 6
            // because this view has no angular axis.
            pos.DistMM = m_oInsp.AdjustDistMM(distMM);
            pos.ClockH = sSSPos.startH + 6.0f;
            return pos;
        }

        internal void ApplyToolTipTranslation()
        {
        }
    }
}
