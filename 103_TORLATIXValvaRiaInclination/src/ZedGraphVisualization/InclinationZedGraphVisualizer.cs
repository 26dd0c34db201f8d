/*
 * Draws an inclination survey into a ZedGraph pane by filling in the data step that the base
 * CreateGraph calls after clearing the pane and setting the default X axis. It draws the pipe's
 * bottom and top lines and sets the three axes from fixed or data-derived limits. It then plots
 * altitude on the left axis, inclination on the right axis, and a reference line on the right
 * axis. In VAV mode it adds out-of-tolerance markers, widens the altitude axis by the class C
 * tolerance and draws plus and minus bands for classes A, B and C. Distances and altitudes from
 * measurement points are multiplied by MeterToProjectUnit before plotting.
 */
using TORLATIX.Core;
using TORLATIX.Core.Inclination;
using System.Collections.Generic;
using System.Drawing;
using System;
using ZedGraph;

namespace TORLATIX.ValvaRia.Inclination.ZedGraphVisualization
{
    public class InclinationZedGraphVisualizer : MeasurementZedGraphVisualizer
    {
        /// <summary>
        /// Translation keys are looked up under the same name the base visualizer uses, so both
        /// read one text table.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Inclination.ValvaRiaInclination";
        readonly ValvaRiaInclination _inclination;
        /// <summary>
        /// Legend titles are translated once when the instance is built, and the English text is
        /// the fallback.
        /// </summary>
        readonly string _titlePipe = Core.Translation.Txt(CLASS_NAME, "TitlePipe", "Pipe");
        readonly string _titleClassA = Core.Translation.Txt(CLASS_NAME, "TitleClassA", "Class A");
        readonly string _titleClassB = Core.Translation.Txt(CLASS_NAME, "TitleClassB", "Class B");
        readonly string _titleClassC = Core.Translation.Txt(CLASS_NAME, "TitleClassC", "Class C");
        readonly string _titleOutA = Core.Translation.Txt(CLASS_NAME, "TitleOutA", "Out A");
        readonly string _titleOutB = Core.Translation.Txt(CLASS_NAME, "TitleOutB", "Out B");
        readonly string _titleOutC = Core.Translation.Txt(CLASS_NAME, "TitleOutC", "Out C");

        public InclinationZedGraphVisualizer(ValvaRiaInclination inclination, ZedGraphControl zedGraphControl) : 
            base(inclination, zedGraphControl)
        {
            _inclination = inclination;
        }

        /// <summary>
        /// Runs from the base constructor before this constructor's body, so _inclination is still
        /// null here and must not be read.
        /// </summary>
        protected override void InitializeTranslation()
        {
            base.InitializeTranslation();
            _titleIncNormal = Core.Translation.Txt(CLASS_NAME, "TitleGraph", "Inclination");
            // The unsmoothed title is the starting value, and the base Filter later switches
            // _titleGraph between the two titles.
            _titleGraph = _titleIncNormal;
            _titleIncSmooth = Core.Translation.Txt(CLASS_NAME, "TitleGraphSmoothed", "Inclination (Smoothed)");
            // "[m" in the caption becomes the project unit, e.g. "Altitude [m]" turns into
            // "Altitude [ft]" when the unit is "ft".
            _titleAxisY = UpdateMeterUnitToProjectUnit(Core.Translation.Txt(CLASS_NAME, "TitleAxisY", "Altitude [m]"));
            _titleAxisY2 = Core.Translation.Txt(CLASS_NAME, "TitleAxisY2", "Inclination [%]");
            _titleLegendY = Core.Translation.Txt(CLASS_NAME, "TitleCalcAlt", "Calc. Alt.");
            _titleLegendY2 = Core.Translation.Txt(CLASS_NAME, "TitleMeasuredInc", "Meas. Inc.[%]");
        }

        protected override void FillGraphWithMeasurementData()
        {
            // Order matters. The deviation step widens the limits that SetupYAxis sets, so it has
            // to come after it. The zero line reads the right-axis range, so it has to follow
            // SetupY2Axis.
            DrawBottomPipeLine();
            DrawTopPipeLine();
            SetupXAxis();
            SetupYAxis();
            SetupY2Axis();

            if (_inclination.ModeVAV)
            {
                DrawDeviationPoints();
                ExtendAxesScaleForDeviationLines();
            }

            DrawAltitudeCurve();
            DrawInclinationCurve();
            DrawHorizontalZeroCurve();

            if (_inclination.ModeVAV)
            {
                // Tolerance bands come last, each drawn around the pipe bottom line.
                AddCurveClassABC(GraphPane, _titleClassA, _inclination.ClassATolerance, Color.Lime);
                AddCurveClassABC(GraphPane, _titleClassB, _inclination.ClassBTolerance, Color.DarkOrange);
                AddCurveClassABC(GraphPane, _titleClassC, _inclination.ClassCTolerance, Color.Red);
            }
        }

