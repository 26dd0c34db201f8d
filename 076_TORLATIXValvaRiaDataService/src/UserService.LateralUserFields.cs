/*
 * Wraps business-object construction, lookups and entity writes for measurement points and for
 * user-defined classes, fields and values, all against the shared context m_entity. Every method
 * follows one shape: it traces its arguments, does one step, and on exception logs the error and
 * returns a result built from that exception instead of rethrowing. Every method then calls Close
 * in finally. Insert, Update and Delete call Save before Close, and pass the state by reference.
 * The seek-first constructors try a lookup and build a new object only when the looked-up wrapper
 * is not valid. Objects built by the New methods are not written to the context; a caller passes
 * them to the matching Insert method.
 */
using System;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.Data.EntityFramework;
using TORLATIX.Core.Utilities;
using System.ServiceModel;

namespace TORLATIX.ValvaRia.DataService
{
    public sealed partial class UserService : IUserService
    {
        #region LSMESPOINT -------------------------------------------------------------------------

        /// <summary>
        /// Builds an LsMesPoint from optional coordinates and state without reading or writing
        /// m_entity. If the constructor throws, the error is logged and an LsMesPoint built from
        /// the exception is returned, so callers check the returned object rather than catch.
        /// </summary>
        public LsMesPoint NewLsMesPoint3(decimal? x = null, decimal? y = null, decimal? z = null, int? state = null)
        {
            // Trace receives the arguments in declaration order, so null coordinates show up in
            // the log exactly as requested.
            this.Trace(MethodBase.Get(), x, y, z, state);
            LsMesPoint obj = null;
            try
            {
                obj = new LsMesPoint(x, y, z, state);
            }
            catch (Exception exception)
            {
                this.Error(MethodBase.Get(), exception);
                obj = new LsMesPoint(exception);
            }
            finally
            {
                // Close sits in finally so it runs on success and failure alike; there is no Save
                // because nothing is written here.
                this.Close(MethodBase.Get(), false);
            }
            return obj;
        }

        /// <summary>
        /// With seekFirst, looks up a point by measurement, number and state. It returns that
        /// wrapper when it is valid and otherwise builds a new point from number and state only.
        /// The measurement is used for the lookup but is not given to the new object. Example:
        /// number 3, state 1, seekFirst true, no matching row gives new LsMesPoint(3, 1).
        /// </summary>
        public LsMesPoint NewLsMesPoint4(int number, int? state, Guid measurement, bool seekFirst)
        {
            this.Trace(MethodBase.Get(), number, state, measurement, seekFirst);
            LsMesPoint obj = null;
            try
            {
                if (seekFirst)
                    obj = new LsMesPoint(LsMesPoint.FindByMeasurementAndNumberAndOrState(m_entity, measurement, number, state));
                // Validity is tested on the wrapper built from the lookup result, not on the
                // lookup result itself.
                if (!obj.IsValid())
                    obj = new LsMesPoint(number, state);
            }
            catch (Exception exception)
            {
                this.Error(MethodBase.Get(), exception);
                // Replaces any partly built object, so a failed lookup or construction never
                // returns a half-filled point.
                obj = new LsMesPoint(exception);
            }
            finally
            {
                this.Close(MethodBase.Get(), false);
            }
            return obj;
        }

        /// <summary>
        /// Hands the point to m_entity.Insert and returns the ObjectState it produces, or one built
        /// from the exception when Insert throws.
        /// </summary>
        public ObjectState InsertLsMesPoint(LsMesPoint lsMesPoint)
        {
            this.Trace(MethodBase.Get(), lsMesPoint);
            ObjectState state = null;
            try
            {
                state = m_entity.Insert(lsMesPoint);
            }
            catch (Exception exception)
            {
                this.Error(MethodBase.Get(), exception);
                state = new ObjectState(exception);
            }
            finally
            {
                // Save runs even after a failed Insert and receives the exception-built state.
                // Because state is passed by ref, the value returned is whatever Save leaves in
                // it.
                this.Save(ref state);
                this.Close(MethodBase.Get(), false);
            }
            return state;
        }

