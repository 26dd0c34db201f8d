/*
 * Exposes trash-bin and version records through the service by wrapping static calls on UserTrash
 * and UserVers that run against the shared m_entity context. Every public method follows the same
 * path: Trace logs the call, the business call runs inside try, any exception becomes an
 * error-carrying result object instead of being thrown, and Close runs in finally. Write
 * operations (delete, undo, insert, update) call Save after the business call, so pending changes
 * are committed before Close may dispose the context. Both Save and Close act on the context only
 * when m_keepAlive is false, or when Close is forced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using System.Data;
using System.Data.Entity.Core.Objects;

namespace TORLATIX.ValvaRia.DataService
{
    public sealed partial class UserService : IUserService
    {
        #region Trash.
        #region [USRTRASH]TABLE
        /// <summary>
        /// Returns a page of trash records: the criteria and orderBy strings plus skip/take go
        /// unchanged to UserTrash.USRTRASHS, and the result is wrapped in a new UserTrash. On
        /// failure the caller gets a UserTrash built from the exception rather than an exception,
        /// so the returned object must be inspected for an error.
        /// </summary>
        public UserTrash USRTRASHS(string criteria, string orderBy, int skip, int take)
        {
            Trace(MethodBase.GetCurrentMethod().ToString(), criteria, orderBy, skip, take);

            UserTrash objectSet = null;
            try
            {
                objectSet = new UserTrash(UserTrash.USRTRASHS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().ToString(), ex);
                objectSet = new UserTrash(ex);
            }
            finally
            {
                // Passing false means the context is disposed and rebuilt only when keep-alive is
                // off; with keep-alive on it stays open for later calls.
                Close(MethodBase.GetCurrentMethod().ToString(), false);
            }
            return objectSet;
        }

        /// <summary>
        /// Looks up one trash record by its Guid key and wraps it; a failed lookup follows the same
        /// exception-to-object path as the paged query.
        /// </summary>
        public UserTrash FindUserTrashByPK(Guid pk)
        {
            Trace(MethodBase.GetCurrentMethod().ToString(), pk);

            UserTrash objectInstance = null;
            try
            {
                objectInstance = new UserTrash(UserTrash.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().ToString(), ex);
                objectInstance = new UserTrash(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod().ToString(), false);
            }
            return objectInstance;
        }
        #endregion

        #region [USRTRASH]PROC
        /// <summary>
        /// Finds the trash entry for a record by the pair of Guids tableDir and record, rather than
        /// by the trash row's own key.
        /// </summary>
        public UserTrash FindUserTrashByTableDirAndRecord(Guid tableDir, Guid record)
        {
            Trace(MethodBase.GetCurrentMethod().ToString(), tableDir, record);

            UserTrash objectInstance = null;
            try
            {
                objectInstance = new UserTrash(UserTrash.FindUserTrashByTableDirAndRecord(m_entity, tableDir, record));
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().ToString(), ex);
                objectInstance = new UserTrash(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod().ToString(), false);
            }
            return objectInstance;


        }

        /// <summary>
        /// Wraps an already built USRTRASH entity without querying or saving anything; Close is
        /// still called, so with keep-alive off the context is reset even here.
        /// </summary>
        public UserTrash NewUserTrash2(USRTRASH _object)
        {
            Trace(MethodBase.GetCurrentMethod().ToString(), _object);

            UserTrash objectInstance = null;
            try
            {
                objectInstance = new UserTrash(_object);
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().ToString(), ex);
                objectInstance = new UserTrash(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod().ToString(), false);
            }
            return objectInstance;


        }

        #endregion

        #region Method
        /// <summary>
        /// The final default(Guid?) argument passes null to UserTrash.Delete. The undo point, user,
        /// workstation and options are forwarded unchanged.
        /// </summary>
        public ObjectState DeleteUserTrash(UserTrash userTrash, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(MethodBase.GetCurrentMethod().ToString(), userTrash, undoPoint, user, workstation, options);

            ObjectState objectState = null;
            try
            {
                objectState = UserTrash.Delete(m_entity, userTrash, undoPoint, user, workstation, options, default(Guid?));
                // Save runs only when Delete completed. It must come before Close, which may dispose
                // the context. A save failure is reported and returned in objectState.
                Save(ref objectState);
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().ToString(), ex);
                objectState = new ObjectState(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod().ToString(), false);
            }
            return objectState;


        }

        /// <summary>
        /// Restores a deleted object through UserTrash.UndoDelete using the given undo point, then
        /// commits the restore with Save, in the same order as DeleteUserTrash.
        /// </summary>
        public ObjectState UndoUserTrash(BaseObjects _object, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(MethodBase.GetCurrentMethod().ToString(), _object, undoPoint, user, workstation, options);

            ObjectState objectState = null;
            try
            {
                objectState = UserTrash.UndoDelete(m_entity, _object, undoPoint, user, workstation, options);
                Save(ref objectState);
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().ToString(), ex);
                objectState = new ObjectState(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod().ToString(), false);
            }
            return objectState;
        }
        #endregion
        #endregion

        #region Vers.
        #region [USRVER]TABLE
        /// <summary>
        /// Paged query over version records; same contract as USRTRASHS, with an error-carrying
        /// UserVers returned on failure.
        /// </summary>
        public UserVers USRVERS(string criteria, string orderBy, int skip, int take)
        {
            Trace(MethodBase.GetCurrentMethod().ToString(), criteria, orderBy, skip, take);

            UserVers objectSet = null;
            try
            {
                objectSet = new UserVers(UserVers.USRVERS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().ToString(), ex);
                objectSet = new UserVers(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod().ToString(), false);
            }
            return objectSet;
        }
        #endregion

        #region [USRVER]PROC
        /// <summary>
        /// Looks up one version record by its Guid key.
        /// </summary>
        public UserVers FindUserVersByPK(Guid pk)
        {
            Trace(MethodBase.GetCurrentMethod().ToString(), pk);

            UserVers objectInstance = null;
            try
            {
                objectInstance = new UserVers(UserVers.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().ToString(), ex);
                objectInstance = new UserVers(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod().ToString(), false);
            }
            return objectInstance;
        }

        /// <summary>
        /// Looks up a version record by its version string instead of its key.
        /// </summary>
        public UserVers FindUserVersByVersion(string version)
        {
            Trace(MethodBase.GetCurrentMethod().ToString(), version);

            UserVers objectInstance = null;
            try
            {
                objectInstance = new UserVers(UserVers.FindByVersion(m_entity, version));
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().ToString(), ex);
                objectInstance = new UserVers(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod().ToString(), false);
            }
            return objectInstance;
        }

        /// <summary>
        /// Gets or creates a version object without persisting it; InsertUserVers must be called to
        /// store a new one. If seekFirst is true, an existing record is looked up first, and it is
        /// returned only when UserVers.IsValid accepts it. If seekFirst is false, the lookup is
        /// skipped and IsValid receives null. In every case not accepted, a new UserVers is built
        /// from the version string.
        /// </summary>
        public UserVers NewUserVers1(string version, bool seekFirst)
        {
            Trace(MethodBase.GetCurrentMethod().ToString(), version, seekFirst);

            UserVers objectInstance = null;
            try
            {
                if (seekFirst)
                    objectInstance = new UserVers(UserVers.FindByVersion(m_entity, version));

                // This check also covers a lookup that found nothing usable, so a missing version
                // falls through to construction rather than being returned.
                if (!UserVers.IsValid(objectInstance))
                    objectInstance = new UserVers(version);
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().ToString(), ex);
                objectInstance = new UserVers(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod().ToString(), false);
            }
            return objectInstance;
        }

        /// <summary>
        /// Wraps an existing USRVER entity as a UserVers with no database access.
        /// </summary>
        public UserVers NewUserVers2(USRVER _object)
        {
            Trace(MethodBase.GetCurrentMethod().ToString(), _object);

            UserVers objectInstance = null;
            try
            {
                objectInstance = new UserVers(_object);
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().ToString(), ex);
                objectInstance = new UserVers(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod().ToString(), false);
            }
            return objectInstance;
        }
        #endregion

        #region Method
        /// <summary>
        /// Adds the version through UserVers.Insert, then commits. If Save fails, the insert's
        /// ObjectState is replaced by one carrying the save exception.
        /// </summary>
        public ObjectState InsertUserVers(UserVers userVers)
        {
            Trace(MethodBase.GetCurrentMethod().ToString(), userVers);

            ObjectState objectState = null;
            try
            {
                objectState = UserVers.Insert(m_entity, userVers);
                Save(ref objectState);
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().ToString(), ex);
                objectState = new ObjectState(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod().ToString(), false);
            }
            return objectState;
        }

        /// <summary>
        /// Applies changes through UserVers.Update, then commits; failures of either step come back
        /// in the returned ObjectState.
        /// </summary>
        public ObjectState UpdateUserVers(UserVers userVers)
        {
            Trace(MethodBase.GetCurrentMethod().ToString(), userVers);

            ObjectState objectState = null;
            try
            {
                objectState = UserVers.Update(m_entity, userVers);
                Save(ref objectState);
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().ToString(), ex);
                objectState = new ObjectState(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod().ToString(), false);
            }
            return objectState;
        }

        /// <summary>
        /// Unlike DeleteUserTrash, UserVers.Delete receives no extra Guid? argument; the undo point
        /// and caller details are forwarded as given.
        /// </summary>
        public ObjectState DeleteUserVers(UserVers userVers, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(MethodBase.GetCurrentMethod().ToString(), userVers, undoPoint, user, workstation, options);

            ObjectState objectState = null;
            try
            {
                objectState = UserVers.Delete(m_entity, userVers, undoPoint, user, workstation, options);
                Save(ref objectState);
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().ToString(), ex);
                objectState = new ObjectState(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod().ToString(), false);
            }
            return objectState;
        }
        #endregion
        #endregion

        #region Private Methods.
        /// <summary>
        /// The message is built only when both trace and console output are enabled, and it is sent
        /// only if a handler is attached. Each argument is appended followed by ", ", and the
        /// trailing two characters are cut off before sending. For example, method M with arguments
        /// 5 and "x" builds "CALL:M(5, x, " and sends "CALL:M(5, x".
        /// </summary>
        private void Trace(string method, params object[] paramArray)
        {
            if (m_traceEnabled && m_consoleEnabled)
            {
                string message = "CALL:" + method + "(";
                foreach (object o in paramArray)
                {
                    // A null argument concatenates as an empty string, so it appears as an empty
                    // slot between commas.
                    message += o + ", ";
                }

                if (m_onMessage != null)
                    m_onMessage(this, message.Substring(0, message.Length - 2), ConsoleColor.Green, ConsoleColor.Black);
            }
        }

        /// <summary>
        /// Errors are reported whenever console output is enabled, even with tracing off, using a
        /// red background. The format is "ERROR:" + method + ".{" + message + "}", and only the
        /// exception's Message is included, without its stack.
        /// </summary>
        private void Error(string method, Exception err)
        {
            if (m_consoleEnabled)
            {
                string message = "ERROR:" + method + ".{" + err.Message + "}";

                if (m_onMessage != null)
                    m_onMessage(this, message, ConsoleColor.Green, ConsoleColor.Red);
            }
        }

        /// <summary>
        /// Optionally logs the close and the number of tracked entities, then disposes and
        /// reinitialises the entity context unless keep-alive is on and force is false.
        /// </summary>
        private void Close(string method, bool force)
        {
            if (m_traceEnabled && m_consoleEnabled)
            {
                string message = "Close(" + method + ", " + force;

                if (m_onMessage != null)
                {
                    m_onMessage(this, message, ConsoleColor.Green, ConsoleColor.Black);
                    // Counts entries in the Unchanged, Added and Modified states, so Deleted
                    // entries are left out of the logged number; Count() walks the whole sequence,
                    // and this happens only when tracing is on.
                    IEnumerable<ObjectStateEntry> query = m_entity.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified);
                    m_onMessage(this, "ObjectStateManager.GetObjectStateEntries[" + query.Count(), ConsoleColor.Green, ConsoleColor.Black);
                }
            }

            // With keep-alive off, every call ends here, so each service call gets a fresh context
            // from InitEntityDataSource.
            if (!m_keepAlive || force)
            {
                try
                {
                    // A negative repository number means there is no slot in
                    // DataSources.EntityRepository to dispose, so disposal is skipped and only the
                    // re-initialisation runs.
                    if (m_repositoryNumber >= 0)
                    {
                        DataSources.EntityRepository[m_repositoryNumber].RepositoryContext.Dispose();
                        // Clearing the slot after Dispose stops later code from reusing the
                        // disposed context.
                        DataSources.EntityRepository[m_repositoryNumber].RepositoryContext = null;
                    }
                }
                catch (Exception ex)
                {
                    Error("Close- Object dispose", ex);
                }
                // Runs even when disposal threw, because the exception is caught and only reported
                // above.
                InitEntityDataSource(true);
            }
        }

        /// <summary>
        /// Commits only when keep-alive is off; with keep-alive on, this method does nothing and
        /// changes stay pending in the context. AcceptAllChanges runs only if SaveChanges
        /// succeeded. On failure the caller's state is overwritten with an ObjectState holding the
        /// exception, so the business call's earlier result is lost.
        /// </summary>
        private void Save(ref ObjectState state)
        {
            if (!m_keepAlive)
            {
                try
                {
                    m_entity.SaveChanges();
                    m_entity.AcceptAllChanges();
                }
                catch (Exception ex)
                {
                    Error("Save method", ex);
                    state = new ObjectState(ex);
                }
            }
        }
        #endregion
    }
}
