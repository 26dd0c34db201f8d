/*
 * Exposes service operations for mandators, project directories, project-user records and host
 * directories. Each one forwards the request to static methods of the Business layer or to
 * BaseObjects, passing the shared m_entity field wherever data is looked up or written. Every
 * operation has the same shape: Trace gets the current method and its arguments, the work runs in
 * a try block, and any exception caught there goes to Error and becomes a result object built from
 * that exception. The finally block then calls Close with false. Lookup and construct operations
 * return a wrapper object and never call Save, while insert, update and delete return an
 * ObjectState and call Save by reference before Close. Callers learn of failures inside the try
 * block from the returned object, not from a thrown exception.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Reflection;
using System.Timers;
using System.Data.Entity.Core.Objects;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataService
{
    #region SystemService

    public sealed partial class SystemService : ISystemService
    {

        #region MANDATOR

        #region NewMandator

        /// <summary>
        /// Returns a stored mandator or builds a new one. With seekFirst true, the result of the
        /// Business FindByKey lookup under name is wrapped first, and only if BaseObjects.IsValid
        /// rejects that wrapper is a new Mandator built from name alone. For example,
        /// NewMandator1("A", true) with a valid match for "A" returns that match, and without one
        /// it ends in new Mandator("A"). This method never calls BaseObjects.Insert or Save, so
        /// storing a new mandator takes a separate InsertMandator call.
        /// </summary>
        public Mandator NewMandator1(string name, Boolean seekFirst)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] {name, seekFirst});
            Mandator Mandator = null;
            try
            {
                // The lookup result is wrapped in a new Mandator before validation, so IsValid
                // always judges the wrapper rather than the raw Business result.
                if (seekFirst) Mandator = new Mandator(TORLATIX.ValvaRia.Business.Mandator.FindByKey(m_entity, name));
                // With seekFirst false no lookup runs, and IsValid is asked about the
                // still-unassigned local before deciding to build from name.
                if (!BaseObjects.IsValid(Mandator)) Mandator = new Mandator(name);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                // Replaces any partial result with a Mandator built from the exception, so the
                // caller must inspect the returned object to tell a failure from a real mandator.
                Mandator = new Mandator(ex);
            }
            finally 
            {
                // Close runs after success and failure alike, with false as in every operation of
                // this class shown here.
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return Mandator;
        }

        /// <summary>
        /// Wraps an already loaded MANDATOR entity without touching m_entity; if the constructor
        /// throws, the caller receives a Mandator built from that exception instead.
        /// </summary>
        public Mandator NewMandator2(MANDATOR _object)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { _object});
            Mandator Mandator = null;
            try
            {
                Mandator = new Mandator(_object);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                Mandator = new Mandator(ex);
            }
            finally 
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return Mandator;
        }


        #endregion

        #region InsertMandator

        /// <summary>
        /// Adds the mandator through BaseObjects.Insert against m_entity and returns the resulting
        /// ObjectState. Save runs in finally whatever the outcome, so when Insert throws, Save is
        /// handed the ObjectState built from the exception rather than an insert result.
        /// </summary>
        public ObjectState InsertMandator(Mandator mandator)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] {mandator});
            ObjectState Result = null;
            try
            {
                Result = BaseObjects.Insert(m_entity, mandator);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                Result = new ObjectState(ex);
            }
            finally
            {
                // Save receives Result by reference and is called before Close, so the state
                // returned is whatever Save leaves in Result, not necessarily what Insert or the
                // catch block produced.
                Save(ref Result);
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return Result;
        }
        #endregion

        #region UpdateMandator

        /// <summary>
        /// Same flow as InsertMandator but through BaseObjects.Update: the update state, or an
        /// exception-built state, is passed by reference to Save, then Close runs.
        /// </summary>
        public ObjectState UpdateMandator(Mandator mandator)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { mandator});
            ObjectState Result = null;
            try
            {
                Result = BaseObjects.Update(m_entity, mandator);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                Result = new ObjectState(ex);
            }
            finally
            {
                Save(ref Result);
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return Result;
        }
        #endregion

        #region DeleteMandator

        /// <summary>
        /// Removes a mandator through the Business Mandator.Delete. It passes undoPoint, user,
        /// workstation and options unchanged and null as the final argument, then follows the same
        /// Save-then-Close sequence as insert and update.
        /// </summary>
        public ObjectState DeleteMandator(Mandator mandator, DateTime undoPoint, String user, String workstation, int options)
        {
            // The trace records every delete argument, including the undo point and the
            // workstation, before any work starts.
            Trace(MethodInfo.GetCurrentMethod(), new object[] { mandator, undoPoint, user, workstation, options});
            ObjectState Result = null;
            try
            {
                Result = TORLATIX.ValvaRia.Business.Mandator.Delete(m_entity, mandator,
                    undoPoint, user, workstation, options, null);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                Result = new ObjectState(ex);
            }
            finally
            {
                Save(ref Result);
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return Result;
        }
        #endregion

        #endregion

        #region PROJDIR

        #region PROJDIRS        

        /// <summary>
        /// Queries project directories through the Business ProjectDir.PROJDIRS and wraps whatever
        /// it returns in a single ProjectDir. Criteria, orderBy, skip and take are forwarded
        /// unchanged; for instance, skip 20 and take 10 reach the business method as 20 and 10, and
        /// their interpretation is left to it. Being a read, it calls only Close in finally, never
        /// Save.
        /// </summary>
        public ProjectDir PROJDIRS(String criteria, String orderBy, int skip, int take)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { criteria, orderBy, skip, take });
            ProjectDir ProjectDir = null;
            try
            {
                ProjectDir = new ProjectDir(TORLATIX.ValvaRia.Business.ProjectDir.PROJDIRS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                ProjectDir = new ProjectDir(ex);
            }
            finally 
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return ProjectDir;
        }

        /// <summary>
        /// Forwards the user to PROJDIRSByUser with null for its last two parameters, so a caller
        /// of this operation has no way to supply those values.
        /// </summary>
        public ProjectDir PROJDIRSByUser(User user)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { user });
            ProjectDir ProjectDir = null;
            try
            {
                ProjectDir = new ProjectDir(TORLATIX.ValvaRia.Business.ProjectDir.PROJDIRSByUser(m_entity, user, null, null));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                ProjectDir = new ProjectDir(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return ProjectDir;
        }

        #endregion

        #region FindProjectDirByPK
        /// <summary>
        /// Looks up one project directory by its Guid primary key and wraps the result. A lookup
        /// exception comes back as a ProjectDir built from the exception.
        /// </summary>
        public ProjectDir FindProjectDirByPK(Guid pk)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] {pk});
            ProjectDir ProjectDir = null;
            try
            {
                ProjectDir = new ProjectDir(TORLATIX.ValvaRia.Business.ProjectDir.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                ProjectDir = new ProjectDir(ex);
            }
            finally 
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return ProjectDir;
        }
        #endregion

        #region FindProjectDirByKey
        /// <summary>
        /// Same as FindProjectDirByPK, but the lookup goes through the Business FindByKey with the
        /// key string, the same lookup NewProjectDir1 uses when seekFirst is true.
        /// </summary>
        public ProjectDir FindProjectDirByKey(String key)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] {key});
            ProjectDir ProjectDir = null;
            try
            {
                ProjectDir = new ProjectDir(TORLATIX.ValvaRia.Business.ProjectDir.FindByKey(m_entity, key));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                ProjectDir = new ProjectDir(ex);
            }
            finally 
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return ProjectDir;
        }
        #endregion

        #region FindProjectDirByServerAndServiceAndDatabase
        /// <summary>
        /// Looks up a project directory by three strings, serverOrPath, service and database, which
        /// are forwarded unchanged and in that order to the Business
        /// FindByServerAndServiceAndDatabase.
        /// </summary>
        public ProjectDir FindProjectDirByServerAndServiceAndDatabase(String serverOrPath, String service, String database)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { serverOrPath, service, database });
            ProjectDir ProjectDir = null;
            try
            {
                ProjectDir = new ProjectDir(TORLATIX.ValvaRia.Business.ProjectDir.FindByServerAndServiceAndDatabase(m_entity, serverOrPath, service, database));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                ProjectDir = new ProjectDir(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return ProjectDir;
        }
        #endregion

        #region NewProjectDir

        /// <summary>
        /// Mirrors NewMandator1 for project directories: with seekFirst true, the FindByKey result
        /// is kept if IsValid accepts it. Otherwise a new ProjectDir is built from key and type.
        /// For example, NewProjectDir1("K", "T", true) with a valid match for "K" returns that
        /// match, so "T" is used only when a new object is constructed. Nothing is inserted or
        /// saved here.
        /// </summary>
        public ProjectDir NewProjectDir1(String key, String type, Boolean seekFirst)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { key, type, seekFirst});
            ProjectDir ProjectDir = null;
            try
            {
                if (seekFirst) ProjectDir = new ProjectDir(TORLATIX.ValvaRia.Business.ProjectDir.FindByKey(m_entity, key));
                // The type argument only matters on this line; a project directory found by key
                // keeps whatever type it already has.
                if (!BaseObjects.IsValid(ProjectDir)) ProjectDir = new ProjectDir(key, type);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                ProjectDir = new ProjectDir(ex);
            }           
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }            
            return ProjectDir;
        }

        /// <summary>
        /// Wraps an existing PROJDIR entity without consulting m_entity; a constructor exception is
        /// turned into an error-carrying ProjectDir.
        /// </summary>
        public ProjectDir NewProjectDir2(PROJDIR _object)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { _object});
            ProjectDir ProjectDir = null;
            try
            {
                ProjectDir = new ProjectDir(_object);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                ProjectDir = new ProjectDir(ex);
            }
            finally 
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return ProjectDir;
        }        
        #endregion

        #region InsertProjectDir

        /// <summary>
        /// Inserts the project directory through BaseObjects.Insert. Save then receives Result by
        /// reference, including an exception-built ObjectState when Insert threw, before Close
        /// runs.
        /// </summary>
        public ObjectState InsertProjectDir(ProjectDir projectDir)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] {projectDir});
            ObjectState Result = null;
            try
            {
                Result = BaseObjects.Insert(m_entity, projectDir);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                Result = new ObjectState(ex);
            }
            finally
            {
                Save(ref Result);
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return Result;
        }
        #endregion

        #region UpdateProjectDir

        /// <summary>
        /// Updates the project directory through BaseObjects.Update and then runs Save by reference
        /// and Close, in that order, as the other write operations do.
        /// </summary>
        public ObjectState UpdateProjectDir(ProjectDir projectDir)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { projectDir});
            ObjectState Result = null;
            try
            {
                Result = BaseObjects.Update(m_entity, projectDir);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                Result = new ObjectState(ex);
            }
            finally
            {
                Save(ref Result);
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return Result;
        }
        #endregion

        #region DeleteProjectDir

        /// <summary>
        /// Deletes through the Business ProjectDir.Delete with the undo point, user, workstation
        /// and options forwarded and null as the last argument. The resulting ObjectState then
        /// passes through Save before Close.
        /// </summary>
        public ObjectState DeleteProjectDir(ProjectDir projectDir, DateTime undoPoint, String user, String workstation, int options)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { projectDir, undoPoint, user, workstation, options});
            ObjectState Result = null;
            try
            {
                Result = TORLATIX.ValvaRia.Business.ProjectDir.Delete(m_entity, projectDir,
                    undoPoint, user, workstation, options, null);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                Result = new ObjectState(ex);
            }
            finally
            {
                Save(ref Result);
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return Result;
        }
        #endregion

        #endregion

        #region PROJUX
        #region PROJUXS        

        /// <summary>
        /// Queries project-user records through the Business ProjectUX.PROJUXS with criteria,
        /// orderBy, skip and take forwarded unchanged. The result is wrapped in one ProjectUX, and
        /// no Save call is made.
        /// </summary>
        public ProjectUX PROJUXS(String criteria, String orderBy, int skip, int take)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { criteria, orderBy, skip, take });
            ProjectUX projectUX = null;
            try
            {
                projectUX = new ProjectUX(TORLATIX.ValvaRia.Business.ProjectUX.PROJUXS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                projectUX = new ProjectUX(ex);
            }
            finally 
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return projectUX;
        }
        #endregion

        #region FindProjectUXByPK
        /// <summary>
        /// Looks up one project-user record by its Guid primary key. As with the other lookups, an
        /// exception becomes a ProjectUX built from it instead of being thrown.
        /// </summary>
        public ProjectUX FindProjectUXByPK(Guid pk)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] {pk});
            ProjectUX projectUX = null;
            try
            {
                projectUX = new ProjectUX(TORLATIX.ValvaRia.Business.ProjectUX.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                projectUX = new ProjectUX(ex);
            }
            finally 
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return projectUX;
        }
        #endregion

        #region FindProjectUXByProjectDirAndUser
        /// <summary>
        /// Finds a record by the pair of Guids, project directory first and user second, forwarded
        /// in that order to the Business FindByProjectDirAndUser. Swapping the two arguments would
        /// search for a different pair.
        /// </summary>
        public ProjectUX FindProjectUXByProjectDirAndUser(Guid projectDir, Guid user)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { projectDir, user});
            ProjectUX projectUX = null;
            try
            {
                projectUX = new ProjectUX(TORLATIX.ValvaRia.Business.ProjectUX.FindByProjectDirAndUser(m_entity, projectDir, user));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                projectUX = new ProjectUX(ex);
            }
            finally 
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return projectUX;
        }
        #endregion

        #region NewProjectUX

        /// <summary>
        /// Returns the record for a project directory and user pair, or a new one. With seekFirst
        /// true the pair is looked up first, and only if IsValid rejects the wrapped result is a
        /// new ProjectUX built from the same two Guids. For example, NewProjectUX1(p, u, false)
        /// skips the lookup and leaves the choice to IsValid on the unassigned local. Storing the
        /// new record takes a separate InsertProjectUX call.
        /// </summary>
        public ProjectUX NewProjectUX1(Guid projectDir, Guid user, Boolean seekFirst)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { projectDir, user, seekFirst});
            ProjectUX projectUX = null;
            try
            {
                if (seekFirst) projectUX = new ProjectUX(TORLATIX.ValvaRia.Business.ProjectUX.FindByProjectDirAndUser(m_entity, projectDir, user));
                if (!BaseObjects.IsValid(projectUX)) projectUX = new ProjectUX(projectDir, user);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                projectUX = new ProjectUX(ex);
            }           
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }            
            return projectUX;
        }

        /// <summary>
        /// Wraps an existing PROJUX entity directly; any constructor exception is returned as a
        /// ProjectUX built from that exception.
        /// </summary>
        public ProjectUX NewProjectUX2(PROJUX _object)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { _object});
            ProjectUX projectUX = null;
            try
            {
                projectUX = new ProjectUX(_object);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                projectUX = new ProjectUX(ex);
            }
            finally 
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return projectUX;
        }
        #endregion

        #region InsertProjectUX

        /// <summary>
        /// Inserts the project-user record through BaseObjects.Insert, then hands Result by
        /// reference to Save and calls Close, whether the insert succeeded or threw.
        /// </summary>
        public ObjectState InsertProjectUX(ProjectUX projectUX)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] {projectUX});
            ObjectState Result = null;
            try
            {
                Result = BaseObjects.Insert(m_entity, projectUX);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                Result = new ObjectState(ex);
            }
            finally
            {
                Save(ref Result);
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return Result;
        }
        #endregion

        #region UpdateProjectUX

        /// <summary>
        /// Updates the project-user record through BaseObjects.Update, followed by the same
        /// Save-by-reference and Close sequence used by every write operation here.
        /// </summary>
        public ObjectState UpdateProjectUX(ProjectUX projectUX)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { projectUX});
            ObjectState Result = null;
            try
            {
                Result = BaseObjects.Update(m_entity, projectUX);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                Result = new ObjectState(ex);
            }
            finally
            {
                Save(ref Result);
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return Result;
        }
        #endregion

        #region DeleteProjectUX

        /// <summary>
        /// Deletes through the Business ProjectUX.Delete, forwarding undoPoint, user, workstation
        /// and options unchanged with null as the final argument. Note that user here is a string,
        /// unlike the Guid user of the lookup methods.
        /// </summary>
        public ObjectState DeleteProjectUX(ProjectUX projectUX, DateTime undoPoint, String user, String workstation, int options)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { projectUX, undoPoint, user, workstation, options});
            ObjectState Result = null;
            try
            {
                Result = TORLATIX.ValvaRia.Business.ProjectUX.Delete(m_entity, projectUX,
                    undoPoint, user, workstation, options, null);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                Result = new ObjectState(ex);
            }
            finally
            {
                Save(ref Result);
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return Result;
        }
        #endregion

        #endregion

        #region HOSTDIR

        #region HOSTDIRS        

        /// <summary>
        /// Queries host directories through the Business HostDir.HOSTDIRS with criteria, orderBy,
        /// skip and take forwarded unchanged, wrapping the result in one HostDir. No Save call is
        /// made.
        /// </summary>
        public HostDir HOSTDIRS(String criteria, String orderBy, int skip, int take)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { criteria, orderBy, skip, take });
            HostDir HostDir = null;
            try
            {
                HostDir = new HostDir(TORLATIX.ValvaRia.Business.HostDir.HOSTDIRS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                HostDir = new HostDir(ex);
            }
            finally 
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return HostDir;
        }


        /// <summary>
        /// Differs from HOSTDIRS only in calling HOSTDIRSSpecial and passing the extra emptyItem
        /// flag through unchanged, so the flag's effect is decided entirely by that business
        /// method.
        /// </summary>
        public HostDir HOSTDIRSSpecial(String criteria, String orderBy, int skip, int take, Boolean emptyItem)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { criteria, orderBy, skip, take, emptyItem });
            HostDir HostDir = null;
            try
            {
                HostDir = new HostDir(TORLATIX.ValvaRia.Business.HostDir.HOSTDIRSSpecial(m_entity, criteria, orderBy, skip, take, emptyItem));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                HostDir = new HostDir(ex);
            }
            finally 
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return HostDir;
        }
        #endregion

        #region FindHostDirByPK
        /// <summary>
        /// Looks up one host directory by its Guid primary key; a lookup exception comes back as a
        /// HostDir built from it.
        /// </summary>
        public HostDir FindHostDirByPK(Guid pk)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] {pk});
            HostDir HostDir = null;
            try
            {
                HostDir = new HostDir(TORLATIX.ValvaRia.Business.HostDir.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                HostDir = new HostDir(ex);
            }
            finally 
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return HostDir;
        }
        #endregion

        #region FindHostDirByKey
        /// <summary>
        /// Looks up one host directory by its key string through the Business HostDir.FindByKey. As
        /// with every lookup here, only Close runs in finally and nothing is saved.
        /// </summary>
        public HostDir FindHostDirByKey(String key)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] {key});
            HostDir HostDir = null;
            try
            {
                HostDir = new HostDir(TORLATIX.ValvaRia.Business.HostDir.FindByKey(m_entity, key));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                HostDir = new HostDir(ex);
            }
            finally 
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return HostDir;
        }
        #endregion

        #endregion

    }

    #endregion

}
