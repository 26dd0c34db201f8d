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
    /// Describes Node Entry definitions
    /// 
    /// THIS PRODUCT WAS TEMPLATEGEN FROM THE DATA DICTIONARY - YDD
    /// </summary>
    [Serializable, System.Runtime.Serialization.DataContract, DefaultProperty("Name")]
    public sealed class NodeEntry : BaseObjects<NodeEntry, NODENTRY>
    {
        #region Field names

        /// <summary>
        /// Field-name constants for the NODENTRY columns. They must match the column names exactly,
        /// because they are used as text where the columns are named by string.
        /// </summary>
        public const string NOE_PK = "NOE_PK";
        public const string NOE_NODE_FK = "NOE_Node_FK";
        public const string NOE_KEY = "NOE_Key";
        public const string NOE_TYPE = "NOE_Type";
        public const string NOE_TEE = "NOE_Tee";
        public const string NOE_STATE = "NOE_State";
        public const string NOE_CLOCKPOSITION = "NOE_ClockPosition";
        public const string NOE_OBSERVATION = "NOE_Observation";
        public const string NOE_SHAPE = "NOE_Shape";
        public const string NOE_SIZE1 = "NOE_Size1";
        public const string NOE_SIZE2 = "NOE_Size2";
        public const string NOE_HEIGHT = "NOE_Height";
        public const string NOE_MATERIAL = "NOE_Material";
        public const string NOE_DROP = "NOE_Drop";
        public const string NOE_BACKDROP = "NOE_BackDrop";
        public const string NOE_BENDCLKH = "NOE_BendClkH";
        public const string NOE_JOINTANGLE = "NOE_JointAngle";
        public const string NOE_TANGENTANGLE = "NOE_TangentAngle";
        public const string NOE_CONNECTIONVECTOR_WKT = "NOE_ConnectionVector_WKT";
        public const string NOE_FIXING = "NOE_Fixing";
        public const string NOE_SECTION_REF = "NOE_Section_REF";
        public const string NOE_SECTIONTYPE = "NOE_SectionType";
        public const string NOE_FLOWFROM = "NOE_FlowFrom";
        public const string NOE_FLOWTO = "NOE_FlowTo";
        public const string NOE_PIPECONDITION = "NOE_PipeCondition";
        public const string NOE_SEALCONDITION = "NOE_SealCondition";
        public const string NOE_SPECIALCONDITION = "NOE_SpecialCondition";
        public const string NOE_STRUCTUREID = "NOE_StructureID";
        public const string NOE_SHAPE_WKT = "NOE_Shape_WKT";
        public const string NOE_MEMO = "NOE_Memo";
        public const string NOE_DEPTHTOINVERT = "NOE_DepthToInvert";
        public const string NOE_INVERTLEVEL = "NOE_InvertLevel";
        public const string NOE_LINING = "NOE_Lining";
        public const string NOE_LININGMATERIAL = "NOE_LiningMaterial";
        public const string NOE_LININGTYPE = "NOE_LiningType";
        public const string NOE_BACKDROPDIA = "NOE_BackdropDia";
        public const string NOE_IMPORTANCE = "NOE_Importance";
        public const string NOE_GRADE = "NOE_Grade";
        public const string NOE_GRADETYPE = "NOE_GradeType";
        public const string NOE_DEPTHFLOW = "NOE_DepthFlow";
        public const string NOE_REQUIRESATTENTION = "NOE_RequiresAttention";
        public const string NOE_FOREIGN_REF = "NOE_Foreign_REF";
        public const string NOE_SORTORDER = "NOE_SortOrder";
        public const string NOE_SYSDATA = "NOE_SysData";
        public const string NOE_DELETED = "NOE_Deleted";
        public const string NOE_TIMESTAMP = "NOE_TimeStamp";
        /// <summary>
        /// This V_ constant is a flag, not a NODENTRY column.
        /// </summary>
        public const string V_NOE_BACKDROP = "V_NOE_BackDrop";

        #endregion


        #region Constructor level functionalty

        /// <summary>
        /// Create a Node Entry object with the given KEY and TYPE
        /// </summary>
        /// <param name="key">The key to set for the entry</param>
        /// <param name="type">The type of entry</param>
        public NodeEntry (string key="New Entry", string type = "UKN")
            : base(true)
        {
            // Setup the variables here
            m_object = new NODENTRY[ 1 ];
            // A new entry holds a single entity at index 0.
            m_object[ 0 ] = new NODENTRY();
            // The GUID key is created on the client, so the entity key can be built before the
            // save.
            m_object[ 0 ].NOE_PK = Guid.NewGuid();
            m_object[ 0 ].NOE_Key = key;
            // The key and type default to "New Entry" and "UKN". NOE_Node_FK is left unset, so the
            // new entry is not tied to any node until the caller sets it.
            m_object[ 0 ].NOE_Type = type;

            // Let the definition object attach all out method calls
            CreateEntityKey();
            // Marks the object as a new single record, so the save inserts it.
            ObjectState = new ObjectState(true, 1);
        }


        /// <summary>
        /// Retrieve the Entry object with the given type and key for the given node
        /// </summary>
        /// <param name="ent">The database context</param>
        /// <param name="node">The PK of the node</param>
        /// <param name="type">The entry type</param>
        /// <param name="key">The entry key</param>
        /// <returns></returns>
        public static NODENTRY FindByNodeAndTypeAndKey (WCUSEREntities ent, Guid node, string type, string key)
        {
            // With no type there is no match, so the method returns null at once.
            if (string.IsNullOrEmpty(type))
            {
                // If NO type then we do not return anything
                return null;
            }

            // Entries that are tracked as Modified, Added or Unchanged are checked first, so
            // unsaved edits take priority over the stored row.
            NODENTRY rec = null;

            // Look in the current DATA CONTEXT first
            foreach (ObjectStateEntry cr in ent.ObjectStateManager.GetObjectStateEntries( EntityState.Modified | EntityState.Added | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(NODENTRY))))
            {
                rec = (NODENTRY)cr.Entity;
                // The node must be equal. The type is compared without regard to case.
                if (rec.NOE_Node_FK == node && type.Equals(rec.NOE_Type, StringComparison.OrdinalIgnoreCase))
                {
                    // Null Or Empty returns the FIRST record of the NODE and TYPE - otherwise we must match the passed KEY!
                    if (string.IsNullOrEmpty(key) || key.Equals(rec.NOE_Key, StringComparison.OrdinalIgnoreCase))
                    {
                        if (cr.State == EntityState.Deleted)
                        {
                            // Found the entry (by this applications reference) - but it has been deleted so we return null
                            return null;
                        }

                        // Found the GUID in this DB context - return the object
                        return rec;
                    }
                }
            }

            // Right we didnt find the answer in the current memory buffers for the db context - so look in the database
            return ent.NODENTRY.FirstOrDefault(r => r.NOE_Node_FK == node && r.NOE_Type.Equals(type, StringComparison.OrdinalIgnoreCase) && (string.IsNullOrEmpty(key) || r.NOE_Key.Equals(key, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// Override for the static DELETE - we need to cleanup the object properly here
        /// </summary>
        /// <param name="ent">Database context</param>
        /// <param name="obj">The object to be deleted</param>
        /// <param name="undoPoint">UNDO time reference</param>
        /// <param name="user">User performing the delete</param>
        /// <param name="workstation">Workstation on which the delete is occurring</param>
        /// <param name="reference">The 'reference' code object that is the cause of this deletion</param>
        /// <param name="options">0 = hard delete, 1 = undo save, 2 = undelete</param>
        /// <returns></returns>
        public static new ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            // As in NodePart, option values above 1 use the plain base delete and the rest go
            // through DeleteUndo.
            if (options > 1)
            {
                // Forwards the reference object that caused the delete.
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            }
            else
            {
                // Call the required DeleteUndo()
                return BaseObjects.DeleteUndo (ent, obj, undoPoint, user, workstation, options, reference);
            }
        }
        #endregion


        #region Constructors - TORLATIX.Runtime

        /// <summary>
        /// Default Constructor (required by serialization)
        /// </summary>
        public NodeEntry()
        {
        }

        /// <summary>
        /// Constructor based on single entity
        /// </summary>
        /// <param name="obj">Single passed object</param>
        public NodeEntry(NODENTRY obj)
            : base(obj)
        {
        }

        /// <summary>
        /// Constructor based on array of entities
        /// </summary>
        /// <param name="obj">Array of Passed Records</param>
        public NodeEntry(NODENTRY[] obj)
            : base(obj)
        {
        }

        /// <summary>
        /// Constructor from Exceptions object (required by serialization)
        /// </summary>
        /// <param name="err">The Exception</param>
        public NodeEntry(Exception err)
            : base(err)
        {
        }
        #endregion


        #region Interfaces

        /// <summary>
        /// Retrieves the required NODENTRY entities from the database
        /// </summary>
        /// <param name="ent">a valid TORLATIX ValvaRia data context</param>
        /// <param name="criteria">a valid EDMX interpretable Where clause</param>
        /// <param name="orderBy">a valid EDMX interpretable Order By clause</param>
        /// <param name="skip">The number of rows to skip start at for the paging supporting</param>
        /// <param name="take">The number of rows to collect for the paging support</param>
        /// <returns>Array of retrieved NODENTRY</returns>
        public static NODENTRY[] NODENTRYS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
        #endregion
    }

    #endregion
}
