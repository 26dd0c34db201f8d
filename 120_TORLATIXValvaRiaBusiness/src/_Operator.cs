/*
 * Wraps the EF OPERATOR row type in the shared BaseObjects layer and adds the behaviour around it.
 * Lookups by key, or by name, function and type, search the context's unsaved added, modified and
 * deleted entries before querying stored rows. Operators form a tree through OP_Operator_REF: the
 * parent is set and read here, and Delete can first pass each child on to the delete callback.
 * Equipment is reached through EqOpX link rows, which are read and created only through the select
 * and new callbacks, so those methods return null until the callbacks are set.
 */
using TORLATIX;
using System;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Runtime.Serialization;

#pragma warning disable 1591
namespace TORLATIX.ValvaRia.Business
{
    [Serializable, DataContract]
    [DefaultProperty("Name")]
    public sealed class _Operator : BaseObjects<_Operator, Data.EF.OPERATOR>
    {
        #region "-- Data Columns --"
        /// <summary>
        /// Each OP_ constant equals an OPERATOR column name.
        /// </summary>
        public const String OP_PK = "OP_PK";
        public const String OP_OPERATOR_REF = "OP_Operator_REF";
        public const String OP_KEY = "OP_Key";
        public const String OP_TYPE = "OP_Type";
        public const String OP_LANGUAGE = "OP_Language";
        public const String OP_TITLE = "OP_Title";
        public const String OP_DISPLAY = "OP_Display";
        public const String OP_CALLSIGN = "OP_CallSign";
        public const String OP_NAME1 = "OP_Name1";
        public const String OP_NAME2 = "OP_Name2";
        public const String OP_ADDRESS1 = "OP_Address1";
        public const String OP_ADDRESS2 = "OP_Address2";
        public const String OP_ZIPCODE = "OP_ZipCode";
        public const String OP_CITY = "OP_City";
        public const String OP_COUNTRY = "OP_Country";
        public const String OP_DISPOSABILITY = "OP_Disposability";
        public const String OP_OPERATINGSTATE = "OP_OperatingState";
        public const String OP_SERVICETIME = "OP_ServiceTime";
        public const String OP_CERTIFICATENO = "OP_CertificateNo";
        public const String OP_INTERNAL = "OP_Internal";
        public const String OP_INTERNALMAIL = "OP_InternalMail";
        public const String OP_HOME = "OP_Home";
        public const String OP_HOMEMAIL = "OP_HomeMail";
        public const String OP_MOBILE = "OP_Mobile";
        public const String OP_MOBILEMAIL = "OP_MobileMail";
        public const String OP_MEMO = "OP_Memo";
        public const String OP_FUNCTIONMASK = "OP_FunctionMask";
        public const String OP_PERSONNELNO = "OP_PersonnelNo";
        public const String OP_AGE = "OP_Age";
        public const String OP_BIRTHDAY = "OP_Birthday";
        public const String OP_FUNCTION = "OP_Function";
        public const String OP_PROFESSION = "OP_Profession";
        public const String OP_PICTUREFILE = "OP_PictureFile";
        public const String OP_PICTUREIMAGE = "OP_PictureImage";
        public const String OP_SOCIALSECURITYNO = "OP_SocialSecurityNo";
        public const String OP_PAYROLLACCOUNT = "OP_PayrollAccount";
        public const String OP_COSTCENTERNO = "OP_CostCenterNo";
        public const String OP_HOURLYRATE1 = "OP_HourlyRate1";
        public const String OP_HOURLYRATE2 = "OP_HourlyRate2";
        public const String OP_FOREIGN_REF = "OP_Foreign_REF";
        public const String OP_SORTORDER = "OP_SortOrder";
        public const String OP_SYSDATA = "OP_SysData";
        public const String OP_DELETED = "OP_Deleted";
        public const String OP_TIMESTAMP = "OP_TimeStamp";
        public const String V_OP_ASTYPE = "V_OP_AsType";
        public const String V_OP_CONTROL = "V_OP_Control";
        #endregion

