/*
 * Lists, looks up and creates JOB records and their Job business wrappers for UserDatabase through
 * static Job members on m_entity. The list methods store the row count in CurrentState.
 * Single-record methods store the Job's ObjectState and attach callbacks. Any exception becomes an
 * error state instead of propagating. DetectError then receives the method label and arguments on
 * both paths, and the method returns null whenever something threw.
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
        /// <summary>
        /// Returns raw JOB entities for criteria and orderBy, with skip and take passed through.
        /// The success state holds the array length, and a null result ends in an error state and a
        /// null return.
        /// </summary>
        public JOB[] JOBS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            JOB[] f = null;
            try
            {
                f = TORLATIX.ValvaRia.Business.Job.JOBS(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, f.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("JOBS()", criteria, orderBy, skip, take);
            return f;
        }
        /// <summary>
        /// Same flow as JOBS, returning the NavigatorObjects projection from
        /// Job.NavigatorShortList.
        /// </summary>
        public TORLATIX.ValvaRia.Business.NavigatorObjects[] JOBNavigatorShortList(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            TORLATIX.ValvaRia.Business.NavigatorObjects[] f = null;
            try
            {
                f = TORLATIX.ValvaRia.Business.Job.NavigatorShortList(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, f.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("JOBNavigatorShortList()", criteria, orderBy, skip, take);
            return f;
        }
        /// <summary>
        /// Same flow, returning the TreeViewObjects projection from Job.TreeViewShortList.
        /// </summary>
        public TORLATIX.ValvaRia.Business.TreeViewObjects[] JOBTreeViewShortList(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            TORLATIX.ValvaRia.Business.TreeViewObjects[] f = null;
            try
            {
                f = TORLATIX.ValvaRia.Business.Job.TreeViewShortList(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, f.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("JOBTreeViewShortList()", criteria, orderBy, skip, take);
            return f;
        }
        /// <summary>
        /// Wraps the entity found for pk in a Job. If the lookup or the constructor throws, null is
        /// returned and no callbacks are installed.
        /// </summary>
        public TORLATIX.ValvaRia.Business.Job FindJobByPK(Guid pk)
        {
            TORLATIX.ValvaRia.Business.Job f = null;
            try
            {
                f = new Job(TORLATIX.ValvaRia.Business.Job.FindByPK(m_entity, pk));
                CurrentState = f.ObjectState;
                InstallCallBacks(f);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindJobByPK()", pk);
            return f;
        }
        /// <summary>
        /// Searches by the key string instead of the primary key and wraps the result the same way.
        /// </summary>
        public TORLATIX.ValvaRia.Business.Job FindJobByKey(string key)
        {
            Job f = null;
            try
            {
                f = new Job(TORLATIX.ValvaRia.Business.Job.FindByKey(m_entity, key));
                CurrentState = f.ObjectState;
                InstallCallBacks(f);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindJobByKey()", key);
            return f;
        }
        /// <summary>
        /// seekFirst searches by key alone. type is used only when a new Job has to be built from
        /// key and type.
        /// </summary>
        public TORLATIX.ValvaRia.Business.Job NewJob(string key = "New Job", string type = "UKN", bool seekFirst = false)
        {
            Job f = null;
            try
            {
                if (seekFirst)
                {
                    f = new Job(Job.FindByKey(this.m_entity, key));
                }
                // The found Job is kept only when DetectDeleted returns true. Without seekFirst, f
                // is null here. Whenever the check returns false, a new Job takes its place.
                if (DetectDeleted("NewJob()", f)) { }
                else { f = new Job(key, type); }
                CurrentState = ((BaseObjects)f).ObjectState;
                InstallCallBacks(f);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewJob()", key, type, seekFirst);
            return f;
        }
        /// <summary>
        /// Wraps a JOB entity the caller already holds, without a query.
        /// </summary>
        public TORLATIX.ValvaRia.Business.Job NewJob(JOB obj)
        {
            TORLATIX.ValvaRia.Business.Job f = null;
            try
            {
                f = new TORLATIX.ValvaRia.Business.Job(obj);
                CurrentState = f.ObjectState;
                InstallCallBacks(f);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewJob()", obj);
            return f;
        }
        /// <summary>
        /// Actually this Create methode is cast a JOB entity into a Job business object
        /// </summary>
        public TORLATIX.ValvaRia.Business.Job Cast(JOB obj)
        {
            // Failure handling and callbacks come from NewJob(JOB), so a failed cast returns null
            // with an error state.
            return NewJob(obj);
        }
    }
}
