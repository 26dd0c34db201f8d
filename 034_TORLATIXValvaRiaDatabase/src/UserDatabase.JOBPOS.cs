/*
 * Lists, looks up and creates JOBPOS records and their JobPos business wrappers for UserDatabase.
 * A record can be located by primary key, by job plus position plus type, or by variant plus
 * distance plus item number, optionally with a work group. Each method calls a static JobPos
 * member on m_entity and stores the row count, the wrapper's ObjectState or the caught exception
 * in CurrentState. It then calls DetectError and returns null when anything threw. Callbacks are
 * installed only on wrappers that were built.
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
        /// Returns raw JOBPOS entities for criteria and orderBy, with skip and take passed through.
        /// A null result ends in an error state and a null return.
        /// </summary>
        public JOBPOS[] JOBPOSS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            JOBPOS[] f = null;
            try
            {
                f = TORLATIX.ValvaRia.Business.JobPos.JOBPOSS(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, f.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("JOBPOSS()", criteria, orderBy, skip, take);
            return f;
        }
        /// <summary>
        /// Wraps the entity found for pk in a JobPos. Callbacks are skipped if the lookup or the
        /// constructor throws.
        /// </summary>
        public TORLATIX.ValvaRia.Business.JobPos FindJobPosByPK(Guid pk)
        {
            TORLATIX.ValvaRia.Business.JobPos f = null;
            try
            {
                f = new JobPos(TORLATIX.ValvaRia.Business.JobPos.FindByPK(m_entity, pk));
                CurrentState = f.ObjectState;
                InstallCallBacks(f);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindJobPosByPK()", pk);
            return f;
        }
        /// <summary>
        /// Searches by the job Guid together with the position and type strings, then wraps the
        /// result.
        /// </summary>
        public TORLATIX.ValvaRia.Business.JobPos FindJobPosByJobAndPositionAndType(Guid job, string position, string type)
        {
            JobPos f = null;
            try
            {
                f = new JobPos(JobPos.FindByJobAndPositionAndType(m_entity, job, position, type));
                CurrentState = f.ObjectState;
                InstallCallBacks(f);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindJobPosByJobAndPositionAndType()", job, position, type);
            return f;
        }
        /// <summary>
        /// distance is nullable and is passed unchanged to
        /// JobPos.FindByVariantAndDistanceAndItemNo, so how a null distance matches is decided
        /// there.
        /// </summary>
        public TORLATIX.ValvaRia.Business.JobPos FindJobPosByVariantAndDistanceAndItemNo(Guid variant, decimal? distance, string itemNo)
        {
            JobPos f = null;
            try
            {
                f = new JobPos(JobPos.FindByVariantAndDistanceAndItemNo(m_entity, variant, distance, itemNo));
                CurrentState = f.ObjectState;
                InstallCallBacks(f);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindJobPosByVariantAndDistanceAndItemNo()", variant, distance, itemNo);
            return f;
        }
        /// <summary>
        /// Same search with an extra optional workGroup. Like distance, it is forwarded unchanged
        /// even when null.
        /// </summary>
        public TORLATIX.ValvaRia.Business.JobPos FindJobPosByVariantAndDistanceAndItemNoAndWorkGroup(Guid variant, decimal? distance, string itemNo, Guid? workGroup)
        {
            JobPos f = null;
            try
            {
                f = new JobPos(JobPos.FindByVariantAndDistanceAndItemNoAndWorkGroup(m_entity, variant, distance, itemNo, workGroup));
                CurrentState = f.ObjectState;
                InstallCallBacks(f);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindJobPosByVariantAndDistanceAndItemNo()", variant, distance, itemNo, workGroup);
            return f;
        }
        /// <summary>
        /// Builds a new JobPos from type alone, with no search and no DetectDeleted check.
        /// </summary>
        public TORLATIX.ValvaRia.Business.JobPos NewJobPos(string type = "UKN")
        {
            TORLATIX.ValvaRia.Business.JobPos f = null;
            try
            {
                f = new TORLATIX.ValvaRia.Business.JobPos(type);
                CurrentState = f.ObjectState;
                InstallCallBacks(f);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewJobPos()", type);
            return f;
        }
        /// <summary>
        /// With seekFirst, this searches by job, position and type. Otherwise, or when the found
        /// object is rejected, it builds a new JobPos from the same three values.
        /// </summary>
        public TORLATIX.ValvaRia.Business.JobPos NewJobPos(Guid job, string position, string type = "UKN", bool seekFirst = false)
        {
            JobPos f = null;
            try
            {
                if (seekFirst)
                {
                    f = new JobPos(JobPos.FindByJobAndPositionAndType(this.m_entity, job, position, type));
                }
                // The found JobPos is kept only when DetectDeleted returns true. Without
                // seekFirst, f is still null here.
                if (DetectDeleted("NewJobPos()", f)) { }
                else { f = new JobPos(job, position, type); }
                CurrentState = ((BaseObjects)f).ObjectState;
                InstallCallBacks(f);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewJobPos()", job, position, type);
            return f;
        }
        /// <summary>
        /// Wraps a JOBPOS entity the caller already holds, without querying.
        /// </summary>
        public TORLATIX.ValvaRia.Business.JobPos NewJobPos(JOBPOS obj)
        {
            JobPos f = null;
            try
            {
                f = new JobPos(obj);
                CurrentState = f.ObjectState;
                InstallCallBacks(f);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewJobPos()", obj);
            return f;
        }
        /// <summary>
        /// Actually this Create methode is cast a JOBPOS entity into a JobPos business object
        /// </summary>
        public TORLATIX.ValvaRia.Business.JobPos Cast(JOBPOS obj)
        {
            // Failure handling and callbacks come from NewJobPos(JOBPOS), so a failed cast returns
            // null with an error state.
            return NewJobPos(obj);
        }
    }
}
