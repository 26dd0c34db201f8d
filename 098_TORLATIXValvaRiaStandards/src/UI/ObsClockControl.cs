/*
 * A WinForms user control that draws a clock dial with twelve numbered hour buttons around a
 * centre button, lets the user pick a start and an end hour by mouse or keyboard, and marks the
 * span between them with a red dotted arc, or a whole red ring for the full clock. Show must run
 * after the control is sized and before the dial is used: it loads the background bitmap, derives
 * button size and fonts from the width, and fills the button position table that drawing and hit
 * testing read. SetPoint is a small state machine over m_startPoint and m_endPoint and draws at
 * once through CreateGraphics. The Paint handler rebuilds the same picture from that state. The
 * ClockSet property reads or replays a selection, and the single TimeChanged delegate is called
 * after each change.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using TORLATIX.ValvaRia.Store;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.Standards.UI
{
    /// <summary>
    /// Selection state is a pair of button indices: -1 means unset, 1 to 12 are hours, and
    /// FullClock (default 0) marks the whole circle.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.ComponentModel.DefaultProperty("ToString")]
    public class ObsClockControl : UserControl
    {
        #region Internal Structures

        /// <summary>
        /// Die Baustein Kreisdaten im Zifferblatt
        /// </summary>
        private struct ClockButton
        {
            /// <summary>
            /// Top-left corner of the button's square, used both for hit testing and as the text
            /// origin.
            /// </summary>
            public int xPos;
            public int yPos;
            /// <summary>
            /// Text nudges added only when drawing the number; the mouse hit test ignores them.
            /// </summary>
            public int xOff;
            public int yOff;
            /// <summary>
            /// Angle in degrees measured counterclockwise from 3 o'clock; x uses cos and y uses
            /// minus sin.
            /// </summary>
            public int grad;
        }

        #endregion

        #region Constructor, Destructor

        /// <summary>
        /// Positions stay zero and no image or font exists until Show runs, so Clear draws nothing
        /// before then.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObsClockControl()
        {
            // Placeholder only; Show replaces it with 15% of the width.
            m_buttonDim = 30;
            m_clockImage = null;
            // Index 0 is the centre button and 1 to 12 are the hours, so hour numbers index the
            // table directly.
            m_buttonPoints = new ClockButton[12 + 1];
            m_normalFont = null;
            m_boldFont = null;
            m_blackBrush = new SolidBrush(Color.Black);
            m_redBrush = new SolidBrush(Color.Red);
            m_whiteBrush = new SolidBrush(Color.White);
            m_blackPen = new Pen(Color.Black, 2f);
            m_redPen = new Pen(Color.Red, 2f);
            m_clockRadius = 0;
            m_startPoint = -1;
            m_endPoint = -1;
            m_fullClock = 0;
            m_clockSet = false;
            m_noPaint = false;
            m_text = "";

            m_timeChanged = null;
            components = null;

            // This call is required by the designer.
            InitializeComponent();
        }

        /// <summary>
        /// Only CatalogError is caught and handed to CatalogError._throw; any other exception, for
        /// example from loading the bitmap, propagates to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Show()
        {
            try
            {
                // Clock image is stored in a separate file
                // =====================================================
                string filename = "";

                // Check for path ..
                if (string.IsNullOrEmpty(ResourcePath))
                {
                    // Fetch the executing assembly for this object.
                    Assembly ass = System.Reflection.Assembly.GetExecutingAssembly();
                    // Looks for clock.bmp beside the assembly first.
                    filename = Path.Combine(Path.GetDirectoryName(ass.Location), "clock.bmp");
                    // Falls back to the folder two levels above the assembly, built by string
                    // concatenation.
                    if (File.Exists(filename) == false)
                        filename = Path.Combine(Path.GetDirectoryName(ass.Location) + @"\..\..", "clock.bmp");
                }
                else
                {
                    // ResourcePath is static, so one setting applies to every instance.
                    filename = Path.Combine(ResourcePath, "clock.bmp");
                }

                this.m_clockImage = new Bitmap(filename);
                this.m_clockRadius = Math.Min(this.Height, this.Width) / 2;
                // Example: width 204 gives (int)(0.15*204) = 30, and CalcFont then gives 0.4*30 =
                // 12 points.
                this.m_buttonDim = CalcButtonDim();

                // Font for button text
                // =====================================================
                m_normalFont = new Font("Verdana", CalcFont(), FontStyle.Regular);
                // Both fonts share the same size so a bold number covers the same box as the
                // normal one.
                m_boldFont = new Font("Verdana", CalcFont(), FontStyle.Bold);

                // Calculate all points of the clock ..
                // =====================================================
                m_buttonPoints[0].xPos = (this.Width / 2 - m_buttonDim / 2);
                // The centre button's corner; for 204x204 with size 30 this is 102 - 15 = 87 on
                // both axes.
                m_buttonPoints[0].yPos = (this.Height / 2 - m_buttonDim / 2);
                m_buttonPoints[0].xOff = 0;
                m_buttonPoints[0].yOff = 0;
                m_buttonPoints[0].grad = 0;

                // Must follow the centre entry, because CalcLocation places every hour relative to
                // m_buttonPoints[0].
                for (int t = 1; t <= 12; t++)
                    CalcLocation(t);
            }
            catch (CatalogError error)
            {
                CatalogError._throw(this, error, ErrorLevel.High);

            }
        }
        #endregion

        #region Drawing Methods

        /// <summary>
        /// Clock Control löschen, dh. neu Zeichnen
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Clear(Graphics _this)
        {
            // Redrawing the bitmap over the whole face wipes earlier marks, then all twelve
            // numbers are drawn in normal black; the centre button gets no text.
            if (m_clockImage != null)
            {
                // Clock background ..
                using (System.Drawing.Imaging.ImageAttributes attributes = new System.Drawing.Imaging.ImageAttributes())
                _this.DrawImage(m_clockImage, 
                    new Rectangle(1, 1, this.Width - 2, this.Height - 2),
                    0,
                    0,
                    156,
                    156,
                    GraphicsUnit.Pixel,
                    attributes);

                // Draw clock buttons ..
                for (int t = 1; t <= 12; t++)
                    DrawButton(t, _this, m_normalFont, m_blackBrush);
            }
        }

        /// <summary>
        /// Return the size for the buttons ..
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int CalcButtonDim()
        {
            // Example: a 204-pixel wide control gives 30.
            return (int)(0.15 * this.Width);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private float CalcFont()
        {
            // Example: size 30 gives a 12-point font.
            return (float)(0.4 * m_buttonDim);
        }

        /// <summary>
        /// Calculate the Location of the button ..
        /// </summary>
        /// <param name="buttonNo">Nummer des Untenknopfs</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CalcLocation(int buttonNo)
        {
            int grad = 0;
            int dx = 0;
            // Every vertical text offset starts at 3 before the per-hour addition.
            int dy = 3;

            // Hours step 30 degrees clockwise on the dial, so the angle falls by 30 per hour; 3
            // o'clock uses 360 instead of 0, so every hour angle lies between 30 and 360, and
            // DrawCircle relies on that range.
            switch (buttonNo)
            {
                case 1: grad = 60; dx += 8; dy += 2; break;
                case 2: grad = 30; dx += 9; dy += 3; break;
                case 3: grad = 360; dx += 8; dy += 1; break;
                case 4: grad = 330; dx += 8; dy += 2; break;
                case 5: grad = 300; dx += 8; dy += 3; break;
                case 6: grad = 270; dx += 8; dy += 3; break;
                case 7: grad = 240; dx += 8; dy += 3; break;
                case 8: grad = 210; dx += 8; dy += 2; break;
                case 9: grad = 180; dx += 9; dy += 1; break;
                case 10: grad = 150; dx += 4; dy += 2; break;
                case 11: grad = 120; dx += 4; dy += 2; break;
                case 12: grad = 90; dx += 5; dy += 1; break;
            }

            // Radius  des Kreises ..
            int radius = (int)(m_buttonDim * 0.6);

            // Only DrawButton reads these offsets.
            m_buttonPoints[buttonNo].xOff = dx;
            m_buttonPoints[buttonNo].yOff = dy;
            m_buttonPoints[buttonNo].grad = grad;

            // Absolute Position des Knopfs ..
            m_buttonPoints[buttonNo].xPos = m_buttonPoints[0].xPos + (int)(m_buttonPoints[0].xPos * Math.Cos(grad * Math.PI / 180));
            // The ring radius equals the centre corner coordinates. Example with 87: hour 12 (90
            // degrees) gets x 87 + 0 and y 87 - 87 = 0; hour 3 gets x 174 and y 87; hour 9 gets x
            // 0. Y is subtracted because screen y grows downward.
            m_buttonPoints[buttonNo].yPos = m_buttonPoints[0].yPos - (int)(m_buttonPoints[0].yPos * Math.Sin(grad * Math.PI / 180));

        }

        /// <summary>
        /// Zeichnet einen Button ..
        /// </summary>
        /// <param name="buttonNo">Buttonnummer</param>
        /// <param name="_this">Grafik Pointer</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DrawButton(int buttonNo, Graphics _this, Font _font, SolidBrush brush)
        {
            // The text box is the button square shifted by this hour's offsets.
            RectangleF rec = new RectangleF((float)(m_buttonPoints[buttonNo].xPos + m_buttonPoints[buttonNo].xOff),
                 (float)(m_buttonPoints[buttonNo].yPos + m_buttonPoints[buttonNo].yOff),
                 (float)m_buttonDim,
                 (float)m_buttonDim);


            // Bold font -> first cover the normal text in white
            if(_font == m_boldFont)
                _this.DrawString(buttonNo.ToString(), m_normalFont, m_whiteBrush, rec);

            // For a bold call, the white normal-font number drawn just before it hides the black
            // number that Clear left underneath.
            _this.DrawString(buttonNo.ToString(), _font, brush, rec);
        }

        /// <summary>
        /// Zeichnen des Teilkreises für die Feststellung der Zeitspanne der Feststellung
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DrawCircle(Graphics _this)
        {
            // Needs both ends set; indices are used directly into m_buttonPoints, so they must lie
            // between 0 and 12.
            if (m_startPoint >= 0 && m_endPoint >= 0)
            {
                // Index 0 has angle 0, so start and end both at 0 compare equal below and draw the
                // full ring.
                int _start = m_buttonPoints[m_startPoint].grad;
                int _stop = m_buttonPoints[m_endPoint].grad;

                // Each arc dot is a 4x4 square; the loop moves only its corner.
                Rectangle rec = new Rectangle(0, 0, 4, 4);

                // Ganze Zeit?
                // =================================================
                if (_start == _stop)
                {
                    // Full ring inset by one button size; for 204 and 30 the rectangle is (30, 30,
                    // 142, 142).
                    rec.X = m_buttonDim;
                    rec.Y = m_buttonDim;
                    rec.Width = this.Width - 2 * m_buttonDim - 2;
                    rec.Height = this.Height - 2 * m_buttonDim - 2;

                    using (Pen pen = new Pen(Color.Red, 5f))
                        _this.DrawEllipse(pen, rec);
                }
                else
                {

                    // Aktiver Kreis ..
                    // =================================================
                    int add = 0;

                    // Wenn der Endwert in den nachsten 360° Kreis geht ..
                    if (_start < _stop)
                        add = 360;

                    // 2 X für gepunktete Zeitbalken ..
                    for (int t = _stop; t <= _start + add; t += 2)
                    {
                        // Example start 1 (60) and end 3 (360): add is 360, t runs 360 to 420, and
                        // G maps to 0 through 60, which covers 2 o'clock. Start 3 and end 1 run 60
                        // to 360 through 12, 9 and 6. Both trace clockwise from the start hour to
                        // the end hour.
                        int G;
                        if (t > 360)
                            G = t - add;
                        else
                            G = t;

                        // A dot every 2 degrees on a radius of half the size minus one button and
                        // 2 pixels; for 204 and 30 that is 70.
                        rec.X = (int)(this.Width / 2 + Math.Cos(G * Math.PI / 180) * (this.Width / 2 - m_buttonDim - 2));
                        rec.Y = (int)(this.Height / 2 - Math.Sin(G * Math.PI / 180) * (this.Height / 2 - m_buttonDim - 2));

                        // Zeichne einen Strich von Punkt zu Punkt im Kreis ..
                        _this.FillRectangle(m_redBrush, rec);
                    }
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DrawBorder(Color color)
        {
            // Draws straight onto the screen outside Paint, so the Paint handler does not redraw
            // it.
            using (Graphics g = this.CreateGraphics())
            using (Pen pen = new Pen(color, 2f))
                g.DrawRectangle(pen, 0, 0, this.Width, this.Height);
        }
        #endregion

        #region Event Handling

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ObsClockControl_Paint(object sender, PaintEventArgs e)
        {
            // When NoPaint is set, nothing is drawn at all, not even the background.
            if (m_noPaint == false)
            {
                Clear(e.Graphics);

                // m_clockSet is set only by the ClockSet setter.
                if (m_clockSet || m_startPoint >= 0)
                {
                    // Draw clock buttons ..
                    if(m_startPoint > 0)
                        DrawButton(m_startPoint, e.Graphics, m_boldFont, m_redBrush);
                    // Index 0 is skipped because the centre has no number to highlight.
                    if(m_endPoint > 0)
                        DrawButton(m_endPoint, e.Graphics, m_boldFont, m_redBrush);

                    // DrawCircle itself does nothing unless both ends are set.
                    DrawCircle(e.Graphics);
                }

                // The flag is cleared after every paint; any stored selection is redrawn on every
                // paint.
                m_clockSet = false;
            }
        }

        /// <summary>
        /// Write-only; no getter exists.
        /// </summary>
        internal bool NoPaint
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_noPaint = value; }
        }

        #endregion

        #region Interface

        /// <summary>
        /// The loop does not stop at the first hit, so every square containing the point, bounds
        /// included, gets a SetPoint call and a TimeChanged call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ObsClockControl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int xPosition = e.X;
            int yPosition = e.Y;

            for (int t = 0; t <= 12; t++)
            {
                if (xPosition >= m_buttonPoints[t].xPos && xPosition <= m_buttonPoints[t].xPos + m_buttonDim)
                {
                    if (yPosition >= m_buttonPoints[t].yPos && yPosition <= m_buttonPoints[t].yPos + m_buttonDim)
                    {
                        SetPoint(t);
                        // TimeChanged receives the event's sender and a null EventArgs.
                        if (m_timeChanged != null)
                            m_timeChanged(sender, null);

                    }
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ObsClockControl_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Keys 'A' to 'C' map to 10 to 12 and '0' through ':' map to 0 to 10. Any other key
            // leaves 0, which toggles the full clock like the centre button.
            int key = 0;

            if (e.KeyValue >= 'A' && e.KeyValue <= 'C')
                key = e.KeyValue - 55;
            else if (e.KeyValue >= '0' && e.KeyValue <= ':')
                key = e.KeyValue - 48;

            // Runs on every key press, followed by TimeChanged.
            SetPoint(key);

            if ( m_timeChanged!= null)
                m_timeChanged(sender, null);
        }

        /// <summary>
        /// Drawing happens here at once on a temporary Graphics, not through Invalidate, so the
        /// screen reflects each state change without waiting for Paint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetPoint(int buttonNo)
        {
            // Released at the end of the method.
            Graphics _this = this.CreateGraphics();

            if (buttonNo == 0)
            {
                // Pressing the centre while the full clock is active clears the selection;
                // otherwise it selects the whole circle.
                if (m_startPoint == m_fullClock)
                {
                    Clear(_this);
                    m_startPoint = -1;
                    m_endPoint = -1;
                }
                else
                {
                    Clear(_this);
                    m_startPoint = m_fullClock;
                    m_endPoint = m_fullClock;
                    DrawCircle(_this);
                }
            }
            else
            {
                // Compares with the literal 0, not FullClock; if FullClock is nonzero, a full
                // selection falls to the restart branch instead.
                if (m_startPoint == 0)
                {
                    // Von voller Zeit auf Teilzeit umstellen ..
                    Clear(_this);
                    // Only Clear is drawn here; the bold start number appears on the next Paint.
                    m_startPoint = buttonNo;
                    m_endPoint = -1;
                }
                else if (m_startPoint < 0)
                {
                    // Set first button ..
                    m_startPoint = buttonNo;
                    m_endPoint = -1;
                    // First click: mark the start hour in bold red.
                    DrawButton(buttonNo, _this, m_boldFont, m_redBrush);
                }
                else if (m_endPoint < 0)
                {
                    // Set the end button ..
                    m_endPoint = buttonNo;
                    // Second click completes the span and draws the arc. Clicking the same hour
                    // twice gives equal angles, so DrawCircle draws the whole ring.
                    DrawButton(buttonNo, _this, m_boldFont, m_redBrush);
                    DrawCircle(_this);
                }
                else
                {
                    // Restart ..
                    Clear(_this);
                    m_startPoint = buttonNo;
                    m_endPoint = -1;
                    // A third click begins a new span with this hour as start.
                    DrawButton(buttonNo, _this, m_boldFont, m_redBrush);
                }
            }
            _this.Dispose();
        }
        #endregion

        #region Destructor

        /// <summary>
        /// Disposes the bitmap first, then the other resources through Dispose(bool), and stops the
        /// finalizer from running.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            try
            {
                if (m_clockImage != null)
                    m_clockImage.Dispose();
            }
            catch (CatalogError error)
            {
                CatalogError._throw(this, error, ErrorLevel.Undefined);
            }

            // Nulling prevents Dispose(true) from disposing the bitmap a second time.
            m_clockImage = null;
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// für den Fall, daß der Garbager das Objekt nicht einsammelt  
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        ~ObsClockControl()
        {
            // With false, Dispose(bool) frees no managed objects and only calls the base.
            this.Dispose(false);
        }
        #endregion

        #region Properties

        /// <summary>
        ///  Ressource Location. Used ONLY in ValvaRia DLR version ..
        /// </summary>
        public static string ResourcePath
        {
            // Empty or null makes Show search next to the assembly.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_resourcePath; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_resourcePath = value; }
        }


        /// <summary>
        /// Text to print with color ..
        /// </summary>
        public string Text
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_text; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_text = value;
            }
        }

        /// <summary>
        /// Event Handle for changed Data ..
        /// </summary>
        [Browsable(false)]
        public ObsClockControl_TimeChanged TimeChanged
        {
            // A plain delegate property rather than an event, so assigning replaces any handler
            // set earlier.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_timeChanged; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_timeChanged = value; }
        }


        /// <summary>
        /// Value for Full Clock! (Number on for 0)
        /// </summary>
        public int FullClock
        {
            // Index used for both ends of a whole-circle selection; it must stay between 0 and 12
            // because DrawCircle indexes the button table with it.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_fullClock; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_fullClock = value; }
        }

        /// <summary>
        /// Read Clock Set. Write the clock values (Start / Stop) 
        /// </summary> 
        public Point ClockSet
        {
            // X is the start and Y the end, each -1 when unset.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get 
            {
                return new Point(m_startPoint, m_endPoint);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Traced through SetPoint(0) with FullClock 0: start becomes 0, equals FullClock,
                // and the selection is cleared to (-1,-1). With a nonzero FullClock the ring is
                // selected instead.
                if (value.X < 0 && value.Y < 0)
                {
                    // Full clock
                    m_startPoint = 0;
                    SetPoint(0);
                }
                else if (value.X == value.Y)
                {
                    // Full clock
                    m_startPoint = 12;
                    // With FullClock 0, start 12 differs from it, so both ends become 0 and the
                    // ring is drawn; (5,5) reads back as (0,0).
                    SetPoint(0);
                }
                else
                {
                    // SetPoint acts on the current state. X becomes the start after no selection,
                    // a whole circle or a full span; a lone start is first completed so that X
                    // restarts the selection.
                    if (m_startPoint > 0 && m_endPoint < 0)
                        m_endPoint = m_startPoint;
                    // Example (3,7) from no selection: SetPoint(3) sets the start and SetPoint(7)
                    // sets the end, drawing the arc.
                    SetPoint(value.X);
                    // A Y of zero or less leaves only the start set.
                    if (value.Y > 0)
                        SetPoint(value.Y);
                }

                // Send event to parent ..
                if (m_timeChanged != null)
                    m_timeChanged(this, null);


                // Tells the next Paint to draw the selection; Paint clears it again.
                m_clockSet = true;
            }
        }

        /// <summary>
        /// return the string value (Start , Stop)
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Example: "3,7", or "-1,-1" when nothing is selected.
            return m_startPoint + "," + m_endPoint;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public new System.Type GetType()
        {
            // Through a reference typed as ObsClockControl this hides object.GetType and returns
            // this class even for a derived instance; through object the runtime type is still
            // returned.
            return typeof(ObsClockControl);
        }
        #endregion

        #region Private Declarations

        /// <summary>
        /// Side length of each button square, used for both hit testing and text boxes.
        /// </summary>
        private int m_buttonDim;
        /// <summary>
        /// Loaded by Show; Paint shows only numbers and marks once it exists.
        /// </summary>
        private Image m_clockImage;
        private ClockButton[] m_buttonPoints;
        private Font m_normalFont;
        private Font m_boldFont;
        private SolidBrush m_blackBrush;
        private SolidBrush m_redBrush;
        private SolidBrush m_whiteBrush;
        private Pen m_blackPen;
        private Pen m_redPen;
        private double m_clockRadius;
        /// <summary>
        /// Start and end button indices; see SetPoint for how they change.
        /// </summary>
        private int m_startPoint;
        private int m_endPoint;
        private int m_fullClock;
        /// <summary>
        /// Set by the ClockSet setter and cleared by each Paint.
        /// </summary>
        private bool m_clockSet;
        private bool m_noPaint;
        /// <summary>
        /// Shared by all instances.
        /// </summary>
        private static string m_resourcePath = null;
        private string m_text;

        /// <summary>
        /// Called with a null EventArgs after mouse, key and ClockSet changes.
        /// </summary>
        private ObsClockControl_TimeChanged m_timeChanged;
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Fonts may still be null if Show never ran; the brushes and pens always exist because
            // the constructor creates them.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // Already null if the public Dispose ran first.
                if (m_clockImage != null)
                    m_clockImage.Dispose();
                m_clockImage = null;
                if (m_normalFont != null)
                    m_normalFont.Dispose();
                if (m_boldFont != null)
                    m_boldFont.Dispose();
                m_blackBrush.Dispose();
                m_redBrush.Dispose();
                m_whiteBrush.Dispose();
                m_blackPen.Dispose();
                m_redPen.Dispose();
            }
            // Runs for both the disposing and the finalizer path.
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ObsClockControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Name = "ObsClockControl";

            this.Size = new System.Drawing.Size(204, 204);

            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ObsClockControl_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ObsClockControl_MouseDown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ObsClockControl_KeyDown);
            this.ResumeLayout(false);

        }

        #endregion
    }

    #region Event Delegates

    /// <summary>
    /// Every call in this control passes null for e.
    /// </summary>
    public delegate void ObsClockControl_TimeChanged(object sender, EventArgs e);

    #endregion
}
