using System;
using System.Data.SqlServerCe;
using System.Data.Entity;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Common;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.Data;
using EF = TORLATIX.ValvaRia.Data.EF;

#pragma warning  disable CS1591

namespace TORLATIX.ValvaRia.Business
{
    [Serializable]
    [DataContract(IsReference = false)]
    [System.ComponentModel.DefaultProperty("Name")]
    public sealed class CharExt : BaseObjects<CharExt, EF.CHAREXT>
    {
        /// <summary>
        /// These constants are column names, used to build criteria strings such as "T0." +
        /// CE_CHAREXT_REF in the selectors below.
        /// </summary>
        public const string CE_PK = "CE_PK";
        public const string CE_BASECODE_FK = "CE_BaseCode_FK";
        public const string CE_CHAREXT_REF = "CE_CharExt_REF";
        public const string CE_CATALOG_FK = "CE_Catalog_FK";
        public const string CE_ORDINAL = "CE_Ordinal";
        public const string CE_LEVEL = "CE_Level";
        public const string CE_TYPEFLAGS = "CE_TypeFlags";
        public const string CE_CONSTRUCTION = "CE_Construction";
        public const string CE_ITEM = "CE_Item";
        public const string CE_REMARKS = "CE_Remarks";
        public const string CE_CODE = "CE_Code";
        public const string CE_ALTCODE = "CE_AltCode";
        public const string CE_METACODE = "CE_MetaCode";
        public const string CE_FOLLOWER = "CE_Follower";
        public const string CE_OBSTEXT = "CE_ObsText";
        public const string CE_OBSTEXT2 = "CE_ObsText2";
        public const string CE_CHILDCAPTION = "CE_ChildCaption";
        public const string CE_CLOSECODE = "CE_CloseCode";
        public const string CE_CODECLASS = "CE_CodeClass";
        public const string CE_TRANSLATION_ID = "CE_Translation_ID";
        public const string CE_AUTOPICTURE = "CE_AutoPicture";
        public const string CE_SORTORDER = "CE_SortOrder";
        public const string CE_SYSDATA = "CE_SysData";
        public const string CE_DELETED = "CE_Deleted";
        public const string CE_TIMESTAMP = "CE_TimeStamp";
        // Specific methods
        #region public CharExt(string item = "New Char Ext") : base(true)
        /// <summary>
        /// Construct a new CharExt Object
        /// </summary>
        /// <param name="item">The default item name</param>
        public CharExt(string item = "New Char Ext") : base(true)
        {
            // A new entry always holds exactly one CHAREXT, with only its key and item set.
            // Catalog, base code and parent reference stay unset until a caller fills them in.
            m_object = new EF.CHAREXT[1];
            m_object[0] = new EF.CHAREXT();
            // The key is set before CreateEntityKey, so the entity key is built from this new
            // GUID.
            m_object[0].CE_PK = Guid.NewGuid();
            m_object[0].CE_Item = item;

            CreateEntityKey();

            // The state records one newly created object.
            ObjectState = new ObjectState(true, 1);
        }
        #endregion
        #region public static EF.CHAREXT FindByBaseCodeAndItem(EF.WCCATEntities ent, Guid basecode, string item)
        /// <summary>
        /// Another find method that implements the <see cref="BaseObjects{CharExt,EF.CHAREXT}.BusinessSelect"/> delegate
        /// </summary>
        /// <param name="ent">The entity context</param>
        /// <param name="basecode">The search primary key for <see cref="EF.BASECODE"/></param>
        /// <param name="item">The value of <see cref="EF.CHAREXT.CE_Item"/> to find</param>
        /// <returns></returns>
        public static EF.CHAREXT FindByBaseCodeAndItem(EF.WCCATEntities ent, Guid basecode, string item)
        {
            var x = new { basecode = basecode, item = item };

            // An empty or null item never matches anything, so the search is skipped.
            if (string.IsNullOrEmpty(x.item)) return null;

            // tracked objects
            foreach (var t in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(EF.CHAREXT))))
            {
                var c = (EF.CHAREXT)t.Entity;
                // Only top-level entries match here, because a child entry carries a non-null
                // CE_CharExt_REF. Item names are compared ignoring case.
                if (c.CE_BaseCode_FK == x.basecode
                    && c.CE_CharExt_REF == null
                    && x.item.Equals(c.CE_Item, StringComparison.OrdinalIgnoreCase))
                {
                    return t.State == EntityState.Deleted ? null : c;
                }
            }
            // fresh objects
            return ent.CHAREXT.FirstOrDefault(r => r.CE_BaseCode_FK == x.basecode && r.CE_CharExt_REF == null && r.CE_Item.Equals(x.item, StringComparison.OrdinalIgnoreCase));
        }
        #endregion
        #region public static EF.CHAREXT FindByCharExtAndItem(EF.WCCATEntities ent, Guid charext, string item)
        /// <summary>
        /// Another find method that implements the <see cref="BaseObjects{CharExt,EF.CHAREXT}.BusinessSelect"/> delegate
        /// </summary>
        /// <param name="ent">The entity context</param>
        /// <param name="charext">The search primary key for <see cref="EF.CHAREXT"/>.CE_CharExt_REF</param>
        /// <param name="item">The value of <see cref="EF.CHAREXT.CE_Item"/> to find</param>
        /// <returns></returns>
        public static EF.CHAREXT FindByCharExtAndItem(EF.WCCATEntities ent, Guid charext, string item)
        {
            // An empty or null item returns null without searching.
            if (string.IsNullOrEmpty(item)) return null;

            // tracked objects
            foreach (var t in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(EF.CHAREXT))))
            {
                var c = (EF.CHAREXT)t.Entity;
                // Unlike FindByBaseCodeAndItem, base code and catalog are not checked, so the
                // match is on parent entry and item alone.
                if (c.CE_CharExt_REF == charext && item.Equals(c.CE_Item, StringComparison.OrdinalIgnoreCase))
                {
                    return t.State == EntityState.Deleted ? null : c;
                }
            }
            // fresh objects
            return ent.CHAREXT.FirstOrDefault(r => r.CE_CharExt_REF == charext && r.CE_Item.Equals(item, StringComparison.OrdinalIgnoreCase));
        }
        #endregion
        #region public static EF.CHAREXT FindReverseByCodeAndCatalog(EF.WCCATEntities ent, string code, Guid catalog)
        /// <summary>
        /// Another find method that implements the <see cref="BaseObjects{CharExt,EF.CHAREXT}.BusinessSelect"/> delegate
        /// </summary>
        /// <param name="ent">The entity context</param>
        /// <param name="code">The search primary key for <see cref="EF.CHAREXT"/>.CE_Code</param>
        /// <param name="catalog">The search primary key for <see cref="EF.CHAREXT"/>.CE_Catalog_FK</param>
        /// <returns></returns>
        public static EF.CHAREXT FindReverseByCodeAndCatalog(EF.WCCATEntities ent, string code, Guid catalog)
        {
            // An empty or null code returns null without searching.
            if (string.IsNullOrEmpty(code)) return null;

            // tracked objects
            foreach (var t in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(EF.CHAREXT))))
            {
                var c = (EF.CHAREXT)t.Entity;
                // The code comparison ignores case, and the catalog must match exactly.
                if (code.Equals(c.CE_Code, StringComparison.OrdinalIgnoreCase) && c.CE_Catalog_FK == catalog)
                {
                    return t.State == EntityState.Deleted ? null : c;
                }
            }
            // fresh objects
            return ent.CHAREXT.FirstOrDefault(r => r.CE_Code.Equals(code, StringComparison.OrdinalIgnoreCase) && r.CE_Catalog_FK == catalog);
        }
        #endregion

        // Child relationships
        #region public static EF.PARAM[] Parameters(EF.WCCATEntities ent, Guid charext)
        /// <summary>
        /// Child selecting that implements the <see cref="BaseObjects{CharExt,EF.CHAREXT}.BusinessSelect"/> delegate
        /// </summary>
        /// <param name="ent">The entity context</param>
        /// <param name="charext">The search primary key for the <see cref="EF.PARAM"/></param>
        /// <returns>An array of the matching objects sorted by parameter sortorder</returns>
        public static EF.PARAM[] Parameters(EF.WCCATEntities ent, Guid charext)
        {
            // the result contains projected information

            var l = from px in ent.PARAMX
                    join p in ent.PARAM on px.PX_Param_FK equals p.PARAM_PK
                    where px.PX_CharExt_FK == charext
                    orderby p.PARAM_SortOrder
                    select new { p, px };

            // Count runs the query once to size the array, and the foreach below runs it again. If
            // rows change in between, the sizes can differ.
            int i = l.Count();
            var o = new EF.PARAM[i];
            i = 0;
            // Now construct the parameters with properties of the linkage applied
            foreach (var y in l)
            {
                // Each result is a new PARAM built from the row, not the tracked PARAM entity
                // itself. Because of the inner join, PARAMX rows without a matching PARAM are left
                // out, and results follow PARAM_SortOrder.
                o[i] = new EF.PARAM();
                    // The original parameter
                o[i].PARAM_PK = y.p.PARAM_PK;
                o[i].PARAM_ID = y.p.PARAM_ID;
                o[i].PARAM_DataType = y.p.PARAM_DataType;
                o[i].PARAM_Placeholder = y.p.PARAM_Placeholder;
                o[i].PARAM_Caption = y.p.PARAM_Caption;
                o[i].PARAM_Prefix = y.p.PARAM_Prefix;
                o[i].PARAM_Suffix = y.p.PARAM_Suffix;
                o[i].PARAM_Unit = y.p.PARAM_Unit;
                o[i].PARAM_Internal = y.p.PARAM_Internal;
                o[i].PARAM_TypeFlags = y.p.PARAM_TypeFlags;
                o[i].PARAM_ToolTip = y.p.PARAM_ToolTip;
                    // The extended virtual properties from PARAMX
                o[i].V_PARAM_Mandatory = y.px.PX_Mandatory;
                o[i].V_PARAM_Length = y.px.PX_Length;
                o[i].V_PARAM_RangeFrom = y.px.PX_RangeFrom;
                o[i].V_PARAM_RangeTo = y.px.PX_RangeTo;
                o[i].V_PARAM_Steps = y.px.PX_Steps;
                o[i].V_PARAM_Precision = y.px.PX_Precision;
                o[i].V_PARAM_Default = y.px.PX_Default;
                o[i].V_PARAM_InputFmt = y.px.PX_InputFmt;
                o[i].V_PARAM_DisplayFmt = y.px.PX_DisplayFmt;
                o[i].V_PARAM_ClockType = y.px.PX_ClockType;
                o[i].V_PARAM_Column_ID = y.px.PX_Column_ID;
                o[i].V_PARAM_ListClass_ID = y.px.PX_ListClass_ID;
                o[i].V_PARAM_LinkedTo_REF = y.px.PX_LinkedTo_REF;
                i++;
            }
            return o;
        }

        #endregion

       // Overwrites
        #region public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        /// <summary>
        /// Overwriting method for on delete interception that implements the <see cref="BaseObjects{CharExt,EF.CHAREXT}.BusinessSelect"/> delegate
        /// </summary>
        /// <param name="ent">The entity context</param>
        /// <param name="obj">The original object instance</param>
        /// <param name="undoPoint">The undo point for this operation</param>
        /// <param name="user">The login name of this database user</param>
        /// <param name="workstation">The workstation name where this operation is currently executed</param>
        /// <param name="options">The user's call options</param>
        /// <param name="reference">A reference that identifies that caller object</param>
        /// <returns>An object state containing all parameters of the delete operation for statistics</returns>
        public static new ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            // Only options above ForceDeleteUndo take the real delete path, with optional
            // recursion. Any lower value is handed to DeleteUndo unchanged.
            if (options > (int)DeleteOptions.ForceDeleteUndo)
            {
                // Without the Recurse bit only this row is deleted. Its PARAMX links and child
                // entries are left alone.
                if ((options & (int)DeleteOptions.Recurse) != 0)
                {
                    // ParamX first

                    foreach (var r in ParamX.PARAMXS((EF.WCCATEntities)ent, "T0." + ParamX.PX_CHAREXT_FK + " = GUID'" + obj.PrimaryKey.ToString() + "'", null, -1, -1))
                    {
                        obj.OnDeleteCallBack(new ParamX(r)
                            , options | (int)DeleteOptions.FromParent
                            , reference);
                    }
                    // Then child CharExt
                    foreach (var r in CharExt.CHAREXTS((EF.WCCATEntities)ent, "T0." + CE_CHAREXT_REF + " = GUID'" + obj.PrimaryKey.ToString() + "'", null, -1, -1))
                    {
                        obj.OnDeleteCallBack(new CharExt(r)
                            , options | (int)DeleteOptions.FromParent
                            , reference);
                    }
                }
                // The base delete runs only after any recursive child deletes have been requested,
                // so this row is removed last.
                return BaseObjects.Delete(ent
                    , obj
                    , undoPoint
                    , user
                    , workstation
                    , options
                    , reference);
            }
            else
            {
                return BaseObjects.DeleteUndo(ent
                    , obj
                    , undoPoint
                    , user
                    , workstation
                    , options
                    , reference);
            }
        }
        #endregion

        // Navigation methods
        #region public EF.CHAREXT[] CHAREXTS(string criteria[, string orderBy, int skip, int take])
        /// <summary>
        /// navigation to the aggregated child <see cref="CHAREXT"/> object instances.
        /// </summary>
        /// <param name="criteria">The criteria for record selection</param>
        /// <param name="orderBy">The sort criteria</param>
        /// <param name="skip">Number of records to skip</param>
        /// <param name="take">Number of records to take</param>
        /// <returns>A reference to the base object or null on error</returns>
        public EF.CHAREXT[] CHAREXTS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Without a select callback nothing can be queried, and null is returned.
            if (OnSelectCallBack != null)
            {
                if (!string.IsNullOrEmpty(criteria))
                    criteria = "(" + criteria + ") AND ";
                // The parent filter is always added to any criteria the caller gave, joined with
                // AND, so only direct children of this entry are selected.
                criteria += "(T0." + CE_CHAREXT_REF + " = GUID'" + PrimaryKey.ToString() + "')";
                return (EF.CHAREXT[])OnSelectCallBack(typeof(CharExt)
                    , new object[] { criteria, orderBy, skip, take });
            }
            return null;
        }
        #endregion
        #region public CharExt NewCharExt([string item = "New Item", bool seekFirst = false])
        /// <summary>
        /// Create a new <see cref="CharExt"/>  child <see cref="EF.CHAREXT"/> object instance.
        /// </summary>
        /// <param name="item">The name of this object</param>
        /// <param name="seekFirst">Seek first before creating a new instance</param>
        /// <returns>A reference to the conditionally existing object</returns>
        public CharExt NewCharExt(string item = "New Item", bool seekFirst = false)
        {
            // Without a new-object callback no child can be created, and null is returned.
            if (OnNewCallBack != null)
            {
                // The callback gets an empty first argument, the ParentContext and Independent
                // options, the item name, this entry's key as parent, and seekFirst.
                var r = (CharExt)OnNewCallBack(typeof(CharExt)
                    , new object[] { "", (int)(NewOptions.ParentContext | NewOptions.Independent), item, PrimaryKey, seekFirst });
                // When Data is null, the object from the callback is returned without setting the
                // parent fields.
                if (r.Data != null)
                {
                    // The child always takes the catalog and base code of its parent and points
                    // back to it through CE_CharExt_REF. This is also done when seekFirst returned
                    // an existing entry.
                    r.Data.CE_Catalog_FK = Data.CE_Catalog_FK;
                    r.Data.CE_BaseCode_FK = Data.CE_BaseCode_FK;
                    r.Data.CE_CharExt_REF = Data.CE_PK;
                }
                return r;
            }
            return null;
        }

        /// <summary>
        /// Create a new <see cref="CharExt"/> child <see cref="EF.CHAREXT"/> from an existing object instance.
        /// </summary>
        /// <param name="obj">An existing instance</param>
        /// <returns>A reference to the conditionally existing object</returns>
        public CharExt NewCharExt(EF.CHAREXT obj)
        {
            // The given CHAREXT is handed to the callback as is. Its parent fields are not set
            // here.
            if (OnNewCallBack != null)
            {
                return (CharExt)OnNewCallBack(typeof(CharExt)
                    , new object[] { obj });
            }
            return null;
        }
        #endregion

        // Navigation to linked peers
        #region public EF.PARAM[] Parameters()
        /// <summary>
        /// navigation to the linked <see cref="PARAM"/> peer objects
        /// </summary>
        /// <returns>A reference to the matchhing peers</returns>
        public EF.PARAM[] Parameters()
        {
            if (OnSelectCallBack != null)
            {
                // The select callback is asked for Param objects linked to this CharExt's key. The
                // static Parameters method above shows that linkage for a given key.
                return (EF.PARAM[])OnSelectCallBack(typeof(Param), new object[] { typeof(CharExt), PrimaryKey });
            }
            return null;
        }
        #endregion

        // Generic Constructors
        #region public CharExt()
        /// <summary>
        /// The designer does not know about this one.
        /// </summary>
        public CharExt() { }
        #endregion
        #region public CharExt(EF.CHAREXT obj)
        /// <summary>
        /// Construct a new base object identified by EF.CHAREXT
        /// </summary>
        public CharExt(EF.CHAREXT obj) : base(obj) { }
        #endregion
        #region public CharExt(EF.CHAREXT[] obj)
        /// <summary>
        /// Construct a new collection object identified by an array of EF.CHAREXT
        /// </summary>
        public CharExt(EF.CHAREXT[] obj) : base(obj) { }
        #endregion
        #region public CharExt(Exception err)
        /// <summary>
        /// Construct a new error object from an exception
        /// </summary>
        public CharExt(Exception err) : base(err) { }
        #endregion

        // Generic selectors
        #region public static EF.CHAREXT[] CHAREXTS(EF.WCCATEntities ent, string criteria, string orderBy, int skip, int take)
        /// <summary>
        /// Select the matching <see cref="EF.CHAREXT"/> object instances.
        /// </summary>
        /// <param name="ent">The entity context</param>
        /// <param name="criteria">Additional criteria of what to search</param>
        /// <param name="orderBy">The sorting of the search result</param>
        /// <param name="skip">The number of objects to skip</param>
        /// <param name="take">The number of objects to take</param>
        /// <returns>The selected array of CHAREXT</returns>
        public static new EF.CHAREXT[] CHAREXTS(EF.WCCATEntities ent, string criteria, string orderBy, int skip, int take)
        {
            // All criteria, ordering and paging are passed straight to GetObjects.
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
        #endregion
    }
}
