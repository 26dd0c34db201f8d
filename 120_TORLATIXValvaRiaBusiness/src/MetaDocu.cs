/*
 * Wraps rows of the MDOCU entity so that generic code built on BaseObjects can read and write them
 * by property, field number or field name. The row set lives in one array, m_object: single-row
 * members work on element 0, while DataSet and Object expose the whole array. The constructors
 * fill that array and set ObjectState to the row count, and most accessors turn a missing array or
 * row into a default value. Static helpers run Entity SQL or key lookups against a WCMETAEntities
 * context and return raw MDOCU rows, which Cast or the constructors can wrap.
 */
using System;
using TORLATIX.Core;
using System.Linq;
using System.Data;
using System.Data.Entity.Core.Objects;
using TORLATIX.ValvaRia.Data.EF;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Reflection;
using static TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES;

using System.Data.Entity;
using System.Data.Entity.Core;
namespace TORLATIX.ValvaRia.Business
{
    [global::System.Serializable]
    [DataContract]
    [DefaultProperty("Name")]
    public sealed class MetaDocu : BaseObjects
    {
        /// <summary>
        /// Name of this data object
        /// </summary>
        public const string OBJECT_NAME = "MetaDocu";

        /// <summary>
        /// Name of the table, view, query or stored procedure which is the origin of this data object
        /// </summary>
        public const string TABLE_NAME = "MDOCU";

        #region Field Name Definitions
        /// <summary>
        /// Column-name constants for the MDOCU table. They are listed in the same order as the
        /// field numbers 1 to 26 that the integer indexer uses.
        /// </summary>
        public const string DOC_PK = "DOC_PK";
        public const string DOC_TABLEDIR_REF = "DOC_TableDir_REF";
        public const string DOC_RECORD_REF = "DOC_Record_REF";
        public const string DOC_TYPE = "DOC_Type";
        public const string DOC_VERSION = "DOC_Version";
        public const string DOC_KEY = "DOC_Key";
        public const string DOC_DESCRIPTION = "DOC_Description";
        public const string DOC_HOSTDIR_REF = "DOC_HostDir_REF";
        public const string DOC_FILEPATH = "DOC_FilePath";
        public const string DOC_FILENAME = "DOC_FileName";
        public const string DOC_FILETYPE = "DOC_FileType";
        public const string DOC_SOURCE = "DOC_Source";
        public const string DOC_PROCESS = "DOC_Process";
        public const string DOC_CREATIONDATE = "DOC_CreationDate";
        public const string DOC_CREATIONTIME = "DOC_CreationTime";
        public const string DOC_CREATOR = "DOC_Creator";
        public const string DOC_STATE = "DOC_State";
        public const string DOC_TESTJOURNAL = "DOC_TestJournal";
        public const string DOC_METADATA = "DOC_MetaData";
        public const string DOC_PREVIEW = "DOC_Preview";
        public const string DOC_MEMO = "DOC_Memo";
        public const string DOC_FOREIGN_REF = "DOC_Foreign_REF";
        public const string DOC_SORTORDER = "DOC_SortOrder";
        public const string DOC_SYSDATA = "DOC_SysData";
        public const string DOC_DELETED = "DOC_Deleted";
        public const string DOC_TIMESTAMP = "DOC_TimeStamp";
        #endregion

        #region Member Variables
        /// <summary>
        /// Backing store for every accessor. It is null only if null is passed to the array
        /// constructor or assigned through DataSet. The other constructors always create one slot,
        /// even when that slot holds null.
        /// </summary>
        private MDOCU[] m_object;
        #endregion

        #region Properties
        [DataMember]
        public override string Name
        {
            get
            {
                // Returns the entity type's name ("MDOCU"), not OBJECT_NAME. NameGuid and ToString
                // both depend on this value.
                return typeof(MDOCU).Name;
            }
            set
            {
                //Cannot override name
            }
        }

        [DataMember]
        public override Guid? NameGuid
        {
            get
            {
                // Looks up a field on WCMETAGuid whose name equals Name, reads its value, and
                // parses the value's text as a Guid. If no field has that name, the result is
                // null. If the text is not a valid Guid, the Guid constructor throws.
                FieldInfo f = typeof(WCMETAGuid).GetField(Name);
                if (f != null)
                    return new Guid(f.GetValue(typeof(WCMETAGuid)).ToString());
                else
                    return null;

            }
            set
            {
                //Cannot override name
            }
        }

