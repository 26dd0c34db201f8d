/*
 * Exposes part of SystemService as thin wrappers over the trash, version, build, web spool and
 * configuration business types, each forwarding to a static method of the
 * TORLATIX.ValvaRia.Business type of the same name and passing the shared m_entity field wherever
 * data is reached. Every method has one shape: Trace records the call and its arguments, the
 * business call runs inside try, any exception there goes to Error and is turned into the returned
 * object instead of being rethrown, and Close runs in finally. Methods that change data (update,
 * insert, delete, undo) also call Save on their ObjectState in finally, just before Close. Lookups
 * and constructors return a wrapper object and never call Save. Exceptions raised inside a try
 * block therefore reach callers only as state inside the returned object.
 */
using System;
using System.Diagnostics;
using System.ServiceModel;
using System.Data.Entity.Core.Objects;
using System.Reflection;
using System.Runtime.CompilerServices;

using TORLATIXCore = TORLATIX.Core;
using TORLATIX.ValvaRia.Business;

using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataService
{
    public sealed partial class SystemService : ISystemService
    {
        /// <summary>
        /// NoInlining keeps this method in its own stack frame, so GetFrame(0) in the Trace, Error
        /// and Close calls resolves to this method rather than to a caller it could have been
        /// inlined into; every method in this file carries the attribute for the same reason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateWebSpool(TORLATIX.ValvaRia.Business.WebSpool webSpool)
        {
            // Trace runs before the try block, so an exception it throws is not caught here, and
            // neither Save nor Close runs for that call.
            Trace(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, webSpool);
            // Assigned by either the business call or the catch branch, so when finally runs it
            // holds the business result or an ObjectState built from the exception.
            ObjectState objState = null;
            try
            {
                // The business type is fully qualified so the static call binds to
                // TORLATIX.ValvaRia.Business even where a type of the same name is visible in this
                // namespace.
                objState = TORLATIX.ValvaRia.Business.WebSpool.Update(m_entity, webSpool);
            }
            catch (Exception ex)
            {
                // The exception is logged here and then swallowed: the catch turns it into the
                // return value instead of rethrowing.
                Error(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, ex);
                // Building an ObjectState from the exception gives the caller the failure in the
                // same type a success returns.
                objState = new ObjectState(ex);
            }
            finally
            {
                // Save runs even after a failure, because finally always executes; it receives
                // objState by reference, so the value returned below may be one that Save assigned
                // rather than the one set in try or catch.
                Save(ref objState);
                // Close comes after Save, so whatever Save does is finished before the call is
                // closed; the false argument is the same in every method of this file.
                Close(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, false);
            }

            return objState;
        }

        /// <summary>
        /// Deletes a web spool, forwarding the undo point, user, workstation and options unchanged
        /// to Business.WebSpool.Delete, with null as its seventh argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteWebSpool(TORLATIX.ValvaRia.Business.WebSpool webSpool, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, webSpool, undoPoint, user, workstation, options);
            ObjectState objState = null;

            try
            {
                objState = TORLATIX.ValvaRia.Business.WebSpool.Delete(m_entity, webSpool, undoPoint, user, workstation, options, null);
            }
            catch (Exception ex)
            {
                Error(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, ex);
                objState = new ObjectState(ex);
            }
            finally
            {
                // As in the update path, Save runs in finally whether Delete returned normally or
                // threw.
                Save(ref objState);
                Close(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, false);
            }

            return objState;
        }

        /// <summary>
        /// Lists trash entries: criteria, orderBy, skip and take go unchanged to
        /// Business.SysTrash.SYSTRASHS, and its result is wrapped in a new service-side SysTrash.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SysTrash SYSTRASHS(string criteria, string orderBy, int skip, int take)
        {
            Trace(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, criteria, orderBy, skip, take);
            SysTrash obj = null;
            try
            {
                // Success and failure both produce a SysTrash, one built from the query result and
                // one from the exception in the catch, so callers always get the same return type.
                obj = new SysTrash(TORLATIX.ValvaRia.Business.SysTrash.SYSTRASHS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, ex);
                obj = new SysTrash(ex);
            }
            finally
            {
                // Lookups call Close without Save; nothing in this method hands m_entity to a
                // write operation.
                Close(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, false);
            }

            return obj;
        }

        /// <summary>
        /// Fetches one trash entry by its Guid key through Business.SysTrash.FindByPK and wraps the
        /// result, with the same trace, error and close handling as the list query.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SysTrash FindSystemTrashByPK(Guid pk)
        {
            Trace(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, pk);
            SysTrash obj = null;
            try
            {
                obj = new SysTrash(TORLATIX.ValvaRia.Business.SysTrash.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, ex);
                obj = new SysTrash(ex);
            }
            finally
            {
                Close(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, false);
            }

            return obj;
        }

        /// <summary>
        /// Finds the trash entry for a tableDir and record pair; note the business method it calls
        /// is named FindSysTrashByTableDirAndRecord, not the same as this one, which matters when
        /// tracing callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SysTrash FindSystemTrashByTableDirAndRecord(Guid tableDir, Guid record)
        {
            Trace(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, tableDir, record);
            SysTrash obj = null;
            try
            {
                obj = new SysTrash(TORLATIX.ValvaRia.Business.SysTrash.FindSysTrashByTableDirAndRecord(m_entity, tableDir, record));
            }
            catch (Exception ex)
            {
                Error(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, ex);
                obj = new SysTrash(ex);
            }
            finally
            {
                Close(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, false);
            }

            return obj;
        }

        /// <summary>
        /// Wraps an existing EF SYSTRASH entity in a SysTrash without using m_entity, so no query
        /// or save takes place; the try/catch still turns a constructor exception into an
        /// error-carrying SysTrash.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SysTrash NewSystemTrash2(TORLATIX.ValvaRia.Data.EF.SYSTRASH _object)
        {
            Trace(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, _object);
            SysTrash obj = null;
            try
            {
                obj = new SysTrash(_object);
            }
            catch (Exception ex)
            {
                Error(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, ex);
                obj = new SysTrash(ex);
            }
            finally
            {
                Close(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, false);
            }

            return obj;
        }

        /// <summary>
        /// Deletes a trash entry through Business.SysTrash.Delete; a failing Delete becomes an
        /// ObjectState built from the exception, and Save still runs in finally.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteSystemTrash(SysTrash sysTrash, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, sysTrash, undoPoint, user, workstation, options);
            ObjectState objState = null;

            try
            {
                objState = TORLATIX.ValvaRia.Business.SysTrash.Delete(m_entity, sysTrash, undoPoint, user, workstation, options, null);
            }
            catch (Exception ex)
            {
                Error(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, ex);
                objState = new ObjectState(ex);
            }
            finally
            {
                Save(ref objState);
                Close(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, false);
            }

            return objState;
        }

        /// <summary>
        /// Undoes a deletion for a value typed as BaseObjects rather than SysTrash, forwarding the
        /// undo point, user, workstation and options unchanged to Business.SysTrash.UndoDelete.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UndoSystemTrash(TORLATIX.ValvaRia.Business.BaseObjects _object, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, _object, undoPoint, user, workstation, options);
            ObjectState objState = null;

            try
            {
                // Unlike the Delete calls in this file, UndoDelete is passed no trailing null
                // argument.
                objState = TORLATIX.ValvaRia.Business.SysTrash.UndoDelete(m_entity, _object, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, ex);
                objState = new ObjectState(ex);
            }
            finally
            {
                Save(ref objState);
                Close(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, false);
            }

            return objState;
        }

        /// <summary>
        /// Lists version records: criteria, orderBy, skip and take are forwarded unchanged to
        /// Business.SysVers.SYSVERS, and the result or the exception is wrapped in a SysVers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SysVers SYSVERS(string criteria, string orderBy, int skip, int take)
        {
            Trace(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, criteria, orderBy, skip, take);
            SysVers obj = null;
            try
            {
                obj = new SysVers(TORLATIX.ValvaRia.Business.SysVers.SYSVERS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, ex);
                obj = new SysVers(ex);
            }
            finally
            {
                Close(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, false);
            }

            return obj;
        }

        /// <summary>
        /// Fetches one version record by its Guid key through Business.SysVers.FindByPK.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SysVers FindSysVersByPK(Guid pk)
        {
            Trace(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, pk);
            SysVers obj = null;
            try
            {
                obj = new SysVers(TORLATIX.ValvaRia.Business.SysVers.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, ex);
                obj = new SysVers(ex);
            }
            finally
            {
                Close(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, false);
            }

            return obj;
        }

        /// <summary>
        /// Looks up a version by its string; the value is forwarded as given, with no trimming or
        /// null check in this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SysVers FindSysVersByVersion(string version)
        {
            Trace(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, version);
            SysVers obj = null;
            try
            {
                obj = new SysVers(TORLATIX.ValvaRia.Business.SysVers.FindByVersion(m_entity, version));
            }
            catch (Exception ex)
            {
                Error(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, ex);
                obj = new SysVers(ex);
            }
            finally
            {
                Close(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, false);
            }

            return obj;
        }

        /// <summary>
        /// Returns either the stored version or a new one: for version "2.1" with seekFirst true,
        /// the result is the record FindByVersion returned if IsValid accepts it, otherwise a
        /// SysVers newly constructed from "2.1"; nothing here inserts it, which takes a separate
        /// InsertSysVers call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SysVers NewSysVers1(string version, bool seekFirst)
        {
            Trace(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, version, seekFirst);
            SysVers obj = null;
            try
            {
                // With seekFirst false no lookup happens, and obj is still null when it reaches
                // the validity check below.
                if (seekFirst == true)
                    obj = new SysVers(TORLATIX.ValvaRia.Business.SysVers.FindByVersion(m_entity, version));

                // Business.SysVers.IsValid alone decides whether the lookup result is kept; when
                // it returns false, the object is replaced by one built from the version string.
                if (TORLATIX.ValvaRia.Business.SysVers.IsValid(obj) == false)
                    obj = new SysVers(version);
            }
            catch (Exception ex)
            {
                Error(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, ex);
                obj = new SysVers(ex);
            }
            finally
            {
                Close(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, false);
            }

            return obj;
        }

        /// <summary>
        /// Wraps an existing EF SYSVER entity without using m_entity; like the other New methods it
        /// neither queries nor saves.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SysVers NewSysVers2(TORLATIX.ValvaRia.Data.EF.SYSVER _object)
        {
            Trace(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, _object);
            SysVers obj = null;
            try
            {
                obj = new SysVers(_object);
            }
            catch (Exception ex)
            {
                Error(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, ex);
                obj = new SysVers(ex);
            }
            finally
            {
                Close(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, false);
            }

            return obj;
        }

        /// <summary>
        /// Inserts a version through Business.SysVers.Insert, then Save runs in finally, exactly as
        /// for updates and deletes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertSysVers(SysVers sysVers)
        {
            Trace(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, sysVers);
            ObjectState objState = null;
            try
            {
                objState = TORLATIX.ValvaRia.Business.SysVers.Insert(m_entity, sysVers);
            }
            catch (Exception ex)
            {
                Error(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, ex);
                objState = new ObjectState(ex);
            }
            finally
            {
                Save(ref objState);
                Close(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, false);
            }

            return objState;
        }

        /// <summary>
        /// Updates a version through Business.SysVers.Update, followed by Save in finally whether
        /// or not Update threw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateSysVers(SysVers sysVers)
        {
            Trace(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, sysVers);
            ObjectState objState = null;
            try
            {
                objState = TORLATIX.ValvaRia.Business.SysVers.Update(m_entity, sysVers);
            }
            catch (Exception ex)
            {
                Error(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, ex);
                objState = new ObjectState(ex);
            }
            finally
            {
                Save(ref objState);
                Close(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, false);
            }

            return objState;
        }

        /// <summary>
        /// Deletes a version record with the given undo point, user, workstation and options.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteSysVers(SysVers sysVers, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, sysVers, undoPoint, user, workstation, options);
            ObjectState objState = null;

            try
            {
                // Unlike the other Delete calls in this file, this one passes no seventh argument.
                objState = TORLATIX.ValvaRia.Business.SysVers.Delete(m_entity, sysVers, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, ex);
                objState = new ObjectState(ex);
            }
            finally
            {
                Save(ref objState);
                Close(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, false);
            }

            return objState;
        }

        /// <summary>
        /// Lists builds: criteria, orderBy, skip and take go unchanged to
        /// Business.VxBuild.VXBUILDS, and the result or the exception is wrapped in a VxBuild.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VxBuild VXBUILDS(string criteria, string orderBy, int skip, int take)
        {
            Trace(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, criteria, orderBy, skip, take);
            VxBuild obj = null;
            try
            {
                obj = new VxBuild(TORLATIX.ValvaRia.Business.VxBuild.VXBUILDS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, ex);
                obj = new VxBuild(ex);
            }
            finally
            {
                Close(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, false);
            }

            return obj;
        }

        /// <summary>
        /// Fetches one build by its Guid key through Business.VxBuild.FindByPK.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VxBuild FindVxBuildByPK(Guid pk)
        {
            Trace(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, pk);
            VxBuild obj = null;
            try
            {
                obj = new VxBuild(TORLATIX.ValvaRia.Business.VxBuild.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, ex);
                obj = new VxBuild(ex);
            }
            finally
            {
                Close(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, false);
            }

            return obj;
        }

        /// <summary>
        /// Looks up a build by its integer number through Business.VxBuild.FindByNumber, the same
        /// lookup NewVxBuild1 uses when seekFirst is true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VxBuild FindVxBuildByNumber(int number)
        {
            Trace(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, number);
            VxBuild obj = null;
            try
            {
                obj = new VxBuild(TORLATIX.ValvaRia.Business.VxBuild.FindByNumber(m_entity, number));
            }
            catch (Exception ex)
            {
                Error(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, ex);
                obj = new VxBuild(ex);
            }
            finally
            {
                Close(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, false);
            }

            return obj;
        }

        /// <summary>
        /// Returns the stored build or a new one: for number 42 with seekFirst true,
        /// FindByNumber(m_entity, 42) is tried first, and if IsValid rejects its result a VxBuild
        /// is constructed from 42 and the given date; with seekFirst false only the construction
        /// path is reachable through the check below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VxBuild NewVxBuild1(int number, DateTime date, bool seekFirst)
        {
            Trace(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, number, date, seekFirst);
            VxBuild obj = null;
            try
            {
                // Skipping the lookup leaves obj null, so the IsValid check that follows sees a
                // null value.
                if (seekFirst == true)
                    obj = new VxBuild(TORLATIX.ValvaRia.Business.VxBuild.FindByNumber(m_entity, number));

                // Only when IsValid returns false is the looked-up build discarded; the date
                // argument is used only on this path, never for the lookup.
                if (TORLATIX.ValvaRia.Business.VxBuild.IsValid(obj) == false)
                    obj = new VxBuild(number, date);
            }
            catch (Exception ex)
            {
                Error(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, ex);
                obj = new VxBuild(ex);
            }
            finally
            {
                Close(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, false);
            }

            return obj;
        }

        /// <summary>
        /// Wraps an existing EF VXBUILD entity in a VxBuild without using m_entity, so no query or
        /// save takes place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VxBuild NewVxBuild2(TORLATIX.ValvaRia.Data.EF.VXBUILD _object)
        {
            Trace(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, _object);
            VxBuild obj = null;
            try
            {
                obj = new VxBuild(_object);
            }
            catch (Exception ex)
            {
                Error(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, ex);
                obj = new VxBuild(ex);
            }
            finally
            {
                Close(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, false);
            }

            return obj;
        }

        /// <summary>
        /// Inserts a build through Business.VxBuild.Insert, then Save runs in finally even if
        /// Insert threw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertVxBuild(VxBuild vxBuild)
        {
            Trace(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, vxBuild);
            ObjectState objState = null;
            try
            {
                objState = TORLATIX.ValvaRia.Business.VxBuild.Insert(m_entity, vxBuild);
            }
            catch (Exception ex)
            {
                Error(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, ex);
                objState = new ObjectState(ex);
            }
            finally
            {
                Save(ref objState);
                Close(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, false);
            }

            return objState;
        }

        /// <summary>
        /// Updates a build through Business.VxBuild.Update; Save in finally follows the same rule
        /// as the other writes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateVxBuild(VxBuild vxBuild)
        {
            Trace(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, vxBuild);
            ObjectState objState = null;
            try
            {
                objState = TORLATIX.ValvaRia.Business.VxBuild.Update(m_entity, vxBuild);
            }
            catch (Exception ex)
            {
                Error(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, ex);
                objState = new ObjectState(ex);
            }
            finally
            {
                Save(ref objState);
                Close(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, false);
            }

            return objState;
        }

        /// <summary>
        /// Deletes a build, forwarding the undo point, user, workstation and options to
        /// Business.VxBuild.Delete with null as its seventh argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteVxBuild(VxBuild vxBuild, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, vxBuild, undoPoint, user, workstation, options);
            ObjectState objState = null;

            try
            {
                objState = TORLATIX.ValvaRia.Business.VxBuild.Delete(m_entity, vxBuild, undoPoint, user, workstation, options, null);
            }
            catch (Exception ex)
            {
                Error(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, ex);
                objState = new ObjectState(ex);
            }
            finally
            {
                Save(ref objState);
                Close(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, false);
            }

            return objState;
        }

        /// <summary>
        /// Lists configuration entries: criteria, orderBy, skip and take are forwarded unchanged to
        /// Business.VxConfig.VXCFGS.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VxConfig VXCFGS(string criteria, string orderBy, int skip, int take)
        {
            Trace(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, criteria, orderBy, skip, take);
            VxConfig obj = null;
            try
            {
                obj = new VxConfig(TORLATIX.ValvaRia.Business.VxConfig.VXCFGS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, ex);
                obj = new VxConfig(ex);
            }
            finally
            {
                Close(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, false);
            }

            return obj;
        }

        /// <summary>
        /// Fetches one configuration entry by its Guid key through Business.VxConfig.FindByPK.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VxConfig FindVxConfigByPK(Guid pk)
        {
            Trace(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, pk);
            VxConfig obj = null;
            try
            {
                obj = new VxConfig(TORLATIX.ValvaRia.Business.VxConfig.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, ex);
                obj = new VxConfig(ex);
            }
            finally
            {
                Close(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, false);
            }

            return obj;
        }

        /// <summary>
        /// Builds an empty VxConfig with its parameterless constructor; m_entity is not used, and
        /// Trace receives only the method, since there are no arguments to record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VxConfig NewVxConfig1()
        {
            Trace(new StackTrace().GetFrame(0).GetMethod() as MethodInfo);
            VxConfig obj = null;
            try
            {
                // The try/catch still matters here: if the constructor throws, the caller gets a
                // VxConfig built from the exception instead of an exception.
                obj = new VxConfig();
            }
            catch (Exception ex)
            {
                Error(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, ex);
                obj = new VxConfig(ex);
            }
            finally
            {
                Close(new StackTrace().GetFrame(0).GetMethod() as MethodInfo, false);
            }

            return obj;
        }
    } // partial class SystemService
} // namespace TORLATIX.ValvaRia.DataService
