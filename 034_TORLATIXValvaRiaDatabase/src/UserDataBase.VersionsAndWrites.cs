/*
 * Looks up and creates UserVers version records, and routes inserts, updates, deletes and
 * undo-deletes of business objects to static handlers chosen by the object's runtime type, all
 * against the entity context m_entity. Most members follow one pattern: the work runs inside try,
 * and the resulting ObjectState goes into CurrentState. If an exception is caught, an ObjectState
 * built from it goes into CurrentState instead. DetectError then runs in finally with the
 * operation name and arguments, so it always sees the final state. Objects handed back are passed
 * to InstallCallBacks. Insert and Update send Participant, _Operator and Equipment to the meta
 * database, while Delete and UndoDelete always work on m_entity and pass along the undo point,
 * user name and workstation name.
 */
using System;
using System.Data.Entity.Core;
using System.Windows.Forms;

using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Business;

namespace TORLATIX.ValvaRia.Database
{
    /// <summary>
    /// UserDatabase 
    /// </summary>
    public partial class UserDatabase : Database, IDisposable
    {
        /*---------- UserVers ------------*/

        #region  UserVers

        /// <summary>
        /// Sucht Version nach Guid.
        /// </summary>
        /// <param name="pk">Guid</param>
        /// <returns></returns>
        public UserVers FindUserVersByPK(Guid pk)
        {
            // Stays null if the lookup or the UserVers constructor throws; a throw after it has
            // been assigned still returns the object, alongside an error state.
            UserVers ver = null;
            try
            {             
                // The USRVER row found by primary key is wrapped in the business type, and the
                // wrapper's own ObjectState becomes the database's CurrentState.
                ver = new UserVers(BaseVersionObjects<UserVers, USRVER>.FindByPK(m_entity, pk));
                CurrentState = ver.ObjectState;
                InstallCallBacks(ver);
                return ver;
            }
            catch (Exception e)
            {
                // Exceptions do not propagate: they become an error state, so callers must check
                // CurrentState or the null return instead of catching.
                CurrentState = new ObjectState(e);
                return ver;
            }
            finally
            {
                // Runs after either branch has set CurrentState, so DetectError judges the real
                // outcome, logged with the searched key.
                DetectError("FindUserVersByPK()", new object[] { pk });
            }
        }


        /// <summary>
        /// Sucht Version nach Version.
        /// </summary>
        /// <param name="version">{Minor}.{Major}.{Build}.{Revision}</param>
        /// <returns></returns>
        public UserVers FindUserVersByVersion(string version)
        {
            // Same null-on-failure contract as FindUserVersByPK.
            UserVers ver = null;
            try
            {
                // Looks up by the version string instead of the key; the rest of the flow matches
                // FindUserVersByPK.
                ver = new UserVers(UserVers.FindByVersion(m_entity, version));
                CurrentState = ver.ObjectState;
                InstallCallBacks(ver);
                return ver;
            }
            catch (Exception e)
            {
                // The version string is kept in the DetectError arguments below, so a failed
                // lookup can be traced to its input.
                CurrentState = new ObjectState(e);
                return ver;
            }
            finally
            {
                DetectError("FindUserVersByVersion()", new object[] { version });
            }
        }

        /// <summary>
        /// Liefert eine neues UserVersObjekt
        /// </summary>
        /// <param name="version">{Minor}.{Major}.{Build}.{Revision}</param>
        /// <param name="seekFirst">Existierenden Datensatz suchen</param>
        /// <returns></returns>
        public UserVers NewUserVers(string version = "1.0.0.0", bool seekFirst = false)
        {
            // Remains null unless seekFirst triggers a lookup, so with seekFirst false
            // DetectDeleted is handed null.
            UserVers ver = null;
            try
            {
                // With seekFirst true an existing row for this version is looked up first.
                if (seekFirst)
                {
                    ver = new UserVers(UserVers.FindByVersion(m_entity, version));
                }
                if (!DetectDeleted("NewUserVers()", ver))
                {
                    ver = new UserVers(version);
                }
                // If DetectDeleted returned true while ver is still null, this dereference throws,
                // and the catch turns it into an error state with a null return.
                CurrentState = ver.ObjectState;
                InstallCallBacks(ver);
                return ver;
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
                return ver;
            }
            finally
            {
                // Both arguments are logged, so the error record shows whether a lookup was
                // attempted.
                DetectError("NewUserVers()", new object[] { version, seekFirst });
            }
        }

