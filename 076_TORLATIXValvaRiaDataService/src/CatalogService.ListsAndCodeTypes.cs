/*
 * Exposes service operations for list classes, list items, code types and parameter types. Each
 * one hands its real work to a business type or to BaseObjects, using the shared m_entity. Every
 * operation follows the same sequence: Trace with the current method and its arguments, the work
 * inside try, Error plus a result built from the exception in catch, and Close in finally. The
 * insert, update and delete operations also call Save(ref oRet) before Close, so whatever Save
 * leaves in oRet is what the caller receives. No operation rethrows, so a failure reaches the
 * caller as a returned object built from the exception rather than as a thrown exception.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Diagnostics;
using System.Runtime.CompilerServices;

using TORLATIX.ValvaRia.Business;

namespace TORLATIX.ValvaRia.DataService
{
   public sealed partial class CatalogService : ICatalogService
   {
      #region NewListClass
      /// <summary>
      /// WCF maps methods by their name (because we have overload methods)
      /// But the Compiler can't create unique names (AltKey, AsmInfo)
      /// The workaround is to suppress things like
      /// TORLATIX.ValvaRia.Business.AltKey<LC> CatalogService::IDataService.NewAltKey(LC _object)
      ///</summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public ListClass NewListClass2(Data.EF.LC _object)
      {
         // StackFrame(0).GetMethod() names the running method only because NoInlining keeps this
         // method in its own frame. If the JIT inlined it, the frame would belong to the caller,
         // and Trace, Error and Close would all be tagged with the wrong method.
         Trace(new StackFrame(0).GetMethod(), _object);

         ListClass oRet = null;
         try
         {
            // The business object is built directly from the entity instance passed in. No lookup
            // against m_entity happens here, so the result reflects only what _object carries.
            oRet = new ListClass(_object);
         }
         catch (Exception Ex)
         {
            // The exception is logged through Error and then folded into the returned ListClass. A
            // failed construction therefore still hands the client an object, not an exception.
            Error(new StackFrame(0).GetMethod(), Ex);
            oRet = new ListClass(Ex);
         }
         finally
         {
            // Close runs on both the success and the failure path. This path only builds an object
            // in memory, so there is no Save before it, unlike the insert, update and delete
            // operations.
            Close(new StackFrame(0).GetMethod(), false);
         }

         return oRet;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      public ListClass NewListClass3(Guid catPro, string classID, string caption, bool seekFirst)
      {
         // seekFirst chooses between reusing a stored list class found by catPro and classID and
         // building a fresh one from classID and caption.
         Trace(new StackFrame(0).GetMethod(), catPro, classID, caption, seekFirst);

         ListClass oRet = null;
         try
         {
            // Whatever FindByCatProAndClassID returns is wrapped in a ListClass before any check.
            // The decision to keep it therefore rests entirely on BaseObjects.IsValid in the next
            // step.
            if (seekFirst) oRet = new ListClass(ListClass.FindByCatProAndClassID(m_entity, catPro, classID));
            // When seekFirst is false, no lookup runs and oRet reaches this check still null.
            // Example: with seekFirst true, if the lookup for (catPro, "X") yields an object that
            // IsValid accepts, that object is returned and caption is ignored. Otherwise it is
            // replaced by new ListClass("X", caption).
            if (!BaseObjects.IsValid(oRet))
            {
               // The fresh object receives only classID and caption; catPro takes part in the
               // lookup alone.
               oRet = new ListClass(classID, caption);
            } 
         }
         catch (Exception Ex)
         {
            Error(new StackFrame(0).GetMethod(), Ex);
            // An exception from either the lookup or the fallback constructor discards any earlier
            // value of oRet and returns an error-carrying ListClass instead.
            oRet = new ListClass(Ex);
         }
         finally
         {
            Close(new StackFrame(0).GetMethod(), false);
         }

         return oRet;
      }
      #endregion // NewListClass

      #region InsertListClass
      /// <summary>
      /// Insert a business object
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public ObjectState InsertListClass(ListClass listClass)
      {
         Trace(new StackFrame(0).GetMethod(), listClass);

         ObjectState oRet = null;
         try
         {
            // Insert works against the shared m_entity, and the ObjectState it returns is the
            // value Save then receives in finally.
            oRet = BaseObjects.Insert(m_entity, listClass);
         }
         catch (Exception Ex)
         {
            Error(new StackFrame(0).GetMethod(), Ex);
            oRet = new ObjectState(Ex);
         }
         finally
         {
            // oRet is passed by ref, so Save can replace the ObjectState. Because the return comes
            // after finally, the caller sees Save's version, even when the catch block has already
            // set an error state.
            Save(ref oRet);
            // Close comes after Save, so it runs only once the save attempt has finished, whatever
            // its outcome.
            Close(new StackFrame(0).GetMethod(), false);
         }

         return oRet;
      }
      #endregion // InsertListClass

      #region UpdateListClass
      [MethodImpl(MethodImplOptions.NoInlining)]
      public ObjectState UpdateListClass(ListClass listClass)
      {
         Trace(new StackFrame(0).GetMethod(), listClass);

         ObjectState oRet = null;
         try
         {
            // The flow is the same as the insert but uses BaseObjects.Update. Save is still
            // reached when Update throws, and then gets the ObjectState built in the catch block.
            oRet = BaseObjects.Update(m_entity, listClass);
         }
         catch (Exception Ex)
         {
            Error(new StackFrame(0).GetMethod(), Ex);
            oRet = new ObjectState(Ex);
         }
         finally
         {
            Save(ref oRet);
            Close(new StackFrame(0).GetMethod(), false);
         }

         return oRet;
      }
      #endregion // UpdateListClass

      #region DeleteListClass
      /// <summary>
      /// Delete a Business Object
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public ObjectState DeleteListClass(ListClass listClass, DateTime undoPoint, string user, string workstation, int options)
      {
         Trace(new StackFrame(0).GetMethod(), listClass, undoPoint, user, workstation, options);

         ObjectState oRet = null;
         try
         {
            // Deletion goes through ListClass's own static Delete rather than BaseObjects.
            // undoPoint, user, workstation and options are forwarded unchanged; this wrapper does
            // not interpret any of them.
            oRet = ListClass.Delete(m_entity, listClass, undoPoint, user, workstation, options);
         }
         catch (Exception Ex)
         {
            Error(new StackFrame(0).GetMethod(), Ex);
            oRet = new ObjectState(Ex);
         }
         finally
         {
            // Save runs after the delete whether it succeeded or was turned into an error
            // ObjectState, matching the insert and update operations.
            Save(ref oRet);
            Close(new StackFrame(0).GetMethod(), false);
         }
         
         return oRet;
      }
      #endregion // DeleteListClass

      #region ListItems
      [MethodImpl(MethodImplOptions.NoInlining)]
      public ListItem LISTITEMS(string criteria, string orderBy, int skip, int take)
      {
         Trace(new StackFrame(0).GetMethod(), criteria, orderBy, skip, take);

         ListItem oRet = null;
         try
         {
            // criteria, orderBy, skip and take pass untouched to ListItem.LISTITEMS. Whatever that
            // query returns is wrapped in a single ListItem, so this operation always answers with
            // one ListItem object.
            oRet = new ListItem(ListItem.LISTITEMS(m_entity, criteria, orderBy, skip, take));
         }
         catch (Exception Ex)
         {
            Error(new StackFrame(0).GetMethod(), Ex);
            oRet = new ListItem(Ex);
         }
         finally
         {
            // A query makes no changes, so unlike the insert, update and delete operations there
            // is no Save before Close.
            Close(new StackFrame(0).GetMethod(), false);
         }
         return oRet;
      }
      #endregion
      #region FindListItem
      [MethodImpl(MethodImplOptions.NoInlining)]
      public ListItem FindListItemByPK(Guid pk)
      {
         Trace(new StackFrame(0).GetMethod(), pk);

         ListItem oRet = null;
         try
         {
            // The lookup result is wrapped with no validity check. The caller must inspect the
            // returned ListItem to tell a found record from a miss or an error.
            oRet = new ListItem(ListItem.FindByPK(m_entity, pk));
         }
         catch (Exception Ex)
         {
            Error(new StackFrame(0).GetMethod(), Ex);
            oRet = new ListItem(Ex);
         }
         finally
         {
            Close(new StackFrame(0).GetMethod(), false);
         }
         return oRet;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      public ListItem FindListItemByClassAndItemID(Guid listClass, string itemID)
      {
         Trace(new StackFrame(0).GetMethod(), listClass, itemID);

         ListItem oRet = null;
         try
         {
            // The key here is the owning list class's Guid plus the item identifier string;
            // caption plays no part in this lookup.
            oRet = new ListItem(ListItem.FindByListClassAndItemID(m_entity, listClass, itemID));
         }
         catch (Exception Ex)
         {
            Error(new StackFrame(0).GetMethod(), Ex);
            oRet = new ListItem(Ex);
         }
         finally
         {
            Close(new StackFrame(0).GetMethod(), false);
         }
         return oRet;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      public ListItem FindListItemByClassAndItemAndOrCaption(Guid listClass, string item, string caption)
      {
         Trace(new StackFrame(0).GetMethod(), listClass, item, caption);

         ListItem oRet = null;
         try
         {
            // This lookup takes both item and caption. NewListItem3 reuses the same lookup for its
            // seek step, so the two operations agree on what counts as an existing item.
            oRet = new ListItem(ListItem.FindByListClassAndItemAndOrCaption(m_entity, listClass, item, caption));
         }
         catch (Exception Ex)
         {
            Error(new StackFrame(0).GetMethod(), Ex);
            oRet = new ListItem(Ex);
         }
         finally
         {
            Close(new StackFrame(0).GetMethod(), false);
         }
         return oRet;
      }
      #endregion
      #region NewListItem
      /// <summary>
      /// WCF maps methods by their name (because we have overload methods)
      /// But the Compiler can't create unique names (AltKey, AsmInfo)
      /// The workaround is to suppress things like
      /// TORLATIX.ValvaRia.Business.AltKey<LC> CatalogService::IDataService.NewAltKey(LC _object)
      ///</summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public ListItem NewListItem1(string item, string caption)
      {
         Trace(new StackFrame(0).GetMethod(), item, caption);

         ListItem oRet = null;
         try
         {
            // The item is built in memory from item and caption only. Nothing touches m_entity,
            // and no list class is attached by this call.
            oRet = new ListItem(item, caption);
         }
         catch (Exception Ex)
         {
            Error(new StackFrame(0).GetMethod(), Ex);
            oRet = new ListItem(Ex);
         }
         finally
         {
            Close(new StackFrame(0).GetMethod(), false);
         }

         return oRet;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      public ListItem NewListItem2(Data.EF.LIST _object)
      {
         Trace(new StackFrame(0).GetMethod(), _object);

         ListItem oRet = null;
         try
         {
            // Wraps an existing entity row, the same way NewListClass2 wraps a list class entity.
            oRet = new ListItem(_object);
         }
         catch (Exception Ex)
         {
            Error(new StackFrame(0).GetMethod(), Ex);
            oRet = new ListItem(Ex);
         }
         finally
         {
            Close(new StackFrame(0).GetMethod(), false);
         }

         return oRet;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      public ListItem NewListItem3(Guid listClass, string item, string caption, bool seekFirst)
      {
         Trace(new StackFrame(0).GetMethod(), listClass, item, caption, seekFirst);

         ListItem oRet = null;
         try
         {
            // The seek uses listClass, item and caption. The fallback below uses only item and
            // caption, so listClass influences the result only through the lookup.
            if (seekFirst) oRet = new ListItem(ListItem.FindByListClassAndItemAndOrCaption(m_entity, listClass, item, caption));
            // With seekFirst false, oRet is still null here. Example: NewListItem3(cls, "A",
            // "Alpha", true) returns the found item if IsValid accepts it, and otherwise new
            // ListItem("A", "Alpha").
            if (!BaseObjects.IsValid(oRet))
            {
               oRet = new ListItem(item, caption);
            }
         }
         catch (Exception Ex)
         {
            Error(new StackFrame(0).GetMethod(), Ex);
            // Any exception, including one from the seek, yields an error-carrying ListItem in
            // place of a partial result.
            oRet = new ListItem(Ex);
         }
         finally
         {
            Close(new StackFrame(0).GetMethod(), false);
         }

         return oRet;
      } 
      #endregion // NewListItem

      #region InsertListItem
      /// <summary>
      /// Insert a business object
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public ObjectState InsertListItem(ListItem listItem)
      {
         Trace(new StackFrame(0).GetMethod(), listItem);

         ObjectState oRet = null;
         try
         {
            // This matches InsertListClass: BaseObjects.Insert on m_entity, with its ObjectState
            // passed on to Save in finally.
            oRet = BaseObjects.Insert(m_entity, listItem);
         }
         catch (Exception Ex)
         {
            Error(new StackFrame(0).GetMethod(), Ex);
            oRet = new ObjectState(Ex);
         }
         finally
         {
            // Save receives the insert's ObjectState, or the error ObjectState from the catch
            // block, and may replace it before it is returned.
            Save(ref oRet);
            Close(new StackFrame(0).GetMethod(), false);
         }

         return oRet;
      }
      #endregion // InsertListItem

      #region UpdateListItem
      [MethodImpl(MethodImplOptions.NoInlining)]
      public ObjectState UpdateListItem(ListItem listItem)
      {
         Trace(new StackFrame(0).GetMethod(), listItem);

         ObjectState oRet = null;
         try
         {
            // Update goes through BaseObjects while delete uses ListItem.Delete, so the two paths
            // reach storage through different routines.
            oRet = BaseObjects.Update(m_entity, listItem);
         }
         catch (Exception Ex)
         {
            Error(new StackFrame(0).GetMethod(), Ex);
            oRet = new ObjectState(Ex);
         }
         finally
         {
            Save(ref oRet);
            Close(new StackFrame(0).GetMethod(), false);
         }

         return oRet;
      }
      #endregion // UpdateListItem

      #region DeleteListItem
      /// <summary>
      /// Delete a Business Object
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public ObjectState DeleteListItem(ListItem listItem, DateTime undoPoint, string user, string workstation, int options)
      {
         Trace(new StackFrame(0).GetMethod(), listItem, undoPoint, user, workstation, options);

         ObjectState oRet = null;
         try
         {
            // The undo point, user, workstation and options are forwarded to ListItem.Delete
            // unchanged, just as DeleteListClass does for list classes.
            oRet = ListItem.Delete(m_entity, listItem, undoPoint, user, workstation, options);
         }
         catch (Exception Ex)
         {
            Error(new StackFrame(0).GetMethod(), Ex);
            oRet = new ObjectState(Ex);
         }
         finally
         {
            Save(ref oRet);
            Close(new StackFrame(0).GetMethod(), false);
         }

         return oRet;
      }
      #endregion // DeleteListItem
  

      #region CodeTypes
      [MethodImpl(MethodImplOptions.NoInlining)]
      public CodeType CODETYPES(string criteria, string orderBy, int skip, int take)
      {
         Trace(new StackFrame(0).GetMethod(), criteria, orderBy, skip, take);

         CodeType oRet = null;
         try
         {
            // The query arguments pass straight to CodeType.CODETYPES, and the result comes back
            // wrapped in one CodeType, mirroring LISTITEMS.
            oRet = new CodeType(CodeType.CODETYPES(m_entity, criteria, orderBy, skip, take));
         }
         catch (Exception Ex)
         {
            Error(new StackFrame(0).GetMethod(), Ex);
            oRet = new CodeType(Ex);
         }
         finally
         {
            Close(new StackFrame(0).GetMethod(), false);
         }
         return oRet;
      }
      #endregion
      #region FindCodeType
      [MethodImpl(MethodImplOptions.NoInlining)]
      public CodeType FindCodeTypeByPK(Guid pk)
      {
         Trace(new StackFrame(0).GetMethod(), pk);

         CodeType oRet = null;
         try
         {
            // As with the other primary-key lookups, the result is wrapped without checking
            // whether anything was found.
            oRet = new CodeType(CodeType.FindByPK(m_entity, pk));
         }
         catch (Exception Ex)
         {
            Error(new StackFrame(0).GetMethod(), Ex);
            oRet = new CodeType(Ex);
         }
         finally
         {
            Close(new StackFrame(0).GetMethod(), false);
         }
         return oRet;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      public CodeType FindCodeTypeByCatalogAndTypeFlag(Guid catalog, int typeFlag)
      {
         Trace(new StackFrame(0).GetMethod(), catalog, typeFlag);

         CodeType oRet = null;
         try
         {
            // typeFlag is an int passed through as given. The lookup pairs it with the catalog
            // Guid, and NewCodeType3 reuses this same lookup for its seek.
            oRet = new CodeType(CodeType.FindByCatalogAndTypeFlag(m_entity, catalog, typeFlag));
         }
         catch (Exception Ex)
         {
            Error(new StackFrame(0).GetMethod(), Ex);
            oRet = new CodeType(Ex);
         }
         finally
         {
            Close(new StackFrame(0).GetMethod(), false);
         }
         return oRet;
      }
      #endregion
      #region NewCodeType
      /// <summary>
      /// WCF maps methods by their name (because we have overload methods)
      /// But the Compiler can't create unique names (AltKey, AsmInfo)
      /// The workaround is to suppress things like
      /// TORLATIX.ValvaRia.Business.AltKey<LC> CatalogService::IDataService.NewAltKey(LC _object)
      ///</summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public CodeType NewCodeType1(int typeFlag, string description)
      {
         Trace(new StackFrame(0).GetMethod(), typeFlag, description);

         CodeType oRet = null;
         try
         {
            // Builds an unsaved CodeType from typeFlag and description alone; no catalog is
            // attached here and m_entity is not used.
            oRet = new CodeType(typeFlag, description);
         }
         catch (Exception Ex)
         {
            Error(new StackFrame(0).GetMethod(), Ex);
            oRet = new CodeType(Ex);
         }
         finally
         {
            Close(new StackFrame(0).GetMethod(), false);
         }

         return oRet;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      public CodeType NewCodeType2(Data.EF.CT _object)
      {
         Trace(new StackFrame(0).GetMethod(), _object);

         CodeType oRet = null;
         try
         {
            // Wraps an existing code type entity without consulting m_entity.
            oRet = new CodeType(_object);
         }
         catch (Exception Ex)
         {
            Error(new StackFrame(0).GetMethod(), Ex);
            oRet = new CodeType(Ex);
         }
         finally
         {
            Close(new StackFrame(0).GetMethod(), false);
         }

         return oRet;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      public CodeType NewCodeType3(Guid catalog, int typeFlag, string description, bool seekFirst)
      {
         Trace(new StackFrame(0).GetMethod(), catalog, typeFlag, description, seekFirst);

         CodeType oRet = null;
         try
         {
            // The seek matches on catalog and typeFlag only, not on description. An existing code
            // type is therefore returned with its stored description whenever IsValid accepts it,
            // even if the description passed in differs.
            if (seekFirst) oRet = new CodeType(CodeType.FindByCatalogAndTypeFlag(m_entity, catalog, typeFlag));
            // With seekFirst false, oRet is still null here. Example: for seekFirst true and
            // typeFlag 3, a found code type that passes IsValid is kept; otherwise a new
            // CodeType(3, description) is built.
            if (!BaseObjects.IsValid(oRet))
            {
               // The fallback receives typeFlag and description; catalog is used only by the
               // lookup above.
               oRet = new CodeType(typeFlag, description);
            } 
         }
         catch (Exception Ex)
         {
            Error(new StackFrame(0).GetMethod(), Ex);
            oRet = new CodeType(Ex);
         }
         finally
         {
            Close(new StackFrame(0).GetMethod(), false);
         }

         return oRet;
      }
      #endregion // NewCodeType

      #region InsertCodeType
      /// <summary>
      /// Insert a business object
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public ObjectState InsertCodeType(CodeType codeType)
      {
         Trace(new StackFrame(0).GetMethod(), codeType);

         ObjectState oRet = null;
         try
         {
            // Save runs in finally even when Insert throws. A failing Save is returned in the
            // ObjectState.
            oRet = BaseObjects.Insert(m_entity, codeType);
         }
         catch (Exception Ex)
         {
            Error(new StackFrame(0).GetMethod(), Ex);
            oRet = new ObjectState(Ex);
         }
         finally
         {
            Save(ref oRet);
            Close(new StackFrame(0).GetMethod(), false);
         }

         return oRet;
      }
      #endregion // InsertCodeType

      #region UpdateCodeType
      [MethodImpl(MethodImplOptions.NoInlining)]
      public ObjectState UpdateCodeType(CodeType codeType)
      {
         Trace(new StackFrame(0).GetMethod(), codeType);

         ObjectState oRet = null;
         try
         {
            // Same shape as the other updates: BaseObjects.Update on m_entity, with Save applied
            // to the result in finally.
            oRet = BaseObjects.Update(m_entity, codeType);
         }
         catch (Exception Ex)
         {
            Error(new StackFrame(0).GetMethod(), Ex);
            oRet = new ObjectState(Ex);
         }
         finally
         {
            Save(ref oRet);
            Close(new StackFrame(0).GetMethod(), false);
         }

         return oRet;
      }
      #endregion // UpdateCodeType

      #region DeleteCodeType
      /// <summary>
      /// Delete a Business Object
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public ObjectState DeleteCodeType(CodeType codeType, DateTime undoPoint, string user, string workstation, int options)
      {
         Trace(new StackFrame(0).GetMethod(), codeType, undoPoint, user, workstation, options);

         ObjectState oRet = null;
         try
         {
            // Delete uses CodeType's own static routine and forwards all five delete arguments
            // unchanged.
            oRet = CodeType.Delete(m_entity, codeType, undoPoint, user, workstation, options);
         }
         catch (Exception Ex)
         {
            Error(new StackFrame(0).GetMethod(), Ex);
            oRet = new ObjectState(Ex);
         }
         finally
         {
            // Save sees either the ObjectState returned by the delete or the error state from the
            // catch block.
            Save(ref oRet);
            Close(new StackFrame(0).GetMethod(), false);
         }

         return oRet;
      }
      #endregion // DeleteCodeType

      #region ParamTypes
      [MethodImpl(MethodImplOptions.NoInlining)]
      public ParamType PARAMTYPES(string criteria, string orderBy, int skip, int take)
      {
         Trace(new StackFrame(0).GetMethod(), criteria, orderBy, skip, take);

         ParamType oRet = null;
         try
         {
            // ParamType follows the same query pattern: arguments passed through unchanged, with
            // one ParamType wrapping whatever ParamType.PARAMTYPES returns.
            oRet = new ParamType(ParamType.PARAMTYPES(m_entity, criteria, orderBy, skip, take));
         }
         catch (Exception Ex)
         {
            Error(new StackFrame(0).GetMethod(), Ex);
            oRet = new ParamType(Ex);
         }
         finally
         {
            Close(new StackFrame(0).GetMethod(), false);
         }
         return oRet;
      }
      #endregion
      #region FindParamType
      [MethodImpl(MethodImplOptions.NoInlining)]
      public ParamType FindParamTypeByPK(Guid pk)
      {
         Trace(new StackFrame(0).GetMethod(), pk);

         ParamType oRet = null;
         try
         {
            // The result is wrapped without a check, so a miss or a failure shows up only in the
            // returned ParamType.
            oRet = new ParamType(ParamType.FindByPK(m_entity, pk));
         }
         catch (Exception Ex)
         {
            Error(new StackFrame(0).GetMethod(), Ex);
            oRet = new ParamType(Ex);
         }
         finally
         {
            Close(new StackFrame(0).GetMethod(), false);
         }
         return oRet;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      public ParamType FindParamTypeByCatalogAndTypeFlag(Guid catalog, int typeFlag)
      {
         Trace(new StackFrame(0).GetMethod(), catalog, typeFlag);

         ParamType oRet = null;
         try
         {
            // This mirrors FindCodeTypeByCatalogAndTypeFlag, using the catalog Guid plus the int
            // typeFlag as the lookup key.
            oRet = new ParamType(ParamType.FindByCatalogAndTypeFlag(m_entity, catalog, typeFlag));
         }
         catch (Exception Ex)
         {
            Error(new StackFrame(0).GetMethod(), Ex);
            oRet = new ParamType(Ex);
         }
         finally
         {
            Close(new StackFrame(0).GetMethod(), false);
         }
         return oRet;
      }
      #endregion
   }
}
