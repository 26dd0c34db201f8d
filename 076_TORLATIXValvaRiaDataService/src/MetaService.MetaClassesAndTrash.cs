/*
 * Exposes MSecUdf, MetaClass, MetaTrash and MetaVers operations as thin wrappers over
 * business-layer calls, each passing along the shared m_entity context. Every public method has
 * the same shape: Trace the call, run one business call inside try, turn any exception into a
 * result through Error and an exception-taking constructor, then call Close with the method name
 * in finally. Methods that change stored data (update, insert, delete, undo) also call Save(ref
 * state) in finally, before Close. Lookups and in-memory constructors skip Save. Callers check the
 * returned object or ObjectState for failure instead of catching exceptions from the business
 * call.
 */
using System;
using System.Runtime.CompilerServices;

using W = TORLATIX.ValvaRia;

namespace TORLATIX.ValvaRia.DataService
{
    public sealed partial class MetaService : IMetaService
    {
        #region MSecUdf
        /// <summary>
        /// NoInlining keeps each public wrapper as its own stack frame, so a trace or exception
        /// stack names this method and not its caller. The MSecUdf region offers only update and
        /// delete, and both follow the mutating pattern: Trace, business call, Save, Close.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public W.Business.ObjectState UpdateSecUdf(W.Business.MSecUdf mSecUdf)
        {
            Trace("UpdateSecUdf", mSecUdf);
            // Starts as null so the finally block always has a value to hand to Save. When the
            // business call throws, the catch replaces it with an error state before finally runs.
            W.Business.ObjectState state = null;
            try
            {
                // The generic BaseObjects.Update does the work and receives the service-wide
                // m_entity context, so the change is staged in that shared context until Save
                // runs.
                state = W.Business.BaseObjects.Update(m_entity, mSecUdf);
            }
            catch (Exception ex) 
            {
                Error("UpdateSecUdf", ex);
                // The exception is wrapped in an ObjectState rather than rethrown, so a failed
                // update still reaches Save and is returned like any other result.
                state = new W.Business.ObjectState(ex);
            }
            finally
            {
                // Runs in finally, so it executes after both success and failure. The state is
                // passed by reference, so Save can replace what this method returns.
                Save(ref state);
                // Close comes after Save, so Save still runs before Close in every path through
                // this method.
                Close("UpdateSecUdf");
            }
            return state;
        }
        /// <summary>
        /// The deletion is delegated to MSecUdf.Delete together with the undo point, user,
        /// workstation and options.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public W.Business.ObjectState DeleteSecUdf(W.Business.MSecUdf mSecUdf, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace("DeleteSecUdf", mSecUdf, undoPoint, user, workstation, options);
            W.Business.ObjectState state = null;
            try
            {
                // The final null argument is passed as-is. The other Delete calls in this file
                // pass it the same way, except MetaVers.Delete, which takes no such argument.
                state = W.Business.MSecUdf.Delete(m_entity, mSecUdf, undoPoint, user, workstation, options, null);
            }
            catch (Exception ex)
            {
                Error("DeleteSecUdf", ex);
                state = new W.Business.ObjectState(ex);
            }
            finally
            {
                Save(ref state);
                Close("DeleteSecUdf");
            }
            return state;
        }
        #endregion

