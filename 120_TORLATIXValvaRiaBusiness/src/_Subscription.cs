/*
 * Wraps the Entity Framework SUBSCRIPTION entity in a BaseObjects business object, and supplies
 * static Entity SQL queries over the SUBSCRIPTION set. An instance holds an array of entities in
 * m_object. The single-record properties and both indexers read and write only its first element,
 * while DataSet exposes the whole array. Most accessors catch the exceptions raised when the array
 * or its first element is null and fall back to a default or a base value. Fields are reached by a
 * 1-based number or by a column name that FieldKey matches without regard to case. Setting
 * PrimaryKey rebuilds the entity key from the new value.
 */
using System.Data.Entity;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Objects;
namespace TORLATIX.ValvaRia.Business
{
	using System;
	using System.Linq;
	using System.Data;
	using System.ComponentModel;
	using System.Runtime.Serialization;
    using System.Reflection;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.Objects.DataClasses;
    using TORLATIX.ValvaRia.Data.EF;
    using static TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES;
	
	/// <summary>
	/// Table Object Class for Subscriptions.
	/// </summary>
	[Serializable]
    [DataContract()]
	[DefaultProperty("Name")]
	public sealed class _Subscription : BaseObjects
	{
		/// <summary>
		/// OBJECT_NAME and TABLE_NAME are plain string constants; Name below does not use them, and
		/// instead returns the entity type's name.
		/// </summary>
		public const string OBJECT_NAME = "_Subscription";
		public const string TABLE_NAME = "SUBSCRIPTION";

		/// <summary>
		/// Canonical column names. FieldKey maps any casing of a name onto one of these, so the
		/// string indexer's case labels match whatever case the caller uses.
		/// </summary>
		public const string SUB_PK = "SUB_PK";
        public const string SUB_KEY = "SUB_Key";
        public const string SUB_TYPE = "SUB_Type";
        public const string SUB_DESCRIPTION = "SUB_Description";
        public const string SUB_VERSION = "SUB_Version";
        public const string SUB_STARTDATE = "SUB_StartDate";
        public const string SUB_ENDDATE = "SUB_EndDate";
        public const string SUB_RELEASEDBY = "SUB_ReleasedBy";
        public const string SUB_RENEWEDON = "SUB_RenewedOn";
        public const string SUB_RENEWEDBY = "SUB_RenewedBy";
        public const string SUB_INSPNAME = "SUB_InspName";
        public const string SUB_WEBLINK = "SUB_WebLink";
		public const string SUB_SORTORDER = "SUB_SortOrder";
		public const string SUB_SYSDATA = "SUB_SysData";
		public const string SUB_DELETED = "SUB_Deleted";
		public const string SUB_TIMESTAMP = "SUB_TimeStamp";

		/// <summary>
		/// The order here matches the numeric indexer: position 0 (SUB_PK) is field number 1, and
		/// position 15 (SUB_TimeStamp) is field number 16. FieldKey searches this array to restore
		/// a name's canonical casing.
		/// </summary>
		private static readonly string[] FieldNames = { SUB_PK, SUB_KEY, SUB_TYPE, SUB_DESCRIPTION, SUB_VERSION, SUB_STARTDATE, SUB_ENDDATE, SUB_RELEASEDBY, SUB_RENEWEDON, SUB_RENEWEDBY, SUB_INSPNAME, SUB_WEBLINK, SUB_SORTORDER, SUB_SYSDATA, SUB_DELETED, SUB_TIMESTAMP };

		/// <summary>
		/// Backing store for every accessor. It holds one element for a single record, or the
		/// caller's whole array when built from SUBSCRIPTION[]. It may be null, or hold a null
		/// first element.
		/// </summary>
		private SUBSCRIPTION[] m_object;

