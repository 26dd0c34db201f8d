/*
 * A Windows Forms control that draws a clock dial and lets the user pick one hour position or a
 * range between two positions (Clock1, Clock2) by mouse click or typed digits, showing the choice
 * as a thick arc. A static table of allowed positions per display type is shared by the public
 * validator and by both input paths. Each input goes through NumberClicked, which updates the two
 * clocks in UpdateClock12 and then calls UpdateState to rebuild the arc segments and repaint.
 * OnPaint then draws the dial, the arcs, the axis overlay and the optional centre mark, in that
 * order. Moving to another control is signalled through the NextPreviousControl delegate, using an
 * Enter key argument for next and Back for previous.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Catalog;

namespace TORLATIX.App.ValvaRia.VX.OBS_CONTROLS
{
    public class ClockRange : UserControl
    {
        /// <summary>
        /// A value of -1 (or anything below 1) means unset; a set value is an hour from 1 to 12.
        /// Clock1 == Clock2 == 12 stands for the whole circle.
        /// </summary>
        public int Clock1 = -1;
        public int Clock2 = -1;
        /// <summary>
        /// Lets a second position be entered. The centre mark and the "2" indicator also depend on
        /// IsMark_12_12_Allowed, which turns them off for the Cardinal, Upper and Lower types.
        /// </summary>
        public bool HasMark_12_12 = false;
        public bool DrawBorderAndClockNumber = true;

        /// <summary>
        /// For Upper and Lower the order of the entries matters: IndexOf into these arrays defines
        /// which position comes first, so Upper runs 9, 10, 11, 12, 1, 2, 3 across the top.
        /// </summary>
        private static Dictionary<ClockDisplayType, int[]> _clockStyleAllowedPositions;
        /// <summary>
        /// Only the Upper and Lower types are checked; every other type returns true. Example for
        /// Upper: clock1=11, clock2=2 gives indexes 2 and 5, which is valid; clock1=2, clock2=11
        /// gives 5 &gt; 2, which is invalid.
        /// </summary>
        public static bool AreClockPositionsValid(int clockType, int? clock1, int? clock2)
        {
            if (clock1 == null && clock2 == null)
            {
                return true;
            }

            ClockDisplayType type = (ClockDisplayType)clockType;
            if (type == ClockDisplayType.Upper || type == ClockDisplayType.Lower)
            {
                List<int> positions = _clockStyleAllowedPositions[type].ToList();

                if (clock2 == null)
                {
                    return positions.Contains(clock1.Value);
                }

                if (positions.Contains(clock1.Value) && positions.Contains(clock2.Value) && positions.IndexOf(clock1.Value) <= positions.IndexOf(clock2.Value))
                {
                    return true;
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Fills the table before any instance or static call uses it. The clockType passed to the
        /// constructor must be one of these seven values, or the lookups in NumberKeyboard and
        /// OnMouseDown_Action throw KeyNotFoundException.
        /// </summary>
        static ClockRange()
        {
            _clockStyleAllowedPositions = new Dictionary<ClockDisplayType, int[]>();
            _clockStyleAllowedPositions.Add(ClockDisplayType.Unknown, new[]{ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 });
            _clockStyleAllowedPositions.Add(ClockDisplayType.Text, new[]{ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 });
            _clockStyleAllowedPositions.Add(ClockDisplayType.Graphical, new[]{ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 });
            _clockStyleAllowedPositions.Add(ClockDisplayType.Slider, new[]{ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 });
            _clockStyleAllowedPositions.Add(ClockDisplayType.Cardinal, new[] { 3, 6, 9, 12 });
            _clockStyleAllowedPositions.Add(ClockDisplayType.Lower, new[]{ 3, 4, 5, 6, 7, 8, 9 });
            _clockStyleAllowedPositions.Add(ClockDisplayType.Upper, new[]{ 9, 10, 11, 12, 1, 2, 3 });
        }

        /// <summary>
        /// The arc rectangle spans 13..151, so its centre is (82, 82), the same as m_center, with a
        /// radius of 69 pixels.
        /// </summary>
        Pen m_rangePen = new Pen(Color.FromArgb(255, 98, 22), 10);
        Rectangle m_rangeRect = new Rectangle(13, 13, 138, 138);

        public ClockRange(int clockType)
        {
            InitializeComponent();
            m_clockType = (ClockDisplayType)clockType;

            // A no-op default so NextControl and PreviousControl can call the delegate without a
            // null check; owners assign their own handler.
            NextPreviousControl = DummyNextPreviousControl;

            this.DoubleBuffered = true;

            object obj;
            // The axis image depends on the display type. Any resource that is missing or is not a
            // Bitmap leaves its field null.
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager("TORLATIX.App.ValvaRia.VX.OBS_CONTROLS.ClockRange", this.GetType().Assembly);
            obj = rm.GetObject("clock-dial");
            m_clock_dial = obj as Bitmap;

            if (m_clockType == ClockDisplayType.Cardinal)
            {
                obj = rm.GetObject("clock-axis-cardinal");
            }
            else if (m_clockType == ClockDisplayType.Upper)
            {
                obj = rm.GetObject("clock-axis-upper");
            }
            else if (m_clockType == ClockDisplayType.Lower)
            {
                obj = rm.GetObject("clock-axis-lower");
            }
            else
            {
                obj = rm.GetObject("clock-axis");
            }
            m_clock_axis = obj as Bitmap;

            obj = rm.GetObject("clock-mark-12-12");
            m_clock_mark_12_12 = obj as Bitmap;
            obj = rm.GetObject("clock-mark-12-12-grey");
            m_clock_mark_12_12_grey = obj as Bitmap;

            // Index 0 is a placeholder so that m_clockNum[h] is the point for hour h. Worked
            // example: d=30 gives hour 1 at (82+(int)28.75, 82-(int)49.8) = (110, 33), and d=360
            // gives hour 12 at (82, 25).
            m_clockNum.Add(new Point(0, 0));
            m_center = new Point(82, 82);
            double r = 57.5;
            for (int d = 30; d <= 360; d += 30)
            {
                m_clockNum.Add(new Point(m_center.X + (int)(r * Math.Sin(d * m_deg2rad)), m_center.Y - (int)(r * Math.Cos(d * m_deg2rad))));
            }
        }

        private void DummyNextPreviousControl(object o, KeyEventArgs e) { }

        /// <summary>
        /// Requires both the public flag and a display type that shows the full dial.
        /// </summary>
        private bool IsMark_12_12_Allowed()
        {
            return HasMark_12_12 && 
                m_clockType != ClockDisplayType.Cardinal && 
                m_clockType != ClockDisplayType.Upper && 
                m_clockType != ClockDisplayType.Lower;
        }

        /// <summary>
        /// The axis is drawn after the range arcs so it sits on top of them. The typed digit buffer
        /// is drawn last, in the top-left corner.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;

            if (m_hasFocus && DrawBorderAndClockNumber)
            {
                g.DrawRectangle(Pens.Violet, 0, 0, this.Width - 1, this.Height - 1);
                // The "1" and "2" labels show which clock the next entry fills. "2" is highlighted
                // while m_enter_clock_2 is true.
                g.DrawString("1", m_clockNumberFont, m_enter_clock_2 ? Brushes.DarkGray : Brushes.Violet, new PointF(3, 150));
                if (IsMark_12_12_Allowed())
                {
                    g.DrawString("2", m_clockNumberFont, m_enter_clock_2 ? Brushes.Violet : Brushes.DarkGray, new PointF(15, 150));
                }
            }

            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.DrawImage(m_clock_dial, m_topleft);

            DrawRangeMarks(g);

            g.DrawImage(m_clock_axis, m_topleft);

            if (IsMark_12_12_Allowed())
            {
                g.DrawImage(m_draw_mark_12_12 ? m_clock_mark_12_12 : m_clock_mark_12_12_grey, m_topleft);
            }
            if (m_keyboardNumber != "")
            {
                g.DrawString(m_keyboardNumber, m_keyNumberFont, Brushes.Black, new PointF(3, 3));
            }
        }

        #region Drawing Members
        private Point m_topleft = new Point(0, 0);
        private List<Point> m_clockNum = new List<Point>();
        private Point m_center;
        private Bitmap m_clock_dial, m_clock_axis, m_clock_mark_12_12, m_clock_mark_12_12_grey;
        private double m_deg2rad = Math.PI / 180;
        private bool m_draw_mark_12_12 = true;
        /// <summary>
        /// Arc segments in hour units (start, end), rebuilt by UpdateState and read by
        /// DrawRangeMarks.
        /// </summary>
        private List<Tuple<double, double>> m_range_marks = new List<Tuple<double, double>>();
        #endregion
        #region Keyboard Number
        private bool m_enter_clock_2 = false;
        /// <summary>
        /// Holds at most two digits, and when not empty it always parses to a value from 1 to 12,
        /// because OnKeyDown rejects any digit that would break this.
        /// </summary>
        private string m_keyboardNumber = "";
        private Font m_keyNumberFont = new Font(FontFamily.GenericSansSerif, 12);
        private Font m_clockNumberFont = new Font(FontFamily.GenericSansSerif, 8);
        /// <summary>
        /// Called with Keys.Enter to move to the next control and with Keys.Back to move to the
        /// previous one.
        /// </summary>
        public Action<object, KeyEventArgs> NextPreviousControl;
        private bool m_hasFocus;
        #endregion

        private ClockDisplayType m_clockType;

        protected override void OnLostFocus(EventArgs e)
        {
            FocusChange(false);
            base.OnLostFocus(e);
        }
        protected override void OnGotFocus(EventArgs e)
        {
            FocusChange(true);
            base.OnGotFocus(e);
        }
        /// <summary>
        /// Losing or gaining focus throws away any digits typed but not yet committed.
        /// </summary>
        private void FocusChange(bool hasFocus)
        {
            m_hasFocus = hasFocus;
            m_keyboardNumber = "";
            UpdateState();
        }

        /// <summary>
        /// Digit keys add to the buffer, Enter commits it, R clears it, Back deletes, and Up/Down
        /// move between controls. UpdateState runs after every key so the display follows the
        /// state.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            string key = "";
            switch (e.KeyCode)
            {
                case Keys.D0:
                case Keys.NumPad0:
                    key = "0";
                    break;
                case Keys.D1:
                case Keys.NumPad1:
                    key = "1";
                    break;
                case Keys.D2:
                case Keys.NumPad2:
                    key = "2";
                    break;
                case Keys.D3:
                case Keys.NumPad3:
                    key = "3";
                    break;
                case Keys.D4:
                case Keys.NumPad4:
                    key = "4";
                    break;
                case Keys.D5:
                case Keys.NumPad5:
                    key = "5";
                    break;
                case Keys.D6:
                case Keys.NumPad6:
                    key = "6";
                    break;
                case Keys.D7:
                case Keys.NumPad7:
                    key = "7";
                    break;
                case Keys.D8:
                case Keys.NumPad8:
                    key = "8";
                    break;
                case Keys.D9:
                case Keys.NumPad9:
                    key = "9";
                    break;
                case Keys.Enter:
                    e.Handled = true;
                    NumberKeyboard();
                    m_keyboardNumber = "";
                    // Raised after a commit so that listeners can read the new Clock1/Clock2.
                    this.OnTextChanged(new EventArgs());
                    break;
                case Keys.R:
                    e.Handled = true;
                    m_keyboardNumber = "";
                    break;
                case Keys.Back:
                    e.Handled = true;
                    // With an empty buffer, Back removes Clock2 first, then Clock1, and only when
                    // both are unset does it move to the previous control.
                    if (m_keyboardNumber == "")
                    {
                        if (Clock2 > 0)
                        {
                            Clock2 = -1;
                        }
                        else if (Clock1 > 0)
                        {
                            Clock1 = -1;
                        }
                        else
                        {
                            PreviousControl();
                        }
                        this.OnTextChanged(new EventArgs());
                    }
                    else if (m_keyboardNumber.Length == 2)
                    {
                        // Drops the last of two digits; a single digit is cleared entirely.
                        m_keyboardNumber = m_keyboardNumber.Substring(0, 1);
                    }
                    else
                    {
                        m_keyboardNumber = "";
                    }
                    break;
                case Keys.Up:
                    e.Handled = true;
                    PreviousControl();
                    break;
                case Keys.Down:
                    e.Handled = true;
                    NextControl();
                    break;
                default:
                    break;
            }

            if (key != "")
            {
                string keyboardNumber = m_keyboardNumber + key;
                int number;

                // Example: "1" then "2" gives "12", which is accepted; "1" then "3" gives "13",
                // which is rejected and leaves "1". A leading "0" is never accepted because 0 is
                // outside 1..12.
                if (keyboardNumber.Length <= 2 && TryValidClockNumber(keyboardNumber, out number))
                {
                    m_keyboardNumber = keyboardNumber;
                }
                // The key counts as handled even when the digit is rejected.
                e.Handled = true;
            }

            UpdateState();

            base.OnKeyDown(e);
        }
        private bool TryValidClockNumber(string s, out int number)
        {
            if (!Int32.TryParse(s, out number))
            {
                return false;
            }

            // Only 1..12 is valid, so 0 is rejected even though some tables list it.
            return number >= 1 && number <= 12;
        }

        /// <summary>
        /// An empty buffer moves on to the next control. Otherwise the number is applied only if
        /// the display type allows it. Without HasMark_12_12 one value is enough to move on; with
        /// it, focus moves only once Clock2 is set.
        /// </summary>
        private void NumberKeyboard()
        {
            if (m_keyboardNumber.Length == 0)
            {
                NextControl();
                return;
            }

            int number;
            if (!TryValidClockNumber(m_keyboardNumber, out number))
            {
                return;
            }

            if (_clockStyleAllowedPositions[m_clockType].Any((t) => t == number))
            {
                NumberClicked(number, true);
            }

            if (!HasMark_12_12)
            {
                NextControl();
                return;
            }

            if (Clock2 > 0)
            {
                NextControl();
            }
        }

        private void NextControl()
        {
            KeyEventArgs p = new KeyEventArgs(Keys.Enter);
            NextPreviousControl(this, p);
        }
        private void PreviousControl()
        {
            KeyEventArgs p = new KeyEventArgs(Keys.Back);
            NextPreviousControl(this, p);
        }

        /// <summary>
        /// A right click clears both clocks. A click within 12 pixels of the centre toggles the
        /// 12-12 mark: it sets the full circle when nothing is selected and clears the selection
        /// otherwise. Clicks outside the 42..73 pixel ring only repaint.
        /// </summary>
        protected void OnMouseDown_Action(MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                Clock1 = Clock2 = -1;
                UpdateState();
                return;
            }

            Point p = new Point(e.X, e.Y);
            int sq = SquareDist(ref m_center, ref p);

            if (IsMark_12_12_Allowed() && sq < 144)
            {
                if (m_draw_mark_12_12)
                {
                    Clock1 = Clock2 = 12;
                }
                else
                {
                    Clock1 = Clock2 = -1;
                }
                UpdateState();
                return;
            }

            //too close to the middle or outside the dial
            if (sq > 73 * 73 || sq < 42 * 42)
            {
                UpdateState();
                return;
            }

            // Picks the hour point with the smallest squared distance. Because the comparison is
            // strict, a tie goes to the lower hour.
            int nearestClockHour = 0, minDist = int.MaxValue;
            for (int i = 1; i <= 12; ++i)
            {
                Point clockHour = m_clockNum[i];

                int dist = SquareDist(ref p, ref clockHour);

                if (dist < minDist)
                {
                    minDist = dist;
                    nearestClockHour = i;
                }
            }

            // Hours the display type does not allow are ignored, so for Cardinal a click nearest
            // hour 4 changes nothing.
            if(_clockStyleAllowedPositions[m_clockType].Any((t) => t == nearestClockHour))
            { 
                NumberClicked(nearestClockHour);
            }
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            OnMouseDown_Action(e);
            // Raised after every mouse press, even when nothing changed.
            this.OnTextChanged(new EventArgs());

            base.OnMouseDown(e);
        }

        /// <summary>
        /// With nothing selected, number becomes Clock1. With HasMark_12_12, a different number
        /// becomes Clock2, and the same number clears both, except that typing 12 on top of
        /// Clock1=12 gives 12-12. If both are already set, the selection starts over. Without the
        /// flag, a different number replaces Clock1 and the same number clears it.
        /// </summary>
        private void UpdateClock12(int number, bool keyboard)
        {
            if (Clock1 < 1 && Clock2 < 1)
            {
                Clock1 = number;
                Clock2 = -1;
                return;
            }

            if (HasMark_12_12)
            {
                if (Clock2 < 1)
                {
                    if (number != Clock1 || (keyboard && Clock1 == 12))
                    {
                        Clock2 = number;
                    }
                    else
                    {
                        Clock1 = Clock2 = -1;
                    }
                }
                else
                { 
                    Clock1 = number;
                    Clock2 = -1;
                }
            }
            else
            {
                if (number != Clock1)
                {
                    Clock1 = number;
                }
                else
                {
                   Clock1 = Clock2 = -1;
                }
            }

            // Orders the pair by table index for Upper and Lower. Example for Upper: clicking 2
            // then 10 gives indexes 5 and 1, so the values are swapped to 10..2.
            if (m_clockType == ClockDisplayType.Upper || m_clockType == ClockDisplayType.Lower)
            {
                if (Clock1 >= 1 && Clock2 >= 1)
                {
                    List<int> positions = _clockStyleAllowedPositions[m_clockType].ToList();
                    if (positions.IndexOf(Clock1) > positions.IndexOf(Clock2))
                    {
                        int tmp = Clock2;
                        Clock2 = Clock1;
                        Clock1 = tmp;
                    }
                }
            }
        }

        private void NumberClicked(int number, bool keyboard = false)
        {
            UpdateClock12(number, keyboard);
            UpdateState();
        }
        /// <summary>
        /// Squared distance avoids a square root; the callers compare it against squared radii.
        /// </summary>
        protected int SquareDist(ref Point p1, ref Point p2)
        {
            int dx = p1.X - p2.X;
            int dy = p1.Y - p2.Y;

            return dx * dx + dy * dy;
        }
        /// <summary>
        /// Recomputes the mark and indicator flags from the clocks, turns the selection into arc
        /// segments in hour units and requests a repaint. Every input path calls it after changing
        /// the clocks.
        /// </summary>
        public void UpdateState()
        {
            m_draw_mark_12_12 = IsMark_12_12_Allowed() && (Clock1 < 1 && Clock2 < 1);
            m_enter_clock_2 = IsMark_12_12_Allowed() && Clock1 > 0 && Clock2 < 1;
            
            m_range_marks.Clear();

            if (Clock1 >= 1 || Clock2 >= 1)
            {
                double startValue = Clock1; 
                double endValue = Clock2; 
                if (Clock1 == 12 && Clock2 == 12)
                {
                    // 12-12 becomes 0..12, which DrawRangeMarks turns into a full 360 degree arc.
                    startValue = 0;
                }

                if (Clock2 < 1)
                {
                    // A single position is shown as half an hour on each side. Example: Clock1=3
                    // gives 2.5..3.5, and Clock1=12 gives 11.5..0.5.
                    startValue = Clock1 - 0.5;
                    endValue = Clock1 + 0.5;
                    if (Clock1 == 12)
                    {
                        endValue = 0.5;
                    }
                }

                // A range that wraps past 12 is split in two at the top of the dial. Example:
                // 10..2 becomes 10..12.01 and -0.01..2; the 0.01 overlap closes the gap between
                // the two arcs.
                if (endValue < startValue)
                {
                    AddRangeMark(startValue, 12.01);
                    AddRangeMark(-0.01, endValue);
                }
                else
                {
                    AddRangeMark(startValue, endValue);
                }
            }

            this.Invalidate();
        }

        private void AddRangeMark(double startValue, double endValue)
        {
            m_range_marks.Add(new Tuple<double, double>(startValue, endValue));
        }

        /// <summary>
        /// Hour h maps to h*30-90 degrees, because GDI+ measures arc angles clockwise from 3
        /// o'clock. Example: 2.5..3.5 gives start -15 and sweep 30.
        /// </summary>
        private void DrawRangeMarks(Graphics g)
        {
            double startValueArc;
            float startAngle, sweepAngle;

            foreach (var item in m_range_marks)
            {
                startValueArc = item.Item1;
                double endValueArc = item.Item2;
                startAngle = (float)(startValueArc * 30 - 90);
                sweepAngle = (float)(endValueArc * 30 - 90) - startAngle;
                g.DrawArc(m_rangePen, m_rangeRect, startAngle, sweepAngle);
            }
        }

        /// <summary>
        /// Guards against a second Dispose, so the pen, bitmaps and fonts are released only once.
        /// The delegate is also dropped so the owner is no longer referenced.
        /// </summary>
        private bool IsDisposed_ClockRange = false;
        protected override void Dispose(bool disposing)
        {
            if (IsDisposed_ClockRange)
            {
                return;
            }

            IsDisposed_ClockRange = true;
            if (disposing)
            {
                NextPreviousControl = null;

                if (m_rangePen != null)
                {
                    m_rangePen.Dispose();
                    m_rangePen = null;
                }

                if (m_clock_dial != null)
                {
                    m_clock_dial.Dispose();
                    m_clock_dial = null;
                }

                if (m_clock_axis != null)
                {
                    m_clock_axis.Dispose();
                    m_clock_axis = null;
                }

                if (m_clock_mark_12_12 != null)
                {
                    m_clock_mark_12_12.Dispose();
                    m_clock_mark_12_12 = null;
                }

                if (m_clock_mark_12_12_grey != null)
                {
                    m_clock_mark_12_12_grey.Dispose();
                    m_clock_mark_12_12_grey = null;
                }

                if (m_keyNumberFont != null)
                {
                    m_keyNumberFont.Dispose();
                    m_keyNumberFont = null;
                }

                if (m_clockNumberFont != null)
                {
                    m_clockNumberFont.Dispose();
                    m_clockNumberFont = null;
                }
            }
          
            base.Dispose(disposing);
        }

        /// <summary>
        /// The fixed 165x165 size with auto-scaling turned off keeps the hard-coded pixel geometry
        /// (centre 82,82, arc rectangle, hit radii) lined up with the bitmaps.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ClockRange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "ClockRange";
            this.Size = new System.Drawing.Size(165, 165);
            this.ResumeLayout(false);

        }
    }
}
