/*
 * Builds the data for an inclination measurement report. The constructor sets the inherited
 * relation, table and drawing names. CreateMeasurement loads the inclination for the section
 * inspection inside a database call and configures it from either the lateral or the section print
 * options. FillMeasurementTable then adds the inclination values after the base columns. The
 * Inclination setter stores one instance in both the typed field and the inherited m_measurement,
 * so this class and its base work on the same object.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Inclination;
using System.Data;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports.Measurements
{
    public class InclinationReport : MeasurementReport
    {
        /// <summary>
        /// Typed view of the current measurement, kept beside the inherited m_measurement. It stays
        /// null until CreateMeasurement assigns it, so FillMeasurementTable relies on that call
        /// having run.
        /// </summary>
        ValvaRiaInclination m_inclination = null;
        /// <summary>
        /// Chooses between the lateral and the section option set. It is fixed at construction and
        /// read only in CreateMeasurement.
        /// </summary>
        bool m_isLateral;
        /// <summary>
        /// Write-only property, so there is no getter. Each assignment sets both fields at once,
        /// which keeps them from drifting apart.
        /// </summary>
        public ValvaRiaInclination Inclination
        {
            set
            {
                m_inclination = value;
                m_measurement = value;
            }
        }

        /// <summary>
        /// isLateral defaults to false, so the section inclination options apply unless the caller
        /// passes true.
        /// </summary>
        public InclinationReport(string reportFile, ReportObjectAndInspection objectAndInspection, bool isLateral = false) : base(reportFile, objectAndInspection)
        {
            m_measurementRelationName = "SECTIONHEADER2INC";
            m_measurementTableName = "Inclination";
            m_measurementDrawingName = "Drawings.InclinationGraph";
            m_isLateral = isLateral;
        }

        #region measurement specific functions
        protected override bool CreateMeasurement()
        {
            // The lambda's bool is returned through ExecuteFunc. The inclination is built with the
            // context passed in by this call.
            return m_printSettings.ProjectDatabase.ExecuteFunc(context =>
            {
                this.Inclination = new ValvaRiaInclination(m_objectAndInspection.SectionInspectionID, context, m_printSettings.ProjectUnit);
                // There are two early exits, for a missing record and for a failed read. Both
                // return false after the object is already assigned but before any option is
                // applied.
                if (!m_inclination.CheckExistence())
                    return false;
                if (!m_inclination.ReadDataFromDB())
                    return false;

                if (m_isLateral)
                {
                    m_inclination.DisplayY2 = m_printSettings.OptLateralInclination.ShowInclination;
                    m_inclination.ShowGridlines = m_printSettings.OptLateralInclination.ShowGrid;
                    m_inclination.FixedAltitudeScale = m_printSettings.OptLateralInclination.FixedAltitudeScale;
                    // Fixed classes force ModeVAV on. For example, ModeVAV false with
                    // ModeFixedClasses true still gives ModeVAV true.
                    m_inclination.ModeVAV = m_printSettings.OptLateralInclination.ModeVAV || m_printSettings.OptLateralInclination.ModeFixedClasses;
                    // Node altitude can only be used when both inverts are present. If
                    // FromNodeInvert has a value but ToNodeInvert is null, UsePipeAltitude is
                    // false whatever UseNodeAltitude says.
                    m_inclination.UsePipeAltitude = m_inclination.FromNodeInvert.HasValue && m_inclination.ToNodeInvert.HasValue ? m_printSettings.OptLateralInclination.UseNodeAltitude : false;
                    m_inclination.PosFixScale = m_printSettings.OptLateralInclination.FitToTestLength;
                    // The user tolerances for classes A, B and C are passed only in fixed-class
                    // mode; otherwise SetUserDefinedClasses is not called.
                    if (m_printSettings.OptLateralInclination.ModeFixedClasses)
                    {
                        m_inclination.SetUserDefinedClasses(
                        m_printSettings.OptLateralInclination.ClassATolerance,
                        m_printSettings.OptLateralInclination.ClassBTolerance,
                        m_printSettings.OptLateralInclination.ClassCTolerance
                        );
                    }
                    // Filter runs last in the branch, after every flag and class has been set from
                    // the chosen options.
                    m_inclination.Filter(m_printSettings.OptLateralInclination.SmoothInclination);
                }
                else
                {
                    m_inclination.DisplayY2 = m_printSettings.OptSectionInclination.ShowInclination;
                    m_inclination.ShowGridlines = m_printSettings.OptSectionInclination.ShowGrid;
                    m_inclination.FixedAltitudeScale = m_printSettings.OptSectionInclination.FixedAltitudeScale;
                    m_inclination.ModeVAV = m_printSettings.OptSectionInclination.ModeVAV || m_printSettings.OptSectionInclination.ModeFixedClasses;
                    m_inclination.UsePipeAltitude = m_inclination.FromNodeInvert.HasValue && m_inclination.ToNodeInvert.HasValue ? m_printSettings.OptSectionInclination.UseNodeAltitude : false;
                    m_inclination.PosFixScale = m_printSettings.OptSectionInclination.FitToTestLength;
                    if (m_printSettings.OptSectionInclination.ModeFixedClasses)
                    {
                        m_inclination.SetUserDefinedClasses(
                        m_printSettings.OptSectionInclination.ClassATolerance,
                        m_printSettings.OptSectionInclination.ClassBTolerance,
                        m_printSettings.OptSectionInclination.ClassCTolerance
                        );
                    }
                    m_inclination.Filter(m_printSettings.OptSectionInclination.SmoothInclination);
                }

                // Outputs A, B and C are switched on in both modes, independent of the print
                // options.
                m_inclination.DisplayOutA = true;
                m_inclination.DisplayOutB = true;
                m_inclination.DisplayOutC = true;

                // The printing scale factor is a constant and does not depend on the chosen option
                // set.
                m_inclination.PrintingScaleFactor = 2.5f;
                return true;
            });
        }
        /// <summary>
        /// The base columns are written first, then the inclination columns. Each value is added
        /// under a column name with the given type.
        /// </summary>
        protected override void FillMeasurementTable(DataRow row)
        {
            base.FillMeasurementTable(row);
            AddColumnAndValue(m_tblMeasurement, row, "DeltaAlt", m_type_double, m_inclination.MeasDeltaAlt);
            AddColumnAndValue(m_tblMeasurement, row, "CalcInc", m_type_double, m_inclination.MeasurementInc);
            AddColumnAndValue(m_tblMeasurement, row, "PipeDeltaAlt", m_type_double, m_inclination.PipeDeltaAlt);
            AddColumnAndValue(m_tblMeasurement, row, "PipeCalcInc", m_type_double, m_inclination.PipeInc);
            AddColumnAndValue(m_tblMeasurement, row, "ReqInc", m_type_double, m_inclination.ReqInc);
            AddColumnAndValue(m_tblMeasurement, row, "StartAlt", m_type_double, m_inclination.StartAlt);
            AddColumnAndValue(m_tblMeasurement, row, "EndAlt", m_type_double, m_inclination.EndAlt);
            // Fi, FPipe and SackSum are written as the constant 0, and PipeClass as an empty
            // string. None of these values is taken from the inclination.
            AddColumnAndValue(m_tblMeasurement, row, "Fi", m_type_double, 0);
            AddColumnAndValue(m_tblMeasurement, row, "FPipe", m_type_double, 0);
            AddColumnAndValue(m_tblMeasurement, row, "SackSum", m_type_double, 0);
            AddColumnAndValue(m_tblMeasurement, row, "PipeClass", m_type_string, "");
            AddColumnAndValue(m_tblMeasurement, row, "ClassA", m_type_double, m_inclination.ClassATolerance);
            AddColumnAndValue(m_tblMeasurement, row, "ClassB", m_type_double, m_inclination.ClassBTolerance);
            AddColumnAndValue(m_tblMeasurement, row, "ClassC", m_type_double, m_inclination.ClassCTolerance);
            // The deviation and highest-point values are added with the string column type, unlike
            // the double columns above.
            AddColumnAndValue(m_tblMeasurement, row, "MaxDeviation", m_type_string, m_inclination.MaxDeviation);
            AddColumnAndValue(m_tblMeasurement, row, "MaxDeviationDistance", m_type_string, m_inclination.MaxDeviationDistance);
            AddColumnAndValue(m_tblMeasurement, row, "MinDeviation", m_type_string, m_inclination.MinDeviation);
            AddColumnAndValue(m_tblMeasurement, row, "MinDeviationDistance", m_type_string, m_inclination.MinDeviationDistance);
            AddColumnAndValue(m_tblMeasurement, row, "HighestPoint", m_type_string, m_inclination.MaxAlt);
        }
        protected override string GetPreviewFileStart()
        {
            return "PreviewInclination";
        }
        #endregion
    }
}
