/*
 * Wraps the BASECODE entity as a business object and offers lookups over a WCCATEntities context.
 * The static finders look at entities the context already tracks before they query the store.
 * Parameters merges PARAM rows with the per-base-code settings from their PARAMX links. Instance
 * members that list or create children (CHAREXT, PARAM) go through OnSelectCallBack and
 * OnNewCallBack, and return null when those are not set. Delete either removes PARAMX and CHAREXT
 * children through OnDeleteCallBack before calling BaseObjects.Delete, or hands over to
 * DeleteUndo, depending on the options bits.
 */
using System;
using System.ServiceModel;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
        [Serializable]
        [DataContract]
        [DefaultProperty("Name")]
        public sealed class BaseCode : BaseObjects<BaseCode, BASECODE>
        {

                /// <summary>
                /// Column names of BASECODE, used to build criteria strings such as "T0.BC_Class_FK
                /// = GUID'...'" in the child queries of Class.
                /// </summary>
                public const string BC_PK = "BC_PK";
                public const string BC_CLASS_FK = "BC_Class_FK";
                public const string BC_CATALOG_FK = "BC_Catalog_FK";
                public const string BC_ORDINAL = "BC_Ordinal";
                public const string BC_LEVEL = "BC_Level";
                public const string BC_TYPEFLAGS = "BC_TypeFlags";
                public const string BC_CONSTRUCTION = "BC_Construction";
                public const string BC_ITEM = "BC_Item";
                public const string BC_REMARKS = "BC_Remarks";
                public const string BC_CODE = "BC_Code";
                public const string BC_ALTCODE = "BC_AltCode";
                public const string BC_METACODE = "BC_MetaCode";
                public const string BC_FOLLOWER = "BC_Follower";
                public const string BC_OBSTEXT = "BC_ObsText";
                public const string BC_OBSTEXT2 = "BC_ObsText2";
                public const string BC_CHILDCAPTION = "BC_ChildCaption";
                public const string BC_CLOSECODE = "BC_CloseCode";
                public const string BC_CODECLASS = "BC_CodeClass";
                public const string BC_TRANSLATION_ID = "BC_Translation_ID";
                public const string BC_AUTOPICTURE = "BC_AutoPicture";
                public const string BC_ISVIRTUAL = "BC_IsVirtual";
                public const string BC_SORTORDER = "BC_SortOrder";
                public const string BC_SYSDATA = "BC_SysData";
                public const string BC_DELETED = "BC_Deleted";
                public const string BC_TIMESTAMP = "BC_TimeStamp";


                /// <summary>
                /// Creates a new entity with a fresh GUID key and the given item. CreateEntityKey
                /// runs only after BC_PK is assigned, and ObjectState is set last so that
                /// initialization itself is not tracked.
                /// </summary>
                public BaseCode(string item = "New Base Code") : base(true)
                {
                        m_object = new BASECODE[] { new BASECODE() };
                        m_object[0].BC_PK = Guid.NewGuid();
                        m_object[0].BC_Item = item;
                        CreateEntityKey();
                        // Activate ChangeControl after initialization
                        ObjectState = new ObjectState(true, 1);
                }

                /// <summary>
                /// A call to new BaseCode() binds here, not to the string overload, because C#
                /// prefers the overload that needs no default arguments; so no entity, key or
                /// ObjectState is created.
                /// </summary>
                public BaseCode()
                {
                }

                public BaseCode(BASECODE obj) : base(obj)
                {
                }

                public BaseCode(BASECODE[] obj) : base(obj)
                {
                }

                public BaseCode(Exception err) : base(err)
                {
                }

                public static BASECODE[] BASECODES(WCCATEntities ent, string criteria, string orderBy, int skip, int take)
                {
                    return GetObjects(ent, criteria, orderBy, skip, take);
                }

                public static BASECODE FindByClassAndItem(WCCATEntities ent, Guid _class, string item)
                {
                    if (string.IsNullOrEmpty(item)) return null;

                    // Deleted entries are included on purpose, so a base code removed in this
                    // context but not yet saved yields null instead of being found again in the
                    // store.
                    foreach (var obj in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(BASECODE))))
                    {
                        BASECODE bc = (BASECODE)obj.Entity;
                        if (bc.BC_Class_FK == _class && item.Equals(bc.BC_Item, StringComparison.OrdinalIgnoreCase))
                        {
                            if (obj.State == EntityState.Deleted) return null;
                            return bc;
                        }
                    }

                    // Reached only when no tracked entity matches; the store query uses the same
                    // class and case-insensitive item match.
                    return ent.BASECODE.FirstOrDefault(r => r.BC_Class_FK == _class && r.BC_Item.Equals(item, StringComparison.OrdinalIgnoreCase));
                }

                public static BASECODE FindReverseByCodeAndCatalog(WCCATEntities ent, string code, Guid catalog)
                {
                    // An empty or null code never matches and returns null without touching the
                    // context.
                    if (string.IsNullOrEmpty(code)) return null;

                    foreach (var obj in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(BASECODE))))
                    {
                        BASECODE bc = (BASECODE)obj.Entity;
                        if (code.Equals(bc.BC_Code, StringComparison.OrdinalIgnoreCase) && bc.BC_Catalog_FK == catalog)
                        {
                            if (obj.State == EntityState.Deleted) return null;
                            return bc;
                        }
                    }

                    return ent.BASECODE.FirstOrDefault(r => r.BC_Code.Equals(code, StringComparison.OrdinalIgnoreCase) && r.BC_Catalog_FK == catalog);
                }

                public static PARAM[] Parameters(WCCATEntities ent, Guid basecode)
                {
                // Each PARAMX row links one PARAM to the base code; results follow
                // PARAM_SortOrder.
                var q =
                    from px in ent.PARAMX
                    join p in ent.PARAM on px.PX_Param_FK equals p.PARAM_PK
                    where px.PX_BaseCode_FK == basecode
                    orderby p.PARAM_SortOrder
                    select new { p, px };

                // The query is run once to size the array and again to fill it. For a base code
                // with 3 links, Count gives 3, and ret[0..2] are filled in sort order. With no
                // links, an empty array is returned.
                int i = q.Count();
                PARAM[] ret = new PARAM[i];
                i = 0;
                foreach (var row in q)
                    {
                        // New PARAM instances are built instead of returning p itself, so the link
                        // settings copied into the V_PARAM_ fields are not written onto the PARAM
                        // entities the context tracks.
                        ret[i] = new PARAM();
                        ret[i].PARAM_PK = row.p.PARAM_PK;
                        ret[i].PARAM_ID = row.p.PARAM_ID;
                        ret[i].PARAM_DataType = row.p.PARAM_DataType;
                        ret[i].PARAM_Placeholder = row.p.PARAM_Placeholder;
                        ret[i].PARAM_Caption = row.p.PARAM_Caption;
                        ret[i].PARAM_Prefix = row.p.PARAM_Prefix;
                        ret[i].PARAM_Suffix = row.p.PARAM_Suffix;
                        ret[i].PARAM_Unit = row.p.PARAM_Unit;
                        ret[i].PARAM_Internal = row.p.PARAM_Internal;
                        ret[i].PARAM_TypeFlags = row.p.PARAM_TypeFlags;
                        ret[i].PARAM_ToolTip = row.p.PARAM_ToolTip;
                        ret[i].V_PARAM_Mandatory = row.px.PX_Mandatory;
                        ret[i].V_PARAM_Length = row.px.PX_Length;
                        ret[i].V_PARAM_RangeFrom = row.px.PX_RangeFrom;
                        ret[i].V_PARAM_RangeTo = row.px.PX_RangeTo;
                        ret[i].V_PARAM_Steps = row.px.PX_Steps;
                        ret[i].V_PARAM_Precision = row.px.PX_Precision;
                        ret[i].V_PARAM_Default = row.px.PX_Default;
                        ret[i].V_PARAM_InputFmt = row.px.PX_InputFmt;
                        ret[i].V_PARAM_DisplayFmt = row.px.PX_DisplayFmt;
                        ret[i].V_PARAM_ClockType = row.px.PX_ClockType;
                        ret[i].V_PARAM_Column_ID = row.px.PX_Column_ID;
                        ret[i].V_PARAM_ListClass_ID = row.px.PX_ListClass_ID;
                        ret[i].V_PARAM_LinkedTo_REF = row.px.PX_LinkedTo_REF;
                        i++;
                    }

                    return ret;
                }
                
                //----------------------------------------------- Callbacks ---------------------------------

                public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
                {
                    // Options 0 or 1 (or negative) go to DeleteUndo. With options 3, bit 2 is set,
                    // so children are deleted with options 11 and the base code with 3. With
                    // options 4, bit 2 is clear, so only BaseObjects.Delete runs.
                    if (options > 1)
                    { 
                        // Delete childs
                        if ((options & 2) != 0)
                        {
                            // Children are removed before the base code itself; each is wrapped
                            // and passed to OnDeleteCallBack with bit 8 added to the options.
                            foreach (PARAMX px in ParamX.PARAMXS((WCCATEntities)ent, "T0.PX_BaseCode_FK = GUID'" + obj.PrimaryKey.ToString() + "'", null, -1, -1))
                            {
                                obj.OnDeleteCallBack(new ParamX(px), options | 8, reference);                                
                            }
                            // CHAREXT children, including nested ones, are visited in descending
                            // CE_CharExt_REF order.
                            foreach (CHAREXT ch in CharExt.CHAREXTS((WCCATEntities)ent, "T0.CE_BaseCode_FK = GUID'" + obj.PrimaryKey.ToString() + "'", "T0.CE_CharExt_REF DESC", -1, -1))
                            {
                                obj.OnDeleteCallBack(new CharExt(ch), options | 8, reference);
                            }
                        }

                        return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);                       
                    }
                    else
                        return DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
                }

                //----------------------------------------------- Childs -------------------------------------

                public CHAREXT[] CHAREXTS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
                {
                    if (OnSelectCallBack == null) return null;

                    // Caller criteria are parenthesised so an OR inside them cannot escape the
                    // fixed filter. For example "X" becomes "(X) AND ((T0.CE_BaseCode_FK = GUID
                    // '...') AND (T0.CE_CharExt_REF Is Null))".
                    if (!string.IsNullOrEmpty(criteria))
                        criteria = "(" + criteria + ") AND ";

                    // Only top-level extensions of this base code are returned, those with no
                    // CE_CharExt_REF.
                    criteria += "((T0.CE_BaseCode_FK = GUID '" + PrimaryKey.ToString() + "') AND (T0.CE_CharExt_REF Is Null))";
                    return (CHAREXT[])OnSelectCallBack(typeof(CharExt), new object[] { criteria, orderBy, skip, take});
                }

                public CharExt NewCharExt(string item = "New Char Ext", bool seekFirst = false)
                {
                    if (OnNewCallBack == null)
                        return null;
                    
                    // The callback builds the CharExt from these arguments; afterwards its data is
                    // bound to this base code's catalog and key.
                    CharExt ch = (CharExt)OnNewCallBack(typeof(CharExt), new object[] { "", 1, item, this.PrimaryKey, seekFirst});

                    if (ch.Data != null)
                    {
                        ch.Data.CE_Catalog_FK = Data.BC_Catalog_FK;
                        ch.Data.CE_BaseCode_FK = this.PrimaryKey;
                        // Clearing the reference makes the new extension top-level, so CHAREXTS
                        // will list it.
                        ch.Data.CE_CharExt_REF = null;
                    }
                    return ch;
                }

                /// <summary>
                /// Wraps an existing CHAREXT entity through the new-object callback, without
                /// changing its keys.
                /// </summary>
                public CharExt NewCharExt(CHAREXT obj)
                {
                    if (OnNewCallBack == null)
                        return null;
                    else
                        return (CharExt)OnNewCallBack(typeof(CharExt), new object[] { obj });
                }
                
                public CharExt Cast(CHAREXT obj)        {return NewCharExt(obj);}

                public PARAM[] Parameters()
                {
                    if (OnSelectCallBack == null) return null;

                    // Parameters are requested by the owner type and this primary key; the result
                    // is null when no select callback is set.
                    return (PARAM[])OnSelectCallBack(typeof(Param), new object[] { typeof(BaseCode), this.PrimaryKey });
                }
                
                /// <summary>
                /// Wraps a PARAM entity as a Param through the new-object callback, or returns null
                /// when none is set.
                /// </summary>
                public Param Cast(PARAM obj)            {if (OnNewCallBack == null) return null; else return (Param)OnNewCallBack(typeof(Param), new object[]{obj});}
        }
}
