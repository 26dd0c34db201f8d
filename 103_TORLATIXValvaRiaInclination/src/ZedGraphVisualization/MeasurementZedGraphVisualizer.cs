/*
 * Holds the drawing sequence shared by measurement graphs on a ZedGraph control. CreateGraph
 * clears the pane and sets margins, titles and a default X axis, then hands the data plotting to
 * the abstract FillGraphWithMeasurementData. After that it adds node labels, second-axis text,
 * direction arrows and their legend, and ends with ChangeScale, which writes a 1 : N screen ratio
 * into the axis titles. SetAxis, CalcStepSize and GetAxisScale set limits, step sizes and scale
 * ratios for subclasses. Titles sit in protected fields that InitializeTranslation fills and
 * SetupGraphTitles reads, so a title change shows on the next CreateGraph.
 */
using TORLATIX.Core;
using TORLATIX.Core.Inclination;
using System;
using System.Collections.Generic;
using System.Drawing;
using ZedGraph;

namespace TORLATIX.ValvaRia.Inclination.ZedGraphVisualization
{
    public abstract class MeasurementZedGraphVisualizer
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Inclination.ValvaRiaInclination";
        private readonly ValvaRiaMeasurement _measurement;
        private readonly ZedGraphControl _zedGraphControl;
        /// <summary>
        /// Screen DPI is read once at construction, and GetAxisScale uses it to turn pixel lengths
        /// into centimetres.
        /// </summary>
        protected int _currentDpi;
        protected string _titleLegendY;
        protected string _titleLegendY2 = "";
        protected string _titleIncNormal;
        protected string _titleIncSmooth;
        protected string _titleGraph;
        protected string _titleAxisX;
        protected string _titleAxisY;
        protected string _titleAxisY2;
        protected string _titleMeasuredDistance;
        protected GraphPane GraphPane => _zedGraphControl.GraphPane;

        public MeasurementZedGraphVisualizer(ValvaRiaMeasurement measurement, ZedGraphControl zedGraphControl)
        {
            _measurement = measurement;
            _zedGraphControl = zedGraphControl;
            _currentDpi = Core.Core.GetCurrentDPI();
            // Virtual call from the constructor: an override runs before the subclass constructor
            // body, so it can rely only on field initializers and base state.
            InitializeTranslation();
        }

        public void CreateGraph()
        {
            // A zero-length measurement draws nothing and leaves the pane as it was.
            if (_measurement.StartDist == _measurement.EndDist)
                return;

            // Cursor values are off while the pane is rebuilt and are turned back on at the end.
            _zedGraphControl.IsShowCursorValues = false;

            ClearGraph();
            SetupGraphMargins();
            SetupGraphTitles();
            // The default X axis spans 0 to SectionLength with 20 target steps, and a subclass may
            // replace it inside FillGraphWithMeasurementData.
            SetAxis(GraphPane.XAxis,
                0,
                _measurement.SectionLength, 20,
                _measurement.ShowGridlines);

            FillGraphWithMeasurementData();
            SetupNodesTexts();
            SetupSecondYAxis();
            DisplayMeasuredDistance();
            // The arrow list holds one or two arrows, depending on the measurement mode.
            GetMeasurementDirectionArrows().ForEach(measArrow => GraphPane.GraphObjList.Add(measArrow));
            DisplayMeasurementDirectionLegend();
            DisplayInspectionDirectionLegend();
            DisplayMeasurementArrowLegend();
            DisplayCctvArrowLegend();
            DisplayInspectionDirectionArrow();
            // Scale comes last because it reads the final axis limits and the chart size.
            ChangeScale();

            _zedGraphControl.IsShowCursorValues = true;
        }

