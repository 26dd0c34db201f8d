/*
 * Exposes service operations for user-defined fields (SecUdf), their values (SecUdv) and user
 * templates by calling the static finders, constructors and Delete methods of those business types
 * on the shared m_entity context. Every method traces its arguments under its own reflected name,
 * wraps the business result in the matching business object, turns an exception into an error
 * object of the same type, and closes the trace in finally. Only the Insert, Update and Delete
 * methods call Save, so lookups and New methods change nothing in the store. A New method builds
 * an unsaved object that a client must pass to the matching Insert method to store it.
 */
using System;
using System.ServiceModel;
using System.Net.Security;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.CompilerServices;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Business;


namespace TORLATIX.ValvaRia.DataService
{
    public sealed partial class UserService : IUserService
    {
    #region SecUdf
        /// <summary>
        /// NoInlining keeps MethodInfo.GetCurrentMethod() inside this method, so Trace, Error and
        /// Close get this method's name and not a caller's if the JIT would inline it. Every public
        /// method in this class carries it for the same reason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SecUdf FindSecUdfByCaption(string caption)
        {
            // The arguments are traced before any work, so a call that fails still has its inputs
            // in the log.
            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { caption });
            // result starts null, but both the try and the catch assign it, so the caller gets a
            // SecUdf object on either path rather than null, as long as the error constructor
            // itself does not throw.
            SecUdf result = null;
            try
            {
                // The finder's result goes into the SecUdf constructor as it is, so a caption with
                // no match still produces an object; a caller tells a miss from a hit by its
                // state, for example with BaseObjects.IsValid as NewSecUdf3 does, not by a null
                // check.
                result = new SecUdf(SecUdf.FindByCaption(m_entity, caption));
            }
            catch (Exception exc)
            {
                // The exception is logged and wrapped in a SecUdf, so the client receives an error
                // object instead of a WCF fault. Every method in this class follows this shape.
                Error(MethodInfo.GetCurrentMethod().Name, exc);
                // This replaces anything the try block assigned before throwing, so a half-built
                // result never reaches the client.
                result = new SecUdf(exc);
            }
            finally
            {
                // Close runs on success and on failure. Lookups and New methods never call Save.
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }
            // The return runs after finally, so the trace has already been closed when the client
            // receives the object.
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SecUdf FindSecUdfByUserDefinedClassAndCaption(Guid? udc, string caption)
        {
            // udc is nullable and is traced and passed on as given; what a null class matches is
            // decided inside SecUdf.FindByUserDefinedClassAndCaption.
            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { udc, caption });
            SecUdf result = null;
            try
            {
                // This is the same lookup NewSecUdf3 runs when seekFirst is set, so both give the
                // same entry for the same udc and caption.
                result = new SecUdf(SecUdf.FindByUserDefinedClassAndCaption(m_entity, udc, caption));
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod().Name, exc);
                result = new SecUdf(exc);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SecUdf FindSecUdfByTableDirAndUserDefinedClassAndCaption(Guid tdir, Guid? udc, string caption)
        {
            // tdir is a plain Guid here, so this operation cannot be called without a table
            // directory; NewSecUdf4 reaches the same finder with a Guid? and must unwrap it first.
            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { tdir, udc, caption });
            SecUdf result = null;
            try
            {
                result = new SecUdf(SecUdf.FindByTableDirAndUserDefinedClassAndCaption(m_entity, tdir, udc, caption));
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod().Name, exc);
                result = new SecUdf(exc);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SecUdf NewSecUdf1(string caption, string dataType)
        {
            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { caption, dataType });
            SecUdf result = null;
            try
            {
                // Builds a field from caption and dataType only, with no user-defined class, no
                // table directory and no lookup, so two calls with the same caption give two
                // separate unsaved objects.
                result = new SecUdf(caption, dataType);
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod().Name, exc);
                result = new SecUdf(exc);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SecUdf NewSecUdf2(SECUDF _object)
        {
            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { _object });
            SecUdf result = null;
            try
            {
                // Wraps an SECUDF entity the client already holds; nothing is read from m_entity
                // and nothing is saved.
                result = new SecUdf(_object);
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod().Name, exc);
                result = new SecUdf(exc);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SecUdf NewSecUdf3(Guid? udc, string caption, string dataType, bool seekFirst)
        {
            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { udc, caption, dataType, seekFirst });
            SecUdf result = null;
            try
            {
                // With seekFirst, an existing field with the same class and caption is reused.
                // BaseObjects.IsValid decides whether the lookup result counts. If it does not, a
                // new field is built from caption, dataType and udc. The new field is not inserted
                // or saved here; InsertSecUdf does that.
                if (seekFirst) result = new SecUdf(SecUdf.FindByUserDefinedClassAndCaption(m_entity, udc, caption));
                // The third constructor argument is passed as null, so a field built here has no
                // table directory, while NewSecUdf4 fills that slot with tdir. Example: seekFirst
                // is true, no field has this udc and caption, IsValid rejects the lookup result,
                // and result becomes new SecUdf(caption, dataType, null, udc).
                if (!BaseObjects.IsValid(result)) result = new SecUdf(caption, dataType, null, udc);
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod().Name, exc);
                result = new SecUdf(exc);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SecUdf NewSecUdf4(Guid? tdir, Guid? udc, string caption, string dataType, bool seekFirst)
        {
            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { tdir, udc, caption, dataType, seekFirst });
            SecUdf result = null;
            try
            {
                // tdir must be set when seekFirst is true. tdir.Value throws on null, and the call
                // then returns an error object instead of building a new field. With seekFirst
                // false, a null tdir goes to the constructor as it is.
                if (seekFirst) result = new SecUdf(SecUdf.FindByTableDirAndUserDefinedClassAndCaption(m_entity, tdir.Value, udc, caption));
                // The lookup key here includes tdir, so a field with the same class and caption
                // under another table directory is not reused, whereas NewSecUdf3 would reuse it.
                if (!BaseObjects.IsValid(result)) result = new SecUdf(caption, dataType, tdir, udc);
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod().Name, exc); 
                result = new SecUdf(exc);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertSecUdf(SecUdf secUdf)
        {
            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { secUdf });
            ObjectState result = null;
            try
            {
                // BaseObjects.Insert works on the shared m_entity and returns an ObjectState,
                // which then goes to Save in finally; Save receives it by ref and so may replace
                // it.
                result = BaseObjects.Insert(m_entity, secUdf);
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod().Name, exc);
                result = new ObjectState(exc);
            }
            finally
            {
                // Save is in finally, so it also runs after the insert threw and result holds the
                // error. A failing Save is returned in result, and Close still runs.
                Save(ref result);
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateSecUdf(SecUdf secUdf)
        {
            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { secUdf });
            ObjectState result = null;
            try
            {
                // Same shape as InsertSecUdf, with BaseObjects.Update in place of Insert.
                result = BaseObjects.Update(m_entity, secUdf);
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod().Name, exc);
                result = new ObjectState(exc);
            }
            finally
            {
                // Save runs after a failed update too, in the same way as InsertSecUdf.
                Save(ref result);
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteSecUdf(SecUdf secUdf, DateTime undoPoint, string user, string workstation, int options)
        {
            // The undo point, user and workstation are traced together with the object, so the log
            // records the user and workstation given for each delete.
            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { secUdf, undoPoint, user, workstation, options });
            ObjectState result = null;
            try
            {
                // The undo point, user, workstation and options go to SecUdf.Delete unchanged.
                // Save follows in finally, as for insert and update.
                result = SecUdf.Delete(m_entity, secUdf, undoPoint, user, workstation, options);
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod().Name, exc);
                result = new ObjectState(exc);
            }
            finally
            {
                Save(ref result);
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }
            return result;
        }
        #endregion
        
    #region SecUdv
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SecUdv SECUDVS(string criteria, string orderBy, int skip, int take)
        {
            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { criteria, orderBy, skip, take });
            // The whole query result is wrapped in one SecUdv object rather than returned as a
            // list of them; the page itself is chosen by the business layer from skip and take.
            SecUdv result = null;
            try
            {
                // criteria, orderBy, skip and take are passed straight to SecUdv.SECUDVS. This
                // method does no paging or checking of its own.
                result = new SecUdv(SecUdv.SECUDVS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod().Name, exc);
                result = new SecUdv(exc);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SecUdv FindSecUdvByPK(Guid pk)
        {
            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { pk });
            SecUdv result = null;
            try
            {
                // Lookup by primary key; a key with no row still gives a SecUdv object whose
                // state, not its nullness, shows the miss.
                result = new SecUdv(SecUdv.FindByPK(m_entity, pk));
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod().Name, exc);
                result = new SecUdv(exc);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SecUdv FindSecUdvByRecordAndUserDefinedField(Guid record, Guid udf)
        {
            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { record, udf });
            SecUdv result = null;
            try
            {
                // Finds the value stored for one record and one user-defined field; NewSecUdv3
                // uses this same pair as its seek key.
                result = new SecUdv(SecUdv.FindByRecordAndUserDefinedField(m_entity, record, udf));
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod().Name, exc);
                result = new SecUdv(exc);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SecUdv NewSecUdv1(string value)
        {
            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { value });
            SecUdv result = null;
            try
            {
                // Builds a value from the text alone, with no field and no record reference set,
                // and stores nothing.
                result = new SecUdv(value);
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod().Name, exc);
                result = new SecUdv(exc);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SecUdv NewSecUdv2(SECUDV _object)
        {
            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { _object });
            SecUdv result = null;
            try
            {
                // Wraps an SECUDV entity the client already holds, with no query and no save.
                result = new SecUdv(_object);
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod().Name, exc);
                result = new SecUdv(exc);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SecUdv NewSecUdv3(Guid record, Guid udf, string value, bool seekFirst)
        {
            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { record, udf, value, seekFirst });
            SecUdv result = null;
            try
            {
                // With seekFirst, an existing value for this record and field is reused. A new
                // value is built from udf and value and linked to record.
                if (seekFirst) result = new SecUdv(SecUdv.FindByRecordAndUserDefinedField(m_entity, record, udf));
                // With a match, the found value is returned as it is and the value argument is not
                // applied to it, so reusing an entry does not change its stored text.
                if (!BaseObjects.IsValid(result))
                {
                    // The constructor takes only udf and value, so the record link is set
                    // afterwards on the underlying Data entity.
                    result = new SecUdv(udf, value);
                    // This runs only on the new-object path; a found entry already belongs to
                    // record, since the lookup was keyed on it. Example: record R, field F, no
                    // stored value, so the new SecUdv gets F and the text, then UDV_Record_REF is
                    // set to R.
                    result.Data.UDV_Record_REF = record;
                }
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod().Name, exc);
                result = new SecUdv(exc);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertSecUdv(SecUdv secUdv)
        {
            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { secUdv });
            ObjectState result = null;
            try
            {
                // Same insert-then-Save pattern as InsertSecUdf, applied to a value object.
                result = BaseObjects.Insert(m_entity, secUdv);
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod().Name, exc);
                result = new ObjectState(exc);
            }
            finally
            {
                // Save runs even when the insert threw, as in InsertSecUdf.
                Save(ref result);
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateSecUdv(SecUdv secUdv)
        {
            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { secUdv });
            ObjectState result = null;
            try
            {
                // Same as UpdateSecUdf, applied to a value object.
                result = BaseObjects.Update(m_entity, secUdv);
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod().Name, exc);
                result = new ObjectState(exc);
            }
            finally
            {
                // Save runs even when the update threw, as in UpdateSecUdf.
                Save(ref result);
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteSecUdv(SecUdv secUdv, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { secUdv, undoPoint, user, workstation, options });
            ObjectState result = null;
            try
            {
                // The undo point, user, workstation and options go to SecUdv.Delete unchanged, and
                // Save follows in finally.
                result = SecUdv.Delete(m_entity, secUdv, undoPoint, user, workstation, options);
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod().Name, exc);
                result = new ObjectState(exc);
            }
            finally
            {
                Save(ref result);
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }
            return result;
        }
        #endregion
        
    #region UserTemplate
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserTemplate USRTPLS(string criteria, string orderBy, int skip, int take)
        {
            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { criteria, orderBy, skip, take });
            // As with SECUDVS, the whole page comes back wrapped in one UserTemplate object, and
            // skip and take are applied by the business layer.
            UserTemplate result = null;
            try
            {
                // criteria, orderBy, skip and take are passed straight to UserTemplate.USRTPLS,
                // with no checks here.
                result = new UserTemplate(UserTemplate.USRTPLS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod().Name, exc);
                result = new UserTemplate(exc);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserTemplate FindUserTemplateByPK(Guid pk)
        {
            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { pk });
            UserTemplate result = null;
            try
            {
                // Lookup by primary key, with a miss shown by the object's state rather than by
                // null.
                result = new UserTemplate(UserTemplate.FindByPK(m_entity, pk));
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod().Name, exc);
                result = new UserTemplate(exc);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserTemplate FindUserTemplateByKeyAndVersion(string key, string version)
        {
            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { key, version });
            UserTemplate result = null;
            try
            {
                // key and version together form the lookup key here; NewUserTemplate1 uses the
                // same finder when seekFirst is set.
                result = new UserTemplate(UserTemplate.FindByKeyAndVersion(m_entity, key, version));
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod().Name, exc);
                result = new UserTemplate(exc);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserTemplate FindUserTemplateByCatalogAndKeyAndVersion(Guid catalog, string key, string version)
        {
            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { catalog, key, version });
            UserTemplate result = null;
            try
            {
                // Adds catalog to the key and version match; NewUserTemplate3 seeks with this
                // finder.
                result = new UserTemplate(UserTemplate.FindByCatalogAndKeyAndVersion(m_entity, catalog, key, version));
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod().Name, exc);
                result = new UserTemplate(exc);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserTemplate DefaultTemplate(string country, string language)
        {
            // DefaultTemplate only reads from m_entity and saves nothing, like the other lookups.
            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { country, language });
            UserTemplate result = null;
            try
            {
                // country and language go to UserTemplate.DefaultTemplate unchanged. Which
                // template counts as the default is decided there.
                result = new UserTemplate(UserTemplate.DefaultTemplate(m_entity, country, language));
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod().Name, exc);
                result = new UserTemplate(exc);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserTemplate NewUserTemplate1(string key, string type, string version, bool seekFirst)
        {
            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { key, type, version, seekFirst });
            UserTemplate result = null;
            try
            {
                // The lookup matches key and version only. type does not take part, so an existing
                // template is returned even if its type differs from the one requested.
                if (seekFirst) result = new UserTemplate(UserTemplate.FindByKeyAndVersion(m_entity, key, version));
                // With seekFirst false the lookup is skipped and result is still null when IsValid
                // checks it; the new template built from key, type and version is not inserted
                // here.
                if (!BaseObjects.IsValid(result)) result = new UserTemplate(key, type, version);
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod().Name, exc);
                result = new UserTemplate(exc);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserTemplate NewUserTemplate2(USRTPL _object)
        {
            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { _object });
            UserTemplate result = null;
            try
            {
                // Wraps a USRTPL entity the client already holds, with no query and no save.
                result = new UserTemplate(_object);
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod().Name, exc);
                result = new UserTemplate(exc);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserTemplate NewUserTemplate3(Guid catalog, string key, string type, string version, bool seekFirst)
        {
            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { catalog, key, type, version, seekFirst });
            UserTemplate result = null;
            try
            {
                // catalog is used only for the lookup. A new template is built from key, type and
                // version without it, the same as NewUserTemplate1.
                if (seekFirst) result = new UserTemplate(UserTemplate.FindByCatalogAndKeyAndVersion(m_entity, catalog, key, version));
                // Example: catalog C, key K, version V and no match under C, so the result is new
                // UserTemplate(K, type, V), the same object NewUserTemplate1 would build, with no
                // catalog on it.
                if (!BaseObjects.IsValid(result)) result = new UserTemplate(key, type, version);
            }
            catch (Exception exc)
            {
                Error(MethodInfo.GetCurrentMethod().Name, exc);
                result = new UserTemplate(exc);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }
            return result;
        }
        #endregion
    }
}