        [DataMember]
        [Browsable(false)]
        public override EntityKey EntityKey
        {
            // Reads the key from the first row. If the array is null or empty, the exception is
            // caught and base.EntityKey is returned instead. Note that a null first row does not
            // throw here, so null is returned in that case.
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
            // Writes the key onto the first row. When there is no row to write to, the value is
            // silently dropped. CreateEntityKey depends on this setter.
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

        [DataMember]
        [ReadOnly(true)]
        [Browsable(false)]
        public override EntityState EntityState
        {
            // Reports the tracking state of the first row. If the array is null or empty, it falls
            // back to base.EntityState. The setter ignores any assigned value.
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
                //Cannot override name
            }
        }

        [Browsable(false)]
        public override Object[] Object
        {
            // Returns the live array, not a copy, so callers that change its elements change this
            // wrapper. The setter ignores assignments.
            get
            {
                return m_object;
            }
            set
            {
                //Cannot set
            }
        }
        
        [DataMemberAttribute()]
        public MDOCU Data
        {
            // Returns the first row. It returns null when the array is null, when the slot holds
            // null, or when the array is empty (the index exception is caught).
            get
            {
                try
                {
                    if (m_object != null)
                        return m_object[0];                    
                }
                catch
                {
                }
                return null;
            }
            // Replaces only element 0. With a null array nothing happens. With an empty array the
            // failure is swallowed.
            set
            {
                try
                {
                    if (m_object != null)
                        m_object[0] = (MDOCU)value;                    
                }
                catch
                {
                }
            }
        }

        [DataMemberAttribute()]
        public MDOCU[] DataSet
        {
            get
            {
                return m_object;
            }
            // Replaces the whole array without recalculating ObjectState, so the count recorded by
            // a constructor can go stale after this assignment.
            set
            {
                m_object = (MDOCU[])value;                
            }
        }

        [DataMemberAttribute()]
        public override Guid PrimaryKey
        {
            // Returns Guid.Empty when there is no first row, so callers cannot tell a missing row
            // apart from a row whose key is Guid.Empty.
            get
            {
                try
                {
                    return m_object[0].DOC_PK;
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
                    // Sets the key column, then rebuilds the EntityKey from the new value so the
                    // two stay in step. Any failure, such as a missing row, is swallowed and
                    // nothing is rebuilt.
                    m_object[0].DOC_PK = (Guid)value;
                    CreateEntityKey();
                }
                catch
                {
                }
            }
        }