        #region "-- SortOrderBy --"
        /// <summary>
        /// Order-by strings that name columns through the alias T0, the same alias used in the
        /// query text built by NavigatorShortList and FindByOperator.
        /// </summary>
        public static class SortOrderBy
        {
            public const String Default = "T0.OP_SortOrder";
            public const String NameAddressCity = "T0.OP_Name1, T0.OP_Name2, T0.OP_Address1, T0.OP_City";
            public const String FunctionName = "T0.OP_Function, T0.OP_Name1, T0.OP_Name2";
        }
        #endregion

        #region Construction

        /// <summary>
        /// Creates one unsaved operator with a new Guid key, set before CreateEntityKey runs.
        /// Columns other than those passed keep their defaults; the name defaults to "New Operator"
        /// and the type to "UKN".
        /// </summary>
        public _Operator(String key = null, String name1 = "New Operator", String name2 = null, String function = null, string type = "UKN") : base(true)
        {
            m_object = new Data.EF.OPERATOR[1];
            m_object[0] = new Data.EF.OPERATOR();
            m_object[0].OP_PK = Guid.NewGuid();
            m_object[0].OP_Key = key;
            m_object[0].OP_Name1 = name1;
            m_object[0].OP_Name2 = name2;
            m_object[0].OP_Function = function;
            m_object[0].OP_Type = type;
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }
        #endregion

        #region "-- Find By --"

        /// <summary>
        /// An empty key returns null, and the key test ignores case. The first pending match wins,
        /// and a deleted match yields null before the stored rows are queried.
        /// </summary>
        public static Data.EF.OPERATOR FindByKey(Data.EF.WCMETAEntities ent, string key)
        {
            if (string.IsNullOrEmpty(key))
                return null;

            foreach (var e in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Deleted | EntityState.Modified).Where(r =>
                                                                                                r.Entity.GetType().Equals(typeof(Data.EF.OPERATOR))))
            {
                var u = (Data.EF.OPERATOR)e.Entity;
                if (key.Equals(u.OP_Key, System.StringComparison.OrdinalIgnoreCase))
                {
                    if (e.State == EntityState.Deleted)
                        return null;
                    else
                        return u;
                }
            }

            return ent.OPERATOR.FirstOrDefault(r =>
                        r.OP_Key.Equals(key, System.StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// name1 is required; name2, function and type are skipped when empty. In the pending scan
        /// both names must match exactly, case included, while function and type ignore case.
        /// </summary>
        public static Data.EF.OPERATOR FindByOperator(Data.EF.WCMETAEntities ent, string name1, string name2, string function, string type)
        {
            if (string.IsNullOrEmpty(name1))
                return null;

            foreach (var e in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Deleted | EntityState.Modified).Where(r =>
                                                                                                r.Entity.GetType().Equals(typeof(Data.EF.OPERATOR))))
            {
                var u = (Data.EF.OPERATOR)e.Entity;
                if (string.IsNullOrEmpty(name1) ? true : u.OP_Name1 == name1)
                {
                    if (string.IsNullOrEmpty(name2) ? true : u.OP_Name2 == name2)
                    {
                        if (string.IsNullOrEmpty(function) ? true : function.Equals(u.OP_Function, System.StringComparison.OrdinalIgnoreCase))
                        {
                            if (string.IsNullOrEmpty(type) ? true : type.Equals(u.OP_Type, System.StringComparison.OrdinalIgnoreCase))
                            {
                                if (e.State == EntityState.Deleted)
                                    return null;
                                else
                                    return u;
                            }
                        }
                    }
                }
            }

            // For stored rows the same filter is built as a criteria string with single quotes
            // doubled. For example, name1 "O'Neil" with type "EXT" gives (T0.OP_Name1 = 'O''Neil')
            // AND (T0.OP_Type = 'EXT'). Only the first row is returned, and no order is given.
            String c = "(T0.OP_Name1 = '" + name1.Replace("'", "''") + "')";
            if (!String.IsNullOrEmpty(name2))
                c += " AND (T0.OP_Name2 = '" + name2.Replace("'", "''") + "')";
            if (!String.IsNullOrEmpty(function))
                c += " AND (T0.OP_Function = '" + function.Replace("'", "''") + "')";
            if (!String.IsNullOrEmpty(type))
                c += " AND (T0.OP_Type = '" + type.Replace("'", "''") + "')";
            return OPERATORS(ent, c, null, 0, 0).FirstOrDefault();
        }
        #endregion

        #region "-- Delete --"
        /// <summary>
        /// Options of 1 or less take the undoable path through DeleteUndo. Above 1, bit 2 first
        /// sends every operator whose OP_Operator_REF points here to OnDeleteCallBack with bit 8
        /// added. So options 2 reaches the children as 10 and 3 reaches them as 11, while 4 skips
        /// the children and goes straight to BaseObjects.Delete.
        /// </summary>
        public new static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            if (options > 1)
            {
                if ((options & 2) != 0)
                {
                    foreach (var o in OPERATORS((Data.EF.WCMETAEntities)ent, "T0.OP_Operator_REF = GUID'" + obj.PrimaryKey.ToString() + "'", null, -1, -1))
                        obj.OnDeleteCallBack(new _Operator(o), options | 8, reference);
                }
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            }
            else
                return DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
        }
        #endregion

