using System;
using System.Linq;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Data.Entity;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Objects.DataClasses;

using static TORLATIX.ValvaRia.Data.ValvaRiaData;
using static TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES;

using TORLATIX.ValvaRia.Data.EF;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Class SecSubX
    /// </summary>
    [Serializable]
    [DefaultProperty("Name")]
    [DataContract]
    public sealed class SecSubX : BaseObjects
    {

        
#region BaseObject members

        public const string OBJECT_NAME = "SecSubX";

        #region IWC4objects members

        /// <summary>
        /// Gets the name of the object.
        /// </summary>
        /// <value>The name of the object.</value>
        [DataMember]
        public override string Name
        {
            get { return typeof(SECSUBX).Name; }
            set { }
        }

        #endregion



#endregion BaseObject members

#region EntityFramework members


        public const string TABLE_NAME = "SECSUBX";

        // FIELDS
        public const string OSX_PK = "OSX_PK";
        /// <summary>The column paged reads are ordered by when no order is given.</summary>
        private const string COL_NAME = "T0." + OSX_PK;
        public const string OSX_SUBSCRIPTION_FK = "OSX_Subscription_FK";
        public const string OSX_SECTION_FK = "OSX_Section_FK";
        public const string OSX_USER_REF = "OSX_User_REF";
        public const string OSX_TIMESTAMP = "OSX_TimeStamp";

        // LOCAL field for object
        private SECSUBX[] m_object;

#region ObjJEDINSTVE members

        
        /// <summary>
        /// Guid from ValvaRiaData object
        /// Refrence to ValvaRiaData4 object table Column name
        /// </summary>
        [DataMember]
        public override Guid? NameGuid
        {
            get
            {
                FieldInfo w = typeof(WCUSERGuid).GetField(this.Name);
                if (w!=null)
                    return new Guid(w.GetValue(typeof(WCUSERGuid)).ToString());
                else
                    return null;
            }
            set { }
        }

#endregion ObjectJEDINSTVE


        /// <summary>
        /// Object uniqe Entity Key
        /// </summary>
        [DataMember]
        [Browsable(false)]
        public override System.Data.Entity.Core.EntityKey EntityKey
        {
            get
            {
                try
                {
                    return m_object[0].EntityKey;
                }
                catch
                {
                    return base.EntityKey;
                };
            }
            set
            {
                try
                {
                    m_object[0].EntityKey = value;
                }
                catch
                {
                    ;
                }
            }
        }

        [DataMember]
        [Browsable(false)]
        [ReadOnly(true)]
        public override System.Data.Entity.EntityState EntityState
        {
            get
            {
                try
                {
                    return m_object[0].EntityState;
                }
                catch
                {
                    return base.EntityState;
                };
            }
            set
            {
            }
        }


        /// <summary>
        /// Returns the raw object as an instance of object[]. 
        /// </summary>
        [Browsable(false)]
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
        /// Returns the raw object as an instance of SECSUBX. 
        /// </summary>
        [DataMember]
        public SECSUBX Data
        {
            get
            {
                try
                {
                    if (m_object != null) return m_object[0];
                }
                catch
                {
                    ;
                }
                return null;
            }
            set
            {
                try
                {
                    if (m_object != null) m_object[0] = value;
                }
                catch
                {
                    ;
                }
            }
        }

        /// <summary>
        /// Returns the raw object as an array of instances of SECSUBX. 
        /// </summary>
        [DataMember]
        public SECSUBX[] DataSet
        {
            get
            {
                return m_object;
            }
            set
            {
                m_object = value;
            }
        }

        /// <summary>
        /// Gets or sets the primary key of the database object
        /// </summary>
        /// <value>The Primary Key of the database object</value>
        [DataMember]
        public override Guid PrimaryKey
        {
            get
            {
                try
                {
                    return m_object[0].OSX_PK;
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
                    m_object[0].OSX_PK = value;
                    CreateEntityKey();
                }
                catch
                {
                    ;
                }
            }
        }

        [DataMember]
        public override int SortOrder
        {
            get
            {
                try
                {
                    return 0;
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            set
            {
            }
        }


        /// <summary>
        /// Gets or sets the system data.
        /// </summary>
        /// <value>The system data.</value>
        [DataMember]
        public override decimal? SysData
        {
            get {
                try
                {
                    return null ;
                }
                catch (Exception)
                {
                    return null;
                }
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets ot sets found status
        /// </summary>
        [DataMember]
        public override bool Found
        {

            get
            {
                // Jos go nismo vkljucili (insertable) to je zato da se morremo izogniti negativnim recorsetom v Adapter objektu!
                return Data != null && !Insertable;
            }
            set
            {
                base.Found = value;
            }
        }

        /// <summary>
        /// Gets or sets the time stamp.
        /// </summary>
        /// <value>The time stamp.</value>
        [DataMember]
        public override DateTime? TimeStamp
        {
            get
            {
                try
                {
                    return m_object[0].OSX_TimeStamp;
                }
                catch
                {
                    return null;
                }
            }
            set
            {
                try
                {
                    m_object[0].OSX_TimeStamp = value;
                }
                catch
                {
                }
            }
        }

        public override object this[int fieldNo]
        {
            get
            {
                switch (fieldNo)
                {
                    case 1 : return m_object[0].OSX_PK;
                    case 2 : return m_object[0].OSX_Subscription_FK;
                    case 3 : return m_object[0].OSX_Section_FK;
                    case 4 : return m_object[0].OSX_User_REF;
                    case 5 : return m_object[0].OSX_TimeStamp;
                 default: throw new Exception("Indeks (fieldNo)" + fieldNo.ToString() + " ni v mnozici SecSub objeka.");
                }
            }
            set
            {
                try
                {
                    switch (fieldNo)
                    {
                        case 1 : m_object[0].OSX_PK = (Guid) value; break;
                        case 2 : m_object[0].OSX_Subscription_FK = (Guid?) value; break;
                        case 3 : m_object[0].OSX_Section_FK = (Guid) value; break;
                        case 4 : m_object[0].OSX_User_REF = (Guid?) value; break;
                        case 5 : m_object[0].OSX_TimeStamp = (DateTime?) value; break;
                     default: throw new Exception("Indeks (fieldNo)" + fieldNo.ToString() + " ni v mnozici SecSub objeka.");
                    }
                }
                catch (Exception ex)
                {
                    throw (ex);
                }
            }
        }

        public override object this[string fieldName]
        {
            get
            {
                switch (NormalizeFieldName(fieldName))
                {
                    case OSX_PK : return m_object[0].OSX_PK;
                    case OSX_SUBSCRIPTION_FK : return m_object[0].OSX_Subscription_FK;
                    case OSX_SECTION_FK : return m_object[0].OSX_Section_FK;
                    case OSX_USER_REF : return m_object[0].OSX_User_REF;
                    case OSX_TIMESTAMP : return m_object[0].OSX_TimeStamp;
                }
                throw new Exception("Field '" + fieldName + "' not in " + OBJECT_NAME + " Object");
            }
            set
            {
                try
                {
                    switch (NormalizeFieldName(fieldName))
                    {
                        case OSX_PK : m_object[0].OSX_PK = (Guid) value; break;
                        case OSX_SUBSCRIPTION_FK : m_object[0].OSX_Subscription_FK = (Guid?) value; break;
                        case OSX_SECTION_FK : m_object[0].OSX_Section_FK = (Guid) value; break;
                        case OSX_USER_REF : m_object[0].OSX_User_REF = (Guid?) value; break;
                        case OSX_TIMESTAMP : m_object[0].OSX_TimeStamp = (DateTime?) value; break;
                        default: throw new Exception("Field '" + fieldName + "' not in " + OBJECT_NAME + " Object");
                    }
                }
                catch (Exception ex)
                {
                    throw (ex);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SecSubX"/> object.
        /// </summary>

        public SecSubX()
            : base(true)
        {

            m_object = null;

            m_object = new SECSUBX[1];

            m_object[0] = new SECSUBX();

            this.ObjectState = new ObjectState(true, 1);
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="SecSubX"/> obj object.
        /// </summary>
        /// <param name="obj">The SECSUBX object.</param>
        public SecSubX(SECSUBX obj)
            : base(false)
        {

            m_object = null;

            m_object = new SECSUBX[1];

            m_object[0] = obj;
            if (obj == null)
                this.ObjectState = new ObjectState(true, 0);
            else
            {
                if (EntityKey == null) CreateEntityKey();
                this.ObjectState = new ObjectState(true, 1);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SecSubX"/> obj object constructed from array of objects
        /// </summary>
        /// <param name="obj">The SECSUBX[] object.</param>
        public SecSubX(SECSUBX[] obj)
            : base(false)
        {

            m_object = null;

            m_object = obj;

            if (obj == null)
            {
                this.ObjectState = new ObjectState(true, 0);
            }
            else
            {
                this.ObjectState = new ObjectState(true, obj.Length);
            }
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="SecSubX"/> obj obj failed constructor
        /// </summary>
        /// <param name="err"> Prior error TO FOLLOW</param>
        public SecSubX(Exception err)
            : base(false)
        {

            m_object = null;

            m_object = new SECSUBX[1];

            m_object[0] = null;

            this.ObjectState = new ObjectState(err);

        }


        #region STATIC ENTITY FRAMEWORK methods

        /// <summary>
        /// Gets the SECSUBX records matching the criteria.
        /// </summary>
        /// <returns></returns>
        public static SECSUBX[] SECSUBXS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            if (String.IsNullOrEmpty(orderBy) && (skip > 0 || take > 0)) orderBy = COL_NAME;

            string query = default(string);
            query += "SELECT VALUE Slj FROM " + ent.DefaultContainerName + "." + "SECSUBX AS Slj WHERE 1=1 ";
            if (!string.IsNullOrEmpty(criteria))
                query += " AND " + criteria + "";
            if (!string.IsNullOrEmpty(orderBy))
                query += " ORDER BY " + orderBy;

            ObjectQuery<SECSUBX> osq = new ObjectQuery<SECSUBX>(query, ent, BaseObjects.MergeOption);
            if (skip >= 0 && take > 0)
            {
                return (osq.Skip(skip).Take(take).ToArray());
            }
            else if (skip > 0)
            {
                return osq.Skip(skip).ToArray();
            }
            else
                return (osq.ToArray());

        }

        /// <summary>
        /// Finds record by specifed format primary key value.
        /// </summary>
        /// <param name="ent">EF model</param>
        /// <param name="pk"> Primari Key in form of ValvaRia primary key</param>
        /// <returns></returns>
        public static SECSUBX FindByPK(WCUSEREntities ent, Guid pk)
        {
            // Create the key for the SECSUBX we are looking for.
            object obj = null;
            if (ent.TryGetObjectByKey(new EntityKey("WCUSEREntities.SECSUBX", "OSX_PK",
                pk), out obj))
            {
                return (SECSUBX)obj;
            }
            else
            {
                // Object with the specified EntityKey could not be found.
                return null;
            }
        }

        public static int MaxSortOrder(WCUSEREntities ent)
        {
            return 0;
        }

        /// <summary>
        /// Stejej recordo v bazi
        /// </summary>
        /// <param name="ent"></param>
        /// <returns></returns>
        /// 
        public static int Count(WCUSEREntities ent, string criteria)
        {
            string query = "SELECT VALUE COUNT(Slj.OSX_PK) FROM " + ent.DefaultContainerName + "." + "SECSUBX AS Slj";
            if (!string.IsNullOrEmpty(criteria))
                query += " WHERE " + criteria + "";

            ObjectQuery<int> osq = new ObjectQuery<int>(query, ent, MergeOption.NoTracking);
            return osq.ToArray()[0];
        }


        public static SecSubX Cast(SECSUBX obj)
        {
            return new SecSubX(obj);
        }

        #endregion STATIC ENTITY FRAMEWORK methods


        /// <summary>
        /// Gives the string representation of SecSubX object
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Gets the type of the SecSubX object.
        /// </summary>
        /// <returns></returns>
        public new System.Type GetType()
        {
            return typeof(SecSubX);
        }


        /// <summary>
        /// Gets the collection of field properties.
        /// </summary>
        /// <returns></returns>
        public override PropertyInfo[] GetFieldProperties()
        {
            PropertyInfo[] p = typeof(SECSUBX).GetProperties();

            return p.Where(r => r.Name.StartsWith("OSX")).ToArray();
        }

#region <<<<<<<<<<<<<< PRIVATE METHODS >>>>>>>>>>>>>

        /// <summary>
        /// Helper function to create a new EntityKey for the object.
        /// </summary>
        private void CreateEntityKey()
        {
            EntityKey newKey = new EntityKey();
            newKey.EntityContainerName = typeof(WCUSEREntities).Name.ToString();
            newKey.EntitySetName = typeof(SECSUBX).Name;
            newKey.EntityKeyValues = new EntityKeyMember[] {
                            new EntityKeyMember("OSX_PK", this.PrimaryKey)
                        };

            EntityKey = newKey;

        }

        /// <summary>
        /// Maps a field name in any letter case to its field constant.
        /// </summary>
        private static string NormalizeFieldName(string fieldName)
        {
            foreach (string field in new string[] { OSX_PK, OSX_SUBSCRIPTION_FK, OSX_SECTION_FK, OSX_USER_REF, OSX_TIMESTAMP })
                if (string.Equals(field, fieldName, StringComparison.OrdinalIgnoreCase)) return field;
            return fieldName.ToUpper();
        }

        internal override int MaxSortOrder(ObjectContext ent)
        {
            return MaxSortOrder((WCUSEREntities)ent);
        }

#endregion <<<<<<<<<<<<<< PRIVATE METHODS >>>>>>>>>>>>>

#endregion EntityFramework members
    }//eoc

}//eons