        private void DisplayInspectionDirectionArrow()
        {
            // In chart-fraction coordinates, the arrow sits just below the centre of the chart. It
            // points right for a downstream inspection and left otherwise.
            var downstreamStartX = 0.48;
            var downstreamEndX = 0.52;
            var y = -0.025;
            if (!_measurement.IsInspectionDownstream())
            {
                downstreamStartX = 0.52;
                downstreamEndX = 0.48;
            }
            var inspDirectionArrow = new ArrowObj(Color.Green, 10f, downstreamStartX, y, downstreamEndX, y);
            inspDirectionArrow.Location.CoordinateFrame = CoordType.ChartFraction;
            GraphPane.GraphObjList.Add(inspDirectionArrow);
        }

        private void DisplayCctvArrowLegend()
        {
            // The green and blue legend arrows at pane heights 0.08 and 0.05 pair with the texts
            // that the two legend methods place at the same heights.
            var legendInspArrow = new ArrowObj(Color.Green, 10f, 0.8f, 0.08f, 0.85f, 0.08f);
            legendInspArrow.Location.CoordinateFrame = CoordType.PaneFraction;
            GraphPane.GraphObjList.Add(legendInspArrow);
        }

        private void DisplayMeasurementArrowLegend()
        {
            var legendMeasArrow = new ArrowObj(Color.Blue, 10f, 0.8f, 0.05f, 0.85f, 0.05f);
            legendMeasArrow.Location.CoordinateFrame = CoordType.PaneFraction;
            GraphPane.GraphObjList.Add(legendMeasArrow);
        }

        private void DisplayInspectionDirectionLegend()
        {
            var legendInspText = new TextObj(Core.Translation.Txt(CLASS_NAME,
                "CCTVInspDir", "(CCTV insp. dir.)"), 0.92f, 0.08f, CoordType.PaneFraction);
            legendInspText.FontSpec = new FontSpec("Arial", 8f, Color.Black, false, false, false);
            legendInspText.FontSpec.StringAlignment = StringAlignment.Near;
            legendInspText.FontSpec.Border = new Border(false, Color.Black, 1.0f);

            GraphPane.GraphObjList.Add(legendInspText);
        }

        private void DisplayMeasurementDirectionLegend()
        {
            var legendMeasText = new TextObj(Core.Translation.Txt(CLASS_NAME,
                "MeasurmentDirection", "(Meas. dir.)"), 0.92f, 0.05f, CoordType.PaneFraction);
            legendMeasText.FontSpec = new FontSpec("Arial", 8f, Color.Black, false, false, false);
            legendMeasText.FontSpec.Border = new Border(false, Color.Black, 1.0f);
            legendMeasText.FontSpec.StringAlignment = StringAlignment.Near;

            GraphPane.GraphObjList.Add(legendMeasText);
        }

        private void DisplayMeasuredDistance()
        {
            // The absolute value keeps a reversed run positive, and the length is shown with two
            // decimals.
            var measuredDistance = Math.Abs(_measurement.EndDist - _measurement.StartDist).ToString("F2");
            // X is read in X-axis units and Y as a fraction of the chart height.
            var textMeasured = new TextObj(_titleMeasuredDistance + measuredDistance, 0.95f, 0.975f, CoordType.XScaleYChartFraction);
            AddTextToGraph(textMeasured);
        }

        private void SetupSecondYAxis()
        {
            GraphPane.Y2Axis.Title.IsVisible = _measurement.DisplayY2;
            GraphPane.Y2Axis.IsVisible = _measurement.DisplayY2;
            if (_measurement.DisplayY2)
            {
                // The vertical text at the right edge shows the second-axis data range. Its
                // 90-degree angle survives AddTextToGraph, which changes only colour, border, fill
                // and size.
                var textMiddle = new TextObj($"{_measurement.MinY2.ToString("F2")} - {_measurement.MaxY2.ToString("F2")}", 0.975f, 0.5f, CoordType.ChartFraction);
                textMiddle.FontSpec.Angle = 90;

                AddTextToGraph(textMiddle);
            }
        }

        private void SetupNodesTexts()
        {
            // Node keys sit just under the left and right ends of the chart.
            TextObj textFromNode = new TextObj(_measurement.FromNodeKey, 0.025f, -0.025f, CoordType.ChartFraction);
            AddTextToGraph(textFromNode);

            TextObj textToNode = new TextObj(_measurement.ToNodeKey, 0.975f, -0.025f, CoordType.ChartFraction);
            AddTextToGraph(textToNode);
        }

