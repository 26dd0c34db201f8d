/*
 * Gives UserDatabase list, lookup and creation methods for job position cost records, using the
 * same try, CurrentState and DetectError sequence as the other job record methods. The list method
 * returns raw entity rows and stores their count in CurrentState. The other methods wrap a row in
 * JobPosCost, adopt its ObjectState, and install callbacks before returning it.
 */
using System;
using System.Windows.Forms;
using System.Data.Common;
using System.Xml.Serialization;
using System.Windows.Forms.Design;
using System.Data.Entity;
using System.Data.Entity.Core.EntityClient;

using TORLATIX.ValvaRia.Business;
using c = TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Database
{
    public partial class UserDatabase
    {
        public c.JOBPOSCOST[] JOBPOSCOSTS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            c.JOBPOSCOST[] result = null;
            try
            {
                result = JobPosCost.JOBPOSCOSTS(m_entity, criteria, orderBy, skip, take);
                
                // If the finder returns null instead of throwing, reading Length here throws. The
                // catch then records the exception and the method returns null.
                this.CurrentState = new ObjectState(true, result.Length);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("JOBPOSCOSTS()", criteria, orderBy, skip, take);
            
            return result;
        }

        public JobPosCost FindJobPosCostByPK(Guid pk)
        {
            JobPosCost result = null;
            try
            {
                // The row from FindByPK is always wrapped, so whether a missing key counts as an
                // error is reported through the wrapper's ObjectState.
                result = new JobPosCost( JobPosCost.FindByPK(m_entity, pk) );
                this.CurrentState = result.ObjectState;
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("FindJobPosCostByPK()", pk);
            
            return result;
        }

        /// <summary>
        /// Looks up a cost line by its job position key and position string in a single finder
        /// call.
        /// </summary>
        public JobPosCost FindJobPosCostByJobPosAndPosition( Guid pos, string position )
        {
            JobPosCost result = null;
            try
            {
                result = new JobPosCost(JobPosCost.FindByJobPosAndPosition(m_entity, pos, position));
                this.CurrentState = result.ObjectState;
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("FindJobPosCostByJobPosAndPosition()", pos, position);
            
            return result;
        }

        /// <summary>
        /// Creates a wrapper from the type alone, defaulting to "UKN", with no lookup for an
        /// existing row first.
        /// </summary>
        public JobPosCost NewJobPosCost( string type = "UKN" )
        {
            JobPosCost result = null;
            try
            {
                result = new JobPosCost(type);
                this.CurrentState = result.ObjectState;
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("NewJobPosCost()", type);
            
            return result;
        }

        public JobPosCost NewJobPosCost(c.JOBPOSCOST obj)
        {
            JobPosCost result = null;
            try
            {
                result = new JobPosCost(obj);
                this.CurrentState = result.ObjectState;
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("NewJobPosCost()", obj );
            
            return result;
        }
        /// <summary>
        /// Same as NewJobPosCost(obj), picked by the argument being a cost row.
        /// </summary>
        public JobPosCost Cast(c.JOBPOSCOST obj) { return NewJobPosCost(obj); }
     }
}
