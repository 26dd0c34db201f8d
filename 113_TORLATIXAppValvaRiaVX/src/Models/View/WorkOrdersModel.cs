/*
 * Supplies the jobs and the job variants of the current job for view data. GetObjects chooses
 * between them by the requested entity type.
 */
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using Infragistics.Win.UltraWinDataSource;
using System.Linq;
using System.Data.Entity.Core.Objects.DataClasses;
using System;

namespace TORLATIX.App.ValvaRia.VX.Models.View
{
    public class WorkOrdersModel : BaseModel
    {
        private WCProject _wcProject;

        public WorkOrdersModel(WCProject wcProject)
        {
            _wcProject = wcProject;
        }

        public JOB[] GetJobs()
        {
            // Only undeleted jobs whose type starts with REH are returned, ordered by sort order.
            return _wcProject.UserDatabase.Entity.JOB
                .Where(o => o.JOB_Deleted == null && o.JOB_Type != null && o.JOB_Type.StartsWith("REH") == true)
                .OrderBy(o => o.JOB_SortOrder).ToArray();
        }

        public JOBVAR[] GetJOBVARs()
        {
            var currentObject = (JOB)_wcProject.GetCurrentObject(typeof(JOB), false);
            if (currentObject == null)
            {
                // Returns null when no job is current, whereas an unknown type in GetObjects gives
                // an empty array, so callers must handle both.
                return null;
            }

            // Variants of the current job, undeleted only, oldest date first.
            return _wcProject.UserDatabase.Entity.JOBVAR
                .Where(o => o.JV_Job_FK == currentObject.JOB_PK && o.JV_Deleted == null)
                .OrderBy(o => o.JV_Date).ToArray();
        }

        public EntityObject[] GetObjects(Type type)
        {
            if (type.Equals(typeof(JOB)))
                return GetJobs();
            if (type.Equals(typeof(JOBVAR)))
                return GetJOBVARs();
            return new EntityObject[0];
        }
    }
}
