/*
 * Provides UserDatabase methods to list, look up and create six kinds of job-related records, each
 * delegating to static finders on its business class. Every method does its work inside a try
 * block and stores the outcome in CurrentState. That outcome is a success state with a row count
 * for list queries, the wrapper's own ObjectState for single records, or an exception state when
 * something throws. DetectError is then called with the method label and the arguments, whether or
 * not the work succeeded. Single-record methods pass the entity context m_entity to a finder, wrap
 * the returned row, and call InstallCallBacks on the wrapper before returning it.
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
        #region JobPX

        /// <summary>
        /// Returns raw entity rows rather than wrappers, so no callbacks are installed on them. The
        /// criteria, orderBy, skip and take values go unchanged to JobPX.JOBPXS, and that finder
        /// decides what empty strings and zero counts mean.
        /// </summary>
        public c.JOBPX[] JOBPXS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            c.JOBPX[] result = null;
            try
            {
                result = JobPX.JOBPXS(m_entity, criteria, orderBy, skip, take);

                // The success state records how many rows came back. If the finder returned null
                // without throwing, reading Length throws here, the catch turns that into an
                // exception state, and the method returns null.
                this.CurrentState = new ObjectState(true, result.Length);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            // Runs after both the success path and the failure path, receiving the label and every
            // argument, so it sees whichever CurrentState was set just above.
            DetectError("JOBPXS()", criteria, orderBy, skip, take);

            return result;
        }

        /// <summary>
        /// The finder's row is always passed through the JobPX constructor, and the wrapper's own
        /// ObjectState becomes CurrentState. How a missing key is reported therefore depends on
        /// that constructor.
        /// </summary>
        public JobPX FindJobPXByPK(Guid pk)
        {
            JobPX result = null;
            try
            {
                result = new JobPX(JobPX.FindByPK(m_entity, pk));
                this.CurrentState = result.ObjectState;
                // Callbacks are installed only after CurrentState is set. If this call throws,
                // result is already assigned, so the wrapper is returned alongside an exception
                // state.
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("FindJobPXByPK()", pk);

            return result;
        }

        /// <summary>
        /// Looks up the link by job, participant and the asType string in a single finder call,
        /// then follows the same wrap, state and callback sequence as the primary-key lookup.
        /// </summary>
        public JobPX FindJobPXByJobAndParticipant(Guid job, Guid participant, string asType)
        {
            JobPX result = null;
            try
            {
                result = new JobPX(JobPX.FindByJobAndParticipant(m_entity, job, participant, asType));
                this.CurrentState = result.ObjectState;
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("FindJobPXByJobAndParticipant()", job, participant, asType);

            return result;
        }

        /// <summary>
        /// Creates a link for the given job, participant and asType, or with seekFirst first tries
        /// to reuse an existing row for the same three values.
        /// </summary>
        public JobPX NewJobPX(Guid job, Guid participant, string asType, bool seekFirst = false)
        {
            JobPX result = null;
            try
            {
                // Without seekFirst, result stays null here, and only the DetectDeleted check
                // below decides whether a new wrapper is built.
                if (seekFirst)
                    result = new JobPX(JobPX.FindByJobAndParticipant(m_entity, job, participant, asType));
                // A fresh wrapper replaces result whenever DetectDeleted returns false; when it
                // returns true, the row found by the lookup is kept. Example: with seekFirst true
                // and a found row for which DetectDeleted returns true, that existing row is
                // returned with its own ObjectState.
                if (!DetectDeleted("NewJobPX()", result))
                    result = new JobPX(job, participant, asType);
                this.CurrentState = result.ObjectState;
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("NewJobPX()", job, participant, asType, seekFirst);

            return result;
        }

        /// <summary>
        /// Wraps a row the caller already holds, such as one from JOBPXS, so it gets callbacks and
        /// a state like any looked-up record.
        /// </summary>
        public JobPX NewJobPX(c.JOBPX obj)
        {
            JobPX result = null;
            try
            {
                result = new JobPX(obj);
                this.CurrentState = result.ObjectState;
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("NewJobPX()", obj);

            return result;
        }
        /// <summary>
        /// Behaves exactly like NewJobPX(obj). The overload is chosen by the row's type, which is
        /// how each record kind here can have its own Cast.
        /// </summary>
        public JobPX Cast(c.JOBPX obj) { return NewJobPX(obj); }
        #endregion //JobPX

        #region JobGPX
        /// <summary>
        /// Same pattern as JOBPXS for the group link rows: it returns entity rows without wrappers
        /// or callbacks and records the row count in CurrentState.
        /// </summary>
        public c.JOBGPX[] JOBGPXS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            c.JOBGPX[] result = null;
            try
            {
                result = JobGPX.JOBGPXS(m_entity, criteria, orderBy, skip, take);

                this.CurrentState = new ObjectState(true, result.Length);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("JOBGPXS()", criteria, orderBy, skip, take);

            return result;
        }

        public JobGPX FindJobGPXByPK(Guid pk)
        {
            JobGPX result = null;
            try
            {
                result = new JobGPX(JobGPX.FindByPK(m_entity, pk));
                this.CurrentState = result.ObjectState;
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("FindJobGPXByPK()", pk);

            return result;
        }

        /// <summary>
        /// The lookup key combines the job with the work group and work process identifiers, all
        /// three passed straight to JobGPX.FindByJobAndGroupAndProcess.
        /// </summary>
        public JobGPX FindJobGPXByJobAndGroupAndProcess(Guid job, Guid workGroup, Guid workProc)
        {
            JobGPX result = null;
            try
            {
                result = new JobGPX(JobGPX.FindByJobAndGroupAndProcess(m_entity, job, workGroup, workProc));
                this.CurrentState = result.ObjectState;
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("FindJobGPXByJobAndGroupAndProcess()", job, workGroup, workProc);

            return result;
        }

        /// <summary>
        /// Builds the wrapper directly from the login string, with no finder call beforehand, so
        /// each call yields a new group link wrapper.
        /// </summary>
        public JobGPX NewJobGPX(string login = "<New Login>", bool seekFirst = false)
        {
            JobGPX result = null;
            try
            {
                result = new JobGPX(login);
                this.CurrentState = result.ObjectState;
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("NewJobGPX()", login, seekFirst);
            
            return result;
        }

        /// <summary>
        /// Wraps a group link row the caller already holds, giving it callbacks and taking its
        /// state into CurrentState.
        /// </summary>
        public JobGPX NewJobGPX(c.JOBGPX obj)
        {
            JobGPX result = null;
            try
            {
                result = new JobGPX(obj);
                this.CurrentState = result.ObjectState;
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("NewJobGPX()", obj);

            return result;
        }
        public JobGPX Cast(c.JOBGPX obj) { return NewJobGPX(obj); }

        #endregion //JobGPX


        #region JobObjX
        /// <summary>
        /// List query for object link rows. It returns raw rows and a row count, and follows the
        /// same null and failure handling as JOBPXS.
        /// </summary>
        public c.JOBOBJX[] JOBOBJXS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            c.JOBOBJX[] result = null;
            try
            {
                result = JobObjX.JOBOBJXS(m_entity, criteria, orderBy, skip, take);

                this.CurrentState = new ObjectState(true, result.Length);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("JOBOBJXS()", criteria, orderBy, skip, take);

            return result;
        }

        public JobObjX FindJobObjXByPK(Guid pk)
        {
            JobObjX result = null;
            try
            {
                result = new JobObjX(JobObjX.FindByPK(m_entity, pk));
                this.CurrentState = result.ObjectState;
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("FindJobObjXByPK()", pk);

            return result;
        }

        /// <summary>
        /// The type, job and object identifiers go to JobObjX.FindByByJobAndGroupAndProcess.
        /// NewJobObjX uses the same finder for its seekFirst path, so both paths match rows in the
        /// same way.
        /// </summary>
        public JobObjX FindJobObjXByTypeAndJobAndObject(string type, Guid job, Guid _object)
        {
            JobObjX result = null;
            try
            {
                result = new JobObjX(JobObjX.FindByByJobAndGroupAndProcess(m_entity, type, job, _object));
                this.CurrentState = result.ObjectState;
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("FindJobObjXByTypeAndJobAndObject()", type, job, _object);

            return result;
        }

        /// <summary>
        /// Follows the NewJobPX pattern: an optional lookup by type, job and object, then a fresh
        /// wrapper unless DetectDeleted returns true for the row found.
        /// </summary>
        public JobObjX NewJobObjX(string type, Guid job, Guid _object, bool seekFirst = false)
        {
            JobObjX result = null;
            try
            {
                if (seekFirst)
                    result = new JobObjX(JobObjX.FindByByJobAndGroupAndProcess(m_entity, type, job, _object));
                if (!DetectDeleted("NewJobObjX()", result))
                    result = new JobObjX(type, job, _object);
                this.CurrentState = result.ObjectState;
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("NewJobObjX()", type, job, _object, seekFirst);

            return result;
        }

        /// <summary>
        /// Builds a wrapper from the type alone, without job or object identifiers and without any
        /// lookup.
        /// </summary>
        public JobObjX NewJobObjX(string type)
        {
            JobObjX result = null;
            try
            {
                result = new JobObjX(type);
                this.CurrentState = result.ObjectState;
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("NewJobObjX()", type);

            return result;
        }

        /// <summary>
        /// Wraps an object link row the caller already holds.
        /// </summary>
        public JobObjX NewJobObjX(c.JOBOBJX obj)
        {
            JobObjX result = null;
            try
            {
                result = new JobObjX(obj);
                this.CurrentState = result.ObjectState;
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("NewJobObjX()", obj);

            return result;
        }
        public JobObjX Cast(c.JOBOBJX obj) { return NewJobObjX(obj); }

        #endregion //JobObjX

        #region JobHistory
        /// <summary>
        /// List query for job history rows. It returns raw rows with their count in CurrentState,
        /// or null with an exception state.
        /// </summary>
        public c.JOBHIST[] JOBHISTS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            c.JOBHIST[] result = null;
            try
            {
                result = JobHistory.JOBHISTS(m_entity, criteria, orderBy, skip, take);

                this.CurrentState = new ObjectState(true, result.Length);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("JOBHISTS()", criteria, orderBy, skip, take);

            return result;
        }
        public JobHistory FindJobHistoryByPK(Guid pk)
        {
            JobHistory result = null;
            try
            {
                result = new JobHistory(JobHistory.FindByPK(m_entity, pk));
                this.CurrentState = result.ObjectState;
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("FindJobHistoryByPK()", pk);

            return result;
        }

        /// <summary>
        /// Matches on type and the nullable enteringDate. A null date is passed to
        /// FindByTypeAndDate as it is, so how null matches is that finder's rule.
        /// </summary>
        public JobHistory FindJobHistoryByTypeAndDate(string type, DateTime? enteringDate)
        {
            JobHistory result = null;
            try
            {
                result = new JobHistory(JobHistory.FindByTypeAndDate(m_entity, type, enteringDate));
                this.CurrentState = result.ObjectState;
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("FindJobHistoryByTypeAndDate()", type, enteringDate);

            return result;
        }

        /// <summary>
        /// Same as the type-and-date lookup, but the job key is also passed to the finder to narrow
        /// the match to one job.
        /// </summary>
        public JobHistory FindJobHistoryByJobAndTypeAndDate(Guid job, string type, DateTime? enteringDate)
        {
            JobHistory result = null;
            try
            {
                result = new JobHistory(JobHistory.FindByJobAndTypeAndDate(m_entity, job, type, enteringDate));
                this.CurrentState = result.ObjectState;
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("FindJobHistoryByJobTypeAndDate()", job, type, enteringDate);

            return result;
        }

        /// <summary>
        /// Calls no finder, so every call builds a new wrapper. Type and status default to "UKN",
        /// and enteringDate stays null unless the caller supplies it.
        /// </summary>
        public JobHistory NewJobHistory(string shortText = "New History", string type = "UKN", string status = "UKN", DateTime? enteringDate = null)
        {
            JobHistory result = null;
            try
            {
                result = new JobHistory(shortText, type, status, enteringDate);
                this.CurrentState = result.ObjectState;
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("NewJobHistory()", shortText, type, status, enteringDate);

            return result;
        }

        /// <summary>
        /// Wraps a history row the caller already holds.
        /// </summary>
        public JobHistory NewJobHistory(c.JOBHIST obj)
        {
            JobHistory result = null;
            try
            {
                result = new JobHistory(obj);
                this.CurrentState = result.ObjectState;
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("NewJobHistory()", obj);

            return result;
        }
        public JobHistory Cast(c.JOBHIST obj) { return NewJobHistory(obj); }
        #endregion //JobHistory

        #region JobInvoice
        /// <summary>
        /// List query for invoice rows, with the same row-count state and null-on-failure behaviour
        /// as the other list methods.
        /// </summary>
        public c.JOBINVOICE[] JOBINVOICES(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            c.JOBINVOICE[] result = null;
            try
            {
                result = JobInvoice.JOBINVOICES(m_entity, criteria, orderBy, skip, take);

                this.CurrentState = new ObjectState(true, result.Length);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("JOBINVOICES()", criteria, orderBy, skip, take);

            return result;
        }

        public JobInvoice FindJobInvoiceByPK(Guid pk)
        {
            JobInvoice result = null;
            try
            {
                result = new JobInvoice(JobInvoice.FindByPK(m_entity, pk));
                this.CurrentState = result.ObjectState;
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("FindJobInvoiceByPK()", pk);

            return result;
        }

        /// <summary>
        /// Finds an invoice by job, key and type together, so the same key and type under another
        /// job does not match.
        /// </summary>
        public JobInvoice FindJobInvoiceByJobAndKeyAndType(Guid job, string key, string type)
        {
            JobInvoice result = null;
            try
            {
                result = new JobInvoice(JobInvoice.FindByJobAndKeyAndType(m_entity, job, key, type));
                this.CurrentState = result.ObjectState;
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("FindJobInvoiceByJobAndKeyAndType()", job, key, type);

            return result;
        }

        /// <summary>
        /// With seekFirst, the lookup uses only key and type through FindByKeyAndType, with no job,
        /// so it can match an invoice from any job. The new wrapper is also built from key and type
        /// alone.
        /// </summary>
        public JobInvoice NewJobInvoice(string key = "New Job Invoice", string type = "UKN", bool seekFirst = false)
        {
            JobInvoice result = null;
            try
            {
                // When seekFirst is false, result remains null going into the DetectDeleted check
                // below.
                if (seekFirst)
                    result = new JobInvoice(JobInvoice.FindByKeyAndType(m_entity, key, type));
                if (!DetectDeleted("NewJobInvoice()", result))
                    result = new JobInvoice(key, type);
                this.CurrentState = result.ObjectState;
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("NewJobInvoice()", key, type, seekFirst);

            return result;
        }

        public JobInvoice NewJobInvoice(c.JOBINVOICE obj)
        {
            JobInvoice result = null;
            try
            {
                result = new JobInvoice(obj);
                this.CurrentState = result.ObjectState;
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("NewJobInvoice()", obj);

            return result;
        }
        public JobInvoice Cast(c.JOBINVOICE obj) { return NewJobInvoice(obj); }


        #endregion //JobInvoice

        #region JobInvPos
        /// <summary>
        /// List query for invoice position rows; it returns raw rows and records their count.
        /// </summary>
        public c.JOBINVPOS[] JOBINVPOSS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            c.JOBINVPOS[] result = null;
            try
            {
                result = JobInvPos.JOBINVPOSS(m_entity, criteria, orderBy, skip, take);

                this.CurrentState = new ObjectState(true, result.Length);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("JOBINVPOSS()", criteria, orderBy, skip, take);

            return result;
        }

        public JobInvPos FindJobInvPosByPK(Guid pk)
        {
            JobInvPos result = null;
            try
            {
                result = new JobInvPos(JobInvPos.FindByPK(m_entity, pk));
                this.CurrentState = result.ObjectState;
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("FindJobInvPosByPK()", pk);

            return result;
        }

        /// <summary>
        /// The nullable job position key is passed to the finder unchanged, together with the
        /// invoice key and type.
        /// </summary>
        public JobInvPos FindJobInvPosByInvoiceAndTypeAndJobPos(Guid invoice, string type, Guid? jobpos)
        {
            JobInvPos result = null;
            try
            {
                result = new JobInvPos(JobInvPos.FindByInvoiceAndTypeAndJobPos(m_entity, invoice, type, jobpos));
                this.CurrentState = result.ObjectState;
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("FindJobInvPosByInvoiceAndTypeAndJobPos()", invoice, type, jobpos);

            return result;
        }

        /// <summary>
        /// With seekFirst, the lookup uses type and the nullable job position only, not an invoice.
        /// A new wrapper built from the same two values replaces it unless DetectDeleted returns
        /// true.
        /// </summary>
        public JobInvPos NewJobInvPos(string type = "UKN", Guid? jobpos = null, bool seekFirst = false)
        {
            JobInvPos result = null;
            try
            {
                if (seekFirst)
                    result = new JobInvPos(JobInvPos.FindByTypeAndJobPos(m_entity, type, jobpos));
                if (!DetectDeleted("NewJobInvPos()", result))
                    result = new JobInvPos(type, jobpos);
                this.CurrentState = result.ObjectState;
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("NewJobInvPos()", type, jobpos, seekFirst);

            return result;
        }

        /// <summary>
        /// Wraps an invoice position row the caller already holds, giving it callbacks and taking
        /// its ObjectState into CurrentState.
        /// </summary>
        public JobInvPos NewJobInvPos(c.JOBINVPOS obj)
        {
            JobInvPos result = null;
            try
            {
                result = new JobInvPos(obj);
                this.CurrentState = result.ObjectState;
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }
            DetectError("NewJobInvPos()", obj);

            return result;
        }

        #endregion //JobInvPos
    }
}
