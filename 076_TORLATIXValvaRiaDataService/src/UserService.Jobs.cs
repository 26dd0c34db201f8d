/*
 * Exposes the job-related operations of the partial UserService class for four business types
 * (Job, JobPos, JobPX and LateralSection): single-record lookups, factory methods, paged list
 * queries, and insert, update and delete calls. Every method follows the same sequence. It traces
 * its arguments, delegates to a static method on the business type with the shared m_entity field,
 * and calls Close(..., false) in a finally block. The nine insert, update and delete methods also
 * pass their ObjectState result by reference to Save, before Close. Exceptions raised inside a try
 * block are logged through Error and are not rethrown; they come back as an error-carrying
 * instance of the return type, except for the two short-list methods, which return null.
 */
using System;
using System.Linq;

using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;

using System.Data.Entity.Core.Objects;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.ServiceModel;


namespace TORLATIX.ValvaRia.DataService
{
    public sealed partial class UserService : IUserService
    {
        /// <summary>
        /// Returns a single instance of a job
        /// </summary>
        /// <param name="pk"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Job FindJobByPK(Guid pk)
        {
            // Trace sits outside the try block, so an exception thrown by Trace itself is not
            // caught here. The NoInlining attribute keeps this method as its own stack frame, so
            // MethodInfo.GetCurrentMethod reports this method rather than a caller it might
            // otherwise be inlined into.
            Trace(MethodInfo.GetCurrentMethod(), pk);
            Job result = null;

            try 
            {
                // The entity found through the shared m_entity is wrapped in a new Job. The caller
                // always receives a Job object and never a thrown exception from this block, so
                // failures must be detected by inspecting the returned instance.
                result = new Job(Job.FindByPK(m_entity, pk));
            }
            catch(Exception err)
            {
                Error(MethodInfo.GetCurrentMethod(), err);

                // The caught exception is passed to the Job constructor, so the error travels back
                // to the caller inside the result instead of propagating.
                result = new Job(err);
            }
            finally
            {
                // Close runs on both the success and the failure path, after the result has been
                // assigned. No Save call is made because this method only reads.
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Returns a single instance of a job
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Job FindJobByKey(string key)
        {
            Trace(MethodInfo.GetCurrentMethod(), key);
            Job result = null;

            try 
            {
                // Same pattern as the primary-key lookup, but matched by the string key. The key
                // is passed through unchanged, with no null or empty check at this level.
                result = new Job(Job.FindByKey(m_entity, key));
            }
            catch(Exception err)
            {
                Error(MethodInfo.GetCurrentMethod(), err);

                result = new Job(err);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Returns a new job
        /// </summary>
        /// <param name="key"></param>
        /// <param name="type"></param>
        /// <param name="seekFirst"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Job NewJob1(string key, string type, bool seekFirst)
        {
            // Trace records seekFirst together with key and type, so the log shows whether a
            // lookup was requested.
            Trace(MethodInfo.GetCurrentMethod(), key, type, seekFirst);
            Job result = null;

            try 
            {
                // With seekFirst true, an existing job with this key is looked up first and
                // wrapped. With seekFirst false, result is still null at the next line.
                if (seekFirst) result = new Job(Job.FindByKey(m_entity, key));

                // A freshly constructed Job(key, type) replaces result whenever Job.IsValid
                // rejects it. Example: seekFirst true and key "A" matches a stored job that
                // IsValid accepts, so that job is returned. If no accepted match is found, a new
                // Job("A", type) is built instead. When seekFirst is false, null is handed to
                // IsValid, and the new job is created only if IsValid treats null as not valid.
                if (!Job.IsValid(result)) result = new Job(key, type);
            }
            catch(Exception err)
            {
                Error(MethodInfo.GetCurrentMethod(), err);

                // An exception from either the lookup or the constructor ends here, and the caller
                // gets an error-carrying Job rather than a new one.
                result = new Job(err);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Returns a new job
        /// </summary>
        /// <param name="_object"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Job NewJob2(JOB _object)
        {
            Trace(MethodInfo.GetCurrentMethod(), _object);
            Job result = null;

            try 
            {
                // The supplied JOB entity is wrapped directly, without any query through m_entity.
                // Close is still called in finally, the same as for the methods that do read.
                result = new Job(_object);
            }
            catch(Exception err)
            {
                Error(MethodInfo.GetCurrentMethod(), err);

                result = new Job(err);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }
        /// <summary>
        /// Inserts a job to the repository
        /// </summary>
        /// <param name="job"></param>
        /// <returns>Returns a ObjectState instance</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertJob(Job job)
        {
            Trace(MethodInfo.GetCurrentMethod(), job);
            ObjectState result = null;

            try 
            {
                // The value returned by Job.Insert is cast to ObjectState. If that cast fails, the
                // resulting InvalidCastException is caught below like any other failure.
                result = (ObjectState) Job.Insert(m_entity, job);
            }
            catch(Exception err)
            {
                Error(MethodInfo.GetCurrentMethod(), err);

                // On failure, the exception becomes an ObjectState, so Save in finally always
                // receives a non-null result on this path.
                result = new ObjectState(err);
            }
            finally
            {
                // Save is called with the result by reference, so it can alter or replace the
                // ObjectState that is finally returned. It runs after both the success and the
                // error path, and always before Close.
                Save(ref result);
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Updates the specified job from the repository
        /// </summary>
        /// <param name="job"></param>
        /// <returns>Returns a ObjectState instance</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateJob(Job job)
        {
            Trace(MethodInfo.GetCurrentMethod(), job);
           ObjectState result = null;

            try 
            {
                // Mirrors InsertJob, delegating to Job.Update. The returned ObjectState is what
                // Save later receives by reference.
                result = (ObjectState) Job.Update(m_entity, job);
            }
            catch(Exception err)
            {
                Error(MethodInfo.GetCurrentMethod(), err);

                result = new ObjectState(err);
            }
            finally
            {
                // Save comes before Close here as well. If Save or Close throws, that exception
                // leaves the method, because the finally block has no catch of its own.
                Save(ref result);
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Deletes the specified job from the repository
        /// </summary>
        /// <param name="job"></param>
        /// <returns>Returns a ObjectState instance</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteJob(Job job, DateTime undoPoint, string user, string workstation, int options)
        {
            // All five arguments are traced, including the undo point, user, workstation and
            // options that accompany the deletion.
            Trace(MethodInfo.GetCurrentMethod(), job, undoPoint, user, workstation, options);
           ObjectState result = null;

            try 
            {
                // undoPoint, user, workstation and options are forwarded to Job.Delete unchanged.
                // This layer does no range or null checks on them.
                result = (ObjectState) Job.Delete(m_entity, job, undoPoint, user, workstation, options);
            }
            catch(Exception err)
            {
                Error(MethodInfo.GetCurrentMethod(), err);

                result = new ObjectState(err);
            }
            finally
            {
                // Deletion results go through Save by reference, the same as inserts and updates.
                Save(ref result);
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Returns a navigable list of job positions
        /// </summary>
        /// <param name="criteria"></param>
        /// <param name="orderBy"></param>
        /// <param name="skip"></param>
        /// <param name="take"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JobPos JOBPOSS(string criteria, string orderBy, int skip, int take)
        {
            Trace(MethodInfo.GetCurrentMethod(), criteria, orderBy, skip, take);
            JobPos result = null;

            try 
            {
                // criteria, orderBy, skip and take are passed unchanged to JobPos.JOBPOSS, and
                // whatever it returns is wrapped in a single JobPos. Negative or zero skip and
                // take values are not screened here.
                result = new JobPos(JobPos.JOBPOSS(m_entity, criteria, orderBy, skip, take));
            }
            catch(Exception err)
            {
                Error(MethodInfo.GetCurrentMethod(), err);

                // A failed query yields a JobPos built from the exception rather than an empty
                // result.
                result = new JobPos(err);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Returns a single instance of a job position
        /// </summary>
        /// <param name="pk"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JobPos FindJobPosByPK(Guid pk)
        {
            Trace(MethodInfo.GetCurrentMethod(), pk);
            JobPos result = null;

            try 
            {
                // Looks up one job position through m_entity by primary key and wraps the result.
                // Failures come back inside the returned JobPos.
                result = new JobPos(JobPos.FindByPK(m_entity, pk));
            }
            catch(Exception err)
            {
                Error(MethodInfo.GetCurrentMethod(), err);

                result = new JobPos(err);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Returns a new job position
        /// </summary>
        /// <param name="_object"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JobPos NewJobPos2(JOBPOS _object)
        {
            Trace(MethodInfo.GetCurrentMethod(), _object);
            JobPos result = null;

            try 
            {
                // Wraps the given JOBPOS entity without querying m_entity. Any exception raised by
                // the constructor is converted into an error JobPos.
                result = new JobPos(_object);
            }
            catch(Exception err)
            {
                Error(MethodInfo.GetCurrentMethod(), err);

                result = new JobPos(err);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }
        /// <summary>
        /// Inserts a job position to the repository
        /// </summary>
        /// <param name="jobPos"></param>
        /// <returns>Returns a ObjectState instance</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertJobPos(JobPos jobPos)
        {
            Trace(MethodInfo.GetCurrentMethod(), jobPos);
            ObjectState result = null;

            try 
            {
                // Casts the JobPos.Insert result to ObjectState. A cast failure is caught and
                // reported like any other failure.
                result = (ObjectState) JobPos.Insert(m_entity, jobPos);
            }
            catch(Exception err)
            {
                Error(MethodInfo.GetCurrentMethod(), err);

                result = new ObjectState(err);
            }
            finally
            {
                // Save receives the ObjectState by reference after either path, followed by Close.
                Save(ref result);
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Updates the specified job position from the repository
        /// </summary>
        /// <param name="jobPos"></param>
        /// <returns>Returns a ObjectState instance</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateJobPos(JobPos jobPos)
        {
            Trace(MethodInfo.GetCurrentMethod(), jobPos);
           ObjectState result = null;

            try 
            {
                // Delegates to JobPos.Update. The outcome, normal or error, is handed to Save in
                // finally.
                result = (ObjectState) JobPos.Update(m_entity, jobPos);
            }
            catch(Exception err)
            {
                Error(MethodInfo.GetCurrentMethod(), err);

                result = new ObjectState(err);
            }
            finally
            {
                Save(ref result);
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Deletes the specified job position from the repository
        /// </summary>
        /// <param name="jobPos"></param>
        /// <returns>Returns a ObjectState instance</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteJobPos(JobPos jobPos, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(MethodInfo.GetCurrentMethod(), jobPos, undoPoint, user, workstation, options);
           ObjectState result = null;

            try 
            {
                // Forwards the undo point, user, workstation and options to JobPos.Delete as
                // given.
                result = (ObjectState) JobPos.Delete(m_entity, jobPos, undoPoint, user, workstation, options);
            }
            catch(Exception err)
            {
                Error(MethodInfo.GetCurrentMethod(), err);

                result = new ObjectState(err);
            }
            finally
            {
                Save(ref result);
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Returns a navigable list of job participants
        /// </summary>
        /// <param name="criteria"></param>
        /// <param name="orderBy"></param>
        /// <param name="skip"></param>
        /// <param name="take"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JobPX JOBPXS(string criteria, string orderBy, int skip, int take)
        {
            Trace(MethodInfo.GetCurrentMethod(), criteria, orderBy, skip, take);
            JobPX result = null;

            try 
            {
                // Paged query for JobPX. The four paging and filter arguments pass straight to
                // JobPX.JOBPXS, and the result is wrapped in one JobPX.
                result = new JobPX(JobPX.JOBPXS(m_entity, criteria, orderBy, skip, take));
            }
            catch(Exception err)
            {
                Error(MethodInfo.GetCurrentMethod(), err);

                result = new JobPX(err);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Returns a single instance of a job participant
        /// </summary>
        /// <param name="pk"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JobPX FindJobPXByPK(Guid pk)
        {
            Trace(MethodInfo.GetCurrentMethod(), pk);
            JobPX result = null;

            try 
            {
                // Primary-key lookup for JobPX. An exception yields a JobPX that carries the
                // error.
                result = new JobPX(JobPX.FindByPK(m_entity, pk));
            }
            catch(Exception err)
            {
                Error(MethodInfo.GetCurrentMethod(), err);

                result = new JobPX(err);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Returns a single instance of a job participant
        /// </summary>
        /// <param name="job"></param>
        /// <param name="participant"></param>
        /// <param name="asType"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JobPX FindJobPXByJobAndParticipant(Guid job, Guid participant, string asType)
        {
            Trace(MethodInfo.GetCurrentMethod(), job, participant, asType);
            JobPX result = null;

            try 
            {
                // The lookup is keyed by the job Guid, the participant Guid and asType together. A
                // different asType is a separate lookup, even for the same pair of Guids.
                result = new JobPX(JobPX.FindByJobAndParticipant(m_entity, job, participant, asType));
            }
            catch(Exception err)
            {
                Error(MethodInfo.GetCurrentMethod(), err);

                result = new JobPX(err);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Returns a new job participant
        /// </summary>
        /// <param name="job"></param>
        /// <param name="participant"></param>
        /// <param name="asType"></param>
        /// <param name="seekFirst"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JobPX NewJobPX1(Guid job, Guid participant, string asType, bool seekFirst)
        {
            Trace(MethodInfo.GetCurrentMethod(), job, participant, asType, seekFirst);
            JobPX result = null;

            try 
            {
                // When seekFirst is true, this reuses the same three-part lookup as
                // FindJobPXByJobAndParticipant.
                if (seekFirst) result = new JobPX(JobPX.FindByJobAndParticipant(m_entity, job, participant, asType));

                // A new JobPX(job, participant, asType) replaces result whenever JobPX.IsValid
                // rejects it. With seekFirst false, IsValid receives null, so creation depends on
                // how IsValid treats null.
                if (!JobPX.IsValid(result)) result = new JobPX(job, participant, asType);
            }
            catch(Exception err)
            {
                Error(MethodInfo.GetCurrentMethod(), err);

                result = new JobPX(err);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Returns a new job participant
        /// </summary>
        /// <param name="_object"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JobPX NewJobPX2(JOBPX _object)
        {
            Trace(MethodInfo.GetCurrentMethod(), _object);
            JobPX result = null;

            try 
            {
                // Wraps the supplied JOBPX entity with no query. Close still runs in finally.
                result = new JobPX(_object);
            }
            catch(Exception err)
            {
                Error(MethodInfo.GetCurrentMethod(), err);

                result = new JobPX(err);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }
        /// <summary>
        /// Inserts a job participant to the repository
        /// </summary>
        /// <param name="jobPX"></param>
        /// <returns>Returns a ObjectState instance</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertJobPX(JobPX jobPX)
        {
            Trace(MethodInfo.GetCurrentMethod(), jobPX);
            ObjectState result = null;

            try 
            {
                // Casts the JobPX.Insert result to ObjectState. Any exception, including a failed
                // cast, becomes an error ObjectState.
                result = (ObjectState) JobPX.Insert(m_entity, jobPX);
            }
            catch(Exception err)
            {
                Error(MethodInfo.GetCurrentMethod(), err);

                result = new ObjectState(err);
            }
            finally
            {
                // Save takes the result by reference, so the caller gets whatever ObjectState
                // remains after Save.
                Save(ref result);
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Updates the specified job participant from the repository
        /// </summary>
        /// <param name="jobPX"></param>
        /// <returns>Returns a ObjectState instance</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateJobPX(JobPX jobPX)
        {
            Trace(MethodInfo.GetCurrentMethod(), jobPX);
           ObjectState result = null;

            try 
            {
                // Delegates to JobPX.Update. Error handling and the Save-then-Close order match
                // the other update methods.
                result = (ObjectState) JobPX.Update(m_entity, jobPX);
            }
            catch(Exception err)
            {
                Error(MethodInfo.GetCurrentMethod(), err);

                result = new ObjectState(err);
            }
            finally
            {
                Save(ref result);
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Deletes the specified job participant from the repository
        /// </summary>
        /// <param name="jobPX"></param>
        /// <returns>Returns a ObjectState instance</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteJobPX(JobPX jobPX, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(MethodInfo.GetCurrentMethod(), jobPX, undoPoint, user, workstation, options);
           ObjectState result = null;

            try 
            {
                // Forwards the undo point, user, workstation and options to JobPX.Delete
                // unchanged.
                result = (ObjectState) JobPX.Delete(m_entity, jobPX, undoPoint, user, workstation, options);
            }
            catch(Exception err)
            {
                Error(MethodInfo.GetCurrentMethod(), err);

                result = new ObjectState(err);
            }
            finally
            {
                Save(ref result);
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Returns a navigable list of job lateral sections
        /// </summary>
        /// <param name="criteria"></param>
        /// <param name="orderBy"></param>
        /// <param name="skip"></param>
        /// <param name="take"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LateralSection LSS(string criteria, string orderBy, int skip, int take)
        {
            Trace(MethodInfo.GetCurrentMethod(), criteria, orderBy, skip, take);
            LateralSection result = null;

            try 
            {
                // Paged LateralSection query. Criteria and ordering are passed through unchanged,
                // and the result is wrapped in a single LateralSection.
                result = new LateralSection(LateralSection.LSS(m_entity, criteria, orderBy, skip, take));
            }
            catch(Exception err)
            {
                Error(MethodInfo.GetCurrentMethod(), err);

                result = new LateralSection(err);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Returns a collection of NavigatorObjects
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NavigatorObjects[] LSNavigatorShortList(string criteria, string orderBy, int skip, int take)
        {
            Trace(MethodInfo.GetCurrentMethod(), criteria, orderBy, skip, take);
            NavigatorObjects[] result = null;

            try 
            {
                // The array from LateralSection.NavigatorShortList is returned as is, without a
                // wrapper object, so this method has no way to carry an error inside its result.
                result = LateralSection.NavigatorShortList(m_entity, criteria, orderBy, skip, take);
            }
            catch(Exception err)
            {
                Error(MethodInfo.GetCurrentMethod(), err);

                // On failure the caller receives null. The exception is recorded only through
                // Error, so a null return means the query failed here, or that NavigatorShortList
                // itself produced null.
                result = null;
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Returns a collection of TreeViewObjects
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TreeViewObjects[] LSTreeViewShortList(string criteria, string orderBy, int skip, int take)
        {
            Trace(MethodInfo.GetCurrentMethod(), criteria, orderBy, skip, take);
            TreeViewObjects[] result = null;

            try 
            {
                // Returns the TreeViewObjects array from LateralSection.TreeViewShortList
                // directly, using the same paging arguments as the navigator list.
                result = LateralSection.TreeViewShortList(m_entity, criteria, orderBy, skip, take);
            }
            catch(Exception err)
            {
                Error(MethodInfo.GetCurrentMethod(), err);

                // As with the navigator list, a failure surfaces only as a null array plus the
                // logged Error call.
                result = null;
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Returns a single instance of a job lateral section
        /// </summary>
        /// <param name="pk"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LateralSection FindLateralSectionByPK(Guid pk)
        {
            Trace(MethodInfo.GetCurrentMethod(), pk);
            LateralSection result = null;

            try 
            {
                // Primary-key lookup for LateralSection, wrapped in a new instance. Errors come
                // back inside the returned object.
                result = new LateralSection(LateralSection.FindByPK(m_entity, pk));
            }
            catch(Exception err)
            {
                Error(MethodInfo.GetCurrentMethod(), err);

                result = new LateralSection(err);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Returns a single instance of a job lateral section
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LateralSection FindLateralSectionByKey(string key)
        {
            Trace(MethodInfo.GetCurrentMethod(), key);
            LateralSection result = null;

            try 
            {
                // Matches by key alone, without project scope. FindLateralSectionByProjectAndKey
                // is the variant that also takes a project.
                result = new LateralSection(LateralSection.FindByKey(m_entity, key));
            }
            catch(Exception err)
            {
                Error(MethodInfo.GetCurrentMethod(), err);

                result = new LateralSection(err);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Returns a single instance of a job lateral section
        /// </summary>
        /// <param name="project"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LateralSection FindLateralSectionByProjectAndKey(Guid project, string key)
        {
            Trace(MethodInfo.GetCurrentMethod(), project, key);
            LateralSection result = null;

            try 
            {
                // Both the project Guid and the key are passed to FindByProjectAndKey, so the same
                // key can be looked up under different projects.
                result = new LateralSection(LateralSection.FindByProjectAndKey(m_entity, project, key));
            }
            catch(Exception err)
            {
                Error(MethodInfo.GetCurrentMethod(), err);

                result = new LateralSection(err);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Returns a new job lateral section
        /// </summary>
        /// <param name="key"></param>
        /// <param name="type"></param>
        /// <param name="seekFirst"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LateralSection NewLateralSection1(string key, string type, bool seekFirst)
        {
            Trace(MethodInfo.GetCurrentMethod(), key, type, seekFirst);
            LateralSection result = null;

            try 
            {
                // When seekFirst is true, this lookup uses the key without project scope, the same
                // as FindLateralSectionByKey.
                if (seekFirst) result = new LateralSection(LateralSection.FindByKey(m_entity, key));

                // A new LateralSection(key, type) is created whenever LateralSection.IsValid
                // rejects the current result. Example: seekFirst true and no accepted match for
                // key "S1" gives a fresh LateralSection("S1", type). With seekFirst false, null
                // reaches IsValid first.
                if (!LateralSection.IsValid(result)) result = new LateralSection(key, type);
            }
            catch(Exception err)
            {
                Error(MethodInfo.GetCurrentMethod(), err);

                result = new LateralSection(err);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }
	}
}
