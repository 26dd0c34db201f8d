using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORLATIX.Core
{
    /// <summary>
    /// Fixed-size rolling line graph: NextValue appends and drops the oldest point once
    /// m_PointCount is reached, and Paint draws the buffer, markers, grid and min/max readouts into
    /// a given rectangle.
    /// </summary>
    public class clsRollingGraph
    {
        private const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.Normal;
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.TorlaTix;
        private const string CLASS_NAME = "clsRollingGraph";
        /// <summary>
        /// Sentinel for "not set"; the absolute maximum starts at its negative so the first value
        /// always replaces both absolute extremes.
        /// </summary>
        private const float cUnusedValue = 9999999f;

        private string m_GraphName = "";
        private List<float> m_pointList;    // list of plot values
        private List<int> m_markerList;     // list of marker (event occurrence) positions
        private List<float> m_markerListValues;     // list of marker (event occurrence) values
        /// <summary>
        /// Positions of markers set automatically on each new absolute maximum when MarkAllMax is
        /// on.
        /// </summary>
        private List<int> m_maxmarkerList;     // list of marker (event occurrence) positions
        private List<float> m_maxmarkerListValues;     // list of marker (event occurrence) values

        private int m_PointCount = 200;     // number of points to plot
        private string m_ValueUnit = "";

        private readonly object m_locker = new object();

        private bool m_ScaleLocked = false;
        private float m_ScaleMin = cUnusedValue;
        private float m_ScaleMax = cUnusedValue;

        private float m_MinValue = -50;
        private float m_MaxValue = 200;
        private float m_MinValueAbs = cUnusedValue;
        private float m_MaxValueAbs = -cUnusedValue;

        private float m_MinValueLocked = cUnusedValue;
        private float m_MaxValueLocked = cUnusedValue;
        private float m_CurValueLocked = cUnusedValue;

        private float m_lastValue = 0;

        private bool m_AlwaysShowZero = true;
        private bool m_MarkAllMax = false;
        private int m_GridYSpacing = 10;

        private Font font;
        private Font fontMarker;
        private Brush fontBrush;
        private Brush gridBrush;
        private Pen gridPen;

        private Brush graphBrush;
        private Pen graphPen;
        private Pen minPen;
        private Pen maxPen;

        public clsRollingGraph(int pointCount)
        {
            m_pointList = new List<float>(pointCount);
            m_PointCount = pointCount;

            m_markerList = new List<int>(10);       // default is 10 markers - if more is needed, it is extended (automatic)
            m_markerListValues = new List<float>(10);

            m_maxmarkerList = new List<int>(10);       // default is 10 markers - if more is needed, it is extended (automatic)
            m_maxmarkerListValues = new List<float>(10);

            // init colors and font

            font = new Font("Microsoft Sans Serif", 9);
            fontMarker = new Font("Microsoft Sans Serif", 7);
            fontBrush = new SolidBrush(Color.LimeGreen);
            gridBrush = new SolidBrush(Color.Yellow);
            gridPen = new Pen(gridBrush, 1);
            graphBrush = new SolidBrush(Color.DodgerBlue);
            graphPen = new Pen(graphBrush, 1);
            minPen = new Pen(Color.LightGreen, 1);
            maxPen = new Pen(Color.DeepPink, 1);
        }

        public string GraphName
        {
            set { m_GraphName = value; }
        }

        /// <summary>
        /// Each value appends a point, rescans the whole buffer for min and max, and updates the
        /// absolute extremes that survive the roll-over.
        /// </summary>
        public double NextValue
        {
            set
            {
                lock (m_locker)
                {
                    // User markers and max markers both shift left with the buffer.
                    if (m_pointList.Count >= m_PointCount)   // buffer full: pop oldest entry
                    {
                        m_pointList.RemoveAt(0);
                        for (int i = 0; i < m_markerList.Count; i++)     // move all markers one step down
                            m_markerList[i] -= 1;
                        for (int i = 0; i < m_maxmarkerList.Count; i++)
                            m_maxmarkerList[i] -= 1;
                    }
                    m_pointList.Add((float)value);
                    m_lastValue = (float)value;

                    // calculate min and max: for scale calculation!

                    float minVal = 100000000;
                    float maxVal = -100000000;
                    foreach (float val in m_pointList)
                    {
                        if (val < minVal)
                            minVal = val;
                        if (val > maxVal)
                            maxVal = val;
                    }
                    m_MinValue = minVal;
                    m_MaxValue = maxVal;
                    // Absolute extremes only widen until ResetGraph restores the sentinels.
                    if (m_MinValue < m_MinValueAbs)
                        m_MinValueAbs = m_MinValue;

                    if (m_MaxValue > m_MaxValueAbs)
                    {
                        m_MaxValueAbs = m_MaxValue;

                        // SetMaxMarker takes the lock itself; the lock is re-entrant on the same
                        // thread.
                        if (m_MarkAllMax)
                            SetMaxMarker();
                    }
                }
            }
        }

        public string ValueUnit
        {
            get
            {
                return m_ValueUnit;
            }
            set
            {
                lock (m_locker)
                {
                    m_ValueUnit = value;
                }
            }
        }

        public Color FontColor
        {
            set
            {
                lock (m_locker)
                {
                    fontBrush.Dispose();
                    fontBrush = new SolidBrush(value);
                }
            }
        }

        public Color GridColor
        {
            set
            {
                lock (m_locker)
                {
                    gridBrush.Dispose();
                    gridPen.Dispose();
                    gridBrush = new SolidBrush(value);
                    gridPen = new Pen(gridBrush, 1);
                }
            }
        }

        public Color GraphColor
        {
            set
            {
                lock (m_locker)
                {
                    graphBrush.Dispose();
                    graphPen.Dispose();
                    graphBrush = new SolidBrush(value);
                    graphPen = new Pen(graphBrush, 2);
                }
            }
        }

        public int GridYSpacing
        {
            set
            {
                lock (m_locker)
                {
                    m_GridYSpacing = value;
                }
            }
        }

        public bool AlwaysShowZero
        {
            get
            {
                return m_AlwaysShowZero;
            }
            set
            {
                lock (m_locker)
                {
                    m_AlwaysShowZero = value;
                }
            }
        }

        public bool MarkAllMax
        {
            set
            {
                lock (m_locker)
                {
                    m_MarkAllMax = value;
                }
            }
        }

        public float ScaleMin
        {
            get
            {
                return m_ScaleMin;
            }
            set
            {
                m_ScaleMin = value;
            }
        }

        public float ScaleMax
        {
            get
            {
                return m_ScaleMax;
            }
            set
            {
                m_ScaleMax = value;
            }
        }

        public bool LockScale
        {
            get
            {
                return m_ScaleLocked;
            }
            // Locking fixes the scale to the current window with a margin, e.g. min 10 and max 50
            // give 9 to 55; unlocking also recomputes ScaleMin and ScaleMax but Paint ignores
            // them.
            set
            {
                lock (m_locker)
                {
                    m_ScaleLocked = value;
                    m_ScaleMin = m_MinValue - Math.Abs(m_MinValue) * 0.1f;
                    m_ScaleMax = m_MaxValue + Math.Abs(m_MaxValue) * 0.1f;
                }
            }
        }

        /// <summary>
        /// lock scale, so that peaks move - there is a constant width between scale min and max
        /// scale max = measured max
        /// </summary>
        public bool LockScaleMax
        {
            get
            {
                return m_ScaleLocked;
            }
            // Narrow band around the current maximum: max 100 gives 98 to 105, so only peaks stay
            // visible.
            set
            {
                lock (m_locker)
                {
                    m_ScaleLocked = value;
                    m_ScaleMin = m_MaxValue - Math.Abs(m_MaxValue) * 0.02f;
                    m_ScaleMax = m_MaxValue + Math.Abs(m_MaxValue) * 0.05f;
                }
            }
        }

        /// <summary>
        /// deletes all values. but keeps properties.
        /// </summary>
        public void ResetGraph()
        {
            lock (m_locker)
            {
                m_pointList.Clear();
                m_markerList.Clear();
                m_markerListValues.Clear();
                m_maxmarkerList.Clear();
                m_maxmarkerListValues.Clear();
                m_MinValueAbs = cUnusedValue;
                m_MaxValueAbs = -cUnusedValue;
            }
        }

        /// <summary>
        /// Snapshot shown permanently by Paint; m_MaxValueLocked leaving the sentinel is what turns
        /// that readout on.
        /// </summary>
        public void LockMinMax()
        {
            m_MinValueLocked = m_MinValue;
            m_MaxValueLocked = m_MaxValue;
            m_CurValueLocked = m_lastValue;        // lock last value: this is the current value that will be displayed permanently, even if values change...
        }

        /// <summary>
        /// sets a marker at the current position (i.e. where in time though the graph we are)
        /// </summary>
        public void SetMarker()
        {
            // The marker index is the point count at the time, so it sits after the newest point
            // and then moves left as points roll out.
            lock (m_locker)
            {
                m_markerList.Add(m_pointList.Count);                // add marker
                m_markerListValues.Add(m_lastValue);
            }
        }

        /// <summary>
        /// sets a marker at the current position (i.e. where in time though the graph we are)
        /// </summary>
        private void SetMaxMarker()
        {
            lock (m_locker)
            {
                m_maxmarkerList.Add(m_pointList.Count);                // add marker
                m_maxmarkerListValues.Add(m_lastValue);
            }
        }

        /// <summary>
        /// draw a graph in rolling mode: new data on the right side, data rolling to the left
        /// graph may have different scaling; there may be multiple graphs at the same time, on different
        /// screen areas...
        /// </summary>
        /// <param name="g"></param>
        /// <param name="displayRect"></param>
        public void Paint(Graphics g, Rectangle displayRect)
        {
            try
            {
                lock (m_locker)
                {
                    float max, min;
                    if (m_ScaleLocked)
                    {
                        min = m_ScaleMin;
                        max = m_ScaleMax;
                    }
                    else
                    {
                        max = m_MaxValue;
                        min = m_MinValue;
                    }

                    bool minfound = false;
                    bool maxfound = false;

                    // Raises nothing: only pulls a positive minimum down to zero so the zero line
                    // stays in view.
                    if (m_AlwaysShowZero && min > 0)            // if the graph does not display negative values, i still want to see the "zero" line
                        min = 0;

                    float points = m_PointCount;
                    float w = displayRect.Width;
                    float h = displayRect.Height;
                    float t = displayRect.Top;
                    float l = displayRect.Left;

                    // With 200 points on a 400 pixel width each point is 2 pixels apart.
                    float a = w / (points);          // x distance between points  
                    // The range is padded by 1 above and below; e.g. min 0 and max 98 give a span
                    // of 100, so 300 pixels of height gives f = 3. An equal min and max still
                    // gives a span of 2, never zero.
                    float f = h / ((max - min) + 2);   // factor for y axis
                    // Shifts the plot so that min - 1 lands on the bottom edge of the rectangle.
                    float offset = (min - 1) * f;    // offset for y axis

                    // draw grid

                    int n = m_GridYSpacing;
                    while (n < h)
                    {
                        g.DrawLine(gridPen, 0 + l, n + t, w + l, n + t);
                        n += m_GridYSpacing;
                    }

                    // Locked scale adds a second grid offset by half a spacing, which marks the
                    // locked state visually.
                    if (m_ScaleLocked)
                    {
                        n = (int)(m_GridYSpacing * 0.5);
                        while (n < h)
                        {
                            g.DrawLine(Pens.BurlyWood, 0 + l, n + t, w + l, n + t);
                            n += m_GridYSpacing;
                        }
                    }
                    // draw graph

                    float li_last, li_new;
                    float x = 0;                        // keep track of x position

                    li_last = 0;
                    // First segment starts at the first value so the line does not begin at zero.
                    if (m_pointList.Count > 0)
                        li_last = m_pointList[0] * f;                  // transform point to y axis factor

                    for (int i = 0; i < m_markerList.Count; i++)
                    {
                        // A marker that has rolled to position 0 or below is off the graph and is
                        // skipped; it is never removed from the list.
                        if (m_markerList[i] > 0)                         // show marker 
                        {
                            float dp = m_markerList[i] * a;
                            float ypos = i % 2 == 0 ? 10 + t : 20 + t;      // alternate between different heights, to avoid overlap of text

                            // Marker lines use the rectangle's Left and Top, like the graph
                            // lines.
                            g.DrawLine(gridPen, dp + l, t, dp + l, h + t);
                            g.DrawString(m_markerListValues[i].ToString("0.0"), fontMarker, fontBrush, 3 + dp + l, ypos);
                        }
                    }

                    for (int i = 0; i < m_maxmarkerList.Count; i++)
                    {
                        if (m_maxmarkerList[i] > 0)                         // show marker 
                        {
                            float dp = m_maxmarkerList[i] * a;

                            g.DrawLine(Pens.LightSalmon, dp + l, t, dp + l, h + t);
                        }
                    }

                    foreach (float li in m_pointList)
                    {
                        li_new = li * f;

                        g.DrawLine(graphPen, x + l, h - li_last + offset + t, x + a + l, h - li_new + offset + t);

                        // Only the first occurrence of the window min and max gets a vertical
                        // line; the comparison is exact float equality.
                        if (li == m_MinValue && minfound == false)
                        {
                            g.DrawLine(minPen, x + a + l, t, x + a + l, h + t);
                            minfound = true;
                        }
                        if (li == m_MaxValue && maxfound == false)
                        {
                            g.DrawLine(maxPen, x + a + l, t, x + a + l, h + t);
                            maxfound = true;
                        }

                        li_last = li_new;
                        x += a;
                    }

                    // write text info

                    float yMax = (h / 2) - 15;
                    float yMin = yMax + 20;
                    g.DrawString(m_lastValue.ToString("###0.00") + m_ValueUnit, font, fontBrush, w - 100 + l, yMax);
                    g.DrawString(m_MaxValue.ToString("0.00"), font, fontBrush, 5 + l, yMax);
                    g.DrawString(m_MinValue.ToString("0.00"), font, fontBrush, 5 + l, yMin);
                    g.DrawString((max + 1).ToString("0.0"), fontMarker, fontBrush, w - 50 + l, t);
                    g.DrawString((min - 1).ToString("0.0"), fontMarker, fontBrush, w - 50 + l, h - 11 + t);
                    g.DrawString("d=" + ((max - min) + 2).ToString("0.0"), fontMarker, fontBrush, w - 50 + l, h / 2 + 5 + t);

                    // Absolute extremes are only shown once the buffer has filled, because before
                    // that they equal the window values.
                    if (m_pointList.Count >= points)        // if rolled over, show max/min value over all
                    {
                        g.DrawString(m_MaxValueAbs.ToString("0.00"), font, fontBrush, 5 + l + 100, yMax);
                        g.DrawString(m_MinValueAbs.ToString("0.00"), font, fontBrush, 5 + l + 100, yMin);
                    }

                    if (m_MaxValueLocked != cUnusedValue)           // if min/max locked, show min/max
                    {
                        g.DrawString(m_MaxValueLocked.ToString("0.00"), font, fontBrush, 5 + l + 200, yMax);
                        g.DrawString(m_MinValueLocked.ToString("0.00"), font, fontBrush, 5 + l + 200, yMin);

                        g.DrawString(m_CurValueLocked.ToString("0.00"), font, fontBrush, 5 + l + 200, yMin + 20);
                    }
                }
            }
            catch (Exception e)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, nameof(Paint), "", e);
            }
        }
    }
}