        private void SetupGraphMargins()
        {
            GraphPane.Legend.Gap = 2.5f;
            GraphPane.Margin.Right = 30f;
        }

        private void ClearGraph()
        {
            GraphPane.CurveList.Clear();
            GraphPane.GraphObjList.Clear();
        }

        /// <summary>
        /// Erstellung Graph.
        /// </summary>
        private void SetupGraphTitles()
        {
            GraphPane.Title.Text = _titleGraph;
            GraphPane.Title.FontSpec.Size = 14;
            GraphPane.XAxis.Title.Text = _titleAxisX;
            GraphPane.YAxis.Title.Text = _titleAxisY;
            GraphPane.Y2Axis.Title.Text = _titleAxisY2;
            GraphPane.XAxis.Title.FontSpec.Size = 10;
            GraphPane.YAxis.Title.FontSpec.Size = 10;
            GraphPane.Y2Axis.Title.FontSpec.Size = 10;
            GraphPane.Legend.FontSpec.Size = 8;
        }

        public void ChangeScale()
        {
            RectangleF rectChartRect;
            // A Graphics object from the control is needed to measure the chart rectangle and is
            // disposed straight after.
            using (var graphics = _zedGraphControl.CreateGraphics())
                rectChartRect = GraphPane.CalcChartRect(graphics);

            var xAxisScale = GraphPane.XAxis.Scale;
            var xAxisRes = GetAxisScale(rectChartRect.Width, xAxisScale);

            // The title is rebuilt from the stored base text on each call, so repeated calls don't
            // pile up scale suffixes.
            GraphPane.XAxis.Title.Text = string.Format("{0} (1 : {1})", _titleAxisX, xAxisRes);

            if (_measurement.DisplayYScale)
            {
                var yAxisRes = GetAxisScale(rectChartRect.Height, GraphPane.YAxis.Scale);

                // Set the fixed altitude scale
                if (_measurement.FixedAltitudeScale.HasValue)
                {
                    // When the fixed altitude scale differs from the measured one, the axis limits
                    // are stretched or shrunk around their centre and the fixed value is shown.
                    // The new limits take effect through AxisChange below.
                    if (_measurement.FixedAltitudeScale.Value != yAxisRes)
                    {
                        RescaleAltitudeAxis(GraphPane.YAxis, yAxisRes);
                        yAxisRes = _measurement.FixedAltitudeScale.Value;
                    }
                }

                GraphPane.YAxis.Title.Text = string.Format("{0} (1 : {1})", _titleAxisY, yAxisRes);
            }

            _zedGraphControl.AxisChange();
            _zedGraphControl.Invalidate();
        }

        /// <summary>
        /// Data filtering.
        /// </summary>
        /// <param name="smoothFilter">A value indicating whether signal filter is applied or not</param>
        public void Filter(bool smoothFilter)
        {
            // The title is only stored here and reaches the pane on the next CreateGraph, through
            // SetupGraphTitles.
            ChangeTitle(smoothFilter);
            _measurement.Filter(smoothFilter);
        }

        /// <summary>
        /// Meterangabe im Caption entsprechend AbwasserEinheiten Personalisierung umwandeln.
        /// </summary>
        /// <param name="caption">Beschriftung mit Meterangabe z.B. im Titel.</param>
        /// <returns>Beschriftung mit angepasster Einheit.</returns>
        public string UpdateMeterUnitToProjectUnit(string caption)
        {
            // Replaces every "[m", e.g. "Asset length [m]" becomes "Asset length [ft]" when
            // ProjectUnit is "ft", and text without "[m" comes back unchanged.
            return caption.Replace("[m", "[" + _measurement.ProjectUnit);
        }

        protected abstract void FillGraphWithMeasurementData();

