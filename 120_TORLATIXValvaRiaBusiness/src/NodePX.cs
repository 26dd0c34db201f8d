using System;
using System.Linq;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Data.SqlServerCe;

using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
    #region Business objects

    /// <summary>
    /// Participant link between a node-table record and a PARTICIPANT, told apart by a type code.
    /// The field-name constants below must match the NODPX column names exactly, because they are
    /// used as text where the columns are named by string.
    /// </summary>
    [Serializable, System.Runtime.Serialization.DataContract, DefaultProperty("Name")]
    public sealed class NodePX : BaseObjects<NodePX, NODPX>
    {
        #region Field names

        public const string OPX_PK = "OPX_PK";
        public const string OPX_TABLEDIR_REF = "OPX_TableDir_REF";
        public const string OPX_RECORD_REF = "OPX_Record_REF";
        public const string OPX_PARTICIPANT_REF = "OPX_Participant_REF";
        public const string OPX_TYPE = "OPX_Type";
        public const string OPX_VISIBILITY = "OPX_Visibility";
        public const string OPX_TIMESTAMP = "OPX_TimeStamp";


        #endregion


        #region Constructors

        /// <summary>
        /// Creates a Node participants object for the given keys
        /// </summary>
        /// <param name="tableDir">The TABLEDIR GUID for the node records</param>
        /// <param name="record">The Node or Branch GUID</param>
        /// <param name="participant">The PARTICIPANT GUID for the node role</param>
        /// <param name="asType">The node object type</param>
        public NodePX (Guid tableDir, Guid record, Guid participant, string asType = "UKN")
            : base(true)
        {
            // Setup the variables here
            m_object = new NODPX[ 1 ];
            // A new record holds exactly one entity. The base class works on the array, so index 0
            // is the only slot this constructor fills.
            m_object[0] = new NODPX();
            // The primary key is generated here and not by the database, so the key is known
            // before the save and can be used to build the entity key.
            m_object[0].OPX_PK = Guid.NewGuid();
            m_object[0].OPX_TableDir_REF = tableDir;
            m_object[0].OPX_Record_REF = record;
            m_object[0].OPX_Participant_REF = participant;
            // The type defaults to "UKN" when the caller gives none. The finders below match on
            // type, so a record left as "UKN" is found only by searching for "UKN".
            m_object[0].OPX_Type = asType;

            // Let the definition object attach all out method calls
            CreateEntityKey();
            // Marks the object as new with one record, so the save adds it rather than updating
            // it.
            ObjectState = new ObjectState(true, 1);
        }


        /// <summary>
        /// Finds the participant link of a loaded business object. The table is taken from
        /// obj.NameGuid and the record from obj.PrimaryKey. The result is null when asType is null
        /// or empty, when no link matches, or when the matching link is pending deletion.
        /// </summary>
        public static NODPX FindByNodeAndParticipant (WCUSEREntities ent, BaseObjects obj, Guid participant, string asType)
        {
            // An empty type never matches anything, so the lookup stops before touching the
            // context or the database.
            if (string.IsNullOrEmpty(asType))
            {
                // If NO type then we do not return anything
                return null;
            }

            // Only the Added and Deleted entries are scanned in memory. Links that are already
            // saved are left to the database query at the end.
            NODPX rec = null;

            // Look in the current DATA CONTEXT first
            foreach (ObjectStateEntry cr in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(NODPX))))
            {
                rec = (NODPX)cr.Entity;
                // All four keys must match. The type is compared without regard to case, so "ukn"
                // and "UKN" are the same link.
                if (rec.OPX_TableDir_REF == (Guid)obj.NameGuid && rec.OPX_Record_REF == obj.PrimaryKey && rec.OPX_Participant_REF == participant && asType.Equals(rec.OPX_Type, StringComparison.OrdinalIgnoreCase))
                {
                    // A pending delete hides the link even while its row still exists in the
                    // database. Without this check the database query below would bring the
                    // deleted link back.
                    if (cr.State == EntityState.Deleted)
                    {
                        // Found the entry (by this applications reference) - but it has been deleted so we return null
                        return null;
                    }

                    // Found the GUID in this DB context - return the object
                    return rec;
                }
            }

            // Right we didnt find the answer in the current memory buffers for the db context - so look in the database
            return ent.NODPX.FirstOrDefault(r => r.OPX_TableDir_REF == (Guid)obj.NameGuid && r.OPX_Record_REF == obj.PrimaryKey && r.OPX_Participant_REF == participant && r.OPX_Type.Equals(asType, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Same lookup as FindByNodeAndParticipant, but the table and record GUIDs are passed in
        /// directly. Use it when no business object has been loaded.
        /// </summary>
        public static NODPX FindByObjectAndParticipant (WCUSEREntities ent, Guid tableDir, Guid record, Guid participant, string asType)
        {
            // An empty type gives null at once, as in FindByNodeAndParticipant.
            if (string.IsNullOrEmpty(asType))
            {
                // If NO type then we do not return anything
                return null;
            }

            // As above, the memory scan covers only Added and Deleted entries, because changes
            // that are not yet saved cannot be seen by the database.
            NODPX rec = null;

            // Look in the current DATA CONTEXT first
            foreach (ObjectStateEntry cr in ent.ObjectStateManager.GetObjectStateEntries( EntityState.Added | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(NODPX))))
            {
                rec = (NODPX)cr.Entity;
                // The same four-key match as the other finder: table, record and participant by
                // equality, and type without regard to case.
                if (rec.OPX_TableDir_REF == tableDir && rec.OPX_Record_REF == record && rec.OPX_Participant_REF == participant && asType.Equals(rec.OPX_Type, StringComparison.OrdinalIgnoreCase))
                {
                    // A matching link that is pending deletion counts as gone, so the caller does
                    // not get a row that is about to be removed.
                    if (cr.State == EntityState.Deleted)
                    {
                        // Found the entry (by this applications reference) - but it has been deleted so we return null
                        return null;
                    }

                    // Found the GUID in this DB context - return the object
                    return rec;
                }
            }

            // Right we didnt find the answer in the current memory buffers for the db context - so look in the database
            return ent.NODPX.FirstOrDefault(r => r.OPX_TableDir_REF == tableDir && r.OPX_Record_REF == record && r.OPX_Participant_REF == participant && r.OPX_Type.Equals(asType, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Override for the static DELETE function
        /// </summary>
        /// <param name="ent">Database connection</param>
        /// <param name="obj">The business object to be deleted</param>
        /// <param name="undoPoint">The timestamp of the deletion point for the UNDO operation</param>
        /// <param name="user">The user performing the delete</param>
        /// <param name="workstation">The workstation where the delete occurs</param>
        /// <param name="options">The delete options - soft or hard</param>
        /// <returns>the objectstate describing the deletion</returns>
        public static new ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
        {
            // Every option value goes straight to the base delete with no reference object. This
            // class does not take the DeleteUndo path that NodePart and NodeEntry use.
            return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, null);
        }
        #endregion


        #region Constructors - TORLATIX.Runtime

        /// <summary>
        /// Default Constructor (required by serialization)
        /// </summary>
        public NodePX()
        {
        }

        /// <summary>
        /// Constructor based on single entity
        /// </summary>
        /// <param name="obj">Single passed object</param>
        public NodePX(NODPX obj)
            : base(obj)
        {
        }

        /// <summary>
        /// Constructor based on array of entities
        /// </summary>
        /// <param name="obj">Array of Passed Records</param>
        public NodePX(NODPX[] obj)
            : base(obj)
        {
        }

        /// <summary>
        /// Constructor from Exceptions object (required by serialization)
        /// </summary>
        /// <param name="err">The Exception</param>
        public NodePX(Exception err)
            : base(err)
        {
        }
        #endregion


        #region Interfaces
        /// <summary>
        /// Retrieves the required NODPX entities from the database
        /// </summary>
        /// <param name="ent">a valid TORLATIX ValvaRia data context</param>
        /// <param name="criteria">a valid EDMX interpretable Where clause</param>
        /// <param name="orderBy">a valid EDMX interpretable Order By clause</param>
        /// <param name="skip">The number of rows to skip start at for the paging supporting</param>
        /// <param name="take">The number of rows to collect for the paging support</param>
        /// <returns>Array of retrieved NODPX</returns>
        public static NODPX[] NODPXS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            // Paging is applied after criteria and orderBy. For example, skip 20 and take 10
            // returns rows 21 to 30 of the ordered result.
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
        #endregion
    }

    #endregion
}
