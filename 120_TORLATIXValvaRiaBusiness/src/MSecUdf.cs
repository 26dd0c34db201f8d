using System;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data;
using static TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES;
using System.Data;
using System.Runtime.Serialization;
using System.Reflection;
using System.ComponentModel;
using System.Data.Entity.Core.Objects;
using System.Data.Entity;
using System.Data.Entity.Core;
using System.Data.SqlServerCe;
using System.IO;
using System.ServiceModel;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Buisness logic object wrapper for Entity MSecUdf
    /// </summary>
    [Serializable()]
    [System.Runtime.Serialization.DataContract()]
    [DefaultProperty("Name")]
	public sealed class MSecUdf : BaseObjects
    {

        #region defines

        /// <summary>
        /// Entity name
        /// </summary>
        public const string OBJECT_NAME = "MSecUdf";
        /// <summary>The Entity SQL pieces the static reads are put together from (the entity set is named by OBJECT_NAME; Entity SQL names are not case sensitive).</summary>
        private const string USING_ = "";
        private const string SELECT_ = "SELECT VALUE T0 FROM ";
        private const string FROM_ = " FROM ";
        private const string WHERE_ = " WHERE ";
        private const string ORDER_BY_ = " ORDER BY ";

        /// <summary>
        /// Database table name
        /// </summary>
        public const string TABLE_NAME = "MSECUDF";

        /// <summary>
        /// Database column name
        /// </summary>
        public const string UDF_PK = "UDF_PK";

        /// <summary>
        /// Database column name
        /// </summary>
        public const string UDF_CLASS_FK = "UDF_Class_FK";

        /// <summary>
        /// Database column name
        /// </summary>
        public const string UDF_TABLEDIR_REF = "UDF_TableDir_REF";

        /// <summary>
        /// Database column name
        /// </summary>
        public const string UDF_CAPTION = "UDF_Caption";

        /// <summary>
        /// Database column name
        /// </summary>
        public const string UDF_DATATYPE = "UDF_DataType";

        /// <summary>
        /// Database column name
        /// </summary>
        public const string UDF_MANDATORY = "UDF_Mandatory";

        /// <summary>
        /// Database column name
        /// </summary>
        public const string UDF_LENGTH = "UDF_Length";

        /// <summary>
        /// Database column name
        /// </summary>
        public const string UDF_RANGEFROM = "UDF_RangeFrom";

        /// <summary>
        /// Database column name
        /// </summary>
        public const string UDF_RANGETO = "UDF_RangeTo";

        /// <summary>
        /// Database column name
        /// </summary>
        public const string UDF_STEPS = "UDF_Steps";

        /// <summary>
        /// Database column name
        /// </summary>
        public const string UDF_MASK = "UDF_Mask";

        /// <summary>
        /// Database column name
        /// </summary>
        public const string UDF_FORMAT = "UDF_Format";

        /// <summary>
        /// Database column name
        /// </summary>
        public const string UDF_DEFAULT = "UDF_Default";

        /// <summary>
        /// Database column name
        /// </summary>
        public const string UDF_VISIBLE = "UDF_Visible";

        /// <summary>
        /// Database column name
        /// </summary>
        public const string UDF_READONLY = "UDF_ReadOnly";

        /// <summary>
        /// Database column name
        /// </summary>
        public const string UDF_COLUMN_ID = "UDF_Column_ID";

        /// <summary>
        /// Database column name
        /// </summary>
        public const string UDF_DATASOURCE = "UDF_DataSource";

        /// <summary>
        /// Database column name
        /// </summary>
        public const string UDF_ISSYSTEM = "UDF_IsSystem";

        /// <summary>
        /// Database column name
        /// </summary>
        public const string UDF_SORTORDER = "UDF_SortOrder";

        /// <summary>
        /// Database column name
        /// </summary>
        public const string UDF_SYSDATA = "UDF_SysData";

        /// <summary>
        /// Database column name
        /// </summary>
        public const string UDF_DELETED = "UDF_Deleted";

        /// <summary>
        /// Database column name
        /// </summary>
        public const string UDF_TIMESTAMP = "UDF_TimeStamp";


        #endregion

        MSECUDF[] m_object = null;

        #region constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="caption">Caption for the user defined field</param>
        /// <param name="dataType">Datatype of the user defined field</param>
        public MSecUdf( string caption = "New User Defined Field", string dataType = "UKN") : base(true)
        {
            m_object = null;
            m_object = new MSECUDF[1];
            m_object[0] = new MSECUDF();

            m_object[0].UDF_PK = Guid.NewGuid();
            m_object[0].UDF_Caption = caption;
            m_object[0].UDF_DataType = dataType;

            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="caption">Caption for the user defined field</param>
        /// <param name="dataType">Datatype of the user defined field</param>
        /// <param name="tdir">Table directory</param>
        /// <param name="udc">User defined class</param>
        public MSecUdf(string caption = "New User Defined Field", string dataType = "UKN", Guid? tdir = null, Guid? udc = null) : base(true)
        {
            m_object = null;
            m_object = new MSECUDF[1];
            m_object[0] = new MSECUDF();

            m_object[0].UDF_PK = Guid.NewGuid();
            m_object[0].UDF_Caption = caption;
            m_object[0].UDF_DataType = dataType;
            m_object[0].UDF_TableDir_REF = tdir;
            m_object[0].UDF_Class_FK = udc;

            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// Find to MSecUdf by Caption
        /// </summary>
        /// <param name="ent">Database context object</param>
        /// <param name="caption">Caption of the user defined field</param>
        /// <returns>Instanciated entity class object</returns>
        public static MSECUDF FindByCaption(WCMETAEntities ent, string caption)
        {
            MSECUDF obj;
            var changes = ((ObjectContext)ent).ObjectStateManager.
                GetObjectStateEntries(EntityState.Unchanged
                                     | EntityState.Added
                                     | EntityState.Modified
                                     | EntityState.Deleted);


            var query = from r in changes
                        where (r.Entity.GetType().Equals(typeof(MSECUDF)))
                        select r;


            foreach (var entt in query)
            {
                obj = (MSECUDF)entt.Entity;
                if (obj.UDF_Caption == caption)
                {
                    if (entt.State == EntityState.Deleted)
                        return null;
                    return obj;
                }
            }

            return ent.MSECUDF.FirstOrDefault(udf => udf.UDF_Caption == caption);
        }

        /// <summary>
        /// Find to MSecUdf by UDF Class Guid OR Caption there of
        /// </summary>
        /// <param name="ent">Database context object</param>
        /// <param name="udc">GUID of the UDF Class</param>
        /// <param name="caption">Caption of the user defined field</param>
        /// <returns>Instanciated entity class object</returns>
        public static MSECUDF FindByUserDefinedClassAndOrCaption(WCMETAEntities ent, Guid? udc, string caption)
        {
            MSECUDF obj;
            var changes = ((ObjectContext)ent).ObjectStateManager.
                GetObjectStateEntries(EntityState.Unchanged
                                     | EntityState.Added
                                     | EntityState.Modified
                                     | EntityState.Deleted);


            var query = from r in changes
                        where (r.Entity.GetType().Equals(typeof(MSECUDF)))
                        select r;

            foreach (var entt in query)
            {
                obj = (MSECUDF)entt.Entity;
                if (
                    (udc == null || obj.UDF_Class_FK == udc)
                   &&
                    (string.IsNullOrEmpty(caption) || obj.UDF_Caption == caption)
                   )
                {
                    if (entt.State == EntityState.Deleted)
                        return null;
                    return obj;
                }
            }

            return ent.MSECUDF.FirstOrDefault(udf =>
                (udc == null || udf.UDF_Class_FK == udc)
               &&
                (string.IsNullOrEmpty(caption) || udf.UDF_Caption == caption)
               );
        }

        /// <summary>
        /// Find to MSecUdf by Table Directory AND oT UDF Class Guid OR Caption there of
        /// </summary>
        /// <param name="ent">Database context object</param>
        /// <param name="tdir">Table directory UDF beongs to</param>
        /// <param name="udc">GUID of the UDF Class</param>
        /// <param name="caption">Caption of the user defined field</param>
        /// <returns>Instanciated entity class object</returns>
        public static MSECUDF FindByTableDirAndOrUserDefinedClassAndOrCaption(WCMETAEntities ent, Guid tdir, Guid? udc, string caption)
        {
            MSECUDF obj;
            if (string.IsNullOrEmpty(caption)) return null;

            var changes = ((ObjectContext)ent).ObjectStateManager.
                GetObjectStateEntries(EntityState.Unchanged
                                     | EntityState.Added
                                     | EntityState.Modified
                                     | EntityState.Deleted);


            var query = from r in changes
                        where (r.Entity.GetType().Equals(typeof(MSECUDF)))
                        select r;


            foreach (var entt in query)
            {
                obj = (MSECUDF)entt.Entity;
                if ((obj.UDF_TableDir_REF == tdir && obj.UDF_Class_FK == udc && obj.UDF_Caption == caption))
                {
                    if (entt.State == EntityState.Deleted)
                        return null;
                    return obj;
                }
            }

            return ent.MSECUDF.FirstOrDefault(udf =>
                (udf.UDF_TableDir_REF == tdir && (udc == null ? udf.UDF_Class_FK == null : udf.UDF_Class_FK == udc) && udf.UDF_Caption == caption)
               );
        }

        /// <summary>
        /// Deletes the object and records it if userdefined
        /// </summary>
        /// <param name="ent">Database Context</param>
        /// <param name="obj">Business object</param>
        /// <param name="undoPoint">Current time</param>
        /// <param name="user">User</param>
        /// <param name="workstation">Workstation</param>
        /// <param name="options">Options</param>
        /// <returns>Object state</returns>
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            if (options > 1)
            {
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            }
            else
                return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
        }


        #endregion

        #region references

        /// <summary>
        /// fetches the User defined class object for the parent
        /// </summary>
        /// <returns>MSecUdc object</returns>
        public MSecUdc GetClass()
        {
            if (OnFindCallBack != null && BaseObjects.IsValid(this))
            {
                BaseObjects res;
                if (Data.UDF_Class_FK != null)
                {
                    res = (BaseObjects)OnFindCallBack.Invoke(typeof(MSecUdc), (Guid)Data.UDF_Class_FK);
                    if (!res.Deleted.HasValue)
                        return (MSecUdc)res;
                }
            }
            return null;
        }
        #endregion


        #region properties

        /// <summary>
        /// Returns always the entity class name
        /// </summary>
        [DataMember]
        public override string Name { get { return typeof(MSECUDF).Name; } set { } }

        /// <summary>
        /// Always returns the entity class Guid
        /// </summary>
        [DataMember]
        public override Guid? NameGuid
        {
            get
            {
                FieldInfo fi = typeof(WCMETAGuid).GetField(Name);
                if (fi != null)
                    return new Guid(fi.GetValue(typeof(WCMETAGuid)).ToString());
                return null;
            }
            set { }
        }

        /// <summary>
        /// Returns or sets the underlying entityKey
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [DataMember]
        public override System.Data.Entity.Core.EntityKey EntityKey
        {
            get
            {
                try
                {
                    return m_object[0].EntityKey;
                }
                catch { }
                return base.EntityKey;
            }
            set
            {
                try
                {
                    m_object[0].EntityKey = value;
                }
                catch { }
            }
        }

        /// <summary>
        /// Returns the current entity state
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.ReadOnly(true)]
        [DataMember]
        public override System.Data.Entity.EntityState EntityState
        {
            get
            {
                try
                {
                    return m_object[0].EntityState;
                }
                catch { }
                return base.EntityState;
            }
            set
            {
            }
        }


        /// <summary>
        /// Returns or sets the DataObject
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override object[] Object
        {
            get
            {
                return m_object;
            }
            set
            {
            }
        }

        /// <summary>
        /// Returns or sets the entity object
        /// </summary>
        [DataMember]
        public MSECUDF Data
        {
            get { try { if (m_object != null) return (m_object[0]); } catch { } return null; }
            set { try { if (m_object != null) m_object[0] = value; } catch { } }
        }

        /// <summary>
        /// Returns or sets the entity object
        /// </summary>
        [DataMember]
        public MSECUDF[] DataSet
        {
            get { return m_object; }
            set { m_object = value; }
        }


        /// <summary>
        /// Returns or sets the Primary Key Guid
        /// </summary>
        [DataMember]
        public override Guid PrimaryKey { get { try { return (m_object[0].UDF_PK); } catch { } return System.Guid.Empty; }
                        set { try { m_object[0].UDF_PK = value; CreateEntityKey(); } catch { } }
        }

        /// <summary>
        /// Returns or sets the sorting order
        /// </summary>
        [DataMember]
        public override int SortOrder
        {
            get { try { return (int)m_object[0].UDF_SortOrder; } catch (Exception) { return 0; } }
            set { m_object[0].UDF_SortOrder = value; }
        }

        /// <summary>
        /// Returns or sets the Sys Data
        /// </summary>
        [DataMember]
        public override Decimal? SysData
        {
            get
            {
                Decimal? st = null;
                try
                {
                    st = m_object[0].UDF_SysData;
                    return (Decimal?)(st.Value);
                }
                catch (Exception)
                {
                    st = null;
                    return st;
                }
            }
            set { m_object[0].UDF_SysData = value; }
        }

        /// <summary>
        /// Returns or sets the Deleted state
        /// </summary>
        [DataMember]
        public override DateTime? Deleted
        {
            get { try { return (m_object[0].UDF_Deleted); } catch { } return (DateTime?)null; }
            set { try { m_object[0].UDF_Deleted = (DateTime?)value; } catch { } }
        }


        /// <summary>
        /// Returns true if object is valid and not inserted else false
        /// </summary>
        [DataMember]
        public override bool Found
        {
            get { return this.Data != null && !Insertable; }
            set { base.Found = value; }
        }


        /// <summary>
        /// Returns or sets the time stamp
        /// </summary>
        [DataMember]
        public override DateTime? TimeStamp
        {
            get { try { return (m_object[0].UDF_TimeStamp); } catch { } return (DateTime?)null; }
            set { try { m_object[0].UDF_TimeStamp = (DateTime?)value; } catch { } }
        }


        /// <summary>
        /// Class indexer gets/sets properties of the underlying entity class
        /// </summary>
        /// <param name="fieldNo">Property index</param>
        /// <returns>Property value</returns>
        public override object this[int fieldNo]
        {
            get
            {
                switch (fieldNo)
                {
                    case 1: return m_object[0].UDF_PK;
                    case 2: return m_object[0].UDF_Class_FK;
                    case 3: return m_object[0].UDF_TableDir_REF;
                    case 4: return m_object[0].UDF_Caption;
                    case 5: return m_object[0].UDF_DataType;
                    case 6: return m_object[0].UDF_Mandatory;
                    case 7: return m_object[0].UDF_Length;
                    case 8: return m_object[0].UDF_RangeFrom;
                    case 9: return m_object[0].UDF_RangeTo;
                    case 10: return m_object[0].UDF_Steps;
                    case 11: return m_object[0].UDF_Mask;
                    case 12: return m_object[0].UDF_Format;
                    case 13: return m_object[0].UDF_Default;
                    case 14: return m_object[0].UDF_Visible;
                    case 15: return m_object[0].UDF_ReadOnly;
                    case 16: return m_object[0].UDF_Column_ID;
                    case 17: return m_object[0].UDF_DataSource;
                    case 18: return m_object[0].UDF_IsSystem;
                    case 19: return m_object[0].UDF_SortOrder;
                    case 20: return m_object[0].UDF_SysData;
                    case 21: return m_object[0].UDF_Deleted;
                    case 22: return m_object[0].UDF_TimeStamp;
                    default: throw new Exception("No primary key property defined for entity index " + fieldNo + "! Class MSecUdf");
                }
            }
            set
            {
                try
                {
                    switch (fieldNo)
                    {
                        case 1: m_object[0].UDF_PK = (Guid)value; break;
                        case 2: m_object[0].UDF_Class_FK = (Guid?)value; break;
                        case 3: m_object[0].UDF_TableDir_REF = (Guid)value; break;
                        case 4: m_object[0].UDF_Caption = ValvaRiaBusiness.CoreLib.ToString(value, 100); break;
                        case 5: m_object[0].UDF_DataType = ValvaRiaBusiness.CoreLib.ToString(value, 10); break;
                        case 6: m_object[0].UDF_Mandatory = (bool?)value; break;
                        case 7: m_object[0].UDF_Length = (int?)value; break;
                        case 8: m_object[0].UDF_RangeFrom = (Decimal?)value; break;
                        case 9: m_object[0].UDF_RangeTo = (Decimal?)value; break;
                        case 10: m_object[0].UDF_Steps = (int?)value; break;
                        case 11: m_object[0].UDF_Mask = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                        case 12: m_object[0].UDF_Format = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                        case 13: m_object[0].UDF_Default = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                        case 14: m_object[0].UDF_Visible = (bool?)value; break;
                        case 15: m_object[0].UDF_ReadOnly = (bool?)value; break;
                        case 16: m_object[0].UDF_Column_ID = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                        case 17: m_object[0].UDF_DataSource = ValvaRiaBusiness.CoreLib.ToString(value, 255); break;
                        case 18: m_object[0].UDF_IsSystem = (bool?)value; break;
                        case 19: m_object[0].UDF_SortOrder = (int?)value; break;
                        case 20: m_object[0].UDF_SysData = (Decimal?)value; break;
                        case 21: m_object[0].UDF_Deleted = (DateTime?)value; break;
                        case 22: m_object[0].UDF_TimeStamp = (DateTime?)value; break;
                        default: throw new Exception("No primary key property defined for entity index " + fieldNo + "! Class MSecUdf");
                    }
                }
                catch (Exception err) { throw err; }
            }
        }

        /// <summary>
        /// Class indexer gets/sets properties of the underlying entity class
        /// </summary>
        /// <param name="fieldName">Property name</param>
        public override object this[string fieldName]
        {

            get
            {
                switch (FieldKey(fieldName))
                {
                    case UDF_PK: return m_object[0].UDF_PK;
                    case UDF_CLASS_FK: return m_object[0].UDF_Class_FK;
                    case UDF_TABLEDIR_REF: return m_object[0].UDF_TableDir_REF;
                    case UDF_CAPTION: return m_object[0].UDF_Caption;
                    case UDF_DATATYPE: return m_object[0].UDF_DataType;
                    case UDF_MANDATORY: return m_object[0].UDF_Mandatory;
                    case UDF_LENGTH: return m_object[0].UDF_Length;
                    case UDF_RANGEFROM: return m_object[0].UDF_RangeFrom;
                    case UDF_RANGETO: return m_object[0].UDF_RangeTo;
                    case UDF_STEPS: return m_object[0].UDF_Steps;
                    case UDF_MASK: return m_object[0].UDF_Mask;
                    case UDF_FORMAT: return m_object[0].UDF_Format;
                    case UDF_DEFAULT: return m_object[0].UDF_Default;
                    case UDF_VISIBLE: return m_object[0].UDF_Visible;
                    case UDF_READONLY: return m_object[0].UDF_ReadOnly;
                    case UDF_COLUMN_ID: return m_object[0].UDF_Column_ID;
                    case UDF_DATASOURCE: return m_object[0].UDF_DataSource;
                    case UDF_ISSYSTEM: return m_object[0].UDF_IsSystem;
                    case UDF_SORTORDER: return m_object[0].UDF_SortOrder;
                    case UDF_SYSDATA: return m_object[0].UDF_SysData;
                    case UDF_DELETED: return m_object[0].UDF_Deleted;
                    case UDF_TIMESTAMP: return m_object[0].UDF_TimeStamp;
                }
                throw new Exception("Error property field by name "+fieldName+" does not exist! Class MSecUdf");

            }
            set
            {
                try
                {
                    switch (FieldKey(fieldName))
                    {
                        case UDF_PK: m_object[0].UDF_PK = (Guid)value; break;
                        case UDF_CLASS_FK: m_object[0].UDF_Class_FK = (Guid?)value; break;
                        case UDF_TABLEDIR_REF: m_object[0].UDF_TableDir_REF = (Guid)value; break;
                        case UDF_CAPTION: m_object[0].UDF_Caption = ValvaRiaBusiness.CoreLib.ToString(value, 100); break;
                        case UDF_DATATYPE: m_object[0].UDF_DataType = ValvaRiaBusiness.CoreLib.ToString(value, 10); break;
                        case UDF_MANDATORY: m_object[0].UDF_Mandatory = (bool?)value; break;
                        case UDF_LENGTH: m_object[0].UDF_Length = (int?)value; break;
                        case UDF_RANGEFROM: m_object[0].UDF_RangeFrom = (Decimal?)value; break;
                        case UDF_RANGETO: m_object[0].UDF_RangeTo = (Decimal?)value; break;
                        case UDF_STEPS: m_object[0].UDF_Steps = (int?)value; break;
                        case UDF_MASK: m_object[0].UDF_Mask = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                        case UDF_FORMAT: m_object[0].UDF_Format = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                        case UDF_DEFAULT: m_object[0].UDF_Default = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                        case UDF_VISIBLE: m_object[0].UDF_Visible = (bool?)value; break;
                        case UDF_READONLY: m_object[0].UDF_ReadOnly = (bool?)value; break;
                        case UDF_COLUMN_ID: m_object[0].UDF_Column_ID = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                        case UDF_DATASOURCE: m_object[0].UDF_DataSource = ValvaRiaBusiness.CoreLib.ToString(value, 255); break;
                        case UDF_ISSYSTEM: m_object[0].UDF_IsSystem = (bool?)value; break;
                        case UDF_SORTORDER: m_object[0].UDF_SortOrder = (int?)value; break;
                        case UDF_SYSDATA: m_object[0].UDF_SysData = (Decimal?)value; break;
                        case UDF_DELETED: m_object[0].UDF_Deleted = (DateTime?)value; break;
                        case UDF_TIMESTAMP: m_object[0].UDF_TimeStamp = (DateTime?)value; break;
                        default: throw new Exception("Error setting property field by name " + fieldName + " does not exist! Class MSecUdf");
                    }
                }
                catch (Exception err) { throw err; }
            }
        }

        #endregion

        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MSecUdf() : base(true)
        {
            m_object = null;
            m_object = new MSECUDF[1];
            m_object[0] = new MSECUDF();

            ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="obj">TORLATIX.ValvaRia.Data.EF object</param>
        public MSecUdf(MSECUDF obj)
            : base(false)
        {
            m_object = null;
            m_object = new MSECUDF[1];
            m_object[0] = obj;

            if (obj == null)
                ObjectState = new ObjectState(true, 0);
            else
            {
                if (EntityKey == null)
                    CreateEntityKey();
                ObjectState = new ObjectState(true, 1);
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="obj">TORLATIX.ValvaRia.Data.EF object set</param>
        public MSecUdf(MSECUDF[] obj)
            : base(false)
        {
            m_object = null;
            m_object = obj;
            if (obj == null)
                ObjectState = new ObjectState(true, 0);
            else
                ObjectState = new ObjectState(true, obj.Length);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="err">Exception</param>
        public MSecUdf(Exception err)
            : base(false)
        {
            m_object = null;
            m_object = new MSECUDF[1];
            m_object[0] = null;

            ObjectState = new ObjectState(err);
        }
        #endregion

        #region static methods

        /// <summary>
        /// Returns a TORLATIX.ValvaRia.Data.EF.MSECUDF[] array with mCount entries starting at mStart
        /// </summary>
        /// <param name="ent">Database context object</param>
        /// <param name="criteria">Where criterias</param>
        /// <param name="orderBy">Order by criterias</param>
        /// <param name="skip">skipping</param>
        /// <param name="take">record count, negative counts from the end</param>
        /// <returns>TORLATIX.ValvaRia.Data.EF.MSECUDF[] array</returns>
        public static MSECUDF[] MSECUDFS(WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
        {
            if (string.IsNullOrEmpty(orderBy) && (skip > 0 || take > 0))
                orderBy = SortOrderBy.Caption;

            string q = "";
            if (take < 0)
            {
                if (skip == take)
                    skip = take = 0;
                else
                    take *= -1;
                q += USING_ +
                       "SELECT TOP " + (take + skip) + " " +
                       SELECT_ + OBJECT_NAME + " AS T0 ";
                if (!string.IsNullOrEmpty(criteria))
                    q += WHERE_ + criteria + " ";
            }
            else
            {
                q +=
                    USING_ +
                    SELECT_ + OBJECT_NAME + " AS T0 ";
                if (!string.IsNullOrEmpty(criteria))
                    q += WHERE_ + criteria + " ";
                q += " ";
            }

            if (!string.IsNullOrEmpty(orderBy))
                q += ORDER_BY_ + orderBy;

            ObjectQuery<MSECUDF> result = new ObjectQuery<MSECUDF>(q, ent, BaseObjects.MergeOption);

            if (skip >= 0 && take > 0)
                return result.Skip(skip).Take(take).ToArray();
            else if (skip > 0)
                return result.Skip(skip).ToArray();
            else
                return result.ToArray();
        }

        /// <summary>
        /// Returns instance by PrimaryKey or null
        /// </summary>
        /// <param name="ent">Database context object</param>
        /// <param name="pk">Primary Key of MSecUdf</param>
        /// <returns>Instanciated entity class object</returns>
        public static MSECUDF FindByPK(WCMETAEntities ent, Guid pk)
        {
            object result = null;
            if (ent.TryGetObjectByKey(new EntityKey(ent.DefaultContainerName + "." + TABLE_NAME, UDF_PK, pk), out result))
                return (MSECUDF)result;
            return null;
        }

        /// <summary>
        /// Get the maximum SortOrder value in the database table MSECUDF
        /// </summary>
        /// <returns>Sorting order</returns>
        public static int MaxSortOrder(WCMETAEntities ent)
        {
            if (ent.MSECUDF.Top("1").Count() == 0)
            {
                return ent.MSECUDF.Count();
            }
            return ent.MSECUDF.Select(r => r.UDF_SortOrder).Max().GetValueOrDefault();
        }


        /// <summary>
        /// Count the records in table
        /// </summary>
        /// <param name="ent">Database context object</param>
        /// <param name="criteria">SQL where criterias</param>
        /// <returns>Number of records</returns>
        public static int Count(WCMETAEntities ent, string criteria)
        {
            string q = USING_ + "SELECT VALUE COUNT(T0." + UDF_PK + ") " + FROM_ + OBJECT_NAME + " AS T0 ";
            if (!string.IsNullOrEmpty(criteria))
                q += WHERE_ + criteria + " ";
            q += " ";

            ObjectQuery<int> result = new ObjectQuery<int>(q, ent, MergeOption.NoTracking);
            return result.ToArray()[0];
        }


        /// <summary>
        /// Instantiate new TORLATIX.ValvaRia.Business.MSecUdf from implicit conversion
        /// </summary>
        /// <param name="obj">Instance of  TORLATIX.ValvaRia.Data.EF.MSECUDF</param>
        /// <returns>Instance of TORLATIX.ValvaRia.Business.MSecUdf</returns>
        public static MSecUdf Cast(MSECUDF obj)
        {
            return new MSecUdf(obj);
        }

        #endregion

        #region helper methods

        /// <summary>
        /// Derived class will return type name 
        /// </summary>
        /// <returns>Entity class name</returns>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Derived class will return type name 
        /// </summary>
        /// <returns>Return type of this class</returns>
        public System.Type GetType()
        {
            return typeof(MSecUdf);
        }

        /// <summary>
        /// Returns all supported PropertyInfos 
        /// </summary>
        /// <returns>Array of PropertyInfos</returns>       
        public override PropertyInfo[] GetFieldProperties()
        {
            return typeof(MSECUDF).GetProperties().Where(r => r.Name.StartsWith("UDF_")).ToArray();          
        }

        private void CreateEntityKey()
        {
            EntityKey eKey = new EntityKey();
            eKey.EntityContainerName = typeof(WCMETAEntities).Name.ToString();
            eKey.EntitySetName = typeof(MSECUDF).Name;
            eKey.EntityKeyValues = new EntityKeyMember[] { new EntityKeyMember(UDF_PK, PrimaryKey) };
            EntityKey = eKey;
        }

        private static string FieldKey(string fieldName)
        {
            PropertyInfo pi = typeof(MSECUDF).GetProperties().FirstOrDefault(r => r.Name.StartsWith("UDF_") && string.Equals(r.Name, fieldName, StringComparison.OrdinalIgnoreCase));
            return pi != null ? pi.Name : fieldName;
        }

        internal override int MaxSortOrder(ObjectContext ent)
        {
            return MaxSortOrder((WCMETAEntities)ent);
        }

        #endregion

        #region defines

        public static class SortOrderBy
        {
            public const string Default = "T0." + UDF_SORTORDER;
            public const string Caption = "T0." + UDF_CAPTION;
        }

        #endregion

    }


}
