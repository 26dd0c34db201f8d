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
    /// Describes Node Part definitions
    /// 
    /// THIS PRODUCT WAS TEMPLATEGEN FROM THE DATA DICTIONARY - YDD
    /// </summary>
    [Serializable, System.Runtime.Serialization.DataContract, DefaultProperty("Name")]
    public sealed class NodePart : BaseObjects<NodePart, NODPART>
    {
        #region Fields

        /// <summary>
        /// Field-name constants for the NODPART columns. They must match the column names exactly,
        /// because they are used as text where the columns are named by string.
        /// </summary>
        public const string NOP_PK = "NOP_PK";
        public const string NOP_NODE_FK = "NOP_Node_FK";
        public const string NOP_KEY = "NOP_Key";
        public const string NOP_TYPE = "NOP_Type";
        public const string NOP_SYSTEM = "NOP_System";
        public const string NOP_CLASS = "NOP_Class";
        public const string NOP_DESCRIPTION = "NOP_Description";
        public const string NOP_NUMBER = "NOP_Number";
        public const string NOP_DEPTHTO = "NOP_DepthTo";
        public const string NOP_PARTTYPE = "NOP_PartType";
        public const string NOP_COVERTYPE = "NOP_CoverType";
        public const string NOP_INSERTTYPE = "NOP_InsertType";
        public const string NOP_SHAPE = "NOP_Shape";
        public const string NOP_SIZE1 = "NOP_Size1";
        public const string NOP_SIZE2 = "NOP_Size2";
        public const string NOP_HEIGHT = "NOP_Height";
        public const string NOP_HOLESIZE = "NOP_HoleSize";
        public const string NOP_BEARINGDIA = "NOP_BearingDia";
        public const string NOP_BEARINGWIDTH = "NOP_BearingWidth";
        public const string NOP_HOLEDIA = "NOP_HoleDia";
        public const string NOP_STEPS = "NOP_Steps";
        public const string NOP_STEPSMATERIAL = "NOP_StepsMaterial";
        public const string NOP_INVERTLEVEL = "NOP_InvertLevel";
        public const string NOP_MATERIAL = "NOP_Material";
        public const string NOP_MATERIAL2 = "NOP_Material2";
        public const string NOP_LINING = "NOP_Lining";
        public const string NOP_LINING2 = "NOP_Lining2";
        public const string NOP_PROTECTION = "NOP_Protection";
        public const string NOP_SEALING = "NOP_Sealing";
        public const string NOP_RINGCOUNT = "NOP_RingCount";
        public const string NOP_FRAMEFIT = "NOP_FrameFit";
        public const string NOP_GULLY = "NOP_Gully";
        public const string NOP_ENTRY = "NOP_Entry";
        public const string NOP_EXIT = "NOP_Exit";
        public const string NOP_CHANNELINSTALLED = "NOP_ChannelInstalled";
        public const string NOP_BENCHPRESENT = "NOP_BenchPresent";
        public const string NOP_JOINT = "NOP_Joint";
        public const string NOP_PROFILE = "NOP_Profile";
        public const string NOP_CENTERCOVERSIZE = "NOP_CenterCoverSize";
        public const string NOP_HOLEWIDTH = "NOP_HoleWidth";
        public const string NOP_SERIALNO = "NOP_SerialNo";
        public const string NOP_CERTIFICATE = "NOP_Certificate";
        public const string NOP_MANUFACTURER_REF = "NOP_Manufacturer_REF";
        public const string NOP_BRAND = "NOP_Brand";
        public const string NOP_MOUNTING = "NOP_Mounting";
        public const string NOP_DOCUMENT = "NOP_Document";
        public const string NOP_PICTUREIMAGE = "NOP_PictureImage";
        public const string NOP_LOAD = "NOP_Load";
        public const string NOP_WALL = "NOP_Wall";
        public const string NOP_FENDER = "NOP_Fender";
        public const string NOP_VENTILATION = "NOP_Ventilation";
        public const string NOP_MEASURING = "NOP_Measuring";
        public const string NOP_POINT_REF = "NOP_Point_REF";
        public const string NOP_SHAPE_WKT = "NOP_Shape_WKT";
        public const string NOP_GEO_PROCESSDESCRIPTION = "NOP_Geo_ProcessDescription";
        public const string NOP_GEO_OBJECTTYPE = "NOP_Geo_ObjectType";
        public const string NOP_GEO_POSITIONACCURACY = "NOP_Geo_PositionAccuracy";
        public const string NOP_GEO_HEIGHTACCURACY = "NOP_Geo_HeightAccuracy";
        public const string NOP_CONSTRUCTIONDATE = "NOP_ConstructionDate";
        public const string NOP_CONSTRUCTIONDATETEXT = "NOP_ConstructionDateText";
        public const string NOP_RENEWDATE = "NOP_RenewDate";
        public const string NOP_STARTUPDATE = "NOP_StartupDate";
        public const string NOP_DATASTATE = "NOP_DataState";
        public const string NOP_EXPOSURES = "NOP_Exposures";
        public const string NOP_CONDITION = "NOP_Condition";
        public const string NOP_MEMO = "NOP_Memo";
        public const string NOP_CLOCKPOSITION = "NOP_ClockPosition";
        public const string NOP_REQUIRESATTENTION = "NOP_RequiresAttention";
        public const string NOP_SEGMENTHEIGHT = "NOP_SegmentHeight";
        public const string NOP_CONCENTRICITY = "NOP_Concentricity";
        public const string NOP_HOLESHAPE = "NOP_HoleShape";
        public const string NOP_BENCHTYPE = "NOP_BenchType";
        public const string NOP_COVERHINGE = "NOP_CoverHinge";
        public const string NOP_COVERLOCK = "NOP_CoverLock";
        public const string NOP_COVERGRATING = "NOP_CoverGrating";
        public const string NOP_COVERBARS = "NOP_CoverBars";
        public const string NOP_MODEL = "NOP_Model";
        public const string NOP_CONSTRUCTIONSTYLE = "NOP_ConstructionStyle";
        public const string NOP_STEPSEXIST = "NOP_StepsExist";
        public const string NOP_LADDERSEXIST = "NOP_LaddersExist";
        public const string NOP_LADDERS = "NOP_Ladders";
        public const string NOP_FOREIGN_REF = "NOP_Foreign_REF";
        public const string NOP_SORTORDER = "NOP_SortOrder";
        public const string NOP_SYSDATA = "NOP_SysData";
        public const string NOP_DELETED = "NOP_Deleted";
        public const string NOP_TIMESTAMP = "NOP_TimeStamp";

        // The CONDITION support flags
        public const string V_NOP_CONDITION = "V_NOP_Condition";            // Has Condition data

        // Support flags
        public const string V_NOP_HASCONE = "V_NOP_HasCone";                // Has child Cone
        /// <summary>
        /// The V_ names are flags and codes kept alongside the columns. They are not NODPART
        /// columns.
        /// </summary>
        public const string V_NOP_HASPLATE = "V_NOP_HasPlate";              // Has child Plate
        public const string V_NOP_HASLANDING = "V_NOP_HasLanding";          // Has child Landing
        /// <summary>
        /// This flag depends on the FENDER value, not on a child part.
        /// </summary>
        public const string V_NOP_HASMUDFLAP = "V_NOP_HasMudFlap";          // Depending on the FENDER attribute 
        public const string V_NOP_SCREWED = "V_NOP_Screwed";                // YES/NO

        // Types of COVERs
        public const string V_NOP_COVERTYPESOLID = "V_NOP_CoverTypeSolid";
        /// <summary>
        /// Cover type codes. The value strings are stored and compared as text, so renaming one
        /// breaks matching against existing data.
        /// </summary>
        public const string V_NOP_COVERTYPEVENTED = "V_NOP_CoverTypeVented";
        public const string V_NOP_COVERTYPEGASKETED = "V_NOP_CoverTypeGasketed";
        public const string V_NOP_COVERTYPEBOLTED = "V_NOP_CoverTypeBolted";
        public const string V_NOP_COVERTYPEINNERCOVER = "V_NOP_CoverTypeInnerCover";
        public const string V_NOP_COVERTYPELOCKING = "V_NOP_CoverTypeLocking";
        public const string V_NOP_COVERTYPEHATCHSINGLE = "V_NOP_CoverTypeHatchSingle";
        public const string V_NOP_COVERTYPEHATCHDOUBLE = "V_NOP_CoverTypeHatchDouble";
        public const string V_NOP_COVERTYPELAMPHOLE = "V_NOP_CoverTypeLamphole";
        public const string V_NOP_COVERTYPEREMOVABLECENTER = "V_NOP_CoverTypeRemovableCenter";

        // Condition Types
        public const string V_NOP_COVERCONDITIONSOUND = "V_NOP_CoverConditionSound";
        /// <summary>
        /// Cover condition codes. Each part kind (cover, insert, ring, frame, seal) has its own
        /// set, and each set starts with a Sound value.
        /// </summary>
        public const string V_NOP_COVERCONDITIONCRACKED = "V_NOP_CoverConditionCracked";
        public const string V_NOP_COVERCONDITIONBROKEN = "V_NOP_CoverConditionBroken";
        public const string V_NOP_COVERCONDITIONCORRODED = "V_NOP_CoverConditionCorroded";
        public const string V_NOP_COVERCONDITIONBOLTSMISSING = "V_NOP_CoverConditionBoltsMissing";
        public const string V_NOP_COVERCONDITIONMISSING = "V_NOP_CoverConditionMissing";
        public const string V_NOP_COVERCONDITIONRESTRAINTMISSING = "V_NOP_CoverConditionRestraintMissing";
        public const string V_NOP_COVERCONDITIONRESTRAINTDEFECTIVE = "V_NOP_CoverConditionRestraintDefective";

        /// <summary>
        /// Insert condition codes.
        /// </summary>
        public const string V_NOP_INSERTCONDITIONSOUND = "V_NOP_InsertConditionSound";
        public const string V_NOP_INSERTCONDITIONPOORLYFITTING = "V_NOP_InsertConditionPoorlyFitting";
        public const string V_NOP_INSERTCONDITIONCRACKED = "V_NOP_InsertConditionCracked";
        public const string V_NOP_INSERTCONDITIONLEAKING = "V_NOP_InsertConditionLeaking";
        public const string V_NOP_INSERTCONDITIONINSERTFELL = "V_NOP_InsertConditionInsertFell";
        public const string V_NOP_INSERTCONDITIONCORRODED = "V_NOP_InsertConditionCorroded";

        /// <summary>
        /// Ring condition codes.
        /// </summary>
        public const string V_NOP_RINGCONDITIONSOUND = "V_NOP_RingConditionSound";
        public const string V_NOP_RINGCONDITIONCRACKED = "V_NOP_RingConditionCracked";
        public const string V_NOP_RINGCONDITIONBROKEN = "V_NOP_RingConditionBroken";
        public const string V_NOP_RINGCONDITIONCORRODED = "V_NOP_RingConditionCorroded";
        public const string V_NOP_RINGCONDITIONLEAKING = "V_NOP_RingConditionLeaking";
        public const string V_NOP_RINGCONDITIONPOORINSTALL = "V_NOP_RingConditionPoorInstall";

        /// <summary>
        /// Frame condition codes.
        /// </summary>
        public const string V_NOP_FRAMECONDITIONSOUND = "V_NOP_FrameConditionSound";
        public const string V_NOP_FRAMECONDITIONCRACKED = "V_NOP_FrameConditionCracked";
        public const string V_NOP_FRAMECONDITIONBROKEN = "V_NOP_FrameConditionBroken";
        public const string V_NOP_FRAMECONDITIONMISSING = "V_NOP_FrameConditionMissing";
        public const string V_NOP_FRAMECONDITIONCORRODED = "V_NOP_FrameConditionCorroded";
        public const string V_NOP_FRAMECONDITIONCOATED = "V_NOP_FrameConditionCoated";

        /// <summary>
        /// Seal condition codes.
        /// </summary>
        public const string V_NOP_SEALCONDITIONSOUND = "V_NOP_SealConditionSound";
        public const string V_NOP_SEALCONDITIONCRACKED = "V_NOP_SealConditionCracked";
        public const string V_NOP_SEALCONDITIONLOOSE = "V_NOP_SealConditionLoose";
        public const string V_NOP_SEALCONDITIONOFFSET = "V_NOP_SealConditionOffset";
        public const string V_NOP_SEALCONDITIONMISSING = "V_NOP_SealConditionMissing";

        #endregion


        #region Constructor level functionalty

        /// <summary>
        /// Create a Node Part object with the given KEY and TYPE
        /// </summary>
        /// <param name="key">The key to set for the part</param>
        /// <param name="type">The type of part</param>
        public NodePart (string key="New Node Part", string type = "UKN")
            : base(true)
        {
            // Setup the variables here
            m_object = new NODPART[ 1 ];
            // As with the other business objects, a new part holds a single entity at index 0.
            m_object[ 0 ] = new NODPART();
            // The GUID key is created on the client, so the entity key can be built before the
            // first save.
            m_object[ 0 ].NOP_PK = Guid.NewGuid();
            m_object[ 0 ].NOP_Key = key;
            // The key and type default to "New Node Part" and "UKN". NOP_Node_FK is not set here,
            // so the part matches no node in FindByNodeAndTypeAndKey until the caller assigns it.
            m_object[ 0 ].NOP_Type = type;

            // Let the definition object attach all out method calls
            CreateEntityKey();
            // Flags the object as a new single record, so the save performs an insert.
            ObjectState = new ObjectState(true, 1);
        }


        /// <summary>
        /// Retrieve the parts object with the given type and key for the given node
        /// </summary>
        /// <param name="ent">The database context</param>
        /// <param name="node">The PK of the node</param>
        /// <param name="type">The part type</param>
        /// <param name="key">The part key</param>
        /// <returns></returns>
        public static NODPART FindByNodeAndTypeAndKey (WCUSEREntities ent, Guid node, string type, string key)
        {
            // A null or empty type always gives null, whatever the node and key.
            if (string.IsNullOrEmpty(type))
            {
                // If NO type then we do not return anything
                return null;
            }

            // The in-memory scan covers Modified, Added and Unchanged parts. Unsaved edits are
            // therefore found before the database copy of the same part.
            NODPART rec = null;

            // Look in the current DATA CONTEXT first
            foreach (ObjectStateEntry cr in ent.ObjectStateManager.GetObjectStateEntries( EntityState.Modified | EntityState.Added | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(NODPART))))
            {
                rec = (NODPART)cr.Entity;
                // The node must match exactly. The type is compared without regard to case.
                if (rec.NOP_Node_FK == node && type.Equals(rec.NOP_Type, StringComparison.OrdinalIgnoreCase))
                {
                    // Null Or Empty returns the FIRST record of the NODE and TYPE - otherwise we must match the passed KEY!
                    if (string.IsNullOrEmpty(key) || key.Equals(rec.NOP_Key, StringComparison.OrdinalIgnoreCase))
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
            IQueryable<NODPART> nop = ent.NODPART.Where(r => r.NOP_Node_FK == node && r.NOP_Type.Equals(type, StringComparison.OrdinalIgnoreCase));
            // With no key, the database query is narrowed only by node and type and returns the
            // first part of that type. With a key, the key must also match, without regard to
            // case.
            if (!string.IsNullOrEmpty(key))
            {
                // The key filter is added only when a key is given. This mirrors the in-memory
                // rule that an empty key means any part of the type.
                nop = nop.Where(r => r.NOP_Key.Equals(key, StringComparison.OrdinalIgnoreCase));
            }

            // Returns null when no saved part matches.
            return nop.FirstOrDefault();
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
            // Option values above 1 go to the plain base delete. Values of 1 or less go to
            // DeleteUndo, which takes undoPoint as the time reference for undo.
            if (options > 1)
            {
                // Passes on the reference, which is the object that caused this delete.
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
        public NodePart()
        {
        }

        /// <summary>
        /// Constructor based on single entity
        /// </summary>
        /// <param name="obj">Single passed object</param>
        public NodePart(NODPART obj)
            : base(obj)
        {
        }

        /// <summary>
        /// Constructor based on array of entities
        /// </summary>
        /// <param name="obj">Array of Passed Records</param>
        public NodePart(NODPART[] obj)
            : base(obj)
        {
        }

        /// <summary>
        /// Constructor from Exceptions object (required by serialization)
        /// </summary>
        /// <param name="err">The Exception</param>
        public NodePart(Exception err)
            : base(err)
        {
        }
        #endregion


        #region Interfaces

        /// <summary>
        /// Retrieves the required NODPART entities from the database
        /// </summary>
        /// <param name="ent">a valid TORLATIX ValvaRia data context</param>
        /// <param name="criteria">a valid EDMX interpretable Where clause</param>
        /// <param name="orderBy">a valid EDMX interpretable Order By clause</param>
        /// <param name="skip">The number of rows to skip start at for the paging supporting</param>
        /// <param name="take">The number of rows to collect for the paging support</param>
        /// <returns>Array of retrieved NODPART</returns>
        public static NODPART[] NODPARTS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
        #endregion
    }

    #endregion
}