        private void DrawHorizontalZeroCurve()
        {
            // The line sits at 0 when the right-axis range contains it and at the midpoint
            // otherwise: a range of -2 to 3 gives 0, and a range of 1 to 5 gives 3.
            var range = GraphPane.Y2Axis.Scale;
            var yaxis = (range.Min + range.Max) * 0.5;
            if (range.Min <= 0 && 0 <= range.Max)
                yaxis = 0;

            var zeroList = new PointPairList();
            zeroList.Add(GraphPane.XAxis.Scale.Min, yaxis);
            zeroList.Add(GraphPane.XAxis.Scale.Max, yaxis);

            // The empty title keeps this line out of the legend, and it is shown or hidden with
            // the same DisplayY2 switch as the inclination curve.
            var horizontalZero = GraphPane.AddCurve("", zeroList, Color.Black, SymbolType.None);
            horizontalZero.IsY2Axis = true;
            horizontalZero.IsVisible = _inclination.DisplayY2;
        }

        private void DrawInclinationCurve()
        {
            var listInc = new PointPairList();

            _inclination.Measurement.ForEach(m =>
            {
                // Only distance is converted to project units, and inclination is plotted as
                // measured.
                double x = m.Distance * _inclination.MeterToProjectUnit;
                listInc.Add(x, m.Inclination);
            });

            var curveInc = GraphPane.AddCurve(_titleLegendY2, listInc, Color.DarkBlue, SymbolType.None);
            curveInc.IsY2Axis = true;
            curveInc.Line.Width = 1.0f * _inclination.PrintingScaleFactor;
            // Line, symbols and legend label are all hidden together when the second axis is off.
            curveInc.IsVisible = _inclination.DisplayY2;
            curveInc.Symbol.IsVisible = _inclination.DisplayY2;
            curveInc.Label.IsVisible = _inclination.DisplayY2;
        }

        private void DrawAltitudeCurve()
        {
            // Altitude is split into several curves so that NaN points leave gaps instead of a
            // line bridging them.
            var altitudeCurves = new List<PointPairList>() { new PointPairList() };

            int currentAltitudeIdx = 0;
            _inclination.Measurement.ForEach(m =>
            {
                double x = m.Distance * _inclination.MeterToProjectUnit;
                // A NaN point starts a new segment and is not itself plotted. For P1, P2, NaN, P3
                // this gives curves [P1, P2] and [P3], and back-to-back NaN points add empty
                // curves.
                if (m.PointState == MeasurementPointState.NaN)
                {
                    currentAltitudeIdx++;
                    altitudeCurves.Add(new PointPairList());
                    return;
                }
                
                altitudeCurves[currentAltitudeIdx].Add(x, m.Altitude * _inclination.MeterToProjectUnit);
            });

            for (int i = 0; i < altitudeCurves.Count; i++)
            {
                // Only the first segment carries the legend title, so altitude is listed once
                // however many gaps there are.
                var curveAlt = GraphPane.AddCurve(i == 0? _titleLegendY : null, altitudeCurves[i], Color.Blue, SymbolType.None);
                curveAlt.Line.Width = 2.5f * _inclination.PrintingScaleFactor;
            }
        }

        private void ExtendAxesScaleForDeviationLines()
        {
            // Adds the class C tolerance above and below the altitude axis limits. It must run
            // after SetupYAxis, which would otherwise overwrite these limits.
            GraphPane.YAxis.Scale.Max += _inclination.ClassCTolerance;
            GraphPane.YAxis.Scale.Min -= _inclination.ClassCTolerance;
        }

        private void DrawDeviationPoints()
        {
            var listOutA = new PointPairList();
            var listOutB = new PointPairList();
            var listOutC = new PointPairList();

            _inclination.Measurement.ForEach(m =>
            {
                double x = m.Distance * _inclination.MeterToProjectUnit;
                double y = m.Altitude * _inclination.MeterToProjectUnit;
                // The sign is dropped, so points above and below the pipe line are judged alike.
                double deviation = Math.Abs(m.Deviation);

                // Each tolerance is tested separately, so one point can land in several lists,
                // e.g. a deviation beyond all three tolerances appears in all three lists.
                if (deviation > _inclination.ClassCTolerance)
                    listOutC.Add(x, y);

                if (deviation > _inclination.ClassBTolerance)
                    listOutB.Add(x, y);

                if (deviation > _inclination.ClassATolerance)
                    listOutA.Add(x, y);
            });

            // Each marker set is drawn only when its display flag is on, although all three lists
            // are always built.
            if (_inclination.DisplayOutC)
                AddCurveABC(GraphPane, _titleOutC, listOutC, Color.Red);

            if (_inclination.DisplayOutB)
                AddCurveABC(GraphPane, _titleOutB, listOutB, Color.DarkOrange);

            if (_inclination.DisplayOutA)
                AddCurveABC(GraphPane, _titleOutA, listOutA, Color.Green);
        }

