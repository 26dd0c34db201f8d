/*
 * Wraps rows of the LSUDF entity from an Entity Framework ObjectContext in a BaseObjects business
 * object, keeping them in the array m_object, where most accessors work on element 0 only. The
 * constructors fill that array, set ObjectState with the row count and, where a row has a primary
 * key, build a matching EntityKey. The static finders search the context's tracked entries before
 * they query the LSUDF set, so unsaved additions are found and pending deletions hide a row.
 * LSUDFS and Count build Entity SQL text from caller criteria, while the two indexers read and
 * write single columns by position or by name.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using System.Data.Entity.Core.Objects;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;

using System.Data.Entity;
using System.Data.Entity.Core;
namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Business wrapper for user defined field rows. Callers reach the wrapped entity through Data,
    /// DataSet or the indexers, and go through the static methods for lookup and paging.
    /// </summary>
    [Serializable]
    [DataContract]
    [DefaultProperty("Name")]
    public sealed class LsUdf : BaseObjects
    {

        /// <summary>
        /// ORDER BY expressions written with the T0 prefix; LSUDFS falls back to Default when it is
        /// asked to page without an order.
        /// </summary>
        public static class SortOrderBy
        {
            public const string Default = "T0.UDF_SortOrder";
            public const string Caption = "T0.UDF_Caption";
        }

        public const string OBJECT_NAME = "LsUdf";

        public const string TABLE_NAME = "LSUDF";

        /// <summary>
        /// Column name constants spelled like the LSUDF properties; the string indexer upper-cases
        /// its argument, so any of these can be passed to it unchanged.
        /// </summary>
        public const string UDF_PK = "UDF_PK";

        public const string UDF_CLASS_FK = "UDF_Class_FK";

        public const string UDF_TABLEDIR_REF = "UDF_TableDir_REF";

        public const string UDF_CAPTION = "UDF_Caption";

        public const string UDF_DATATYPE = "UDF_DataType";

        public const string UDF_MANDATORY = "UDF_Mandatory";

        public const string UDF_LENGTH = "UDF_Length";

        public const string UDF_RANGEFROM = "UDF_RangeFrom";

        public const string UDF_RANGETO = "UDF_RangeTo";

        public const string UDF_STEPS = "UDF_Steps";

        public const string UDF_MASK = "UDF_Mask";

        public const string UDF_FORMAT = "UDF_Format";

        public const string UDF_DEFAULT = "UDF_Default";

        public const string UDF_VISIBLE = "UDF_Visible";

        public const string UDF_READONLY = "UDF_ReadOnly";

        public const string UDF_COLUMN_ID = "UDF_Column_ID";

        public const string UDF_DATASOURCE = "UDF_DataSource";

        public const string UDF_SORTORDER = "UDF_SortOrder";

        public const string UDF_SYSDATA = "UDF_SysData";

        public const string UDF_DELETED = "UDF_Deleted";

        public const string V_UDF_SOURCE = "V_UDF_Source";

        public const string UDF_TIMESTAMP = "UDF_TimeStamp";
        
        /// <summary>
        /// Row storage. Most members read index 0, LsUdf(LSUDF[]) can store any number of rows or
        /// null, and LsUdf(Exception) stores a single null slot.
        /// </summary>
        private LSUDF[] m_object;
        
        
        
        /// <summary>
        /// new LsUdf() with no arguments binds to the parameterless constructor further down, not
        /// here, because C# prefers an overload that needs no default values. This one always gives
        /// the row a fresh Guid.
        /// </summary>
        public LsUdf(string caption = "New User Defined Field", string dataType = "UKN")
            : base(true)
        {
            m_object = null;
            m_object = new LSUDF[1];
            m_object[0] = new LSUDF();
            m_object[0].UDF_PK = Guid.NewGuid();
            m_object[0].UDF_Caption = caption;
            m_object[0].UDF_DataType = dataType;
            // Must follow the UDF_PK assignment, because CreateEntityKey reads PrimaryKey to build
            // the key.
            CreateEntityKey();
            // The second argument is the row count; LsUdf(LSUDF[]) passes the array length in the
            // same position.
            this.ObjectState = new ObjectState(true, 1);
        }
        
        
        
        /// <summary>
        /// Same as the constructor above, and also sets the table directory reference and the class
        /// foreign key; either may be null.
        /// </summary>
        public LsUdf(string caption = "New User Defined Field", string dataType = "UKN",
            Guid? tdir = null, Guid? udc = null)
            : base(true)
        {
            m_object = null;
            m_object = new LSUDF[1];
            m_object[0] = new LSUDF();
            m_object[0].UDF_PK = Guid.NewGuid();
            m_object[0].UDF_Caption = caption;
            m_object[0].UDF_DataType = dataType;
            m_object[0].UDF_TableDir_REF = tdir;
            m_object[0].UDF_Class_FK = udc;
            CreateEntityKey();
            this.ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// Returns the first LSUDF whose caption equals the argument. Tracked entries in the
        /// Unchanged, Added, Modified and Deleted states are searched first, so a row added but not
        /// yet saved is found. If the first tracked match is pending deletion, the method returns
        /// null at once, without going on to the store. Only when nothing tracked matches is the
        /// database queried, and any exception from that query is turned into null.
        /// </summary>
        public static LSUDF FindByCaption(WCUSEREntities ent, string caption)
        {
            LSUDF u;
            var q = from r in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Deleted) where r.Entity.GetType().Equals(typeof(LSUDF)) select r;
            foreach (ObjectStateEntry o in q)
            {
                u = (LSUDF)o.Entity;
                
                // This in-memory comparison is an exact, case-sensitive string ==; the store query
                // below is compared by the database instead.
                if (u.UDF_Caption == caption)
                {
                    if (o.State == System.Data.Entity.EntityState.Deleted)
                    {
                        // Returning here means a row the caller has deleted in this context is
                        // treated as absent, even though it still exists in the database until
                        // SaveChanges.
                        return null;
                    }
                    else
                    {
                        return u;
                    }
                }
            }
            try
            {
                // FirstOrDefault yields null when nothing matches. No ordering is applied, so if
                // several rows share the caption, which one comes back is up to the store.
                return ent.LSUDF.Where(r => r.UDF_Caption == caption).FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// A null udc or an empty caption acts as a wildcard for that criterion. With both empty,
        /// the first LSUDF row of any class is returned. Tracked entries are checked before the
        /// store, as in FindByCaption.
        /// </summary>
        public static LSUDF FindByUserDefinedClassAndCaption(WCUSEREntities ent, Guid? udc, string caption)
        {
            LSUDF u;
            var q = from r in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Deleted) where r.Entity.GetType().Equals(typeof(LSUDF)) select r;
            foreach (ObjectStateEntry o in q)
            {
                u = (LSUDF)o.Entity;
                
                // Example: udc null and caption "Size" match a tracked row captioned "Size" under
                // any class; udc set and caption "" match the first tracked row of that class.
                if ((udc == null || u.UDF_Class_FK == udc) && (string.IsNullOrEmpty(caption) || u.UDF_Caption == caption))
                {
                    if (o.State == System.Data.Entity.EntityState.Deleted)
                    {
                        return null;
                    }
                    else
                    {
                        return u;
                    }
                }
            }
            try
            {
                return ent.LSUDF.Where(r => ((udc == null || r.UDF_Class_FK == udc) && (string.IsNullOrEmpty(caption) || r.UDF_Caption == caption))).FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// Unlike the two finders above, every criterion here is exact: tdir must equal
        /// UDF_TableDir_REF, udc must equal UDF_Class_FK, and a null udc matches only rows whose
        /// class key is null in the in-memory pass.
        /// </summary>
        public static LSUDF FindByTableDirAndUserDefinedClassAndCaption(WCUSEREntities ent, Guid tdir, Guid? udc, string caption)
        {
            LSUDF u;

            // An empty or null caption returns null before the context is touched, so this method
            // never works as a wildcard search.
            if (string.IsNullOrEmpty(caption))
            {
                return null;
            }

            var q = from r in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Deleted) where r.Entity.GetType().Equals(typeof(LSUDF)) select r;
            foreach (ObjectStateEntry o in q)
            {
                u = (LSUDF)o.Entity;

                if (u.UDF_TableDir_REF == tdir && u.UDF_Class_FK == udc && u.UDF_Caption == caption)
                {
                    if (o.State == System.Data.Entity.EntityState.Deleted)
                    {
                        return null;
                    }
                    else
                    {
                        return u;
                    }
                }
            }
            try
            {
                return ent.LSUDF.Where(r => (r.UDF_TableDir_REF == tdir && r.UDF_Class_FK == udc && r.UDF_Caption == caption)).FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Hides the base Delete with new and passes every argument unchanged to
        /// BaseObjects.DeleteUndo, returning its ObjectState.
        /// </summary>
        public new static ObjectState Delete(ObjectContext ent, BaseObjects obj,
                                             DateTime undoPoint, string user, string workstation,
                                             int options)
        {
            return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options);
        }


        /// <summary>
        /// Return the class that is related to this user defined field
        /// </summary>
        public LsUdc GetClass()
        {
            // Needs OnFindCallBack to be set and IsValid(this) to pass. Otherwise, or when
            // UDF_Class_FK has no value, the method returns null.
            if (OnFindCallBack != null && IsValid(this))
            {
                BaseObjects b;
                if (Data.UDF_Class_FK.HasValue)
                {
                    // The callback resolves the class by type and key; the result is treated as
                    // LsUdc only when its Deleted stamp is null, so a class marked deleted reads
                    // as no class.
                    b = OnFindCallBack(typeof(LsUdc), Data.UDF_Class_FK.Value);
                    return b.Deleted == null ? (LsUdc)b : null;
                }
            }
            return null;
        }

        

        #region InheritedProperties

        

        [DataMember] 
         public override string Name
        {
            // Always returns the entity type name "LSUDF", whatever was assigned; the setter
            // discards its value. ToString returns this same text.
            get { return typeof(LSUDF).Name; }
            set { }
        }

        

        [DataMember] 
         public override Guid? NameGuid
        {
            get
            {
                // Looks up, by reflection, a public field named like Name on WCUSERGuid and parses
                // its value as a Guid. If no such field exists the result is null; a value that is
                // not in Guid format makes the Guid constructor throw.
                var pi = typeof(global::TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCUSERGuid).GetField(Name);
                if (pi != null)
                    return new Guid(pi.GetValue(typeof(global::TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCUSERGuid)).ToString());
                else
                    return null;
            }
            set { }
        }

        

        [Browsable(false), DataMember]
        public override EntityKey EntityKey
        {
            // Returns the key stored on the wrapped entity. When the array is null or empty or
            // slot 0 is null, the exception is caught and the base key is returned instead.
            get
            {
                try
                {
                    return m_object[0].EntityKey;
                }
                catch
                {
                    return base.EntityKey;
                }
            }
            // Assignment lands on the wrapped entity; when there is no row it is silently dropped,
            // which is also what happens to keys built by CreateEntityKey in that case.
            set
            {
                try
                {
                    m_object[0].EntityKey = value;
                }
                catch { }
            }
        }

        

        [Browsable(false), ReadOnly(true)]
        [DataMember]
        public override System.Data.Entity.EntityState EntityState
        {
            // State is read from the wrapped entity and falls back to the base value when there is
            // no row; the setter does nothing.
            get
            {
                try
                {
                    return m_object[0].EntityState;
                }
                catch
                {
                    return base.EntityState;
                }
            }
            set
            {
            }
        }

        

        [Browsable(false)]
        public override object[] Object
        {
            // Exposes the whole row array; assignments are ignored, so replace rows through
            // DataSet instead.
            get { return m_object; }
            set { }
        }

        

        [DataMember]
        public LSUDF Data
        {
            // Returns slot 0, or null when the array is null. An empty array throws inside the try
            // and also ends up as null.
            get
            {
                try
                {
                    if (m_object != null) return m_object[0];
                }
                catch { }
                return null;
            }
            set
            {
                try
                {
                    if (m_object != null) m_object[0] = value;
                }
                catch { }
            }
        }

        

        [DataMember]
        public LSUDF[] DataSet
        {
            // Replaces the array directly without recalculating ObjectState or the entity key, so
            // both keep describing the previous rows.
            get { return m_object; }
            set { m_object = value; }
        }
 
        

        [DataMember]
        public override Guid PrimaryKey
        {
            // Guid.Empty when there is no row. The setter rebuilds the entity key afterwards so
            // that key and UDF_PK stay equal.
            get
            {
                try
                {
                    return m_object[0].UDF_PK;
                }
                catch
                {
                    return Guid.Empty;
                }
            }
            set
            {
                try
                {
                    m_object[0].UDF_PK = value;
                    CreateEntityKey();
                }
                catch { }
            }
        }

        

        [DataMember] 
         public override int SortOrder
        {
            // A null UDF_SortOrder makes .Value throw, and the catch turns that into 0. A missing
            // row also gives 0.
            get
            {
                try
                {
                    
                    return m_object[0].UDF_SortOrder.Value;
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            set
            {
                
                // Not guarded: with no row this throws, unlike the other setters of this region.
                m_object[0].UDF_SortOrder = value;
            }
        }

        

        [DataMember] 
         public override decimal? SysData
        {
            // Null is returned both when UDF_SysData is null (.Value throws and is caught) and
            // when there is no row; otherwise the stored value is returned.
            get
            {
                try
                {
                    decimal? d = m_object[0].UDF_SysData;
                    return d.Value;
                }
                catch (Exception)
                {
                    decimal? d = null;
                    return d;
                }
            }
            set
            {
                
                m_object[0].UDF_SysData = value;
            }
        }

        

        [DataMember] 
         public override DateTime? Deleted
        {
            get
            {
                try
                {
                    // Read by GetClass: a non-null value there marks a related class as deleted.
                    return m_object[0].UDF_Deleted;
                }
                catch
                {
                    DateTime? d = null;
                    return d;
                }
            }
            set
            {
                try
                {
                    m_object[0].UDF_Deleted = value;
                }
                catch { }
            }
        }

       

        [DataMember] 
        public override bool Found
        {
            // Computed from state only: false when there is no row or Insertable is true,
            // otherwise true. The setter passes its value to base.Found, but this getter never
            // reads that value back.
            get
            {
                return (this.Data == null || Insertable) ? false : true;
            }
            set
            {
                base.Found = value;
            }
        }

        

        [DataMember] 
         public override DateTime? TimeStamp
        {
            get
            {
                try
                {
                    return m_object[0].UDF_TimeStamp;
                }
                catch
                {
                    DateTime? d = null;
                    return d;
                }
            }
            set
            {
                try
                {
                    m_object[0].UDF_TimeStamp = value;
                }
                catch { }
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Column access by 1-based position, in the order of the name constants (1 UDF_PK up to 22
        /// UDF_TimeStamp). Any other number throws. With no row, every case throws a
        /// NullReferenceException.
        /// </summary>
        public override object this[int fieldNo]
        {
            get
            {
                switch (fieldNo)
                {
                    case 1:
                        return m_object[0].UDF_PK;
                    case 2:
                        return m_object[0].UDF_Class_FK;
                    case 3:
                        return m_object[0].UDF_TableDir_REF;
                    case 4:
                        return m_object[0].UDF_Caption;
                    case 5:
                        return m_object[0].UDF_DataType;
                    case 6:
                        return m_object[0].UDF_Mandatory;
                    case 7:
                        return m_object[0].UDF_Length;
                    case 8:
                        return m_object[0].UDF_RangeFrom;
                    case 9:
                        return m_object[0].UDF_RangeTo;
                    case 10:
                        return m_object[0].UDF_Steps;
                    case 11:
                        return m_object[0].UDF_Mask;
                    case 12:
                        return m_object[0].UDF_Format;
                    case 13:
                        return m_object[0].UDF_Default;
                    case 14:
                        return m_object[0].UDF_Visible;
                    case 15:
                        return m_object[0].UDF_ReadOnly;
                    case 16:
                        return m_object[0].UDF_Column_ID;
                    case 17:
                        return m_object[0].UDF_DataSource;
                    case 18:
                        return m_object[0].UDF_SortOrder;
                    case 19:
                        return m_object[0].UDF_SysData;
                    case 20:
                        return m_object[0].UDF_Deleted;
                    case 21:
                        return m_object[0].V_UDF_Source;
                    case 22:
                        return m_object[0].UDF_TimeStamp;
                    default:
                        throw new Exception("Field number " + fieldNo.ToString() + " is unknown in table LSUDF");
                }
            }
            set
            {
                try
                {
                    switch (fieldNo)
                    {
                        case 1:
                            // The casts unbox, so value must be boxed as the exact column type.
                            // For example, this[8] = 5 throws InvalidCastException because a boxed
                            // int is not a decimal; pass 5m instead.
                            m_object[0].UDF_PK = (System.Guid)value;
                            break;
                        case 2:
                            m_object[0].UDF_Class_FK = (System.Guid?)value;
                            break;
                        case 3:
                            m_object[0].UDF_TableDir_REF = (System.Guid?)value;
                            break;
                        case 4:
                            // Text columns go through CoreLib.ToString with a length argument: 100
                            // for the caption, 10 for the data type, 50 for mask, format, default
                            // and column id, and 255 for the data source.
                            m_object[0].UDF_Caption = ValvaRiaBusiness.CoreLib.ToString(value, 100);
                            break;
                        case 5:
                            m_object[0].UDF_DataType = ValvaRiaBusiness.CoreLib.ToString(value, 10);
                            break;
                        case 6:
                            m_object[0].UDF_Mandatory = (System.Boolean?)value;
                            break;
                        case 7:
                            m_object[0].UDF_Length = (System.Int32?)value;
                            break;
                        case 8:
                            m_object[0].UDF_RangeFrom = (System.Decimal?)value;
                            break;
                        case 9:
                            m_object[0].UDF_RangeTo = (System.Decimal?)value;
                            break;
                        case 10:
                            m_object[0].UDF_Steps = (System.Int32?)value;
                            break;
                        case 11:
                            m_object[0].UDF_Mask = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;
                        case 12:
                            m_object[0].UDF_Format = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;
                        case 13:
                            m_object[0].UDF_Default = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;
                        case 14:
                            m_object[0].UDF_Visible = (System.Boolean?)value;
                            break;
                        case 15:
                            m_object[0].UDF_ReadOnly = (System.Boolean?)value;
                            break;
                        case 16:
                            m_object[0].UDF_Column_ID = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;
                        case 17:
                            m_object[0].UDF_DataSource = ValvaRiaBusiness.CoreLib.ToString(value, 255);
                            break;
                        case 18:
                            m_object[0].UDF_SortOrder = (System.Int32?)value;
                            break;
                        case 19:
                            m_object[0].UDF_SysData = (System.Decimal?)value;
                            break;
                        case 20:
                            m_object[0].UDF_Deleted = (System.DateTime?)value;
                            break;
                        case 21:
                            // Unlike the other columns, V_UDF_Source is a non-nullable int, so
                            // assigning null throws a NullReferenceException when unboxing.
                            m_object[0].V_UDF_Source = (int)value;
                            break;
                        case 22:
                            m_object[0].UDF_TimeStamp = (System.DateTime?)value;
                            break;

                        default:
                            throw new Exception("Field number " + fieldNo.ToString() + " is unknown in table LSUDF");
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
                // Names are matched case-insensitively by upper-casing them first, so
                // "udf_caption" and UDF_CAPTION read the same column. A null name throws before
                // the switch.
                switch(fieldName.ToUpper())
                {
                    case "UDF_PK":
                        return (System.Guid)m_object[0].UDF_PK;

                    case "UDF_CLASS_FK":
                        return (System.Guid?)m_object[0].UDF_Class_FK;

                    case "UDF_TABLEDIR_REF":
                        return (System.Guid?)m_object[0].UDF_TableDir_REF;

                    case "UDF_CAPTION":
                        return m_object[0].UDF_Caption;

                    case "UDF_DATATYPE":
                        return m_object[0].UDF_DataType;

                    case "UDF_MANDATORY":
                        return (System.Boolean?)m_object[0].UDF_Mandatory;

                    case "UDF_LENGTH":
                        return (System.Int32?)m_object[0].UDF_Length;

                    case "UDF_RANGEFROM":
                        return (System.Decimal?)m_object[0].UDF_RangeFrom;

                    case "UDF_RANGETO":
                        return (System.Decimal?)m_object[0].UDF_RangeTo;

                    case "UDF_STEPS":
                        return (System.Int32?)m_object[0].UDF_Steps;

                    case "UDF_MASK":
                        return m_object[0].UDF_Mask;

                    case "UDF_FORMAT":
                        return m_object[0].UDF_Format;

                    case "UDF_DEFAULT":
                        return m_object[0].UDF_Default;

                    case "UDF_VISIBLE":
                        return (System.Boolean?)m_object[0].UDF_Visible;

                    case "UDF_READONLY":
                        return (System.Boolean?)m_object[0].UDF_ReadOnly;

                    case "UDF_COLUMN_ID":
                        return m_object[0].UDF_Column_ID;

                    case "UDF_DATASOURCE":
                        return m_object[0].UDF_DataSource;

                    case "UDF_SORTORDER":
                        return (System.Int32?)m_object[0].UDF_SortOrder;

                    case "UDF_SYSDATA":
                        return (System.Decimal?)m_object[0].UDF_SysData;

                    case "UDF_DELETED":
                        return (System.DateTime?)m_object[0].UDF_Deleted;

                    case "V_UDF_SOURCE":
                        // Returned boxed as int?, although the setter below requires a plain int.
                        return (int?)m_object[0].V_UDF_Source;

                    case "UDF_TIMESTAMP":
                        return (System.DateTime?)m_object[0].UDF_TimeStamp;

                    default:
                        throw new Exception("The field " + fieldName + " does not exist in the database table LSUDF"); 
                }
            }
            set
            {
                try
                {
                    // Uses the same unboxing casts and CoreLib.ToString length limits as the
                    // position indexer, so the two setters behave alike for the same column.
                    switch (fieldName.ToUpper())
                    {
                        case "UDF_PK":
                            m_object[0].UDF_PK = (System.Guid)value;
                            break;

                        case "UDF_CLASS_FK":
                            m_object[0].UDF_Class_FK = (System.Guid?)value;
                            break; 

                        case "UDF_TABLEDIR_REF":
                            m_object[0].UDF_TableDir_REF = (System.Guid?)value;
                            break; 

                        case "UDF_CAPTION":
                            m_object[0].UDF_Caption = ValvaRiaBusiness.CoreLib.ToString(value, 100);
                            break;

                        case "UDF_DATATYPE":
                            m_object[0].UDF_DataType = ValvaRiaBusiness.CoreLib.ToString(value, 10);
                            break;

                        case "UDF_MANDATORY":
                            m_object[0].UDF_Mandatory = (System.Boolean?)value;
                            break; 

                        case "UDF_LENGTH":
                            m_object[0].UDF_Length = (System.Int32?)value;
                            break; 

                        case "UDF_RANGEFROM":
                            m_object[0].UDF_RangeFrom = (System.Decimal?)value;
                            break; 

                        case "UDF_RANGETO":
                            m_object[0].UDF_RangeTo = (System.Decimal?)value;
                            break; 

                        case "UDF_STEPS":
                            m_object[0].UDF_Steps = (System.Int32?)value;
                            break; 

                        case "UDF_MASK":
                            m_object[0].UDF_Mask = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;

                        case "UDF_FORMAT":
                            m_object[0].UDF_Format = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;

                        case "UDF_DEFAULT":
                            m_object[0].UDF_Default = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;

                        case "UDF_VISIBLE":
                            m_object[0].UDF_Visible = (System.Boolean?)value;
                            break; 

                        case "UDF_READONLY":
                            m_object[0].UDF_ReadOnly = (System.Boolean?)value;
                            break; 

                        case "UDF_COLUMN_ID":
                            m_object[0].UDF_Column_ID = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;

                        case "UDF_DATASOURCE":
                            m_object[0].UDF_DataSource = ValvaRiaBusiness.CoreLib.ToString(value, 255);
                            break;

                        case "UDF_SORTORDER":
                            m_object[0].UDF_SortOrder = (System.Int32?)value;
                            break; 

                        case "UDF_SYSDATA":
                            m_object[0].UDF_SysData = (System.Decimal?)value;
                            break; 

                        case "UDF_DELETED":
                            m_object[0].UDF_Deleted = (System.DateTime?)value;
                            break; 

                        case "V_UDF_SOURCE":
                            m_object[0].V_UDF_Source = (int)value;
                            break; 

                        case "UDF_TIMESTAMP":
                            m_object[0].UDF_TimeStamp = (System.DateTime?)value;
                            break; 

                        default:
                            throw new Exception("The field " + fieldName + " does not exist in the database table LSUDF"); 

                    }
                }
                catch (Exception err)
                {
                    throw err;
                }
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Target of new LsUdf() with no arguments. The row keeps a default UDF_PK of Guid.Empty
        /// and no entity key is built, so set PrimaryKey before relying on the key.
        /// </summary>
        public LsUdf()
            : base(true)
        {
            m_object = null;
            m_object = new LSUDF[1];
            m_object[0] = new LSUDF();
            this.ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// Wraps an existing entity. A null entity records a count of 0 but still leaves one null
        /// slot in the array. A key is built only when the entity has none, so a key already
        /// attached by the context is kept.
        /// </summary>
        public LsUdf(LSUDF obj)
            : base(false)
        {
            m_object = null;
            m_object = new LSUDF[1];
            m_object[0] = obj;
            if(obj == null)
                this.ObjectState = new ObjectState(true, 0);
            else
            {
                if (this.EntityKey == null) CreateEntityKey();
                this.ObjectState = new ObjectState(true, 1);
            }
        }

        /// <summary>
        /// Takes the array as given, without building keys. An empty array records a count of 0,
        /// and Data then returns null.
        /// </summary>
        public LsUdf(LSUDF[] obj)
            : base(false)
        {
            m_object = null;
            m_object = obj;
            if (obj == null)
                this.ObjectState = new ObjectState(true, 0);
            else
                this.ObjectState = new ObjectState(true, obj.Length);
        }

        /// <summary>
        /// Error carrier: one null slot, with ObjectState built from the exception.
        /// </summary>
        public LsUdf(Exception err)
            : base(false)
        {
            m_object = null;
            m_object = new LSUDF[1];
            m_object[0] = null;
            this.ObjectState = new ObjectState(err);
        }

        #endregion

        #region Functions

        /// <summary>
        /// Returns LSUDF rows from an Entity SQL query. criteria and orderBy are pasted in
        /// verbatim, so they must be valid Entity SQL that refers to LSUDF's columns. Paging in
        /// Entity SQL needs an order, which is why an empty orderBy becomes SortOrderBy.Default
        /// whenever skip or take is positive.
        /// </summary>
        public static LSUDF[] LSUDFS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            LSUDF[] retVal;
            if (string.IsNullOrEmpty(orderBy) && (skip > 0 || take > 0)) orderBy = SortOrderBy.Default;

            var sql = string.Empty;
            if (take < 0)
            {
                // A negative take is turned positive, unless it equals skip, in which case both
                // become 0. Example: skip 0, take -10 becomes take 10; skip -5, take -5 becomes 0
                // and 0, which returns every row.
                if (skip == take) skip = take = 0; else take *= -1;
                sql += "SELECT Top All * FROM LSUDF";
                if (!string.IsNullOrEmpty(criteria)) sql += " WHERE " + criteria + " ";
            }
            else
            {
                sql += "SELECT * FROM LSUDF";
                if (!string.IsNullOrEmpty(criteria)) sql += " WHERE " + criteria + " ";
                sql += " ";
            }
            if (!string.IsNullOrEmpty(orderBy)) sql += " ORDER BY " + orderBy;

            ObjectQuery<LSUDF> qsql = new ObjectQuery<LSUDF>(sql, ent, MergeOption);
            
            // Paging choice traced: skip 20, take 10 gives rows 21 to 30; skip 20, take 0 drops
            // the first 20 rows; skip -1, take 5 matches neither branch and returns every row.
            if (skip >= 0 && take > 0) retVal = qsql.Skip(skip).Take(take).ToArray();
            else if (skip > 0) retVal = qsql.Skip(skip).ToArray();
            else retVal = qsql.ToArray();
            return retVal;
        }
        
        public static LSUDF FindByPK(WCUSEREntities ent, System.Guid pk)
        {
            object entity;
            // TryGetObjectByKey looks in the context's cache first and then queries the store; the
            // entity set name must match the one CreateEntityKey writes, WCUSEREntities plus
            // LSUDF.
            if (ent.TryGetObjectByKey(new System.Data.Entity.Core.EntityKey("WCUSEREntities.LSUDF", "UDF_PK", pk), out entity))
                return (LSUDF)entity;
            else
                return null;
        }
        
        /// <summary>
        /// Returns the count of rows (0) when the table is empty. Otherwise it returns the highest
        /// UDF_SortOrder, with nulls ignored by Max, and 0 when every sort order is null. Example:
        /// sort orders 3, 7 and null give 7.
        /// </summary>
        public static int MaxSortOrder(WCUSEREntities ent)
        {
            if((from r in (new ObjectQuery<LSUDF>("SELECT TOP 1 * FROM LSUDF ORDER BY UDF_SortOrder DESC", ent, MergeOption.NoTracking)).Top("1") select r).Count() == 0)
                return (from r in ent.LSUDF select r).Count();
            else
                return (from r in ent.LSUDF select r.UDF_SortOrder).Max().GetValueOrDefault();
        }

        /// <summary>
        /// Runs COUNT(*) with the same verbatim criteria rules as LSUDFS and returns the single
        /// value of the result; NoTracking leaves the context's state unchanged.
        /// </summary>
        public static int Count(WCUSEREntities ent, string criteria)
        {
            var sql = "SELECT COUNT(*) FROM LSUDF";
            if (!string.IsNullOrEmpty(criteria)) sql += " WHERE " + criteria + " ";
            sql += " ";
            ObjectQuery<int> qsql = new ObjectQuery<int>(sql, ent, MergeOption.NoTracking);
            return qsql.ToArray()[0];
        }

        /// <summary>
        /// Same as new LsUdf(obj), including the count of 0 for a null entity.
        /// </summary>
        public static LsUdf Cast(LSUDF obj)
        {
            return new LsUdf(obj);
        }
        #endregion

        #region Overiddes

        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// Hides object.GetType with new, so only calls made through an LsUdf-typed reference reach
        /// it.
        /// </summary>
        public new Type GetType()
        {
            return typeof(LsUdf);
        }

        #endregion


        public override System.Reflection.PropertyInfo[] GetFieldProperties()
        {
            // Only properties whose names start with "UDF_" are returned, so V_UDF_Source and the
            // entity's own members such as EntityKey are left out.
            var q = from r in typeof(LSUDF).GetProperties() where r.Name.StartsWith("UDF_") select r;
            return q.ToArray();
        }



        #region PrivateMethods

        /// <summary>
        /// Builds a key from the container type name, the LSUDF set name and the current PrimaryKey
        /// (Guid.Empty when there is no row), then assigns it through the EntityKey setter, which
        /// drops it silently if no row exists.
        /// </summary>
        private void CreateEntityKey()
        {
            System.Data.Entity.Core.EntityKey key = new EntityKey();
            key.EntityContainerName = typeof(WCUSEREntities).Name.ToString();
            key.EntitySetName = typeof(LSUDF).Name;
            key.EntityKeyValues = new System.Data.Entity.Core.EntityKeyMember[] { new System.Data.Entity.Core.EntityKeyMember("UDF_PK", this.PrimaryKey) };
            this.EntityKey = key;
        }
        #endregion

        #region Internal

        /// <summary>
        /// Casts the context to WCUSEREntities, so any other ObjectContext throws
        /// InvalidCastException; the work is done by the static MaxSortOrder.
        /// </summary>
        internal override int MaxSortOrder(ObjectContext ent)
        {
            return MaxSortOrder((WCUSEREntities)ent);
        }
        #endregion
    }


}