        /// <summary>
        /// Liefert eine neues UserVersObjekt
        /// </summary>
        /// <param name="obj">jeweiliges EDM-Objekt</param>
        /// <returns></returns>
        public UserVers NewUserVers(USRVER obj)
        {
            UserVers ver = null;
            try
            {
                // Wraps an entity row the caller already holds, with the same state, callback and
                // error handling as the other factories.
                ver = new UserVers(obj);
                CurrentState = ver.ObjectState;
                InstallCallBacks(ver);
                return ver;
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
                return ver;
            }
            finally
            {
                DetectError("NewUserVers()", new object[] { obj });
            }
        }

        /// <summary>
        /// Liefert ein gekapseltes DatenObjekt
        /// </summary>
        /// <param name="obj">EDM-Objekt</param>
        /// <returns></returns>
        public UserVers Cast(USRVER obj)
        {
            // Only a shorter name for NewUserVers(USRVER); it shares that method's error handling
            // and callback setup.
            return NewUserVers(obj);
        }

        #endregion

        /*----------- Insert ------------*/

        /// <summary>
        /// Session Insert (<paramref name="options"/>)
        /// </summary>
        /// <param name="obj">Objekt</param>
        /// <param name="options">KFT:0 = without commit, 1 = commit</param>
        /// <returns>Objekt</returns>
        public override BaseObjects Insert(BaseObjects obj, int options = Database.COMMIT)
        {
            // A null object skips all work, leaves CurrentState unchanged and is returned as null.
            if (obj != null)
            {
                string operation = "Insert()";
                try
                {
                    Type type = obj.GetType();
                    // Type.Equals is an exact comparison, so a subclass of these three types does
                    // not match and takes the m_entity path below. When MetaDatabase is null,
                    // nothing is inserted and CurrentState keeps its previous value, which finally
                    // then writes onto obj.
                    if (type.Equals(typeof(Participant)) || type.Equals(typeof(_Operator)) || type.Equals(typeof(Equipment)))
                    {
                        if (MetaDatabase != null)
                        {
                            m_metaDatabase.Insert(obj);
                            CurrentState = m_metaDatabase.CurrentState;
                        }
                    }
                    else
                    {
                        // initialize return value
                        obj.ObjectState = null;

                        // execute DB-Operation
                        if (type.Equals(typeof(UserVers)))
                        {
                            // UserVers and Project use their own insert handlers whatever options
                            // is.
                            CurrentState = UserVers.Insert(m_entity, obj);
                        }
                        else if (type.Equals(typeof(Project)))
                        {
                            CurrentState = Project.Insert(m_entity, obj);
                        }
                        else if (type.Equals(typeof(Node)) && options == Database.COMMIT)
                        {
                            // Node and Section reach their own handlers only when options equals
                            // COMMIT; otherwise they fall through to the generic insert. Example:
                            // Insert(node, 0) ends in BaseObjects.Insert, not Node.Insert. No
                            // handler here receives options itself.
                            CurrentState = Node.Insert(m_entity, obj);
                        }
                        else if (type.Equals(typeof(Section)) && options == Database.COMMIT)
                        {
                            CurrentState = Section.Insert(m_entity, obj);
                        }
                        else
                        {
                            // Any type without a branch, and Node or Section without COMMIT, is
                            // inserted by the generic handler.
                            CurrentState = BaseObjects.Insert(m_entity, obj);
                        }
                        // On success the sort order and system data produced by the insert are
                        // copied back onto the caller's object, so it matches the stored row.
                        if (CurrentState.Executed)
                        {
                            obj.SortOrder = CurrentState.SortOrder;
                            obj.SysData = CurrentState.SysData;
                        }
                    }
                }
                catch (Exception e)
                {
                    // The exception state also reaches obj through finally, so callers can check
                    // the object alone.
                    CurrentState = new ObjectState(e);
                }
                finally
                {
                    // DetectError runs first, and obj then always receives CurrentState, including
                    // exception-built and meta-database states.
                    DetectError(operation, new object[] { obj });
                    // pass to object
                    if (obj != null)
                    {
                        // pass to object
                        obj.ObjectState = CurrentState;
                    }
                }
            }
            // The same instance that was passed in is returned, updated in place.
            return obj;
        }

        /*----------- Update ------------*/

