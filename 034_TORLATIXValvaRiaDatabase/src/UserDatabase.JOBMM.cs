/*
 * Lists JOBPOSMM entities for UserDatabase through JobPosMM.JOBPOSMMS, passing criteria, orderBy,
 * skip and take through unchanged. The row count, or the caught exception, is recorded in
 * CurrentState before DetectError runs.
 */
using TORLATIX;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.Database
{
    public partial class UserDatabase
    {
        public JOBPOSMM[] JOBPOSMMS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            JOBPOSMM[] f = null;
            try
            {
                f = TORLATIX.ValvaRia.Business.JobPosMM.JOBPOSMMS(m_entity, criteria, orderBy, skip, take);
                // A null query result makes Length throw, which ends in the error state and a null
                // return.
                CurrentState = new ObjectState(true, f.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("JOBPOSMMS()", criteria, orderBy, skip, take);
            return f;
        }
    }
}