        /// <summary>
        /// Same shape as InsertLsMesPoint, except the step is m_entity.Update. Save still follows
        /// in finally, before Close.
        /// </summary>
        public ObjectState UpdateLsMesPoint(LsMesPoint lsMesPoint)
        {
            this.Trace(MethodBase.Get(), lsMesPoint);
            ObjectState state = null;
            try
            {
                state = m_entity.Update(lsMesPoint);
            }
            catch (Exception exception)
            {
                this.Error(MethodBase.Get(), exception);
                state = new ObjectState(exception);
            }
            finally
            {
                this.Save(ref state);
                this.Close(MethodBase.Get(), false);
            }
            return state;
        }

        /// <summary>
        /// Deletes through the static LsMesPoint.Delete, passing the context, undo point, user,
        /// workstation and options through unchanged. Insert and Update instead call m_entity
        /// directly.
        /// </summary>
        public ObjectState DeleteLsMesPoint(LsMesPoint lsMesPoint, DateTime undoPoint, string user, string workstation, int options)
        {
            this.Trace(MethodBase.Get(), lsMesPoint, undoPoint, user, workstation, options);
            ObjectState state = null;
            try
            {
                state = LsMesPoint.Delete(m_entity, lsMesPoint, undoPoint, user, workstation, options);
            }
            catch (Exception exception)
            {
                this.Error(MethodBase.Get(), exception);
                state = new ObjectState(exception);
            }
            finally
            {
                // As in Insert and Update, Save gets the state by reference before Close,
                // including after a thrown delete.
                this.Save(ref state);
                this.Close(MethodBase.Get(), false);
            }
            return state;
        }

        #endregion LSMESPOINT ----------------------------------------------------------------------

        #region LSUDC ------------------------------------------------------------------------------

