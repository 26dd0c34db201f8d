/*
 * Supplies column values for a node inspection as strings by column name. Job columns are read
 * from the linked job and all others from the inspection.
 */
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene.Creators.ViewModels
{
    public class NodeInspectionViewModel
    {
        public NODINSP Inspection { get; private set; }
        public JOB Job { get; private set; }

        public NodeInspectionViewModel(NODINSP inspection, JOB job)
        {
            Inspection = inspection;
            Job = job;
        }

        /// <summary>
        /// A name starting with "INS_Job_FK" or the job table prefix is routed to the job;
        /// Convert.ToString turns a null value into an empty string.
        /// </summary>
        public string GetValue(string columnName)
        {
            if (columnName.StartsWith("INS_Job_FK") || columnName.StartsWith(BaseObjects<TORLATIX.ValvaRia.Business.Job, JOB>.TABLE_PREFIX))
            {
                return GetJobValue(columnName);
            }
            else
            {
                return Convert.ToString(Inspection.GetValue(columnName));
            }
        }

        private string GetJobValue(string columnName)
        {
            if (Job == null)
            {
                return string.Empty;
            }

            // "INS_Job_FK" maps to JOB_Key, and "INS_Job_FK.X" is cut to "X". With no job the
            // result is empty.
            var propName = columnName == "INS_Job_FK" ? "JOB_Key" : columnName.Contains(".") ? columnName.Remove(0, "INS_Job_FK".Length + 1) : columnName;
            return Convert.ToString(Job.GetValue(propName));
        }
    }
}