        /// <summary>
        /// Session Update (<paramref name="options"/>)
        /// </summary>
        /// <param name="obj">Objekt</param>
        /// <param name="options">KFT:0 = without commit, 1 = commit</param>
        /// <returns>Statusbericht</returns>
        public override bool Update(BaseObjects obj, int options = Database.COMMIT)
        {
            // A null object reports false without touching CurrentState.
            if (obj != null)
            {
                string operation = "Update()";
                try
                {
                    Type type = obj.GetType();
                    // Same meta-database routing and exact type match as Insert. With MetaDatabase
                    // null, the return value is the Executed flag of whatever CurrentState already
                    // held.
                    if (type.Equals(typeof(Participant)) || type.Equals(typeof(_Operator)) || type.Equals(typeof(Equipment)))
                    {
                        if (MetaDatabase != null)
                        {
                            m_metaDatabase.Update(obj);
                            CurrentState = m_metaDatabase.CurrentState;
                        }
                    }
                    else
                    {
                        // initialize return value
                        obj.ObjectState = null;

                        // execute DB-Operation
                        if (type.Equals(typeof(Node)))
                        {
                            // Only Node and Section have dedicated update handlers, called
                            // whatever options is; every other type uses the generic update.
                            // Unlike Insert, this method does not write the resulting state back
                            // onto obj.
                            CurrentState = Node.Update(m_entity, obj);
                        }
                        else if (type.Equals(typeof(Section)))
                        {
                            CurrentState = Section.Update(m_entity, obj);
                        }
                        else
                        {
                            CurrentState = BaseObjects.Update(m_entity, obj);
                        }
                    }
                }
                catch (Exception e)
                {
                    CurrentState = new ObjectState(e);
                }
                finally
                {
                    DetectError(operation, new object[] { obj });
                }
                // The boolean is the only success signal returned; details stay in CurrentState.
                return CurrentState.Executed;
            }
            return false;
        }

        /*----------- Delete ------------*/

