/*
 * Supplies template column values for a section inspection as strings. Job columns are read from
 * the linked job and all others from the inspection.
 */
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Template;
using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene.Creators.ViewModels
{
    public class InspectionViewModel
    {
        public SECINSP Inspection { get; private set; }
        public JOB Job { get; private set; }

        public InspectionViewModel(SECINSP inspection, JOB job)
        {
            Inspection = inspection;
            Job = job;
        }

        /// <summary>
        /// A column counts as a job column if it starts with "INS_Job_FK" or with the job table
        /// prefix.
        /// </summary>
        public string GetValue(TemplateColumn col)
        {
            if (col.BoundProperty.PropertyName.StartsWith("INS_Job_FK") || col.BoundProperty.PropertyName.StartsWith(BaseObjects<TORLATIX.ValvaRia.Business.Job, JOB>.TABLE_PREFIX))
            {
                return GetJobValue(col.BoundProperty.PropertyName);
            }
            else
            {
                return Convert.ToString(Inspection.GetValue(col.BoundProperty.PropertyName));
            }
        }

        private string GetJobValue(string columnName)
        {
            if (Job == null)
            {
                return string.Empty;
            }

            // Bare "INS_Job_FK" maps to JOB_Key. A dotted name drops "INS_Job_FK" plus its dot, so
            // "INS_Job_FK.JOB_Name" becomes "JOB_Name". Other names are used unchanged. A missing
            // job yields an empty string.
            var propName = columnName == "INS_Job_FK" ? "JOB_Key" : columnName.Contains(".") ? columnName.Remove(0, "INS_Job_FK".Length + 1) : columnName;
            return Convert.ToString(Job.GetValue(propName));
        }
    }
}
