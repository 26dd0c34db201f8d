/*
 * Wraps entity-context operations for system log entries (SysLog) and system version records
 * (SysVers), and implements the generic Insert, Update, Delete and UndoDelete for BaseObjects.
 * Almost every method follows one pattern. It runs the operation inside try, stores the resulting
 * ObjectState in CurrentState (or builds one from a caught exception), and then calls DetectError
 * with the method name and its arguments. All operations share m_entity and overwrite CurrentState
 * on each call, so a caller has to read CurrentState right after the call whose outcome it wants.
 * UndoDelete differs: it has no try/catch and does not call DetectError.
 */
using System;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Database
{
    public partial class SystemDatabase : Database
    {
        #region SysLog

        /// <summary>
        /// Looks up the log entry through SysLog.FindByKey on m_entity and wraps the result in a
        /// SysLog; if anything throws, null is returned and CurrentState holds the exception.
        /// </summary>
        public SysLog FindSysLogByKey(string key)
        {
            SysLog obj = null;
            try
            {
                obj = new SysLog(SysLog.FindByKey(m_entity, key));
                // The wrapper's own state becomes the database's current state, so the outcome of
                // the lookup is reported through CurrentState rather than through the return
                // value.
                this.CurrentState = obj.ObjectState;
                // Callbacks are installed only after the wrapper was built; if construction
                // throws, this step is skipped.
                InstallCallBacks(obj);
            }
            catch (Exception e)
            {
                this.CurrentState = new ObjectState(e);
            }
            // Runs after the try/catch in both outcomes, so success and failure alike pass through
            // DetectError with the key that was searched.
            DetectError("FindSysLogByKey()", key);
            return obj;
        }

        /// <summary>
        /// Wraps an existing SYSLOG entity record; no entity context is passed, and the wrapper's
        /// state becomes CurrentState.
        /// </summary>
        public SysLog NewSysLog(SYSLOG obj)
        {
            SysLog systemLog = null;
            try
            {
                systemLog = new SysLog(obj);
                this.CurrentState = systemLog.ObjectState;
                InstallCallBacks(systemLog);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }

            DetectError("NewSysLog()", obj);
            return systemLog;
        }
        /// <summary>
        /// Standart neues SystemLog
        /// </summary>
        /// <param name="key"></param>
        /// <param name="type"></param>
        public SysLog NewSysLog(string key = "New System Log", string type = "UKN")
        {
            // With no arguments the entry is created with key "New System Log" and type "UKN"; on
            // an exception the result is null.
            SysLog obj = null;
            try
            {
                obj = new SysLog(key, type);
                this.CurrentState = obj.ObjectState;
                InstallCallBacks(obj);
            }
            catch (Exception e)
            {
                this.CurrentState = new ObjectState(e);
            }
            DetectError("NewSysLog()", key, type);
            return obj;
        }

        /// <summary>
        /// Overload for SYSLOG that forwards to NewSysLog(SYSLOG), so it shares that method's state
        /// handling and error reporting.
        /// </summary>
        public SysLog Cast(SYSLOG obj)
        {
            return NewSysLog(obj);
        }

        #endregion

        #region SysVers

        /// <summary>
        /// Returns raw SYSVER rows from SysVers.SYSVERS, passing criteria, ordering, skip and take
        /// through unchanged.
        /// </summary>
        public SYSVER[] SYSVERS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            SYSVER[] coll = null;
            try
            {
                coll = SysVers.SYSVERS(m_entity, criteria, orderBy, skip, take);
                // On success the state records the row count, e.g. three rows give
                // ObjectState(true, 3).
                this.CurrentState = new ObjectState(true, coll.Length);
            }
            catch (Exception e)
            {
                this.CurrentState = new ObjectState(e);
            }
            DetectError("SYSVERS()", criteria, orderBy, skip, take);
            return coll;
        }

        /// <summary>
        /// Looks up the version record by primary key through the generic
        /// BaseVersionObjects&lt;SysVers, SYSVER&gt;.FindByPK and wraps it in a SysVers.
        /// </summary>
        public SysVers FindSysVersByPK(Guid pk)
        {
            SysVers obj = null;
            try
            {
                obj = new SysVers(BaseVersionObjects<SysVers, SYSVER>.FindByPK(m_entity, pk));
                this.CurrentState = obj.ObjectState;
                InstallCallBacks(obj);
            }
            catch (Exception e)
            {
                this.CurrentState = new ObjectState(e);
            }
            DetectError("FindSysVersByPK()", pk);
            return obj;
        }

        /// <summary>
        /// Looks up by version string through SysVers.FindByVersion; the result is reported through
        /// CurrentState as in the other finders.
        /// </summary>
        public SysVers FindSysVersByVersion(string version)
        {
            SysVers obj = null;
            try
            {
                obj = new SysVers(SysVers.FindByVersion(m_entity, version));
                this.CurrentState = obj.ObjectState;
                InstallCallBacks(obj);
            }
            catch (Exception e)
            {
                this.CurrentState = new ObjectState(e);
            }
            DetectError("FindSysVersByVersion()", version);
            return obj;
        }

        public SysVers NewSysVers(string version = "1.0.0.0", bool seekFirst = false)
        {
            SysVers obj = null;
            try
            {
                // With seekFirst true, the existing record for this version is loaded first; with
                // seekFirst false, obj is still null when it reaches DetectDeleted.
                if (seekFirst) { obj = new SysVers(SysVers.FindByVersion(m_entity, version)); }
                // A fresh SysVers(version) replaces obj whenever DetectDeleted returns false, so a
                // record loaded above is kept only when DetectDeleted returns true for it.
                if (!DetectDeleted("NewSysVer()", obj))
                {
                    obj = new SysVers(version);
                }
                this.CurrentState = obj.ObjectState;
                InstallCallBacks(obj);
            }
            catch (Exception e)
            {
                this.CurrentState = new ObjectState(e);
            }
            // Both version and seekFirst are passed to DetectError, so the report shows which path
            // was taken.
            DetectError("NewSysVers()", version, seekFirst);
            return obj;
        }

        /// <summary>
        /// Wraps an existing SYSVER entity record in a SysVers without querying m_entity.
        /// </summary>
        public SysVers NewSysVers(SYSVER obj)
        {
            SysVers sysVers = null;
            try
            {
                sysVers = new SysVers(obj);
                this.CurrentState = sysVers.ObjectState;
                InstallCallBacks(sysVers);
            }
            catch (Exception ex)
            {
                this.CurrentState = new ObjectState(ex);
            }

            DetectError("NewSysVers()", obj);
            return sysVers;
        }

        /// <summary>
        /// Overload for SYSVER that forwards to NewSysVers(SYSVER).
        /// </summary>
        public SysVers Cast(SYSVER obj)
        {
            return NewSysVers(obj);
        }
        #endregion

        /// <summary>
        /// Fügt ein Objekt in die Datenbank ein.
        /// Bei Erfolg werden Sortierung und Systemdaten aus dem Ergebnis übernommen.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="options"></param>
        public override BaseObjects Insert(BaseObjects obj, int options = 1)
        {
            // A null argument is returned as is, without changing CurrentState or calling
            // DetectError.
            if (obj != null)
            {
                try
                {
                    // The object's state is cleared before the write and reassigned from
                    // CurrentState at the end, so afterwards it reflects only this insert.
                    obj.ObjectState = null;
                    // The runtime type is compared exactly: only SysVers itself uses
                    // SysVers.Insert, and every other type, subclasses of SysVers included, goes
                    // through BaseObjects.Insert.
                    if (obj.GetType().Equals(typeof(SysVers)))
                    { this.CurrentState = SysVers.Insert(m_entity, obj); }
                    else
                    { this.CurrentState = BaseObjects.Insert(m_entity, obj); }
                    // Sort order and system data assigned by the store are copied back only when
                    // the insert executed; after a failure the object keeps its previous values.
                    if (this.CurrentState.Executed)
                    {
                        obj.SortOrder = this.CurrentState.SortOrder;
                        obj.SysData = this.CurrentState.SysData;
                    }
                }
                catch (Exception e)
                {
                    this.CurrentState = new ObjectState(e);
                }

                DetectError("Insert()", obj, options);
                // Set after DetectError, so the returned object carries the same state that
                // CurrentState holds.
                obj.ObjectState = this.CurrentState;
            }

            return obj;
        }

        /// <summary>
        /// Aktualisiert ein Objekt in der Datenbank.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="options"></param>
        public override bool Update(BaseObjects obj, int options = 1)
        {
            // A null argument returns false without touching CurrentState; for every other object
            // the result is CurrentState.Executed.
            if (obj != null)
            {
                try
                {
                    // The object's state is cleared but, unlike in Insert, not reassigned
                    // afterwards, so the outcome is read from CurrentState or the returned bool.
                    obj.ObjectState = null;
                    // Every type goes through the single BaseObjects.Update; no per-type dispatch
                    // happens here.
                    this.CurrentState = BaseObjects.Update(m_entity, (BaseObjects)obj);
                }
                catch (Exception e)
                {
                    this.CurrentState = new ObjectState(e);
                }
                DetectError("Update()", (BaseObjects)obj, options);
                return this.CurrentState.Executed;
            } return false;
        }

        /// <summary>
        /// Löscht ein Objekt aus der Datenbank.
        /// Die Löschung wird je nach Typ des Objekts an die entsprechende Klasse weitergegeben.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="options"></param>
        /// <param name="reference"></param>
        public override bool Delete(BaseObjects obj, int options = 1, Guid? reference = null)
        {
            // A null argument returns false without touching CurrentState.
            if (obj != null)
            {
                try
                {
                    obj.ObjectState = null;
                    Type objType = obj.GetType();
                    // The undo point, user name and workstation name are read once, before
                    // dispatch, so whichever branch runs receives the same values.
                    DateTime undoPoint = UndoPoint;
                    string user = Core.Core.Application.UserName;
                    string ws = Core.Core.Application.WorkstationName;

                    // Dispatch compares exact runtime types, so a type derived from a listed class
                    // matches no branch, no delete is called for it and the call fails.
                    if (objType.Equals(typeof(Mandator))) { this.CurrentState = Mandator.Delete(m_entity, obj, undoPoint, user, ws, options, reference); }
                    else if (objType.Equals(typeof(ProjectDir))) { this.CurrentState = ProjectDir.Delete(m_entity, obj, undoPoint, user, ws, options, reference); }
                    else if (objType.Equals(typeof(ProjectUX))) { this.CurrentState = ProjectUX.Delete(m_entity, obj, undoPoint, user, ws, options, reference); }
                    else if (objType.Equals(typeof(HostDir))) { this.CurrentState = HostDir.Delete(m_entity, obj, undoPoint, user, ws, options, reference); }
                    else if (objType.Equals(typeof(HostUX))) { this.CurrentState = HostUX.Delete(m_entity, obj, undoPoint, user, ws, options, reference); }
                    else if (objType.Equals(typeof(MetaDir))) { this.CurrentState = MetaDir.Delete(m_entity, obj, undoPoint, user, ws, options, reference); }
                    else if (objType.Equals(typeof(MetaUX))) { this.CurrentState = MetaUX.Delete(m_entity, obj, undoPoint, user, ws, options, reference); }
                    else if (objType.Equals(typeof(CatalogDir))) { this.CurrentState = CatalogDir.Delete(m_entity, obj, undoPoint, user, ws, options, reference); }
                    else if (objType.Equals(typeof(CatalogUX))) { this.CurrentState = CatalogUX.Delete(m_entity, obj, undoPoint, user, ws, options, reference); }
                    else if (objType.Equals(typeof(TableDir))) { this.CurrentState = TableDir.Delete(m_entity, obj, undoPoint, user, ws, options, reference); }

                    else if (objType.Equals(typeof(UserGroup))) { this.CurrentState = UserGroup.Delete(m_entity, obj, undoPoint, user, ws, options, reference); }
                    else if (objType.Equals(typeof(User))) { this.CurrentState = User.Delete(m_entity, obj, undoPoint, user, ws, options, reference); }
                    else if (objType.Equals(typeof(_Program))) { this.CurrentState = _Program.Delete(m_entity, obj, undoPoint, user, ws, options, reference); }
                    else if (objType.Equals(typeof(ProgView))) { this.CurrentState = ProgView.Delete(m_entity, obj, undoPoint, user, ws, options, reference); }
                    else if (objType.Equals(typeof(_Type))) { this.CurrentState = _Type.Delete(m_entity, obj, undoPoint, user, ws, options, reference); }
                    else if (objType.Equals(typeof(CryptoRule))) { this.CurrentState = CryptoRule.Delete(m_entity, obj, undoPoint, user, ws, options, reference); }
                    else if (objType.Equals(typeof(Initialize))) { this.CurrentState = Initialize.Delete(m_entity, obj, undoPoint, user, ws, options, reference); }
                    else if (objType.Equals(typeof(Language))) { this.CurrentState = Language.Delete(m_entity, obj, undoPoint, user, ws, options, reference); }
                    else if (objType.Equals(typeof(SysDAT))) { this.CurrentState = SysDAT.Delete(m_entity, obj, undoPoint, user, ws, options, reference); }
                    else if (objType.Equals(typeof(SysTemplate))) { this.CurrentState = SysTemplate.Delete(m_entity, obj, undoPoint, user, ws, options, reference); }
                    else if (objType.Equals(typeof(SysVariant))) { this.CurrentState = SysVariant.Delete(m_entity, obj, undoPoint, user, ws, options, reference); }
                    else if (objType.Equals(typeof(SysCTX))) { this.CurrentState = SysCTX.Delete(m_entity, obj, undoPoint, user, ws, options, reference); }
                    else if (objType.Equals(typeof(SysClass))) { this.CurrentState = SysClass.Delete(m_entity, obj, undoPoint, user, ws, options, reference); }
                    else if (objType.Equals(typeof(SysSymbol))) { this.CurrentState = SysSymbol.Delete(m_entity, obj, undoPoint, user, ws, options, reference); }
                    else if (objType.Equals(typeof(SysColumn))) { this.CurrentState = SysColumn.Delete(m_entity, obj, undoPoint, user, ws, options, reference); }
                    else if (objType.Equals(typeof(SysColExt))) { this.CurrentState = SysColExt.Delete(m_entity, obj, undoPoint, user, ws, options, reference); }
                    else if (objType.Equals(typeof(SysColCond))) { this.CurrentState = SysColCond.Delete(m_entity, obj, undoPoint, user, ws, options, reference); }
                    else if (objType.Equals(typeof(SysListItem))) { this.CurrentState = SysListItem.Delete(m_entity, obj, undoPoint, user, ws, options, reference); }

                    else if (objType.Equals(typeof(VxConfig))) { this.CurrentState = VxConfig.Delete(m_entity, obj, undoPoint, user, ws, options, reference); }
                    else if (objType.Equals(typeof(VxDataType))) { this.CurrentState = VxDataType.Delete(m_entity, obj, undoPoint, user, ws, options, reference); }
                    else if (objType.Equals(typeof(VxTable))) { this.CurrentState = VxTable.Delete(m_entity, obj, undoPoint, user, ws, options, reference); }
                    else if (objType.Equals(typeof(VxColumn))) { this.CurrentState = VxColumn.Delete(m_entity, obj, undoPoint, user, ws, options, reference); }
                    else if (objType.Equals(typeof(VxConstraint))) { this.CurrentState = VxConstraint.Delete(m_entity, obj, undoPoint, user, ws, options, reference); }

                    else if (objType.Equals(typeof(VxVersion))) { this.CurrentState = VxVersion.Delete(m_entity, obj, undoPoint, user, ws, options, reference); }
                    else if (objType.Equals(typeof(SysVers))) { this.CurrentState = BaseObjects.Delete(m_entity, obj, undoPoint, user, ws, options, reference); }
                    else if (objType.Equals(typeof(SysLog))) { this.CurrentState = SysLog.Delete(m_entity, obj, undoPoint, user, ws, options, reference); }
                    else if (objType.Equals(typeof(SysTrash))) { this.CurrentState = SysTrash.Delete(m_entity, obj, undoPoint, user, ws, options, reference); }
                    else { this.CurrentState = new ObjectState(false, 0); }
                }
                catch (Exception e)
                {
                    // A throwing type-specific delete ends up here, and the method then returns
                    // false, because an exception-built state is not treated as executed.
                    this.CurrentState = new ObjectState(e);
                }
                // Runs after any branch, the no-match fallback or a caught exception, and receives
                // the options and the reference alongside the object.
                this.DetectError("Delete()", obj, options, reference);
                return this.CurrentState.Executed;
            } return false;
        }

        /// <summary>
        /// Macht eine Delete-Operation rückgängig.
        /// Die Wiederherstellung erfolgt über SysTrash.UndoDelete(...).
        /// </summary>
        /// <param name="obj"></param>
        public override BaseObjects UndoDelete(BaseObjects obj)
        {
            // A null argument is returned as is without changing CurrentState; restoring goes
            // through SysTrash.UndoDelete with the current undo point, user and workstation.
            if (obj != null)
            {
                ObjectState objectState = null;
                DateTime undoPoint = UndoPoint;
                string user = Core.Core.Application.UserName;
                string ws = Core.Core.Application.WorkstationName;
                // Options are fixed at 1 here; callers cannot choose another value.
                int options = 1;
                // There is no try/catch around this call, so an exception from SysTrash.UndoDelete
                // reaches the caller, and CurrentState keeps its previous value.
                objectState = SysTrash.UndoDelete(m_entity, obj, undoPoint, user, ws, options);
                this.CurrentState = objectState;

                // Callbacks are reinstalled on the object whatever the restore reported.
                InstallCallBacks(obj);
            }
            // Returns the same instance it received; whether the restore succeeded has to be read
            // from CurrentState.
            return obj;
        }
    }
}
