/*
 * Wraps an array of EF EQFUNC entities, usually holding a single one, as a BaseObjects business
 * object. The constructors fill m_object and set ObjectState, and most properties and both
 * indexers then read or write element 0; many accessors swallow exceptions and return defaults
 * instead. The static members work on a WCMETAEntities context. FindByTypeFlag and FindByFunction
 * check entities already tracked by the context before querying the store. EQFUNCS and Count build
 * Entity SQL text from a caller's criteria and order. GetFunctionMask turns marked entries into an
 * integer bitmask.
 */
using System;
using System.Data;
using System.Data.Entity.Core.Objects;

using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Reflection;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.Core_VX;

using System.Data.Entity;
using System.Data.Entity.Core;
namespace TORLATIX.ValvaRia.Business
{
	/// <summary>
    /// Anwendungreiter
	/// Zusammengefasst entstehen Gruppen
    /// </summary>
	[Serializable]
	[DataContract]
	[DefaultProperty("Name")]
	public sealed class EqFunc : BaseObjects
	{
	    /// <summary>
	    /// TABLE_NAME names the entity set in the Entity SQL built by EQFUNCS and Count, and in the
	    /// key built by FindByPK.
	    /// </summary>
	    public const string OBJECT_NAME = "EqFunc";
	    public const string TABLE_NAME = "EQFUNC";
	    
	    /// <summary>
	    /// Doubles as the key member name in every EntityKey this class builds.
	    /// </summary>
	    public const string F_PK = "F_PK";
	    /// <summary>The entity set a table is read from in the context's own container (the name without the container).</summary>
	    private static string TableNameND(ObjectContext ent, string table) { return table; }
	    /// <summary>
	    /// The string indexer matches the upper-cased forms of these names through literals, not
	    /// through these constants.
	    /// </summary>
	    public const string F_TYPEFLAG = "F_TypeFlag";
	    public const string F_FUNCTION = "F_Function";
	    public const string F_SORTORDER = "F_SortOrder";
	    public const string F_SYSDATA = "F_SysData";
	    public const string F_DELETED = "F_Deleted";
	    public const string V_F_MARKED = "V_F_Marked";
	    public const string F_TIMESTAMP = "F_TimeStamp";
	    
	    
	    /// <summary>
	    /// Backing entities. Most accessors touch only element 0, while DataSet and Object expose
	    /// the whole array.
	    /// </summary>
	    private TORLATIX.ValvaRia.Data.EF.EQFUNC[] m_object = null;

	    /// <summary>
	    /// Builds a new entity with a fresh GUID key. F_PK must be set before CreateEntityKey,
	    /// because CreateEntityKey reads it back through PrimaryKey.
	    /// </summary>
	    public EqFunc(int typeFlag = 0, string function = "New Function")
	    	: base(true)
	    {
	        m_object = null;
	        m_object = new TORLATIX.ValvaRia.Data.EF.EQFUNC[1];
	        m_object[0] = new TORLATIX.ValvaRia.Data.EF.EQFUNC();
	        m_object[0].F_PK = Guid.NewGuid();
	        m_object[0].F_TypeFlag = typeFlag;
	        m_object[0].F_Function = function;
	        CreateEntityKey();
	        ObjectState = new ObjectState(true, 1);
	    }

