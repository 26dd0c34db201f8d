/*
 * Wraps PARAM records in the Param business object. A constructor builds a new record with a fresh
 * GUID key, FindByCatalogAndParam looks up a parameter in a catalog among pending changes and then
 * in the store, and Delete picks BaseObjects.Delete or DeleteUndo by options. Instance members
 * work only through the OnSelectCallBack and OnNewCallBack hooks. NewParamX creates ParamX links
 * to a BaseCode or CharExt, and GetColumn and GetListClass resolve the column and list class IDs
 * held on the record within a given CatPro profile.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.SqlServer;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Metadata;
using System.Data.Entity.Core.Objects.DataClasses;
using System.ServiceModel;

using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.Data;

namespace TORLATIX.ValvaRia.Business
{
    // Param  ******************************************************************

    [Serializable]
    [DataContract()]
    [DefaultProperty("Name")]
    public sealed class Param : BaseObjects<Param, PARAM>
    {
        /// <summary>
        /// PARAM_PK holds the text of the key field name, and the constants below follow the same
        /// pattern for the other PARAM fields.
        /// </summary>
        public const string PARAM_PK = "PARAM_PK";

        public const string PARAM_CATALOG_FK = "PARAM_Catalog_FK";
        public const string PARAM_ID = "PARAM_ID";
        public const string PARAM_DATATYPE = "PARAM_DataType";
        public const string PARAM_PLACEHOLDER = "PARAM_Placeholder";
        public const string PARAM_CAPTION = "PARAM_Caption";
        public const string PARAM_PREFIX = "PARAM_Prefix";
        public const string PARAM_SUFFIX = "PARAM_Suffix";
        public const string PARAM_UNIT = "PARAM_Unit";
        public const string PARAM_INTERNAL = "PARAM_Internal";
        public const string PARAM_TYPEFLAGS = "PARAM_TypeFlags";
        public const string PARAM_TOOLTIP = "PARAM_ToolTip";
        public const string PARAM_SORTORDER = "PARAM_SortOrder";
        public const string PARAM_SYSDATA = "PARAM_SysData";
        public const string PARAM_DELETED = "PARAM_Deleted";

        /// <summary>
        /// These V_PARAM names match properties read through Data, such as V_PARAM_Column_ID in
        /// GetColumn and V_PARAM_ListClass_ID in GetListClass.
        /// </summary>
        public const string V_PARAM_MANDATORY = "V_PARAM_Mandatory";
        public const string V_PARAM_LENGTH = "V_PARAM_Length";
        public const string V_PARAM_RANGEFROM = "V_PARAM_RangeFrom";
        public const string V_PARAM_RANGETO = "V_PARAM_RangeTo";
        public const string V_PARAM_STEPS = "V_PARAM_Steps";
        public const string V_PARAM_PRECISION = "V_PARAM_Precision";
        public const string V_PARAM_DEFAULT = "V_PARAM_Default";
        public const string V_PARAM_INPUTFMT = "V_PARAM_InputFmt";
        public const string V_PARAM_DISPLAYFMT = "V_PARAM_DisplayFmt";
        public const string V_PARAM_CLOCKTYPE = "V_PARAM_ClockType";
        public const string V_PARAM_COLUMN_ID = "V_PARAM_Column_ID";
        public const string V_PARAM_LISTCLASS_ID = "V_PARAM_ListClass_ID";
        public const string V_PARAM_LINKEDTO_REF = "V_PARAM_LinkedTo_REF";

        public const string PARAM_TIMESTAMP = "PARAM_TimeStamp";

        #region Contrustor Interferences ************************************

        public Param() { }

        public Param(PARAM obj) : base(obj) { }

        public Param(PARAM[] obj) : base(obj) { }

        public Param(Exception err) : base(err) { }

        #endregion

        #region Initialization **********************************************

        // Construct New Param Instance

        public Param(string dataType = "UKN", string placeholder = "@UKN", string caption = "New Param") : base(true)
        {
            // new Param() binds to the empty constructor rather than this one, because C# prefers
            // the overload with no optional parameter left to fill, so the defaults here apply
            // only when at least one argument is given.
            m_object = new PARAM[1];
            m_object[0] = new PARAM();
            m_object[0].PARAM_PK = Guid.NewGuid();
            m_object[0].PARAM_DataType = dataType;
            m_object[0].PARAM_Placeholder = placeholder;
            m_object[0].PARAM_Caption = caption;
            CreateEntityKey();
            base.ObjectState = new ObjectState(true, 1);
        }

        #endregion

        #region Selector Methods ********************************************

        // Search for specified Param

        public static PARAM FindByCatalogAndParam(WCCATEntities ent, Guid catalog, string dataType, string placeholder, string caption)
        {
            // Past this guard, only caption can act as a wildcard in the matching below.
            if (string.IsNullOrEmpty(dataType) || string.IsNullOrEmpty(placeholder)) return null;

            // Pending changes are scanned before the store query, so records added or edited in
            // this context but not yet saved are found first, and records deleted in it give null.
            foreach (ObjectStateEntry staEnt in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Deleted).Where(r => (r.Entity).GetType().Equals(typeof(PARAM))))
            {
                PARAM obj = (PARAM)staEnt.Entity;
                if (obj.PARAM_Catalog_FK == catalog)
                {
                    // Data type and placeholder are compared ignoring case, and caption is
                    // compared exactly. For example, "txt" and "@name" with an empty caption find
                    // a pending PARAM of the catalog stored as "TXT" and "@NAME".
                    if (string.IsNullOrEmpty(dataType) || dataType.Equals(obj.PARAM_DataType, StringComparison.OrdinalIgnoreCase))
                    {
                        if (string.IsNullOrEmpty(placeholder) || placeholder.Equals(obj.PARAM_Placeholder, StringComparison.OrdinalIgnoreCase))
                        {
                            if (string.IsNullOrEmpty(caption) || (obj.PARAM_Caption == caption))
                            {
                                if (staEnt.State == System.Data.Entity.EntityState.Deleted) return null;
                                return obj;
                            }
                        }
                    }
                }
            }

            // Search for Param in Database + Local Collection
            return ent.PARAM.FirstOrDefault(r => (r.PARAM_Catalog_FK == catalog && (string.IsNullOrEmpty(dataType) || r.PARAM_DataType.Equals(dataType, StringComparison.OrdinalIgnoreCase)) && (string.IsNullOrEmpty(placeholder) || r.PARAM_Placeholder.Equals(placeholder, StringComparison.OrdinalIgnoreCase)) && (string.IsNullOrEmpty(caption) || (r.PARAM_Caption == caption))));
        }

        #endregion

        #region Delete Methods **********************************************

        // Delete Param

        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            // An options value of 2 or more goes to BaseObjects.Delete, and lower values,
            // including negative ones, go to DeleteUndo.
            if (options > 1) return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            else return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
        }

        // New ParamX Reference

        public ParamX NewParamX(BaseCode obj = null, string columnID = "New Column ID", bool seekFirst = false)
        {
            // The callback receives an empty string, the BaseCode, this Param, the column ID and
            // seekFirst. On its result, PX_BaseCode_FK is then set from obj and PX_Param_FK from
            // this record, replacing whatever the callback set. Without OnNewCallBack nothing is
            // created and null comes back.
            if (OnNewCallBack != null)
            {
                ParamX member = (ParamX)OnNewCallBack(typeof(ParamX), new object[] { "", obj, this, columnID, seekFirst });
                // obj's key is read here, so a null obj makes this line throw
                // NullReferenceException.
                member.Data.PX_BaseCode_FK = obj.PrimaryKey;
                member.Data.PX_Param_FK = PrimaryKey;
                return member;
            }
            else return null;
        }

        // Import ParamX Reference

        public ParamX NewParamX(CharExt obj = null, string columnID = "New Column ID", bool seekFirst = false)
        {
            if (OnNewCallBack != null)
            {
                // Works like the BaseCode overload, but the CharExt key goes into PX_CharExt_FK,
                // and obj must again be non-null by this point.
                ParamX member = (ParamX)OnNewCallBack(typeof(ParamX), new object[] { "", obj, this, columnID, seekFirst });
                member.Data.PX_CharExt_FK = obj.PrimaryKey;
                member.Data.PX_Param_FK = PrimaryKey;
                return member;
            }
            else return null;
        }

        // Import ParamX Reference

        public ParamX NewParamX(PARAMX obj)
        {
            // Hands only the record to the callback and sets no keys itself afterwards.
            if (OnNewCallBack != null) return ((ParamX)OnNewCallBack(typeof(ParamX), new object[] { obj }));
            else return null;
        }

        // Cast PARAMX as ParamX

        public ParamX Cast(PARAMX obj)
        {
            // Behaves exactly like NewParamX(PARAMX), including the null result when OnNewCallBack
            // is unset.
            return NewParamX(obj);
        }

        public Column GetColumn(CatPro profile)
        {
            // Returns null unless the record names a column ID and both hooks are set.
            if (!string.IsNullOrEmpty(Data.V_PARAM_Column_ID) && (OnSelectCallBack != null) && (OnNewCallBack != null))
            {
                string criteria = "(T0.CAT_PK = GUID '" + Data.PARAM_Catalog_FK.ToString() + "')";
                // Loads the catalog this PARAM belongs to by its key, and that catalog's
                // CAT_ObjectType picks the COL_DataArrayType value to search for.
                CATALOG[] catalogs = (CATALOG[])OnSelectCallBack(typeof(Catalog), new object[] { criteria, "", 0, 0 });

                // "SEC" maps to 3, "NOD" to 6 and "LAT" to 13. Any other object type leaves 0,
                // which is then searched for as it stands.
                int type = 0;
                switch (catalogs[0].CAT_ObjectType)
                {
                    case "SEC":
                        type = 3;
                        break;
                    case "NOD":
                        type = 6;
                        break;
                    case "LAT":
                        type = 13;
                        break;
                }

                // Filters on the profile key, the array type and the column ID. Single quotes in
                // the ID are doubled so it stays one string literal, so A'B is written as 'A''B'.
                criteria = "(T0.COL_Profile_FK = GUID '" + profile.PrimaryKey.ToString() + "') AND " +
                           "(T0.COL_DataArrayType = " + type.ToString() + ") AND " +
                           "(T0.COL_Column_ID = '" + Data.V_PARAM_Column_ID.Replace("'", "''") + "')";
                COL[] cols = (COL[])OnSelectCallBack(typeof(Column), new object[] { criteria, "", 0, 0 });
                // When several columns match, only the first is wrapped as a Column through
                // OnNewCallBack, and no match gives null.
                if (cols.Length > 0) return (Column)OnNewCallBack(typeof(Column), new object[] { cols[0] });
            }
            return null;
        }

        public ListClass GetListClass(CatPro profile)
        {
            // Follows the same pattern as GetColumn without the catalog step. It needs a list
            // class ID and both hooks, and it filters LC rows by profile key and class ID, with
            // quotes doubled the same way.
            if (!string.IsNullOrEmpty(Data.V_PARAM_ListClass_ID) && (OnSelectCallBack != null) && (OnNewCallBack != null))
            {
                string criteria = "(T0.LC_Profile_FK = GUID '" + profile.PrimaryKey.ToString() + "') AND " +
                                  "(T0.LC_Class_ID = '" + Data.V_PARAM_ListClass_ID.Replace("'", "''") + "')";
                LC[] lcs = (LC[])OnSelectCallBack(typeof(ListClass), new object[] { criteria, "", 0, 0 });
                // The first matching LC is wrapped as a ListClass through OnNewCallBack, and no
                // match gives null.
                if (lcs.Length > 0) return (ListClass)OnNewCallBack(typeof(ListClass), new object[] { lcs[0] });
            }
            return null;
        }

        #endregion

        #region Selection ***************************************************

        public static PARAM[] PARAMS(WCCATEntities ent, string criteria, string orderBy, int skip, int take)
        {
            // This static listing of PARAM rows passes its four arguments to GetObjects unchanged.
            return BaseObjects<Param, PARAM>.GetObjects(ent, criteria, orderBy, skip, take);
        }

        #endregion
    }
}
