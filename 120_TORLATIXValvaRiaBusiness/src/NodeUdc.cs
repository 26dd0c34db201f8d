/*
 * Wraps one or more EF.NODUDC rows in a BaseObjects business object and exposes the first row's
 * columns through typed overrides and through number- and name-based indexers. Each constructor
 * fills the m_object array and sets ObjectState from a row count or from an exception. Child
 * NODUDF rows are read and created only through the OnSelectCallBack and OnNewCallBack callbacks.
 * Static methods work directly on a WCUSEREntities context: they build command text from the
 * column constants, look rows up by key or description, count rows and find the highest sort
 * order. Whenever UDC_PK changes, CreateEntityKey has to run again so that EntityKey follows it.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Data.Entity.Core.EntityClient;
using System.Runtime.Serialization;
using static TORLATIX.ValvaRia.Data.ValvaRiaData;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using EF = TORLATIX.ValvaRia.Data.EF;

using TORLATIX.Core_VX;
using TORLATIX.Data;

using System.Data.Entity;
using System.Data.Entity.Core;
namespace TORLATIX.ValvaRia.Business
{    
    #region class definitions
    [DefaultProperty("Name")]
    [DataContract]
    [Serializable]
    public sealed class NodeUdc: BaseObjects
    {
        /// <summary>
        /// Almost every member reads or writes element 0. Members wrapped in try/catch fall back to
        /// a default when the array or its first element is null. The indexers and the SortOrder
        /// and SysData setters let the exception out instead.
        /// </summary>
        private EF.NODUDC[]                                        m_object;

        public const string OBJECT_NAME = "NodeUdc";
        public const string TABLE_NAME  = "NODUDC";

        /// <summary>
        /// These column names go into the command text of NODUDCS and Count. The name indexer
        /// matches the same names as literal upper-case strings.
        /// </summary>
        public const string UDC_PK = "UDC_PK";
        public const string UDC_DESCRIPTION = "UDC_Description";
        public const string UDC_SORTORDER = "UDC_SortOrder";
        public const string UDC_SYSDATA = "UDC_SysData";
        public const string UDC_DELETED = "UDC_Deleted";
        public const string V_UDC_SOURCE = "V_UDC_Source";
        public const string UDC_TIMESTAMP = "UDC_TimeStamp";

        /// <summary>
        /// Each value carries the T0 alias that NODUDCS gives the table, so these can be passed to
        /// it directly as orderBy.
        /// </summary>
        public static class SortOrderBy
        {
            public const string Default = "T0." + NodeUdc.UDC_SORTORDER;
            public const string Description = "T0." + NodeUdc.UDC_DESCRIPTION;
        }

        #region generic old generated bussiness level methods, don't change
        
        /// <summary>
        /// CreateEntityKey reads PrimaryKey, so it must follow the assignment of the new Guid.
        /// Otherwise the entity key would hold an empty key.
        /// </summary>
        public NodeUdc(string description = "New User Defined Class"): base(true)
        {
            m_object = null;
            m_object        = new EF.NODUDC[1];
            m_object[0]     = new EF.NODUDC();
            m_object[0].UDC_PK = Guid.NewGuid();
            m_object[0].UDC_Description = description;

            CreateEntityKey();

            ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// Entries the context already tracks, in any of the four states, are searched first. An
        /// added but unsaved row is therefore found, and a row marked deleted yields null even
        /// while it still exists in the store. Only when no tracked entry matches does the NODUDC
        /// set get queried. The first match in enumeration order wins.
        /// </summary>
        public static EF.NODUDC FindByDescription(EF.WCUSEREntities ent, string description)
        {
            EF.NODUDC           newObj;

            foreach (ObjectStateEntry             entry in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(global::TORLATIX.ValvaRia.Data.EF.NODUDC))))
            {
                newObj = (EF.NODUDC)entry.Entity;
                if (newObj.UDC_Description == description)
                    if (entry.State == EntityState.Deleted) return null; else return newObj;
            }

            return ent.NODUDC.FirstOrDefault(r => r.UDC_Description == description);
        }
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
        {
            // conditional SQL operations
            if ((options & (int)DeleteOptions.ConditionalDeletionSQL) > 0)
            {
            }
            // Whatever the options are, the call goes to DeleteUndo with every argument plus a
            // null Guid?.
            return DeleteUndo(ent, obj, undoPoint, user, workstation, options, default(Guid?));
        }

        #endregion

        #region misc methods

        /// <summary>
        /// The caller's criteria are parenthesised and ANDed with a filter on the class foreign
        /// key. For example, "X=1" with key k becomes "(X=1) AND " followed by the
        /// NodeUdf.UDF_CLASS_FK column equal to 'k'. Returns null when no select callback is set.
        /// </summary>
        public EF.NODUDF[] NODUDFS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            if (OnSelectCallBack != null)
            {
                if (!string.IsNullOrEmpty(criteria)) criteria = "(" + criteria + ") AND ";
                criteria += string.Format("{0}=\'{1}\'", NodeUdf.UDF_CLASS_FK, PrimaryKey);
                return (EF.NODUDF[])OnSelectCallBack(typeof(EF.NODUDF), new object[] { criteria, orderBy, skip, take });
            }
            return null;
        }

        public NodeUdf NewUdf(string caption = "New User Defined Field", string dataType = "UKN", bool seekFirst = false)
        {
            if (OnNewCallBack != null)
            {
                NodeUdf         newObj;

                // The callback gets an empty string, the caption, the data type, this key and
                // seekFirst, in that order.
                newObj = (NodeUdf)OnNewCallBack(typeof(NodeUdf), new object[] { "", caption, dataType, PrimaryKey, seekFirst });
                // The foreign key is assigned again when the result is valid. The object is
                // returned whether or not it is valid.
                if (IsValid(newObj))
                {
                    newObj.Data.UDF_Class_FK = PrimaryKey;
                }
                return newObj;
            }
            return null;
        }

        #endregion

        #region dynamic properties

        #region meta properties

        [DataMember]
        public override string Name
        {
            // Always returns the entity type name. Assignments are ignored.
            get { return typeof(EF.NODUDC).Name; }
            set { }
        }

        [DataMember]
        public override Guid? NameGuid
        {
            get
            {
                // Looks up a static field on WCUSERGuid named like Name and parses the string form
                // of its value as a Guid. The result is null when no such field exists.
                System.Reflection.FieldInfo             fi = typeof(TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCUSERGuid).GetField(Name);

                if (fi != null) return new Guid(fi.GetValue(typeof(TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCUSERGuid)).ToString()); else return default(Guid?);
            }
            set { }
        }


        [Browsable(false)]
        [DataMember]
        public override EntityKey EntityKey
        {
            // When there is no first row, the exception is swallowed and the base key is returned.
            // The setter then drops the value silently.
            get { try { return m_object[0].EntityKey;} catch {} return base.EntityKey; }
            set { try { m_object[0].EntityKey = value;} catch {} }
        }

        [ReadOnly(true)]
        [Browsable(false)]
        [DataMember]
        public override EntityState EntityState
        {
            get { try { return m_object[0].EntityState;} catch {} return base.EntityState; }
            set { }
        }

        [Browsable(false)]
        public override object[] Object
        {
            // Returns the array itself rather than a copy. The setter ignores the value.
            get { return m_object; }
            set { }
        }

        [DataMember]
        public EF.NODUDC Data
        {
            // Returns null for a null array and also for an empty array, because the index error
            // is caught.
            get { try { if (m_object != null) return m_object[0]; } catch {} return null; }
            set { try { if (m_object != null) m_object[0] = value; } catch {} }
        }

        [DataMember]
        public EF.NODUDC[] DataSet
        {
            get { return m_object; }
            // Replaces the whole row array but leaves ObjectState and the entity key unchanged.
            set { m_object = value; }
        }

        [DataMember]
        public override Guid PrimaryKey
        {
            // Guid.Empty stands for "no row". The setter rebuilds the entity key so that it
            // matches the new value.
            get { try { return m_object[0].UDC_PK;} catch {} return Guid.Empty; }
            set { try { m_object[0].UDC_PK = value; CreateEntityKey();} catch {} }
        }
        [DataMember]
        public override Int32 SortOrder
        {
            // Returns 0 both for a null column and for a missing row. The setter has no catch.
            get { try { return m_object[0].UDC_SortOrder.Value;} catch (Exception)  { return 0; } }
            set { m_object[0].UDC_SortOrder = value; }
        }
        [DataMember]
        public override Decimal? SysData
        {
            // Returns null for a null column or a missing row. The setter has no catch.
            get { try { return m_object[0].UDC_SysData.Value;} catch (Exception)  { return default(Decimal?); } }
            set { m_object[0].UDC_SysData = value; }
        }
        [DataMember]
        public override DateTime? Deleted
        {
            get { try { return m_object[0].UDC_Deleted;} catch {} return default(DateTime?); }
            set { try { m_object[0].UDC_Deleted = value;} catch {} }
        }

        [DataMember]
        public override Boolean Found
        {
          // True only when a row is present and Insertable is false. The setter passes the value
          // to base, and this getter ignores it.
          get { return Data != null && !Insertable; }
          set { base.Found = value; }
        }
        [DataMember]
        public override DateTime? TimeStamp
        {
            get { try { return m_object[0].UDC_TimeStamp;} catch {} return default(DateTime?); }
            set { try { m_object[0].UDC_TimeStamp = value;} catch {} }
        }
        #endregion

        #region Indexers to useful object properties

        public override object this[int fieldNo]
        {
            get
            {
                // Field numbers 1 to 7 follow the order of the column constants. Any other number,
                // 0 included, throws.
                switch (fieldNo)
                {
                    case 1:
                        return m_object[0].UDC_PK;
                    case 2:
                        return m_object[0].UDC_Description;
                    case 3:
                        return m_object[0].UDC_SortOrder;
                    case 4:
                        return m_object[0].UDC_SysData;
                    case 5:
                        return m_object[0].UDC_Deleted;
                    case 6:
                        return m_object[0].V_UDC_Source;
                    case 7:
                        return m_object[0].UDC_TimeStamp;

                }
                throw new Exception("Invalid FieldNo(" + fieldNo.ToString() + ") value for Object(NodeUdc)");
            }
            set
            {
                try
                {
                    switch (fieldNo)
                    {
                        case 1:
                            m_object[0].UDC_PK = (Guid)value;
                            break;
                        case 2:
                            m_object[0].UDC_Description = ValvaRiaBusiness.CoreLib.ToString(value, 200);
                            break;
                        case 3:
                            // These casts are unboxing conversions, so the value must be boxed as
                            // exactly that type. For example, a boxed Int64 for sort order throws
                            // InvalidCastException, and the catch rethrows it.
                            m_object[0].UDC_SortOrder = (Int32?)value;
                            break;
                        case 4:
                            m_object[0].UDC_SysData = (Decimal?)value;
                            break;
                        case 5:
                            m_object[0].UDC_Deleted = (DateTime?)value;
                            break;
                        case 6:
                            // V_UDC_Source is cast to a non-nullable Int32, so a null value throws
                            // here.
                            m_object[0].V_UDC_Source = (Int32)value;
                            break;
                        case 7:
                            m_object[0].UDC_TimeStamp = (DateTime?)value;
                            break;
                        default:
                            throw new Exception("Invalid FieldNo(" + fieldNo.ToString() + ") value for Object(NodeUdc)");
                    }
                }
                catch (Exception err)
                {
                    throw err;
                }
            }
        }

        public override object this[string fieldName]
        {
            get
            {
                // ToUpper makes the match case-insensitive. A null fieldName throws
                // NullReferenceException before any case is tested.
                switch (fieldName.ToUpper())
                {
                    case "UDC_PK":
                        return m_object[0].UDC_PK;
                    case "UDC_DESCRIPTION":
                        return m_object[0].UDC_Description;
                    case "UDC_SORTORDER":
                        return m_object[0].UDC_SortOrder;
                    case "UDC_SYSDATA":
                        return m_object[0].UDC_SysData;
                    case "UDC_DELETED":
                        return m_object[0].UDC_Deleted;
                    case "V_UDC_SOURCE":
                        return m_object[0].V_UDC_Source;
                    case "UDC_TIMESTAMP":
                        return m_object[0].UDC_TimeStamp;

                }
                throw new Exception("Invalid FieldName(" + fieldName + ") value for Object(NodeUdc)");
            }
            set
            {
                try
                {
                    switch (fieldName.ToUpper())
                    {
                        case "UDC_PK":
                            m_object[0].UDC_PK = (Guid)value;
                            break;
                        case "UDC_DESCRIPTION":
                            m_object[0].UDC_Description = ValvaRiaBusiness.CoreLib.ToString(value, 200);
                            break;
                        case "UDC_SORTORDER":
                            m_object[0].UDC_SortOrder = (Int32?)value;
                            break;
                        case "UDC_SYSDATA":
                            m_object[0].UDC_SysData = (Decimal?)value;
                            break;
                        case "UDC_DELETED":
                            m_object[0].UDC_Deleted = (DateTime?)value;
                            break;
                        case "V_UDC_SOURCE":
                            m_object[0].V_UDC_Source = (Int32)value;
                            break;
                        case "UDC_TIMESTAMP":
                            m_object[0].UDC_TimeStamp = (DateTime?)value;
                            break;
                        default:
                            throw new Exception("Invalid FieldName(" + fieldName + ") value for Object(NodeUdc)");
                    }
                }
                catch (Exception err)
                {
                    throw err;
                }
            }
        }

        #endregion

        #endregion

        #region constructors

        /// <summary>
        /// Unlike the description constructor, this one leaves UDC_PK at its default and builds no
        /// entity key.
        /// </summary>
        public NodeUdc(): base(true)
        {
            m_object = null;
            m_object     = new EF.NODUDC[1];
            m_object[0]  = new EF.NODUDC();
            ObjectState  = new ObjectState(true, 1);
        }

        public NodeUdc(EF.NODUDC obj): base(false)
        {
            m_object = null;
            m_object    = new EF.NODUDC[1];
            m_object[0] = obj;

            // A null row still leaves a one-element array holding null, but the count is 0.
            if (obj == null) ObjectState = new ObjectState(true, 0);
            else 
            {
              // An existing key is kept, so a row fetched from a context keeps the key that
              // context gave it.
              if (EntityKey == null) CreateEntityKey();

              ObjectState  = new ObjectState(true, 1);
            }
        }

        public NodeUdc(EF.NODUDC[] obj): base(false)
        {
            m_object = null;
            // The caller's array is used as-is, and the count is its length.
            m_object     = obj;

            if (obj == null) ObjectState = new ObjectState(true, 0);
            else ObjectState = new ObjectState(true, obj.Length);
        }

        /// <summary>
        /// The single null row makes Data return null and Found return false.
        /// </summary>
        public NodeUdc(Exception err): base(false)
        {
            m_object = null;
            m_object    = new EF.NODUDC[1];
            m_object[0] = null;

            ObjectState = new ObjectState(err);
        }

        #endregion

        #region static methods (simulate DB tabels)

        public static EF.NODUDC[] NODUDCS(EF.WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            string                            cmd;

            // This test uses the values as passed in, before the negative-take adjustment below.
            // Paging then gets a stable order by primary key when the caller gave none.
            if (string.IsNullOrEmpty(orderBy) && (skip > 0 || take > 0)) orderBy = "T0." + UDC_PK;

            cmd = "";
            if (take < 0)
            {
                // A negative take is turned positive. For example, skip 0 and take -10 become skip
                // 0 and take 10. When skip equals take, for example -5 and -5, both become 0 and
                // all matching rows are returned.
                if (skip == take) skip = take = 0;
                else take *= -1;
                
                cmd += "SELECT * FROM (SELECT ROW_NUMBER() OVER"
                  + " ("
                  + ") AS RowNumber, " + UDC_PK  + ", "
                  +"T0." + UDC_DESCRIPTION  + ", "
                  +"T0." + UDC_SORTORDER  + ", "
                  +"T0." + UDC_SYSDATA  + ", "
                  +"T0." + UDC_DELETED  + ", "
                  +"T0." + V_UDC_SOURCE  + ", "
                  +"T0." + UDC_TIMESTAMP 
                    + "  FROM " + TABLE_NAME + " T0";
              if (!string.IsNullOrEmpty(criteria)) cmd+= " WHERE " + criteria;
            }
            else
            {
              cmd += "SELECT " 
                +"T0." + UDC_PK  + ", "
                +"T0." + UDC_DESCRIPTION  + ", "
                +"T0." + UDC_SORTORDER  + ", "
                +"T0." + UDC_SYSDATA  + ", "
                +"T0." + UDC_DELETED  + ", "
                +"T0." + V_UDC_SOURCE  + ", "
                +"T0." + UDC_TIMESTAMP 
                  + "  FROM " + TABLE_NAME + " T0";
              if (!string.IsNullOrEmpty(criteria)) cmd+= " WHERE " + criteria;
              cmd += "";
            }
            if (!string.IsNullOrEmpty(orderBy)) cmd += " ORDER BY " + orderBy;

            // Tracking follows BaseObjects.MergeOption. Count, by contrast, uses NoTracking.
            ObjectQuery<EF.NODUDC> query = new ObjectQuery<EF.NODUDC>(cmd, ent, BaseObjects.MergeOption);

            // For example, skip 20 with take 10 returns rows 21 to 30 in the chosen order. Skip 20
            // with take 0 returns everything after row 20, and skip 0 with take 0 returns all
            // rows.
            if (skip >= 0 && take > 0) return query.Skip(skip).Take(take).ToArray<EF.NODUDC>();
            else
              if (skip > 0) return query.Skip(skip).ToArray<EF.NODUDC>();
              else return query.ToArray<EF.NODUDC>();
        }


         /// <summary>
         /// TryGetObjectByKey looks in the context's cache before the store. When no row has that
         /// key, null is returned instead of an exception.
         /// </summary>
         public static EF.NODUDC FindByPK(EF.WCUSEREntities ent, Guid pk)
         {
             object e;

             if (ent.TryGetObjectByKey(new System.Data.Entity.Core.EntityKey(TABLE_NAME, UDC_PK, pk), out e)) return (EF.NODUDC)e;
             else return default(EF.NODUDC);
         }


        /// <summary>
        /// With no rows, this returns Count, which is 0. Otherwise it returns the largest
        /// UDC_SortOrder, or 0 when every sort order is null.
        /// </summary>
        public static int MaxSortOrder(EF.WCUSEREntities ent)
        {
            if (ent.NODUDC.Top("", new ObjectParameter[] { }).Count() == 0)
            {
                return ent.NODUDC.Count();
            }
            return ent.NODUDC.Select(r => r.UDC_SortOrder).Max().GetValueOrDefault();
        }


        /// <summary>
        /// Counts primary keys over the rows that match criteria, which may refer to the T0 alias.
        /// The single result is read from index 0.
        /// </summary>
        public static int Count(EF.WCUSEREntities ent, string criteria)
        {
                string                            cmd;

              cmd = "SELECT COUNT(" + UDC_PK + ")  FROM " + TABLE_NAME + " T0" ;
              if (!string.IsNullOrEmpty(criteria)) cmd+= " WHERE " + criteria;
              cmd += "";

              ObjectQuery<int> query = new ObjectQuery<int>(cmd, ent, MergeOption.NoTracking);
              return query.ToArray<int>()[0];

        }


        #endregion

        #region casting

        public static NodeUdc Cast(EF.NODUDC obj)
        {
            // Same as the single-row constructor. A null row gives an object whose count is 0.
            return new NodeUdc(obj);
        }

        #endregion

        #region base class override

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Hides object.GetType, so this version only runs through a NodeUdc-typed reference.
        /// </summary>
        public new Type GetType()
        {
            return typeof(NodeUdc);
        }

        /// <summary>
        /// Only entity properties whose names start with "UDC_" are returned, so V_UDC_Source is
        /// left out.
        /// </summary>
        public override System.Reflection.PropertyInfo[] GetFieldProperties()
        {
            return typeof(EF.NODUDC)
                .GetProperties().Where(r => r.Name.StartsWith("UDC_")).ToArray();
        }
        #endregion

        #region private helpers

        /// <summary>
        /// Builds the key from the container type name, the set type name and the current
        /// PrimaryKey. It is assigned through the EntityKey property, so it is dropped silently
        /// when there is no first row.
        /// </summary>
        private void CreateEntityKey()
        {
            EntityKey key = new EntityKey();

            key.EntityContainerName = typeof(EF.WCUSEREntities).Name.ToString();
            key.EntitySetName = typeof(EF.NODUDC).Name;
            key.EntityKeyValues = new EntityKeyMember[] { new EntityKeyMember("UDC_PK", PrimaryKey) };
            EntityKey = key;
        }

        #endregion

        /// <summary>
        /// Passes the base-class call to the static overload. A context that is not a
        /// WCUSEREntities throws InvalidCastException.
        /// </summary>
        internal override Int32 MaxSortOrder(ObjectContext ent)
        {
            return MaxSortOrder((WCUSEREntities)ent);
        }
    }

    #endregion
}
