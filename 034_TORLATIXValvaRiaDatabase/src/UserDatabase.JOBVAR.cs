/*
 * Lists, looks up and creates JOBVAR records and their JobVariant business wrappers for
 * UserDatabase. Lookups go by primary key, by job plus key, or, inside one creation overload, by
 * key plus type. Every method calls JobVariant members on m_entity and stores the row count, the
 * wrapper's ObjectState or the caught exception in CurrentState. It then calls DetectError and
 * returns null if something threw. The creation overloads differ in which search seekFirst
 * performs before a new wrapper is built.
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
        /// Returns raw JOBVAR entities for criteria and orderBy, with skip and take passed through.
        /// A null result ends in an error state and a null return.
        /// </summary>
        public JOBVAR[] JOBVARS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            JOBVAR[] f = null;
            try
            {
                f = TORLATIX.ValvaRia.Business.JobVariant.JOBVARS(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, f.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("JOBVARS()", criteria, orderBy, skip, take);
            return f;
        }
        /// <summary>
        /// Wraps the entity found for pk in a JobVariant. Callbacks are installed only when that
        /// succeeds.
        /// </summary>
        public TORLATIX.ValvaRia.Business.JobVariant FindJobVariantByPK(Guid pk)
        {
            TORLATIX.ValvaRia.Business.JobVariant f = null;
            try
            {
                f = new JobVariant(TORLATIX.ValvaRia.Business.JobVariant.FindByPK(m_entity, pk));
                CurrentState = f.ObjectState;
                InstallCallBacks(f);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindJobVariantByPK()", pk);
            return f;
        }
        /// <summary>
        /// Searches by the owning job Guid together with the key string, then wraps the result.
        /// </summary>
        public TORLATIX.ValvaRia.Business.JobVariant FindJobVariantByJobAndKey(Guid job, string key)
        {
            JobVariant f = null;
            try
            {
                f = new JobVariant(JobVariant.FindByJobAndKey(m_entity, job, key));
                CurrentState = f.ObjectState;
                InstallCallBacks(f);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindJobVariantByJobAndKey()", job, key);
            return f;
        }
        /// <summary>
        /// seekFirst here searches by key and type, without any job. A new variant is built from
        /// key and type when nothing acceptable is found.
        /// </summary>
        public TORLATIX.ValvaRia.Business.JobVariant NewJobVariant(string key = "<New Job Variant>", string type = "UKN", bool seekFirst = false)
        {
            JobVariant f = null;
            try
            {
                if (seekFirst)
                {
                    f = new JobVariant(JobVariant.FindByKeyAndType(this.m_entity, key, type));
                }
                // The found variant is kept only when DetectDeleted returns true. Without
                // seekFirst, f is null at this point.
                if (DetectDeleted("NewJobVariant()", f)) { }
                else { f = new JobVariant(key, type); }
                CurrentState = ((BaseObjects)f).ObjectState;
                InstallCallBacks(f);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewJobVariant()", key, type);
            return f;
        }
        /// <summary>
        /// seekFirst here searches by job and key. type is used only when a new JobVariant is built
        /// from job, key and type.
        /// </summary>
        public TORLATIX.ValvaRia.Business.JobVariant NewJobVariant(Guid job, string key, string type = "UKN", bool seekFirst = false)
        {
            JobVariant f = null;
            try
            {
                if (seekFirst)
                {
                    f = new JobVariant(JobVariant.FindByJobAndKey(this.m_entity, job, key));
                }
                if (DetectDeleted("NewJobVariant()", f)) { }
                else { f = new JobVariant(job, key, type); }
                CurrentState = ((BaseObjects)f).ObjectState;
                InstallCallBacks(f);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewJobVariant()", job, key, type);
            return f;
        }
        /// <summary>
        /// Wraps a JOBVAR entity the caller already holds, without a query.
        /// </summary>
        public TORLATIX.ValvaRia.Business.JobVariant NewJobVariant(JOBVAR obj)
        {
            JobVariant f = null;
            try
            {
                f = new JobVariant(obj);
                CurrentState = f.ObjectState;
                InstallCallBacks(f);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewJobVariant()", obj);
            return f;
        }
        /// <summary>
        /// Builds a JobVariant with the parameterless constructor, then passes it to DetectDeleted
        /// with an empty label. Only when that check returns false is the first instance replaced
        /// by a second, freshly constructed one.
        /// </summary>
        public TORLATIX.ValvaRia.Business.JobVariant NewJobVariant()
        {
            TORLATIX.ValvaRia.Business.JobVariant f = null;
            try
            {
                f = new TORLATIX.ValvaRia.Business.JobVariant();
                if (DetectDeleted("", f)) { }
                else { f = new TORLATIX.ValvaRia.Business.JobVariant(); }
                CurrentState = f.ObjectState;
                InstallCallBacks(f);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewJobVariant()");
            return f;
        }
        /// <summary>
        /// Actually this Create methode is cast a JOBVAR entity into a JobVariant business object
        /// </summary>
        public TORLATIX.ValvaRia.Business.JobVariant Cast(JOBVAR obj)
        {
            // Failure handling and callbacks come from NewJobVariant(JOBVAR), so a failed cast
            // returns null with an error state.
            return NewJobVariant(obj);
        }
    }
}
