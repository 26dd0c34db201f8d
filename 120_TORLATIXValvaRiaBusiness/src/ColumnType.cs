/*
 * Wraps COLT records in the ColumnType business object. A constructor builds a new record with a
 * fresh GUID key, static lookups read COLT rows from a WCCATEntities context, and Delete picks one
 * of the two BaseObjects delete paths by the options value. FindByProfileAndType checks changes
 * pending in the context before it queries the store, so a record added in the same unit of work
 * is found before it is saved.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.SqlServer;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Metadata;
using System.Data.Entity.Core.Objects.DataClasses;
using System.ServiceModel;

using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
    // ColumnType  *************************************************************

    [Serializable]
    [DataContract()]
    [DefaultProperty("Name")]
    public sealed class ColumnType : BaseObjects<ColumnType, COLT>
    {
        /// <summary>
        /// Each constant holds the text of a COLT field name, spelled like the properties this
        /// class sets and reads, such as COLT_Type and COLT_Description.
        /// </summary>
        public const string COLT_PK = "COLT_PK";
        public const string COLT_PROFILE_FK = "COLT_Profile_FK";
        public const string COLT_TYPE = "COLT_Type";
        public const string COLT_DESCRIPTION = "COLT_Description";
        public const string COLT_ICON_ID = "COLT_Icon_ID";
        public const string COLT_SORTORDER = "COLT_SortOrder";
        public const string COLT_SYSDATA = "COLT_SysData";
        public const string COLT_DELETED = "COLT_Deleted";

        public const string COLT_TIMESTAMP = "COLT_TimeStamp";

        #region Contrustor Interferences ************************************

        public ColumnType() { }

        public ColumnType(COLT obj) : base(obj) { }

        public ColumnType(COLT[] obj) : base(obj) { }

        public ColumnType(Exception err) : base(err) { }

        #endregion

        #region Initialization **********************************************

        // Construct New ColumnType Instance

        public ColumnType( int type = 0, string description = "New Column Type") : base(true)
        {
            // Both parameters have defaults, yet new ColumnType() binds to the empty constructor
            // above, because C# prefers an overload that leaves no optional parameter to fill. At
            // least one argument is needed to reach this one. The new record sits alone in a
            // one-element array.
            m_object = new COLT[1];
            m_object[0] = new COLT();
            m_object[0].COLT_PK = Guid.NewGuid();
            m_object[0].COLT_Type = type;
            m_object[0].COLT_Description = description;
            CreateEntityKey();
            base.ObjectState = new ObjectState(true, 1);
        }

        #endregion

        #region Selector Methods ********************************************

        // Search for specified COLT

        public static COLT[] COLUMNTYPES(WCCATEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return COLTS(ent, criteria, orderBy, skip, take);
        }

        // Search for specified COLT

        public static COLT FindByProfileAndType(WCCATEntities ent, Guid profile, int type)
        {
            // Scans tracked COLT entries in every state except Detached, and the first one whose
            // profile key and type both match decides the result. If that match is marked Deleted,
            // the method returns null without asking the store, even though the database may still
            // hold the row.
            foreach (ObjectStateEntry staEnt in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Deleted).Where(r => (r.Entity).GetType().Equals(typeof(COLT))))
            {
                COLT obj = (COLT)staEnt.Entity;
                if ((obj.COLT_Profile_FK == profile && obj.COLT_Type == type))
                {
                    if (staEnt.State == System.Data.Entity.EntityState.Deleted) return null;
                    return obj;
                }
            }

            // Search for COLT in Database + Local Collection
            return ent.COLT.FirstOrDefault(r => ((r.COLT_Profile_FK == profile && r.COLT_Type == type)));
        }

        #endregion

        #region Delete Methods **********************************************

        // Delete ColumnType

        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null )
        {
            // An options value of 2 or more goes to BaseObjects.Delete, and 1, 0 and negative
            // values go to DeleteUndo. Every argument is passed on unchanged.
            if (options > 1) return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            else return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
        }

        #endregion

        #region Selection ***************************************************

        public static COLT[] COLTS(WCCATEntities ent, string criteria, string orderBy, int skip, int take)
        {
            // COLUMNTYPES also uses this pass-through, and criteria, orderBy, skip and take reach
            // GetObjects untouched.
            return BaseObjects<ColumnType, COLT>.GetObjects(ent, criteria, orderBy, skip, take);
        }

        #endregion
    }
}
