/*
 * Wraps one or more SECUDC entity rows in a BaseObjects business object, with element 0 of the
 * array acting as the current record. Constructors fill the array and set ObjectState with a row
 * count. The typed properties and the two indexers read and write that first row, and most of them
 * fall back to a default or base value when the array or row is missing. Static methods query a
 * WCUSEREntities context by Entity SQL text, entity key or a scan of tracked entries. Child SECUDF
 * rows and new SecUdf objects come only through OnSelectCallBack and OnNewCallBack, and the
 * methods return null when those callbacks are unset.
 */
using System.Data.Entity;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Objects;
namespace TORLATIX.ValvaRia.Business
{
	using System.Runtime.Serialization;
	using System;
	using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using TORLATIX.ValvaRia.Data.EF;
    using System.Data.Entity.Core.Objects;
    using System.Data;
    using System.Linq;
    using System.Linq.Expressions;

	/// <summary>
	/// Business wrapper for the SECUDC entity set; Name, ToString and EntityKey construction all
	/// use the SECUDC type name rather than this class's name.
	/// </summary>
	[Serializable()]
	[DefaultProperty("Name")]
    [DataContract()]
    public sealed class SecUdc : BaseObjects
    {

		#region Table structure

		/// <summary>
		/// Column names used by the string indexer and ResolveFieldName; V_UDC_Source is reachable
		/// through the indexers but not through GetFieldProperties, whose filter keeps only names
		/// starting "UDC_".
		/// </summary>
		public const string OBJECT_NAME = "SecUdc";
		public const string TABLE_NAME = "SECUDC";     
		public const string UDC_PK = "UDC_PK";
	    public const string UDC_DESCRIPTION = "UDC_Description";
	    public const string UDC_SORTORDER = "UDC_SortOrder";
	    public const string UDC_SYSDATA = "UDC_SysData";
	    public const string UDC_DELETED = "UDC_Deleted";
	    public const string V_UDC_SOURCE = "V_UDC_Source";
	    public const string UDC_TIMESTAMP = "UDC_TimeStamp";
		public static class SortOrderBy
		{
            /// <summary>
            /// The "T0." prefix matches the alias that SECUDCS gives the entity set in its Entity
            /// SQL; Default is also applied there whenever paging is requested without an explicit
            /// order.
            /// </summary>
            public const string Default = "T0." + UDC_SORTORDER;
            public const string Description = "T0." + UDC_DESCRIPTION;
        }
        #endregion


		/// <summary>
		/// Rows held by this wrapper; index 0 is the record every single-value property uses. It
		/// may hold a single null element (error or null-entity constructors) or be null itself
		/// (array constructor given null).
		/// </summary>
		private SECUDC[] m_object;

        /// <summary>
        /// Gives the new row a fresh Guid key and the description, then builds EntityKey from that
        /// key. A bare "new SecUdc()" binds to the parameterless constructor below, not to this
        /// one, because C# prefers the overload that needs no default arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public SecUdc(string description = "New User Defined Class"):base(true)
        {
            m_object = null;
            m_object = new SECUDC[] {new SECUDC() };

            m_object[0].UDC_PK = Guid.NewGuid();
            m_object[0].UDC_Description = description;

			CreateEntityKey();
			ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// Checks entities already tracked in the Added, Unchanged, Modified or Deleted states
        /// first, so an unsaved addition is found before the store is queried. The first tracked
        /// match decides: if it is marked Deleted, null is returned even when the store still holds
        /// that row. Otherwise the method falls back to a store query, which yields null if nothing
        /// matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SECUDC FindByDescription(WCUSEREntities ent, string description)
        {
            SECUDC p;
            // The cast to ObjectContext reaches the ObjectStateManager, and the exact type
            // comparison keeps entries of other entity types out of the scan.
            var results = ((ObjectContext)ent).ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Unchanged | EntityState.Modified | EntityState.Deleted).Where(r => (r.Entity.GetType().Equals(typeof(SECUDC)))); 

            foreach (var s in results) 
            { 
                p = (SECUDC)s.Entity; 
                if (p.UDC_Description == description)
                    if (s.State == EntityState.Deleted)
                        return null;
                    else
                        return p;
            }

            return ent.SECUDC.FirstOrDefault(r => r.UDC_Description == description);
        }