        #region "-- NavigatorShortList --"
        /// <summary>
        /// Builds an Entity SQL query that selects only OP_PK from rows with no OP_Deleted value,
        /// ANDing any criteria inside parentheses. For example, criteria T0.OP_Type = 'EXT' gives
        /// WHERE ((T0.OP_Deleted Is Null) AND (T0.OP_Type = 'EXT')). Criteria and orderBy are
        /// inserted as given.
        /// </summary>
        public static NavigatorObjects[] NavigatorShortList(Data.EF.WCMETAEntities ent, String criteria, String orderBy, int skip, int take)
        {
            string sqlQuery = "";
            sqlQuery += "SELECT T0.OP_PK FROM WCMETAEntities.OPERATOR AS T0 WHERE ((T0.OP_Deleted Is Null)";
            if (!String.IsNullOrEmpty(criteria))
                sqlQuery += " AND (" + criteria + ")";
            sqlQuery += ")";
            if (!String.IsNullOrEmpty(orderBy))
                sqlQuery += " ORDER BY " + orderBy;
            IQueryable<System.Data.Common.DbDataRecord> qry;
            // Skip and take apply only when positive, so 0 or a negative value sets no limit on
            // that side. Skip 20 with take 0 returns every row from the 21st on.
            if (skip > 0 && take > 0)
                qry = new ObjectQuery<System.Data.Common.DbDataRecord>(sqlQuery, ent, MergeOption).Skip(skip).Take(take);
            else
                if (skip > 0)
                qry = new ObjectQuery<System.Data.Common.DbDataRecord>(sqlQuery, ent, MergeOption).Skip(skip);
            else if (take > 0)
                qry = new ObjectQuery<System.Data.Common.DbDataRecord>(sqlQuery, ent, MergeOption).Take(take);
            else
                qry = new ObjectQuery<System.Data.Common.DbDataRecord>(sqlQuery, ent, MergeOption);
            // ToNavigatorObjects turns the selected key records into the result array.
            return qry.ToNavigatorObjects().ToArray();
        }
        #endregion

        #region "-- TreeView ShortList --"
        /// <summary>
        /// Unlike NavigatorShortList, this loads full OPERATOR rows through OPERATORS and then
        /// keeps Value, Display and OP_Type for each.
        /// </summary>
        public static TreeViewObjects[] TreeViewShortList(Data.EF.WCMETAEntities ent, String criteria, String orderBy, int skip, int take)
        {
            return OPERATORS(ent, criteria, orderBy, skip, take)
                .Select(r => new TreeViewObjects() { Value = r.Value, Display = r.Display, _Type = r.OP_Type })
                .ToArray();
        }
        #endregion

        #region "-- Parent Operator --"
        /// <summary>
        /// Does nothing while this object fails IsValid; a parent that fails IsValid clears
        /// OP_Operator_REF, leaving this operator with no parent.
        /// </summary>
        public void SetParentOperator(_Operator obj)
        {
            if (IsValid(this))
            {
                if (IsValid(obj))
                    Data.OP_Operator_REF = obj.PrimaryKey;
                else
                    Data.OP_Operator_REF = default(Guid?);
            }
        }

