/*
 * Exposes service operations for SysClass, SysSymbol and SysColumn records as one part of the
 * partial SystemService. Every public method follows the same path: it traces its arguments, calls
 * a static helper on the business type and passes it the shared m_entity field, and wraps the
 * helper's return value. If anything inside the try block throws, the method logs it through Error
 * and returns an object built from the exception instead of rethrowing. A finally block always
 * calls Close(..., false). The insert, update and delete methods also call Save(ref result) before
 * Close; the find and new methods never call Save.
 */
using System;

using System.ServiceModel;

using System.Data.Entity.Core.EntityClient;

using System.Diagnostics;
using System.Runtime.CompilerServices;

using TORLATIX.Data.ADO.NET.EntityFramework.Util;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Business;

namespace TORLATIX.ValvaRia.DataService
{
    public sealed partial class SystemService : ISystemService
    {
        // SYSCLASS BEGIN
        // SYSCLASS Find BEGIN
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SysClass FindSysClassByPK(Guid pk)
        {
            // NoInlining keeps this method as its own stack frame. BOM.MethodBase() is called from
            // inside it to name the method for Trace, Error and Close. Trace runs before the try
            // block, so an exception thrown by Trace itself is not caught here.
            Trace(BOM.MethodBase(), pk);
            SysClass result = null;
            try
            {
                // The finder's return value is always passed to a SysClass constructor, so the
                // caller receives the business type and not the raw lookup result.
                result = new SysClass(SysClass.FindByPK(m_entity, pk));
            }
            catch (Exception exception)
            {
                // The failure is logged under the same method identity that Trace used, so the two
                // log entries can be paired.
                Error(BOM.MethodBase(), exception);
                // Callers learn of the failure from the state held in this returned SysClass,
                // because the exception is not rethrown and the method returns normally.
                result = new SysClass(exception);
            }
            finally { Close(BOM.MethodBase(), false); }
            // The finally block has already run Close by the time this value reaches the caller.
            return result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SysClass FindSysClassByKeyAndOrTypeAndOrNumber(string key, string type, decimal? number)
        {
            Trace(BOM.MethodBase(), key, type, number);
            SysClass result = null;
            try
            {
                // The key, type and nullable number are handed to the finder unchanged; this
                // method does no filtering of its own.
                result = new SysClass(SysClass.FindByKeyAndOrTypeAndOrNumber(m_entity, key, type, number));
            }
            catch (Exception exception)
            {
                Error(BOM.MethodBase(), exception);
                result = new SysClass(exception);
            }
            finally { Close(BOM.MethodBase(), false); }
            return result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SysClass FindSysClassByTemplateAndKeyAndOrTypeAndOrNumber(Guid template, string key, string type, decimal? number)
        {
            Trace(BOM.MethodBase(), template, key, type, number);
            SysClass result = null;
            try
            {
                // Same lookup as FindSysClassByKeyAndOrTypeAndOrNumber, with the template Guid
                // added as an extra argument for the helper.
                result = new SysClass(SysClass.FindByTemplateAndKeyAndOrTypeAndOrNumber(m_entity, template, key, type, number));
            }
            catch (Exception exception)
            {
                Error(BOM.MethodBase(), exception);
                result = new SysClass(exception);
            }
            finally { Close(BOM.MethodBase(), false); }
            return result;
        }
        // SYSCLASS Find END
        // SYSCLASS New BEGIN
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SysClass NewSysClass1(string key, string type, decimal number)
        {
            Trace(BOM.MethodBase(), key, type, number);
            SysClass result = null;
            try
            {
                // No lookup comes before this check, so the constructor call depends only on how
                // IsValid treats the still-null result. The object is built in memory only, and it
                // is persisted only through a later InsertSysClass.
                if (!SysClass.IsValid(result)) result = new SysClass(key, type, number);
            }
            catch (Exception exception)
            {
                Error(BOM.MethodBase(), exception);
                result = new SysClass(exception);
            }
            finally { Close(BOM.MethodBase(), false); }
            return result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SysClass NewSysClass2(SYSCLASS _object)
        {
            Trace(BOM.MethodBase(), _object);
            SysClass result = null;
            try
            {
                // The given SYSCLASS object is wrapped as it is; no query against m_entity is
                // made.
                result = new SysClass(_object);
            }
            catch (Exception exception)
            {
                Error(BOM.MethodBase(), exception);
                result = new SysClass(exception);
            }
            finally { Close(BOM.MethodBase(), false); }
            return result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SysClass NewSysClass3(Guid template, string key, string type, decimal number, bool seekFirst)
        {
            Trace(BOM.MethodBase(), template, key, type, number, seekFirst);
            SysClass result = null;
            try
            {
                // With seekFirst set, the search uses the template, key, type and number. The
                // non-nullable number converts implicitly to decimal?, so the finder always
                // receives a value for it.
                if (seekFirst) result = new SysClass(SysClass.FindByTemplateAndKeyAndOrTypeAndOrNumber(m_entity, template, key, type, number));
                // A new SysClass is built only when seekFirst is false or the found record is not
                // valid. For example, seekFirst = true with a matching record returns that record
                // and no new object is created.
                if (!SysClass.IsValid(result)) result = new SysClass(template, key, type, number);
            }
            catch (Exception exception)
            {
                Error(BOM.MethodBase(), exception);
                result = new SysClass(exception);
            }
            finally { Close(BOM.MethodBase(), false); }
            return result;
        }
        // SYSCLASS New END
        // SYSCLASS Update BEGIN
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertSysClass(SysClass sysClass)
        {
            Trace(BOM.MethodBase(), sysClass);
            ObjectState result = null;
            try
            {
                // Insert receives m_entity and returns the ObjectState that the finally block then
                // passes to Save.
                result = SysClass.Insert(m_entity, sysClass);
            }
            catch (Exception exception)
            {
                Error(BOM.MethodBase(), exception);
                // After a failure, the finally block still calls Save(ref result) with this error
                // state. Because result is passed by ref, Save can replace what is finally
                // returned.
                result = new ObjectState(exception);
            }
            finally { Save(ref result); /* Commit */ Close(BOM.MethodBase(), false); }
            return result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateSysClass(SysClass sysClass)
        {
            Trace(BOM.MethodBase(), sysClass);
            ObjectState result = null;
            try
            {
                // Update works like InsertSysClass: Save runs in finally after the helper, then
                // Close, in that order.
                result = SysClass.Update(m_entity, sysClass);
            }
            catch (Exception exception)
            {
                Error(BOM.MethodBase(), exception);
                result = new ObjectState(exception);
            }
            finally { Save(ref result); /* Commit */ Close(BOM.MethodBase(), false); }
            return result;
        }
        // SYSCLASS Update END
        // SYSCLASS Delete BEGIN
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteSysClass(SysClass sysClass, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(BOM.MethodBase(), sysClass, undoPoint, user, workstation, options);
            ObjectState result = null;
            try
            {
                // The undo point, user, workstation and options are forwarded unchanged to
                // SysClass.Delete. This method does not read or check any of them.
                result = SysClass.Delete(m_entity, sysClass, undoPoint, user, workstation, options);
            }
            catch (Exception exception)
            {
                Error(BOM.MethodBase(), exception);
                result = new ObjectState(exception);
            }
            finally { Save(ref result); /* Commit */ Close(BOM.MethodBase(), false); }
            return result;
        }
        // SYSCLASS Delete END
        // SYSCLASS END

        // SYSSYMBOL BEGIN
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SysSymbol SYSSYMBOLS(string criteria, string orderBy, int skip, int take)
        {
            Trace(BOM.MethodBase(), criteria, orderBy, skip, take);
            SysSymbol result = null;
            try
            {
                // criteria, orderBy, skip and take are passed to the helper unchanged, and the
                // whole result is wrapped in one SysSymbol. No Save happens, so this read commits
                // nothing.
                result = new SysSymbol(SysSymbol.SYSSYMBOLS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception exception)
            {
                Error(BOM.MethodBase(), exception);
                result = new SysSymbol(exception);
            }
            finally { Close(BOM.MethodBase(), false); }
            return result;
        }
        // SYSSYMBOL Find BEGIN
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SysSymbol FindSysSymbolByPK(Guid pk)
        {
            Trace(BOM.MethodBase(), pk);
            SysSymbol result = null;
            try
            {
                // Primary-key lookup of a symbol, wrapped in a SysSymbol in the same way as
                // FindSysClassByPK.
                result = new SysSymbol(SysSymbol.FindByPK(m_entity, pk));
            }
            catch (Exception exception)
            {
                Error(BOM.MethodBase(), exception);
                result = new SysSymbol(exception);
            }
            finally { Close(BOM.MethodBase(), false); }
            return result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SysSymbol FindSysSymbolByIconIDAndOrType(string iconID, string type)
        {
            Trace(BOM.MethodBase(), iconID, type);
            SysSymbol result = null;
            try
            {
                // Both iconID and type are forwarded as given, and either may be null because both
                // are strings.
                result = new SysSymbol(SysSymbol.FindByIconIDAndOrType(m_entity, iconID, type));
            }
            catch (Exception exception)
            {
                Error(BOM.MethodBase(), exception);
                result = new SysSymbol(exception);
            }
            finally { Close(BOM.MethodBase(), false); }
            return result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SysSymbol FindSysSymbolByTemplateAndIconIDAndOrType(Guid template, string iconID, string type)
        {
            Trace(BOM.MethodBase(), template, iconID, type);
            SysSymbol result = null;
            try
            {
                // The template Guid narrows the iconID and type search done by the helper.
                result = new SysSymbol(SysSymbol.FindByTemplateAndIconIDAndOrType(m_entity, template, iconID, type));
            }
            catch (Exception exception)
            {
                Error(BOM.MethodBase(), exception);
                result = new SysSymbol(exception);
            }
            finally { Close(BOM.MethodBase(), false); }
            return result;
        }
        // SYSSYMBOL Find END
        // SYSSYMBOL New BEGIN
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SysSymbol NewSysSymbol1(string iconID, string type, string key)
        {
            Trace(BOM.MethodBase(), iconID, type, key);
            SysSymbol result = null;
            try
            {
                // As in NewSysClass1, no search comes before this check. The SysSymbol is created
                // in memory from iconID, type and key, and it is not saved.
                if (!SysSymbol.IsValid(result)) result = new SysSymbol(iconID, type, key);
            }
            catch (Exception exception)
            {
                Error(BOM.MethodBase(), exception);
                result = new SysSymbol(exception);
            }
            finally { Close(BOM.MethodBase(), false); }
            return result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SysSymbol NewSysSymbol2(SYSSYMBOL _object)
        {
            Trace(BOM.MethodBase(), _object);
            SysSymbol result = null;
            try
            {
                // Wraps an existing SYSSYMBOL object without using m_entity.
                result = new SysSymbol(_object);
            }
            catch (Exception exception)
            {
                Error(BOM.MethodBase(), exception);
                result = new SysSymbol(exception);
            }
            finally { Close(BOM.MethodBase(), false); }
            return result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SysSymbol NewSysSymbol3(Guid template, string iconID, string type, string key, bool seekFirst)
        {
            Trace(BOM.MethodBase(), template, iconID, type, key, seekFirst);
            SysSymbol result = null;
            try
            {
                // The lookup uses only the template, iconID and type. The key is not part of the
                // search, so a stored symbol whose key differs is still returned.
                if (seekFirst) result = new SysSymbol(SysSymbol.FindByTemplateAndIconIDAndOrType(m_entity, template, iconID, type));
                // The key is used only here, when no valid symbol was found or seekFirst was false
                // and a new one is built.
                if (!SysSymbol.IsValid(result)) result = new SysSymbol(template, iconID, type, key);
            }
            catch (Exception exception)
            {
                Error(BOM.MethodBase(), exception);
                result = new SysSymbol(exception);
            }
            finally { Close(BOM.MethodBase(), false); }
            return result;
        }
        // SYSSYMBOL New END
        // SYSSYMBOL Update BEGIN
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertSysSymbol(SysSymbol sysSymbol)
        {
            Trace(BOM.MethodBase(), sysSymbol);
            ObjectState result = null;
            try
            {
                // Insert result flows into Save(ref result) in finally. If Insert throws, the
                // exception-based ObjectState is what Save receives.
                result = SysSymbol.Insert(m_entity, sysSymbol);
            }
            catch (Exception exception)
            {
                Error(BOM.MethodBase(), exception);
                result = new ObjectState(exception);
            }
            finally { Save(ref result); /* Commit */ Close(BOM.MethodBase(), false); }
            return result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateSysSymbol(SysSymbol sysSymbol)
        {
            Trace(BOM.MethodBase(), sysSymbol);
            ObjectState result = null;
            try
            {
                // Update follows the same Save-then-Close order as InsertSysSymbol.
                result = SysSymbol.Update(m_entity, sysSymbol);
            }
            catch (Exception exception)
            {
                Error(BOM.MethodBase(), exception);
                result = new ObjectState(exception);
            }
            finally { Save(ref result); /* Commit */ Close(BOM.MethodBase(), false); }
            return result;
        }
        // SYSSYMBOL Update END
        // SYSSYMBOL Delete BEGIN
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteSysSymbol(SysSymbol sysSymbol, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(BOM.MethodBase(), sysSymbol, undoPoint, user, workstation, options);
            ObjectState result = null;
            try
            {
                // Deletion parameters pass straight through to SysSymbol.Delete, then Save commits
                // or reports whatever state results.
                result = SysSymbol.Delete(m_entity, sysSymbol, undoPoint, user, workstation, options);
            }
            catch (Exception exception)
            {
                Error(BOM.MethodBase(), exception);
                result = new ObjectState(exception);
            }
            finally { Save(ref result); /* Commit */ Close(BOM.MethodBase(), false); }
            return result;
        }
        // SYSSYMBOL Delete END
        // SYSSYMBOL END

        // SYSCOL BEGIN
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SysColumn SYSCOLS(string criteria, string orderBy, int skip, int take)
        {
            Trace(BOM.MethodBase(), criteria, orderBy, skip, take);
            SysColumn result = null;
            try
            {
                // Paged query over columns. skip and take are forwarded as given, and the whole
                // result is wrapped in one SysColumn.
                result = new SysColumn(SysColumn.SYSCOLS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception exception)
            {
                Error(BOM.MethodBase(), exception);
                result = new SysColumn(exception);
            }
            finally { Close(BOM.MethodBase(), false); }
            return result;
        }
        // SYSCOL Find BEGIN
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SysColumn FindSysColumnByPK(Guid pk)
        {
            Trace(BOM.MethodBase(), pk);
            SysColumn result = null;
            try
            {
                // Primary-key lookup of a column, wrapped in a SysColumn.
                result = new SysColumn(SysColumn.FindByPK(m_entity, pk));
            }
            catch (Exception exception)
            {
                Error(BOM.MethodBase(), exception);
                result = new SysColumn(exception);
            }
            finally { Close(BOM.MethodBase(), false); }
            return result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SysColumn FindSysColumnByBinding(Guid? boundTableDir, string boundColumn)
        {
            Trace(BOM.MethodBase(), boundTableDir, boundColumn);
            SysColumn result = null;
            try
            {
                // boundTableDir is a nullable Guid and is passed through unchanged, together with
                // the column name.
                result = new SysColumn(SysColumn.FindByBinding(m_entity, boundTableDir, boundColumn));
            }
            catch (Exception exception)
            {
                Error(BOM.MethodBase(), exception);
                result = new SysColumn(exception);
            }
            finally { Close(BOM.MethodBase(), false); }
            return result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SysColumn FindSysColumnByTemplateAndProgViewAndBinding(Guid template, Guid programView, Guid? boundTableDir, string boundColumn)
        {
            Trace(BOM.MethodBase(), template, programView, boundTableDir, boundColumn);
            SysColumn result = null;
            try
            {
                // The search combines the template, the program view and the binding pair given by
                // boundTableDir and boundColumn.
                result = new SysColumn(SysColumn.FindByTemplateAndProgViewAndBinding(m_entity, template, programView, boundTableDir, boundColumn));
            }
            catch (Exception exception)
            {
                Error(BOM.MethodBase(), exception);
                result = new SysColumn(exception);
            }
            finally { Close(BOM.MethodBase(), false); }
            return result;
        }
        // SYSCOL Find END
        // SYSCOL New BEGIN
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SysColumn NewSysColumn1(Guid? boundTableDir, string boundColumn, string caption)
        {
            Trace(BOM.MethodBase(), boundTableDir, boundColumn, caption);
            SysColumn result = null;
            try
            {
                // No search comes before this check, so the outcome rests only on IsValid(null).
                // The caption is used only when the object is built.
                if (!SysColumn.IsValid(result)) result = new SysColumn(boundTableDir, boundColumn, caption);
            }
            catch (Exception exception)
            {
                Error(BOM.MethodBase(), exception);
                result = new SysColumn(exception);
            }
            finally { Close(BOM.MethodBase(), false); }
            return result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SysColumn NewSysColumn2(SYSCOL _object)
        {
            Trace(BOM.MethodBase(), _object);
            SysColumn result = null;
            try
            {
                // Wraps an existing SYSCOL object without querying m_entity.
                result = new SysColumn(_object);
            }
            catch (Exception exception)
            {
                Error(BOM.MethodBase(), exception);
                result = new SysColumn(exception);
            }
            finally { Close(BOM.MethodBase(), false); }
            return result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SysColumn NewSysColumn3(Guid template, Guid programView, Guid? boundTableDir, string boundColumn, string caption, bool seekFirst)
        {
            Trace(BOM.MethodBase(), template, programView, boundTableDir, boundColumn, caption, seekFirst);
            SysColumn result = null;
            try
            {
                // The caption is not part of the search. An existing column that matches the
                // template, view and binding is returned even when its caption differs.
                if (seekFirst) result = new SysColumn(SysColumn.FindByTemplateAndProgViewAndBinding(m_entity, template, programView, boundTableDir, boundColumn));
                // The object is built from all five values only when no valid column was found. It
                // stays unsaved because this method never calls Save.
                if (!SysColumn.IsValid(result)) result = new SysColumn(template, programView, boundTableDir, boundColumn, caption);
            }
            catch (Exception exception)
            {
                Error(BOM.MethodBase(), exception);
                result = new SysColumn(exception);
            }
            finally { Close(BOM.MethodBase(), false); }
            // Every SysColumn method in this part ends like the others: Close(..., false) in
            // finally, with no commit.
            return result;
        }
        // SYSCOL New END
        // SYSCOL END
    }
}
