/*
 * Wraps the Entity Framework entity MNODUDF in the BaseObjects business-object model. It keeps the
 * entities in an array, and the first element backs every typed property and both indexers. Static
 * helpers find entities by caption, class, table-directory reference or primary key, checking the
 * entries the context already tracks before they query the store. Other static helpers build
 * Entity SQL text for paged listing and counting. Constructors fill the array and set ObjectState;
 * the caption constructors also create a new primary key and then an entity key derived from it.
 * Access by field name goes through ToFieldConstant, which maps any casing of a name onto the
 * matching field constant before the switch runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Data.Entity;
using System.Data.Entity.Core;
using System.Reflection;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
	#region MNodUdf

	/// <summary> 
	/// Class <B>MNODUDF</B> manages a single object.
	/// 
	/// 
	/// Object name: <B>MNODUDF</B>
	/// 
	/// Table name: <B>MNODUDF</B>
    /// </summary>
	[Serializable()]
	[DataContract()]
    [DefaultProperty("Name")]
    public sealed class MNodUdf : BaseObjects
	{
        #region Static Members

        #region Object & table identification

        /// <summary>
        /// Object identification.
        /// </summary>
		public const string OBJECT_NAME = "MNodUdf";
		/// <summary>
        /// Table identification.
        /// </summary>
        public const string TABLE_NAME = "MNODUDF";
		/// <summary>
        /// Primary key Field name of object
        /// </summary>
   		public const string UDF_PK = "UDF_PK";

		/// <summary>
		/// Field constant for database use
		/// </summary>
		public const string UDF_CLASS_FK = "UDF_Class_FK";
		/// <summary>
		/// Field constant for database use
		/// </summary>
		public const string UDF_TABLEDIR_REF = "UDF_TableDir_REF";
		/// <summary>
		/// Field constant for database use
		/// </summary>
		public const string UDF_CAPTION = "UDF_Caption";
		/// <summary>
		/// Field constant for database use
		/// </summary>
		public const string UDF_DATATYPE = "UDF_DataType";
		/// <summary>
		/// Field constant for database use
		/// </summary>
		public const string UDF_MANDATORY = "UDF_Mandatory";
		/// <summary>
		/// Field constant for database use
		/// </summary>
		public const string UDF_LENGTH = "UDF_Length";
		/// <summary>
		/// Field constant for database use
		/// </summary>
		public const string UDF_RANGEFROM = "UDF_RangeFrom";
		/// <summary>
		/// Field constant for database use
		/// </summary>
		public const string UDF_RANGETO = "UDF_RangeTo";
		/// <summary>
		/// Field constant for database use
		/// </summary>
		public const string UDF_STEPS = "UDF_Steps";
		/// <summary>
		/// Field constant for database use
		/// </summary>
		public const string UDF_MASK = "UDF_Mask";
		/// <summary>
		/// Field constant for database use
		/// </summary>
		public const string UDF_FORMAT = "UDF_Format";
		/// <summary>
		/// Field constant for database use
		/// </summary>
		public const string UDF_DEFAULT = "UDF_Default";
		/// <summary>
		/// Field constant for database use
		/// </summary>
		public const string UDF_VISIBLE = "UDF_Visible";
		/// <summary>
		/// Field constant for database use
		/// </summary>
		public const string UDF_READONLY = "UDF_ReadOnly";
		/// <summary>
		/// Field constant for database use
		/// </summary>
		public const string UDF_COLUMN_ID = "UDF_Column_ID";
		/// <summary>
		/// Field constant for database use
		/// </summary>
		public const string UDF_DATASOURCE = "UDF_DataSource";
		/// <summary>
		/// Field constant for database use
		/// </summary>
		public const string UDF_ISSYSTEM = "UDF_IsSystem";
		/// <summary>
		/// Field constant for database use
		/// </summary>
		public const string UDF_SORTORDER = "UDF_SortOrder";
		/// <summary>
		/// Field constant for database use
		/// </summary>
		public const string UDF_SYSDATA = "UDF_SysData";
		/// <summary>
		/// Field constant for database use
		/// </summary>
		public const string UDF_DELETED = "UDF_Deleted";
		/// <summary>
		/// Field constant for database use
		/// </summary>
		public const string UDF_TIMESTAMP = "UDF_TimeStamp";
		/// <summary>The time stamp under its short name (entry time stamp).</summary>
		public const string UDF_ETS = "UDF_ETS";
		#endregion

		#endregion

		

		/// <summary>
		/// Backing store for the wrapped entities; every property and indexer works on element 0
		/// only. The single-entity constructors create a one-slot array, but the array constructor
		/// and the DataSet setter can put in any array, including null or empty. In that case the
		/// guarded accessors fall back through their catch blocks, and the unguarded setters throw.
		/// </summary>
		private MNODUDF[] m_object = null;

        #region Constructor
		/// <summary>
		/// Create object
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MNodUdf(string caption = "New User Defined Field",
                       string dataType = "UKN")
            : base(true)
		{
            // Generates a new GUID primary key and stores the given caption and data type; any
            // argument left out takes the default shown. A call with one or two arguments binds to
            // this constructor rather than the four-parameter one, because C# prefers the
            // candidate that leaves fewer optional arguments out. A call with no arguments binds
            // to the parameterless constructor further down.
            m_object = null;
			m_object = new MNODUDF[1];
			m_object[0] = new MNODUDF();

			m_object[0].UDF_PK = System.Guid.NewGuid();
            m_object[0].UDF_Caption = caption;
            m_object[0].UDF_DataType = dataType;

			// Must follow the primary key assignment: CreateEntityKey reads PrimaryKey, so calling
			// it earlier would build the key from the value before the new GUID was stored.
			CreateEntityKey();

			// The second argument matches the number of entities held, here one; the other
			// constructors pass zero for a null entity and the array length for an array.
			ObjectState = new ObjectState(true, 1);
		}
        /// <summary>
        /// Same steps as the caption constructor, and also stores tdir as the table-directory
        /// reference and udc as the class foreign key exactly as given, null included.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MNodUdf(string caption = "New User Defined Field",
                       string dataType = "UKN",
                       Guid? tdir = null,
                       Guid? udc = null)
            : base(true)
		{
            m_object = null;
			m_object = new MNODUDF[1];
			m_object[0] = new MNODUDF();

			m_object[0].UDF_PK = System.Guid.NewGuid();
            m_object[0].UDF_Caption = caption;
            m_object[0].UDF_DataType = dataType;
            m_object[0].UDF_TableDir_REF = tdir;
            m_object[0].UDF_Class_FK = udc;

			CreateEntityKey();

			ObjectState = new ObjectState(true, 1);
		}
        /// <summary>
        /// Looks for an entity with exactly this caption, first among the context's tracked entries
        /// (unchanged, added, modified or deleted) and only then in the store. Scanning tracked
        /// entries finds entities that were added but not yet saved. A tracked match marked deleted
        /// yields null instead of falling through to the store query. The first matching entry
        /// wins, and the state manager gives no defined order, so duplicate captions give no
        /// defined pick.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MNODUDF FindByCaption(WCMETAEntities ent, string caption)
        {
            MNODUDF obj;

            // Keeps only entries whose entity has exactly the MNODUDF runtime type; an instance of
            // a subclass of MNODUDF fails the equality test.
            var localItems = ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(MNODUDF))); 
		    foreach (ObjectStateEntry i in localItems)
		    {
                obj = ((MNODUDF)i.Entity);
                if (obj.UDF_Caption == caption)
			    {
                    if (i.State == EntityState.Deleted)
                        return null;
				    else
                        return obj;
			    }
		    }
            // Reached only when no tracked entry has the caption; returns null when the store has
            // no such row either.
            return ent.MNODUDF.FirstOrDefault(o => o.UDF_Caption == caption);
        }
        /// <summary>
        /// Both filters are optional: a null udc matches any class, and a null or empty caption
        /// matches any caption. With both absent, the first tracked MNODUDF is returned, or else
        /// the first stored row. Tracked entries are checked before the store, with the same rule
        /// that a deleted match gives null. Unlike FindByTableDirAndOrUserDefinedClassAndOrCaption,
        /// a null udc here is a wildcard, not a request for entities without a class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MNODUDF FindByUserDefinedClassAndOrCaption(WCMETAEntities ent,
                                                      Guid? udc,
                                                      string caption)
        {
            MNODUDF obj;

            IEnumerable<ObjectStateEntry> localItems = ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted)
                                                                                 .Where(r => r.Entity.GetType().Equals(typeof(MNODUDF)));
            foreach (ObjectStateEntry i in localItems)
            {
                obj = ((MNODUDF)i.Entity);
                // Example: udc = null with caption "Weight" matches any tracked entity captioned
                // Weight, whatever its class; udc = G with caption "" matches the first one whose
                // class foreign key equals G.
                if ((!udc.HasValue || (obj.UDF_Class_FK==udc)) && 
                    (string.IsNullOrEmpty(caption) || (obj.UDF_Caption == caption)))
            {
                if (i.State == EntityState.Deleted)
                    return null;
                else
                        return obj;
            }
            }

            // The conditional expressions apply the same wildcard rules as the loop above, inside
            // the store query.
            return ent.MNODUDF.FirstOrDefault(o => ((udc == null) ? true : (o.UDF_Class_FK == udc)) &&
                                                   (string.IsNullOrEmpty(caption) ? true : (o.UDF_Caption == caption)));
        }
        /// <summary>
        /// Requires both a caption and a table-directory reference. The class filter is exact: a
        /// null udc finds only entities whose class foreign key is null, and a given udc finds only
        /// entities of that class. Tracked entries are scanned before the store, and a deleted
        /// tracked match gives null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MNODUDF FindByTableDirAndOrUserDefinedClassAndOrCaption(WCMETAEntities ent,
                                                                                Guid tdir,
                                                                                Guid? udc,
                                                                                string caption)
        {
            // A null or empty caption returns null at once, without looking at tracked entries or
            // the store.
            if (string.IsNullOrEmpty(caption)) return null;
            MNODUDF obj;

            IEnumerable<ObjectStateEntry> localItems = ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted)
                                                                                 .Where(r => r.Entity.GetType().Equals(typeof(MNODUDF)));
            foreach (ObjectStateEntry i in localItems)
            {
                obj = ((MNODUDF)i.Entity);
                // For nullable values in C#, null == null is true, so the class test accepts
                // both-null as well as equal keys. The caption emptiness test repeats the guard
                // above, so only the caption equality decides.
                if ((obj.UDF_TableDir_REF==tdir) && 
                    (((obj.UDF_Class_FK==null) && (udc==null)) || (obj.UDF_Class_FK==udc)) && 
                    (!string.IsNullOrEmpty(caption)) && 
                    (obj.UDF_Caption == caption))
                {
                    if (i.State == EntityState.Deleted)
                        return null;
                    else
                        return obj;
                }
            }

            // When udc is null, the query asks for rows whose class foreign key is null; otherwise
            // it asks for rows with that class, the same table-directory reference and the exact
            // caption.
            return ent.MNODUDF.FirstOrDefault(o => (o.UDF_TableDir_REF == tdir) && ((udc == null) ? (o.UDF_Class_FK == null) : (o.UDF_Class_FK == udc)) && (o.UDF_Caption == caption));
        }
		#endregion

		#region User Function
		/// <summary>
        /// Get data with specific primary key.
		/// </summary>
		/// <param name="ent"></param>
		/// <param name="pk"></param>
		/// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MNODUDF FindByPK(WCMETAEntities ent, Guid pk)
		{
            object obj = null;
            // Builds the key in the same form as CreateEntityKey: container WCMETAEntities, set
            // MNODUDF, member UDF_PK. TryGetObjectByKey returns a tracked entity with that key or
            // loads it from the store. A missing row makes it return false, and the method then
            // returns null.
            if (ent.TryGetObjectByKey(new EntityKey(typeof(WCMETAEntities).Name + "." + typeof(MNODUDF).Name, "UDF_PK", pk), out obj))
                return (MNODUDF)obj;
            else
                return null;
		}
		/// <summary>
		/// Delete current object
		/// </summary>
		/// <param name="ent">Entity</param>
		/// <param name="obj">Current object</param>
		/// <param name="undoPoint">UndoPoint</param>
		/// <param name="user">User</param>
		/// <param name="workstation">Workstaton</param>
		/// <param name="options">Options</param>
		/// <returns>Returns UndoPoint or cancel notification</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
	    {
		    // Options of 1 or less, negative values included, go through DeleteUndo; higher values
		    // go through BaseObjects.Delete. All other arguments are passed on unchanged to either
		    // one.
		    if (options <= 1)
		    {
				return DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
		    }

		    return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
        }
        
        /// <summary>
        /// Returns the largest UDF_SortOrder in the store. Top("1") checks whether any row exists;
        /// for an empty set, the row count is returned, which is then 0. Otherwise the store's Max
        /// ignores null sort orders, and GetValueOrDefault turns an all-null column into 0.
        /// Example: stored values 3, null and 7 give 7.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int MaxSortOrder(WCMETAEntities ent)
        {
            if (ent.MNODUDF.Top("1").Count() == 0)
                return ent.MNODUDF.Count();
            else
                return ent.MNODUDF.Select(o => o.UDF_SortOrder).Max().GetValueOrDefault();
        }

        #region Get navagation property/link method

        /// <summary>
        /// Get UserDefinedClass
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MNodUdc GetClass()
        {
            // Resolves the class foreign key through OnFindCallBack, passing the wanted type and
            // the key. Null results when no callback is set, when IsValid rejects this object,
            // when the foreign key is empty, or when the resolved object carries a deletion date.
            if ((OnFindCallBack!=null) && IsValid(this))
            {
                if (Data.UDF_Class_FK.HasValue)
                {
                    BaseObjects obj = OnFindCallBack(typeof(MNodUdc), Data.UDF_Class_FK.Value);

                    // An object with a Deleted value counts as removed, so it is not returned even
                    // though the callback found it.
                    if (obj.Deleted == null)
                    {
                        return (MNodUdc)obj;
                    }
                }
            }

            return null;
        }		
		#endregion
		#endregion
		#region Interface
		/// <summary>
        /// Name of the object
		/// </summary>
		[DataMember]
        public override string Name
        {
			// Always the entity type name, the same for every instance; the setter discards the
			// value. ToString and NameGuid both depend on this value.
			[MethodImpl(MethodImplOptions.NoInlining)]
            get { return typeof(MNODUDF).Name; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {;}
		}

		/// <summary>
		/// Name of the object
		/// </summary>
		[DataMember]
		public override Guid? NameGuid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
                // Looks up a field named after Name on WCMETAGuid by reflection and parses its
                // value as a GUID. If there is no such field, the result is null; a value that is
                // not GUID text makes the Guid constructor throw.
                FieldInfo obj = typeof(Data.ValvaRiaData.TABLES.WCMETAGuid).GetField(Name);
                if (obj != null)
                    return new Guid(obj.GetValue(typeof(Data.ValvaRiaData.TABLES.WCMETAGuid)).ToString());
                else
                    return null;
            }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {;}
		}

		/// <summary>
		/// Entity key of the object
		/// </summary>
		[DataMember]
		[Browsable(false)]
        public override System.Data.Entity.Core.EntityKey EntityKey
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get 
			{
				try
				{
					// Reads the key stored on the wrapped entity. Any exception, such as from a
					// null array or a null first element, falls back to the base class key.
					return m_object[0].EntityKey;
				}
				catch
				{
				}
				return base.EntityKey; 
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set 
            { 
                try
                {
                    // Writes the key onto the wrapped entity. When there is no entity, the value
                    // is dropped without error, so CreateEntityKey has no effect on an empty
                    // wrapper.
                    m_object[0].EntityKey = value; 
                }
                catch
                {
                } 
            } 
        }

		/// <summary>
		/// State of the Entity object
		/// </summary>
		[DataMember]
        [Browsable(false)]
        [ReadOnly(true)]
        public override System.Data.Entity.EntityState EntityState
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get 
			{ 
				try
				{
					// Reports the wrapped entity's tracking state, or the base value when there is
					// no entity; the setter ignores assignments.
					return m_object[0].EntityState;
				}
				catch
				{
				}
				return base.EntityState; 
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {;} 
		}
        /// <summary>
        /// Get Complete Entity object
        /// </summary>
        [Browsable(false)]
        public override object[] Object
        {
			// Exposes the backing array itself, not a copy, so changes made through it affect this
			// wrapper. Assignments are ignored; DataSet is the member that replaces the array.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return m_object; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {;}
		}
		/// <summary>
        /// Get or Set Entity object
		/// </summary>
		[DataMember]
		public TORLATIX.ValvaRia.Data.EF.MNODUDF Data
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get 
			{ 
                try
                {
                    // Null when the array is null or has no first element. The setter replaces
                    // element 0 only and is skipped without error for a null or empty array.
                    if (m_object!=null)
                        return m_object[0]; 
                }
                catch
                {
                }
                return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set 
            { 
                try
                {
                    if (m_object!=null)
                        m_object[0] = value;
                }
                catch
                {
                }
            }
		}
        /// <summary>
        /// Replaces the whole backing array without touching ObjectState or creating entity keys,
        /// so the state count stays what it was before the swap.
        /// </summary>
        [DataMember]
        public MNODUDF[] DataSet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_object; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_object = value; }
        }

        /// <summary>
        /// Get- or Set- the PrimaryKey.
        /// </summary>
		[DataMember]
		public override Guid PrimaryKey
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get 
			{
                try
                {
                    // Returns the entity's UDF_PK, or Guid.Empty when there is no entity to read.
                    return m_object[0].UDF_PK;
                }
                catch
                {
                }
                return Guid.Empty;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set 
            { 
                try
                {
					m_object[0].UDF_PK = value;
					// Rebuilding the entity key after the primary key keeps the two in step; a
					// failure in either step is swallowed.
					CreateEntityKey();
                }
                catch
                {
                }
            }
		}

        [DataMember]
        public override int SortOrder
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get 
			{
				try
				{
					// A null UDF_SortOrder makes .Value throw InvalidOperationException, and the
					// catch turns that into 0, so an unset sort order and a zero sort order read
					// the same. A missing entity also reads as 0.
					return m_object[0].UDF_SortOrder.Value;
				}
				catch (Exception)
				{ 
					return 0; 
				}
			}
			// Unlike the getter, this setter has no try block and throws when the array holds no
			// entity.
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { m_object[0].UDF_SortOrder = value; }
		}
        [DataMember]
        public override decimal? SysData
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get 
			{
				try
				{
                    // Reading .Value throws for a null value and the catch returns null, so the
                    // net result is the stored value or null; a missing entity also gives null.
                    // The setter below has no try block and throws when there is no entity.
                    decimal? obj = m_object[0].UDF_SysData; 
					return obj.Value; 
				}
				catch(Exception)
				{ 
					return null; 
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { m_object[0].UDF_SysData = value; }
		}
        [DataMember]
        public override Nullable<DateTime> Deleted
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            { 
			    try
			    {
				    // Returns the deletion date, or null when none is set or there is no entity.
				    // GetClass treats a non-null value as a removed record.
				    return (DateTime?)m_object[0].UDF_Deleted; 
			    }
			    catch
			    {
			    }
				return null;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
				try
				{
					m_object[0].UDF_Deleted = value;
				}
				catch
				{
				}
            }
		}
        [DataMember]
        public override bool Found
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
				// True only when an entity is present and the inherited Insertable flag is false.
				// The setter writes the base value, which this getter never reads.
				if ((Data!=null) && !(Insertable))
					return true;
				else
					return false;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.Found = value;
            }
        }
        [DataMember]
        public override Nullable<DateTime> TimeStamp
        {
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get
		    {
			    try
			    {
				    // Returns null when there is no entity. The string indexer setter also reaches
				    // this field under the name UDF_ETS.
				    return (DateTime?)m_object[0].UDF_TimeStamp;
			    }
			    catch
			    {
				    return null;
			    }
		    }
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    set
		    {
			    try
			    {
					m_object[0].UDF_TimeStamp = value;
			    }
			    catch
			    {
			    }
		    }
        }
		/// <summary>
		/// Get- or Set- entity value by index.
		/// </summary>
        public override object this[int fieldNo]
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
                // Field numbers run from 1 to 22 in the order of the field constants above; 0,
                // negative numbers and numbers above 22 throw. Example: this[4] returns
                // UDF_Caption and this[19] returns UDF_SortOrder. UDF_ETS has no number.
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
                    return m_object[0].UDF_IsSystem;
                case 19:
                    return m_object[0].UDF_SortOrder;
                case 20:
                    return m_object[0].UDF_SysData;
                case 21:
                    return m_object[0].UDF_Deleted;
                case 22:
                    return m_object[0].UDF_TimeStamp;
                default:
                    throw new System.Exception(".FindByPK2 - The field number '" + fieldNo.ToString() + "' do not exists in the object!");
                }
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
                {
                    // The value must be null or boxed as exactly the target type: (int?) on a
                    // boxed long throws InvalidCastException, and (Guid) on null throws
                    // NullReferenceException. Text fields go through CoreLib.ToString with a
                    // per-field limit: 100 for the caption, 10 for the data type, 50 for mask,
                    // format, default and column id, and 255 for the data source.
                    switch (fieldNo)
                    {
					case 1:
						// Changing the primary key here does not rebuild the entity key, whereas
						// the PrimaryKey setter does.
						m_object[0].UDF_PK = (Guid)value;
						break;
					case 2:
						m_object[0].UDF_Class_FK = (Guid?)value;
						break;
					case 3:
						m_object[0].UDF_TableDir_REF = (Guid)value;
						break;
					case 4:
						m_object[0].UDF_Caption = ValvaRiaBusiness.CoreLib.ToString(value, 100);
						break;
					case 5:
                        m_object[0].UDF_DataType = ValvaRiaBusiness.CoreLib.ToString(value, 10);
                        break;
                    case 6:
                        m_object[0].UDF_Mandatory = (bool?)value;
                        break;
                    case 7:
                        m_object[0].UDF_Length = (int?)value;
                        break;
                    case 8:
                        m_object[0].UDF_RangeFrom = (decimal?)value;
                        break;
                    case 9:
                        m_object[0].UDF_RangeTo = (decimal?)value;
                        break;
                    case 10:
                        m_object[0].UDF_Steps = (int?)value;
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
                        m_object[0].UDF_Visible = (bool?)value;
                        break;
                    case 15:
                        m_object[0].UDF_ReadOnly = (bool?)value;
                        break;
                    case 16:
                        m_object[0].UDF_Column_ID = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                        break;
                    case 17:
                        m_object[0].UDF_DataSource = ValvaRiaBusiness.CoreLib.ToString(value, 255);
                        break;
                    case 18:
                        m_object[0].UDF_IsSystem = (bool?)value;
                        break;
                    case 19:
                        m_object[0].UDF_SortOrder = (int?)value;
                        break;
                    case 20:
                        m_object[0].UDF_SysData = (decimal?)value;
                        break;
                    case 21:
                        m_object[0].UDF_Deleted = (DateTime?)value;
                        break;
                    case 22:
                        m_object[0].UDF_TimeStamp = (DateTime?)value;
                        break;
                    default:
                        throw new System.Exception(".FindByPK2 - The field number '" + fieldNo.ToString() + "' do not exists in the object!");
                    }
				}
				catch(System.Exception err)
				{
					// Every exception from the switch is passed on to the caller, including bad
					// casts and the unknown-number exception.
					throw err;
				}
			}
		}
		/// <summary>
		/// Get- or Set- entity value by name. 
		/// </summary>
        public override object this[string fieldName]
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
                // ToFieldConstant turns any casing into the exact constant value, so "udf_caption"
                // and "UDF_CAPTION" both reach the UDF_Caption case. Only the setter accepts
                // UDF_ETS; reading it ends in the default branch and throws.
                switch (ToFieldConstant(fieldName))
                {
                case MNodUdf.UDF_PK:
                return m_object[0].UDF_PK;
                case MNodUdf.UDF_CLASS_FK:
                return m_object[0].UDF_Class_FK;
                case MNodUdf.UDF_TABLEDIR_REF:
                return m_object[0].UDF_TableDir_REF;
                case MNodUdf.UDF_CAPTION:
                return m_object[0].UDF_Caption;
                case MNodUdf.UDF_DATATYPE:
                return m_object[0].UDF_DataType;
                case MNodUdf.UDF_MANDATORY:
                return m_object[0].UDF_Mandatory;
                case MNodUdf.UDF_LENGTH:
                return m_object[0].UDF_Length;
                case MNodUdf.UDF_RANGEFROM:
                return m_object[0].UDF_RangeFrom;
                case MNodUdf.UDF_RANGETO:
                return m_object[0].UDF_RangeTo;
                case MNodUdf.UDF_STEPS:
                return m_object[0].UDF_Steps;
                case MNodUdf.UDF_MASK:
                return m_object[0].UDF_Mask;
                case MNodUdf.UDF_FORMAT:
                return m_object[0].UDF_Format;
                case MNodUdf.UDF_DEFAULT:
                return m_object[0].UDF_Default;
                case MNodUdf.UDF_VISIBLE:
                return m_object[0].UDF_Visible;
                case MNodUdf.UDF_READONLY:
                return m_object[0].UDF_ReadOnly;
                case MNodUdf.UDF_COLUMN_ID:
                return m_object[0].UDF_Column_ID;
                case MNodUdf.UDF_DATASOURCE:
                return m_object[0].UDF_DataSource;
                case MNodUdf.UDF_ISSYSTEM:
                return m_object[0].UDF_IsSystem;
                case MNodUdf.UDF_SORTORDER:
                return m_object[0].UDF_SortOrder;
                case MNodUdf.UDF_SYSDATA:
                return m_object[0].UDF_SysData;
                case MNodUdf.UDF_DELETED:
                return m_object[0].UDF_Deleted;
                case MNodUdf.UDF_TIMESTAMP:
                return m_object[0].UDF_TimeStamp;
                default:
					throw new System.Exception("Object[fieldName] - The field name '" + fieldName +  "' do not exists in the object!");
                }
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
                {
                    // Uses the same casts and CoreLib.ToString limits as the numeric indexer
                    // setter. UDF_ETS is handled as another name for UDF_TimeStamp.
                    switch (ToFieldConstant(fieldName))
                    {
                    case MNodUdf.UDF_PK:
                        m_object[0].UDF_PK = (Guid)value;
                        break;
                    case MNodUdf.UDF_CLASS_FK:
                        m_object[0].UDF_Class_FK = (Guid?)value;
                        break;
                    case MNodUdf.UDF_TABLEDIR_REF:
                        m_object[0].UDF_TableDir_REF = (Guid)value;
                        break;
                    case MNodUdf.UDF_CAPTION:
                        m_object[0].UDF_Caption = ValvaRiaBusiness.CoreLib.ToString(value, 100);
                        break;
                    case MNodUdf.UDF_DATATYPE:
                        m_object[0].UDF_DataType = ValvaRiaBusiness.CoreLib.ToString(value, 10);
                        break;
                    case MNodUdf.UDF_MANDATORY:
                        m_object[0].UDF_Mandatory = (bool?)value;
                        break;
                    case MNodUdf.UDF_LENGTH:
                        m_object[0].UDF_Length = (int?)value;
                        break;
                    case MNodUdf.UDF_RANGEFROM:
                        m_object[0].UDF_RangeFrom = (decimal?)value;
                        break;
                    case MNodUdf.UDF_RANGETO:
                        m_object[0].UDF_RangeTo = (decimal?)value;
                        break;
                    case MNodUdf.UDF_STEPS:
                        m_object[0].UDF_Steps = (int?)value;
                        break;
                    case MNodUdf.UDF_MASK:
                        m_object[0].UDF_Mask = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                        break;
                    case MNodUdf.UDF_FORMAT:
                        m_object[0].UDF_Format = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                        break;
                    case MNodUdf.UDF_DEFAULT:
                        m_object[0].UDF_Default = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                        break;
                    case MNodUdf.UDF_VISIBLE:
                        m_object[0].UDF_Visible = (bool?)value;
                        break;
                    case MNodUdf.UDF_READONLY:
                        m_object[0].UDF_ReadOnly = (bool?)value;
                        break;
                    case MNodUdf.UDF_COLUMN_ID:
                        m_object[0].UDF_Column_ID = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                        break;
                    case MNodUdf.UDF_DATASOURCE:
                        m_object[0].UDF_DataSource = ValvaRiaBusiness.CoreLib.ToString(value, 255);
                        break;
                    case MNodUdf.UDF_ISSYSTEM:
                        m_object[0].UDF_IsSystem = (bool?)value;
                        break;
                    case MNodUdf.UDF_SORTORDER:
                        m_object[0].UDF_SortOrder = (int?)value;
                        break;
                    case MNodUdf.UDF_SYSDATA:
                        m_object[0].UDF_SysData = (decimal?)value;
                        break;
                    case MNodUdf.UDF_DELETED:
                        m_object[0].UDF_Deleted = (DateTime?)value;
                        break;
                    case MNodUdf.UDF_TIMESTAMP:
                    case MNodUdf.UDF_ETS:
                        m_object[0].UDF_TimeStamp = (DateTime?)value;
                        break;
                    default:
                    throw new System.Exception("Object[fieldName] - The field name '" + fieldName +  "' do not exists in the object!");
                    }
				}
				catch(System.Exception err)
				{
					throw err;
				}
			}
		}
		#endregion
		#region Constructors
		/// <summary>
        /// Constructor
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MNodUdf() : base(true)
		{
            // Creates an empty entity without assigning a primary key or creating an entity key,
            // unlike the caption constructors. Setting PrimaryKey afterwards builds the key.
            m_object = null;
			m_object = new MNODUDF[1];
			m_object[0] = new MNODUDF();
			ObjectState = new ObjectState(true, 1);
		}
		/// <summary>
        /// Constructor
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MNodUdf(MNODUDF obj) : base(false)
		{
            // Wraps an existing entity. A null entity gives a state count of 0 but still leaves a
            // one-slot array with a null element. The entity key is created from UDF_PK only when
            // the entity has none yet, so a key it already carries is kept.
            m_object = null;
			m_object = new MNODUDF[1];
			m_object[0] = obj;
            if (obj==null)
                ObjectState = new ObjectState(true, 0);
            else
            {
                if (EntityKey==null)
			        CreateEntityKey();
                ObjectState = new ObjectState(true, 1);
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MNodUdf(MNODUDF[] obj) : base(false)
		{
            m_object = null;
			// Holds the caller's array itself, so later changes to that array show through this
			// wrapper. No entity keys are created, and the state count is the array length.
			m_object = obj;
            if (obj == null)
                ObjectState = new ObjectState(true, 0);
            else
				ObjectState = new ObjectState(true, obj.Length);
		}
		/// <summary>
		/// Constructor
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MNodUdf(Exception err)
            : base(false)
		{
            // Holds one null slot and records the error in ObjectState, so Data returns null and
            // Found returns false.
            m_object = null;
			m_object = new MNODUDF[1];
			m_object[0] = null;
            ObjectState = new ObjectState(err);
		}        
		#endregion
        #region Static function(s)
        /// <summary>
        /// Get data. 
        /// </summary>
        /// <param name="ent">Entity object</param>
        /// <param name="criteria">Filter criteria for the search</param>
        /// <param name="orderBy">Order by </param>
        /// <param name="take">Disable take function with negative argument - All = 0</param>
        /// <param name="skip">Skip record</param>
        /// <returns>Array of businessobject data</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MNODUDF[] MNODUDFS(WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
        {
			// Builds Entity SQL over MNODUDF with the alias T0. Criteria and orderBy are inserted
			// into the query text as given, so they must be Entity SQL that names fields as
			// T0.Field, as SortOrderBy does. When skip or take asks for paging and no order is
			// given, the sort-order column is used.
			if ((string.IsNullOrEmpty(orderBy)) && ((skip > 0) || (take > 0)))
                orderBy = SortOrderBy.Default;

            string query = "";
            // A negative take selects TOP mode: take is negated and bound to @take, so take = -10
            // becomes TOP (10). When skip equals take, as with skip = take = -5, both become 0 and
            // TOP is bound to 0.
            if (take < 0)
            {
                if (skip==take)
                    skip = take = 0;
                else
                    take *= -1;

                query += "select value top (@take) T0 from MNODUDF as T0 ";
                if (!string.IsNullOrEmpty(criteria))
                    query += "where " + criteria +" ";
            }
            else
            {
                query += "select value T0 from MNODUDF as T0 ";
                if (!string.IsNullOrEmpty(criteria))
                    query += "where " + criteria + " ";
                query += " ";
            }            
            if (!string.IsNullOrEmpty(orderBy))
                query += "order by "+orderBy;

            // The MergeOption passed in sets how the loaded rows merge with entities the context
            // already tracks.
            ObjectQuery<MNODUDF> figures = new ObjectQuery<MNODUDF>(query, ent, MergeOption);
            // The parameter is added only when the query text uses it, which happens only in TOP
            // mode.
            if (query.Contains("@take"))
                figures.Parameters.Add(new ObjectParameter("take", take));
            // With skip >= 0 and a positive take, Skip and then Take run on the result, after a
            // TOP as well. For example, skip = 3 with take = -10 gives TOP (10) and then
            // Skip(3).Take(10). A take of 0 returns all rows, and only a positive skip is applied.
            if ((skip >= 0) && (take > 0))
                return figures.Skip(skip).Take(take).ToArray();
            else if (skip > 0)
                return figures.Skip(skip).ToArray();
            else
                return figures.ToArray();
        }
        /// <summary>
        /// Counter over the number of records with succession to the search criteria.
        /// </summary>
        /// <param name="ent"></param>
        /// <param name="criteria"></param>
        /// <returns>integer with the count of filtered records.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Count(WCMETAEntities ent, string criteria)
        {
            // Uses the same T0 alias and criteria rules as MNODUDFS. The count query runs without
            // tracking, and the single value of the result is returned.
            string query = "SELECT COUNT(*) AS UDF_Count FROM MNODUDF T0 ";
            if (!string.IsNullOrEmpty(criteria))
                query += "where " + criteria + " ";
            query += " ";

            ObjectQuery<Int32> figures = new ObjectQuery<Int32>(query, ent, MergeOption.NoTracking);
            return figures.ToArray()[0];
        }
		/// <summary>
		/// Cast from object to object[]
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MNodUdf Cast(MNODUDF obj)
		{
			// Same as the single-entity constructor: a null entity gives a wrapper with a state
			// count of 0.
			return new MNodUdf(obj);
		}


        #endregion
		#region Compare
		/// <returns>A string presentation of the object.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
		{
            // Returns Name, which is the entity type name and not any field value, so all
            // instances print alike.
            return this.Name;
        }
		/// <summary>
		/// Get type of this object
		/// </summary>
		/// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        new public System.Type GetType()
        { 
            // Declared with new, so it replaces object.GetType only when called through a variable
            // typed as MNodUdf. Calls through object or BaseObjects use the normal runtime type.
            return typeof(MNodUdf); 
        }
		#endregion
		#region Miscellaneous

        /// <summary>
        /// Get array of field properties
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override System.Reflection.PropertyInfo[] GetFieldProperties()
        {
            // Keeps only the entity properties whose names start with UDF_, which leaves out
            // members such as EntityKey and EntityState. The order is whatever reflection returns.
            System.Reflection.PropertyInfo[] pi = typeof(MNODUDF).GetProperties();
            return pi.Where(r => r.Name.StartsWith("UDF_")).ToArray();
		}
		#endregion
		#region Private  & internal functions
		/// <summary>
		/// Create a new EntityKey
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void CreateEntityKey()
		{
			// Builds a key from the container name WCMETAEntities, the entity set MNODUDF and the
			// current PrimaryKey, the same form FindByPK uses. The assignment goes through the
			// EntityKey setter, so with no entity the key is dropped without error.
			System.Data.Entity.Core.EntityKey entityKey = new System.Data.Entity.Core.EntityKey();
			entityKey.EntityContainerName = typeof(WCMETAEntities).Name.ToString();
			entityKey.EntitySetName = typeof(MNODUDF).Name;
			entityKey.EntityKeyValues = new System.Data.Entity.Core.EntityKeyMember[]{new System.Data.Entity.Core.EntityKeyMember("UDF_PK", PrimaryKey)};
			EntityKey = entityKey;
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override int MaxSortOrder(ObjectContext ent)
        {
            // The cast throws InvalidCastException when the context passed is not a
            // WCMETAEntities.
            return MaxSortOrder((WCMETAEntities)(object)ent);
        }
		/// <summary>
		/// Map a field name in any casing to its field constant.
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string ToFieldConstant(string fieldName)
        {
            // Upper-cases the name and searches the public static string constants whose names
            // begin with UDF_, comparing their upper-cased values. A match returns the constant's
            // value in its declared casing; for example, "udf_sortorder" gives "UDF_SortOrder". No
            // match returns the upper-cased input, which the indexers then send to their default
            // branch. A null name throws at ToUpper.
            string key = fieldName.ToUpper();
            FieldInfo field = typeof(MNodUdf).GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)
                                             .FirstOrDefault(f => f.IsLiteral && (f.FieldType == typeof(string)) && f.Name.StartsWith("UDF_") &&
                                                                  (((string)f.GetValue(null)).ToUpper() == key));
            return (field != null) ? (string)field.GetValue(null) : key;
        }

		#endregion

        /// <summary>
        /// Ready-made orderBy values for MNODUDFS, qualified with the T0 alias its query text uses.
        /// Default is also the order used for paging when none is given.
        /// </summary>
        public static class SortOrderBy
        {
            public const string Default = "T0." + UDF_SORTORDER;
            public const string Caption = "T0." + UDF_CAPTION;
        }
	}

	#endregion
}
