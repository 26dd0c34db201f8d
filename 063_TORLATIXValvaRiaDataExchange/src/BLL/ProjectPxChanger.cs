/*
 * Spreads each PROJECTPX row onto every job. Change walks the project rows and CreateJobPx walks
 * the JOB rows. For each pair, MapProjectPxToJobPx adds a JOBPX row linking the job and the
 * participant, unless DoesJobPxAlreadyExist finds one. The project rows are then cleared and all
 * changes committed.
 */
using System;
using System.Data;
using System.Linq;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.DataExchange.BLL
{
    internal class ProjectPxChanger
    {
        private const string PROJECT_PX = "PROJECTPX";
        private const string JOB = "JOB";
        private const string JOB_PX = "JOBPX";

        public void Change(DataSet dataSetUser)
        {
            foreach (DataRow row in dataSetUser.Tables[PROJECT_PX].Rows)
            {
                CreateJobPx(row, dataSetUser);
            }
            // The project rows are removed outright rather than marked deleted. AcceptChanges then
            // commits the new JOBPX rows. For example, 2 project rows for different participants
            // and 3 jobs with no prior JOBPX rows add 6 rows.
            dataSetUser.Tables[PROJECT_PX].Rows.Clear();
            dataSetUser.AcceptChanges();
        }

        private void CreateJobPx(DataRow projectPx, DataSet dataSetUser)
        {
            foreach (DataRow row in dataSetUser.Tables[JOB].Rows)
            {
                MapProjectPxToJobPx(projectPx, row, dataSetUser);
            }
        }

        private void MapProjectPxToJobPx(DataRow projectPx, DataRow job, DataSet dataSetUser)
        {
            // The check also sees rows added earlier in this run. So two project rows for the same
            // participant give one JOBPX row per job, with type and timestamp taken from the
            // first.
            if (DoesJobPxAlreadyExist(projectPx, job, dataSetUser))
                return;
            DataRow newJobPx = dataSetUser.Tables[JOB_PX].NewRow();
            newJobPx["JPX_PK"] = Guid.NewGuid();
            newJobPx["JPX_Job_FK"] = job["JOB_PK"];
            newJobPx["JPX_Participant_REF"] = projectPx["PPX_Participant_REF"];
            newJobPx["JPX_Type"] = projectPx["PPX_Type"];
            newJobPx["JPX_TimeStamp"] = projectPx["PPX_TimeStamp"];
            dataSetUser.Tables[JOB_PX].Rows.Add(newJobPx);
        }

        private bool DoesJobPxAlreadyExist(DataRow projectPx, DataRow job, DataSet dataSetUser)
        {
            // A match needs the same job key and a non-null participant reference equal to the
            // project row's.
            var jobPx = dataSetUser.Tables[JOB_PX].AsEnumerable()
                              .Where(jobpx => jobpx.Field<Guid>("JPX_Job_FK") == (Guid)job["JOB_PK"]
                                           && jobpx["JPX_Participant_REF"] != DBNull.Value
                                           && jobpx.Field<Guid>("JPX_Participant_REF") == (Guid)projectPx["PPX_Participant_REF"])
                              .FirstOrDefault();
            if (jobPx != null)
                return true;
            return false;
        }
    }
}
