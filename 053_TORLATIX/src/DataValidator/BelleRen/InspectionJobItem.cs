/*
 * Immutable record of one inspection found for an object: its object key, inspection key, job key
 * and job primary key, all set once by the constructor.
 */
using System;

namespace DataValidator.BelleRen
{
    public class InspectionJobItem
    {
        public readonly string OBJ_Key;
        public readonly string INS_Key;
        public readonly string JOB_Key;
        public readonly Guid JOB_PK;

        public InspectionJobItem(string objKey, string insKey, string jobKey, Guid jobPk)
        {
            OBJ_Key = objKey;
            INS_Key = insKey;
            JOB_Key = jobKey;
            JOB_PK = jobPk;
        }
    }
}