        /// <summary>
        /// Delegates unchanged to the base DeleteUndo with the same context, object, undo point,
        /// user, workstation and options.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
        {
            return DeleteUndo(ent, obj, undoPoint, user, workstation, options);
        }

        /// <summary>
        /// Restricts the caller's criteria to fields of this class by ANDing it with a foreign-key
        /// test on PrimaryKey. For example, "A=1 OR B=2" becomes "(A=1 OR B=2) AND
        /// (UDF_Class_FK='&lt;key&gt;')"; the parentheses stop the caller's OR from escaping the
        /// AND. With empty criteria, only the key test is sent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SECUDF[] SECUDFS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            if (OnSelectCallBack != null)
            {
                if (!string.IsNullOrEmpty(criteria))
                    criteria = "(" + criteria + ") AND ";

                criteria += "(UDF_Class_FK='" + PrimaryKey + "')";

                return (SECUDF[])OnSelectCallBack(typeof(SECUDF), new object[] { criteria, orderBy, skip, take });
            }
            else
                return null;
        }

        /// <summary>
        /// Asks the registered callback to create the field, passing an empty first argument, the
        /// caption, the data type, this key and seekFirst. Only when IsValid accepts the result is
        /// UDF_Class_FK set to this key again. An invalid object is still returned as is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SecUdf NewUdf(string caption = "New User Defined Field", string dataType = "UKN", bool seekFirst = false)
        {
            if (OnNewCallBack != null)
            {
                SecUdf udf = (SecUdf)OnNewCallBack(typeof(SecUdf), new object[] { "", caption, dataType, PrimaryKey, seekFirst });

                if (IsValid(udf))
                {
                    udf.Data.UDF_Class_FK = PrimaryKey;
                }

                return udf;

            }
            else
                return null;
        }

        #region Public Properties
        /// <summary>
        /// Always the entity type name "SECUDC"; the setter discards the value.
        /// </summary>
        [DataMember()]
        public override string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return typeof(SECUDC).Name; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Reflects over WCUSERGuid for a field named after Name, converts its value to a string
        /// and parses it as a Guid; it returns null when no such field exists.
        /// </summary>
        [DataMember()]
        public override Guid? NameGuid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                System.Reflection.FieldInfo fInfo = typeof(TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCUSERGuid).GetField(Name);

				if (fInfo != null)
				{
					return new Guid(Convert.ToString(fInfo.GetValue(typeof(TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCUSERGuid))));
				}
				else
				{
					return null;
				}
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Reads the key from row 0; any failure, such as a null array or a null row, falls back to
        /// the base key. The setter swallows failures, so an assignment on a wrapper with no row is
        /// silently lost.
        /// </summary>
        [Browsable(false)]
        [DataMember()]
        public override EntityKey EntityKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            {
                EntityKey e;

                try
				{
					e = m_object[0].EntityKey;
				}
				catch
				{
					e = base.EntityKey;
				}

				return e;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    m_object[0].EntityKey = value;
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Reported from row 0 with the same fallback to base; the setter ignores assignments.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        [DataMember()]
        public override EntityState EntityState
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            {
                EntityState e;

                try
                {
                    e = m_object[0].EntityState;
                }
                catch
                {
                    e = base.EntityState;
                }

                return e;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Exposes the same array that DataSet returns; the setter is a no-op.
        /// </summary>
        [Browsable(false)]
        public override object[] Object
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_object; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {}
        }

        /// <summary>
        /// Declared with new rather than override, so code holding a BaseObjects reference reaches
        /// the base Data and not this one. Returns null when the array is null or empty; the
        /// IndexOutOfRangeException for an empty array is caught.
        /// </summary>
        [DataMember()]
        public new SECUDC Data
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
			{ 
				try
				{
					if (m_object != null) return m_object[0]; 
				}
				catch
				{}

				return null;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
			{
				try
				{
					if (m_object != null) m_object[0] = value;
				}
				catch
				{}
			}
        }

        /// <summary>
        /// Replaces the array reference wholesale without touching ObjectState or EntityKey, so the
        /// row count recorded at construction can go stale.
        /// </summary>
        [DataMember()]
        public SECUDC[] DataSet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
			{
                return m_object;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
               m_object = value;
            }
        }

