/*
 * Wraps one or more LSSUBX entity records in the BaseObjects business layer and reads and writes
 * them through an Entity Framework ObjectContext of type WCUSEREntities. Each instance holds an
 * array whose slot 0 is the current record. The typed properties and both indexers read and write
 * that slot, and most of them swallow failures so that a missing record yields a default value
 * instead of an exception. Static helpers build Entity SQL text from looked-up string fragments
 * plus caller criteria and ordering, run it as an ObjectQuery, and return an array, a single
 * record found by key, or a count. The entity key is rebuilt from the primary key whenever the key
 * is assigned, or when a record that has no key is wrapped.
 */
using System.Data.Entity;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Objects;
namespace TORLATIX.ValvaRia.Business
{
    #region Using Directives
    using System;
    using System.Linq;
    using System.Data;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Data.Entity.Core.EntityClient;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using System.Reflection;

    using TORLATIX.ValvaRia.Data.EF;
    #endregion
    
    /// <summary>
    /// Business class for LSSUBX objects
    /// </summary>
    [Serializable()]
    [DataContract()]
	[DefaultProperty("Name")]
    public sealed class LsSubX : BaseObjects
    {
        
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the LsSubX class.
        /// </summary>
        public LsSubX()
            : base(true)
        {
            m_object = null;
            
            // A one-slot array keeps the single-record case in the same shape as the array
            // constructor, so every member can address the record as slot 0.
            m_object = new LSSUBX[1];
        
            m_object[0] = new LSSUBX();
        
            // Setting ObjectState
            this.ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// Initializes a new instance of the LsSubX class.
        /// </summary>
        /// <param name="obj">LSSUBX object.</param>
        public LsSubX(LSSUBX obj)
            : base(false)
        {
            m_object = null;
            
            m_object = new LSSUBX[1];
        
            // The caller's record is stored as given, so changes made through this wrapper show up
            // on that same entity instance.
            m_object[0] = obj;
        
            // A null record gives a count of 0; the slot still exists but holds null, so Data
            // returns null and Found is false.
            if (obj == null)
                this.ObjectState = new ObjectState(true, 0);
            else
            {
                // A record without a key gets one built from its current OSX_PK value, so a
                // detached record can still be attached or compared by key.
                if(this.EntityKey == null) CreateEntityKey();
                this.ObjectState = new ObjectState(true, 1);
            }
        }


        /// <summary>
        /// Initializes a new instance of the LsSubX class.
        /// </summary>
        /// <param name="obj">LSSUBX[] object array.</param>
        public LsSubX(LSSUBX[] obj)
            : base(false)
        {
            m_object = null;
            
            // The array is kept by reference and the count is taken from its length. An empty
            // array gives a count of 0, and Data then hits an out-of-range index, which is caught,
            // so it returns null.
            m_object = obj;
            
            if (obj == null)
                this.ObjectState = new ObjectState(true, 0);
            else
                this.ObjectState = new ObjectState(true, obj.Length);
        }

        

        /// <summary>
        /// Initializes a new instance of the LsSubX class.
        /// </summary>
        /// <param name="err">Error message or Lazy load exception message.</param>
        public LsSubX(Exception err)
            : base(false)
        {
            m_object = null;
            
            // A single null slot lets the same slot-0 members run without throwing; they return
            // defaults such as Guid.Empty and null while ObjectState carries the error.
            m_object = new LSSUBX[1];
            m_object[0] = null;

            this.ObjectState = new ObjectState(err);
        }
        #endregion


        #region Constants
        /// <summary>
        /// "LsSubX"
        /// </summary>
        public const string OBJECT_NAME = "LsSubX";

        /// <summary>
        /// "LSSUBX"
        /// </summary>
        public const string TABLE_NAME = "LSSUBX";

        /// <summary>
        /// Get string constant "OSX_PK"
        /// </summary>
        public const string OSX_PK = "OSX_PK";

        /// <summary>
        /// Get string constant "OSX_SUBSCRIPTION_FK"
        /// </summary>
        public const string OSX_SUBSCRIPTION_FK = "OSX_Subscription_FK";

        /// <summary>
        /// Get string constant "OSX_LATERALSECTION_FK"
        /// </summary>
        public const string OSX_LATERALSECTION_FK = "OSX_LateralSection_FK";

        /// <summary>
        /// Get string constant "OSX_USER_REF"
        /// </summary>
        public const string OSX_USER_REF = "OSX_User_REF";

        /// <summary>
        /// Get string constant "OSX_TIMESTAMP"
        /// </summary>
        public const string OSX_TIMESTAMP = "OSX_TimeStamp";
        #endregion
        
        #region Variables
        /// <summary>
        /// Backing store for all records held by this wrapper; slot 0 is the record that every
        /// single-record member reads and writes, and further slots are reachable only through
        /// DataSet and Object.
        /// </summary>
        private LSSUBX[] m_object;
        #endregion

        #region Public Properties


        /// <summary>
        /// Name of object (LSSUBX).
        /// </summary>
        [DataMember()]
        public override string Name
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
            {
                // Returns the CLR name of the entity type rather than a stored value; assignments
                // to Name are ignored.
                return typeof(LSSUBX).Name;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { }
        }
        /// <summary>
        /// EntityGuid Guid for this object.
        /// <para>EntityName: LsSubX</para>
        /// </summary>
        [DataMember()]
        public override System.Guid? NameGuid
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
            {
                // Looks for a static field on the WCUSERGuid table class whose name equals Name;
                // its value is turned into text and parsed as a Guid.
                System.Reflection.FieldInfo fieldInfo = typeof(TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCUSERGuid).GetField(Name);

                // When no such field exists the result is null; a field whose text is not a valid
                // Guid makes the Guid constructor throw, and that is not caught here.
                if (fieldInfo != null)
                    return new Guid(fieldInfo.GetValue(typeof(TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCUSERGuid)).ToString());
                else
                    return null;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { }
        }

      
        /// <summary>
        /// Primary key. OSX_PK (uniqueidentifier).
        /// </summary>
        [DataMember()]
        public override Guid PrimaryKey
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
            {
                // A null array, an empty array or a null record in slot 0 all end in the catch, so
                // callers get Guid.Empty instead of an exception.
                try { return m_object[0].OSX_PK; }
                catch { }

                return Guid.Empty;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
                try 
                {
                    m_object[0].OSX_PK = value;
                    // The entity key embeds the primary key value, so it is rebuilt right after
                    // the key changes to keep the two in step; if slot 0 is null, both steps are
                    // skipped silently.
                    CreateEntityKey();
                }
                catch { }
                     
            }
        }