        #region MetaClass
        /// <summary>
        /// Query wrapper: forwards criteria, orderBy, skip and take unchanged to
        /// MetaClass.METACLASSS. The result is wrapped in a new MetaClass. No Save happens because
        /// nothing is changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public W.Business.MetaClass METACLASSS(string criteria, string orderBy, int skip, int take)
        {
            Trace("METACLASSS", criteria, orderBy, skip, take);
            W.Business.MetaClass _object = null;
            try
            {
                // The business query result is wrapped by the MetaClass constructor, so the method
                // returns a MetaClass in both the success path and the error path.
                _object = new W.Business.MetaClass(W.Business.MetaClass.METACLASSS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error("METACLASSS", ex);
                // On failure the returned MetaClass is built from the exception. Callers tell
                // success from failure through the object, not through a thrown exception.
                _object = new W.Business.MetaClass(ex);
            }
            finally
            {
                // Close runs in finally even when the query threw, so every traced call is
                // followed by a Close for the same method name.
                Close("METACLASSS");
            }
            return _object;
        }
        /// <summary>
        /// Looks up one MetaClass by its Guid key through MetaClass.FindByPK and wraps whatever
        /// that returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public W.Business.MetaClass FindMetaClassByPK(Guid pk)
        {
            Trace("FindMetaClassByPK", pk);
            W.Business.MetaClass _object = null;
            try
            {
                _object = new W.Business.MetaClass(W.Business.MetaClass.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error("FindMetaClassByPK", ex);
                _object = new W.Business.MetaClass(ex);
            }
            finally
            {
                Close("FindMetaClassByPK");
            }
            return _object;
        }
        /// <summary>
        /// Forwards key and type to MetaClass.FindByKeyAndOrType without checking them, so empty or
        /// null values reach the business lookup as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public W.Business.MetaClass FindMetaClassByKeyAndOrType(string key, string type)
        {
            Trace("FindMetaClassByKeyAndOrType", key, type);
            W.Business.MetaClass _object = null;
            try
            {
                _object = new W.Business.MetaClass(W.Business.MetaClass.FindByKeyAndOrType(m_entity, key, type));
            }
            catch (Exception ex)
            {
                Error("FindMetaClassByKeyAndOrType", ex);
                _object = new W.Business.MetaClass(ex);
            }
            finally
            {
                Close("FindMetaClassByKeyAndOrType");
            }
            return _object;
        }
        /// <summary>
        /// Same as the key/type lookup, with an extra template Guid passed first to
        /// FindByTemplateAndKeyAndOrType.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public W.Business.MetaClass FindMetaClassByTemplateAndKeyAndOrType(Guid template, string key, string type)
        {
            Trace("FindMetaClassByTemplateAndKeyAndOrType", template, key, type);
            W.Business.MetaClass _object = null;
            try
            {
                _object = new W.Business.MetaClass(W.Business.MetaClass.FindByTemplateAndKeyAndOrType(m_entity, template, key, type));
            }
            catch (Exception ex)
            {
                Error("FindMetaClassByTemplateAndKeyAndOrType", ex);
                _object = new W.Business.MetaClass(ex);
            }
            finally
            {
                Close("FindMetaClassByTemplateAndKeyAndOrType");
            }
            return _object;
        }
        /// <summary>
        /// Builds a MetaClass in memory from key, type and number without touching m_entity. No
        /// Save runs, so nothing is stored by this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public W.Business.MetaClass NewMetaClass1(string key, string type, decimal number)
        {
            Trace("NewMetaClass1", key, type, number);
            W.Business.MetaClass _object = null;
            try
            {
                _object = new W.Business.MetaClass(key, type, number);
            }
            catch (Exception ex)
            {
                Error("NewMetaClass1", ex);
                _object = new W.Business.MetaClass(ex);
            }
            finally
            {
                Close("NewMetaClass1");
            }
            return _object;
        }
        /// <summary>
        /// Wraps an existing METACLASS data entity in a business MetaClass. No lookup or Save
        /// happens here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public W.Business.MetaClass NewMetaClass2(W.Data.EF.METACLASS _object)
        {
            Trace("NewMetaClass2", _object);
            W.Business.MetaClass _object1 = null;
            try
            {
                _object1 = new W.Business.MetaClass(_object);
            }
            catch (Exception ex)
            {
                Error("NewMetaClass2", ex);
                _object1 = new W.Business.MetaClass(ex);
            }
            finally
            {
                Close("NewMetaClass2");
            }
            return _object1;
        }
        /// <summary>
        /// Find-or-create: with seekFirst it first tries the template/key/type lookup. When that
        /// gives no valid object, it builds a new in-memory MetaClass from the same values plus
        /// number.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public W.Business.MetaClass NewMetaClass3(Guid template, string key, string type, decimal number, bool seekFirst)
        {
            Trace("NewMetaClass3", template, key, type, number, seekFirst);
            W.Business.MetaClass result = null;
            try
            {
                // When seekFirst is false, result stays null here, which makes the IsValid check
                // below fail and forces creation of a new object.
                if (seekFirst)
                    result = new W.Business.MetaClass(W.Business.MetaClass.FindByTemplateAndKeyAndOrType(m_entity, template, key, type));
                // This check decides between reuse and creation. For example, seekFirst true with
                // a lookup that finds a match keeps the found object. seekFirst true with no
                // match, or seekFirst false, falls through to the constructor.
                if (!W.Business.BaseObjects.IsValid(result))
                    result = new W.Business.MetaClass(template, key, type, number);
            }
            catch (Exception ex)
            {
                Error("NewMetaClass3", ex);
                result = new W.Business.MetaClass(ex);
            }
            finally
            {
                Close("NewMetaClass3");
            }
            return result;
        }
        /// <summary>
        /// Inserts through the generic BaseObjects.Insert, then Save and Close run in finally as in
        /// the other mutating wrappers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public W.Business.ObjectState InsertMetaClass(W.Business.MetaClass metaClass)
        {
            Trace("InsertMetaClass", metaClass);
            W.Business.ObjectState state = null;
            try
            {
                // MetaClass insertion uses the generic BaseObjects.Insert, while MetaVers
                // insertion further down calls MetaVers.Insert.
                state = W.Business.BaseObjects.Insert(m_entity, metaClass);
            }
            catch (Exception ex)
            {
                Error("InsertMetaClass", ex);
                state = new W.Business.ObjectState(ex);
            }
            finally
            {
                Save(ref state);
                Close("InsertMetaClass");
            }
            return state;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public W.Business.ObjectState UpdateMetaClass(W.Business.MetaClass metaClass)
        {
            Trace("UpdateMetaClass", metaClass);
            W.Business.ObjectState state = null;
            try
            {
                state = W.Business.BaseObjects.Update(m_entity, metaClass);
            }
            catch (Exception ex)
            {
                Error("UpdateMetaClass", ex);
                state = new W.Business.ObjectState(ex);
            }
            finally
            {
                Save(ref state);
                Close("UpdateMetaClass");
            }
            return state;
        }
        /// <summary>
        /// Deletes through MetaClass.Delete, passing undo point, user, workstation and options,
        /// then Save runs in finally.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public W.Business.ObjectState DeleteMetaClass(W.Business.MetaClass metaClass, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace("DeleteMetaClass", metaClass, undoPoint, user, workstation, options);
            W.Business.ObjectState state = null;
            try
            {
                state = W.Business.MetaClass.Delete(m_entity, metaClass, undoPoint, user, workstation, options, null);
            }
            catch (Exception ex)
            {
                Error("DeleteMetaClass", ex);
                state = new W.Business.ObjectState(ex);
            }
            finally
            {
                Save(ref state);
                Close("DeleteMetaClass");
            }
            return state;
        }
        #endregion

        #region MetaTrash
        /// <summary>
        /// Query wrapper for MetaTrash: criteria, orderBy, skip and take go unchanged to
        /// MetaTrash.METATRASHS, and the result is wrapped in a MetaTrash.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public W.Business.MetaTrash METATRASHS(string criteria, string orderBy, int skip, int take)
        {
            Trace("METATRASHS", criteria, orderBy, skip, take);
            W.Business.MetaTrash _object = null;
            try
            {
                _object = new W.Business.MetaTrash(W.Business.MetaTrash.METATRASHS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error("METATRASHS", ex);
                _object = new W.Business.MetaTrash(ex);
            }
            finally
            {
                Close("METATRASHS");
            }
            return _object;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public W.Business.MetaTrash FindMetaTrashByPK(Guid pk)
        {
            Trace("FindMetaTrashByPK", pk);
            W.Business.MetaTrash _object = null;
            try
            {
                _object = new W.Business.MetaTrash(W.Business.MetaTrash.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error("FindMetaTrashByPK", ex);
                _object = new W.Business.MetaTrash(ex);
            }
            finally
            {
                Close("FindMetaTrashByPK");
            }
            return _object;
        }
        /// <summary>
        /// Finds a MetaTrash entry by the pair of a tableDir Guid and a record Guid, both forwarded
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public W.Business.MetaTrash FindMetaTrashByTableDirAndRecord(Guid tableDir, Guid record)
        {
            Trace("FindMetaTrashByTableDirAndRecord", tableDir, record);
            W.Business.MetaTrash _object = null;
            try
            {
                _object = new W.Business.MetaTrash(W.Business.MetaTrash.FindMetaTrashByTableDirAndRecord(m_entity, tableDir, record));
            }
            catch (Exception ex)
            {
                Error("FindMetaTrashByTableDirAndRecord", ex);
                _object = new W.Business.MetaTrash(ex);
            }
            finally
            {
                Close("FindMetaTrashByTableDirAndRecord");
            }
            return _object;
        }
        /// <summary>
        /// Wraps an existing METATRASH data entity. This region has no insert or update wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public W.Business.MetaTrash NewMetaTrash2(W.Data.EF.METATRASH _object)
        {
            Trace("NewMetaTrash2", _object);
            W.Business.MetaTrash result = null;
            try
            {
                result = new W.Business.MetaTrash(_object);
            }
            catch (Exception ex)
            {
                Error("NewMetaTrash2", ex);
                result = new W.Business.MetaTrash(ex);
            }
            finally
            {
                Close("NewMetaTrash2");
            }
            return result;
        }
        /// <summary>
        /// Deletes a MetaTrash entry through MetaTrash.Delete, with the same trailing null argument
        /// as the MetaClass and MSecUdf deletes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public W.Business.ObjectState DeleteMetaTrash(W.Business.MetaTrash metaTrash, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace("DeleteMetaTrash", metaTrash, undoPoint, user, workstation, options);
            W.Business.ObjectState state = null;
            try
            {
                state = W.Business.MetaTrash.Delete(m_entity, metaTrash, undoPoint, user, workstation, options, null);
            }
            catch (Exception ex)
            {
                Error("DeleteMetaTrash", ex);
                state = new W.Business.ObjectState(ex);
            }
            finally
            {
                Save(ref state);
                Close("DeleteMetaTrash");
            }
            return state;
        }
        /// <summary>
        /// Accepts any BaseObjects instance, not only MetaTrash, and hands it to
        /// MetaTrash.UndoDelete together with the undo point, user, workstation and options.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public W.Business.ObjectState UndoMetaTrash(W.Business.BaseObjects _object, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace("UndoMetaTrash", _object, undoPoint, user, workstation, options);
            W.Business.ObjectState state = null;
            try
            {
                // Because this changes stored data, Save runs in finally after it, as for delete.
                state = W.Business.MetaTrash.UndoDelete(m_entity, _object, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error("UndoMetaTrash", ex);
                state = new W.Business.ObjectState(ex);
            }
            finally
            {
                Save(ref state);
                Close("UndoMetaTrash");
            }
            return state;
        }
        #endregion

        #region MetaVers
        /// <summary>
        /// Query wrapper for MetaVers: criteria, orderBy, skip and take are forwarded to
        /// MetaVers.METAVERS, and the result is wrapped in a MetaVers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public W.Business.MetaVers METAVERS(string criteria, string orderBy, int skip, int take)
        {
            Trace("METAVERS", criteria, orderBy, skip, take);
            W.Business.MetaVers _object = null;
            try
            {
                _object = new W.Business.MetaVers(W.Business.MetaVers.METAVERS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error("METAVERS", ex);
                _object = new W.Business.MetaVers(ex);
            }
            finally
            {
                Close("METAVERS");
            }
            return _object;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public W.Business.MetaVers FindMetaVersByPK(Guid pk)
        {
            Trace("FindMetaVersByPK", pk);
            W.Business.MetaVers _object = null;
            try
            {
                _object = new W.Business.MetaVers(W.Business.MetaVers.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error("FindMetaVersByPK", ex);
                _object = new W.Business.MetaVers(ex);
            }
            finally
            {
                Close("FindMetaVersByPK");
            }
            return _object;
        }
        /// <summary>
        /// Looks up a MetaVers by its version string through MetaVers.FindByVersion.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public W.Business.MetaVers FindMetaVersByVersion(string version)
        {
            Trace("FindMetaVersByVersion", version);
            W.Business.MetaVers _object = null;
            try
            {
                _object = new W.Business.MetaVers(W.Business.MetaVers.FindByVersion(m_entity, version));
            }
            catch (Exception ex)
            {
                Error("FindMetaVersByVersion", ex);
                _object = new W.Business.MetaVers(ex);
            }
            finally
            {
                Close("FindMetaVersByVersion");
            }
            return _object;
        }
        /// <summary>
        /// Find-or-create by version string: with seekFirst it reuses an existing entry. Otherwise,
        /// or when none is valid, it builds a new in-memory MetaVers that is not saved here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public W.Business.MetaVers NewMetaVers1(string version, bool seekFirst)
        {
            Trace("NewMetaVers1", version, seekFirst);
            W.Business.MetaVers result = null;
            try
            {
                // With seekFirst false the lookup is skipped, so result is still null at the
                // validity check.
                if (seekFirst)
                    result = new W.Business.MetaVers(W.Business.MetaVers.FindByVersion(m_entity, version));
                // For example, seekFirst true with an existing version keeps the found entry. A
                // missing version, or seekFirst false, yields new MetaVers(version).
                if (!W.Business.BaseObjects.IsValid(result))
                    result = new W.Business.MetaVers(version);
            }
            catch (Exception ex)
            {
                Error("NewMetaVers1", ex);
                result = new W.Business.MetaVers(ex);
            }
            finally
            {
                Close("NewMetaVers1");
            }
            return result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public W.Business.MetaVers NewMetaVers2(W.Data.EF.METAVER _object)
        {
            Trace("NewMetaVers2", _object);
            W.Business.MetaVers result = null;
            try
            {
                result = new W.Business.MetaVers(_object);
            }
            catch (Exception ex)
            {
                Error("NewMetaVers2", ex);
                result = new W.Business.MetaVers(ex);
            }
            finally
            {
                Close("NewMetaVers2");
            }
            return result;
        }
        /// <summary>
        /// Inserts through MetaVers.Insert and then saves in finally.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public W.Business.ObjectState InsertMetaVers(W.Business.MetaVers metaVers)
        {
            Trace("InsertMetaVers", metaVers);
            W.Business.ObjectState state = null;
            try
            {
                // Called on MetaVers itself rather than on BaseObjects, unlike InsertMetaClass.
                state = W.Business.MetaVers.Insert(m_entity, metaVers);
            }
            catch (Exception ex)
            {
                Error("InsertMetaVers", ex);
                state = new W.Business.ObjectState(ex);
            }
            finally
            {
                Save(ref state);
                Close("InsertMetaVers");
            }
            return state;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public W.Business.ObjectState UpdateMetaVers(W.Business.MetaVers metaVers)
        {
            Trace("UpdateMetaVers", metaVers);
            W.Business.ObjectState state = null;
            try
            {
                state = W.Business.MetaVers.Update(m_entity, metaVers);
            }
            catch (Exception ex)
            {
                Error("UpdateMetaVers", ex);
                state = new W.Business.ObjectState(ex);
            }
            finally
            {
                Save(ref state);
                Close("UpdateMetaVers");
            }
            return state;
        }
        /// <summary>
        /// Deletes through MetaVers.Delete, which takes the undo arguments but no trailing null
        /// argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public W.Business.ObjectState DeleteMetaVers(W.Business.MetaVers metaVers, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace("DeleteMetaVers", metaVers, undoPoint, user, workstation, options);
            W.Business.ObjectState state = null;
            try
            {
                // Save still runs after this call in finally, including when Delete throws and
                // state holds the error.
                state = W.Business.MetaVers.Delete(m_entity, metaVers, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error("DeleteMetaVers", ex);
                state = new W.Business.ObjectState(ex);
            }
            finally
            {
                Save(ref state);
                Close("DeleteMetaVers");
            }
            return state;
        }
        #endregion

        #region Helper        

        /// <summary>
        /// Formats the method name and its arguments into one line and sends it to the m_onMessage
        /// handler in blue on black.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Trace(string method, params object[] paramArray)
        {
            // Both flags must be true. If either is off, nothing is formatted and no handler is
            // called.
            if (m_traceEnabled == false) return;
            if (m_consoleEnabled == false) return;
            // For example, Trace("FindMetaVersByVersion", "x") builds "[FindMetaVersByVersion](x;
            // " here.
            string message = "[" + method + "](";
            // Each argument is joined by string concatenation, so a null argument contributes an
            // empty text but still adds its "; " separator.
            foreach (object parameter in paramArray)
                message += parameter + "; ";
            // The handler is read once into a local, so the null check and the call below use the
            // same delegate value even if m_onMessage is reassigned in between.
            var locEnable = m_onMessage ;
            // The Substring drops the last two characters, which removes the trailing "; ". The
            // example above is sent as "[FindMetaVersByVersion](x". Every call in this file passes
            // at least one argument, so a separator is always there to remove.
            if (locEnable != null) locEnable(this, message.Substring(0, message.Length - 2), ConsoleColor.Blue, ConsoleColor.Black);
        }
        #endregion
    }
}
