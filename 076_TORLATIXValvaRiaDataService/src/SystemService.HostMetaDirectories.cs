/*
 * Provides the service-side operations for four record kinds: host directories, records keyed by a
 * host directory and a user, meta directories, and records keyed by a meta directory and a user.
 * Each method sends the call to a static method on the matching business type, or on BaseObjects,
 * using the shared m_entity context. Every method follows the same shape: Trace the arguments, do
 * the work in a try block, and on an exception call Error and return an object built from that
 * exception. A finally block then runs Close(false). Write methods also call Save(ref objectState)
 * before Close, so the stored outcome is settled before the context is closed.
 */
using System;
using System.Runtime.CompilerServices;
using System.Data.Entity.Core.Objects;
using System.IO.Compression;
using System.Security.Cryptography;
using System.ServiceModel;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataService
{
    public sealed partial class SystemService : ISystemService
    {
        #region HOSTDIR
        #region HOSTDIR - FIND
        /// <summary>
        /// NoInlining stops the JIT from inlining this method, so it stays a separate frame on the
        /// call stack. The lookup result is wrapped in a new HostDir, so the caller gets a HostDir
        /// object, not the raw lookup value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HostDir FindHostDirByServerAndServiceAndProcess(string serverOrPath, string service, string process)
        {
            // The arguments go to Trace in parameter order, before any data access, so the trace
            // records the request even when the lookup then fails.
            Trace(new object[] { serverOrPath, service, process });
            HostDir hostDir = null;
            try
            {
                hostDir = new HostDir(HostDir.FindByServerAndServiceAndProcess(m_entity, serverOrPath, service, process));
            }
            catch (Exception ex)
            {
                Error(ex);
                // An exception from the lookup or from the wrapping constructor is not rethrown.
                // It is logged through Error and carried back inside a HostDir built from the
                // exception, so callers must inspect the returned object rather than catch.
                hostDir = (new HostDir(ex));
            }
            finally
            {
                // Close(false) runs on both the success and the exception path. Read-only methods
                // like this one never call Save, so nothing is written here.
                Close(false);
            }
            return hostDir;
        }
        #endregion
        #region HOSTDIR - NEW
        /// <summary>
        /// Returns a HostDir for key, optionally reusing a stored one: with seekFirst true it first
        /// looks the key up, and it builds a fresh unsaved HostDir(key, type) only when that result
        /// fails BaseObjects.IsValid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HostDir NewHostDir1(string key, string type, bool seekFirst)
        {
            Trace(new object[] { key, type, seekFirst });
            HostDir hostDir = null;
            try
            {
                // When seekFirst is false this lookup is skipped and hostDir is still null when
                // the validity check below runs.
                if (seekFirst) hostDir = new HostDir(HostDir.FindByKey(m_entity, key));
                // The type argument is used only on this path. A HostDir found by key is returned
                // as stored, even if its type differs from the one requested.
                if (BaseObjects.IsValid(hostDir) == false) hostDir = new HostDir(key, type);
            }
            catch (Exception ex)
            {
                Error(ex);
                hostDir = (new HostDir(ex));
            }
            finally
            {
                Close(false);
            }
            return hostDir;
        }

        /// <summary>
        /// Wraps an already-loaded HOSTDIR entity object in the HostDir business type without
        /// querying m_entity, yet it still runs Close(false) like the other methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HostDir NewHostDir2(HOSTDIR _object)
        {
            Trace(new object[] { _object });
            HostDir hostDir = null;
            try
            {
                hostDir = new HostDir(_object);
            }
            catch (Exception ex)
            {
                Error(ex);
                hostDir = (new HostDir(ex));
            }
            finally
            {
                Close(false);
            }
            return hostDir;
        }
        #endregion
        #region HOSTDIR - INSERT
        /// <summary>
        /// Inserts through the generic BaseObjects.Insert rather than a HostDir-specific method.
        /// The resulting ObjectState reports the outcome instead of an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertHostDir(HostDir hostDir)
        {
            Trace(new object[] { hostDir });
            ObjectState objectState = null;
            try
            {
                objectState = BaseObjects.Insert(m_entity, hostDir);
            }
            catch (Exception ex)
            {
                Error(ex);
                objectState = (new ObjectState(ex));
            }
            finally
            {
                // Save receives objectState by reference, so it may replace it. It runs after a
                // successful insert and also after the catch block has stored the exception state.
                // The value returned is whatever Save leaves in the variable.
                Save(ref objectState);
                // Close follows Save so that saving happens on m_entity before the finally block
                // closes it.
                Close(false);
            }
            return objectState;
        }
        #endregion
        #region HOSTDIR - UPDATE
        /// <summary>
        /// Same flow as InsertHostDir, but through BaseObjects.Update. Save then Close run in the
        /// finally block on both the success and the failure path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateHostDir(HostDir hostDir)
        {
            Trace(new object[] { hostDir });
            ObjectState objectState = null;
            try
            {
                objectState = BaseObjects.Update(m_entity, hostDir);
            }
            catch (Exception ex)
            {
                Error(ex);
                objectState = (new ObjectState(ex));
            }
            finally
            {
                Save(ref objectState);
                Close(false);
            }
            return objectState;
        }
        #endregion
        #region HOSTDIR - DELETE
        /// <summary>
        /// Unlike insert and update, delete goes through the type-specific static HostDir.Delete.
        /// It passes undoPoint, user, workstation and options through unchanged; how they are used
        /// is decided there. The finally block then saves and closes as the other write methods do.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteHostDir(HostDir hostDir, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(new object[] { hostDir, undoPoint, user, workstation, options });
            ObjectState objectState = null;
            try
            {
                objectState = HostDir.Delete(m_entity, hostDir, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error(ex);
                objectState = (new ObjectState(ex));
            }
            finally
            {
                Save(ref objectState);
                Close(false);
            }
            return objectState;
        }
        #endregion
        #endregion

        #region HOSTUX
        #region HOSTUX - QUERIES
        /// <summary>
        /// Passes criteria, orderBy, skip and take unchanged to HostUX.HOSTUXS and wraps the result
        /// in a single HostUX. The query result and any exception both come back as that one
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HostUX HOSTUXS(string criteria, string orderBy, int skip, int take)
        {
            Trace(new object[] { criteria, orderBy, skip, take });
            HostUX hostUX = null;
            try
            {
                hostUX = new HostUX(HostUX.HOSTUXS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error(ex);
                hostUX = (new HostUX(ex));
            }
            finally
            {
                Close(false);
            }
            return hostUX;
        }
        #endregion
        #region HOSTUX - FIND
        /// <summary>
        /// Looks up a HostUX by its Guid primary key. As with every find here, a lookup failure
        /// surfaces as a HostUX built from the exception rather than a thrown error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HostUX FindHostUXByPK(Guid pk)
        {
            Trace(new object[] { pk });
            HostUX hostUX = null;
            try
            {
                hostUX = new HostUX(HostUX.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error(ex);
                hostUX = (new HostUX(ex));
            }
            finally
            {
                Close(false);
            }
            return hostUX;
        }

        /// <summary>
        /// Finds the HostUX for one pair of Guids, a host directory and a user. NewHostUX1 uses the
        /// same lookup when seekFirst is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HostUX FindHostUXByHostDirAndUser(Guid hostDir, Guid user)
        {
            Trace(new object[] { hostDir, user });
            HostUX hostUX = null;
            try
            {
                hostUX = new HostUX(HostUX.FindByHostDirAndUser(m_entity, hostDir, user));
            }
            catch (Exception ex)
            {
                Error(ex);
                hostUX = (new HostUX(ex));
            }
            finally
            {
                Close(false);
            }
            return hostUX;
        }
        #endregion
        #region HOSTUX - NEW
        /// <summary>
        /// Mirrors NewHostDir1 for HostUX, but the identity is the host directory and user Guid
        /// pair instead of a string key, and no type is given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HostUX NewHostUX1(Guid hostDir, Guid user, bool seekFirst)
        {
            Trace(new object[] { hostDir, user, seekFirst });
            HostUX hostUX = null;
            try
            {
                // With seekFirst false, hostUX stays null here and only the IsValid check below
                // decides whether a new object is built.
                if (seekFirst) hostUX = new HostUX(HostUX.FindByHostDirAndUser(m_entity, hostDir, user));
                // The fresh HostUX is only constructed here, not inserted. Storing it needs a
                // later call to InsertHostUX.
                if (BaseObjects.IsValid(hostUX) == false) hostUX = new HostUX(hostDir, user);
            }
            catch (Exception ex)
            {
                Error(ex);
                hostUX = (new HostUX(ex));
            }
            finally
            {
                Close(false);
            }
            return hostUX;
        }

        /// <summary>
        /// Wraps an existing HOSTUX entity object in the HostUX business type. No query runs
        /// against m_entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HostUX NewHostUX2(HOSTUX _object)
        {
            Trace(new object[] { _object });
            HostUX hostUX = null;
            try
            {
                hostUX = new HostUX(_object);
            }
            catch (Exception ex)
            {
                Error(ex);
                hostUX = (new HostUX(ex));
            }
            finally
            {
                Close(false);
            }
            return hostUX;
        }
        #endregion
        #region HOSTUX - INSERT
        /// <summary>
        /// Inserts a HostUX through BaseObjects.Insert. The finally block saves before closing, as
        /// for host directories.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertHostUX(HostUX hostUX)
        {
            Trace(new object[] { hostUX });
            ObjectState objectState = null;
            try
            {
                objectState = BaseObjects.Insert(m_entity, hostUX);
            }
            catch (Exception ex)
            {
                Error(ex);
                objectState = (new ObjectState(ex));
            }
            finally
            {
                // Because Save runs in the finally block, it also sees the exception-derived
                // ObjectState when the insert threw.
                Save(ref objectState);
                Close(false);
            }
            return objectState;
        }
        #endregion
        #region HOSTUX - UPDATE
        /// <summary>
        /// Updates through BaseObjects.Update and returns the ObjectState as finally left it after
        /// Save.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateHostUX(HostUX hostUX)
        {
            Trace(new object[] { hostUX });
            ObjectState objectState = null;
            try
            {
                objectState = BaseObjects.Update(m_entity, hostUX);
            }
            catch (Exception ex)
            {
                Error(ex);
                objectState = (new ObjectState(ex));
            }
            finally
            {
                Save(ref objectState);
                Close(false);
            }
            return objectState;
        }
        #endregion
        #region HOSTUX - DELETE
        /// <summary>
        /// Deletes through HostUX.Delete with the same undo point, user, workstation and options
        /// parameters as DeleteHostDir.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteHostUX(HostUX hostUX, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(new object[] { hostUX, undoPoint, user, workstation, options });
            ObjectState objectState = null;
            try
            {
                objectState = HostUX.Delete(m_entity, hostUX, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error(ex);
                objectState = (new ObjectState(ex));
            }
            finally
            {
                Save(ref objectState);
                Close(false);
            }
            return objectState;
        }
        #endregion
        #endregion

        #region METADIR
        #region METADIR - QUERIES
        /// <summary>
        /// Query over meta directories. The four arguments go unchanged to MetaDir.METADIRS and the
        /// result is wrapped in one MetaDir.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MetaDir METADIRS(string criteria, string orderBy, int skip, int take)
        {
            Trace(new object[] { criteria, orderBy, skip, take });
            MetaDir metaDir = null;
            try
            {
                metaDir = new MetaDir(MetaDir.METADIRS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error(ex);
                metaDir = (new MetaDir(ex));
            }
            finally
            {
                Close(false);
            }
            return metaDir;
        }

        /// <summary>
        /// Same as METADIRS plus the emptyItem flag, which is handed to MetaDir.METADIRSSpecial
        /// unchanged. Its effect is decided there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MetaDir METADIRSSpecial(string criteria, string orderBy, int skip, int take, bool emptyItem)
        {
            Trace(new object[] { criteria, orderBy, skip, take, emptyItem });
            MetaDir metaDir = null;
            try
            {
                metaDir = new MetaDir(MetaDir.METADIRSSpecial(m_entity, criteria, orderBy, skip, take, emptyItem));
            }
            catch (Exception ex)
            {
                Error(ex);
                metaDir = (new MetaDir(ex));
            }
            finally
            {
                Close(false);
            }
            return metaDir;
        }
        #endregion
        #region METADIR - FIND
        /// <summary>
        /// Finds a MetaDir by Guid primary key, wrapping either the result or the exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MetaDir FindMetaDirByPK(Guid pk)
        {
            Trace(new object[] { pk });
            MetaDir metaDir = null;
            try
            {
                metaDir = new MetaDir(MetaDir.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error(ex);
                metaDir = (new MetaDir(ex));
            }
            finally
            {
                Close(false);
            }
            return metaDir;
        }

        /// <summary>
        /// Finds a MetaDir by its string key. NewMetaDir1 uses this same lookup when seekFirst is
        /// true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MetaDir FindMetaDirByKey(string key)
        {
            Trace(new object[] { key });
            MetaDir metaDir = null;
            try
            {
                metaDir = new MetaDir(MetaDir.FindByKey(m_entity, key));
            }
            catch (Exception ex)
            {
                Error(ex);
                metaDir = (new MetaDir(ex));
            }
            finally
            {
                Close(false);
            }
            return metaDir;
        }

        /// <summary>
        /// The meta directory counterpart of FindHostDirByServerAndServiceAndProcess. It matches on
        /// server or path, service and database instead of process.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MetaDir FindMetaDirByServerAndServiceAndDatabase(string serverOrPath, string service, string database)
        {
            Trace(new object[] { serverOrPath, service, database });
            MetaDir metaDir = null;
            try
            {
                metaDir = new MetaDir(MetaDir.FindByServerAndServiceAndDatabase(m_entity, serverOrPath, service, database));
            }
            catch (Exception ex)
            {
                Error(ex);
                metaDir = (new MetaDir(ex));
            }
            finally
            {
                Close(false);
            }
            return metaDir;
        }
        #endregion
        #region METADIR - NEW
        /// <summary>
        /// Follows the NewHostDir1 pattern: look up by key only if seekFirst is true, then build
        /// MetaDir(key, type) whenever the current value fails IsValid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MetaDir NewMetaDir1(string key, string type, bool seekFirst)
        {
            Trace(new object[] { key, type, seekFirst });
            MetaDir metaDir = null;
            try
            {
                if (seekFirst) metaDir = new MetaDir(MetaDir.FindByKey(m_entity, key));
                // Reached with a null metaDir whenever seekFirst is false. The new MetaDir is not
                // stored until InsertMetaDir is called with it.
                if (BaseObjects.IsValid(metaDir) == false) metaDir = new MetaDir(key, type);
            }
            catch (Exception ex)
            {
                Error(ex);
                metaDir = (new MetaDir(ex));
            }
            finally
            {
                Close(false);
            }
            return metaDir;
        }

        /// <summary>
        /// Wraps a METADIR entity object in a MetaDir without a database lookup.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MetaDir NewMetaDir2(METADIR _object)
        {
            Trace(new object[] { _object });
            MetaDir metaDir = null;
            try
            {
                metaDir = new MetaDir(_object);
            }
            catch (Exception ex)
            {
                Error(ex);
                metaDir = (new MetaDir(ex));
            }
            finally
            {
                Close(false);
            }
            return metaDir;
        }
        #endregion
        #region METADIR - INSERT
        /// <summary>
        /// Inserts through BaseObjects.Insert. The finally block saves then closes, as for the
        /// other write methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertMetaDir(MetaDir metaDir)
        {
            Trace(new object[] { metaDir });
            ObjectState objectState = null;
            try
            {
                objectState = BaseObjects.Insert(m_entity, metaDir);
            }
            catch (Exception ex)
            {
                Error(ex);
                objectState = (new ObjectState(ex));
            }
            finally
            {
                Save(ref objectState);
                Close(false);
            }
            return objectState;
        }
        #endregion
        #region METADIR - UPDATE
        /// <summary>
        /// Updates through BaseObjects.Update with the same Save-then-Close finally block.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateMetaDir(MetaDir metaDir)
        {
            Trace(new object[] { metaDir });
            ObjectState objectState = null;
            try
            {
                objectState = BaseObjects.Update(m_entity, metaDir);
            }
            catch (Exception ex)
            {
                Error(ex);
                objectState = (new ObjectState(ex));
            }
            finally
            {
                Save(ref objectState);
                Close(false);
            }
            return objectState;
        }
        #endregion
        #region METADIR - DELETE
        /// <summary>
        /// Deletes through MetaDir.Delete, passing the undo point, user, workstation and options
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteMetaDir(MetaDir metaDir, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(new object[] { metaDir, undoPoint, user, workstation, options });
            ObjectState objectState = null;
            try
            {
                objectState = MetaDir.Delete(m_entity, metaDir, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error(ex);
                objectState = (new ObjectState(ex));
            }
            finally
            {
                Save(ref objectState);
                Close(false);
            }
            return objectState;
        }
        #endregion
        #endregion


        #region METAUX
        #region METAUX - QUERIES
        /// <summary>
        /// Query over records keyed by a meta directory and a user. For this kind the file offers
        /// only query and find methods, with no create, insert, update or delete.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MetaUX METAUXS(string criteria, string orderBy, int skip, int take)
        {
            Trace(new object[] { criteria, orderBy, skip, take });
            MetaUX metaUX = null;
            try
            {
                metaUX = new MetaUX(MetaUX.METAUXS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error(ex);
                metaUX = (new MetaUX(ex));
            }
            finally
            {
                Close(false);
            }
            return metaUX;
        }
        #endregion
        #region METAUX - FIND
        /// <summary>
        /// Finds a MetaUX by Guid primary key, wrapping the result or the exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MetaUX FindMetaUXByPK(Guid pk)
        {
            Trace(new object[] { pk });
            MetaUX metaUX = null;
            try
            {
                metaUX = new MetaUX(MetaUX.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error(ex);
                metaUX = (new MetaUX(ex));
            }
            finally
            {
                Close(false);
            }
            return metaUX;
        }

        /// <summary>
        /// Finds the MetaUX for a meta directory and user Guid pair, the counterpart of
        /// FindHostUXByHostDirAndUser.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MetaUX FindMetaUXByMetaDirAndUser(Guid metaDir, Guid user)
        {
            Trace(new object[] { metaDir, user });
            MetaUX metaUX = null;
            try
            {
                metaUX = new MetaUX(MetaUX.FindByMetaDirAndUser(m_entity, metaDir, user));
            }
            catch (Exception ex)
            {
                Error(ex);
                metaUX = (new MetaUX(ex));
            }
            finally
            {
                // Close(false) ends this last method the same way as every other, whether or not
                // the lookup threw.
                Close(false);
            }
            return metaUX;
        }
        #endregion
        #endregion
    }
}