        /// <summary>
        /// EntityKey is a parameter on all objects in the EF framework.
        /// <para>EntityName: LsSubX</para>
        /// </summary>
        [DataMember()]
        [System.ComponentModel.Browsable(false)]
        public override EntityKey EntityKey
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
            {
                try { return m_object[0].EntityKey; }
                catch { }

                // Falls back to the base class key when slot 0 is missing or null.
                return base.EntityKey;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
                // Writing to a missing or null record is silently dropped, which also applies to
                // keys set by CreateEntityKey.
                try { m_object[0].EntityKey = value; }
                catch { }
            }
        }

        /// <summary>
        /// Gets sort order.
        /// <para>EntityName: LsSubX</para>
        /// </summary>
        [DataMember()]
        public override int SortOrder
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
            {
                try
                {
                    // Sort order is not stored for this table; the getter always reports 0 and
                    // assignments are ignored.
                    return 0;
                }
                catch(Exception) { return 0; }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { }
        }

        /// <summary>
        /// Gets system data.
        /// <para>EntityName: LsSubX</para>
        /// </summary>
        [DataMember()]
        public override decimal? SysData
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
            {
                try
                {
                    return null;
                }
                catch (Exception) { return null; }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { }
        }
        
        /// <summary>
        /// Gets bool value haing object been refreshed.
        /// <para>EntityName: LsSubX</para>
        /// </summary>
        [DataMember()]
        public override bool Found
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
            {
                // A record counts as found only when one is held and the base class does not mark
                // it as insertable, so a freshly built record is not reported as found until that
                // flag changes.
                return Data != null && !Insertable;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { base.Found = value; }
        }