        /// <summary>
        /// Sends criteria, ordering and paging straight to LsUdc.LSUDCS and wraps the result in one
        /// LsUdc. For example, skip 20 and take 10 are forwarded as they are, with no range check
        /// here.
        /// </summary>
        public LsUdc LSUDCS(string criteria, string orderBy, int skip, int take)
        {
            this.Trace(MethodBase.Get(), criteria, orderBy, skip, take);
            LsUdc obj = null;
            try
            {
                obj = new LsUdc(LsUdc.LSUDCS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception exception)
            {
                this.Error(MethodBase.Get(), exception);
                obj = new LsUdc(exception);
            }
            finally
            {
                // This is a read path, so finally only closes; Save is reserved for the write
                // methods.
                this.Close(MethodBase.Get(), false);
            }
            return obj;
        }

        /// <summary>
        /// Wraps the lookup by primary key; failure comes back as an LsUdc built from the
        /// exception.
        /// </summary>
        public LsUdc FindLsUdcByPK(Guid pk)
        {
            this.Trace(MethodBase.Get(), pk);
            LsUdc obj = null;
            try
            {
                obj = new LsUdc(LsUdc.FindByPK(m_entity, pk));
            }
            catch (Exception exception)
            {
                this.Error(MethodBase.Get(), exception);
                obj = new LsUdc(exception);
            }
            finally
            {
                this.Close(MethodBase.Get(), false);
            }
            return obj;
        }

        /// <summary>
        /// NewLsUdc1 uses this same description lookup in its seek-first branch.
        /// </summary>
        public LsUdc FindLsUdcByDescription(string description)
        {
            this.Trace(MethodBase.Get(), description);
            LsUdc obj = null;
            try
            {
                obj = new LsUdc(LsUdc.FindByDescription(m_entity, description));
            }
            catch (Exception exception)
            {
                this.Error(MethodBase.Get(), exception);
                obj = new LsUdc(exception);
            }
            finally
            {
                this.Close(MethodBase.Get(), false);
            }
            return obj;
        }

        /// <summary>
        /// Seek-first constructor keyed by description. For description "Pump" with seekFirst true,
        /// an existing match is returned wrapped; with no valid match, a new LsUdc("Pump") is
        /// returned, still unsaved until passed to InsertLsUdc.
        /// </summary>
        public LsUdc NewLsUdc1(string description, bool seekFirst)
        {
            this.Trace(MethodBase.Get(), description, seekFirst);
            LsUdc obj = null;
            try
            {
                if (seekFirst)
                    obj = new LsUdc(LsUdc.FindByDescription(m_entity, description));
                if (!obj.IsValid())
                    obj = new LsUdc(description);
            }
            catch (Exception exception)
            {
                this.Error(MethodBase.Get(), exception);
                obj = new LsUdc(exception);
            }
            finally
            {
                this.Close(MethodBase.Get(), false);
            }
            return obj;
        }

        /// <summary>
        /// Wraps an existing data-layer LSUDC row, named by its full namespace, in the business
        /// LsUdc type with no lookup.
        /// </summary>
        public LsUdc NewLsUdc2(TORLATIX.ValvaRia.Data.EF.LSUDC _object)
        {
            this.Trace(MethodBase.Get(), _object);
            LsUdc obj = null;
            try
            {
                obj = new LsUdc(_object);
            }
            catch (Exception exception)
            {
                this.Error(MethodBase.Get(), exception);
                obj = new LsUdc(exception);
            }
            finally
            {
                this.Close(MethodBase.Get(), false);
            }
            return obj;
        }

        /// <summary>
        /// Inserts through m_entity.Insert; Save then receives the resulting state by reference,
        /// even when Insert threw.
        /// </summary>
        public ObjectState InsertLsUdc(LsUdc lsUdc)
        {
            this.Trace(MethodBase.Get(), lsUdc);
            ObjectState state = null;
            try
            {
                state = m_entity.Insert(lsUdc);
            }
            catch (Exception exception)
            {
                this.Error(MethodBase.Get(), exception);
                state = new ObjectState(exception);
            }
            finally
            {
                this.Save(ref state);
                this.Close(MethodBase.Get(), false);
            }
            return state;
        }

        /// <summary>
        /// Update counterpart of InsertLsUdc, with the same Save-then-Close order in finally.
        /// </summary>
        public ObjectState UpdateLsUdc(LsUdc lsUdc)
        {
            this.Trace(MethodBase.Get(), lsUdc);
            ObjectState state = null;
            try
            {
                state = m_entity.Update(lsUdc);
            }
            catch (Exception exception)
            {
                this.Error(MethodBase.Get(), exception);
                state = new ObjectState(exception);
            }
            finally
            {
                this.Save(ref state);
                this.Close(MethodBase.Get(), false);
            }
            return state;
        }

        /// <summary>
        /// Deletes through the static LsUdc.Delete with the undo point, user, workstation and
        /// options forwarded unchanged.
        /// </summary>
        public ObjectState DeleteLsUdc(LsUdc lsUdc, DateTime undoPoint, string user, string workstation, int options)
        {
            this.Trace(MethodBase.Get(), lsUdc, undoPoint, user, workstation, options);
            ObjectState state = null;
            try
            {
                state = LsUdc.Delete(m_entity, lsUdc, undoPoint, user, workstation, options);
            }
            catch (Exception exception)
            {
                this.Error(MethodBase.Get(), exception);
                state = new ObjectState(exception);
            }
            finally
            {
                this.Save(ref state);
                this.Close(MethodBase.Get(), false);
            }
            return state;
        }

        #endregion LSUDC ---------------------------------------------------------------------------

        #region LSUDF ------------------------------------------------------------------------------

        /// <summary>
        /// Paged query for user-defined fields, shaped like LSUDCS: criteria, orderBy, skip and
        /// take go straight to LsUdf.LSUDFS.
        /// </summary>
        public LsUdf LSUDFS(string criteria, string orderBy, int skip, int take)
        {
            this.Trace(MethodBase.Get(), criteria, orderBy, skip, take);
            LsUdf obj = null;
            try
            {
                obj = new LsUdf(LsUdf.LSUDFS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception exception)
            {
                this.Error(MethodBase.Get(), exception);
                obj = new LsUdf(exception);
            }
            finally
            {
                this.Close(MethodBase.Get(), false);
            }
            return obj;
        }

        /// <summary>
        /// Looks up a field by primary key and wraps the result.
        /// </summary>
        public LsUdf FindLsUdfByPK(Guid pk)
        {
            this.Trace(MethodBase.Get(), pk);
            LsUdf obj = null;
            try
            {
                obj = new LsUdf(LsUdf.FindByPK(m_entity, pk));
            }
            catch (Exception exception)
            {
                this.Error(MethodBase.Get(), exception);
                obj = new LsUdf(exception);
            }
            finally
            {
                this.Close(MethodBase.Get(), false);
            }
            return obj;
        }

        /// <summary>
        /// Matches on caption alone, with no class or table directory in the key.
        /// </summary>
        public LsUdf FindLsUdfByCaption(string caption)
        {
            this.Trace(MethodBase.Get(), caption);
            LsUdf obj = null;
            try
            {
                obj = new LsUdf(LsUdf.FindByCaption(m_entity, caption));
            }
            catch (Exception exception)
            {
                this.Error(MethodBase.Get(), exception);
                obj = new LsUdf(exception);
            }
            finally
            {
                this.Close(MethodBase.Get(), false);
            }
            return obj;
        }

        /// <summary>
        /// Narrows the caption match by user-defined class; udc is nullable and is passed through
        /// as given. NewLsUdf3 uses this lookup.
        /// </summary>
        public LsUdf FindLsUdfByUserDefinedClassAndCaption(Guid? udc, string caption)
        {
            this.Trace(MethodBase.Get(), udc, caption);
            LsUdf obj = null;
            try
            {
                obj = new LsUdf(LsUdf.FindByUserDefinedClassAndCaption(m_entity, udc, caption));
            }
            catch (Exception exception)
            {
                this.Error(MethodBase.Get(), exception);
                obj = new LsUdf(exception);
            }
            finally
            {
                this.Close(MethodBase.Get(), false);
            }
            return obj;
        }

        /// <summary>
        /// Narrows further by table directory, which is non-nullable here. NewLsUdf4 uses this
        /// lookup.
        /// </summary>
        public LsUdf FindLsUdfByTableDirAndUserDefinedClassAndCaption(Guid tdir, Guid? udc, string caption)
        {
            this.Trace(MethodBase.Get(), tdir, udc, caption);
            LsUdf obj = null;
            try
            {
                obj = new LsUdf(LsUdf.FindByTableDirAndUserDefinedClassAndCaption(m_entity, tdir, udc, caption));
            }
            catch (Exception exception)
            {
                this.Error(MethodBase.Get(), exception);
                obj = new LsUdf(exception);
            }
            finally
            {
                this.Close(MethodBase.Get(), false);
            }
            return obj;
        }

        /// <summary>
        /// Always builds a new field from caption and data type, with no lookup and no class or
        /// table directory set.
        /// </summary>
        public LsUdf NewLsUdf1(string caption, string dataType)
        {
            this.Trace(MethodBase.Get(), caption, dataType);
            LsUdf obj = null;
            try
            {
                obj = new LsUdf(caption, dataType);
            }
            catch (Exception exception)
            {
                this.Error(MethodBase.Get(), exception);
                obj = new LsUdf(exception);
            }
            finally
            {
                this.Close(MethodBase.Get(), false);
            }
            return obj;
        }

        /// <summary>
        /// Wraps an existing data-layer LSUDF row in the business LsUdf type.
        /// </summary>
        public LsUdf NewLsUdf2(TORLATIX.ValvaRia.Data.EF.LSUDF _object)
        {
            this.Trace(MethodBase.Get(), _object);
            LsUdf obj = null;
            try
            {
                obj = new LsUdf(_object);
            }
            catch (Exception exception)
            {
                this.Error(MethodBase.Get(), exception);
                obj = new LsUdf(exception);
            }
            finally
            {
                this.Close(MethodBase.Get(), false);
            }
            return obj;
        }

        /// <summary>
        /// Seek-first by class and caption. Example: udc U, caption "Length", dataType "decimal". A
        /// valid match is returned as found; otherwise the result is new LsUdf("Length", "decimal",
        /// null, U). Data type is not part of the key, so a matching field is returned whatever its
        /// data type.
        /// </summary>
        public LsUdf NewLsUdf3(Guid? udc, string caption, string dataType, bool seekFirst)
        {
            this.Trace(MethodBase.Get(), udc, caption, dataType, seekFirst);
            LsUdf obj = null;
            try
            {
                if (seekFirst)
                    obj = new LsUdf(LsUdf.FindByUserDefinedClassAndCaption(m_entity, udc, caption));
                // The fallback LsUdf gets udc as well as caption and dataType, so it matches the
                // key used for the lookup.
                if (!obj.IsValid())
                    obj = new LsUdf(caption, dataType, null, udc);
            }
            catch (Exception exception)
            {
                this.Error(MethodBase.Get(), exception);
                obj = new LsUdf(exception);
            }
            finally
            {
                this.Close(MethodBase.Get(), false);
            }
            return obj;
        }

        /// <summary>
        /// Seek-first whose key adds the table directory to class and caption. The fallback fills
        /// the third constructor slot with tdir, where NewLsUdf3 passes null.
        /// </summary>
        public LsUdf NewLsUdf4(Guid? tdir, Guid? udc, string caption, string dataType, bool seekFirst)
        {
            this.Trace(MethodBase.Get(), tdir, udc, caption, dataType, seekFirst);
            LsUdf obj = null;
            try
            {
                if (seekFirst)
                    obj = new LsUdf(LsUdf.FindByTableDirAndUserDefinedClassAndCaption(m_entity, tdir.Value, udc, caption));
                // This fallback receives tdir as well as udc, so a null tdir is accepted on this
                // path.
                if (!obj.IsValid())
                    obj = new LsUdf(caption, dataType, tdir, udc);
            }
            catch (Exception exception)
            {
                this.Error(MethodBase.Get(), exception);
                obj = new LsUdf(exception);
            }
            finally
            {
                this.Close(MethodBase.Get(), false);
            }
            return obj;
        }

        /// <summary>
        /// Inserts a field through m_entity.Insert; Save gets the state by reference before Close,
        /// on failure as well.
        /// </summary>
        public ObjectState InsertLsUdf(LsUdf lsUdf)
        {
            this.Trace(MethodBase.Get(), lsUdf);
            ObjectState state = null;
            try
            {
                state = m_entity.Insert(lsUdf);
            }
            catch (Exception exception)
            {
                this.Error(MethodBase.Get(), exception);
                state = new ObjectState(exception);
            }
            finally
            {
                this.Save(ref state);
                this.Close(MethodBase.Get(), false);
            }
            return state;
        }

        /// <summary>
        /// Update counterpart of InsertLsUdf, same finally order.
        /// </summary>
        public ObjectState UpdateLsUdf(LsUdf lsUdf)
        {
            this.Trace(MethodBase.Get(), lsUdf);
            ObjectState state = null;
            try
            {
                state = m_entity.Update(lsUdf);
            }
            catch (Exception exception)
            {
                this.Error(MethodBase.Get(), exception);
                state = new ObjectState(exception);
            }
            finally
            {
                this.Save(ref state);
                this.Close(MethodBase.Get(), false);
            }
            return state;
        }

        /// <summary>
        /// Deletes through LsUdf.Delete with undo point, user, workstation and options forwarded
        /// unchanged.
        /// </summary>
        public ObjectState DeleteLsUdf(LsUdf lsUdf, DateTime undoPoint, string user, string workstation, int options)
        {
            this.Trace(MethodBase.Get(), lsUdf, undoPoint, user, workstation, options);
            ObjectState state = null;
            try
            {
                state = LsUdf.Delete(m_entity, lsUdf, undoPoint, user, workstation, options);
            }
            catch (Exception exception)
            {
                this.Error(MethodBase.Get(), exception);
                state = new ObjectState(exception);
            }
            finally
            {
                this.Save(ref state);
                this.Close(MethodBase.Get(), false);
            }
            return state;
        }

        #endregion LSUDF ---------------------------------------------------------------------------

        #region LSUDV ------------------------------------------------------------------------------

        /// <summary>
        /// Paged query for user-defined values, shaped like LSUDCS and LSUDFS: the arguments go
        /// straight to LsUdv.LSUDVS, and errors return as an LsUdv built from the exception.
        /// </summary>
        public LsUdv LSUDVS(string criteria, string orderBy, int skip, int take)
        {
            this.Trace(MethodBase.Get(), criteria, orderBy, skip, take);
            LsUdv obj = null;
            try
            {
                obj = new LsUdv(LsUdv.LSUDVS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception exception)
            {
                this.Error(MethodBase.Get(), exception);
                obj = new LsUdv(exception);
            }
            finally
            {
                this.Close(MethodBase.Get(), false);
            }
            return obj;
        }

        #endregion LSUDV ---------------------------------------------------------------------------

    }
}
