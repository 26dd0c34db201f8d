/*
 * Chooses a graph visualizer based on the measurement's runtime type and pairs it with the given
 * ZedGraph control.
 */
using ZedGraph;

namespace TORLATIX.ValvaRia.Inclination.ZedGraphVisualization
{
    public class MeasurementZedGraphVisualizerFactory
    {
        public static MeasurementZedGraphVisualizer CreateZedGraphVisualizer(ValvaRiaMeasurement measurement, ZedGraphControl zedGraphControl)
        {
            if (measurement is ValvaRiaInclination inc)
                return new InclinationZedGraphVisualizer(inc, zedGraphControl);
            if (measurement is ValvaRiaTemperature temper)
                return new TemperatureZedGraphVisualizer(temper, zedGraphControl);
            // Any other measurement type, including null, yields null, so callers must check the
            // result.
            return null;
        }
    }
}