        /// <summary>
        /// Time for newest lock on object.
        /// <para>EntityName: LsSubX</para>
        /// </summary>
        [DataMember()]
        public override DateTime? TimeStamp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
            {
                // Null is returned both when the stored timestamp is null and when there is no
                // record to read.
                try { return m_object[0].OSX_TimeStamp; }
                catch { }

                return null;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
                try { m_object[0].OSX_TimeStamp = value; }
                catch { }
            }
        }

        /// <summary>
        /// Returns the LSSUBX object.
        /// </summary>
        [DataMember()]
        public LSSUBX Data
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            get
            {
                try
                {
                    // A null array returns null, and an empty array throws an index error that the
                    // catch turns into null.
                    if (m_object != null)
                        return m_object[0];
                }
                catch { }

                return null;
            }
            
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    // Only slot 0 is replaced; ObjectState and the entity key are left as they
                    // were, and the write is dropped when the array is null or empty.
                    if (m_object != null)
                        m_object[0] = value;
                }
                catch { }
            }

           
        }

        [DataMember()]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.ReadOnly(true)]
        public override EntityState EntityState
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
            {
                // Reports the tracking state of the wrapped entity, falling back to the base value
                // when there is none; assignments are ignored.
                try { return m_object[0].EntityState; }
                catch { }

                return base.EntityState;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { }
        }

        [System.ComponentModel.Browsable(false)]
        public override object[] Object
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            get
            {
                // Hands out the backing array itself, so changes to its elements affect this
                // wrapper; assigning a new array through this property has no effect.
                return m_object;
            }
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Returns the LSSUBX object array.
        /// </summary>
        [DataMember()]
        public LSSUBX[] DataSet
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            get { return m_object; }
			
			// Replaces the whole backing array without recounting ObjectState, so the count may no
			// longer match the array's length.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_object = value; }
        }

        #endregion

        
        #region Public indexers
        public override object this[int fieldNo]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
            {
                // Field numbers are 1-based, from 1 to 5. The getter has no guard, so a null array
                // or a null record throws here, unlike the typed properties.
                switch (fieldNo)
                {
                    case 1: //OSX_PK
                        return m_object[0].OSX_PK;
                        
                    case 2: //OSX_Subscription_FK
                        return m_object[0].OSX_Subscription_FK;
                        
                    case 3: //OSX_LateralSection_FK
                        return m_object[0].OSX_LateralSection_FK;
                        
                    case 4: //OSX_User_REF
                        return m_object[0].OSX_User_REF;
                        
                    case 5: //OSX_TimeStamp
                        return m_object[0].OSX_TimeStamp;

                    // Any other number, such as 0 or 6, raises an exception whose message is built
                    // from two looked-up strings placed around the number.
                    default: throw new Exception(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(2934) + fieldNo.ToString() + e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(2980));
                }
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
                try
                {
                    switch (fieldNo)
                    {
                    case 1: //OSX_PK
                        // Unboxing needs the exact boxed type: OSX_PK and OSX_LateralSection_FK
                        // take a boxed Guid, and a null value or a different type throws. Fields
                        // 2, 4 and 5 accept null.
                        m_object[0].OSX_PK = (System.Guid)value;
                        break;
                        
                    case 2: //OSX_Subscription_FK
                        m_object[0].OSX_Subscription_FK = (System.Guid?)value;
                        break;
                        
                    case 3: //OSX_LateralSection_FK
                        m_object[0].OSX_LateralSection_FK = (System.Guid)value;
                        break;
                        
                    case 4: //OSX_User_REF
                        m_object[0].OSX_User_REF = (System.Guid?)value;
                        break;
                        
                    case 5: //OSX_TimeStamp
                        m_object[0].OSX_TimeStamp = (System.DateTime?)value;
                        break;

                    default: throw new Exception(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(2934) + fieldNo.ToString() + e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(2980));
                    }
                }
                catch (Exception ex) { throw ex; }
            }
        }

        public override object this[string fieldName]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
            {
                // Names are upper-cased before the comparison, so lookups ignore case; a null name
                // throws from ToUpper.
                string upperName = fieldName.ToUpper();

                if (upperName == e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(474040)) //OSX_PK
                    return m_object[0].OSX_PK;
                        
                if (upperName == e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(474056)) //OSX_Subscription_FK
                    return m_object[0].OSX_Subscription_FK;
                        
                if (upperName == e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(474098)) //OSX_LateralSection_FK
                    return m_object[0].OSX_LateralSection_FK;
                        
                if (upperName == e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(474144)) //OSX_User_REF
                    return m_object[0].OSX_User_REF;
                        
                if (upperName == e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(474172)) //OSX_TimeStamp
                    return m_object[0].OSX_TimeStamp;

                // An unknown name throws, with the given name placed between two looked-up message
                // fragments.
                throw new Exception(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(3692) + fieldName + e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(3736));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
                try
                {
                    // Matching works as in the getter, but the timestamp branch also accepts one
                    // extra looked-up name that the getter does not recognise.
                    string upperName = fieldName.ToUpper();

                    if (upperName == e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(474040)) //OSX_PK
                        m_object[0].OSX_PK = (System.Guid)value;
                        
                    else if (upperName == e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(474056)) //OSX_Subscription_FK
                        m_object[0].OSX_Subscription_FK = (System.Guid?)value;
                        
                    else if (upperName == e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(474098)) //OSX_LateralSection_FK
                        m_object[0].OSX_LateralSection_FK = (System.Guid)value;
                        
                    else if (upperName == e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(474144)) //OSX_User_REF
                        m_object[0].OSX_User_REF = (System.Guid?)value;
                        
                    else if (upperName == e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(474172) //OSX_TimeStamp
                          || upperName == e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(3768))
                        m_object[0].OSX_TimeStamp = (System.DateTime?)value;

                    else throw new Exception(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(3692) + fieldName + e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(3736));
                }
                catch (Exception ex) { throw ex; }
            }
        }
        #endregion
        
        #region Public Functions
        /// <summary>
        /// Returns a cached or stored array of LSSUBXs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static LSSUBX[] LSSUBXS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            // LINQ to Entities only allows Skip on sorted input, so a default ordering is put in
            // whenever paging is requested without one. For example, skip 0 and take 10 with an
            // empty orderBy still get an order clause.
            if (string.IsNullOrEmpty(orderBy) && (skip > 0 || take > 0))
                orderBy = e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(201914);

            string query = "";
            // The query starts from a fixed base text taken from the string lookup.
            query += e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(474202);

            // Caller criteria are placed between two looked-up fragments and are used as raw
            // Entity SQL text.
            if (!string.IsNullOrEmpty(criteria))
                query += e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(3940) + criteria + e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(662);

            if (!string.IsNullOrEmpty(orderBy))
                query += e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(4140) + orderBy;

            // Unlike Count, which fixes NoTracking, this query uses the static MergeOption member
            // that is in scope, so the tracking of returned entities follows that setting.
            ObjectQuery<LSSUBX> collection = new ObjectQuery<LSSUBX>(query, ent, MergeOption);

            // skip 20 with take 10 returns the 21st to 30th rows; skip 20 with take 0 returns
            // everything after the first 20; skip -1 with take 5 matches neither paging branch and
            // returns all rows.
            if (skip >= 0 && take > 0)
                return collection.Skip(skip).Take(take).ToArray(); 
            else if(skip > 0)
                return collection.Skip(skip).ToArray();
            else
                return collection.ToArray();
        }
        
        /// <summary>
        /// Returns a LSSUBX based on the given PK
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static LSSUBX FindByPK(WCUSEREntities ent, Guid pk)
        {
            object data = null;
            
            // The key combines a looked-up entity set name with the primary key member name used
            // by CreateEntityKey and the given value.
            EntityKey key = new EntityKey(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(474302), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(474040), pk);

            // TryGetObjectByKey first checks the context's tracked objects and then queries the
            // store. A miss returns null instead of throwing.
            if (ent.TryGetObjectByKey(key, out data))
                return (LSSUBX)data;

            return null;
        }

        /// <summary>
        /// Returns the last sort order in the LSSUBX table.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static int MaxSortOrder(WCUSEREntities ent)
        {
            return 0;
        }

        /// <summary>
        /// Returns the value last assigned to the count aggregate function on the LSSUBX table.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static int Count(WCUSEREntities ent, string criteria)
        {
            // The count query starts from its own looked-up base text, and criteria are wrapped in
            // the same way as in LSSUBXS.
            string query = e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(474348);

            if (!string.IsNullOrEmpty(criteria))
                query += e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(3940) + criteria + e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(662);
            
            // Counting only reads an aggregate, so no entities are tracked.
            ObjectQuery<int> collection = new ObjectQuery<int>(query, ent, MergeOption.NoTracking);

            // The aggregate query returns one row, and its first value is the count.
            return collection.ToArray()[0];
        }

        /// <summary>
        /// Returns an Business.LsSubX object based on Data.LSSUBX.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static LsSubX Cast(LSSUBX obj)
        {
            // A null record gives a wrapper whose ObjectState count is 0, as in the matching
            // constructor.
            return new LsSubX(obj);
        }

        /// <summary>
        /// Returns the name of the underlying LSSUBX type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string ToString()
        {
            return this.Name;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public new Type GetType()
        {
            // This hides object.GetType only when the call is made through a variable of type
            // LsSubX.
            return typeof(LsSubX);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override PropertyInfo[] GetFieldProperties()
        {
            // Only the LSSUBX properties whose names start with one looked-up prefix are returned,
            // which separates the column properties from the other members of the entity type.
            return typeof(LSSUBX).GetProperties().Where(r => r.Name.StartsWith(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(474476))).ToArray();
        }
        #endregion

        #region Private methods
       
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CreateEntityKey()
        {
            // The container name comes from the WCUSEREntities type and the set name from the
            // LSSUBX type name, so renaming either class changes the key that is built here.
            EntityKey key = new EntityKey();

            key.EntityContainerName = typeof(WCUSEREntities).Name.ToString();
            key.EntitySetName = typeof(LSSUBX).Name;
            // Reads the current PrimaryKey, so for a missing record the key holds Guid.Empty.
            key.EntityKeyValues = new EntityKeyMember[] { new EntityKeyMember(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(474040), PrimaryKey) };
            // Assigned through the EntityKey property, so the key lands on the record in slot 0,
            // or is dropped when that slot is null.
            this.EntityKey = key;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override int MaxSortOrder(System.Data.Entity.Core.Objects.ObjectContext ent)
        {
            // The base context is cast to WCUSEREntities; a context of any other type throws
            // InvalidCastException.
            return MaxSortOrder((WCUSEREntities)ent);
        }
        #endregion
    }
}