        protected virtual void InitializeTranslation()
        {
            _titleAxisX = UpdateMeterUnitToProjectUnit(Core.Translation.Txt(
                CLASS_NAME, "TitleAxisXName", "Asset length [m]"));
            _titleMeasuredDistance = Core.Translation.Txt(CLASS_NAME, "TitleMeasuredDistance", "Measured distance: ");
        }

        protected double GetAxisScale(float length, Scale axisScale)
        {
            float dpi = _currentDpi;
            // Pixels times 2.54 divided by dpi gives centimetres, and the axis extent is
            // multiplied by 100. E.g. 500 px at 96 dpi is about 13.23 cm, and an extent of 50
            // gives 5000, so the ratio floors to 377.
            var xTotal = (((length) * 10) * 2.54 / dpi) / 10;
            var xExtent = (axisScale.Max - axisScale.Min) * 100;
            var xAxisRes = Math.Floor(xExtent / xTotal);

            // Ratios below 1 floor to 0 and are raised to 1, so the title never reads 1 : 0.
            if (xAxisRes == 0)
                xAxisRes = 1;

            return xAxisRes;
        }

        protected void AddTextToGraph(TextObj text)
        {
            AddTextToGraph(text, Color.Black);
        }

        /// <summary>
        /// Forces size 10, no border and no fill, overriding earlier font settings on the text but
        /// keeping angle and alignment.
        /// </summary>
        protected void AddTextToGraph(TextObj text, Color color)
        {
            var fontSpec = text.FontSpec;
            fontSpec.FontColor = color;
            fontSpec.Border.IsVisible = false;
            fontSpec.Fill.IsVisible = false;
            fontSpec.Size = 10;

            GraphPane.GraphObjList.Add(text);
        }

        /// <summary>
        /// Axes Skalierungsdefinitionen.
        /// </summary>
        protected void SetAxis(Axis axis, double minVal, double maxVal, int targetSteps, bool showGridLines = false)
        {
            // ggf zu kleine Skala flicken, sonst funktioniert Auto-Scale in ZedGraph nicht!
            if (minVal == maxVal)
            {
                // Equal limits are spread by 0.01 each way, so the range and the step computed
                // from it are never zero.
                minVal -= 0.01;
                maxVal += 0.01;
            }

            // Every axis that is not exactly an XAxis, Y2Axis included, is treated as a Y axis,
            // and only the X axis is reversed for an upstream inspection.
            bool isYAxis = axis.GetType() != typeof(XAxis);

            // Richtung der X-Achse abh. von der Inspektionsrichtung
            axis.Scale.IsReverse = !isYAxis && _measurement.IsInspectionUpstream();

            var axisScale = axis.Scale;

            // Y axes get 5% of the range added on each side after rounding to two decimals, and
            // the X axis gets none. E.g. limits 10 and 20 become 9.5 and 20.5.
            var maxMinDiff = isYAxis ? maxVal - minVal : 0;
            axisScale.Min = Math.Round(minVal, 2) - (0.05) * maxMinDiff;
            axisScale.Max = Math.Round(maxVal, 2) + (0.05) * maxMinDiff;

            // The step size is derived from the padded range.
            axisScale.MajorStep = CalcStepSize(axisScale.Max - axisScale.Min, targetSteps);

            axisScale.FontSpec.Size = 8;

            axis.MajorGrid.DashOff = 0;
            axis.MajorGrid.IsVisible = showGridLines;
            axis.MajorGrid.PenWidth = 0.5f;
            axis.MajorGrid.Color = Color.LightSteelBlue;

            // The X axis stops here, because alignment and tic settings apply only to Y axes.
            if (!isYAxis)
                return;

            axisScale.Align = AlignP.Inside;

            // Grid ausblenden
            axis.MajorTic.IsOpposite = false;
            axis.MinorTic.IsOpposite = false;
            axis.MajorGrid.IsZeroLine = false;
        }