        #region *** BaseObject Members ***
        [DataMember()]
        public override string Name
        {
            // Returns the entity type's name, "SUBSCRIPTION", not the object's name. Assignments
            // are ignored.
            get { return typeof(TORLATIX.ValvaRia.Data.EF.SUBSCRIPTION).Name; }
            set { }
        }
        [DataMember()]
        public override Guid? NameGuid
        {
            get
            {
                // Looks for a static field on WCUSERGuid named after Name and parses its value as
                // a Guid. If there is no such field, the result is null; if the value does not
                // parse, the Guid constructor throws.
                FieldInfo fi = typeof(WCUSERGuid).GetField(Name);
                if (fi != null) return new Guid(fi.GetValue(typeof(WCUSERGuid)).ToString());
                else return null;
            }
            set { }
        }
        [Browsable(false), DataMember()]
		public override EntityKey EntityKey
		{
			get 
			{
                // An exception here (a null array or a null element) is swallowed, and the base
                // class key is returned instead.
                try { return m_object[0].EntityKey; }
                catch { }
                return base.EntityKey;
			}
			set
			{
                try { m_object[0].EntityKey = value; }
                catch {}
			}
		}
        [ReadOnly(true), Browsable(false), DataMember()]
		public override EntityState EntityState
		{
			get 
			{
                try { return m_object[0].EntityState; }
                catch{ }
                return base.EntityState;
			}
            set { }
		}
		[Browsable(false)]
		public override object[] Object
		{
			// Returns the same array reference, so changes made through it reach this object. The
			// setter ignores its value; DataSet is the way to replace the array.
			get { return m_object; }
            set{ }
        }
		[DataMember()]
		public SUBSCRIPTION Data
		{
			get 
			{
                // Returns null both when m_object is null and when the element is null. An empty
                // array throws IndexOutOfRange, which is caught and also gives null.
                try { if(m_object != null) return m_object[0]; }
                catch {}
                return null;
            }
			set 
			{
                try { if (m_object != null) m_object[0] = value; }
                catch {} 
            }
		}
		[DataMember()]
		public SUBSCRIPTION[] DataSet
		{
			// Replaces the whole array without touching ObjectState, so a count set by a
			// constructor is not updated here.
			get {return m_object;}
			set	{m_object = value;}
		}
        [DataMember()]
        public override Guid PrimaryKey
        {
            get
            {
                // Gives Guid.Empty when there is no first entity.
                try { return m_object[0].SUB_PK; }
                catch { }
                return Guid.Empty;
            }
            set
            {
                try
                {
                    // The key must be written before CreateEntityKey runs, because that method
                    // reads PrimaryKey to build the EntityKey.
                    m_object[0].SUB_PK = value;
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
				// Casting a null SUB_SortOrder to int throws; the catch turns this into 0, as it
				// does for a missing entity.
				try {return (int)m_object[0].SUB_SortOrder; }
				catch(Exception){}
				return 0;
			}
			// Unlike the getter, this setter is unguarded, so it throws when m_object or its first
			// element is null.
			set{	m_object[0].SUB_SortOrder = value;}
		}
		[DataMember()]
		public override decimal? SysData
		{
			get 
			{
				try 
				{
					// A null value makes .Value throw, and the catch then returns null. A missing
					// entity and a null column therefore give the same result.
					decimal? sysData = m_object[0].SUB_SysData;
					return (decimal?)(sysData.Value);
				}
				catch(Exception){}
				decimal? sysdataTemp = null;
				return sysdataTemp;
			}
			set{m_object[0].SUB_SysData = value;}
		}
		[DataMember()]
		public override DateTime? Deleted
		{
			get 
			{
                try { return m_object[0].SUB_Deleted; }
                catch { }
                DateTime? dtime = (DateTime?)null;
                return dtime;
			}
			set 
			{
				try
				{
					m_object[0].SUB_Deleted = value;
				}
				catch {}
			}
		}
		[DataMember()]
		public override bool Found 
        { 
            // Found is the result of Data and Insertable together. The setter stores the value in
            // the base class, but this getter never reads it back.
            get 
            { 
                // check that the data is a record, not an insert object
                // based on whatever insertable rules
                return ((this.Data != null) && (!Insertable));
            } 
            set { base.Found = value;} 
        }
		[DataMember()]
		public override DateTime? TimeStamp
		{
			get
			{
				try{ return m_object[0].SUB_TimeStamp;}
				catch{}
				DateTime? dtTemp = null;
				return dtTemp;
			}
			set
			{
				try
				{
					m_object[0].SUB_TimeStamp = value;
				}
				catch {}
			}
		}

        /// <summary>
        /// Numbers run from 1 to 16, following the order of FieldNames. The getter has no try
        /// block, so a null entity raises NullReferenceException to the caller.
        /// </summary>
        public override object this[int fieldNo]
        {
            get
            {
                switch (fieldNo)
                {
                    case 1: return m_object[0].SUB_PK;
                    case 2: return m_object[0].SUB_Key;
                    case 3: return m_object[0].SUB_Type;
                    case 4: return m_object[0].SUB_Description;
                    case 5: return m_object[0].SUB_Version;
                    case 6: return m_object[0].SUB_StartDate;
                    case 7: return m_object[0].SUB_EndDate;
                    case 8: return m_object[0].SUB_ReleasedBy;
                    case 9: return m_object[0].SUB_RenewedOn;
                    case 10: return m_object[0].SUB_RenewedBy;
                    case 11: return m_object[0].SUB_InspName;
                    case 12: return m_object[0].SUB_WebLink;
                    case 13: return m_object[0].SUB_SortOrder;
                    case 14: return m_object[0].SUB_SysData;
                    case 15: return m_object[0].SUB_Deleted;
                    case 16: return m_object[0].SUB_TimeStamp;

                    // Number 0, negative numbers and numbers above 16 all end here and throw.
                    default: throw (new Exception("Invalid field number: " + fieldNo.ToString() + " for " + this.GetType().Name));
                }
            }
            set
            {
                try
                {
                    switch (fieldNo)
                    {
                        case 1: m_object[0].SUB_PK = (Guid)value; break;
                        // Each text column goes through CoreLib.ToString with its own length
                        // argument: 100 for key, 10 for type, 200 for description, 20 for version,
                        // 50 for renewed-by, 100 for the name column and 255 for the link. The
                        // other columns are cast directly, so a value of the wrong type, or null
                        // for SUB_PK, throws InvalidCastException.
                        case 2: m_object[0].SUB_Key = ValvaRiaBusiness.CoreLib.ToString(value, 100); break;
                        case 3: m_object[0].SUB_Type = ValvaRiaBusiness.CoreLib.ToString(value, 10); break;
                        case 4: m_object[0].SUB_Description = ValvaRiaBusiness.CoreLib.ToString(value, 200); break;
                        case 5: m_object[0].SUB_Version = ValvaRiaBusiness.CoreLib.ToString(value, 20); break;
                        case 6: m_object[0].SUB_StartDate = (DateTime?)value; break;
                        case 7: m_object[0].SUB_EndDate = (DateTime?)value; break;
                        case 8: m_object[0].SUB_ReleasedBy = (byte[])value; break;
                        case 9: m_object[0].SUB_RenewedOn = (DateTime?)value; break;
                        case 10: m_object[0].SUB_RenewedBy = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                        case 11: m_object[0].SUB_InspName = ValvaRiaBusiness.CoreLib.ToString(value, 100); break;
                        case 12: m_object[0].SUB_WebLink = ValvaRiaBusiness.CoreLib.ToString(value, 255); break;
                        case 13: m_object[0].SUB_SortOrder = (int?)value; break;
                        case 14: m_object[0].SUB_SysData = (decimal?)value; break;
                        case 15: m_object[0].SUB_Deleted = (DateTime?)value; break;
                        case 16: m_object[0].SUB_TimeStamp = (DateTime?)value; break;
                        default: throw (new Exception("Invalid field number: " + fieldNo.ToString() + " for " + this.GetType().Name));
                    }
                }
                catch(Exception e)
                { throw e; }
            }
        }

        /// <summary>
        /// Same fields as the numeric indexer, looked up by name. For example, "sub_key" becomes
        /// "SUB_KEY" in FieldKey, matches "SUB_Key" in FieldNames, and hits the SUB_KEY case.
        /// </summary>
        public override object this[string fieldName]
        {
            get
            {
                switch (FieldKey(fieldName))
                {
                    case SUB_PK: return m_object[0].SUB_PK;
                    case SUB_KEY: return m_object[0].SUB_Key;
                    case SUB_TYPE: return m_object[0].SUB_Type;
                    case SUB_DESCRIPTION: return m_object[0].SUB_Description;
                    case SUB_VERSION: return m_object[0].SUB_Version;
                    case SUB_STARTDATE: return m_object[0].SUB_StartDate;
                    case SUB_ENDDATE: return m_object[0].SUB_EndDate;
                    case SUB_RELEASEDBY: return m_object[0].SUB_ReleasedBy;
                    case SUB_RENEWEDON: return m_object[0].SUB_RenewedOn;
                    case SUB_RENEWEDBY: return m_object[0].SUB_RenewedBy;
                    case SUB_INSPNAME: return m_object[0].SUB_InspName;
                    case SUB_WEBLINK: return m_object[0].SUB_WebLink;
                    case SUB_SORTORDER: return m_object[0].SUB_SortOrder;
                    case SUB_SYSDATA: return m_object[0].SUB_SysData;
                    case SUB_DELETED: return m_object[0].SUB_Deleted;
                    case SUB_TIMESTAMP: return m_object[0].SUB_TimeStamp;

                    // An unknown name comes back from FieldKey uppercased, matches no case and
                    // lands here. The message shows the name as the caller passed it.
                    default: throw (new Exception("Invalid field name: " + fieldName + " for " + this.GetType().Name)); 
                }            
            }
            set
            {
                try
                {
                    switch (FieldKey(fieldName))
                    {
                        case SUB_PK: m_object[0].SUB_PK = (Guid)value; break;
                        case SUB_KEY: m_object[0].SUB_Key = ValvaRiaBusiness.CoreLib.ToString(value, 100); break;
                        case SUB_TYPE: m_object[0].SUB_Type = ValvaRiaBusiness.CoreLib.ToString(value, 10); break;
                        case SUB_DESCRIPTION: m_object[0].SUB_Description = ValvaRiaBusiness.CoreLib.ToString(value, 200); break;
                        case SUB_VERSION: m_object[0].SUB_Version = ValvaRiaBusiness.CoreLib.ToString(value, 20); break;
                        case SUB_STARTDATE: m_object[0].SUB_StartDate = (DateTime?)value; break;
                        case SUB_ENDDATE: m_object[0].SUB_EndDate = (DateTime?)value; break;
                        case SUB_RELEASEDBY: m_object[0].SUB_ReleasedBy = (byte[])value; break;
                        case SUB_RENEWEDON: m_object[0].SUB_RenewedOn = (DateTime?)value; break;
                        case SUB_RENEWEDBY: m_object[0].SUB_RenewedBy = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                        case SUB_INSPNAME: m_object[0].SUB_InspName = ValvaRiaBusiness.CoreLib.ToString(value, 100); break;
                        case SUB_WEBLINK: m_object[0].SUB_WebLink = ValvaRiaBusiness.CoreLib.ToString(value, 255); break;
                        case SUB_SORTORDER: m_object[0].SUB_SortOrder = (int?)value; break;
                        case SUB_SYSDATA: m_object[0].SUB_SysData = (decimal?)value; break;
                        case SUB_DELETED: m_object[0].SUB_Deleted = (DateTime?)value; break;
                        case SUB_TIMESTAMP: m_object[0].SUB_TimeStamp = (DateTime?)value; break;

                        default: throw (new Exception("Invalid field name: " + fieldName + " for " + this.GetType().Name));
                    }
                }
                catch (Exception e)
                { throw e; }
            }
        }
        #endregion

        #region *** Contructors ***
        /// <summary>
        /// Builds a new, empty entity to insert, with a record count of 1.
        /// </summary>
        public _Subscription() : base(true)
        {
            m_object = null;
            m_object = new SUBSCRIPTION[1];
            m_object[0] = new SUBSCRIPTION();
			ObjectState = new ObjectState(true, 1);
		}
		/// <summary>
		/// A null entity gives a record count of 0. Otherwise an entity key is built from SUB_PK if
		/// the entity has none.
		/// </summary>
		public _Subscription(SUBSCRIPTION obj) : base(false)
		{
			m_object = null;
			m_object = new SUBSCRIPTION[1];
			m_object[0] = obj;
			if(obj == null)
			{
				ObjectState = new ObjectState(true, 0);
			}
			else
			{
                if (this.EntityKey == null)
                    CreateEntityKey();
				ObjectState = new ObjectState(true, 1);
			}
		}
		/// <summary>
		/// Keeps the caller's array as is, so the record count equals its length; a null array
		/// gives 0.
		/// </summary>
		public _Subscription(SUBSCRIPTION [] obj) : base(false)
		{
			m_object = null;
			m_object = obj;
			if(obj == null)
			{
				ObjectState = new ObjectState(true, 0);
			}
			else ObjectState = new ObjectState(true, obj.Length);
		}
		/// <summary>
		/// Holds one null element, so the record accessors return their defaults, while ObjectState
		/// records the error.
		/// </summary>
		public _Subscription(Exception err) : base(false)
		{
			m_object = null;
			m_object = new SUBSCRIPTION[1];
			m_object[0] = null;
			ObjectState = new ObjectState(err);
		}
		#endregion
		
        #region *** Public methods ***
        /// <summary>
        /// criteria and orderBy are put into the eSQL text as they are, so they must refer to the
        /// alias "sub". A negative take is treated as a page size, and when skip equals take both
        /// are reset to 0, which returns every row.
        /// </summary>
        public static SUBSCRIPTION[] SUBSCRIPTIONS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            // Whenever paging is asked for and no order is given, results are ordered by
            // description, so pages follow a fixed order.
            if (string.IsNullOrEmpty(orderBy) && (skip > 0 || take != 0))
                orderBy = "sub.SUB_Description";

            string esql = "";
            // Example: skip 10, take -5 gives take 5 and then Skip(10).Take(5). Skip -3, take -3
            // gives skip 0, take 0 and returns every row.
            if (take < 0)
            {
                if (skip == take)
                {
                    skip = 0;
                    take = 0;
                }
                else
                {
                    take = (-1) * take;
                }
                esql += "SELECT VALUE sub from WCUSEREntities.SUBSCRIPTION as sub ";
                if (!string.IsNullOrEmpty(criteria))
                    esql = esql + " Where " + criteria + " ";
            }
            else
            {
                esql += "SELECT VALUE sub from WCUSEREntities.SUBSCRIPTION as sub ";
                if (!string.IsNullOrEmpty(criteria))
                    esql = esql + " Where " + criteria + " ";
                esql += " ";
            }
            if (!string.IsNullOrEmpty(orderBy))
                esql = esql + "order by " + orderBy;
            // Entities are loaded with the merge option shared through BaseObjects.
            ObjectQuery<SUBSCRIPTION> subQRY = new ObjectQuery<SUBSCRIPTION>(esql, ent, BaseObjects.MergeOption);

            // Skip with no take uses the second branch. A negative skip with a positive take, such
            // as skip -1 and take 5, misses both paging branches and returns every row.
            if (skip >= 0 && take > 0)
                return subQRY.Skip(skip).Take(take).ToArray();
            else if (skip > 0)
                return subQRY.Skip(skip).ToArray();
            else
                return subQRY.ToArray();
        }
        /// <summary>
        /// TryGetObjectByKey checks the context's tracked entities before querying the store. The
        /// method returns null when no row has this key.
        /// </summary>
        public static SUBSCRIPTION FindByPK(WCUSEREntities ent, Guid pk)
        {
            object obj = null;
            if (ent.TryGetObjectByKey(new EntityKey("WCUSEREntities." + typeof(SUBSCRIPTION).Name, _Subscription.SUB_PK, pk), out obj))
                return (SUBSCRIPTION)obj;
            else
                return null;
        }
        public static int MaxSortOrder(WCUSEREntities ent)
        {
            // A Top 1 query tells whether the set has any rows. When it is empty, Count() gives 0
            // without calling Max on an empty set.
            if (new ObjectQuery<SUBSCRIPTION>("SELECT VALUE log FROM WCUSEREntities.SUBSCRIPTION AS log ORDER BY log.SUB_PK", ent, MergeOption.NoTracking)
                       .Top("1").Count() == 0)
            {
                return ent.SUBSCRIPTION.Count();
            }
            else
            {
                // Max over SUB_SortOrder is null when every value is null, and GetValueOrDefault
                // turns that into 0.
                return ent.SUBSCRIPTION.Select(l => l.SUB_SortOrder).Max().GetValueOrDefault();
            }
        }

