/*
 * Wraps lookups, construction and persistence of MNodUdf, MSecUdc and MSecUdf objects as service
 * methods of MetaService, all working against the shared m_entity field. Every method follows one
 * pattern: Trace logs the call and its arguments under a per-method number, the body calls a
 * static finder, a constructor or a BaseObjects operation, and Close runs in finally with the same
 * number. Exceptions are not rethrown: the catch logs them through Error and returns a result
 * object built from the exception, so callers must inspect what comes back. The insert, update and
 * delete methods also pass their ObjectState to Save in finally, before Close.
 */
using System;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using TORLATIX.Core;

using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataService
{
    public sealed partial class MetaService : IMetaService
    {
        //Service Methods

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public MNodUdf FindNodUdfByTableDirAndOrUserDefinedClassAndOrCaption(Guid tdir, Guid? udc, string caption)
        {
            // The number 3 is shared by this method's Trace, Error and Close calls; each method in
            // this file uses its own number in all three places, running from 3 up to 28, so a
            // copied method needs a new number in all three calls to keep its log entries paired.
            Trace(3, new object[] { tdir, udc, caption });
            // _doRes starts null and is replaced either by the wrapped finder result in the try or
            // by the exception result in the catch before it is returned.
            MNodUdf _doRes = null;
            try
            {
                // Whatever the finder returns, including no match, goes through the MNodUdf
                // constructor. Here tdir is a plain Guid, unlike NewNodUdf4, so no .Value
                // conversion can fail.
                _doRes = new MNodUdf(MNodUdf.FindByTableDirAndOrUserDefinedClassAndOrCaption(m_entity, tdir, udc, caption));
            }
            catch (Exception ex)
            {
                // Error records the exception under the same number, and the exception is then
                // swallowed. The caller gets it back only inside the returned MNodUdf.
                Error(3, ex);
                _doRes = new MNodUdf(ex);
            }
            finally
            {
                // Close runs in finally on success and failure alike. The lookup and construction
                // methods call no Save before it.
                Close(3, false);
            }
            return _doRes;
        }

        /// <summary>
        /// MethodImplOptions.NoInlining stops the JIT from inlining this method into its caller, so
        /// the method keeps its own stack frame. Every public method in this file carries the same
        /// attribute.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public MNodUdf NewNodUdf1(string caption, string dataType)
        {
            // Arguments are boxed into an object array in declared order for tracing. Value
            // arguments such as bool and Guid are boxed too.
            Trace(4, new object[] { caption, dataType });
            MNodUdf _doRes = null;
            try
            {
                // The constructor receives only caption and dataType and not m_entity. To be
                // stored through this service, the object is passed afterwards to InsertNodUdf.
                _doRes = new MNodUdf(caption, dataType);
            }
            catch (Exception ex)
            {
                Error(4, ex);
                _doRes = new MNodUdf(ex);
            }
            finally
            {
                Close(4, false);
            }
            return _doRes;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public MNodUdf NewNodUdf2(MNODUDF _object)
        {
            // The MNODUDF passed in is wrapped in an MNodUdf without m_entity being used and
            // without any lookup.
            Trace(5, new object[] { _object });
            MNodUdf _doRes = null;
            try
            {
                _doRes = new MNodUdf(_object);
            }
            catch (Exception ex)
            {
                Error(5, ex);
                _doRes = new MNodUdf(ex);
            }
            finally
            {
                Close(5, false);
            }
            return _doRes;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public MNodUdf NewNodUdf3(Guid? udc, string caption, string dataType, bool seekFirst)
        {
            // seekFirst chooses between reuse and creation. True first looks for a match by udc
            // and caption. False skips the lookup and leaves _doRes null for the IsValid check.
            Trace(6, new object[] { udc, caption, dataType, seekFirst });
            MNodUdf _doRes = null;
            try
            {
                // In the fallback constructor below, the third argument is the slot where
                // NewNodUdf4 passes its tdir. This overload has no tdir, so it passes null there.
                if (seekFirst) _doRes = new MNodUdf(MNodUdf.FindByUserDefinedClassAndOrCaption(m_entity, udc, caption));
                // A lookup result that IsValid rejects is replaced by a new object built from
                // caption and dataType. udc narrows the search and is passed to the new object.
                if (!BaseObjects.IsValid(_doRes))
                    _doRes = new MNodUdf(caption, dataType, null, udc);
            }
            catch (Exception ex)
            {
                // An exception from the lookup skips the IsValid step, so the caller gets the
                // error result rather than a newly built object.
                Error(6, ex);
                _doRes = new MNodUdf(ex);
            }
            finally
            {
                Close(6, false);
            }
            return _doRes;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public MNodUdf NewNodUdf4(Guid? tdir, Guid? udc, string caption, string dataType, bool seekFirst)
        {
            // tdir is Guid? here, while the Find method above takes a plain Guid. With seekFirst
            // false the nullable form lets a call build an object without a tdir.
            Trace(7, new object[] { tdir, udc, caption, dataType, seekFirst });
            MNodUdf _doRes = null;
            try
            {
                // tdir is dereferenced only when seekFirst is true. A null tdir then makes .Value
                // throw InvalidOperationException, which the catch returns as an error result.
                // With seekFirst false, tdir only goes to the new object.
                if (seekFirst) _doRes = new MNodUdf(MNodUdf.FindByTableDirAndOrUserDefinedClassAndOrCaption(m_entity, tdir.Value, udc, caption));
                // The fallback object receives tdir and udc.
                if (!BaseObjects.IsValid(_doRes))
                    _doRes = new MNodUdf(caption, dataType, tdir, udc);
            }
            catch (Exception ex)
            {
                // Among the errors caught here is the InvalidOperationException from a null tdir.
                // For such a call the fallback constructor is never reached.
                Error(7, ex);
                _doRes = new MNodUdf(ex);
            }
            finally
            {
                Close(7, false);
            }
            return _doRes;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertNodUdf(MNodUdf mNodUdf)
        {
            // Insert, Update and Delete share the lookup methods' Trace, Error and Close pattern,
            // and add a Save call on the ObjectState before Close.
            Trace(8, new object[] { mNodUdf });
            ObjectState _doRes = null;
            try
            {
                // BaseObjects.Insert works on m_entity and returns an ObjectState rather than the
                // object. The caller learns the outcome only from that state.
                _doRes = BaseObjects.Insert(this.m_entity, mNodUdf);
            }
            catch (Exception ex)
            {
                Error(8, ex);
                // A thrown Insert becomes an ObjectState built from the exception. Because Save
                // sits in finally, that error state is still handed to Save.
                _doRes = new ObjectState(ex);
            }
            finally
            {
                // Save takes _doRes by ref, so it can replace the ObjectState the caller receives,
                // and it runs after success and failure alike. If Save itself throws, Close on the
                // next line is skipped and the exception leaves the method.
                Save(ref _doRes);
                Close(8, false);
            }
            return _doRes;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateNodUdf(MNodUdf mNodUdf)
        {
            Trace(9, new object[] { mNodUdf });
            ObjectState _doRes = null;
            try
            {
                // Update uses the same BaseObjects entry point and m_entity as Insert; only the
                // operation differs.
                _doRes = BaseObjects.Update(this.m_entity, mNodUdf);
            }
            catch (Exception ex)
            {
                Error(9, ex);
                _doRes = new ObjectState(ex);
            }
            finally
            {
                Save(ref _doRes);
                Close(9, false);
            }
            return _doRes;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteNodUdf(MNodUdf mNodUdf, DateTime undoPoint, string user, string workstation, int options)
        {
            // undoPoint, user, workstation and options are traced and then handed unchanged to
            // MNodUdf.Delete. options is a plain int that this method does not check.
            Trace(10, new object[] { mNodUdf, undoPoint, user, workstation, options });
            ObjectState _doRes = null;
            try
            {
                // Delete goes through MNodUdf's own static method rather than BaseObjects, unlike
                // Insert and Update, so the extra arguments reach code of the type itself.
                _doRes = MNodUdf.Delete(this.m_entity, mNodUdf, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error(10, ex);
                _doRes = new ObjectState(ex);
            }
            finally
            {
                Save(ref _doRes);
                Close(10, false);
            }
            return _doRes;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public MSecUdc SECUDCS(string criteria, string orderBy, int skip, int take)
        {
            // criteria, orderBy, skip and take pass unchanged to MSecUdc.MSECUDCS. No range check
            // is made here, so a negative skip or take reaches that method as is.
            Trace(11, new object[] { criteria, orderBy, skip, take });
            MSecUdc _doRes = null;
            try
            {
                // The whole query result is wrapped by the MSecUdc constructor, so the caller
                // receives a single MSecUdc object, or the exception form of one.
                _doRes = new MSecUdc(MSecUdc.MSECUDCS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error(11, ex);
                _doRes = new MSecUdc(ex);
            }
            finally
            {
                Close(11, false);
            }
            return _doRes;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public MSecUdc FindSecUdcByPK(Guid pk)
        {
            Trace(12, new object[] { pk });
            MSecUdc _doRes = null;
            try
            {
                // FindByPK gets m_entity and pk. Its result, matched or not, passes through the
                // MSecUdc constructor, so callers check the returned object.
                _doRes = new MSecUdc(MSecUdc.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error(12, ex);
                _doRes = new MSecUdc(ex);
            }
            finally
            {
                Close(12, false);
            }
            return _doRes;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public MSecUdc FindSecUdcByDescription(string description)
        {
            Trace(13, new object[] { description });
            MSecUdc _doRes = null;
            try
            {
                // This is the same finder NewSecUdc1 calls when seekFirst is true.
                _doRes = new MSecUdc(MSecUdc.FindByDescription(m_entity, description));
            }
            catch (Exception ex)
            {
                Error(13, ex);
                _doRes = new MSecUdc(ex);
            }
            finally
            {
                Close(13, false);
            }
            return _doRes;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public MSecUdc NewSecUdc1(string description, bool seekFirst)
        {
            Trace(14, new object[] { description, seekFirst });
            MSecUdc _doRes = null;
            try
            {
                // The fallback takes only description, the same key the lookup used. Example:
                // seekFirst true and description "X" with no valid match gives new MSecUdc("X"),
                // which is not stored until InsertSecUdc is called.
                if (seekFirst) _doRes = new MSecUdc(MSecUdc.FindByDescription(m_entity, description));
                if (!BaseObjects.IsValid(_doRes))
                    _doRes = new MSecUdc(description);
            }
            catch (Exception ex)
            {
                Error(14, ex);
                _doRes = new MSecUdc(ex);
            }
            finally
            {
                Close(14, false);
            }
            return _doRes;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public MSecUdc NewSecUdc2(MSECUDC _object)
        {
            Trace(15, new object[] { _object });
            MSecUdc _doRes = null;
            try
            {
                // Wraps the MSECUDC passed in without a lookup and without m_entity.
                _doRes = new MSecUdc(_object);
            }
            catch (Exception ex)
            {
                Error(15, ex);
                _doRes = new MSecUdc(ex);
            }
            finally
            {
                Close(15, false);
            }
            return _doRes;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertSecUdc(MSecUdc mSecUdc)
        {
            Trace(16, new object[] { mSecUdc });
            ObjectState _doRes = null;
            try
            {
                // Same flow as InsertNodUdf: BaseObjects.Insert on m_entity, then Save on the
                // resulting ObjectState in finally.
                _doRes = BaseObjects.Insert(this.m_entity, mSecUdc);
            }
            catch (Exception ex)
            {
                Error(16, ex);
                _doRes = new ObjectState(ex);
            }
            finally
            {
                // Save runs before Close here as in every write method. An error state built in
                // the catch reaches it too.
                Save(ref _doRes);
                Close(16, false);
            }
            return _doRes;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateSecUdc(MSecUdc mSecUdc)
        {
            Trace(17, new object[] { mSecUdc });
            ObjectState _doRes = null;
            try
            {
                // Update goes through BaseObjects, like Insert, and its ObjectState is passed to
                // Save afterwards.
                _doRes = BaseObjects.Update(this.m_entity, mSecUdc);
            }
            catch (Exception ex)
            {
                Error(17, ex);
                _doRes = new ObjectState(ex);
            }
            finally
            {
                Save(ref _doRes);
                Close(17, false);
            }
            return _doRes;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteSecUdc(MSecUdc mSecUdc, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(18, new object[] { mSecUdc, undoPoint, user, workstation, options });
            ObjectState _doRes = null;
            try
            {
                // As with DeleteNodUdf, the delete goes through the type's own static method with
                // undoPoint, user, workstation and options unchanged.
                _doRes = MSecUdc.Delete(this.m_entity, mSecUdc, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error(18, ex);
                _doRes = new ObjectState(ex);
            }
            finally
            {
                Save(ref _doRes);
                Close(18, false);
            }
            return _doRes;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public MSecUdf SECUDFS(string criteria, string orderBy, int skip, int take)
        {
            Trace(19, new object[] { criteria, orderBy, skip, take });
            MSecUdf _doRes = null;
            try
            {
                // criteria, orderBy, skip and take go unchanged to MSecUdf.MSECUDFS, and the
                // result comes back wrapped in one MSecUdf.
                _doRes = new MSecUdf(MSecUdf.MSECUDFS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error(19, ex);
                _doRes = new MSecUdf(ex);
            }
            finally
            {
                Close(19, false);
            }
            return _doRes;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public MSecUdf FindSecUdfByPK(Guid pk)
        {
            Trace(20, new object[] { pk });
            MSecUdf _doRes = null;
            try
            {
                // Same shape as FindSecUdcByPK: the finder result, matched or not, is wrapped in a
                // new MSecUdf.
                _doRes = new MSecUdf(MSecUdf.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error(20, ex);
                _doRes = new MSecUdf(ex);
            }
            finally
            {
                Close(20, false);
            }
            return _doRes;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public MSecUdf FindSecUdfByCaption(string caption)
        {
            Trace(21, new object[] { caption });
            MSecUdf _doRes = null;
            try
            {
                // Looks up by caption alone, with no udc or tdir narrowing the search.
                _doRes = new MSecUdf(MSecUdf.FindByCaption(m_entity, caption));
            }
            catch (Exception ex)
            {
                Error(21, ex);
                _doRes = new MSecUdf(ex);
            }
            finally
            {
                Close(21, false);
            }
            return _doRes;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public MSecUdf FindSecUdfByUserDefinedClassAndOrCaption(Guid? udc, string caption)
        {
            Trace(22, new object[] { udc, caption });
            MSecUdf _doRes = null;
            try
            {
                // This is the finder NewSecUdf3 calls when seekFirst is true, so calling it first
                // shows the match NewSecUdf3 would reuse.
                _doRes = new MSecUdf(MSecUdf.FindByUserDefinedClassAndOrCaption(m_entity, udc, caption));
            }
            catch (Exception ex)
            {
                Error(22, ex);
                _doRes = new MSecUdf(ex);
            }
            finally
            {
                Close(22, false);
            }
            return _doRes;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public MSecUdf FindSecUdfByTableDirAndOrUserDefinedClassAndOrCaption(Guid tdir, Guid? udc, string caption)
        {
            Trace(23, new object[] { tdir, udc, caption });
            MSecUdf _doRes = null;
            try
            {
                // tdir is a plain Guid here. NewSecUdf4 reaches the same finder only through
                // tdir.Value.
                _doRes = new MSecUdf(MSecUdf.FindByTableDirAndOrUserDefinedClassAndOrCaption(m_entity, tdir, udc, caption));
            }
            catch (Exception ex)
            {
                Error(23, ex);
                _doRes = new MSecUdf(ex);
            }
            finally
            {
                Close(23, false);
            }
            return _doRes;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public MSecUdf NewSecUdf1(string caption, string dataType)
        {
            Trace(24, new object[] { caption, dataType });
            MSecUdf _doRes = null;
            try
            {
                // Builds an MSecUdf from caption and dataType only, without m_entity. InsertSecUdf
                // stores it afterwards.
                _doRes = new MSecUdf(caption, dataType);
            }
            catch (Exception ex)
            {
                Error(24, ex);
                _doRes = new MSecUdf(ex);
            }
            finally
            {
                Close(24, false);
            }
            return _doRes;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public MSecUdf NewSecUdf2(MSECUDF _object)
        {
            Trace(25, new object[] { _object });
            MSecUdf _doRes = null;
            try
            {
                // Wraps the MSECUDF passed in, with no lookup and no use of m_entity.
                _doRes = new MSecUdf(_object);
            }
            catch (Exception ex)
            {
                Error(25, ex);
                _doRes = new MSecUdf(ex);
            }
            finally
            {
                Close(25, false);
            }
            return _doRes;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public MSecUdf NewSecUdf3(Guid? udc, string caption, string dataType, bool seekFirst)
        {
            Trace(26, new object[] { udc, caption, dataType, seekFirst });
            MSecUdf _doRes = null;
            try
            {
                // seekFirst false leaves _doRes null for the IsValid check below, so no lookup by
                // udc and caption runs.
                if (seekFirst) _doRes = new MSecUdf(MSecUdf.FindByUserDefinedClassAndOrCaption(m_entity, udc, caption));
                // The fallback is built from caption and dataType; udc is carried over.
                if (!BaseObjects.IsValid(_doRes))
                    _doRes = new MSecUdf(caption, dataType, null, udc);
            }
            catch (Exception ex)
            {
                Error(26, ex);
                _doRes = new MSecUdf(ex);
            }
            finally
            {
                Close(26, false);
            }
            return _doRes;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public MSecUdf NewSecUdf4(Guid? tdir, Guid? udc, string caption, string dataType, bool seekFirst)
        {
            // The five arguments are traced before tdir is read. A call with a null tdir and
            // seekFirst true still leaves a trace entry before the error.
            Trace(27, new object[] { tdir, udc, caption, dataType, seekFirst });
            MSecUdf _doRes = null;
            try
            {
                // With seekFirst true, a null tdir makes .Value throw, and the catch returns the
                // exception as an error result. With seekFirst false, tdir only goes to the new
                // object.
                if (seekFirst) _doRes = new MSecUdf(MSecUdf.FindByTableDirAndOrUserDefinedClassAndOrCaption(m_entity, tdir.Value, udc, caption));
                // The fallback receives tdir and udc, as in NewNodUdf4.
                if (!BaseObjects.IsValid(_doRes))
                    _doRes = new MSecUdf(caption, dataType, tdir, udc);
            }
            catch (Exception ex)
            {
                // A null tdir with seekFirst true ends here, and the fallback constructor is
                // bypassed for that call.
                Error(27, ex);
                _doRes = new MSecUdf(ex);
            }
            finally
            {
                Close(27, false);
            }
            return _doRes;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertSecUdf(MSecUdf mSecUdf)
        {
            Trace(28, new object[] { mSecUdf });
            ObjectState _doRes = null;
            try
            {
                // Same flow as InsertNodUdf and InsertSecUdc: BaseObjects.Insert on m_entity
                // returns the ObjectState that Save then receives.
                _doRes = BaseObjects.Insert(this.m_entity, mSecUdf);
            }
            catch (Exception ex)
            {
                Error(28, ex);
                _doRes = new ObjectState(ex);
            }
            finally
            {
                // Save gets the state by ref and can replace it before Close. If Save throws,
                // Close is skipped and the exception propagates to the caller.
                Save(ref _doRes);
                Close(28, false);
            }
            return _doRes;
        }
    }
}
