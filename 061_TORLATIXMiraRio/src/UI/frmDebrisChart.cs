/*
 * Shows debris percentage against distance as a line chart, keeping at most one registered window
 * through the static m_instance. The constructor closes any earlier window before building its own
 * series, and FormClosed clears the reference. Data comes either as paired lists through LoadData,
 * which can save them first, or from a file through LoadDataFromFile. The file holds three
 * semicolon-joined lines: X values, Y values, then the X and Y axis maxima, which SetAxisMax
 * applies again on load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using static System.Collections.Specialized.BitVector32;

namespace TORLATIX.MiraRio.UI
{
    public partial class frmDebrisChart : Form
    {
        /// <summary>
        /// The only series, added as chartDebris.Series[0]; Clear, LoadData and the tooltip handler
        /// all work on it.
        /// </summary>
        Series m_series;        
        /// <summary>
        /// Unit suffix shown in tooltips and the X axis title; "m" until SetDistanceUnit changes
        /// it.
        /// </summary>
        string m_distanceUnit;

        public frmDebrisChart()
        {
            // Runs before this form registers itself at the end of the constructor, so the earlier
            // chart is closed rather than this one.
            CloseActive();
            InitializeComponent();
            
            m_distanceUnit = "m";
            m_series = new Series("Debris");
            m_series.ChartType = SeriesChartType.Line;
            chartDebris.ChartAreas[0].AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            chartDebris.ChartAreas[0].AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            chartDebris.ChartAreas[0].AxisX.Title = "Distance (m)";
            chartDebris.ChartAreas[0].AxisY.Title = "Debris percentage (%)";            
            chartDebris.Series.Add(m_series);
            chartDebris.Series[0].MarkerColor = Color.DarkRed;
            chartDebris.Series[0].MarkerStyle = MarkerStyle.Circle;
            chartDebris.Series[0].MarkerSize = 5;

            chartDebris.GetToolTipText += new EventHandler<ToolTipEventArgs>(chartDebris_GetToolTipText);
            m_instance = this;
        }

        private void chartDebris_GetToolTipText(object sender, ToolTipEventArgs e)
        {
            if (e.HitTestResult.ChartElementType == ChartElementType.DataPoint)
            {
                DataPoint dp = e.HitTestResult.Series.Points[e.HitTestResult.PointIndex];
                // A point at X 12.34 and Y 56.78 with unit "m" shows "12.3m, 56.8%".
                e.Text = string.Format("{0:0.0}{1}, {2:0.0}%", dp.XValue, m_distanceUnit, dp.YValues[0]);
            }
        }

        public void Clear()
        {
            m_series.Points.Clear();
            chartDebris.Update();
        }

        public void SetDistanceUnit(string unit)
        {
            m_distanceUnit = unit;
            // Tooltips read the field directly, so they pick up the new unit on the next hover.
            chartDebris.ChartAreas[0].AxisX.Title = "Distance (" + m_distanceUnit + ")";
        }

        public void SetAxisMax(int xMax, int yMax)
        {
            chartDebris.ChartAreas[0].AxisX.Minimum = 0;
            chartDebris.ChartAreas[0].AxisY.Minimum = 0;
            chartDebris.ChartAreas[0].AxisX.Maximum = xMax;
            chartDebris.ChartAreas[0].AxisY.Maximum = yMax;
            // Tick spacing example: a maximum of 50 gives steps of 10, and a maximum of 40 gives
            // steps of 5.
            chartDebris.ChartAreas[0].AxisX.Interval = xMax > 40 ? 10 : 5;
            chartDebris.ChartAreas[0].AxisY.Interval = yMax > 40 ? 10 : 5;
        }

        public void LoadData(List<float> xVal, List<float> yVal, string saveTo = null)
        {
            if (saveTo != null)
            {
                // Saving happens before binding, so the file's third line records the axis maxima
                // set before this call.
                SaveDataToFile(xVal, yVal, saveTo);
            }
            // Pairs X and Y values by index and replaces any points already in the series.
            m_series.Points.DataBindXY(xVal.ToArray(), yVal.ToArray());
            chartDebris.Update();
            this.Show();
        }

        public void LoadDataFromFile(string filename)
        {
            using (StreamReader sr = new StreamReader(filename))
            {
                string line = sr.ReadLine();
                string xList = line;//3;6;9.....
                string yList = sr.ReadLine();//3;6;9.....
                m_series.Points.DataBindXY(xList.Split(';').Select(x => float.Parse(x)).ToArray(),
                            yList.Split(';').Select(y => float.Parse(y)).ToArray());

                line = sr.ReadLine();
                // The third line must hold at least two integers, X maximum first and then Y
                // maximum.
                var axisValList = line.Split(';').Select(x => int.Parse(x)).ToArray();
                SetAxisMax(axisValList[0], axisValList[1]);

                // No saveTo is passed, so reloading a file does not write it back.
                LoadData(xList.Split(';').Select(x => float.Parse(x)).ToList(),
                         yList.Split(';').Select(y => float.Parse(y)).ToList());

                sr.Close();
            }
        }

        public void SaveDataToFile(List<float> xVal, List<float> yVal, string filename)
        {
            string xStrVal = string.Join(";", xVal);
            string yStrVal = string.Join(";", yVal);
            // Axis maxima are read from the chart when saving, so SetAxisMax must come before this
            // call for the file to restore the intended range.
            string axisRange = chartDebris.ChartAreas[0].AxisX.Maximum.ToString() + ';' +
                               chartDebris.ChartAreas[0].AxisY.Maximum.ToString();
            using (StreamWriter sw = new StreamWriter(filename))
            {
                sw.WriteLine(xStrVal);
                sw.WriteLine(yStrVal);
                sw.WriteLine(axisRange);
                sw.Close();
            }
        }
        public void SaveAsImage(string filename, System.Drawing.Imaging.ImageFormat format)
        {
            chartDebris.SaveImage(filename, format);
        }

        private void frmDebrisChart_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the reference here means CloseActive does nothing once the user has closed
            // the window.
            m_instance = null;
        }

        /// <summary>
        /// Shared by all instances; holds the most recently constructed chart until it closes.
        /// </summary>
        private static frmDebrisChart m_instance;

        public static void CloseActive()
        {
            if (m_instance != null)
            {
                m_instance.Close();
                m_instance = null;
            }
        }
    }
}
