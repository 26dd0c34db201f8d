using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TORLATIX.Core
{
    /// <summary>
    /// A round gauge: a base arc from MinValue to MaxValue (BaseArcStart/BaseArcSweep in degrees, clockwise from three
    /// o'clock), up to five coloured ranges, major/intermediate/minor scale lines with their numbers, up to five caption
    /// texts, a needle at Value and an optional marker. Cap_Idx and Range_Idx choose the caption and range that the
    /// single Cap*/Range* properties read and write. DrawGDIImage draws the same gauge into another surface (the OSD).
    /// </summary>
    public class ctlAGauge : UserControl
    {
        public enum NeedleColorEnum { Gray, Red, Green, Blue, Yellow, Violet, Magenta }

        private const int SLOTS = 5;
        private float m_value;
        private byte m_capIdx, m_rangeIdx;

        public ctlAGauge()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        [DefaultValue(0f)] public float Value { get { return m_value; } set { m_value = Math.Min(Math.Max(value, MinValue), MaxValue); Invalidate(); } }
        public float MinValue { get; set; } = 0;
        public float MaxValue { get; set; } = 100;
        public Point Center { get; set; } = new Point(100, 100);
        public bool NoSemiTransparency { get; set; }

        public Color BaseArcColor { get; set; } = Color.Gray;
        public int BaseArcRadius { get; set; } = 80;
        public int BaseArcStart { get; set; } = 135;
        public int BaseArcSweep { get; set; } = 270;
        public int BaseArcWidth { get; set; } = 2;

        public Color[] CapColors { get; set; } = new Color[SLOTS];
        public Point[] CapsPosition { get; set; } = new Point[SLOTS];
        public string[] CapsText { get; set; } = new string[SLOTS];
        public byte Cap_Idx { get { return m_capIdx; } set { m_capIdx = (byte)Math.Min((int)value, SLOTS - 1); } }
        [Browsable(false)] public Color CapColor { get { return CapColors[m_capIdx]; } set { CapColors[m_capIdx] = value; Invalidate(); } }
        [Browsable(false)] public Point CapPosition { get { return CapsPosition[m_capIdx]; } set { CapsPosition[m_capIdx] = value; Invalidate(); } }
        [Browsable(false)] public string CapText { get { return CapsText[m_capIdx]; } set { CapsText[m_capIdx] = value; Invalidate(); } }

        public bool[] RangesEnabled { get; set; } = new bool[SLOTS];
        public Color[] RangesColor { get; set; } = new Color[SLOTS];
        public float[] RangesStartValue { get; set; } = new float[SLOTS];
        public float[] RangesEndValue { get; set; } = new float[SLOTS];
        public int[] RangesInnerRadius { get; set; } = new int[SLOTS];
        public int[] RangesOuterRadius { get; set; } = new int[SLOTS];
        public byte Range_Idx { get { return m_rangeIdx; } set { m_rangeIdx = (byte)Math.Min((int)value, SLOTS - 1); } }
        [Browsable(false)] public bool RangeEnabled { get { return RangesEnabled[m_rangeIdx]; } set { RangesEnabled[m_rangeIdx] = value; Invalidate(); } }
        [Browsable(false)] public Color RangeColor { get { return RangesColor[m_rangeIdx]; } set { RangesColor[m_rangeIdx] = value; Invalidate(); } }
        [Browsable(false)] public float RangeStartValue { get { return RangesStartValue[m_rangeIdx]; } set { RangesStartValue[m_rangeIdx] = value; Invalidate(); } }
        [Browsable(false)] public float RangeEndValue { get { return RangesEndValue[m_rangeIdx]; } set { RangesEndValue[m_rangeIdx] = value; Invalidate(); } }
        [Browsable(false)] public int RangeInnerRadius { get { return RangesInnerRadius[m_rangeIdx]; } set { RangesInnerRadius[m_rangeIdx] = value; Invalidate(); } }
        [Browsable(false)] public int RangeOuterRadius { get { return RangesOuterRadius[m_rangeIdx]; } set { RangesOuterRadius[m_rangeIdx] = value; Invalidate(); } }

        public Color ScaleLinesMajorColor { get; set; } = Color.Black;
        public int ScaleLinesMajorInnerRadius { get; set; } = 70;
        public int ScaleLinesMajorOuterRadius { get; set; } = 80;
        public float ScaleLinesMajorStepValue { get; set; } = 10;
        public int ScaleLinesMajorWidth { get; set; } = 2;
        public Color ScaleLinesInterColor { get; set; } = Color.Black;
        public int ScaleLinesInterInnerRadius { get; set; } = 73;
        public int ScaleLinesInterOuterRadius { get; set; } = 80;
        public int ScaleLinesInterWidth { get; set; } = 1;
        public Color ScaleLinesMinorColor { get; set; } = Color.Gray;
        public int ScaleLinesMinorInnerRadius { get; set; } = 75;
        public int ScaleLinesMinorOuterRadius { get; set; } = 80;
        public int ScaleLinesMinorNumOf { get; set; } = 9;
        public int ScaleLinesMinorWidth { get; set; } = 1;

        public Color ScaleNumbersColor { get; set; } = Color.Black;
        public bool ScaleNumbersDrawMaxValue { get; set; }
        public string ScaleNumbersFormat { get; set; }
        public int ScaleNumbersRadius { get; set; } = 95;
        public int ScaleNumbersRotation { get; set; }
        public int ScaleNumbersStartScaleLine { get; set; } = 1;
        public int ScaleNumbersStepScaleLines { get; set; } = 1;

        public NeedleColorEnum NeedleColor1 { get; set; } = NeedleColorEnum.Gray;
        public Color NeedleColor2 { get; set; } = Color.DimGray;
        public int NeedleRadius { get; set; } = 80;
        public int NeedleType { get; set; }
        public int NeedleWidth { get; set; } = 2;

        private readonly bool[] m_markerEnabled = new bool[2];
        private readonly Color[] m_markerColor = { Color.Magenta, Color.Magenta };
        private readonly float[] m_markerValues = new float[2];

        /// <summary>Shows or hides marker <paramref name="index"/> (0: the start direction, 1: the user's marker).</summary>
        public void MarkerEnabled(int index, bool enabled) { m_markerEnabled[index] = enabled; Invalidate(); }
        public void MarkerColor(int index, Color color) { m_markerColor[index] = color; Invalidate(); }
        public void MarkerValue(int index, float value) { m_markerValues[index] = value; Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawGDIImage(e.Graphics);
        }

        /// <summary>Draws the gauge into <paramref name="g"/>, its center at Center.</summary>
        public void DrawGDIImage(Graphics g)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            float span = MaxValue - MinValue;
            if (span <= 0) return;
            for (int i = 0; i < SLOTS; i++)
            {
                if (!At(RangesEnabled, i)) continue;
                float inner = At(RangesInnerRadius, i), outer = At(RangesOuterRadius, i);
                float start = Angle(At(RangesStartValue, i)), sweep = Angle(At(RangesEndValue, i)) - start;
                Color color = NoSemiTransparency ? At(RangesColor, i) : Color.FromArgb(128, At(RangesColor, i));
                using (var pen = new Pen(color, Math.Max(1f, outer - inner)))
                    Arc(g, pen, (inner + outer) / 2, start, sweep);
            }
            using (var pen = new Pen(BaseArcColor, BaseArcWidth))
                Arc(g, pen, BaseArcRadius, BaseArcStart, BaseArcSweep);

            if (ScaleLinesMajorStepValue > 0)
            {
                int line = 0;
                for (float v = MinValue; v <= MaxValue + ScaleLinesMajorStepValue / 1000; v += ScaleLinesMajorStepValue, line++)
                {
                    Line(g, ScaleLinesMajorColor, ScaleLinesMajorWidth, v, ScaleLinesMajorInnerRadius, ScaleLinesMajorOuterRadius);
                    if (v + ScaleLinesMajorStepValue <= MaxValue)
                    {
                        Line(g, ScaleLinesInterColor, ScaleLinesInterWidth, v + ScaleLinesMajorStepValue / 2, ScaleLinesInterInnerRadius, ScaleLinesInterOuterRadius);
                        for (int m = 1; m <= ScaleLinesMinorNumOf; m++)
                            Line(g, ScaleLinesMinorColor, ScaleLinesMinorWidth, v + ScaleLinesMajorStepValue * m / (ScaleLinesMinorNumOf + 1), ScaleLinesMinorInnerRadius, ScaleLinesMinorOuterRadius);
                    }
                    bool isMax = Math.Abs(v - MaxValue) < ScaleLinesMajorStepValue / 1000;
                    if (line + 1 >= ScaleNumbersStartScaleLine && (line + 1 - ScaleNumbersStartScaleLine) % Math.Max(1, ScaleNumbersStepScaleLines) == 0 && (!isMax || ScaleNumbersDrawMaxValue))
                        DrawText(g, v.ToString(ScaleNumbersFormat ?? ""), ScaleNumbersColor, PointAt(v, ScaleNumbersRadius), true);
                }
            }
            for (int i = 0; i < SLOTS; i++)
            {
                string caption = At(CapsText, i);
                if (!string.IsNullOrEmpty(caption))
                {
                    Point at = At(CapsPosition, i);
                    DrawText(g, caption, At(CapColors, i), new PointF(at.X, at.Y), false);
                }
            }
            for (int i = 0; i < m_markerValues.Length; i++)
                if (m_markerEnabled[i])
                    Line(g, m_markerColor[i], 3, m_markerValues[i], NeedleRadius * 0.8f, NeedleRadius + 4);
            using (var pen = new Pen(NeedleColor(NeedleColor1), NeedleWidth) { EndCap = LineCap.Triangle })
                g.DrawLine(pen, Center, PointAt(m_value, NeedleRadius));
            using (var brush = new SolidBrush(NeedleColor2))
                g.FillEllipse(brush, Center.X - 4, Center.Y - 4, 8, 8);
        }

        private static T At<T>(T[] values, int i) { return values != null && i < values.Length ? values[i] : default(T); }

        private float Angle(float value) { return BaseArcStart + BaseArcSweep * (value - MinValue) / (MaxValue - MinValue); }

        private PointF PointAt(float value, float radius)
        {
            double a = Angle(value) * Math.PI / 180;
            return new PointF((float)(Center.X + radius * Math.Cos(a)), (float)(Center.Y + radius * Math.Sin(a)));
        }

        private void Arc(Graphics g, Pen pen, float radius, float start, float sweep)
        {
            if (radius > 0 && sweep != 0) g.DrawArc(pen, Center.X - radius, Center.Y - radius, 2 * radius, 2 * radius, start, sweep);
        }

        private void Line(Graphics g, Color color, float width, float value, float inner, float outer)
        {
            using (var pen = new Pen(color, width))
                g.DrawLine(pen, PointAt(value, inner), PointAt(value, outer));
        }

        private void DrawText(Graphics g, string text, Color color, PointF at, bool centered)
        {
            using (var brush = new SolidBrush(color))
            {
                SizeF size = centered ? g.MeasureString(text, Font) : SizeF.Empty;
                g.DrawString(text, Font, brush, at.X - size.Width / 2, at.Y - size.Height / 2);
            }
        }

        private static Color NeedleColor(NeedleColorEnum color)
        {
            switch (color)
            {
                case NeedleColorEnum.Red: return Color.Red;
                case NeedleColorEnum.Green: return Color.Green;
                case NeedleColorEnum.Blue: return Color.Blue;
                case NeedleColorEnum.Yellow: return Color.Yellow;
                case NeedleColorEnum.Violet: return Color.Violet;
                case NeedleColorEnum.Magenta: return Color.Magenta;
                default: return Color.Gray;
            }
        }
    }
}
