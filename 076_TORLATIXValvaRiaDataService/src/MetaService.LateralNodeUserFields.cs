/*
 * Exposes service operations that list, look up, build, insert, update and delete MLsUdc, MLsUdf,
 * MNodUdc and MNodUdf objects, each by handing the shared m_entity context to a static member or
 * constructor of the matching type. Every operation follows one frame: Trace logs the method name
 * and arguments, the work runs in a try block, any exception is passed to Error and turned into a
 * result object built from that exception, and Close runs in the finally block. Insert, update and
 * delete operations return an ObjectState and call Save(ref objectState) in the finally block
 * before Close, so saving is attempted both after success and after a caught failure. Query, find
 * and New methods return the wrapper object itself and never call Save. The New methods only build
 * objects in memory; storing one takes a later Insert call.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Business;
using System;
using System.ServiceModel;
using System.Runtime.CompilerServices;
using TORLATIX.Data;

namespace TORLATIX.ValvaRia.DataService {
    public sealed partial class MetaService : IMetaService {

        /// <summary>
        /// NoInlining keeps this method in its own stack frame, so StackTrace().GetFrame(0) in the
        /// body resolves to UpdateLsUdc and not to a caller the JIT merged it into; every method
        /// below carries the attribute for the same reason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateLsUdc(MLsUdc mLsUdc) {
            // Frame 0 of a fresh stack trace is the method now running, so its name is logged with
            // the argument; the same expression feeds Error and Close below, so all three entries
            // carry one name.
            Trace((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, mLsUdc);

            // Starts as null and is assigned on both the success and the failure path, so Save in
            // the finally block always receives a value set by this call.
            ObjectState objectState = null;
            try {
                // BaseObjects.Update gets the shared m_entity context and the object; the
                // ObjectState it returns is what Save receives by reference in the finally block.
                objectState = BaseObjects.Update(m_entity, mLsUdc);
            } catch (Exception ex) {
                Error((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, ex);
                // A caught exception becomes the returned ObjectState instead of leaving the
                // method, so callers read failure from the result and not from a thrown error.
                objectState = new ObjectState(ex);
            }
            finally {
                // Save takes objectState by reference, so whatever it leaves in the variable is
                // what the method returns; it runs before Close and also on the failure path,
                // where it receives the state built from the exception.
                Save(ref objectState);
                Close((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name);
            }

            return objectState;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteLsUdc(MLsUdc mLsUdc, DateTime undoPoint, string user, string workstation, int options) {
            // undoPoint, user, workstation and options are logged with the object and passed on
            // unchanged to the delete call.
            Trace((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, mLsUdc, undoPoint, user, workstation, options);

            ObjectState objectState = null;
            try {
                // Deletion goes through the static MLsUdc.Delete and not through BaseObjects, and
                // it receives m_entity plus all four extra arguments.
                objectState = MLsUdc.Delete(m_entity, mLsUdc, undoPoint, user, workstation, options);
            } catch (Exception ex) {
                Error((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, ex);
                objectState = new ObjectState(ex);
            }
            finally {
                Save(ref objectState);
                Close((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name);
            }
            return objectState;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MLsUdf LSUDFS(string criteria, string orderBy, int skip, int take) {
            Trace((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, criteria, orderBy, skip, take);

            MLsUdf mLsUdf = null;
            try {
                // The result of the static MLSUDFS query over m_entity, with criteria, orderBy,
                // skip and take passed through untouched, is wrapped in a new MLsUdf; callers
                // receive that wrapper, not the raw result.
                mLsUdf = new MLsUdf(MLsUdf.MLSUDFS(m_entity, criteria, orderBy, skip, take));
            } catch (Exception ex) {
                Error((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, ex);
                // On failure the wrapper is built from the exception, so the error comes back
                // inside the same type a successful query returns and the method does not return
                // null from this path.
                mLsUdf = new MLsUdf(ex);
            } finally {
                Close((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name);
            }
            return mLsUdf;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MLsUdf FindLsUdfByPK(System.Guid pk) {
            Trace((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, pk);

            MLsUdf mLsUdf = null;
            try {
                // The FindByPK result is wrapped without any check here; callers test the wrapper
                // themselves, as NewLsUdf3 does with BaseObjects.IsValid.
                mLsUdf = new MLsUdf(MLsUdf.FindByPK(m_entity, pk));
            } catch (Exception ex) {
                Error((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, ex);
                mLsUdf = new MLsUdf(ex);
            } finally {
                Close((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name);
            }
            return mLsUdf;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MLsUdf FindLsUdfByCaption(string caption) {
            Trace((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, caption);

            MLsUdf mLsUdf = null;
            try {
                // Caption is the only key in this lookup; the two methods below pass a
                // user-defined class and a tdir to narrower lookups.
                mLsUdf = new MLsUdf(MLsUdf.FindByCaption(m_entity, caption));
            } catch (Exception ex) {
                Error((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, ex);
                mLsUdf = new MLsUdf(ex);
            } finally {
                Close((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name);
            }
            return mLsUdf;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MLsUdf FindLsUdfByUserDefinedClassAndOrCaption(Guid? udc, string caption) {
            Trace((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, udc, caption);

            MLsUdf mLsUdf = null;
            try {
                // udc is nullable and is forwarded as it stands, so a null class reaches
                // FindByUserDefinedClassAndOrCaption unchanged and that method decides how to
                // treat it.
                mLsUdf = new MLsUdf(MLsUdf.FindByUserDefinedClassAndOrCaption(m_entity, udc, caption));
            } catch (Exception ex) {
                Error((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, ex);
                mLsUdf = new MLsUdf(ex);
            } finally {
                Close((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name);
            }
            return mLsUdf;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MLsUdf FindLsUdfByTableDirAndOrUserDefinedClassAndOrCaption(Guid tdir, Guid? udc, string caption) {
            Trace((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, tdir, udc, caption);

            MLsUdf mLsUdf = null;
            try {
                // tdir is a non-nullable Guid in this signature, so a value is always supplied,
                // while udc and caption are forwarded as given.
                mLsUdf = new MLsUdf(MLsUdf.FindByTableDirAndOrUserDefinedClassAndOrCaption(m_entity, tdir, udc, caption));
            } catch (Exception ex) {
                Error((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, ex);
                mLsUdf = new MLsUdf(ex);
            } finally {
                Close((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name);
            }
            return mLsUdf;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MLsUdf NewLsUdf1(string caption, string dataType) {
            Trace((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, caption, dataType);

            MLsUdf mLsUdf = null;
            try {
                // Only caption and dataType are supplied; nothing is looked up or written through
                // m_entity, so the object stays in memory until it is passed to InsertLsUdf.
                mLsUdf = new MLsUdf(caption, dataType);
            } catch (Exception ex) {
                Error((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, ex);
                mLsUdf = new MLsUdf(ex);
            } finally {
                Close((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name);
            }
            return mLsUdf;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MLsUdf NewLsUdf2(MLSUDF _object) {
            Trace((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, _object);

            MLsUdf mLsUdf = null;
            try {
                // Wraps an MLSUDF object the caller already holds, without touching m_entity.
                mLsUdf = new MLsUdf(_object);
            } catch (Exception ex) {
                Error((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, ex);
                mLsUdf = new MLsUdf(ex);
            } finally {
                Close((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name);
            }
            return mLsUdf;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MLsUdf NewLsUdf3(Guid? udc, string caption, string dataType, bool seekFirst) {
            Trace((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, udc, caption, dataType, seekFirst);

            MLsUdf mLsUdf = null;
            try {
                // With seekFirst true a record matching udc and caption is looked up first, so a
                // call for a pair that is already stored can return that record instead of a fresh
                // object.
                if (seekFirst)
                    mLsUdf = new MLsUdf(MLsUdf.FindByUserDefinedClassAndOrCaption(m_entity, udc, caption));
                // The new object is built whenever IsValid rejects mLsUdf: after a lookup it does
                // not accept, or, with seekFirst false, on the initial null. Example: seekFirst
                // false, caption "Size", dataType "string" skips the lookup and leads to new
                // MLsUdf("Size", "string", null, udc), with null in the slot NewLsUdf4 fills with
                // tdir.
                if (!BaseObjects.IsValid(mLsUdf))
                    mLsUdf = new MLsUdf(caption, dataType, null, udc);
            } catch (Exception ex) {
                Error((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, ex);
                mLsUdf = new MLsUdf(ex);
            } finally {
                Close((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name);
            }
            return mLsUdf;
        }

        /// <summary>
        /// Same as NewLsUdf3, but the lookup is narrowed by tdir. The lookup takes a non-nullable
        /// Guid, hence the .Value below. tdir is passed to the MLsUdf constructor as well.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MLsUdf NewLsUdf4(Guid? tdir, Guid? udc, string caption, string dataType, bool seekFirst) {
            Trace((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, tdir, udc, caption, dataType, seekFirst);

            MLsUdf mLsUdf = null;
            try {
                // If seekFirst is true and tdir is null, tdir.Value throws
                // InvalidOperationException, and the catch turns it into an MLsUdf built from that
                // exception; so tdir must be set whenever the lookup is requested. With seekFirst
                // false tdir is never dereferenced and may be null.
                if (seekFirst)
                    mLsUdf = new MLsUdf(MLsUdf.FindByTableDirAndOrUserDefinedClassAndOrCaption(m_entity, tdir.Value, udc, caption));
                // Unlike NewLsUdf3, the fallback constructor receives tdir as its third argument,
                // which may be null when no lookup was requested.
                if (!BaseObjects.IsValid(mLsUdf))
                    mLsUdf = new MLsUdf(caption, dataType, tdir, udc);
            } catch (Exception ex) {
                Error((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, ex);
                mLsUdf = new MLsUdf(ex);
            } finally {
                Close((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name);
            }
            return mLsUdf;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertLsUdf(MLsUdf mLsUdf) {
            Trace((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, mLsUdf);

            ObjectState objectState = null;
            try {
                // The same BaseObjects.Insert entry point serves InsertNodUdc below; the two
                // methods differ only in the object passed.
                objectState = BaseObjects.Insert(m_entity, mLsUdf);
            } catch (Exception ex) {
                Error((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, ex);
                objectState = new ObjectState(ex);
            }
            finally {
                // As in the updates, Save also runs after Insert throws, receiving the ObjectState
                // built from the exception, and the value it leaves in objectState is returned.
                Save(ref objectState);
                Close((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name);
            }

            return objectState;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateLsUdf(MLsUdf mLsUdf) {
            Trace((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, mLsUdf);

            ObjectState objectState = null;
            try {
                // Same path as UpdateLsUdc, with an MLsUdf in place of an MLsUdc.
                objectState = BaseObjects.Update(m_entity, mLsUdf);
            } catch (Exception ex) {
                Error((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, ex);
                objectState = new ObjectState(ex);
            }
            finally {
                Save(ref objectState);
                Close((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name);
            }

            return objectState;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteLsUdf(MLsUdf mLsUdf, DateTime undoPoint, string user, string workstation, int options) {
            Trace((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, mLsUdf, undoPoint, user, workstation, options);

            ObjectState objectState = null;
            try {
                // Uses the static MLsUdf.Delete; each type supplies its own deletion routine,
                // which receives the same undoPoint, user, workstation and options arguments.
                objectState = MLsUdf.Delete(m_entity, mLsUdf, undoPoint, user, workstation, options);
            } catch (Exception ex) {
                Error((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, ex);
                objectState = new ObjectState(ex);
            }
            finally {
                Save(ref objectState);
                Close((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name);
            }
            return objectState;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MNodUdc NODUDCS(string criteria, string orderBy, int skip, int take) {
            Trace((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, criteria, orderBy, skip, take);

            MNodUdc mNodUdc = null;
            try {
                // Same pattern as LSUDFS: the static MNODUDCS result over m_entity is wrapped in a
                // new MNodUdc, and errors come back inside the same type.
                mNodUdc = new MNodUdc(MNodUdc.MNODUDCS(m_entity, criteria, orderBy, skip, take));
            } catch (Exception ex) {
                Error((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, ex);
                mNodUdc = new MNodUdc(ex);
            } finally {
                Close((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name);
            }
            return mNodUdc;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MNodUdc FindNodUdcByPK(System.Guid pk) {
            Trace((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, pk);

            MNodUdc mNodUdc = null;
            try {
                // The FindByPK result is wrapped unchecked; validity is left to the caller.
                mNodUdc = new MNodUdc(MNodUdc.FindByPK(m_entity, pk));
            } catch (Exception ex) {
                Error((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, ex);
                mNodUdc = new MNodUdc(ex);
            } finally {
                Close((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name);
            }
            return mNodUdc;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MNodUdc FindNodUdcByDescription(string description) {
            Trace((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, description);

            MNodUdc mNodUdc = null;
            try {
                // Description is the lookup key for this type, and NewNodUdc1 reuses this lookup
                // when seekFirst is true.
                mNodUdc = new MNodUdc(MNodUdc.FindByDescription(m_entity, description));
            } catch (Exception ex) {
                Error((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, ex);
                mNodUdc = new MNodUdc(ex);
            } finally {
                Close((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name);
            }
            return mNodUdc;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MNodUdc NewNodUdc1(string description, bool seekFirst) {
            Trace((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, description, seekFirst);

            MNodUdc mNodUdc = null;
            try {
                // With seekFirst true an existing record with the same description is tried first;
                // if IsValid accepts it, it is returned and no new object is built.
                if (seekFirst)
                    mNodUdc = new MNodUdc(MNodUdc.FindByDescription(m_entity, description));
                // The MNodUdc constructor takes only the description, so with seekFirst false, or
                // after a rejected lookup, the result is a fresh in-memory object that still needs
                // InsertNodUdc to be stored.
                if (!BaseObjects.IsValid(mNodUdc))
                    mNodUdc = new MNodUdc(description);
            } catch (Exception ex) {
                Error((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, ex);
                mNodUdc = new MNodUdc(ex);
            } finally {
                Close((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name);
            }
            return mNodUdc;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MNodUdc NewNodUdc2(MNODUDC _object) {
            Trace((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, _object);

            MNodUdc mNodUdc = null;
            try {
                // Wraps an MNODUDC the caller already holds, without touching m_entity.
                mNodUdc = new MNodUdc(_object);
            } catch (Exception ex) {
                Error((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, ex);
                mNodUdc = new MNodUdc(ex);
            } finally {
                Close((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name);
            }
            return mNodUdc;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertNodUdc(MNodUdc mNodUdc) {
            Trace((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, mNodUdc);

            ObjectState objectState = null;
            try {
                // The object goes to the shared BaseObjects.Insert; Save in the finally block then
                // receives the resulting state, or the exception-built one on failure.
                objectState = BaseObjects.Insert(m_entity, mNodUdc);
            } catch (Exception ex) {
                Error((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, ex);
                objectState = new ObjectState(ex);
            }
            finally {
                Save(ref objectState);
                Close((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name);
            }

            return objectState;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateNodUdc(MNodUdc mNodUdc) {
            Trace((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, mNodUdc);

            ObjectState objectState = null;
            try {
                // Same path as the other updates: BaseObjects.Update, then Save and Close in the
                // finally block.
                objectState = BaseObjects.Update(m_entity, mNodUdc);
            } catch (Exception ex) {
                Error((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, ex);
                objectState = new ObjectState(ex);
            }
            finally {
                Save(ref objectState);
                Close((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name);
            }

            return objectState;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteNodUdc(MNodUdc mNodUdc, DateTime undoPoint, string user, string workstation, int options) {
            Trace((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, mNodUdc, undoPoint, user, workstation, options);

            ObjectState objectState = null;
            try {
                // Uses the static MNodUdc.Delete with the four extra arguments passed through
                // unchanged; Save follows in the finally block as for the other deletions.
                objectState = MNodUdc.Delete(m_entity, mNodUdc, undoPoint, user, workstation, options);
            } catch (Exception ex) {
                Error((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, ex);
                objectState = new ObjectState(ex);
            }
            finally {
                Save(ref objectState);
                Close((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name);
            }
            return objectState;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MNodUdf NODUDFS(string criteria, string orderBy, int skip, int take) {
            Trace((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, criteria, orderBy, skip, take);

            MNodUdf mNodUdf = null;
            try {
                // The static MNODUDFS query receives criteria, orderBy, skip and take unchanged,
                // and its result is wrapped in a new MNodUdf.
                mNodUdf = new MNodUdf(MNodUdf.MNODUDFS(m_entity, criteria, orderBy, skip, take));
            } catch (Exception ex) {
                Error((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, ex);
                mNodUdf = new MNodUdf(ex);
            } finally {
                Close((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name);
            }
            return mNodUdf;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MNodUdf FindNodUdfByPK(System.Guid pk) {
            Trace((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, pk);

            MNodUdf mNodUdf = null;
            try {
                // Primary-key lookup for MNodUdf; the wrapper is returned without a validity
                // check.
                mNodUdf = new MNodUdf(MNodUdf.FindByPK(m_entity, pk));
            } catch (Exception ex) {
                Error((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, ex);
                mNodUdf = new MNodUdf(ex);
            } finally {
                Close((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name);
            }
            return mNodUdf;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MNodUdf FindNodUdfByCaption(string caption) {
            Trace((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, caption);

            MNodUdf mNodUdf = null;
            try {
                // Caption-only lookup, the single-key counterpart of the udc-and-caption lookup
                // below.
                mNodUdf = new MNodUdf(MNodUdf.FindByCaption(m_entity, caption));
            } catch (Exception ex) {
                Error((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, ex);
                mNodUdf = new MNodUdf(ex);
            } finally {
                Close((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name);
            }
            return mNodUdf;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MNodUdf FindNodUdfByUserDefinedClassAndOrCaption(Guid? udc, string caption) {
            Trace((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, udc, caption);

            MNodUdf mNodUdf = null;
            try {
                // The nullable udc is forwarded unchanged with caption; as with the MLsUdf
                // version, FindByUserDefinedClassAndOrCaption decides how a null class is treated,
                // and errors come back as an MNodUdf built from the exception.
                mNodUdf = new MNodUdf(MNodUdf.FindByUserDefinedClassAndOrCaption(m_entity, udc, caption));
            } catch (Exception ex) {
                Error((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name, ex);
                mNodUdf = new MNodUdf(ex);
            } finally {
                Close((new System.Diagnostics.StackTrace()).GetFrame(0).GetMethod().Name);
            }
            return mNodUdf;
        }
    }
}