        protected double CalcStepSize(double range, double targetSteps)
        {
            // Calculate an initial guess at step size
            double tempStep = range / targetSteps;

            // Get the magnitude of the step size
            double mag = Math.Floor(Math.Log10(tempStep));
            double magPow = Math.Pow(10.0, mag);

            // Calculate the magnitude of the step size
            double magMsd = (int)(tempStep / magPow + 0.5);

            // Promote the MSD to either 1, 2, or 5
            if (magMsd > 5.0)
                magMsd = 10.0;
            else if (magMsd > 2.0)
                magMsd = 5.0;
            else if (magMsd > 1.0)
                magMsd = 2.0;

            // Worked example: range 53 with 14 steps gives 3.79 at magnitude 10^0, the leading
            // digit rounds to 4 and is promoted to 5, so the step is 5. Range 0.02 gives 0.00143,
            // digit 1, so the step is 0.001.
            return magMsd * magPow;
        }

        /// <summary>
        /// Vermessungsrichtungsanzeige auf dem Graph.
        /// </summary>
        private List<ArrowObj> GetMeasurementDirectionArrows()
        {
            // Combined measurements take their direction from MesMethod. "VALVARIA_COMBINED_BOTH"
            // draws both arrows. Forward with a downstream inspection, or backward with an
            // upstream one, draws the right-pointing arrow. Any other case draws the left-pointing
            // arrow.
            if (_measurement.CombinedMeasurement)
            {
                if (_measurement.MesMethod == "VALVARIA_COMBINED_BOTH")
                    return new List<ArrowObj>() { GetArrow(true), GetArrow(false) };
                if ((_measurement.IsInspectionDownstream() && _measurement.MesMethod == "VALVARIA_COMBINED_FORWARD")
                    || (!_measurement.IsInspectionDownstream() && _measurement.MesMethod == "VALVARIA_COMBINED_BACKWARD"))
                    return new List<ArrowObj>() { GetArrow(true) };

                return new List<ArrowObj>() { GetArrow(false) };
            }

            // Richtung flipt, wenn CCTV downstream ist (von End Node nach Start Node)
            if ((_measurement.IsInspectionDownstream() && _measurement.IsForward)
                || (!_measurement.IsInspectionDownstream() && !_measurement.IsForward))
                return new List<ArrowObj>() { GetArrow(true) };

            // Reached when IsForward and the inspection direction disagree, so the arrow points
            // left.
            return new List<ArrowObj>() { GetArrow(false) };
        }

        private ArrowObj GetArrow(bool downstream)
        {
            // Arrows sit below the chart at fraction -0.075 and span 0.48 to 0.56, and true makes
            // the arrow point right.
            ArrowObj measurementArrow = downstream
                ? new ArrowObj(Color.Blue, 10f, 0.48, -0.075, 0.56, -0.075)
                : new ArrowObj(Color.Blue, 10f, 0.56, -0.075, 0.48, -0.075);

            measurementArrow.Location.CoordinateFrame = CoordType.ChartFraction;
            return measurementArrow;
        }

        private void RescaleAltitudeAxis(YAxis yAxis, double currentScale)
        {
            // Changes the axis symmetrically by the scale gap. With fixed 200, current 100 and
            // limits 0 to 10, the change is 10, so the limits become -5 to 15. A fixed value below
            // the current one shrinks the range instead.
            var diff = Math.Abs(_measurement.FixedAltitudeScale.Value - currentScale);
            var valuesDiff = (yAxis.Scale.Max - yAxis.Scale.Min) / currentScale * diff;

            if (_measurement.FixedAltitudeScale.Value > currentScale)
            {
                yAxis.Scale.Max += valuesDiff / 2;
                yAxis.Scale.Min -= valuesDiff / 2;
            }
            else
            {
                yAxis.Scale.Max -= valuesDiff / 2;
                yAxis.Scale.Min += valuesDiff / 2;
            }
        }

        private void ChangeTitle(bool smoothFilter)
        {
            // Picks the smoothed or the plain inclination title.
            _titleGraph = smoothFilter ? _titleIncSmooth : _titleIncNormal;
        }
    }
}