        /// <summary>
        /// Returns null without a find callback, for an invalid object, with no parent reference,
        /// or when the found parent has a Deleted value.
        /// </summary>
        public _Operator GetParentOperator()
        {
            if (this.OnFindCallBack != null && IsValid(this))
            {
                if (Data.OP_Operator_REF.HasValue)
                {
                    BaseObjects obj = OnFindCallBack(typeof(_Operator), Data.OP_Operator_REF.Value);
                    if (!obj.Deleted.HasValue)
                        return (_Operator)obj;
                }
            }
            return null;
        }
        #endregion

        #region "-- Equipments --"
        /// <summary>
        /// Works in two steps through OnSelectCallBack: first it reads the EqOpX rows whose
        /// EOX_Operator_FK is this operator, then the equipment whose keys those rows name. Returns
        /// null, not an empty array, when the callback is missing or no link rows exist.
        /// </summary>
        public Data.EF.EQUIPMENT[] EQUIPMENTS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            if (this.OnSelectCallBack != null)
            {
                Data.EF.EQOPX[] src = (Data.EF.EQOPX[])OnSelectCallBack(typeof(EqOpX), "(T0.EOX_Operator_FK = GUID '" + this.PrimaryKey.ToString() + "')", "", 0, 0);
                if (src.Length > 0)
                {
                    // The keys are joined with OR and the trailing OR is cut off. With criteria X
                    // and links to A and B, the filter reads (X) AND ((T0.EQ_PK = GUID 'A') OR
                    // (T0.EQ_PK = GUID 'B') ). Skip and take apply to the equipment query, not to
                    // the links.
                    String qry = String.IsNullOrEmpty(criteria) ? "" : "(" + criteria + ") AND (";
                    foreach (Data.EF.EQOPX o in src)
                        qry += "(T0.EQ_PK = GUID '" + o.EOX_Equipment_FK.ToString() + "') OR ";
                    if (qry != "")
                        qry = qry.Substring(0, qry.Length - 3);
                    if (!String.IsNullOrEmpty(criteria))
                        qry += ")";
                    Data.EF.EQUIPMENT[] dst = (Data.EF.EQUIPMENT[])OnSelectCallBack(typeof(Equipment), qry, orderBy, skip, take);
                    // Each returned equipment gets V_EQ_AsType from the EOX_Type of its first link
                    // row, so the caller sees the link type without loading the links.
                    foreach (Data.EF.EQUIPMENT u in dst)
                        u.V_EQ_AsType = src.Where(r => r.EOX_Equipment_FK == u.EQ_PK).Select(r => r.EOX_Type).FirstOrDefault();
                    return dst;
                }
            }
            return null;
        }

        /// <summary>
        /// Creates an EqOpX row for the equipment and this operator, with the given type, through
        /// OnNewCallBack. Returns null when the callback is missing or the equipment fails IsValid;
        /// this operator itself is not checked.
        /// </summary>
        public EqOpX AddOperator(Equipment equipment, String asType = "UKN")
        {
            if (this.OnNewCallBack != null && IsValid(equipment))
                return (EqOpX)OnNewCallBack(typeof(EqOpX), "", equipment.PrimaryKey, PrimaryKey, asType, true);
            return null;
        }
        #endregion

        #region Construction

        public _Operator()
            : base()
        {

        }

        public _Operator(Data.EF.OPERATOR obj)
            : base(obj)
        {

        }

        public _Operator(Data.EF.OPERATOR[] obj)
            : base(obj)
        {

        }

        public _Operator(Exception err)
            : base(err)
        {

        }

        /// <summary>
        /// Returns entity rows, not _Operator wrappers; FindByOperator, Delete and
        /// TreeViewShortList all query through this method.
        /// </summary>
        public static Data.EF.OPERATOR[] OPERATORS(Data.EF.WCMETAEntities ent, String criteria, String orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
        #endregion
    }
}
