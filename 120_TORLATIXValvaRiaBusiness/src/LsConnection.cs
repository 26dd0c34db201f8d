/*
 * Wraps one or more LSC entity rows behind the shared BaseObjects interface, so generic code can
 * read and write a connection record by property, by field number or by column name. Every
 * single-record member works on element 0 of the wrapped array, while the static helpers query a
 * WCUSEREntities context directly and return raw LSC rows. Callers usually fetch rows with LSCS,
 * FindByPK or FindByTypeAndKey and then wrap them with Cast or one of the constructors. The
 * constructors also build the EntityKey from CON_PK and set an ObjectState whose second argument
 * follows the number of wrapped rows.
 */
using System;
using System.Linq;
using System.ComponentModel;
using TORLATIX.ValvaRia.Data.EF;
using System.Data.SqlTypes;
using System.Reflection;
using System.Data.Entity.Core.Objects;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.Data;
using System.Runtime.Serialization;
using static TORLATIX.ValvaRia.Data.ValvaRiaData;
using System.Linq.Expressions;
using static TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES;
using System.Data;
using TORLATIX.Core;
using TORLATIX.Data;

using System.Data.Entity;
using System.Data.Entity.Core;
namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Most getters and setters on element 0 catch their own exceptions and fall back to a default.
    /// So a null array, an empty array or a null first row gives empty results instead of errors,
    /// except where noted below.
    /// </summary>
    [DefaultProperty("Name")]
    [Serializable]
    [DataContract()]
	public sealed class LsConnection : BaseObjects
	{
		/// <summary>
		/// Column names of the LSC entity, kept in the same order as the numeric indexer.
		/// Upper-cased, they match the case labels of the string indexer.
		/// </summary>
		public const string OBJECT_NAME = "LsConnection" ;
        public const string TABLE_NAME = "LSC" ;
        public const string CON_PK = "CON_PK";
        public const string CON_KEY = "CON_Key";
        public const string CON_TYPE = "CON_Type";
        public const string CON_STATE = "CON_State";
        public const string CON_SYSTEM = "CON_System";
        public const string CON_BUILDING = "CON_Building";
        public const string CON_OWNER = "CON_Owner";
        public const string CON_PERIMETER = "CON_Perimeter";
        public const string CON_AREATYPE = "CON_AreaType";
        public const string CON_OUTFLOWCOEFFICIENT = "CON_OutflowCoefficient";
        public const string CON_FOREIGNWATER = "CON_ForeignWater";
        public const string CON_POINT_REF = "CON_Point_REF";
        public const string CON_LOCATION_REF = "CON_Location_REF";
        public const string CON_POLYLINE_REF = "CON_Polyline_REF";
        public const string CON_DANGEROUSSOURCE = "CON_DangerousSource";
        public const string CON_DANGEROUSMAT = "CON_DangerousMat";
        public const string CON_BENDCLKH = "CON_BendClkH";
        public const string CON_JOINTANGLE = "CON_JointAngle";
        public const string CON_DISTANCE = "CON_Distance";
        public const string CON_MEMO = "CON_Memo";
        public const string CON_SORTORDER = "CON_SortOrder";
        public const string CON_SYSDATA = "CON_SysData";
        public const string CON_DELETED = "CON_Deleted";
        public const string CON_TIMESTAMP = "CON_TimeStamp";

        /// <summary>
        /// Backing rows. Element 0 is the current record for every per-field member; the other
        /// elements are only reachable through DataSet and Object.
        /// </summary>
        private LSC[] m_object = null;

        /// <summary>
        /// Unlike the parameterless constructor, this one gives the row a fresh CON_PK Guid before
        /// CreateEntityKey runs, so the key holds a real value. A bare "new LsConnection()" call
        /// still binds to the parameterless overload, because C# prefers the overload that needs no
        /// optional arguments.
        /// </summary>
        public LsConnection(string key = "New Connection", string type = "UKN") : base(true)
        {

            m_object = null;

            m_object = new LSC[1];
            m_object[0] = new LSC();
            m_object[0].CON_PK = Guid.NewGuid();
            m_object[0].CON_Key = key;
            m_object[0].CON_Type = type;

            // Must follow the CON_PK assignment, because CreateEntityKey reads PrimaryKey.
            CreateEntityKey();

            this.ObjectState = new ObjectState(true, 1);
        }
        /// <summary>
        /// Searches rows the context already tracks before asking the store, so unsaved added or
        /// modified rows are found too. Type must match case-insensitively, and an empty key
        /// matches any key for that type. Returns null when type is empty.
        /// </summary>
        public static LSC FindByTypeAndKey(WCUSEREntities ent, string type, string key)
        {
            if (string.IsNullOrEmpty(type)) return null;
            // Includes Deleted entries on purpose, so a row deleted in this context can hide a
            // matching row that still exists in the database.
            var result1 = ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(LSC)));

            foreach (var p1 in result1)
            {
                LSC r = (LSC)p1.Entity;

                if (type.Equals(r.CON_Type, StringComparison.OrdinalIgnoreCase))
                    if (string.IsNullOrEmpty(key) || key.Equals(r.CON_Key, StringComparison.OrdinalIgnoreCase))
                    {
                        // Only the first tracked match counts: if it is marked deleted the method
                        // returns null at once, without checking later tracked entries or the
                        // database.
                        if (p1.State == EntityState.Deleted) return null;
                        return r;
                    }

            }

            // Store lookup with the same type/key rule, reached only when no tracked entry
            // matched.
            return ent.LSC.FirstOrDefault
                (
                    r => type.Equals(r.CON_Type, StringComparison.OrdinalIgnoreCase) && (string.IsNullOrEmpty(key) || key.Equals(r.CON_Key, StringComparison.OrdinalIgnoreCase))
                );

        }

        /// <summary>
        /// Passes every argument on to the inherited DeleteUndo and returns its ObjectState.
        /// </summary>
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
        {

            if ((options & 1) > 0)
            {
            }
         
            return DeleteUndo(ent, obj, undoPoint, user, workstation, options);
        }

        [DataMember()]
        public override string Name
        {
            // Always "LSC", the entity type name, whatever the wrapped record; ToString and
            // NameGuid both depend on it.
            get { return typeof(LSC).Name; }
            set { }
        }
        [DataMember()]
        public override Guid? NameGuid
        {

            get
            { 
                    // Reflection finds a field on WCUSERGuid named after Name ("LSC"), turns its
                    // value into text and parses that text as a Guid. The result is null when no
                    // such field exists.
                    FieldInfo fi = typeof(WCUSERGuid).GetField(Name);
                    if (fi != null) return new Guid(fi.GetValue(typeof(WCUSERGuid)).ToString()); else return null;
            }
            set { }

        }

        [DataMember()]
        [Browsable(false)]
        public override EntityKey EntityKey
        {
            get
            {
                try
                {
                    // Reads the key stored on the wrapped entity. If the array or its first row is
                    // missing, the exception is swallowed and the base key is returned.
                    return m_object[0].EntityKey;
                }
                catch { }

                return base.EntityKey;
            }
            set
            {
                try
                {
                    // Writes through to the entity, so CreateEntityKey's result lives on the LSC
                    // row; the write is silently dropped when there is no row.
                    m_object[0].EntityKey = value;
                }
                catch { }
            }
        }
        [DataMember()]
        [ReadOnly(true)]
        [Browsable(false)]
        public override EntityState EntityState
        {
            get
            {
                try
                {
                    // Reports the Entity Framework state of the wrapped row, falling back to the
                    // base state when there is none. The setter ignores assignments.
                    return m_object[0].EntityState;
                }
                catch { }

                return base.EntityState;
            }
            set { }
        }

        	[Browsable(false)]
        public override object[] Object
        {
            get
            {
                // Exposes the same array instance as DataSet, so changes through either are
                // shared.
                return m_object;
            }
            set { }
        }
		
        
        [DataMember()]
    	public LSC Data
        {
            get
            {
                try
                {
                    // Returns null for a null array, an empty array (the index error is caught) or
                    // a null first row.
                    if (m_object != null) return m_object[0];                  
                }
                catch { }

                return null;

            }
            set
            {
                try
                {
                    // Replaces only slot 0. Nothing happens when the array is null or empty, and
                    // the EntityKey is not rebuilt.
                    if (m_object != null) m_object[0] = value;
                }
                catch { }

            }
        }

    	[DataMember()]
        public LSC[] DataSet
        {
    		get
            {
                return m_object;
                
            }
    		set
            {
                // Replaces the whole array. The ObjectState count set by the constructor is not
                // updated here.
                m_object = value;

            }
    	}
        
        [DataMember()]
        public override Guid PrimaryKey
        {
            get
            {
                try
                {
                    // Guid.Empty is returned when there is no row, and the parameterless
                    // constructor leaves CON_PK at Guid.Empty too.
                    return m_object[0].CON_PK;
                }
                catch { }
                return Guid.Empty;
            }
            set
            {
                try
                {
                    m_object[0].CON_PK = value;
                    // The EntityKey holds the CON_PK value, so it is rebuilt after every key
                    // change to keep the two in step.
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
                    // A null CON_SortOrder makes .Value throw, which is caught, so null reads as
                    // 0.
                    return m_object[0].CON_SortOrder.Value;
                }
                catch (Exception)
                {

                    return 0;
                }
            }
            set
            {
            	// Not guarded: this throws when the array is null or empty, unlike the key and
            	// date setters.
            	m_object[0].CON_SortOrder = value;
            }
        }
        
        [DataMember()]
        public override decimal? SysData
        {
            get
            {
                try
                {
                    decimal? value = m_object[0].CON_SysData;
                    // .Value throws on null and the catch returns null, so the getter simply
                    // passes the nullable value through, and also yields null when no row exists.
                    return value.Value;
                }
                catch (Exception)
                {

                    decimal? value = null;
                    return value;
                }
            }
            set
            {
            	// Like SortOrder, this setter throws when there is no row.
            	m_object[0].CON_SysData = value;
            }
        }
        		                                      
        
        [DataMember()]
        public override DateTime? Deleted
        {
            get
            {
                try
                {
                    return m_object[0].CON_Deleted;
                }
                catch { }

                DateTime? value = null;
                return value;
            }
            set
            {
                try
                {
                    m_object[0].CON_Deleted = value;
                }
                catch { }
            }
        }
        
        [DataMember()]
        public override bool Found
        {
            get
            {
                // True only when a row is wrapped and the inherited Insertable flag is false. For
                // example, the Exception constructor leaves a null row, so Found is false. The
                // setter goes to the base, but this getter never reads that value back.
                return (this.Data != null) && !Insertable;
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
                    // Null when there is no row; otherwise the row's CON_TimeStamp, which may
                    // itself be null.
                    return m_object[0].CON_TimeStamp;
                }
                catch { }

                DateTime? value = null;
                return value;
            }
            set
            {
                try
                {
                    m_object[0].CON_TimeStamp = value;
                }
                catch { }

            }
        }

        /// <summary>
        /// Field numbers start at 1 and follow the order of the column constants: 1 is CON_PK and
        /// 24 is CON_TimeStamp. Any other number throws.
        /// </summary>
        public override object this[int fieldNo]
        {

        	get 
            { 
                switch (fieldNo)
                {

						case 1: return m_object[0].CON_PK; 
						case 2: return m_object[0].CON_Key; 
						case 3: return m_object[0].CON_Type; 
						case 4: return m_object[0].CON_State; 
						case 5: return m_object[0].CON_System; 
						case 6: return m_object[0].CON_Building; 
						case 7: return m_object[0].CON_Owner; 
						case 8: return m_object[0].CON_Perimeter; 
						case 9: return m_object[0].CON_AreaType; 
						case 10: return m_object[0].CON_OutflowCoefficient; 
						case 11: return m_object[0].CON_ForeignWater; 
						case 12: return m_object[0].CON_Point_REF; 
						case 13: return m_object[0].CON_Location_REF; 
						case 14: return m_object[0].CON_Polyline_REF; 
						case 15: return m_object[0].CON_DangerousSource; 
						case 16: return m_object[0].CON_DangerousMat; 
						case 17: return m_object[0].CON_BendClkH; 
						case 18: return m_object[0].CON_JointAngle; 
						case 19: return m_object[0].CON_Distance; 
						case 20: return m_object[0].CON_Memo; 
						case 21: return m_object[0].CON_SortOrder; 
						case 22: return m_object[0].CON_SysData; 
						case 23: return m_object[0].CON_Deleted; 
						case 24: return m_object[0].CON_TimeStamp; 
                    
                    default: throw new Exception("LsConnection field number?" + fieldNo.ToString() + "?");
                }
            }
            set 
            { 
            	
                try
                {
        			// Non-string fields are set by unboxing casts, so the boxed value must already
        			// have the exact type. For example, a boxed int given for field 9 throws
        			// InvalidCastException, and null given for field 1 (a non-nullable Guid)
        			// throws NullReferenceException.
        			switch (fieldNo)
					{

						case 1: 
                                    m_object[0].CON_PK = (System.Guid)value;
                                    
                                    
                                    break;		
						case 2: 
                                    // String columns go through CoreLib.ToString with a width for
                                    // each column: 100 for key, 10 for type, 2000 for memo and 50
                                    // for the others.
                                    m_object[0].CON_Key = ValvaRiaBusiness.CoreLib.ToString(value, 100);
                                    
                                    break;		
						case 3: 
                                    m_object[0].CON_Type = ValvaRiaBusiness.CoreLib.ToString(value, 10);
                                    
                                    break;		
						case 4: 
                                    m_object[0].CON_State = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                                    
                                    break;		
						case 5: 
                                    m_object[0].CON_System = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                                    
                                    break;		
						case 6: 
                                    m_object[0].CON_Building = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                                    
                                    break;		
						case 7: 
                                    m_object[0].CON_Owner = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                                    
                                    break;		
						case 8: 
                                    m_object[0].CON_Perimeter = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                                    
                                    break;		
						case 9: 
                                    m_object[0].CON_AreaType = (decimal?)value;
                                    
                                    break;		
						case 10: 
                                    m_object[0].CON_OutflowCoefficient = (decimal?)value;
                                    
                                    break;		
						case 11: 
                                    m_object[0].CON_ForeignWater = (decimal?)value;
                                    
                                    break;		
						case 12: 
                                    m_object[0].CON_Point_REF = (Guid?)value;
                                    
                                    break;		
						case 13: 
                                    m_object[0].CON_Location_REF = (Guid?)value;
                                    
                                    break;		
						case 14: 
                                    m_object[0].CON_Polyline_REF = (Guid?)value;
                                    
                                    break;		
						case 15: 
                                    m_object[0].CON_DangerousSource = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                                    
                                    break;		
						case 16: 
                                    m_object[0].CON_DangerousMat = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                                    
                                    break;		
						case 17: 
                                    m_object[0].CON_BendClkH = (decimal?)value;
                                    
                                    break;		
						case 18: 
                                    m_object[0].CON_JointAngle = (decimal?)value;
                                    
                                    break;		
						case 19: 
                                    m_object[0].CON_Distance = (decimal?)value;
                                    
                                    break;		
						case 20: 
                                    m_object[0].CON_Memo = ValvaRiaBusiness.CoreLib.ToString(value, 2000);
                                    
                                    break;		
						case 21: 
                                    m_object[0].CON_SortOrder = (int?)value;
                                    
                                    break;		
						case 22: 
                                    m_object[0].CON_SysData = (decimal?)value;
                                    
                                    break;		
						case 23: 
                                    m_object[0].CON_Deleted = (System.DateTime?)value;
                                    
                                    break;		
						case 24: 
                                    m_object[0].CON_TimeStamp = (System.DateTime?)value;
                                    
                                    break;		

        				default: throw new Exception("LsConnection field number?" + fieldNo.ToString() + "?");

        			}
                }
                catch (Exception ex)
                {
                    // Rethrowing with "throw ex" resets the exception's stack trace to this point.
                    throw ex;
            	}
            }
        }
        
        /// <summary>
        /// Names match case-insensitively because they are upper-cased first, so a null name throws
        /// NullReferenceException. Unknown names throw.
        /// </summary>
        public override object this[string fieldName]
        {

            get
            {
                switch (fieldName.ToUpper())
                {

					case "CON_PK": return m_object[0].CON_PK;
					case "CON_KEY": return m_object[0].CON_Key;
					case "CON_TYPE": return m_object[0].CON_Type;
					case "CON_STATE": return m_object[0].CON_State;
					case "CON_SYSTEM": return m_object[0].CON_System;
					case "CON_BUILDING": return m_object[0].CON_Building;
					case "CON_OWNER": return m_object[0].CON_Owner;
					case "CON_PERIMETER": return m_object[0].CON_Perimeter;
					case "CON_AREATYPE": return m_object[0].CON_AreaType;
					case "CON_OUTFLOWCOEFFICIENT": return m_object[0].CON_OutflowCoefficient;
					case "CON_FOREIGNWATER": return m_object[0].CON_ForeignWater;
					case "CON_POINT_REF": return m_object[0].CON_Point_REF;
					case "CON_LOCATION_REF": return m_object[0].CON_Location_REF;
					case "CON_POLYLINE_REF": return m_object[0].CON_Polyline_REF;
					case "CON_DANGEROUSSOURCE": return m_object[0].CON_DangerousSource;
					case "CON_DANGEROUSMAT": return m_object[0].CON_DangerousMat;
					case "CON_BENDCLKH": return m_object[0].CON_BendClkH;
					case "CON_JOINTANGLE": return m_object[0].CON_JointAngle;
					case "CON_DISTANCE": return m_object[0].CON_Distance;
					case "CON_MEMO": return m_object[0].CON_Memo;
					case "CON_SORTORDER": return m_object[0].CON_SortOrder;
					case "CON_SYSDATA": return m_object[0].CON_SysData;
					case "CON_DELETED": return m_object[0].CON_Deleted;
					case "CON_TIMESTAMP": return m_object[0].CON_TimeStamp;
                    
                    default: throw new Exception("LsConnection field name?" + fieldName + "?");
                }
            }
            set
            {
        		
                try
                {
                    // The setter also takes "...GUID" aliases for several columns. Each alias
                    // writes the same column as its plain name, for example "CON_KeyGuid" writes
                    // CON_Key. The getter accepts none of these aliases.
                    switch (fieldName.ToUpper())
        			{
						case "CON_PK":
							// Same unboxing rules as the numeric indexer, so a mistyped boxed
							// value throws here as well.
							m_object[0].CON_PK = (System.Guid)value;

							break;
						case "CON_KEY":
                        case "CON_KEYGUID":
                            m_object[0].CON_Key = ValvaRiaBusiness.CoreLib.ToString(value, 100);

							break;
						case "CON_TYPE":
                        case "CON_TYPEGUID":
                            m_object[0].CON_Type = ValvaRiaBusiness.CoreLib.ToString(value, 10);

							break;
						case "CON_STATE":
                        case "CON_STATEGUID":
                            m_object[0].CON_State = ValvaRiaBusiness.CoreLib.ToString(value, 50);

							break;
						case "CON_SYSTEM":
                        case "CON_SYSTEMGUID":
                            m_object[0].CON_System = ValvaRiaBusiness.CoreLib.ToString(value, 50);

							break;
						case "CON_BUILDING":
							m_object[0].CON_Building = ValvaRiaBusiness.CoreLib.ToString(value, 50);

							break;
						case "CON_OWNER":
                        case "CON_OWNERGUID":
                            m_object[0].CON_Owner = ValvaRiaBusiness.CoreLib.ToString(value, 50);

							break;
						case "CON_PERIMETER":
							m_object[0].CON_Perimeter = ValvaRiaBusiness.CoreLib.ToString(value, 50);

							break;
						case "CON_AREATYPE":
                        case "CON_AREATYPEGUID":
                            m_object[0].CON_AreaType = (decimal?)value;

							break;
						case "CON_OUTFLOWCOEFFICIENT":
							m_object[0].CON_OutflowCoefficient = (decimal?)value;

							break;
						case "CON_FOREIGNWATER":
                            m_object[0].CON_ForeignWater = (decimal?)value;

							break;
						case "CON_POINT_REF":
							m_object[0].CON_Point_REF = (Guid?)value;

							break;
						case "CON_LOCATION_REF":
							m_object[0].CON_Location_REF = (Guid?)value;

							break;
						case "CON_POLYLINE_REF":
							m_object[0].CON_Polyline_REF = (Guid?)value;

							break;
						case "CON_DANGEROUSSOURCE":
							m_object[0].CON_DangerousSource = ValvaRiaBusiness.CoreLib.ToString(value, 50);

							break;
						case "CON_DANGEROUSMAT":
							m_object[0].CON_DangerousMat = ValvaRiaBusiness.CoreLib.ToString(value, 50);

							break;
						case "CON_BENDCLKH":
                        case "CON_BENDCLKHGUID":
							m_object[0].CON_BendClkH = (decimal?)value;

							break;
						case "CON_JOINTANGLE":
                        case "CON_JOINTANGLEGUID":
							m_object[0].CON_JointAngle = (decimal?)value;

							break;
						case "CON_DISTANCE":
                        case "CON_DISTANCEGUID":
							m_object[0].CON_Distance = (decimal?)value;

							break;
						case "CON_MEMO":
                        case "CON_MEMOGUID":
                            m_object[0].CON_Memo = ValvaRiaBusiness.CoreLib.ToString(value, 2000);

							break;
						case "CON_SORTORDER":
							m_object[0].CON_SortOrder = (int?)value;

							break;
						case "CON_SYSDATA":
							m_object[0].CON_SysData = (decimal?)value;

							break;
						case "CON_DELETED":
							m_object[0].CON_Deleted = (System.DateTime?)value;

							break;
						case "CON_TIMESTAMP":
                        case "CON_TIMESTAMPGUID":
                            m_object[0].CON_TimeStamp = (System.DateTime?)value;

							break;
        			
        				default: throw new Exception("LsConnection field name?" + fieldName + "?");
        			}
                }
                catch (Exception ex)
                {
                    throw ex;
            	}
            }
        }

        /// <summary>
        /// Creates an empty row with CON_PK left at Guid.Empty and no EntityKey built, so a caller
        /// must set PrimaryKey before the record can be keyed.
        /// </summary>
        public LsConnection()
            : base(true)
		{
            
            m_object = null;
            m_object = new LSC[1];
            m_object[0] = new LSC();

        	this.ObjectState = new ObjectState(true,1);
		}

        public LsConnection(LSC obj)
            : base(false)
		{

            m_object = null;
            m_object = new LSC[1];
            m_object[0] = obj;

            // A null row gives a count of 0 in ObjectState, so Data returns null and Found is
            // false.
            if (obj == null) this.ObjectState = new ObjectState(true, 0);
            else
            {
				// A key already on the row is kept, for example on a row loaded by the context.
				// Otherwise a key is built from the row's own CON_PK.
				if ( this.EntityKey == null) CreateEntityKey();
            	this.ObjectState = new ObjectState(true,1);
				
            }

		}
		
		public LsConnection(LSC[] obj) :
            base(false)
		{

            m_object = null;
            // The caller's array is stored as is, not copied. No EntityKey is built here, and the
            // ObjectState count is obj.Length.
            m_object = obj;

            if (obj == null) this.ObjectState = new ObjectState(true, 0);
            else this.ObjectState = new ObjectState(true, obj.Length);

		}		
		
		public LsConnection(Exception err) :
            base(false)
		{
            m_object = null;
            m_object = new LSC[1];
            // A single null slot makes Data null and Found false, while the ObjectState carries
            // the error.
            m_object[0] = null;      
      
            this.ObjectState = new ObjectState(err);

		}

        
        /// <summary>
        /// Builds an Entity SQL query over the alias LSCS. The criteria and orderBy text are
        /// inserted into that query unchanged, so they must be valid Entity SQL that uses the alias
        /// LSCS. Results follow the inherited MergeOption.
        /// </summary>
        public static LSC[] LSCS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            // Paging needs an order, so CON_Key becomes the default whenever skip is positive or
            // take is nonzero.
            if (String.IsNullOrEmpty(orderBy) && (skip > 0 || take != 0)) orderBy = "LSCS.CON_Key";

            string queryString = "";
            // A negative take means the store should cap the rows with TOP. For example, skip 2
            // and take -5 become TOP(5), and the LINQ Skip(2).Take(5) is then applied to those
            // five rows. If skip equals take, for example both -3, both become 0 and the query
            // reads TOP(0).
            if (take < 0)
            {
                if (skip == take) { skip = take = 0; }
                else take *= -1;
                queryString += @"SELECT VALUE TOP(" + take.ToString() + @") LSCS FROM WCUSEREntities.LSC AS LSCS ";
                if (!String.IsNullOrEmpty(criteria)) queryString = queryString + " WHERE " + criteria + " ";
            }
            else
            {
                queryString += @"SELECT VALUE LSCS FROM WCUSEREntities.LSC AS LSCS ";
                if (!String.IsNullOrEmpty(criteria)) queryString = queryString + " WHERE " + criteria + " ";
                queryString += @" ";
            }
            if (!String.IsNullOrEmpty(orderBy)) queryString = queryString + " ORDER By " + orderBy;

            ObjectQuery<LSC> results = new ObjectQuery<LSC>(queryString, ent, MergeOption);
            // With a non-negative take this pages in LINQ. For example, skip 10 and take 20 return
            // rows 11 to 30 in CON_Key order. If take is 0, only a positive skip is applied; a
            // negative skip with a positive take returns every row.
            if (skip >=0 && take > 0 ) return results.Skip(skip).Take(take).ToArray(); 
            else if (skip > 0) return results.Skip(skip).ToArray();
            else return results.ToArray();


        }


        /// <summary>
        /// TryGetObjectByKey first checks the objects the context tracks and then the store. The
        /// method returns null when no row has this CON_PK.
        /// </summary>
        public static LSC FindByPK(WCUSEREntities ent, Guid pk)
        {
            object fobj = null;
            if (ent.TryGetObjectByKey(new System.Data.Entity.Core.EntityKey("WCUSEREntities.LSC","CON_PK", pk), out fobj)) return (LSC)fobj  ;
            return null;
        }
        
        public static int MaxSortOrder(WCUSEREntities ent)
        {

            // Uses an untracked TOP 1 probe to see whether any row exists. If none does, it
            // returns the count of the LSC set; otherwise it returns the largest CON_SortOrder,
            // and a null maximum becomes 0.
            if (new ObjectQuery<LSC>("WCUSER.LSC", ent ,System.Data.Entity.Core.Objects.MergeOption.NoTracking).Top("1" ).Count() == 0 )
            {
             return  ent.LSC.Count();
             }
       
            return ent.LSC.Select(r => r.CON_SortOrder).Max().GetValueOrDefault();
        }
        /// <summary>
        /// Counts CON_PK values, optionally filtered by criteria written against the alias LSCS,
        /// and returns the single integer from the result array. The query runs untracked.
        /// </summary>
        public static int Count(WCUSEREntities ent, string criteria)
        {
            string queryString = @"SELECT DISTINCT COUNT(LSCS.CON_PK) From WCUSER.LSC AS LSCS ";
            if (!String.IsNullOrEmpty(criteria)) queryString = queryString + " WHERE " + criteria + " ";
            queryString += " ";
            ObjectQuery<int> results = new ObjectQuery<int>(queryString,ent, System.Data.Entity.Core.Objects.MergeOption.NoTracking);
        	return results.ToArray()[0];

        }

        
        /// <summary>
        /// Wrapping factory. It goes through the single-row constructor, so a null row gives an
        /// empty wrapper and a keyless row gets a key.
        /// </summary>
        public static LsConnection Cast(LSC obj)
        {
            return new LsConnection(obj);
        }

        public override string ToString()
        {
            // Returns the type name "LSC", not anything taken from the record.
            return Name;
        }
        /// <summary>
        /// Declared without override, so it hides Object.GetType and is used only when called
        /// through an LsConnection variable. Either way it yields LsConnection.
        /// </summary>
        public Type GetType()
        {
            return typeof(LsConnection);
        }
        
        public override PropertyInfo[] GetFieldProperties()
        {
            // The "CON_" prefix keeps only the column properties of LSC, leaving out inherited
            // entity properties such as EntityKey and EntityState.
            return typeof(LSC).GetProperties().Where(r => r.Name.StartsWith("CON_")).ToArray();
        }

        private void CreateEntityKey()
        {
            // The container name comes from the WCUSEREntities type name and the entity set from
            // the LSC type name. The single key member is CON_PK with the current PrimaryKey,
            // which reads Guid.Empty when there is no row.
            EntityKey entityKey = new EntityKey();
            entityKey.EntityContainerName = typeof(WCUSEREntities).Name.ToString();
            entityKey.EntitySetName = typeof(LSC).Name;
            entityKey.EntityKeyValues = new EntityKeyMember[] {new EntityKeyMember("CON_PK", PrimaryKey)}  ;
            // Goes through the EntityKey setter, which stores the key on element 0 or drops it
            // silently when there is no row.
            this.EntityKey = entityKey;
        }


        internal override int MaxSortOrder(ObjectContext ent)
        {
            // Throws InvalidCastException when the context is not a WCUSEREntities.
            return MaxSortOrder((WCUSEREntities)ent);
        }
	}
}
