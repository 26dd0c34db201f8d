/*
 * Plots temperature readings against distance on a ZedGraph pane, in Celsius or Fahrenheit. The
 * constructor sets translated axis and legend titles and swaps their unit to the display unit.
 * FillGraphWithMeasurementData first scales the Y axis and then adds the curve. Both steps convert
 * each reading through the same Fahrenheit switch.
 */
using System;
using System.Drawing;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Core.Inclination;
using ZedGraph;

namespace TORLATIX.ValvaRia.Inclination.ZedGraphVisualization
{
    public class TemperatureZedGraphVisualizer : MeasurementZedGraphVisualizer
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Inclination.ValvaRiaTemperature";

        private readonly ValvaRiaTemperature _temperature;

        public TemperatureZedGraphVisualizer(ValvaRiaTemperature temperature, ZedGraphControl zedGraphControl)
            : base(temperature, zedGraphControl)
        {
            _temperature = temperature;
            // Runs after _temperature is assigned, because the unit replacement reads it.
            InitializeTemperatureTranslations();
        }

        protected override void InitializeTranslation()
        {
            base.InitializeTranslation();

            _titleGraph = Translation.Txt(CLASS_NAME, "TitleGraph", "Temperature");
        }

        protected override void FillGraphWithMeasurementData()
        {
            SetupYAxis();

            DrawTemperatureCurve();
        }

        private void InitializeTemperatureTranslations()
        {
            _titleAxisY = UpdateTemperatureUnitToDisplayUnit(Translation.Txt(CLASS_NAME, "TitleAxisY",
                "Temperature [°C]"));
            _titleLegendY = UpdateTemperatureUnitToDisplayUnit(Translation.Txt(CLASS_NAME, "TitleMeasuredTemp",
                             "Meas. Temp.[°C]"));
        }

        private void DrawTemperatureCurve()
        {
            var listTemperature = new PointPairList();
            _temperature.Measurement.ForEach(m =>
            {
                // X is the distance times MeterToProjectUnit, and Y is the converted temperature.
                var distanceInProjectUnit = m.Distance * _temperature.MeterToProjectUnit;
                listTemperature.Add(distanceInProjectUnit, ConvertTemperatureToDisplayUnit(m.Temperature));
            });

            var curveTemperature =
                GraphPane.AddCurve(_titleLegendY, listTemperature, Color.Blue, SymbolType.None);
            curveTemperature.Line.Width = 1.0f;
        }

        private void SetupYAxis()
        {
            Func<MeasurementPoint, double> getMeasuredTemperature = m => m.Temperature;
            // With a fixed scale, the stored minimum and maximum are used as they are, without
            // conversion. Otherwise the range comes from the data, and an empty Measurement makes
            // LINQ Min throw InvalidOperationException.
            var minTemp = _temperature.TempFixScale
                  ? _temperature.TempFixScaleMinimum
                  : ConvertTemperatureToDisplayUnit(_temperature.Measurement.Min(getMeasuredTemperature));
            var maxTemp = _temperature.TempFixScale
                  ? _temperature.TempFixScaleMaximum
                  : ConvertTemperatureToDisplayUnit(_temperature.Measurement.Max(getMeasuredTemperature));
            SetAxis(GraphPane.YAxis, minTemp, maxTemp, 14, _temperature.ShowGridlines);
        }

        private double ConvertTemperatureToDisplayUnit(double tempCelsius)
        {
            if (_temperature.DisplayFahrenheit)
            {
                // For example, 25 °C gives 25 × 1.8 + 32 = 77 °F.
                return tempCelsius * 1.8 + 32; // convert °C to °F
            }
            return tempCelsius;
        }

        public string UpdateTemperatureUnitToDisplayUnit(string caption)
        {
            // Only the text "C]" is replaced, so "Temperature [°C]" becomes "Temperature [°F]"
            // when TempDisplayUnit is "F". Captions without "C]" are returned unchanged.
            return caption.Replace("C]", _temperature.TempDisplayUnit + "]");
        }
    }
}