        /// <summary>
        /// Guid.Empty stands for "no row". The setter rebuilds EntityKey so it tracks the new key;
        /// if no row exists, both steps are skipped silently.
        /// </summary>
        [DataMember()]
        public override Guid PrimaryKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                try
                {
                    return m_object[0].UDC_PK;
                }
                catch
                {
                    return Guid.Empty;
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    m_object[0].UDC_PK = value;
                    CreateEntityKey();
                }
                catch
                { }
            }
        }

        /// <summary>
        /// A null UDC_SortOrder makes the int cast throw, which is caught, so a null value and a
        /// missing row both read as 0. The setter is unguarded and throws when there is no row.
        /// </summary>
        [DataMember()]
        public override int SortOrder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                try
                {
                    return (int)m_object[0].UDC_SortOrder;
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set 
            {
                m_object[0].UDC_SortOrder = value;
            }
        }
        /// <summary>
        /// Same pattern as SortOrder: the getter returns null on failure, and the setter throws
        /// when row 0 is missing.
        /// </summary>
        [DataMember()]
        public override decimal? SysData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                try
                {
                    return (decimal?)m_object[0].UDC_SysData;
                }
                catch (Exception)
                {
                    return null;
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_object[0].UDC_SysData = value;
            }
        }
        [DataMember()]
        public override DateTime? Deleted
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            {
                try
                {
                    return m_object[0].UDC_Deleted;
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
                    m_object[0].UDC_Deleted = value;
                }
                catch
                { }
            }
        }
        /// <summary>
        /// True only when a row is present and Insertable is false. The setter forwards to base and
        /// the getter never reads base.Found, so an assigned value does not read back here.
        /// </summary>
        [DataMember()]
		public override bool Found
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return (Data != null && !Insertable); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				base.Found = value;
			}
		}
        [DataMember()]
        public override DateTime? TimeStamp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            {
                try
                {
                    return m_object[0].UDC_TimeStamp;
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
                    m_object[0].UDC_TimeStamp = value;
                }
                catch
                { }
            }
        }

        #endregion


        #region Public methods
		/// <summary>
		/// Field numbers are 1-based in the order of the column constants, so 2 gives
		/// UDC_Description and 6 gives V_UDC_Source; 0 or 8 throws. The setter casts unbox, so the
		/// boxed type must match exactly: a boxed long passed for field 3 throws
		/// InvalidCastException.
		/// </summary>
		public override object this[int fieldNo]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                switch (fieldNo)
                {
                    case 1: return m_object[0].UDC_PK;
                    case 2: return m_object[0].UDC_Description;
                    case 3: return m_object[0].UDC_SortOrder;
                    case 4: return m_object[0].UDC_SysData;
                    case 5: return m_object[0].UDC_Deleted;
                    case 6: return m_object[0].V_UDC_Source;
                    case 7: return m_object[0].UDC_TimeStamp;
                    default: throw (new Exception("The object 'SecUdc' has no field number '" + fieldNo + "'"));
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set
            {
                try
                {
                    switch (fieldNo)
                    {
                        case 1: m_object[0].UDC_PK = (Guid)value; break;
                        case 2: m_object[0].UDC_Description = ValvaRiaBusiness.CoreLib.ToString(value, 200); break;
                        case 3: m_object[0].UDC_SortOrder = (int?)value; break;
                        case 4: m_object[0].UDC_SysData = (decimal?)value; break;
                        case 5: m_object[0].UDC_Deleted = (DateTime?)value; break;
                        case 6: m_object[0].V_UDC_Source = (int?)value; break;
                        case 7: m_object[0].UDC_TimeStamp = (DateTime?)value; break;
                        default: throw (new Exception("The object 'SecUdc' has no field number '" + fieldNo + "'"));
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }
        /// <summary>
        /// ResolveFieldName maps the name case-insensitively onto its constant, so "udc_pk" reaches
        /// the UDC_PK case. An unknown name passes through unchanged and lands on the throwing
        /// default.
        /// </summary>
        public override object this[string fieldName]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                switch (ResolveFieldName(fieldName))
                {
                    case UDC_PK: return m_object[0].UDC_PK;
                    case UDC_DESCRIPTION: return m_object[0].UDC_Description;
                    case UDC_SORTORDER: return m_object[0].UDC_SortOrder;
                    case UDC_SYSDATA: return m_object[0].UDC_SysData;
                    case UDC_DELETED: return m_object[0].UDC_Deleted;
                    case V_UDC_SOURCE: return m_object[0].V_UDC_Source;
                    case UDC_TIMESTAMP: return m_object[0].UDC_TimeStamp;
                    default: throw (new Exception("The object 'SecUdc' has no field named '" + fieldName + "'"));
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    switch (ResolveFieldName(fieldName))
                    {
                        case UDC_PK: m_object[0].UDC_PK = (Guid)value; break;
                        case UDC_DESCRIPTION: m_object[0].UDC_Description = ValvaRiaBusiness.CoreLib.ToString(value, 200); break;
                        case UDC_SORTORDER: m_object[0].UDC_SortOrder = (int?)value; break;
                        case UDC_SYSDATA: m_object[0].UDC_SysData = (decimal?)value; break;
                        case UDC_DELETED: m_object[0].UDC_Deleted = (DateTime?)value; break;
                        case V_UDC_SOURCE: m_object[0].V_UDC_Source = (int?)value; break;
                        case UDC_TIMESTAMP: m_object[0].UDC_TimeStamp = (DateTime?)value; break;
                        default: throw (new Exception("The object 'SecUdc' has no field named '" + fieldName + "'"));
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }


        #endregion

        #region Constructor(s)

        /// <summary>
        /// Unlike the description constructor, this one neither assigns UDC_PK nor builds an
        /// EntityKey; it only records one row in ObjectState.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SecUdc():base(true)
        {
            m_object = null;
            m_object = new SECUDC[] { new SECUDC() };

			ObjectState = new ObjectState( true, 1);
			
        }
        /// <summary>
        /// A null entity still gives a one-element array holding null, with a count of 0. For a
        /// real entity, a key is built only when it has none, so an entity handed out by the
        /// context keeps its existing key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SecUdc(SECUDC obj):base(false)
        {
            m_object = null;
            m_object = new SECUDC[] { obj };
            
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
        /// Adopts the caller's array by reference, and the count is its length. A null array leaves
        /// m_object null, and the guarded getters then return their fallback values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SecUdc(SECUDC[] obj):base(false)
        {
            m_object = null;
            m_object = obj;
            
            if (obj == null)
                ObjectState = new ObjectState(true, 0);
            else
                ObjectState = new ObjectState(true, obj.Length);
            
        }
        /// <summary>
        /// Holds a single null row and lets ObjectState carry the exception; guarded getters return
        /// defaults, and the indexers throw NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SecUdc(Exception err):base(false)
        {
            m_object = null;
            m_object = new SECUDC[] { null };

			ObjectState = new ObjectState(err);
        }
        #endregion

        #region Static methods
        /// <summary>
        /// criteria and orderBy are concatenated into Entity SQL verbatim, so they must use the T0
        /// alias. When paging is requested without an order, the default SortOrder ordering is
        /// applied so that Skip and Take run over a defined order. A negative take means count from
        /// the start: skip 0 with take -5 returns the first 5 rows, while skip -3 with take -3
        /// resets both to 0 and returns every row, still ordered because take was nonzero when
        /// orderBy was chosen.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SECUDC[] SECUDCS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            if (string.IsNullOrEmpty(orderBy) && (skip > 0 || take != 0))
                orderBy = SecUdc.SortOrderBy.Default;

            string sql = "";

            if (take < 0)
            {
                if (skip == take)
                    skip = take = 0;
                else
                    take *= -1;

                sql += "SELECT VALUE T0 FROM SECUDC AS T0";

                if (!string.IsNullOrEmpty(criteria))
                    sql += " WHERE " + criteria;
            }
            else
            {
                sql += "SELECT VALUE T0 FROM SECUDC AS T0";
                if (!string.IsNullOrEmpty(criteria))
                    sql += " WHERE " + criteria;
                sql += "";
            }

            if (!string.IsNullOrEmpty(orderBy))
                sql += " ORDER BY " + orderBy;

            ObjectQuery<SECUDC> objQuery = new ObjectQuery<SECUDC>(sql, ent, MergeOption);
            
            // A negative skip with a positive take, e.g. -1 and 5, matches neither paging branch
            // and returns the whole result.
            if (skip >= 0 && take > 0)
                return objQuery.Skip(skip).Take(take).ToArray();
            else if (skip > 0)
                return objQuery.Skip(skip).ToArray();
            else
                return objQuery.ToArray();
        }
        /// <summary>
        /// TryGetObjectByKey looks in the context's tracked objects before the store, using the
        /// container-qualified set name; it returns null when the key is absent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SECUDC FindByPK(WCUSEREntities ent, Guid pk)
        {
            Object objToFind = null;
                        
            if (ent.TryGetObjectByKey(new EntityKey("WCUSEREntities.SECUDC", "UDC_PK", pk), out objToFind))
                return ((SECUDC)objToFind);
            else
                return null;
        }

        /// <summary>
        /// The untracked Top("1") count is only an emptiness probe, so an empty table returns its
        /// Count of 0. Otherwise SQL MAX ignores null sort orders: values 3, null and 7 give 7, and
        /// all-null values give 0 through GetValueOrDefault.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int MaxSortOrder(WCUSEREntities ent)
        {
            if (new ObjectQuery<SECUDC>("SELECT VALUE T0 FROM SECUDC AS T0", ent, MergeOption.NoTracking).Top("1").Count() == 0)
            {
                return ent.SECUDC.Count();
            }
            else
            {
                return (int)ent.SECUDC.Select(r => r.UDC_SortOrder).Max().GetValueOrDefault();
            }
        }
        /// <summary>
        /// The FROM clause has no T0 alias, so criteria written for SECUDCS with the "T0." prefix
        /// cannot be reused here. COUNT returns one row, and element 0 of that row is the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Count(WCUSEREntities ent, string criteria)
        {
            string sql = "SELECT COUNT(UDC_PK) FROM SECUDC";
            
			if (!string.IsNullOrEmpty(criteria))
                sql += " WHERE " + criteria;
            
			sql += "";
			
			ObjectQuery<int> objQuery = new ObjectQuery<int>(sql, ent, MergeOption.NoTracking);
			
			return objQuery.ToArray()[0];
        }

		/// <summary>
		/// Wraps through the single-entity constructor, so a null entity gives a wrapper with a row
		/// count of 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static SecUdc Cast(SECUDC obj)
		{
			return (new SecUdc(obj));
		}

        #endregion

        #region Overriden methods

        [MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
        {
            return Name;
        }
        /// <summary>
        /// Hides rather than overrides object.GetType, so only calls through a SecUdc-typed
        /// reference reach this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Type GetType()
        {
            return typeof(SecUdc);
        }
        /// <summary>
        /// Keeps only SECUDC properties whose names begin "UDC_", which leaves out V_UDC_Source and
        /// any non-column members.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override PropertyInfo[] GetFieldProperties()
        {
            return typeof(SECUDC).GetProperties().Where(r => r.Name.StartsWith("UDC_")).ToArray();
        }
        #endregion

        #region private methods

        /// <summary>
        /// Builds a key from the container type name, the entity set name and the current
        /// PrimaryKey, then stores it through the EntityKey setter on row 0. It must run again
        /// after the key changes, which the PrimaryKey setter does. Without a row, the key is lost
        /// silently.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateEntityKey()
        {
            EntityKey e = new EntityKey();

            e.EntityContainerName = typeof(WCUSEREntities).Name.ToString();
            e.EntitySetName = typeof(SECUDC).Name;

            e.EntityKeyValues = new EntityKeyMember[1] { new EntityKeyMember("UDC_PK", PrimaryKey) };

            EntityKey = e;
        }

        /// <summary>
        /// Returns the canonical constant that matches the name ignoring case, or the input
        /// unchanged when none matches.
        /// </summary>
        private static string ResolveFieldName(string fieldName)
        {
            foreach (string f in new string[] { UDC_PK, UDC_DESCRIPTION, UDC_SORTORDER, UDC_SYSDATA, UDC_DELETED, V_UDC_SOURCE, UDC_TIMESTAMP })
                if (string.Equals(f, fieldName, StringComparison.OrdinalIgnoreCase))
                    return f;
            return fieldName;
        }
        #endregion

        /// <summary>
        /// The instance form forwards to the static count; the cast throws InvalidCastException for
        /// a context that is not WCUSEREntities.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override int MaxSortOrder(ObjectContext ent)
        {
            return SecUdc.MaxSortOrder((WCUSEREntities)ent);
        }
    }
}
