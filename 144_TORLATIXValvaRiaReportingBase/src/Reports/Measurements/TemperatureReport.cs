/*
 * Loads the temperature measurement of the current section inspection from the project database
 * inside CreateMeasurement, applies the temperature print options to it, and leaves it in
 * m_measurement for the base class to draw and tabulate.
 */
using TORLATIX.ValvaRia.Inclination;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports.Measurements
{
    public class TemperatureReport : MeasurementReport
    {
        private ValvaRiaTemperature m_temperature;
        public ValvaRiaTemperature Temperature
        {
            set
            {
                m_temperature = value;
                // Setting both fields lets the base class use the same object through
                // m_measurement while this class keeps the typed reference.
                m_measurement = value;
            }
        }

        public TemperatureReport(string reportFile, ReportObjectAndInspection objectAndInspection)
            : base(reportFile, objectAndInspection)
        {

        }

        protected override bool CreateMeasurement()
        {
            return m_printSettings.ProjectDatabase.ExecuteFunc(context =>
              {
                  //Get data from DB
                  // temperature set in separate fields to differentiate
                  Temperature = new ValvaRiaTemperature(m_objectAndInspection.SectionInspectionID, context, m_printSettings.ProjectUnit);
                  // The object is already assigned at this point, so when false is returned,
                  // m_measurement still refers to it.
                  if (!m_temperature.CheckExistence())
                  {
                      return false;
                  }
                  if (!m_temperature.ReadDataFromDB())
                  {
                      return false;
                  }
                  m_temperature.ShowGridlines = m_printSettings.OptSectionTemperature.ShowGrid;
                  m_temperature.DisplayFahrenheit = m_printSettings.OptSectionTemperature.DisplayFahrenheit;
                  // The y-axis options come back as a fixed-scale flag with its bounds and are
                  // copied onto the measurement before filtering.
                  m_printSettings.OptSectionTemperature.getYAxis(out bool fixedScale, out double min, out double max);
                  m_temperature.TempFixScale = fixedScale;
                  m_temperature.TempFixScaleMinimum = min;
                  m_temperature.TempFixScaleMaximum = max;
                  m_temperature.Filter(false);

                  return true;
              });
        }

        protected override string GetPreviewFileStart()
        {
            return "PreviewTemperature";
        }


    }
}