        private void SetupY2Axis()
        {
            if (_inclination.IncFixScale)
            {
                // The inclination axis uses 14 target steps and never shows grid lines.
                SetAxis(GraphPane.Y2Axis, _inclination.IncFixScaleMin, _inclination.IncFixScaleMax, 14, false);
            }
            else
            {
                SetAxis(GraphPane.Y2Axis, _inclination.MinY2, _inclination.MaxY2, 14, false);
            }
        }

        private void SetupYAxis()
        {
            if (_inclination.AltFixScale)
            {
                SetAxis(GraphPane.YAxis,
                    _inclination.AltFixScaleMin,
                    _inclination.AltFixScaleMax,
                    14,
                    _inclination.ShowGridlines);
            }
            else
            {
                // The automatic range covers the measured altitudes and both ends of the pipe
                // bottom and top lines. E.g. MaxAlt 2.0, MinAlt 1.2, start 1.0, end 0.8 and height
                // 0.3 give max 2.0 and min 0.8, before SetAxis adds 5% padding.
                double max = Math.Max(_inclination.MaxAlt, _inclination.PipeStartAltitude + _inclination.PipeHeight);
                max = Math.Max(max, _inclination.PipeEndAltitude + _inclination.PipeHeight);

                double min = Math.Min(_inclination.MinAlt, _inclination.PipeStartAltitude);
                min = Math.Min(min, _inclination.PipeEndAltitude);

                SetAxis(GraphPane.YAxis, min, max, 14, _inclination.ShowGridlines);
            }
        }

        private void SetupXAxis()
        {
            // Without a fixed position scale, the 0-to-SectionLength axis set by CreateGraph stays
            // in place.
            if (_inclination.PosFixScale)
            {
                SetAxis(GraphPane.XAxis, _inclination.PosFixScaleMin, _inclination.PosFixScaleMax, 14, _inclination.ShowGridlines);
            }
        }

        private void DrawTopPipeLine()
        {
            var listPipeT = new PointPairList();
            // The top line is the bottom line raised by PipeHeight, and its empty title keeps it
            // out of the legend.
            listPipeT.Add(0, _inclination.PipeStartAltitude + _inclination.PipeHeight);
            listPipeT.Add(_inclination.SectionLength,
                _inclination.PipeEndAltitude + _inclination.PipeHeight);

            var curvePipeT = GraphPane.AddCurve("",
                listPipeT, Color.Brown, SymbolType.None);
            curvePipeT.Line.Width = 1.0f * _inclination.PrintingScaleFactor;
        }

        private void DrawBottomPipeLine()
        {
            var listPipe = new PointPairList();
            listPipe.Add(0, _inclination.PipeStartAltitude);
            listPipe.Add(_inclination.SectionLength, _inclination.PipeEndAltitude);

            // The bottom line carries the single pipe entry in the legend.
            var curvePipe = GraphPane.AddCurve(_titlePipe,
                listPipe, Color.Brown, SymbolType.None);

            curvePipe.Line.Width = 1.0f * _inclination.PrintingScaleFactor;
        }

        /// <summary>
        /// Draws each band as two straight lines at plus and minus the tolerance around the pipe
        /// bottom line. Only the upper line carries the title, so each class gets one legend entry.
        /// </summary>
        private void AddCurveClassABC(GraphPane myPane, string title, double tolerance, Color color)
        {
            var listABCpos = new PointPairList();
            listABCpos.Add(0, _inclination.PipeStartAltitude + tolerance);
            listABCpos.Add(_inclination.SectionLength,
                _inclination.PipeEndAltitude + tolerance);

            var curveQbcPos = myPane.AddCurve(title,
                listABCpos, color, SymbolType.None);
            curveQbcPos.Line.Width = 1.0f * _inclination.PrintingScaleFactor;

            var listABCneg = new PointPairList();
            listABCneg.Add(0, _inclination.PipeStartAltitude - tolerance);
            listABCneg.Add(_inclination.SectionLength,
                _inclination.PipeEndAltitude - tolerance);

            var curveQbcNeg = myPane.AddCurve("",
                listABCneg, color, SymbolType.None);
            curveQbcNeg.Line.Width = 1.0f * _inclination.PrintingScaleFactor;
        }

        /// <summary>
        /// Shows the points as solid circles of size 4 with no connecting line and no border.
        /// </summary>
        private void AddCurveABC(GraphPane myPane, string title,
            PointPairList points, Color color)
        {
            var liQBCPos = myPane.AddCurve(title,
                points, color, SymbolType.Circle);
            liQBCPos.Line.IsVisible = false;
            liQBCPos.Symbol.Fill.Type = FillType.Solid;
            liQBCPos.Symbol.Fill = new Fill(color);
            liQBCPos.Symbol.Size = 4;

            liQBCPos.Symbol.Border.IsVisible = false;
        }
    }
}