	    #region Abfragen
	    /// <summary>
		/// Suche 
		/// </summary>
		/// <param name="typeFlag"></param>
		public static TORLATIX.ValvaRia.Data.EF.EQFUNC FindByTypeFlag(TORLATIX.ValvaRia.Data.EF.WCMETAEntities ent, int typeFlag)
		{
		    // Looks at tracked entries in every state. Matching uses the entity's exact runtime
		    // type, and the first entry with the flag wins. A tracked match that is marked Deleted
		    // returns null instead of falling through to the store, where the row may still exist.
		    foreach (var r in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.EQFUNC))))
			{
			    var obj = (TORLATIX.ValvaRia.Data.EF.EQFUNC)r.Entity;
				if (obj.F_TypeFlag == typeFlag)
				{
				    if (r.State == EntityState.Deleted)
				    {
				        return null;
				    }
				    return obj;
				}
			}
	        // Reached only when no tracked entity has the flag; returns null when the store has
	        // none either.
	        return ent.EQFUNC.Where(r => r.F_TypeFlag == typeFlag).FirstOrDefault();
		  }
		
		
		   /// <summary>
		/// Suche 
		/// </summary>
		/// <param name="function"></param>
		public static TORLATIX.ValvaRia.Data.EF.EQFUNC FindByFunction(TORLATIX.ValvaRia.Data.EF.WCMETAEntities ent, string function)
		{
			// A null or empty name returns null before any lookup.
			if (string.IsNullOrEmpty(function))
				return null;
			foreach (var r in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.EQFUNC))))
			{
			    var obj = (TORLATIX.ValvaRia.Data.EF.EQFUNC)r.Entity;
				// Case-insensitive ordinal match, so "pump" finds "Pump". A null F_Function never
				// matches.
				if (function.Equals(obj.F_Function, StringComparison.OrdinalIgnoreCase))
				{
				    if (r.State == EntityState.Deleted)
				    {
				        return null;
				    }
				    return obj;
				}
			}
            return ent.EQFUNC.Where(r => r.F_Function.Equals(function, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();		  
		}
		#endregion		
		
		#region Löschen		
		public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
		{
		    // An options value above 1, such as 2, goes to BaseObjects.Delete. Values 0, 1 and
		    // negatives go to DeleteUndo.
		    if (options >1)
		    {
				return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
		    }
			
			return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
		}		

		/// <summary>
		/// Bitmask errechnen
		/// </summary>
		/// <param name="eqFuncs">Trackingarray</param>
		public int GetFunctionMask(TORLATIX.ValvaRia.Data.EF.EQFUNC[] eqFuncs)
		{
			// Adds 2^F_TypeFlag for each entry whose V_F_Marked is true, and a null mark counts as
			// unmarked. For example, marked flags 0 and 3 give 1 + 8 = 9. Two marked entries with
			// flag 1 give 2 + 2 = 4, which carries into bit 2. A null array throws.
			int bitmask = 0;
			
			foreach (var id in eqFuncs)
			{
				if (id.V_F_Marked == true)
					bitmask += (int)Math.Pow(2,id.F_TypeFlag);
			}
			
			return bitmask;
		}
		#endregion
		
		#region Wichtig
		/// <summary>
		/// Name
		/// </summary>
		[DataMember]
		public override string Name 
		{
			// Always the EF type name, and the setter ignores its value; NameGuid looks the Guid
			// up by this name.
			get { return typeof(TORLATIX.ValvaRia.Data.EF.EQFUNC).Name; }
			set { ;}
		}
		
		/// <summary>
		/// Eindeutige Guid. Der Tabellenname als Guid 
		/// </summary>
		[DataMember]
		public override Guid? NameGuid 
		{
			get 
			{
				//Die Guid des Objektnamens aus der Konstantensammlung
                var gCon = typeof(TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCMETAGuid).GetField(Name);
                if (gCon != null)
                    return new Guid(gCon.GetValue(typeof(TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCMETAGuid)).ToString());
                return null;
            }
			set {;}
		}
	  
		/// <summary>
		/// EntityKey 
		/// </summary>
		[DataMember]
		[Browsable(false)]
		public override EntityKey EntityKey 
		{
			get 
			{
			    try
			    {
					// Falls back to the base key when m_object or its first element is missing.
					// The setter silently drops the value in that case.
					return m_object[0].EntityKey;
				}
			    catch
			    {
			        return base.EntityKey;
			    }
			}
			set 
			{
			    try
			    {
			        m_object[0].EntityKey = value;
			    }
			    catch
			    {
			    }
			}
		}
		
		/// <summary>
		/// EntityState
		/// </summary>
		[DataMember]
        [ReadOnly(true)]
        [Browsable(false)]
		public override EntityState EntityState 
		{
			get 
			{
			    try
			    {
					// Reads the state from the wrapped entity, or from the base when none exists.
					// Assignments are ignored.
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
		
		/// <summary>
		/// Wenn das Objekt gestreamt wird werden führende Strukturen ignoriert. 
		/// Nur das gewünschte "Object" wird übertragen
		/// </summary>
		[Browsable(false)]
		public override object[] Object 
		{
			get { return m_object; }
			set { ;}
		}
		
		/// <summary>
		/// DataSource
		/// </summary>
        [DataMember]
        public TORLATIX.ValvaRia.Data.EF.EQFUNC Data
		{
			get 
			{ 
			    try
			    {
			    	// Null when the array or its first element is missing. The setter only
			    	// replaces element 0, and on an empty array the index error is swallowed.
			    	if (m_object != null)
						return m_object[0];
			    }
			    catch
			    {
			    }
				
				return null;
			}
			set 
			{
			    try
			    {
			    if (m_object != null)
					m_object[0] = value;
			    }
			    catch
			    {
			    }
			}
		}
		#endregion
		
		#region DataSet
        /// <summary>
        /// Das Object als Datenset
        /// </summary>
        [DataMember]
        public TORLATIX.ValvaRia.Data.EF.EQFUNC[] DataSet
        {
			get 
			{ 
				// Replaces the whole array. Single-entity accessors then work on its first
				// element.
				return m_object;
			}
			set 
			{
				m_object = value;
			}
        }
		#endregion
		#region Objektspezifische Felder
		/// <summary>
		/// PrimaryKey
		/// </summary>
        [DataMember]
        public override Guid PrimaryKey
        {
			get 
			{ 
			    try
			    {
					// Returns Guid.Empty when there is no entity. Setting a key rebuilds the
					// EntityKey so it follows F_PK.
					return m_object[0].F_PK;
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
					m_object[0].F_PK = value;
					CreateEntityKey();
			    }
			    catch
			    {
			    }
			}
        }
		/// <summary>
		/// SortOrder
		/// </summary>
        [DataMember]
        public override int SortOrder
        {
			get 
			{ 
			    try
			    {
					// A null F_SortOrder makes .Value throw, which is caught and yields 0. The
					// setter has no guard and throws when there is no entity.
					return m_object[0].F_SortOrder.Value;
			    }
                catch (Exception)
			    {
			        return 0;
			    }
			}
			set 
			{
				m_object[0].F_SortOrder = value;
			}
        }
		/// <summary>
		/// SysData
		/// </summary>
        [DataMember]
        public override decimal? SysData
        {
			get 
			{ 
				try
			    {
					// A null F_SysData throws on .Value and comes back as null through the catch.
					var val = m_object[0].F_SysData;
					return val.Value;
			    }
                catch (Exception)
			    {
			        decimal? val = null;
			        return val;
			    }
			}
			set 
			{
				m_object[0].F_SysData = value;
			}
        }
		/// <summary>
		/// Deleted
		/// </summary>
        [DataMember]
        public override DateTime? Deleted
        {
			get 
			{ 
			    try
			    {
					return m_object[0].F_Deleted;
			    }
			    catch
			    {
			        return new DateTime?();
			    }
			}
			set 
			{
			    try
			    {
					m_object[0].F_Deleted = value;
			    }
			    catch
			    {
			    }
			}
        }
		/// <summary>
		/// Found
		/// </summary>
        [DataMember]
        public override bool Found
        {
			get 
			{ 
				// True only when an entity exists and the base reports it as not Insertable.
				return (Data != null && !Insertable);
			}
			set 
			{
				base.Found = value;
			}
        }
		/// <summary>
		/// TimeStamp
		/// </summary>
        [DataMember]
        public override DateTime? TimeStamp
        {
			get 
			{ 
			    try
			    {
					return m_object[0].F_TimeStamp;
			    }
			    catch
			    {
			        return new DateTime?();
			    }
			}
			set 
			{
			    try
			    {
					m_object[0].F_TimeStamp = value;
			    }
			    catch
			    {
			    }
			}
        }
		#endregion
		#region Indexer
        /// <summary>
        /// Feldbasierletzter Zugriff
        /// </summary>
        public override object this[int fieldNo]
        {
			get 
			{
				// Numbers 1 to 8 follow the column order F_PK, F_TypeFlag, F_Function,
				// F_SortOrder, F_SysData, F_Deleted, V_F_Marked, F_TimeStamp. Any other number
				// throws.
				switch (fieldNo)
				{
# region Wertetabelle									
					case 1:
						return m_object[0].F_PK;	
	
					case 2:
						return m_object[0].F_TypeFlag;	
	
					case 3:
						return m_object[0].F_Function;	
	
					case 4:
						return m_object[0].F_SortOrder;	
	
					case 5:
						return m_object[0].F_SysData;	
	
					case 6:
						return m_object[0].F_Deleted;	
	
					case 7:
						return m_object[0].V_F_Marked;	
	
					case 8:
						return m_object[0].F_TimeStamp;	
	
# endregion
					default:
						throw new Exception("Invalid FieldNo " + fieldNo.ToString() + " received in EqFunc[fieldNo]");
				}
			}
			set 
		    {
				try
				{
					switch (fieldNo)
					{
# region Wertetabelle									
						case 1:
							// These are unboxing casts, so the boxed type must match exactly; for
							// example, a boxed long assigned to field 2 throws
							// InvalidCastException. F_Function is the one value passed through
							// CoreLib.ToString, with 50.
							m_object[0].F_PK = (Guid)value;
							break;
	
						case 2:
							m_object[0].F_TypeFlag = (int)value;
							break;
	
						case 3:
							m_object[0].F_Function = ValvaRiaBusiness.CoreLib.ToString(value, 50);
							break;
	
						case 4:
							m_object[0].F_SortOrder = (int?)value;
							break;
	
						case 5:
							m_object[0].F_SysData = (decimal?)value;
							break;
	
						case 6:
							m_object[0].F_Deleted = (DateTime?)value;
							break;
	
						case 7:
							m_object[0].V_F_Marked = (bool?)value;
							break;
	
						case 8:
							m_object[0].F_TimeStamp = (DateTime?)value;
							break;
	
# endregion
						default:
							throw new Exception("Invalid FieldNo " + fieldNo.ToString() + " received in EqFunc[fieldNo]");
					}
				}
				catch(Exception ex)
				{
					throw ex;
				}
			}
        }

        /// <summary>
        /// Feldbasierletzter Zugriff
        /// </summary>
        public override object this[string fieldName]
        {
			get
			{
				// Upper-casing makes the lookup case-insensitive, so "f_typeflag" matches. A null
				// name throws before the switch.
				switch (fieldName.ToUpper())
				{
                    case ("F_PK"):
                        return m_object[0].F_PK;

                    case ("F_TYPEFLAG"):
                        return m_object[0].F_TypeFlag;

                    case ("F_FUNCTION"):
                        return m_object[0].F_Function;

                    case ("F_SORTORDER"):
                        return m_object[0].F_SortOrder;

                    case ("F_SYSDATA"):
                        return m_object[0].F_SysData;

                    case ("F_DELETED"):
                        return m_object[0].F_Deleted;

                    case ("V_F_MARKED"):
                        return m_object[0].V_F_Marked;

                    case ("F_TIMESTAMP"):
                        return m_object[0].F_TimeStamp;

                    default:
                        throw new Exception("Invalid FieldName " + fieldName + " received in EqFunc[fieldName]");
				}
			}
			set 
		    {
				try
				{
					// Same mapping and casts as the numeric setter.
					switch (fieldName.ToUpper())
					{
						case ("F_PK"):
							m_object[0].F_PK = (Guid)value;
							break;


						case ("F_TYPEFLAG"):
							m_object[0].F_TypeFlag = (int)value;
							break;


						case ("F_FUNCTION"):
							m_object[0].F_Function = ValvaRiaBusiness.CoreLib.ToString(value, 50);
							break;


						case ("F_SORTORDER"):
							m_object[0].F_SortOrder = (int?)value;
							break;


						case ("F_SYSDATA"):
							m_object[0].F_SysData = (decimal?)value;
							break;


						case ("F_DELETED"):
							m_object[0].F_Deleted = (DateTime?)value;
							break;


						case ("V_F_MARKED"):
							m_object[0].V_F_Marked = (bool?)value;
							break;


						case ("F_TIMESTAMP"):
							m_object[0].F_TimeStamp = (DateTime?)value;
							break;


						default:
							throw new Exception("Invalid FieldName " + fieldName + " received in EqFunc[fieldName]");
					}
				}
				catch(Exception ex)
				{
					throw ex;
				}
			}
        }
		#endregion
		#region Konstruktoren 
		
		/// <summary>
		/// Leeres Objekt
		/// </summary>
		public EqFunc()
			: base(true)
		{
			// Leaves the entity empty, with no key and no EntityKey.
			m_object = null;
			m_object = new TORLATIX.ValvaRia.Data.EF.EQFUNC[1];
			m_object[0] = new TORLATIX.ValvaRia.Data.EF.EQFUNC();
			ObjectState = new ObjectState(true, 1);
		}
		
		/// <summary>
		/// Objekt besteht aus Datenquellen
		/// </summary>
		/// <param name="obj">Datenquellen</param>
		public EqFunc(TORLATIX.ValvaRia.Data.EF.EQFUNC obj)
			: base(false)
		{
            // A null entity yields an object whose ObjectState count is 0. Otherwise an EntityKey
            // is created only when the entity has none.
            m_object = null;
			m_object = new TORLATIX.ValvaRia.Data.EF.EQFUNC[1];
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
		/// Objekt mit MUSSFELDERN vorbelegen
		/// <br />Objekt noch nicht im Context
		/// </summary>
		public EqFunc(TORLATIX.ValvaRia.Data.EF.EQFUNC[] obj)
			: base(false)
		{
            m_object = null;
			// ObjectState takes its count from the array length, and no EntityKey is built.
			m_object = obj;
			if (obj == null)
            	ObjectState = new ObjectState(true, 0);
			else 
            	ObjectState = new ObjectState(true, obj.Length);
		}
		
		/// <summary>
		/// Objekt ist nicht verfügbar
		/// </summary>
		public EqFunc(Exception err)
			: base(false)
		{
			// Keeps one null slot so accessors that index element 0 do not hit an empty array;
			// ObjectState carries the error.
			m_object = null;
			m_object = new TORLATIX.ValvaRia.Data.EF.EQFUNC[1];
			m_object[0] = null;
			ObjectState = new ObjectState(err);
		}
		#endregion
		#region Lesen
		/// <summary>
		/// Lies List<EQFUNC> alle... Datensätze 
		/// </summary>
		/// <param name="orderBy">Sortierfolge</param>
		/// <param name="criteria">where ohne Where und ohne Order by</param>
		/// <param name="skip">Skip</param>
		/// <param name="take">Anzahl</param>
		public static TORLATIX.ValvaRia.Data.EF.EQFUNC[] EQFUNCS(TORLATIX.ValvaRia.Data.EF.WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
		{
			// A paging request without an order falls back to F_SortOrder, so skipped rows come
			// from a defined order.
			if (string.IsNullOrEmpty(orderBy) && (skip > 0 || take > 0))
				orderBy = SortOrderBy.Default;
				
			string statement = "";
			// A negative take means "positive take" unless skip equals it. For example, skip 10
			// with take -5 becomes skip 10, take 5. Skip -5 with take -5 resets both to 0 and
			// reads all rows.
			if (take < 0)
			{
				if (skip == take)
					skip = take = 0;
				else 
					take *= -1;
				
				// The criteria text is inserted into the statement unchanged and must refer to the
				// alias T0, for example "T0.F_TypeFlag = 3".
				statement += "SELECT VALUE T0 FROM [" + TableNameND(ent, TABLE_NAME) + "] AS T0";
				if (!string.IsNullOrEmpty(criteria))
					statement += " WHERE " + criteria + " ";
			}
			else 
			{
				statement += "SELECT VALUE T0 FROM [" + TableNameND(ent, TABLE_NAME) + "] AS T0";
				if (!string.IsNullOrEmpty(criteria))
					statement += " WHERE " + criteria + " ";
				statement += " ";
			}
			
			if (!string.IsNullOrEmpty(orderBy))
				statement += " ORDER BY " + orderBy;
			
			var to = new ObjectQuery<TORLATIX.ValvaRia.Data.EF.EQFUNC>(statement, ent, MergeOption);
			
			// Skip 0 or more with a positive take gives one page. A positive skip with take 0
			// returns the rest. All other cases, such as 0 and 0, return every row.
			if (skip >= 0 && take > 0)
				return to.Skip(skip).Take(take).ToArray(); 
			else if (skip > 0)
				return to.Skip(skip).ToArray(); 
			return to.ToArray(); 
		}
		/// <summary>
		/// Lies Datensatz mit Primary Key: List<eqfunc />.Read(PrimaryKey);
		/// </summary>
		/// <param name="pk">Primärschlüssel</param>
		public static TORLATIX.ValvaRia.Data.EF.EQFUNC FindByPK(TORLATIX.ValvaRia.Data.EF.WCMETAEntities ent, Guid pk)
		{
		    object obj = null;
		    // The key is built from CONTAINER_ENTITIES_NAME and TABLE_NAME. TryGetObjectByKey
		    // returns a tracked entity or loads it from the store, and this method returns null
		    // when neither has it.
		    if (ent.TryGetObjectByKey(new EntityKey(WCMETAEntities.CONTAINER_ENTITIES_NAME + "." + TABLE_NAME, F_PK, pk), out obj))
		        return (TORLATIX.ValvaRia.Data.EF.EQFUNC)obj;
		    return null;
		}
		
		/// <summary>
		/// Max SortOrder einer Tabelle
		/// </summary>
        public static int MaxSortOrder(TORLATIX.ValvaRia.Data.EF.WCMETAEntities ent)
        {
            // Top 1 counts whether the table has any row. An empty table returns Count, which is
            // 0. Otherwise it returns the largest F_SortOrder; for example, values 1, 4 and null
            // give 4, and all-null values give 0.
            var top = new ObjectQuery<TORLATIX.ValvaRia.Data.EF.EQFUNC>(TABLE_NAME, ent, MergeOption.NoTracking).Top("1", new ObjectParameter[] { }).Count();

            if (top == 0)
            {
                return ent.EQFUNC.Count();
            }
            else
            {
                return ent.EQFUNC.Select(r => r.F_SortOrder).Max().GetValueOrDefault();
            }
        }
		
		public static int Count(TORLATIX.ValvaRia.Data.EF.WCMETAEntities ent, string criteria)
		{
			// Uses the same criteria rules as EQFUNCS. COUNT yields a single row, read at index 0.
			string statement = "SELECT VALUE COUNT(T0.F_PK) FROM [" + TableNameND(ent, TABLE_NAME) + "] AS T0";
			if (!string.IsNullOrEmpty(criteria))
				statement += " WHERE " + criteria + " ";
			statement += " ";
			var to = new ObjectQuery<int>(statement, ent, MergeOption.NoTracking);
			
			return to.ToArray()[0];
		}
		#endregion
		/// <summary>
		/// Konvertieren eines EF_Objekts
		/// </summary>
		public static EqFunc Cast(TORLATIX.ValvaRia.Data.EF.EQFUNC obj)
		{
			return new EqFunc(obj);			
		}
		#region Methoden
		/// <summary>
		/// Name des Objekts
		/// </summary>
		public override string ToString()
		{
			return Name;
		}
		/// <summary>
		/// Type des Objekts zurückgeben
		/// </summary>
		public Type GetType()
		{
			// Declared without override, so it answers only through an EqFunc-typed reference.
			return typeof(EqFunc);
		}
					
		/// <summary>
		/// Struktur der Tabelle abrufen
		/// <br /> alle Eigenschaften des Objekts durchsuchen
		/// <br /> wichtig für batching und gRid
		/// </summary>
		public override PropertyInfo[] GetFieldProperties()
		{
			// Only properties whose names start with "F_" count, so V_F_Marked is left out of the
			// structure.
			return typeof(TORLATIX.ValvaRia.Data.EF.EQFUNC).GetProperties().Where(r => r.Name.StartsWith("F_")).ToArray();
		}
		
		/// <summary>
		/// EntityKey erzeugen
		/// </summary>
		private void CreateEntityKey()
		{
			// The container name comes from the WCMETAEntities type and the set name from the
			// EQFUNC type. The key value comes from PrimaryKey. Assignment goes through the
			// EntityKey setter, which drops the key silently when there is no entity.
			EntityKey key = new EntityKey();
			key.EntityContainerName = typeof(WCMETAEntities).Name.ToString();
			key.EntitySetName = typeof(TORLATIX.ValvaRia.Data.EF.EQFUNC).Name;
			key.EntityKeyValues = new EntityKeyMember[] { new EntityKeyMember( F_PK, PrimaryKey)  };
			EntityKey = key;			
		}
		
        /// <summary>
        /// Max SortOrder einer Tabelle
        /// </summary>
		internal override int MaxSortOrder(ObjectContext ent)
		{
			// A context of another type throws InvalidCastException here.
			return MaxSortOrder((WCMETAEntities)ent);
		}
		#endregion
		#region Sortierfolgen
		/// <summary>
		/// Entity SQL fragments using the alias T0, meant for the orderBy argument of EQFUNCS.
		/// </summary>
		public static class SortOrderBy
		{
			public const string Default = "T0.F_SortOrder";
			public const string TypeFlagFunction = "T0.F_TypeFlag, T0.F_Function";
			public const string FunctionTypeFlag = "T0.F_Function, T0.F_TypeFlag";
		}
		#endregion
	}
}
