/*
 * Handles temperature readings on top of the shared measurement base. The constructor sets the
 * measurement type code and window size. ProcessData runs the base processing, then takes the
 * start and end distances from the first and last points and copies each point's filter-selected
 * value into its Temperature. A static helper builds two temperature measurements from inspection
 * records and hands them to the instance merge. The display unit is stored as a one-letter code
 * that the Fahrenheit flag reads and writes.
 */
using TORLATIX.Core;
using TORLATIX.Core.Inclination;
using TORLATIX.ValvaRia.Data.EF;
using System;

namespace TORLATIX.ValvaRia.Inclination
{
    /// <summary>
    /// Temperature measurement
    /// </summary>
    public class ValvaRiaTemperature : ValvaRiaMeasurement
    {
        // Aktuelle Einheit F = Fahrenheit, sonst Celsius
        private string m_TempDisplayUnit = "C";

        public bool DisplayFahrenheit
        {
            // Only the code "F" reads as Fahrenheit, and any other stored value reads as Celsius.
            get { return m_TempDisplayUnit == "F"; }
            set
            {
                // Setting the state it already has changes nothing, so setting false on a Celsius
                // measurement leaves "C" in place.
                if (value == DisplayFahrenheit)
                    return;
                if (value)
                    m_TempDisplayUnit = "F";
                else
                    m_TempDisplayUnit = "C";
            }
        }

        public bool TempFixScale
        {
            get;
            set;
        }

        public double TempFixScaleMinimum
        {
            get;
            set;
        }

        public double TempFixScaleMaximum
        {
            get;
            set;
        }

        public string TempDisplayUnit
        {
            get { return m_TempDisplayUnit; }
        }

        /// <summary>
        /// Initialize Temperature Measurement
        /// </summary>
        /// <param name="inspPK">Inspection PK</param>
        /// <param name="dbContext">Database context</param>
        /// <param name="projectUnit">Project unit</param>
        public ValvaRiaTemperature(Guid inspPK, WCUSEREntities dbContext, string projectUnit)
            : base(inspPK, dbContext, projectUnit)
        {
            m_measurementType = "TEM";
            m_normalWindowSize = 1;

            // Sets the unit back to "C" once the base constructor has run.
            DisplayFahrenheit = false;
        }

        /// <summary>
        /// Combine 2 abandoned inspections
        /// </summary>
        /// <param name="insp1">inspection 1</param>
        /// <param name="insp2">inspection 2</param>
        /// <param name="sectionLength">length of the combined section</param>
        /// <param name="dbContext">database context</param>
        /// <param name="projectUnit">project unit</param>
        /// <param name="combineInsp">combined inspection</param>
        public static void CombineAbandonedInspections(SECINSP insp1,
            SECINSP insp2, decimal? sectionLength, WCUSEREntities dbContext, string projectUnit, SECINSP combineInsp)
        {
            // Without a section length the merge stops before either measurement is loaded.
            if (!sectionLength.HasValue)
                return;

            var tempInspection1 = new ValvaRiaTemperature(insp1.INS_PK, dbContext, projectUnit);
            var tempInspection2 = new ValvaRiaTemperature(insp2.INS_PK, dbContext, projectUnit);
            // Passes the merge to the instance overload on the first measurement, with the second
            // as its partner, and the result goes into combineInsp.
            tempInspection1.CombineAbandonedInspections(tempInspection2, sectionLength, dbContext, projectUnit, combineInsp);
        }

        protected override bool ProcessData()
        {
            if (!base.ProcessData())
                return false;

            // This relies on the base step leaving at least one point, because an empty list would
            // fail on these indexes.
            m_startDist = Measurement[0].Distance;
            m_endDist = Measurement[Measurement.Count - 1].Distance;

            Measurement.ForEach(m =>
            {
                // Overwrites each point's Temperature with its filter-selected value, so
                // Temperature follows the filter choice in effect at processing time.
                m.Temperature = m.MeasurementFilterSelect;
            });

            return true;
        }
    }
}
