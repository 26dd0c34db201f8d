using System;
using System.Data.Entity;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Entity.Core.Objects;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business 
{
    /// <summary>
    /// Equipment business object
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract()]
    [System.ComponentModel.DefaultProperty("Name")]
    public sealed class Equipment : BaseObjects<Equipment, EQUIPMENT>
    {

        #region Columns

        public static class SortOrderBy
        {
            public const string Default = "T0.EQ_SortOrder";
            public const string BrandModelSerial = "T0.EQ_Brand, T0.EQ_Model, T0.EQ_SerialNumber";
            public const string TypeName = "T0.EQ_Type, T0.EQ_Key";
        }

        public const string EQ_PK                   = "EQ_PK";
        public const string EQ_EQUIPMENT_REF        = "EQ_Equipment_REF";
        public const string EQ_RESPONSIBLE_REF      = "EQ_Responsible_REF";
        public const string EQ_PARTICIPANT_REF      = "EQ_Participant_REF";
        public const string EQ_KEY                  = "EQ_Key";
        public const string EQ_TYPE                 = "EQ_Type";
        public const string EQ_DISPLAY              = "EQ_Display";
        public const string EQ_DESCRIPTION          = "EQ_Description";
        public const string EQ_BRAND                = "EQ_Brand";
        public const string EQ_MODEL                = "EQ_Model";
        public const string EQ_LICENSETAG           = "EQ_LicenseTag";
        public const string EQ_INVENTORYNUMBER      = "EQ_InventoryNumber";
        public const string EQ_SERIALNUMBER         = "EQ_SerialNumber";
        public const string EQ_ENROLLINGNUMBER      = "EQ_EnrollingNumber";
        public const string EQ_CHASSISNUMBER        = "EQ_ChassisNumber";
        public const string EQ_WEIGHT               = "EQ_Weight";
        public const string EQ_COLOR                = "EQ_Color";
        public const string EQ_PICTUREFILE          = "EQ_PictureFile";
        public const string EQ_PICTUREIMAGE         = "EQ_PictureImage";
        public const string EQ_NUMBEROFCREW         = "EQ_NumberOfCrew";
        public const string EQ_FUNCTIONMASK         = "EQ_FunctionMask";
        public const string EQ_DATEOFPURCHASE       = "EQ_DateOfPurchase";
        public const string EQ_PURCHASEPRICE        = "EQ_PurchasePrice";
        public const string EQ_OPERATINGSTATE       = "EQ_OperatingState";
        public const string EQ_OPERATINGHOURS       = "EQ_OperatingHours";
        public const string EQ_MAINTINTERVAL        = "EQ_MaintInterval";
        public const string EQ_SERVICETIME          = "EQ_ServiceTime";
        public const string EQ_CONTACTVIA           = "EQ_ContactVia";
        public const string EQ_CONTACTMAIL          = "EQ_ContactMail";
        public const string EQ_TRACKING_ID          = "EQ_Tracking_ID";
        public const string EQ_INCOMEACCOUNT        = "EQ_IncomeAccount";
        public const string EQ_COSTUNIT             = "EQ_CostUnit";
        public const string EQ_HOURLYRATE1          = "EQ_HourlyRate1";
        public const string EQ_HOURLYRATE2          = "EQ_HourlyRate2";
        public const string EQ_INTERFACE_REF        = "EQ_Interface_REF";
        public const string EQ_INTERFACETYPE        = "EQ_InterfaceType";
        public const string EQ_FOREIGN_REF          = "EQ_Foreign_REF";
        public const string EQ_SORTORDER            = "EQ_SortOrder";
        public const string EQ_SYSDATA              = "EQ_SysData";
        public const string EQ_DELETED              = "EQ_Deleted";
        public const string EQ_TIMESTAMP            = "EQ_TimeStamp";
        // Virtual column
        public const string V_EQ_ASTYPE             = "V_EQ_AsType";
        public const string V_EQ_CONTROL            = "V_EQ_Control";
        #endregion

        #region Constructors

        public Equipment() : base() { }
        public Equipment(EQUIPMENT obj) : base(obj) { }
        public Equipment(EQUIPMENT[] obj) : base(obj) { }
        public Equipment(Exception err) : base(err) { }
        /// <summary>
        /// Creates a new, unsaved equipment with a fresh primary key. The type defaults to "UKN".
        /// </summary>
        public Equipment(string key = "New Equipment", string brand = null, string model = null, string serialNumber = null, string type = "UKN")
            : base(true)
        {
            m_object = new EQUIPMENT[] { new EQUIPMENT() };
            m_object[0].EQ_PK = Guid.NewGuid();
            m_object[0].EQ_Key = key;
            m_object[0].EQ_Brand = brand;
            m_object[0].EQ_Model = model;
            m_object[0].EQ_SerialNumber = serialNumber;
            m_object[0].EQ_Type = type;
            // The entity key is built after EQ_PK is assigned, because the key depends on it.
            CreateEntityKey();
            this.ObjectState = new ObjectState(true, 1);
        }

        #endregion

        #region Static Database Access

        /// <summary>
        /// Get all requested objects
        /// </summary>
        /// <param name="ent">Entity context</param>
        /// <param name="criteria">Search criteria (without WHERE)</param>
        /// <param name="orderBy">Sort order (without ORDER BY)</param>
        /// <param name="skip">Object count to be skipped</param>
        /// <param name="take">Maximum object count</param>
        /// <returns>Filtered sorted objects</returns>
        public static EQUIPMENT[] EQUIPMENTS(WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Get object by key from database or context
        /// </summary>
        /// <param name="ent">Entity context</param>
        /// <param name="key">Object key</param>
        /// <returns>Found object or null if not found</returns>
        public static EQUIPMENT FindByKey(WCMETAEntities ent, string key)
        {
            if (string.IsNullOrEmpty(key)) return null;
            // Objects tracked by the context are searched first, so an equipment added but not yet
            // saved is found before the database is queried.
            foreach (var item in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(EQUIPMENT))))
            {
                EQUIPMENT obj = (EQUIPMENT)item.Entity;
                // Keys are compared case-insensitively, so "CAM1" matches "cam1". The first
                // tracked match wins, even if the database holds another row.
                if (key.Equals(obj.EQ_Key, StringComparison.OrdinalIgnoreCase))
                {
                    return item.State == EntityState.Deleted ? null : obj;
                }
            }
            // Reached only when no tracked entity matches. A null or empty key never gets here
            // because of the early return above.
            return ent.EQUIPMENT.FirstOrDefault(r => r.EQ_Key.Equals(key, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Get equipment object by identification attributes from database or context
        /// </summary>
        /// <param name="ent">Entity context</param>
        /// <param name="brand">Brand identification</param>
        /// <param name="model">Model identification</param>
        /// <param name="serialNumber">Serial number identification</param>
        /// <param name="type">Type identification</param>
        /// <returns></returns>
        public static EQUIPMENT FindByEquipment(WCMETAEntities ent, string brand, string model, string serialNumber, string type)
        {
            // When all four attributes are empty, every row would match, so the method returns
            // null instead.
            if (string.IsNullOrEmpty(brand) && string.IsNullOrEmpty(model) && string.IsNullOrEmpty(serialNumber) && string.IsNullOrEmpty(type))
                return null;
            foreach (var item in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(EQUIPMENT))))
            {
                EQUIPMENT obj = (EQUIPMENT)item.Entity;
                // An empty attribute is a wildcard. For example, only serialNumber "123" matches
                // any brand, model and type with that serial number.
                if ((string.IsNullOrEmpty(brand)        ||  brand.Equals(obj.EQ_Brand, StringComparison.OrdinalIgnoreCase))
                &&  (string.IsNullOrEmpty(model)        ||  model.Equals(obj.EQ_Model, StringComparison.OrdinalIgnoreCase))
                &&  (string.IsNullOrEmpty(serialNumber) ||  serialNumber.Equals(obj.EQ_SerialNumber, StringComparison.OrdinalIgnoreCase))
                &&  (string.IsNullOrEmpty(type)         ||  type.Equals(obj.EQ_Type, StringComparison.OrdinalIgnoreCase)))
                {
                    return item.State == EntityState.Deleted ? null : obj;
                }
            }
            // The database query uses the same wildcard rule as the tracked-entity search above.
            return ent.EQUIPMENT.FirstOrDefault(r => (string.IsNullOrEmpty(brand)        ||  r.EQ_Brand.Equals(brand, StringComparison.OrdinalIgnoreCase))
                                                  && (string.IsNullOrEmpty(model)        ||  r.EQ_Model.Equals(model, StringComparison.OrdinalIgnoreCase))
                                                  && (string.IsNullOrEmpty(serialNumber) ||  r.EQ_SerialNumber.Equals(serialNumber, StringComparison.OrdinalIgnoreCase))
                                                  && (string.IsNullOrEmpty(type)         ||  r.EQ_Type.Equals(type, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// Delete operation on object
        /// </summary>
        /// <param name="ent">Entity context</param>
        /// <param name="obj">Object to be deleted</param>
        /// <param name="undoPoint">UTC time point for undo</param>
        /// <param name="user">User who called the operation</param>
        /// <param name="workstation">Workstation where the operation was called</param>
        /// <param name="options">
        /// 0: Undo prepare - no databse access<br/>
        /// 1: Mark object for database deletation<br/>
        /// 2: Mark and all dependecies for database deletation<br/>
        /// 4: Do not save database changes<br/>
        /// 8: Do not create complex places, only simple<br/>
        /// 16: Do not check for renewal</param>
        /// <param name="reference">Object reference primary key, which caused (Examples: parent object for deletation of child's)</param>
        /// <returns>Deleted object</returns>
        public static new ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null) // Deletion
        {
            // Values 0 and 1 go to DeleteUndo below; any larger value, including flag combinations
            // such as 2 | 4, takes the deletion path.
            if (options > 1)
            {
                // With flag 2, child equipment whose EQ_Equipment_REF points at this object is
                // deleted through the callback before this object itself.
                if ((options & 2) != 0)
                {
                    WCMETAEntities wcent = (WCMETAEntities)ent;
                    // skip and take of -1 are passed on so the query is not paged and every child
                    // is returned.
                    foreach (EQUIPMENT child in EQUIPMENTS(wcent, $"T0.EQ_Equipment_REF = GUID'{obj.PrimaryKey}'", null, -1, -1))
                    {
                        // Flag 8 is added for each child, so children are deleted as simple
                        // places. The original reference is passed on unchanged, so every level of
                        // the cascade carries the same reference.
                        obj.OnDeleteCallBack(new Equipment(child), options | 8, reference);
                    }
                }
                // The object itself is deleted only after its children, so they are already marked
                // when this object is marked.
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            }
            else
            {
                // Values 0 and 1 only prepare the undo information.
                return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
            }
        }

        #endregion

        #region Navigator and TreeView lists

        /// <summary>
        /// Shortcut list
        /// </summary>
        /// <param name="ent">Entity context</param>
        /// <param name="criteria">Search criteria</param>
        /// <param name="orderBy">Sort order</param>
        /// <param name="skip">Objects to be skipped</param>
        /// <param name="take">Maximum objects</param>
        /// <returns>List with objects</returns>
        public static NavigatorObjects[] NavigatorShortList(WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
        {
            string strEntityQuery = "";
            // Rows with EQ_Deleted set are always excluded. The caller's criteria are ANDed inside
            // the outer parentheses, so an OR in the criteria cannot bypass the deleted filter.
            strEntityQuery += $"SELECT T0.EQ_PK FROM WCMETAEntities.EQUIPMENT AS T0 WHERE ((T0.EQ_Deleted Is Null)";
            if (!string.IsNullOrEmpty(criteria))
            {
                // criteria and orderBy are Entity SQL text and are inserted as they are. Columns
                // must be referenced through the alias T0.
                strEntityQuery += $" AND ({criteria})";
            }
            strEntityQuery += $")";
            if (!string.IsNullOrEmpty(orderBy))
            {
                strEntityQuery += $" ORDER BY {orderBy}";
            }
            IQueryable<System.Data.Common.DbDataRecord> _Query;
            // Paging needs skip >= 0 and take > 0. For example, skip 20 with take 10 gives rows 21
            // to 30. A take of 0 or less with skip > 0 only skips rows. Any other case returns
            // everything.
            if (skip > 0 && take > 0)
            {
                _Query = new ObjectQuery<System.Data.Common.DbDataRecord>(strEntityQuery, ent, MergeOption).Skip(skip).Take(take);
            }
            else if (skip > 0)
            {
                _Query = new ObjectQuery<System.Data.Common.DbDataRecord>(strEntityQuery, ent, MergeOption).Skip(skip);
            }
            else if (take > 0)
            {
                _Query = new ObjectQuery<System.Data.Common.DbDataRecord>(strEntityQuery, ent, MergeOption).Take(take);
            }
            else
            {
                _Query = new ObjectQuery<System.Data.Common.DbDataRecord>(strEntityQuery, ent, MergeOption);
            }
            return _Query.ToNavigatorObjects().ToArray();
        }

        /// <summary>
        /// TreeView list
        /// </summary>
        /// <param name="ent">Entity context</param>
        /// <param name="criteria">Search criteria (without WHERE)</param>
        /// <param name="orderBy">Sort order (without ORDER BY)</param>
        /// <param name="skip">Object count to be skipped</param>
        /// <param name="take">Maximum object count</param>
        /// <returns>Filtered sorted objects</returns>
        public static TreeViewObjects[] TreeViewShortList(WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
        {
            // Only Value, Display and EQ_Type are copied into each tree node.
            return EQUIPMENTS(ent, criteria, orderBy, skip, take).Select(r => new TreeViewObjects() { Value = r.Value, Display = r.Display, _Type = r.EQ_Type }).ToArray();
        }

        #endregion

        #region Working functions

        /// <summary>
        /// Set Parent Equipment
        /// </summary>
        /// <param name="obj">Equipment object</param>
        public void SetParentEquipment(Equipment obj)
        {
            if (IsValid(this))
            {
                // An invalid or null parent clears the reference instead of leaving the old one in
                // place.
                if (IsValid(obj)) Data.EQ_Equipment_REF = obj.PrimaryKey;
                else Data.EQ_Equipment_REF = (System.Guid?)null;
            }
        }

        /// <summary>
        /// All parent equipments from this object
        /// </summary>
        /// <returns>Parent Equipment object</returns>
        public Equipment GetParentEquipment()
        {
            // Without a registered find callback, the lookup cannot run and null is returned.
            if (OnFindCallBack != null)
            {
                if(IsValid(this))
                {
                    if (this.Data.EQ_Equipment_REF != null)
                    {
                        BaseObjects o = OnFindCallBack(typeof(Equipment), this.Data.EQ_Equipment_REF.Value);
                        // A parent that is marked deleted is treated as no parent.
                        if (!o.Deleted.HasValue) return (Equipment)o;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Set Responsible
        /// </summary>
        /// <param name="obj">Operator object</param>
        public void SetResponsible(_Operator obj)
        {
            if (IsValid(this))
            {
                // An invalid operator clears the responsible reference.
                if (IsValid(obj)) Data.EQ_Responsible_REF = obj.PrimaryKey;
                else Data.EQ_Responsible_REF = (System.Guid?)null;
            }
        }

        /// <summary>
        /// Get responsible operator
        /// </summary>
        /// <returns>Operator object</returns>
        public _Operator GetResponsible()
        {
            if (OnFindCallBack != null)
            {
                if (IsValid(this))
                {
                    if (this.Data.EQ_Responsible_REF != null)
                    {
                        BaseObjects o = OnFindCallBack(typeof(_Operator), this.Data.EQ_Responsible_REF.Value);
                        // A responsible operator that is marked deleted is reported as null.
                        if (!o.Deleted.HasValue) return (_Operator)o;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Set Participant
        /// </summary>
        /// <param name="obj">Participant object</param>
        public void SetParticipant(Participant obj)
        {
            if (IsValid(this))
            {
                // An invalid participant clears the participant reference.
                if (IsValid(obj)) Data.EQ_Participant_REF = obj.PrimaryKey;
                else Data.EQ_Participant_REF = (System.Guid?)null;
            }
        }

        /// <summary>
        /// Get participant
        /// </summary>
        /// <returns>Participant object</returns>
        public Participant GetParticipant()
        {
            if (OnFindCallBack != null)
            {
                if (IsValid(this))
                {
                    if (this.Data.EQ_Participant_REF != null)
                    {
                        BaseObjects o = OnFindCallBack(typeof(Participant), this.Data.EQ_Participant_REF.Value);
                        // A participant that is marked deleted is reported as null.
                        if (!o.Deleted.HasValue) return (Participant)o;
                    }
                }
            }
            return null;
        }
        #endregion

        #region Cross references

        /// <summary>
        /// Get available linked operators to this equipment
        /// </summary>
        /// <param name="criteria">Criteria of operators</param>
        /// <param name="orderBy">Sort order</param>
        /// <param name="skip">Objects to skip</param>
        /// <param name="take">Maximum object count</param>
        /// <returns>List with objects</returns>
        public TORLATIX.ValvaRia.Data.EF.OPERATOR[] OPERATORS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            if (OnSelectCallBack != null)
            {
                // The link rows for this equipment are loaded first. Their operator keys become an
                // OR list of key conditions.
                EQOPX[] eqox = (EQOPX[])OnSelectCallBack(typeof(EqOpX), $"(T0.{EqOpX.EOX_EQUIPMENT_FK} = GUID '{PrimaryKey.ToString()}')", "", 0, 0);
                if (eqox.Length > 0)
                {
                    // The caller's criteria are wrapped so that the OR list is ANDed as a whole,
                    // giving "(criteria) AND ((k1) OR (k2) )".
                    string strCriteria = string.IsNullOrEmpty(criteria) ? "" : $"({criteria}) AND (";
                    foreach (EQOPX o in eqox)
                    {
                        strCriteria += $"(T0.OP_PK = GUID '{o.EOX_Operator_FK.ToString()}') OR ";
                    }
                    // This cuts the trailing "OR " after the last key condition, leaving one
                    // space. For example, "(a) OR (b) OR " becomes "(a) OR (b) ".
                    if (strCriteria != "") strCriteria = strCriteria.Substring(0, strCriteria.Length - 3);
                    if (!string.IsNullOrEmpty(criteria)) strCriteria += $")";
                    OPERATOR[] result = (OPERATOR[])OnSelectCallBack(typeof(_Operator), strCriteria, orderBy, skip, take);
                    foreach (OPERATOR o in result)
                    {
                        // Each returned operator receives the link type of its first matching link
                        // row as V_OP_AsType.
                        o.V_OP_AsType = eqox.Where(r => r.EOX_Operator_FK == o.OP_PK).Select(r => r.EOX_Type).FirstOrDefault();
                    }
                    return result;
                }
            }
            // Returns null both when no select callback is registered and when no link rows exist,
            // never an empty array.
            return null;
        }

        /// <summary>
        /// Add linked operator
        /// </summary>
        /// <param name="_operator">Operator to link</param>
        /// <param name="asType">Type</param>
        /// <returns></returns>
        public EqOpX AddOperator(_Operator _operator, string asType = "UKN")
        {
            if (OnNewCallBack != null)
            {
                if (IsValid(_operator))
                {
                    // The link is created through the new callback with this equipment's key, the
                    // operator's key and the link type.
                    return (EqOpX)OnNewCallBack(typeof(EqOpX), "", PrimaryKey, _operator.PrimaryKey, asType, true);
                }
            }
            return null;
        }

        #endregion

        #region Has many

        /// <summary>
        /// Get all available sensor equipments
        /// </summary>
        /// <param name="criteria">Search criteria (without WHERE)</param>
        /// <param name="orderBy">Sort order (without ORDER BY)</param>
        /// <param name="skip">Object count to be skipped</param>
        /// <param name="take">Maximum object count</param>
        /// <returns>Filtered sorted objects</returns>
        public EQSENS[] EQSENSS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            if (OnSelectCallBack != null)
            {
                // The caller's criteria are ANDed with the restriction to this equipment, so only
                // its sensors are returned.
                if (!string.IsNullOrEmpty(criteria)) criteria = "(" + criteria + ") AND ";
                criteria += $"(T0.ES_Equipment_FK = GUID '{PrimaryKey.ToString()}')";
                return (EQSENS[])OnSelectCallBack(typeof(EqSensor), criteria, orderBy, skip, take);
            }
            return null;
        }

        /// <summary>
        /// Create new EqSensor object
        /// </summary>
        /// <param name="key">Key of new object</param>
        /// <param name="type">Type of new object</param>
        /// <param name="seekFirst">Seek at first to find object in databse</param>
        /// <returns>EqSensor object</returns>
        public EqSensor NewEqSensor(string key = "New Sensor", string type = "UKN", bool seekFirst = false)
        {
            if (OnNewCallBack != null)
            {
                EqSensor newobj = (EqSensor)OnNewCallBack(typeof(EqSensor), "", key, type, PrimaryKey, seekFirst);
                if (IsValid(newobj))
                {
                    // The foreign key is set again after creation, so the sensor belongs to this
                    // equipment even when an existing sensor was found by seekFirst.
                    newobj.Data.ES_Equipment_FK = PrimaryKey;
                }
                return newobj;
            }
            return null;
        }

        #endregion
    }
}
