/*
 * Holds the display text and file name of one listed measurement.
 */
namespace TORLATIX.App.ValvaRia.VX.UI.Spirallo
{
    public class MeasurementRowViewModel
    {
        public string MeasurementName { get; set; }
        public string MeasurementFile { get; set; }
    }
}