        /// <summary>
        /// Counts SUB_PK over the rows that match the raw eSQL criteria, which must use the alias
        /// "sub".
        /// </summary>
        public static int Count(WCUSEREntities ent, string criteria)
        {
            string esql = "Select VALUE count (sub.SUB_PK) FROM WCUSEREntities.SUBSCRIPTION as sub ";
           if(!string.IsNullOrEmpty(criteria))
                    esql = esql + " Where " + criteria + " ";

            esql = esql + " "; 

            ObjectQuery<int> iQry = new ObjectQuery<int>(esql, ent, MergeOption.NoTracking);
            // An aggregate eSQL query returns one row, so element 0 holds the count.
            return iQry.ToArray()[0];
        }
        public static _Subscription Cast(SUBSCRIPTION obj)
        {
            return new _Subscription(obj);
        }
		/// <summary>
		/// Returns the entity type name from Name, so every instance gives the same text.
		/// </summary>
		public override string ToString()
		{
			return this.Name;
		}
		/// <summary>
		/// Declared with new, so this hides object.GetType only when the call is made through a
		/// _Subscription reference.
		/// </summary>
		public new Type GetType()
		{
			return(typeof(_Subscription));
		}
		/// <summary>
		/// Keeps only the properties whose names start with "SUB_", which are the column
		/// properties.
		/// </summary>
		public override PropertyInfo[] GetFieldProperties()
		{
			PropertyInfo[] pInfo = typeof(SUBSCRIPTION).GetProperties();
			return pInfo.Where(r=>r.Name.StartsWith("SUB_")).ToArray();
		}
		#endregion
        #region *** Private methods ***
        /// <summary>
        /// Builds a key for WCUSEREntities.SUBSCRIPTION with SUB_PK set to the current PrimaryKey.
        /// It stores the key through the EntityKey setter, which writes it onto the first entity.
        /// </summary>
        private void CreateEntityKey()
        {
            EntityKey eKey = new EntityKey();
            eKey.EntityContainerName = typeof(WCUSEREntities).Name.ToString();
            eKey.EntitySetName = typeof(SUBSCRIPTION).Name;
            eKey.EntityKeyValues = new EntityKeyMember[] { new EntityKeyMember(_Subscription.SUB_PK, this.PrimaryKey) };
            this.EntityKey = eKey;
        }
        /// <summary>
        /// fieldName must not be null, because ToUpper would throw. A known name gives its
        /// canonical constant; an unknown one gives its uppercased form.
        /// </summary>
        private static string FieldKey(string fieldName)
        {
            string upper = fieldName.ToUpper();
            return FieldNames.FirstOrDefault(f => f.ToUpper() == upper) ?? upper;
        }
        #endregion

        #region *** IDObjects Interface ***
        /// <summary>
        /// Lets the base class ask for the highest sort order through a general ObjectContext. A
        /// context of any other type than WCUSEREntities makes the cast throw InvalidCastException.
        /// </summary>
        internal override int MaxSortOrder(ObjectContext ent)
        {
            return MaxSortOrder((WCUSEREntities)ent);
        }
        #endregion
	}
}