        [DataMemberAttribute()]
        public override int SortOrder
        {
            // If DOC_SortOrder is null, .Value throws and the getter returns 0. Example: a fresh
            // row with no sort order reads as 0. A missing row also reads as 0.
            get
            {
                try
                {
                    return m_object[0].DOC_SortOrder.Value;
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            set
            {
                // Unlike the getter, this is not guarded. It throws when the array is null or
                // empty, or when the first row is null.
                m_object[0].DOC_SortOrder = (int?)value;
            }
        }

        [DataMemberAttribute()]
        public override decimal? SysData
        {
            get
            {
                // Reading .Value on a null DOC_SysData throws, and the catch returns null. The net
                // result is the column value or null, and a missing row also yields null.
                try
                {
                    decimal? o = m_object[0].DOC_SysData;
                    return (decimal?)(o.Value);
                }
                catch (Exception)
                {
                    decimal? o = null;
                    return (decimal?)(o);
                }
            }
            set
            {
                // Not guarded, so it throws if there is no first row.
                m_object[0].DOC_SysData = (decimal?)value;
            }
        }

        [DataMemberAttribute()]
        public override DateTime? Deleted
        {
            get
            {
                // Returns null both for a row whose DOC_Deleted is null and for a missing row.
                try
                {
                    return m_object[0].DOC_Deleted;
                }
                catch
                {
                    return null;
                }
            }
            set
            {
                // Failures are swallowed, so assigning to a wrapper with no row has no effect.
                try
                {
                    m_object[0].DOC_Deleted = (DateTime?)value;
                }
                catch
                {
                }
            }
        }
		
        [DataMemberAttribute()]
        public override Boolean Found
        {
            // Computed entirely from the row and Insertable. A value assigned through the setter
            // is handed to base.Found but never affects this getter. Example: a wrapper built by
            // the default constructor, which passes true to the base, reports false whenever
            // Insertable is true.
            get
            {
                return ((this.Data != null && this.Insertable == false) ? true : false);
            }
            set
            {
                base.Found = value;
            }
        }
        [DataMemberAttribute()]
        public override DateTime? TimeStamp
        {
            get
            {
                try
                {
                    // Returns null for a missing row as well as for a row whose DOC_TimeStamp is
                    // null.
                    return m_object[0].DOC_TimeStamp;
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
                    m_object[0].DOC_TimeStamp = (DateTime?)value;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Field numbers run from 1 to 26 in the order of the name constants. Any other number
        /// throws, and so does reading with no first row, because the getter has no guard.
        /// </summary>
        public override object this[int fieldNo]
        {
            get
            {
                // Returns the raw column value, boxed. Nullable columns come back as null when
                // they hold no value.
                switch (fieldNo)
                {
                    case 1:
                        return m_object[0].DOC_PK;
                    case 2:
                        return m_object[0].DOC_TableDir_REF;
                    case 3:
                        return m_object[0].DOC_Record_REF;
                    case 4:
                        return m_object[0].DOC_Type;
                    case 5:
                        return m_object[0].DOC_Version;
                    case 6:
                        return m_object[0].DOC_Key;
                    case 7:
                        return m_object[0].DOC_Description;
                    case 8:
                        return m_object[0].DOC_HostDir_REF;
                    case 9:
                        return m_object[0].DOC_FilePath;
                    case 10:
                        return m_object[0].DOC_FileName;
                    case 11:
                        return m_object[0].DOC_FileType;
                    case 12:
                        return m_object[0].DOC_Source;
                    case 13:
                        return m_object[0].DOC_Process;
                    case 14:
                        return m_object[0].DOC_CreationDate;
                    case 15:
                        return m_object[0].DOC_CreationTime;
                    case 16:
                        return m_object[0].DOC_Creator;
                    case 17:
                        return m_object[0].DOC_State;
                    case 18:
                        return m_object[0].DOC_TestJournal;
                    case 19:
                        return m_object[0].DOC_MetaData;
                    case 20:
                        return m_object[0].DOC_Preview;
                    case 21:
                        return m_object[0].DOC_Memo;
                    case 22:
                        return m_object[0].DOC_Foreign_REF;
                    case 23:
                        return m_object[0].DOC_SortOrder;
                    case 24:
                        return m_object[0].DOC_SysData;
                    case 25:
                        return m_object[0].DOC_Deleted;
                    case 26:
                        return m_object[0].DOC_TimeStamp;
                    default:
                        throw new Exception("Unbekannte Feldnummer " + fieldNo.ToString() + " für Tabelle MDOCU");
                }
            }
            // Each value is cast to its column type, so passing a value of the wrong type throws
            // InvalidCastException. Passing null to field 1 (DOC_PK, a non-nullable Guid) throws
            // as well.
            set
            {
                try
                {
                    // String columns go through CoreLib.ToString together with a per-column size
                    // argument. For example, DOC_Type and DOC_State pass 10, DOC_Version passes
                    // 20, DOC_Key and DOC_Description pass 100, the path, name and
                    // foreign-reference columns pass 255, and DOC_MetaData and DOC_Memo pass 2000.
                    switch (fieldNo)
                    {
                        case 1:
                            m_object[0].DOC_PK = (Guid)value;
                            break;
                        case 2:
                            m_object[0].DOC_TableDir_REF = (Guid?)value;
                            break;
                        case 3:
                            m_object[0].DOC_Record_REF = (Guid?)value;
                            break;
                        case 4:
                            m_object[0].DOC_Type = (string)CoreLib.ToString(value, 10);
                            break;
                        case 5:
                            m_object[0].DOC_Version = (string)CoreLib.ToString(value, 20);
                            break;
                        case 6:
                            m_object[0].DOC_Key = (string)CoreLib.ToString(value, 100);
                            break;
                        case 7:
                            m_object[0].DOC_Description = (string)CoreLib.ToString(value, 100);
                            break;
                        case 8:
                            m_object[0].DOC_HostDir_REF = (Guid?)value;
                            break;
                        case 9:
                            m_object[0].DOC_FilePath = (string)CoreLib.ToString(value, 255);
                            break;
                        case 10:
                            m_object[0].DOC_FileName = (string)CoreLib.ToString(value, 255);
                            break;
                        case 11:
                            m_object[0].DOC_FileType = (string)CoreLib.ToString(value, 10);
                            break;
                        case 12:
                            m_object[0].DOC_Source = (string)CoreLib.ToString(value, 50);
                            break;
                        case 13:
                            m_object[0].DOC_Process = (string)CoreLib.ToString(value, 50);
                            break;
                        case 14:
                            m_object[0].DOC_CreationDate = (DateTime?)value;
                            break;
                        case 15:
                            m_object[0].DOC_CreationTime = (DateTime?)value;
                            break;
                        case 16:
                            m_object[0].DOC_Creator = (string)CoreLib.ToString(value, 50);
                            break;
                        case 17:
                            m_object[0].DOC_State = (string)CoreLib.ToString(value, 10);
                            break;
                        case 18:
                            m_object[0].DOC_TestJournal = (int?)value;
                            break;
                        case 19:
                            m_object[0].DOC_MetaData = (string)CoreLib.ToString(value, 2000);
                            break;
                        case 20:
                            // The preview bytes are stored by reference, exactly as passed, with
                            // no size argument.
                            m_object[0].DOC_Preview = (byte[])value;
                            break;
                        case 21:
                            m_object[0].DOC_Memo = (string)CoreLib.ToString(value, 2000);
                            break;
                        case 22:
                            m_object[0].DOC_Foreign_REF = (string)CoreLib.ToString(value, 255);
                            break;
                        case 23:
                            m_object[0].DOC_SortOrder = (int?)value;
                            break;
                        case 24:
                            m_object[0].DOC_SysData = (decimal?)value;
                            break;
                        case 25:
                            m_object[0].DOC_Deleted = (DateTime?)value;
                            break;
                        case 26:
                            m_object[0].DOC_TimeStamp = (DateTime?)value;
                            break;
                        default:
                            throw new Exception("Unbekannte Feldnummer " + fieldNo.ToString() + " für Tabelle MDOCU");
                    }
                }
                catch(Exception e)
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// Field names are matched after upper-casing. For example, "doc_filename" and
        /// "DOC_FileName" both map to DOC_FileName. A null fieldName throws on ToUpper before the
        /// switch runs.
        /// </summary>
        public override object this[string fieldName]
        {            
            get
            {
                switch (fieldName.ToUpper())
                {
                    case "DOC_PK":
                        return m_object[0].DOC_PK;
                    case "DOC_TABLEDIR_REF":
                        return m_object[0].DOC_TableDir_REF;
                    case "DOC_RECORD_REF":
                        return m_object[0].DOC_Record_REF;
                    case "DOC_TYPE":
                        return m_object[0].DOC_Type;
                    case "DOC_VERSION":
                        return m_object[0].DOC_Version;
                    case "DOC_KEY":
                        return m_object[0].DOC_Key;
                    case "DOC_DESCRIPTION":
                        return m_object[0].DOC_Description;
                    case "DOC_HOSTDIR_REF":
                        return m_object[0].DOC_HostDir_REF;
                    case "DOC_FILEPATH":
                        return m_object[0].DOC_FilePath;
                    case "DOC_FILENAME":
                        return m_object[0].DOC_FileName;
                    case "DOC_FILETYPE":
                        return m_object[0].DOC_FileType;
                    case "DOC_SOURCE":
                        return m_object[0].DOC_Source;
                    case "DOC_PROCESS":
                        return m_object[0].DOC_Process;
                    case "DOC_CREATIONDATE":
                        return m_object[0].DOC_CreationDate;
                    case "DOC_CREATIONTIME":
                        return m_object[0].DOC_CreationTime;
                    case "DOC_CREATOR":
                        return m_object[0].DOC_Creator;
                    case "DOC_STATE":
                        return m_object[0].DOC_State;
                    case "DOC_TESTJOURNAL":
                        return m_object[0].DOC_TestJournal;
                    case "DOC_METADATA":
                        return m_object[0].DOC_MetaData;
                    case "DOC_PREVIEW":
                        return m_object[0].DOC_Preview;
                    case "DOC_MEMO":
                        return m_object[0].DOC_Memo;
                    case "DOC_FOREIGN_REF":
                        return m_object[0].DOC_Foreign_REF;
                    case "DOC_SORTORDER":
                        return m_object[0].DOC_SortOrder;
                    case "DOC_SYSDATA":
                        return m_object[0].DOC_SysData;
                    case "DOC_DELETED":
                        return m_object[0].DOC_Deleted;
                    case "DOC_TIMESTAMP":
                        return m_object[0].DOC_TimeStamp;
                    default:
                        throw new Exception("Unbekannter Feldname (" + fieldName + ") für Tabelle MDOCU");
                }
            }
            // Uses the same casts and CoreLib.ToString size arguments as the integer indexer, so
            // the two indexers store identical results for the same column.
            set
            {
                try
                {
                    switch (fieldName.ToUpper())
                    {
                        case "DOC_PK":
                            m_object[0].DOC_PK = (Guid)value;
                            break;
                        case "DOC_TABLEDIR_REF":
                            m_object[0].DOC_TableDir_REF = (Guid?)value;
                            break;
                        case "DOC_RECORD_REF":
                            m_object[0].DOC_Record_REF = (Guid?)value;
                            break;
                        case "DOC_TYPE":
                            m_object[0].DOC_Type = (string)CoreLib.ToString(value, 10);
                            break;
                        case "DOC_VERSION":
                            m_object[0].DOC_Version = (string)CoreLib.ToString(value, 20);
                            break;
                        case "DOC_KEY":
                            m_object[0].DOC_Key = (string)CoreLib.ToString(value, 100);
                            break;
                        case "DOC_DESCRIPTION":
                            m_object[0].DOC_Description = (string)CoreLib.ToString(value, 100);
                            break;
                        case "DOC_HOSTDIR_REF":
                            m_object[0].DOC_HostDir_REF = (Guid?)value;
                            break;
                        case "DOC_FILEPATH":
                            m_object[0].DOC_FilePath = (string)CoreLib.ToString(value, 255);
                            break;
                        case "DOC_FILENAME":
                            m_object[0].DOC_FileName = (string)CoreLib.ToString(value, 255);
                            break;
                        case "DOC_FILETYPE":
                            m_object[0].DOC_FileType = (string)CoreLib.ToString(value, 10);
                            break;
                        case "DOC_SOURCE":
                            m_object[0].DOC_Source = (string)CoreLib.ToString(value, 50);
                            break;
                        case "DOC_PROCESS":
                            m_object[0].DOC_Process = (string)CoreLib.ToString(value, 50);
                            break;
                        case "DOC_CREATIONDATE":
                            m_object[0].DOC_CreationDate = (DateTime?)value;
                            break;
                        case "DOC_CREATIONTIME":
                            m_object[0].DOC_CreationTime = (DateTime?)value;
                            break;
                        case "DOC_CREATOR":
                            m_object[0].DOC_Creator = (string)CoreLib.ToString(value, 50);
                            break;
                        case "DOC_STATE":
                            m_object[0].DOC_State = (string)CoreLib.ToString(value, 10);
                            break;
                        case "DOC_TESTJOURNAL":
                            m_object[0].DOC_TestJournal = (int?)value;
                            break;
                        case "DOC_METADATA":
                            m_object[0].DOC_MetaData = (string)CoreLib.ToString(value, 2000);
                            break;
                        case "DOC_PREVIEW":
                            m_object[0].DOC_Preview = (byte[])value;
                            break;
                        case "DOC_MEMO":
                            m_object[0].DOC_Memo = (string)CoreLib.ToString(value, 2000);
                            break;
                        case "DOC_FOREIGN_REF":
                            m_object[0].DOC_Foreign_REF = (string)CoreLib.ToString(value, 255);
                            break;
                        case "DOC_SORTORDER":
                            m_object[0].DOC_SortOrder = (int?)value;
                            break;
                        case "DOC_SYSDATA":
                            m_object[0].DOC_SysData = (decimal?)value;
                            break;
                        case "DOC_DELETED":
                            m_object[0].DOC_Deleted = (DateTime?)value;
                            break;
                        case "DOC_TIMESTAMP":
                            m_object[0].DOC_TimeStamp = (DateTime?)value;
                            break;
                        default:
                            throw new Exception("Unbekannter Feldname (" + fieldName + ") für Tabelle MDOCU");
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        #endregion

        #region Constructors
		/// <summary>
		/// Creates a new, empty row ready for insert. The base is given true here, while every
		/// other constructor passes false. ObjectState records one row.
		/// </summary>
		public MetaDocu():base(true)
        {           
            m_object = null;
            m_object = new MDOCU[1];
            m_object[0] = new MDOCU();
            ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// Wraps an existing row. For a non-null row with no key, a key is built from its DOC_PK,
        /// so that later tracking calls have an EntityKey. A null row still occupies slot 0, but
        /// ObjectState records 0 rows.
        /// </summary>
        public MetaDocu(MDOCU obj):base(false)
        {
            m_object = null;
            m_object = new MDOCU[1];
            m_object[0] = obj;
            if (obj == null)
                ObjectState = new ObjectState(true, 0);
            else
            { 
                // EntityKey reads the first row, which was just assigned, so the check looks at
                // the row's own key.
                if (this.EntityKey == null)
                    CreateEntityKey();
                ObjectState = new ObjectState(true, 1);
            }
        }

        /// <summary>
        /// Keeps the caller's array itself, not a copy, and records its length as the row count. An
        /// empty array gives a count of 0, and single-row accessors then fall back to their
        /// defaults.
        /// </summary>
        public MetaDocu(MDOCU[] obj):base(false)
        {
            m_object = null;
            m_object = obj;
            if (obj == null)
                ObjectState = new ObjectState(true, 0);
            else
                ObjectState = new ObjectState(true, obj.Length);
        }
        
        /// <summary>
        /// Holds one null slot and stores the exception in ObjectState, so Data returns null and
        /// Found returns false.
        /// </summary>
        public MetaDocu(Exception err):base(false)
        {
            m_object = null;
            m_object = new MDOCU[1];
            m_object[0] = null;
            ObjectState = new ObjectState(err);
        }		
        #endregion
               
        #region Static Members

        /// <summary>
        /// Loads rows using Entity SQL built from criteria and orderBy, then applies paging in
        /// memory through LINQ Skip and Take. It returns raw MDOCU rows, which the caller can wrap
        /// with Cast or a constructor.
        /// </summary>
        public static MDOCU[] MDOCUS(WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
        {            
            // Skip and Take need a defined row order, so when paging is requested without orderBy,
            // the rows are ordered by DOC_SortOrder.
            if (String.IsNullOrEmpty(orderBy) == true && (skip > 0 || take > 0)) 
                orderBy = "DOC_SortOrder";

            string query = "";
            // A negative take is turned into a positive one. Example: skip 0 and take -5 gives
            // take 5, so the first five rows are returned. When skip and take are equal negatives,
            // both become 0 and all rows are returned.
            if (take < 0)
            {
                if (skip == take) 
                    skip = take = 0;
                else
                    take = take * -1;

                query += "TOP(@take) ";
                if (String.IsNullOrEmpty(criteria) == false )
                    query += "WHERE " + criteria + " ";
            }
            else
            { 

                query += "WHERE ";
                if (String.IsNullOrEmpty(criteria) == false)
                    query += criteria + " ";

                query += "";
            }

            if (String.IsNullOrEmpty(orderBy) == false)
                query += "ORDER BY " + orderBy;

            ObjectQuery<MDOCU> q = new ObjectQuery<MDOCU>(query, ent, BaseObjects.MergeOption);

            // Paging branches. With skip 10 and take 20, rows 11 to 30 are returned. With skip 10
            // and take 0, everything after the first 10 rows is returned. With a negative skip, no
            // paging is applied at all, whatever the value of take.
            if (skip >= 0 && take > 0) 
                return q.Skip(skip).Take(take).ToArray();
            else if (skip > 0) 
                return q.Skip(skip).ToArray();
            else
                return q.ToArray();
        }

        /// <summary>
        /// Looks the row up through the context by its qualified set name and DOC_PK. It returns
        /// null when no row has that key, instead of throwing.
        /// </summary>
        public static MDOCU FindByPK(WCMETAEntities ent, Guid pk)
        {
            object o = null;
            if (ent.TryGetObjectByKey(new EntityKey("WCMETAEntities.MDOCU", "DOC_PK", pk), out o))
                return (MDOCU)o;
            else
                return null;
        }

        /// <summary>
        /// Returns the highest DOC_SortOrder in the table. Null sort orders are ignored, and when
        /// every value is null the result is 0.
        /// </summary>
        public static int MaxSortOrder(WCMETAEntities ent)
        {
            // This probe, which does not track the rows it reads, checks whether the table has any
            // rows at all. When it has none, the count returned is 0.
            if (new ObjectQuery<MDOCU>("SELECT TOP(3) * FROM WCMETAEntities.MDOCU", ent, MergeOption.NoTracking).Count() == 0)
            {
                return ent.MDOCU.Count();
            }
            else
            {
                return ent.MDOCU.Max(c => (int?)c.DOC_SortOrder).GetValueOrDefault();
            }
        }

        /// <summary>
        /// Counts matching rows with an Entity SQL COUNT that does not track the rows, and returns
        /// the single value in the result.
        /// </summary>
        public static int Count(WCMETAEntities ent, string criteria)
        {            
            string query = "SELECT VALUE COUNT(*) FROM WCMETAEntities.MDOCU WHERE ";
            if (String.IsNullOrEmpty(criteria) == false )
                query += criteria + " ";
            query += "";
            ObjectQuery<int> q = new ObjectQuery<int>(query, ent, MergeOption.NoTracking);
            return (int)q.ToArray()[0];
        }

        /// <summary>
        /// Equivalent to the single-row constructor, so a null row gives a wrapper with a row count
        /// of 0.
        /// </summary>
        public static MetaDocu Cast(MDOCU obj)
        {
            return new MetaDocu(obj);
        }

        #endregion

        #region Implicitly Used Functions
        /// <summary>
        /// Returns Name, so every instance prints as the entity type name rather than as data from
        /// its row.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// This hides object.GetType instead of overriding it. The result is MetaDocu only when the
        /// call goes through a variable typed as MetaDocu.
        /// </summary>
        new public Type GetType()
        {
            return typeof(MetaDocu);
        }

        public override System.Reflection.PropertyInfo[] GetFieldProperties()
        {
            // Returns only the entity's column properties, picked by their DOC_ prefix, so any
            // property without that prefix is left out.
            PropertyInfo[] pi = typeof(MDOCU).GetProperties();
            return pi.Where(r => r.Name.StartsWith("DOC_")).ToArray();
        }
        
        /// <summary>
        /// Builds the key from the container's type name, the entity set name and the current
        /// PrimaryKey, then writes it through the EntityKey setter onto the first row. It must run
        /// after DOC_PK is set, because a missing row makes PrimaryKey return Guid.Empty.
        /// </summary>
        private void CreateEntityKey()
        {
            EntityKey k = new EntityKey();
            k.EntityContainerName = typeof(WCMETAEntities).Name.ToString();
            k.EntitySetName = typeof(MDOCU).Name;
            k.EntityKeyValues = new EntityKeyMember[] { new EntityKeyMember("DOC_PK", PrimaryKey) };
            this.EntityKey = k;
        }
        #endregion

        #region Wrapper required for "BaseInterface"
        /// <summary>
        /// Adapts the base-class call to the typed overload. A context that is not a WCMETAEntities
        /// makes the cast throw InvalidCastException.
        /// </summary>
        internal override int MaxSortOrder(ObjectContext ent) 
        {
            return MaxSortOrder((WCMETAEntities)ent);
        }
        #endregion
    }
}
