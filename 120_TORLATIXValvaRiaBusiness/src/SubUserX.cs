/*
 * Wraps an array of SUBUSERX entity rows as a business object and exposes the first row's key,
 * timestamp and columns through overridden base properties and indexers. Most instance accessors
 * read or write m_object[0] and swallow exceptions, so a null or empty array gives defaults such
 * as Guid.Empty, null or the base value. Static helpers build Entity SQL text against a
 * WCUSEREntities context to load, count or look up rows, and Cast or the constructors wrap the
 * results. Setting PrimaryKey rebuilds the EntityKey through CreateEntityKey, which reads
 * PrimaryKey back, so the key must be written first.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization; 
using System.Security.Permissions;
using System.Data;
using System.ServiceModel;
using System.Reflection;
using Assembly = System.Reflection.Assembly;

using System.Data.Entity.Core.Objects;
using static TORLATIX.ValvaRia.Data.ValvaRiaData;
using static TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES;

 
using System.Data.Entity;
using System.Data.Entity.Core;
namespace TORLATIX.ValvaRia.Business 
{
    [Serializable()]
    [DataContract()]
    [DefaultProperty("Name")]
    public sealed class SubUserX : BaseObjects
    {
        #region Const

        public const string OBJECT_NAME = "SubUserX";
        public const string TABLE_NAME = "SUBUSERX";
        /// <summary>
        /// Column names used by the string indexer; both sides are upper-cased before comparing, so
        /// matching ignores case.
        /// </summary>
        public const string SUX_PK = "SUX_PK";
        public const string SUX_SUBSCRIPTION_FK = "SUX_Subscription_FK";
        public const string SUX_USER_REF = "SUX_User_REF";
        public const string SUX_TIMESTAMP = "SUX_TimeStamp";
        #endregion

        #region Member
        /// <summary>
        /// Index 0 is the current row used by every single-row accessor; depending on the
        /// constructor the array may be null, any length, or hold a null first element.
        /// </summary>
        private TORLATIX.ValvaRia.Data.EF.SUBUSERX[] m_object = null;
        [DataMember()]
        public override string Name { get { return typeof(TORLATIX.ValvaRia.Data.EF.SUBUSERX).Name; } set { } }
        [DataMember()]
        public override Guid? NameGuid
        {
            get
            {
                // Looks for a static field on WCUSERGuid named after the entity type name; if one
                // exists, its value's string form is parsed into a Guid, otherwise the result is
                // null.
                FieldInfo field = typeof(WCUSERGuid).GetField(Name);
                if (field != null) return new Guid(field.GetValue(typeof(WCUSERGuid)).ToString());
                return null;
            }
            set { }
        }
        /// <summary>
        /// Gets / sets the datasets EntityKey
        /// </summary>
        [Browsable(false), DataMember()]
        public override EntityKey EntityKey
        {
            get
            {
                try
                {
                    // A null array, an empty array or a null first row all end in the base class
                    // key instead of an exception.
                    return m_object[0].EntityKey;
                }
                catch { return base.EntityKey; }
            }
            set
            {
                try
                {
                    // With no first row the assignment fails and is silently dropped, leaving the
                    // key unchanged.
                    m_object[0].EntityKey = value;
                }
                catch { }
            }
        }
        /// <summary>
        /// Gets / sets the datasets EntityState
        /// </summary>
        [Browsable(false), ReadOnly(true), DataMember()]
        public override System.Data.Entity.EntityState EntityState
        {
            get
            {
                try
                {
                    // Falls back to the base state whenever there is no first row to ask.
                    return m_object[0].EntityState;
                }
                catch { return base.EntityState; }
            }
            set { }
        }
        /// <summary>
        /// Returns the Object as OBject, to access the Entity Object
        /// </summary>
        [Browsable(false)]
        public override object[] Object
        {
            get
            {
                return m_object;
            }
            set { }
        }
        /// <summary>
        /// Returns the row object or null
        /// </summary>
        [DataMember()]
        public TORLATIX.ValvaRia.Data.EF.SUBUSERX Data
        {
            get
            {
                try
                {
                    // Returns null for a null array, an empty array or a null first slot, because
                    // the index or null error is swallowed.
                    return m_object[0];
                }
                catch { return null; }
            }
            set
            {
                try
                {
                    // Ignored when the array is null or empty; it never grows the array.
                    m_object[0] = value;
                }
                catch { }
            }
        }
        /// <summary>
        /// Returns the entire row objects
        /// </summary>
        [DataMember()]
        public TORLATIX.ValvaRia.Data.EF.SUBUSERX[] DataSet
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

        #endregion

        #region BusinessProperties

        [DataMember()]
         public override Guid PrimaryKey
         {
             get
             {
                 try
                 {
                     // Guid.Empty signals that there is no row to read.
                     return m_object[0].SUX_PK;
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
                     m_object[0].SUX_PK = value;
                     // Rebuilds the EntityKey from the key just written; if the row is missing,
                     // the write above throws first and nothing is rebuilt.
                     CreateEntityKey();
                 }
                 catch { }
             }
         }
        [DataMember()]
        public override int SortOrder
         {
             get
             {
                 try
                 {
                    // Sort order is always 0 and the setter discards its value.
                    return 0;
                 }
                 catch(Exception) { return 0; }
             }
             set
             {
             }
         }
        [DataMember()]
        public override decimal? SysData
         {
             get
             {
                 try
                 {
                    // Always null; the setter discards its value.
                    return null;
                 }
                 catch(Exception) { return null; }
             }
             set
             {
             }
         }
        [DataMember()]
        public override bool Found
        {
            get
            {
                // Requires a loaded row and the object not being flagged Insertable; the value
                // stored by the setter in the base is never read here.
                return Data != null && !Insertable;   
            }
            set
            {
                base.Found = value;
            }
        }
        [DataMember()]
        public override DateTime? TimeStamp
         {
             get
             {
                 try
                 {
                     // Null either because the column is empty or because there is no row.
                     return m_object[0].SUX_TimeStamp;
                 }
                 catch { return null; } 
             }
             set
             {
                 try
                 {
                     m_object[0].SUX_TimeStamp = value;
                 }
                 catch { }
             }
         }

        public override object this[int fieldNo]
        {
            get
            {
                // Field numbers are 1-based in column order: 1 key, 2 subscription FK, 3 user
                // reference, 4 timestamp. Unlike the properties, a missing row throws here.
                switch (fieldNo)
                {
                    case 1: return m_object[0].SUX_PK;
                    case 2: return m_object[0].SUX_Subscription_FK;
                    case 3: return m_object[0].SUX_User_REF;
                    case 4: return m_object[0].SUX_TimeStamp;
                    default: throw new Exception("Field number " + fieldNo.ToString() + " does not exist");
                }
            }
            set
            {
                try
                {
                    switch (fieldNo)
                    {
                        // Fields 1 and 2 must receive a boxed Guid, so passing null fails on
                        // unboxing, while fields 3 and 4 also accept null.
                        case 1: m_object[0].SUX_PK = (Guid)value; break;
                        case 2: m_object[0].SUX_Subscription_FK = (Guid)value; break;
                        case 3: m_object[0].SUX_User_REF = (Guid?)value; break;
                        case 4: m_object[0].SUX_TimeStamp = (DateTime?)value; break;
                        default: throw new Exception("Field number " + fieldNo.ToString() + " does not exist");
                    }
                }
                catch (Exception err) { throw err; }
            }
        }
        public override object this[string fieldName]
        {
            get
            {
                // Matching ignores case, so "sux_pk" reads SUX_PK; a null fieldName throws before
                // any comparison.
                string field = fieldName.ToUpper();
                if (field == SUX_PK.ToUpper()) return m_object[0].SUX_PK;
                if (field == SUX_SUBSCRIPTION_FK.ToUpper()) return m_object[0].SUX_Subscription_FK;
                if (field == SUX_USER_REF.ToUpper()) return m_object[0].SUX_User_REF;
                if (field == SUX_TIMESTAMP.ToUpper()) return m_object[0].SUX_TimeStamp;
                throw new Exception("Field '" + fieldName + "' does not exist");
            }
            set
            {
                try
                {
                    string field = fieldName.ToUpper();
                    if (field == SUX_PK.ToUpper()) m_object[0].SUX_PK = (Guid)value;
                    else if (field == SUX_SUBSCRIPTION_FK.ToUpper()) m_object[0].SUX_Subscription_FK = (Guid)value;
                    else if (field == SUX_USER_REF.ToUpper()) m_object[0].SUX_User_REF = (Guid?)value;
                    else if (field == SUX_TIMESTAMP.ToUpper()) m_object[0].SUX_TimeStamp = (DateTime?)value;
                    else throw new Exception("Field '" + fieldName + "' does not exist");
                }
                catch (Exception err) { throw err; }
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// A new object gets one blank row and an ObjectState count of 1.
        /// </summary>
        public SubUserX() : base(true)
        {
            m_object = null;
            m_object = new TORLATIX.ValvaRia.Data.EF.SUBUSERX[1];
            m_object[0] = new TORLATIX.ValvaRia.Data.EF.SUBUSERX();
            ObjectState = new ObjectState(true, 1);
        }
        /// <summary>
        /// A null row still leaves a one-slot array holding null, but the state count is 0.
        /// </summary>
        public SubUserX(TORLATIX.ValvaRia.Data.EF.SUBUSERX obj) : base(false)
        {
            m_object = null;
            m_object = new TORLATIX.ValvaRia.Data.EF.SUBUSERX[1];
            m_object[0] = obj; 
            if (obj==null) ObjectState = new ObjectState(true, 0);
            else
            {
               // A row whose EntityKey is still null gets one built from its SUX_PK.
               if (EntityKey == null) CreateEntityKey();
                ObjectState = new ObjectState(true, 1);
            }

        }
        /// <summary>
        /// Keeps the caller's array as is, so changes through either reference are seen by both;
        /// the state count is its length, and no EntityKey is built.
        /// </summary>
        public SubUserX(TORLATIX.ValvaRia.Data.EF.SUBUSERX[] obj) : base(false)
        {
            m_object = null;
            m_object = obj;
            if (obj == null)  ObjectState = new ObjectState(true, 0);
            else ObjectState = new ObjectState(true, obj.Length);
        }
        /// <summary>
        /// Holds one null slot and records the error in ObjectState, so Data returns null and Found
        /// is false.
        /// </summary>
        public SubUserX(Exception err) : base(false)
        {
            m_object = null;
            m_object = new TORLATIX.ValvaRia.Data.EF.SUBUSERX[1];
            m_object[0] = null;
            ObjectState = new ObjectState(err);
        }

        #endregion
        #region Member

        /// <summary>
        /// Loads rows by inserting criteria and orderBy verbatim into Entity SQL, so both must be
        /// valid Entity SQL that refers to the alias SUBUSERX.
        /// </summary>
        public static TORLATIX.ValvaRia.Data.EF.SUBUSERX[] SUBUSERXS(TORLATIX.ValvaRia.Data.EF.WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            // Skip and Take need a defined order, so paging without one orders by the key.
            if (string.IsNullOrEmpty(orderBy) && (skip > 0 || take > 0)) orderBy = "SUX_PK";  
           string SUQL = ""; 
            SUQL += "SELECT VALUE SUBUSERX from  " + ent.SUBUSERX.EntitySet.Name + " as SUBUSERX ";
            if (!string.IsNullOrEmpty(criteria)) SUQL+=" WHERE " + criteria + " ";
            if (!string.IsNullOrEmpty(orderBy)) SUQL += " ORDER BY " + orderBy;

            // Rows are attached to the context using the shared merge option from BaseObjects.
            var result = new ObjectQuery<TORLATIX.ValvaRia.Data.EF.SUBUSERX>(SUQL, ent, BaseObjects.MergeOption); 
             
            // Example: skip 20 with take 10 returns rows 21 to 30; skip 5 with take 0 returns
            // everything after the fifth row; skip -1 with take 10 falls through to all rows,
            // ordered by SUX_PK.
            if (skip >= 0 && take > 0)  return result.Skip(skip).Take(take).ToArray(); 
            else if (skip > 0)  return result.Skip(skip).ToArray(); 
            return result.ToArray(); 
        }
        public static TORLATIX.ValvaRia.Data.EF.SUBUSERX FindByPK(TORLATIX.ValvaRia.Data.EF.WCUSEREntities ent, Guid pk)
        {
            object obj = null;
            // The key name is built as container name, a dot, then the entity set name.
            // TryGetObjectByKey looks in the context first and then in the store, and null means
            // no row has that key.
            if (ent.TryGetObjectByKey(new EntityKey(ent.SUBUSERX.EntitySet.EntityContainer.Name + "." + ent.SUBUSERX.EntitySet.Name, "SUX_PK", pk), out obj))
                return (TORLATIX.ValvaRia.Data.EF.SUBUSERX)obj;
            return null;
        }
         public static int MaxSortOrder(TORLATIX.ValvaRia.Data.EF.WCUSEREntities ent)
         {
             // Always 0, as instance SortOrder is.
             return 0;
         }
         public static int Count(TORLATIX.ValvaRia.Data.EF.WCUSEREntities ent, string criteria)
         {
             // Criteria are inserted as raw Entity SQL text, the same way as in SUBUSERXS.
             string SUQL = "SELECT VALUE Count(SUX_PK) from  " + ent.SUBUSERX.EntitySet.Name + " as SUBUSERX "; 
             if (!string.IsNullOrEmpty(criteria)) SUQL += " WHERE " + criteria + " ";
              
             // Runs without tracking and takes the single value the aggregate returns.
             ObjectQuery<int> query = new ObjectQuery<int>(SUQL, ent, MergeOption.NoTracking);
             return query.ToArray()[0];
         }

         public static SubUserX Cast(TORLATIX.ValvaRia.Data.EF.SUBUSERX obj)
         {
             return new SubUserX(obj);
         }
         public override string ToString()
         {
             return Name;
         }
        /// <summary>
        /// Hides object.GetType, so this version runs only when the call is made through a
        /// SubUserX-typed reference.
        /// </summary>
        public new Type GetType()
         {
             return typeof(SubUserX);
         }

        public override PropertyInfo[] GetFieldProperties()
        {
            // Lists the entity's public properties whose names start with SUX_, which are its
            // column properties.
            return typeof(TORLATIX.ValvaRia.Data.EF.SUBUSERX).GetProperties().Where(r => r.Name.StartsWith("SUX_")).ToArray();   
        }
        #endregion

        #region Private Member

        private void CreateEntityKey()
        {
            // The container name comes from the context type name, the set name from the entity
            // type name, and the key value from PrimaryKey. The result is assigned through the
            // EntityKey setter, which drops it silently when there is no row.
            var ek = new EntityKey();
            ek.EntityContainerName = typeof(TORLATIX.ValvaRia.Data.EF.WCUSEREntities).Name.ToString();
            ek.EntitySetName = typeof(TORLATIX.ValvaRia.Data.EF.SUBUSERX).Name;
            ek.EntityKeyValues = new[] { new EntityKeyMember("SUX_PK" , PrimaryKey) } ;
            EntityKey = ek;
        }

        internal override int MaxSortOrder(ObjectContext ent)
        {
            // Throws InvalidCastException when the context is not a WCUSEREntities.
            return MaxSortOrder((TORLATIX.ValvaRia.Data.EF.WCUSEREntities)ent);
        }
 
        #endregion

    }
}