        /// <summary>
        /// Session Delete (<paramref name="options"/>)
        /// </summary>
        /// <param name="obj">Objekt</param>
        /// <param name="options">KFT:0 = without commit, 1 = commit</param>
        /// <returns>Statusbericht</returns>
        public override bool Delete(BaseObjects obj, int options = COMMIT, Guid? reference = null)
        {
            if (obj != null)
            {
                string operation = "Delete()";
                try
                {
                    Type type = obj.GetType();
                    // Undo point, user and workstation are read once before dispatch, so whichever
                    // handler runs receives the same values for this deletion.
                    DateTime undoDateTime = UndoPoint;
                    string author = Core.Core.Application.UserName;
                    string workstation= Core.Core.Application.WorkstationName;

                    // initialize return value
                    obj.ObjectState = null;

                    // execute DB-Operation
                    #region ---------------------------- UL.MDLVALUES => RP.XXXX------------------------

                    if (type.Equals(typeof(Project)))
                    {
                        // Each branch calls the static Delete of the exact runtime type with the
                        // shared values and options. There is no meta-database routing here, so
                        // Participant, _Operator and Equipment reach the final else branch.
                        CurrentState = Project.Delete(m_entity, obj, undoDateTime, author, workstation, options);
                    }
                    else if (type.Equals(typeof(ProjectHistory)))
                    {
                        CurrentState = ProjectHistory.Delete(m_entity, obj, undoDateTime, author, workstation, options);
                    }
                    else if (type.Equals(typeof(ProjectPX)))
                    {
                        CurrentState = ProjectPX.Delete(m_entity, obj, undoDateTime, author, workstation, options);
                    }
                    else if (type.Equals(typeof(TechAsset)))
                    {
                        CurrentState = TechAsset.Delete(m_entity, obj, undoDateTime, author, workstation, options);
                    }
                    else if (type.Equals(typeof(TechAssetPX)))
                    {
                        CurrentState = TechAssetPX.Delete(m_entity, obj, undoDateTime, author, workstation, options);
                    }
                    else if (type.Equals(typeof(Docu)))
                    {
                        CurrentState = Docu.Delete(m_entity, obj, undoDateTime, author, workstation, options);
                    }                    
                    else if (type.Equals(typeof(GeoObject)))
                    {
                        CurrentState = GeoObject.Delete(m_entity, obj, undoDateTime, author, workstation, options);
                    }
                    else if (type.Equals(typeof(GeoArea)))
                    {
                        CurrentState = GeoArea.Delete(m_entity, obj, undoDateTime, author, workstation, options);
                    }
                    else if (type.Equals(typeof(GeoAreaAsset)))
                    {
                        CurrentState = GeoAreaAsset.Delete(m_entity, obj, undoDateTime, author, workstation, options);
                    }
                    else if (type.Equals(typeof(_Location)))
                    {
                        CurrentState = _Location.Delete(m_entity, obj, undoDateTime, author, workstation, options);
                    }
                    else if (type.Equals(typeof(_Point)))
                    {
                        CurrentState = _Point.Delete(m_entity, obj, undoDateTime, author, workstation, options);
                    }
                    else if (type.Equals(typeof(Job)))
                    {
                        CurrentState = Job.Delete(m_entity, obj, undoDateTime, author, workstation, options);
                    }
                    else if (type.Equals(typeof(JobPos)))
                    {
                        CurrentState = JobPos.Delete(m_entity, obj, undoDateTime, author, workstation, options);
                    }
                    else if (type.Equals(typeof(JobPX)))
                    {
                        CurrentState = JobPX.Delete(m_entity, obj, undoDateTime, author, workstation, options);
                    }
                    else if (type.Equals(typeof(Node)))
                    {
                        // Of the Node and Sec types, all except NodePX, NodeReport, SecSocket,
                        // SecPX and SecReport also receive the optional reference; no other type
                        // does.
                        CurrentState = Node.Delete(m_entity, obj, undoDateTime, author, workstation, options, reference);
                    }
                    else if (type.Equals(typeof(NodePX)))
                    {
                        CurrentState = NodePX.Delete(m_entity, obj, undoDateTime, author, workstation, options);
                    }
                    else if (type.Equals(typeof(NodePart)))
                    {
                        CurrentState = NodePart.Delete(m_entity, obj, undoDateTime, author, workstation, options, reference);
                    }
                    else if (type.Equals(typeof(NodeEntry)))
                    {
                        CurrentState = NodeEntry.Delete(m_entity, obj, undoDateTime, author, workstation, options, reference);
                    }
                    else if (type.Equals(typeof(NodeBuilding)))
                    {
                        CurrentState = NodeBuilding.Delete(m_entity, obj, undoDateTime, author, workstation, options, reference);
                    }
                    else if (type.Equals(typeof(NodeStatistics)))
                    {
                        CurrentState = NodeStatistics.Delete(m_entity, obj, undoDateTime, author, workstation, options, reference);
                    }
                    else if (type.Equals(typeof(NodeReport)))
                    {
                        CurrentState = NodeReport.Delete(m_entity, obj, undoDateTime, author, workstation, options);
                    }
                    else if (type.Equals(typeof(NodeInspection)))
                    {
                        CurrentState = NodeInspection.Delete(m_entity, obj, undoDateTime, author, workstation, options, reference);
                    }
                    else if (type.Equals(typeof(NodeObservation)))
                    {
                        CurrentState = NodeObservation.Delete(m_entity, obj, undoDateTime, author, workstation, options, reference);
                    }
                    else if (type.Equals(typeof(NodeObsMM)))
                    {
                        CurrentState = NodeObsMM.Delete(m_entity, obj, undoDateTime, author, workstation, options, reference);
                    }
                    else if (type.Equals(typeof(NodeMes)))
                    {
                        CurrentState = NodeMes.Delete(m_entity, obj, undoDateTime, author, workstation, options, reference);
                    }
                    else if (type.Equals(typeof(NodeMesPoint)))
                    {
                        CurrentState = NodeMesPoint.Delete(m_entity, obj, undoDateTime, author, workstation, options, reference);
                    }
                    else if (type.Equals(typeof(Section)))
                    {
                        CurrentState = Section.Delete(m_entity, obj, undoDateTime, author, workstation, options, reference);
                    }
                    else if (type.Equals(typeof(SecSocket)))
                    {
                        CurrentState = SecSocket.Delete(m_entity, obj, undoDateTime, author, workstation, options);
                    }
                    else if (type.Equals(typeof(SecPX)))
                    {
                        CurrentState = SecPX.Delete(m_entity, obj, undoDateTime, author, workstation, options);
                    }
                    else if (type.Equals(typeof(SecStatistics)))
                    {
                        CurrentState = SecStatistics.Delete(m_entity, obj, undoDateTime, author, workstation, options, reference);
                    }
                    else if (type.Equals(typeof(SecReport)))
                    {
                        CurrentState = SecReport.Delete(m_entity, obj, undoDateTime, author, workstation, options);
                    }
                    else if (type.Equals(typeof(SecInspection)))
                    {
                        CurrentState = SecInspection.Delete(m_entity, obj, undoDateTime, author, workstation, options, reference);
                    }
                    else if (type.Equals(typeof(SecObservation)))
                    {
                        CurrentState = SecObservation.Delete(m_entity, obj, undoDateTime, author, workstation, options, reference);
                    }
                    else if (type.Equals(typeof(SecObsMM)))
                    {
                        CurrentState = SecObsMM.Delete(m_entity, obj, undoDateTime, author, workstation, options, reference);
                    }
                    else if (type.Equals(typeof(SecMes)))
                    {
                        CurrentState = SecMes.Delete(m_entity, obj, undoDateTime, author, workstation, options, reference);
                    }
                    else if (type.Equals(typeof(SecMesPoint)))
                    {
                        CurrentState = SecMesPoint.Delete(m_entity, obj, undoDateTime, author, workstation, options, reference);
                    }                    
                    else if (type.Equals(typeof(UserTemplate)))
                    {
                        CurrentState = UserTemplate.Delete(m_entity, obj, undoDateTime, author, workstation, options);
                    }
                    else if (type.Equals(typeof(UserVariant)))
                    {
                        CurrentState = UserVariant.Delete(m_entity, obj, undoDateTime, author, workstation, options);
                    }
                    else if (type.Equals(typeof(UserClass)))
                    {
                        CurrentState = UserClass.Delete(m_entity, obj, undoDateTime, author, workstation, options);
                    }
                    else if (type.Equals(typeof(UserSymbol)))
                    {
                        CurrentState = UserSymbol.Delete(m_entity, obj, undoDateTime, author, workstation, options);
                    }
                    else if (type.Equals(typeof(UserColumn)))
                    {
                        CurrentState = UserColumn.Delete(m_entity, obj, undoDateTime, author, workstation, options);
                    }
                    else if (type.Equals(typeof(UserColExt)))
                    {
                        CurrentState = UserColExt.Delete(m_entity, obj, undoDateTime, author, workstation, options);
                    }
                    else if (type.Equals(typeof(UserColCond)))
                    {
                        CurrentState = UserColCond.Delete(m_entity, obj, undoDateTime, author, workstation, options);
                    }
                    else if (type.Equals(typeof(UserListItem)))
                    {
                        CurrentState = UserListItem.Delete(m_entity, obj, undoDateTime, author, workstation, options);
                    }
                    else if (type.Equals(typeof(UserVers)))
                    {
                        CurrentState = UserVers.Delete(m_entity, obj, undoDateTime, author, workstation, options);
                    }
                    else if (type.Equals(typeof(JobVariant)))
                    {
                        CurrentState = JobVariant.Delete(m_entity, obj, undoDateTime, author, workstation, options);
                    }
                    else if (type.Equals(typeof(JobPosCost)))
                    {
                        CurrentState = JobPosCost.Delete(m_entity, obj, undoDateTime, author, workstation, options);
                    }
                    else
                    {
                        // A type that matches no branch deletes nothing, and the call fails. A new
                        // deletable type needs its own branch here.
                        CurrentState = new ObjectState(false, 0);
                    }
                    #endregion
                }
                catch (Exception e)
                {
                    // An exception from any handler is stored as CurrentState and reported through
                    // Executed below.
                    CurrentState = new ObjectState(e);
                }
                finally
                {
                    DetectError(operation, new object[] { obj });
                }
                // Unlike Insert, the state is not attached to obj here; after the reset above,
                // callers read details from CurrentState.
                return CurrentState.Executed;
            }
            // A null object reports false without touching CurrentState.
            return false;
        }

        /*--------- UndoDelete ---------*/

        /// <summary>
        /// Undo Delete
        /// </summary>
        /// <param name="obj">Objekt</param>
        /// <returns>Objekt</returns>
        public override BaseObjects UndoDelete(BaseObjects obj)
        {
            ObjectState result = null;
            // A null object is returned as null and leaves CurrentState as it was.
            if (obj != null)
            {                
                // Undo point, user and workstation come from the same sources Delete uses, and
                // options is fixed to COMMIT, so a restore is always committed.
                DateTime undoDateTime = UndoPoint;
                string author = Core.Core.Application.UserName;
                string workstation = Core.Core.Application.WorkstationName;
                int options = Database.COMMIT;

                // Restoration goes through UserTrash for every type, with no type dispatch,
                // try/catch or DetectError call, so an exception from it propagates to the caller.
                result = UserTrash.UndoDelete(m_entity, obj, undoDateTime, author, workstation, options);

                CurrentState = result;
                // Callbacks are installed on the passed object whatever the result.
                InstallCallBacks(obj);
            }
            // The same instance is returned; success has to be read from CurrentState.
            return obj;
        }
    }
}
