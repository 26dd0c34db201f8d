/*
 * Wraps a single SYSLOG entity row for the business layer. The constructor that takes a key and a
 * type builds a fresh row with a new Guid key. FindByKey resolves a row by its L_Key text, looking
 * first at pending context changes and then at the store. SYSLOGS pages rows for callers such as
 * EntityCursor, which invokes a static method by name with context, criteria, order, skip and
 * take. Delete chooses between two inherited delete routines by the options value.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Runtime.Serialization;

using TORLATIX.ValvaRia.Data.EF;
using System.Data.Entity.Core.Objects;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable]
    [DataContract]
    [DefaultProperty("Name")]
    public sealed class SysLog : BaseObjects<SysLog, SYSLOG>
    {
        #region Member Constants

        /// <summary>
        /// Each constant is a property name string with the L_ prefix; L_PK, L_Type and L_Key match
        /// the SYSLOG properties set in the constructor, and a prefix such as L_ is what Copy,
        /// Clone and UpdateFrom select properties by.
        /// </summary>
        public const string L_PK = "L_PK";                   //Guid
        public const string L_DATABASE_REF = "L_Database_REF";   //Guid
        public const string L_TABLEDIR_REF = "L_TableDir_REF";   //Guid
        public const string L_RECORD_REF = "L_Record_REF";     //Guid
        public const string L_REFERENCE_REF = "L_Reference_REF";  //Guid

        public const string L_KEY = "L_Key";          //String
        public const string L_TYPE = "L_Type";          //String
        public const string L_STATUS = "L_Status";        //String
        public const string L_DATETIME = "L_DateTime";      //DateTime
        public const string L_USER = "L_User";          //String
        public const string L_WORKSTATION = "L_Workstation";   //String
        public const string L_APPENDIX = "L_Appendix";      //String
        public const string L_VERSION = "L_Version";       //String
        public const string L_GUID = "L_GUID";          //String

        public const string L_COUNT = "L_Count";         //Int32
        public const string L_START = "L_Start";         //Int32
        public const string L_MAX = "L_Max";           //Int32
        public const string L_STEP = "L_Step";          //Int32

        public const string L_RESULT = "L_Result";        //Int32
        public const string L_MEMO = "L_Memo";          //String

        public const string L_SORTORDER = "L_SortOrder";     //Int32
        public const string L_SYSDATA = "L_SysData";       //Byte[?]
        public const string L_DELETED = "L_Deleted";       //DateTime
        public const string L_TIMESTAMP = "L_TimeStamp";     //DateTime

        #endregion
        #region Constructor ////////////////////////////////////////////////////////////////

        /// <summary>
        /// A call with no arguments binds to the parameterless constructor further down, not to
        /// this one, because C# prefers the overload that needs no defaulted parameters;
        /// Activator.CreateInstance(typeof(T)) in EntityCursor also takes the parameterless one, so
        /// only a call giving at least one argument builds a new row here.
        /// </summary>
        public SysLog(string key = "New System Log", string type = "UKN")
            : base(true)
        {
            m_object = new SYSLOG[1];
            m_object[0] = new SYSLOG();
            m_object[0].L_PK = System.Guid.NewGuid();
            m_object[0].L_Type = type;
            m_object[0].L_Key = key;

            ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// Pending Added, Modified and Deleted entries are checked first, so a log that was added
        /// but not yet saved is found. A key whose entry is pending deletion returns null instead
        /// of reaching the store query, which would still see the unsaved row. Unchanged entries
        /// are not scanned here and come from the store query; with no match anywhere the result is
        /// null.
        /// </summary>
        public static SYSLOG FindByKey(WCSYSEntities ent, string key)
        { 
            //Local object cache search
            foreach (var p in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Deleted | System.Data.Entity.EntityState.Modified )
                                     .Where(r => r.Entity.GetType().Equals(typeof(SYSLOG))))
            {
                var e = (SYSLOG) p.Entity;
                if (e.L_Key == key)
                {
                    if( p.State == System.Data.Entity.EntityState.Deleted)
                        return null;
                    return e;
                }
            }

            //contect search
            return ent.SYSLOG.FirstOrDefault(r => r.L_Key == key);
        }

        static public ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            // Options of 2 and above go to Delete, while 1, 0 and negative values go to
            // DeleteUndo, so options 1 takes the undo path and options 2 does not.
            if (options > 1)
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
        }

        
        #endregion

        #region Methods ////////////////////////////////////////////////////////////////

        public SysLog()
        {
        }

        public SysLog(SYSLOG obj)
            : base(obj)
        {
        }

        public SysLog(SYSLOG[] obj)
            : base(obj)
        {
        }

        public SysLog(Exception err)
            : base(err)
        {
        }

        /// <summary>
        /// This only forwards to GetObjects; its five parameters line up with the argument array
        /// EntityCursor passes, so a cursor can be built with this method's name.
        /// </summary>
        public static SYSLOG[] SYSLOGS(WCSYSEntities ent,
                                       string criteria,
                                       string orderBy,
                                       int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
        #endregion
    }
}
