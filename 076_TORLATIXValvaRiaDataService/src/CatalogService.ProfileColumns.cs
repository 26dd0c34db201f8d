/*
 * Offers listing, lookup, construction and persistence calls for the CatPro, CpX, Column and
 * ListClass business types, as part of the partial CatalogService class; not every type gets every
 * operation here. Every method has the same shape: Trace with the current method and its
 * arguments, make one call into the business layer against the shared m_entity field, and on an
 * exception call Error and return an object built from that exception instead of throwing. Write
 * methods (Insert, Update, Delete) call Save on their ObjectState in the finally block before
 * Close, so Save runs whether the call succeeded or failed. NewX methods with a seekFirst flag try
 * a lookup first and build a fresh object only when that lookup gives nothing valid.
 */
using System;
using System.Reflection;
using System.ServiceModel;
using TORLATIX.Core_VX;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataService
{
    public sealed partial class CatalogService : ICatalogService
    {
        //####################################################################
        // CatPro
        //####################################################################

        //==================================================
        //NewCatPro1
        //==================================================

        public TORLATIX.ValvaRia.Business.CatPro NewCatPro1(string format, bool seekFirst)
        {
            // MethodInfo.GetCurrentMethod returns the reflection handle of this method. It is
            // passed to Trace here and again to Error and Close below, so each of those calls is
            // tied to NewCatPro1 without a hard-coded name.
            Trace(MethodInfo.GetCurrentMethod(), format, seekFirst);
            // Starts as null, so when seekFirst is false the validity check below sees no object.
            // The fallback to a new CatPro in that case relies on BaseObjects.IsValid treating
            // null as not valid.
            TORLATIX.ValvaRia.Business.CatPro retVal = null;
            try
            {
                // With seekFirst set, the result of FindByFormat is wrapped in a new business
                // CatPro rather than returned as is. The value checked next is therefore a wrapper
                // object, not the raw lookup result.
                if (seekFirst)
                    retVal = new TORLATIX.ValvaRia.Business.CatPro(CatPro.FindByFormat(m_entity, format));
                // A lookup that finds nothing, or the untouched null when seekFirst is false,
                // fails this check, and a fresh CatPro is built from format alone. Example:
                // seekFirst=false leaves retVal null, which leads to new CatPro(format), given
                // that IsValid rejects null.
                if (!BaseObjects.IsValid(retVal)) 
                    retVal = new CatPro(format);
            }
            catch (System.Exception ex)
            {
                // An exception from the lookup or from either constructor lands here. Error
                // records it against this method, and the exception is not rethrown.
                Error(MethodInfo.GetCurrentMethod(), ex);
                // The caller receives a CatPro built from the exception instead of null, so
                // failures arrive as an error-carrying object rather than as an exception.
                retVal = new TORLATIX.ValvaRia.Business.CatPro(ex);
            }
            finally
            {
                // Close runs in finally, after either the try or the catch, and pairs with the
                // Trace call at entry. No Save call is made here, unlike the Insert, Update and
                // Delete methods.
                Close(MethodInfo.GetCurrentMethod());
            }
            return retVal;
        }

        //==================================================
        //NewCatPro2
        //==================================================

        public CatPro NewCatPro2(CATPRO _object)
        {
            // Wraps an existing CATPRO record in its business CatPro without any lookup; m_entity
            // is not passed anywhere in this method.
            Trace(MethodInfo.GetCurrentMethod(), _object);
            CatPro retVal = null;
            try
            {
                // What the CatPro(CATPRO) constructor does with a null _object decides the outcome
                // here. If it throws, the catch turns the exception into an error-carrying CatPro.
                retVal = new CatPro(_object);
            }
            catch (System.Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                retVal = new CatPro(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod());
            }
            return retVal;
        }


        //==================================================
        //NewCatPro3
        //==================================================

        public TORLATIX.ValvaRia.Business.CatPro NewCatPro3(Guid catalog, string format, bool seekFirst)
        {
            // Same seek-then-create flow as NewCatPro1, but the lookup is narrowed by both catalog
            // and format.
            Trace(MethodInfo.GetCurrentMethod(), catalog, format, seekFirst);
            TORLATIX.ValvaRia.Business.CatPro retVal = null;
            try
            {
                // catalog is used only by this lookup. The fallback after the next check builds
                // the CatPro from format alone, so a newly created object does not receive the
                // catalog Guid from this method.
                if (seekFirst)
                    retVal = new TORLATIX.ValvaRia.Business.CatPro(CatPro.FindByCatalogAndFormat(m_entity, catalog, format));
                // As in NewCatPro1, a null retVal left by seekFirst=false must fail IsValid for
                // the fallback to run.
                if (!BaseObjects.IsValid(retVal))
                    retVal = new CatPro(format);
            }
            catch (System.Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                retVal = new TORLATIX.ValvaRia.Business.CatPro(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod());
            }
            return retVal;
        }

        //==================================================
        //InsertCatPro
        //==================================================
        public ObjectState InsertCatPro(CatPro catPro)
        {
            // Insert path: BaseObjects.Insert adds catPro through the shared m_entity and reports
            // the outcome as an ObjectState.
            Trace(MethodInfo.GetCurrentMethod(), catPro);
            ObjectState retVal = null;
            try
            {
                retVal = BaseObjects.Insert(m_entity, catPro);
            }
            catch (System.Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                // A failed insert is reported as an ObjectState built from the exception, and the
                // Save call below still receives that ObjectState.
                retVal = new ObjectState(ex);
            }
            finally
            {
                // Save runs in finally, so it is reached after success and after failure alike.
                // retVal is passed by reference, so Save can replace the ObjectState the caller
                // gets back. Save comes before Close here, as it does in every write method in
                // this file.
                Save(ref retVal);
                Close(MethodInfo.GetCurrentMethod());
            }
            return retVal;
        }

        //==================================================
        //UpdateCatPro
        //==================================================
        public ObjectState UpdateCatPro(CatPro catPro)
        {
            // Mirrors InsertCatPro but calls BaseObjects.Update; the same sequence of Trace, Error
            // into ObjectState, Save and Close applies.
            Trace(MethodInfo.GetCurrentMethod(), catPro);
            ObjectState retVal = null;
            try
            {
                retVal = BaseObjects.Update(m_entity, catPro);
            }
            catch (System.Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                retVal = new ObjectState(ex);
            }
            finally
            {
                // As in InsertCatPro, Save gets the ObjectState by reference whether Update
                // succeeded or threw.
                Save(ref retVal);
                Close(MethodInfo.GetCurrentMethod());
            }
            return retVal;
        }

        //==================================================
        //DeleteCatPro
        //==================================================
        public ObjectState DeleteCatPro(CatPro catPro, DateTime undoPoint, string user, string workstation, int options)
        {
            // Delete goes through the type's own Business.CatPro.Delete rather than a generic
            // BaseObjects helper. undoPoint, user, workstation and options are forwarded to it
            // unchanged.
            Trace(MethodInfo.GetCurrentMethod(), catPro, undoPoint, user, workstation, options);
            ObjectState retVal = null;
            try
            {
                // options is an int passed straight through; this method gives no meaning to its
                // value.
                retVal = Business.CatPro.Delete(m_entity, catPro, undoPoint, user, workstation, options);
            }
            catch (System.Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                retVal = new ObjectState(ex);
            }
            finally
            {
                // Save follows the delete just as it follows insert and update, including when
                // Delete threw.
                Save(ref retVal);
                Close(MethodInfo.GetCurrentMethod());
            }
            return retVal;
        }

        //####################################################################
        // CpX
        //####################################################################

        //==================================================
        //CPXS
        //==================================================

        public CpX CPXS(string criteria, string orderBy, int skip, int take)
        {
            // Lists CpX entries. criteria, orderBy, skip and take go unchanged to
            // Business.CpX.CPXS, and its result is wrapped in a single CpX object for return.
            Trace(MethodInfo.GetCurrentMethod(), criteria, orderBy, skip, take);
            Business.CpX retVal = null;
            try
            {
                // The result of CPXS is passed to a CpX constructor rather than returned directly,
                // so the caller receives one CpX object for a list request.
                retVal = new CpX(Business.CpX.CPXS(m_entity, criteria, orderBy, skip, take));
            }
            catch (System.Exception ex)
            {
                // As elsewhere, Error logs against this method, and a CpX built from the exception
                // is returned in place of a list result.
                Error(MethodInfo.GetCurrentMethod(), ex);
                retVal = new Business.CpX(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod());
            }
            return retVal;
        }

        //==================================================
        //FindCpXByPK
        //==================================================

        public TORLATIX.ValvaRia.Business.CpX FindCpXByPK(Guid pk)
        {
            // Looks up a CpX by its primary key Guid. Whatever FindByPK returns, including a
            // not-found result, is wrapped in a new CpX. The caller therefore receives an object
            // and must check its validity, for example with BaseObjects.IsValid as the NewX
            // methods do.
            Trace(MethodInfo.GetCurrentMethod(), pk);
            TORLATIX.ValvaRia.Business.CpX retVal = null;
            try
            {
                retVal = new TORLATIX.ValvaRia.Business.CpX(TORLATIX.ValvaRia.Business.CpX.FindByPK(m_entity, pk));
            }
            catch (System.Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                retVal = new TORLATIX.ValvaRia.Business.CpX(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod());
            }
            return retVal;
        }

        //==================================================
        //FindCpXByCatalogAndCatPro
        //==================================================

        public TORLATIX.ValvaRia.Business.CpX FindCpXByCatalogAndCatPro(Guid catalog, Guid catPro)
        {
            // Looks up by the catalog and CatPro pair; this is the same lookup NewCpX1 uses before
            // it creates anything.
            Trace(MethodInfo.GetCurrentMethod(), catalog, catPro);
            TORLATIX.ValvaRia.Business.CpX retVal = null;
            try
            {
                retVal = new TORLATIX.ValvaRia.Business.CpX(TORLATIX.ValvaRia.Business.CpX.FindByCatalogAndCatPro(m_entity, catalog, catPro));
            }
            catch (System.Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                retVal = new TORLATIX.ValvaRia.Business.CpX(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod());
            }
            return retVal;
        }


        //==================================================
        //NewCpX1
        //==================================================

        public TORLATIX.ValvaRia.Business.CpX NewCpX1(Guid catalog, Guid catPro, bool isStart, bool seekFirst)
        {
            // Seek-then-create for CpX. With seekFirst set, an existing entry for the catalog and
            // catPro pair is reused; otherwise a new CpX is built from catalog, catPro and
            // isStart.
            Trace(MethodInfo.GetCurrentMethod(), catalog, catPro, isStart, seekFirst);
            TORLATIX.ValvaRia.Business.CpX retVal = null;
            try
            {
                // isStart only affects a newly built object. When the lookup finds a valid entry,
                // the wrapped result is returned and isStart is not used.
                if (seekFirst)
                    retVal = new TORLATIX.ValvaRia.Business.CpX(TORLATIX.ValvaRia.Business.CpX.FindByCatalogAndCatPro(m_entity, catalog, catPro));
                // Example: seekFirst=true with no stored pair gives an invalid wrapper, so new
                // CpX(catalog, catPro, isStart) replaces it. seekFirst=false leaves retVal null,
                // which falls through the same way if IsValid rejects null.
                if (!BaseObjects.IsValid(retVal))
                    retVal = new CpX(catalog, catPro, isStart);
            }
            catch (System.Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                retVal = new TORLATIX.ValvaRia.Business.CpX(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod());
            }
            return retVal;
        }

        //==================================================
        //NewCpX2
        //==================================================

        public TORLATIX.ValvaRia.Business.CpX NewCpX2(CPX _object)
        {
            // Wraps an existing CPX record without any lookup.
            Trace(MethodInfo.GetCurrentMethod(), _object);
            TORLATIX.ValvaRia.Business.CpX retVal = null;
            try
            {
                retVal = new CpX(_object);
            }
            catch (System.Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                retVal = new TORLATIX.ValvaRia.Business.CpX(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod());
            }
            return retVal;
        }

        //==================================================
        //InsertCpX
        //==================================================
        public ObjectState InsertCpX(CpX cpX)
        {
            Trace(MethodInfo.GetCurrentMethod(), cpX);
            ObjectState retVal = null;
            try
            {
                // Insert for CpX, with the same Save-in-finally sequence as InsertCatPro.
                retVal = BaseObjects.Insert(m_entity, cpX);
            }
            catch (System.Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                retVal = new ObjectState(ex);
            }
            finally
            {
                // Save sees either the ObjectState from Insert or the one built in the catch
                // block.
                Save(ref retVal);
                Close(MethodInfo.GetCurrentMethod());
            }
            return retVal;
        }

        //==================================================
        //UpdateCpX
        //==================================================
        public ObjectState UpdateCpX(CpX cpX)
        {
            Trace(MethodInfo.GetCurrentMethod(), cpX);
            ObjectState retVal = null;
            try
            {
                // Update for CpX through BaseObjects.Update on m_entity.
                retVal = BaseObjects.Update(m_entity, cpX);
            }
            catch (System.Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                retVal = new ObjectState(ex);
            }
            finally
            {
                Save(ref retVal);
                Close(MethodInfo.GetCurrentMethod());
            }
            return retVal;
        }


        //==================================================
        //DeleteCpX
        //==================================================
        public ObjectState DeleteCpX(CpX cpX, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(MethodInfo.GetCurrentMethod(), cpX, undoPoint, user, workstation, options);
            ObjectState retVal = null;
            try
            {
                // Type-specific delete that forwards the undo point, user, workstation and options
                // unchanged.
                retVal = Business.CpX.Delete(m_entity, cpX, undoPoint, user, workstation, options);
            }
            catch (System.Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                retVal = new ObjectState(ex);
            }
            finally
            {
                Save(ref retVal);
                Close(MethodInfo.GetCurrentMethod());
            }
            return retVal;
        }

        //####################################################################
        // Column
        //####################################################################

        //==================================================
        //COLUMNS
        //==================================================

        public TORLATIX.ValvaRia.Business.Column COLUMNS(string criteria, string orderBy, int skip, int take)
        {
            // Lists columns. The business call is Column.COLS, not a method named COLUMNS, and its
            // result is wrapped in one Column object.
            Trace(MethodInfo.GetCurrentMethod(), criteria, orderBy, skip, take);
            TORLATIX.ValvaRia.Business.Column retVal = null;
            try
            {
                retVal = new TORLATIX.ValvaRia.Business.Column(TORLATIX.ValvaRia.Business.Column.COLS(m_entity, criteria, orderBy, skip, take));
            }
            catch (System.Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                retVal = new TORLATIX.ValvaRia.Business.Column(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod());
            }
            return retVal;
        }

        //==================================================
        //FindColumnByPK
        //==================================================

        public TORLATIX.ValvaRia.Business.Column FindColumnByPK(Guid pk)
        {
            Trace(MethodInfo.GetCurrentMethod(), pk);
            TORLATIX.ValvaRia.Business.Column retVal = null;
            try
            {
                // Primary-key lookup. A missing key still yields a wrapped Column, so the caller
                // must check validity.
                retVal = new TORLATIX.ValvaRia.Business.Column(TORLATIX.ValvaRia.Business.Column.FindByPK(m_entity, pk));
            }
            catch (System.Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                retVal = new TORLATIX.ValvaRia.Business.Column(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod());
            }
            return retVal;
        }

        //==================================================
        //FindColumnByCatProAndDATAndColumnID
        //==================================================

        public TORLATIX.ValvaRia.Business.Column FindColumnByCatProAndDATAndColumnID(Guid catPro, int dat, string columnID)
        {
            // Finds a column by the triple of catPro, dat and columnID, the same key NewColumn3
            // searches on.
            Trace(MethodInfo.GetCurrentMethod(), catPro, dat, columnID);
            TORLATIX.ValvaRia.Business.Column retVal = null;
            try
            {
                retVal = new TORLATIX.ValvaRia.Business.Column(TORLATIX.ValvaRia.Business.Column.FindByCatProAndDATAndColumnID(m_entity, catPro, dat, columnID));
            }
            catch (System.Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                retVal = new TORLATIX.ValvaRia.Business.Column(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod());
            }
            return retVal;
        }

        //==================================================
        //NewColumn1
        //==================================================

        public TORLATIX.ValvaRia.Business.Column NewColumn1(int dat, string columnID, string caption)
        {
            // Builds a new Column from dat, columnID and caption, with no lookup and no catPro.
            // This method makes no Insert or Save call; InsertColumn is the write path.
            Trace(MethodInfo.GetCurrentMethod(), dat, columnID, caption);
            TORLATIX.ValvaRia.Business.Column retVal = null;
            try
            {
                retVal = new TORLATIX.ValvaRia.Business.Column(dat, columnID, caption);
            }
            catch (System.Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                retVal = new TORLATIX.ValvaRia.Business.Column(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod());
            }
            return retVal;
        }

        //==================================================
        //NewColumn2
        //==================================================

        public TORLATIX.ValvaRia.Business.Column NewColumn2(COL _object)
        {
            // Wraps an existing COL record without any lookup.
            Trace(MethodInfo.GetCurrentMethod(), _object);
            TORLATIX.ValvaRia.Business.Column retVal = null;
            try
            {
                retVal = new TORLATIX.ValvaRia.Business.Column(_object);
            }
            catch (System.Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                retVal = new TORLATIX.ValvaRia.Business.Column(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod());
            }
            return retVal;
        }

        //==================================================
        //NewColumn3
        //==================================================

        public TORLATIX.ValvaRia.Business.Column NewColumn3(Guid catPro, int dat, string columnID, string caption, bool seekFirst)
        {
            // Seek-then-create for Column, combining the lookup of
            // FindColumnByCatProAndDATAndColumnID with the construction done by NewColumn1.
            Trace(MethodInfo.GetCurrentMethod(), catPro, dat, columnID, caption, seekFirst);
            TORLATIX.ValvaRia.Business.Column retVal = null;
            try
            {
                // catPro narrows only this lookup. The fallback Column below is built from dat,
                // columnID and caption, the same way as in NewColumn1, so it does not get catPro
                // from this method.
                if (seekFirst)
                    retVal = new TORLATIX.ValvaRia.Business.Column(TORLATIX.ValvaRia.Business.Column.FindByCatProAndDATAndColumnID(m_entity, catPro, dat, columnID));
                // caption is used only when a new Column is built; a column found by the lookup is
                // returned with the caption of the found record.
                if (!BaseObjects.IsValid(retVal))
                {
                    retVal = new TORLATIX.ValvaRia.Business.Column(dat, columnID, caption);
                }
            }
            catch (System.Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                retVal = new TORLATIX.ValvaRia.Business.Column(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod());
            }
            return retVal;
        }


        //==================================================
        //InsertColumn
        //==================================================
        public ObjectState InsertColumn(TORLATIX.ValvaRia.Business.Column column)
        {
            Trace(MethodInfo.GetCurrentMethod(), column);
            ObjectState retVal = null;
            try
            {
                // Column insert, with the same Save-then-Close finally block as the other writes.
                retVal = BaseObjects.Insert(m_entity, column);
            }
            catch (System.Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                retVal = new ObjectState(ex);
            }
            finally
            {
                Save(ref retVal);
                Close(MethodInfo.GetCurrentMethod());
            }
            return retVal;
        }

        //==================================================
        //UpdateColumn
        //==================================================
        public ObjectState UpdateColumn(TORLATIX.ValvaRia.Business.Column column)
        {
            Trace(MethodInfo.GetCurrentMethod(), column);
            ObjectState retVal = null;
            try
            {
                // Column update through BaseObjects.Update on the shared m_entity.
                retVal = BaseObjects.Update(m_entity, column);
            }
            catch (System.Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                retVal = new ObjectState(ex);
            }
            finally
            {
                Save(ref retVal);
                Close(MethodInfo.GetCurrentMethod());
            }
            return retVal;
        }

        //==================================================
        //DeleteColumn
        //==================================================
        public ObjectState DeleteColumn(TORLATIX.ValvaRia.Business.Column column, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(MethodInfo.GetCurrentMethod(), column, undoPoint, user, workstation, options);
            ObjectState retVal = null;
            try
            {
                // Column delete through its own Business.Column.Delete, with the undo point, user,
                // workstation and options passed through unchanged.
                retVal = Business.Column.Delete(m_entity, column, undoPoint, user, workstation, options);
            }
            catch (System.Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                retVal = new ObjectState(ex);
            }
            finally
            {
                // Save runs even when Delete threw, and receives the error ObjectState in that
                // case.
                Save(ref retVal);
                Close(MethodInfo.GetCurrentMethod());
            }
            return retVal;
        }

        //####################################################################
        // ListClass
        //####################################################################

        //==================================================
        //LISTCLASSES
        //==================================================

        public TORLATIX.ValvaRia.Business.ListClass LISTCLASSES(string criteria, string orderBy, int skip, int take)
        {
            // Lists ListClass entries by passing the four query arguments to ListClass.LISTCLASSES
            // and wrapping the result in one ListClass.
            Trace(MethodInfo.GetCurrentMethod(), criteria, orderBy, skip, take);
            TORLATIX.ValvaRia.Business.ListClass retVal = null;
            try
            {
                retVal = new TORLATIX.ValvaRia.Business.ListClass(TORLATIX.ValvaRia.Business.ListClass.LISTCLASSES(m_entity, criteria, orderBy, skip, take));
            }
            catch (System.Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                retVal = new TORLATIX.ValvaRia.Business.ListClass(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod());
            }
            return retVal;
        }

        //==================================================
        //FindListClassByPK
        //==================================================

        public TORLATIX.ValvaRia.Business.ListClass FindListClassByPK(Guid pk)
        {
            // Primary-key lookup for ListClass; the result is wrapped whatever it is, so the
            // caller must check validity.
            Trace(MethodInfo.GetCurrentMethod(), pk);
            TORLATIX.ValvaRia.Business.ListClass retVal = null;
            try
            {
                retVal = new TORLATIX.ValvaRia.Business.ListClass(TORLATIX.ValvaRia.Business.ListClass.FindByPK(m_entity, pk));
            }
            catch (System.Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                retVal = new TORLATIX.ValvaRia.Business.ListClass(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod());
            }
            return retVal;
        }

        //==================================================
        //FindListClassByCatProAndClassID
        //==================================================

        public TORLATIX.ValvaRia.Business.ListClass FindListClassByCatProAndClassID(Guid catPro, string classID)
        {
            // Lookup keyed by catPro and classID, wrapped in the same way as the other Find
            // methods.
            Trace(MethodInfo.GetCurrentMethod(), catPro, classID);
            TORLATIX.ValvaRia.Business.ListClass retVal = null;
            try
            {
                retVal = new TORLATIX.ValvaRia.Business.ListClass(TORLATIX.ValvaRia.Business.ListClass.FindByCatProAndClassID(m_entity, catPro, classID));
            }
            catch (System.Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                retVal = new TORLATIX.ValvaRia.Business.ListClass(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod());
            }
            return retVal;
        }


        //==================================================
        //NewListClass1
        //==================================================

        public TORLATIX.ValvaRia.Business.ListClass NewListClass1(string classID, string caption)
        {
            // Builds a ListClass from classID and caption only, with no lookup and no write
            // through m_entity in this method.
            Trace(MethodInfo.GetCurrentMethod(), classID, caption);
            TORLATIX.ValvaRia.Business.ListClass retVal = null;
            try
            {
                retVal = new TORLATIX.ValvaRia.Business.ListClass(classID, caption);
            }
            catch (System.Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                retVal = new TORLATIX.ValvaRia.Business.ListClass(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod());
            }
            return retVal;
        }
    }
}
