/*
 * Wraps NODOBSMM entity rows, each describing a file tied to an observation key, in a
 * BaseObjects-derived business object, and provides lookups and deletion routing for them. The
 * file-name constructor builds one new row with a fresh key and marks the object state as new. The
 * other constructors hand existing rows or an error to the base class. Both Find methods first
 * search the entries the given context already tracks, so unsaved changes take precedence over the
 * database, and query the database only when nothing tracked matches. Paging queries and deletion
 * are passed on to inherited static methods.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;

using System.IO;
using System.ComponentModel;

using System.Runtime.Serialization;
using System.ServiceModel;

using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable]
    [DataContract]
    [DefaultProperty("Name")]
    public sealed class NodeObsMM : BaseObjects<NodeObsMM, NODOBSMM>
    {
        #region Public Constants
        /// <summary>
        /// Column names of NODOBSMM as strings, for building criteria and sort text; OMM_PK,
        /// OMM_FileName, OMM_Type and OMM_Observation_FK match properties this class sets or reads.
        /// </summary>
        public const String OMM_PK = "OMM_PK";
        public const String OMM_OBSERVATION_FK = "OMM_Observation_FK";
        public const String OMM_TYPE = "OMM_Type";
        public const String OMM_KEY = "OMM_Key";
        public const String OMM_FILENO = "OMM_FileNo";
        public const String OMM_HOSTDIR_REF = "OMM_HostDir_REF";
        public const String OMM_PLAYER = "OMM_Player";
        public const String OMM_FILEPATH = "OMM_FilePath";
        public const String OMM_FILENAME = "OMM_FileName";
        public const String OMM_FILETYPE = "OMM_FileType";
        public const String OMM_CREATIONDATE = "OMM_CreationDate";
        public const String OMM_TARGETDISK = "OMM_TargetDisk";
        public const String OMM_TARGETNAME = "OMM_TargetName";
        public const String OMM_ID = "OMM_ID";
        public const String OMM_SORTORDER = "OMM_SortOrder";
        public const String OMM_SYSDATA = "OMM_SysData";
        public const String OMM_DELETED = "OMM_Deleted";
        public const String OMM_TIMESTAMP = "OMM_TimeStamp";
        #endregion

        #region Constructor
        /// <summary>
        /// Creates one new unsaved row: the primary key is assigned before CreateEntityKey runs,
        /// and ObjectState(true, 1) is set last, for the single row.
        /// </summary>
        public NodeObsMM(String fileName = "New Multi Media File", String type = "UKN") : base(true)
        {
            m_object = new NODOBSMM[1] { new NODOBSMM() };
            m_object[0].OMM_PK = Guid.NewGuid();
            m_object[0].OMM_FileName = fileName;
            m_object[0].OMM_Type = type;
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);

        }
        #endregion

        #region Public Static Properties, Methodes
        public static class SortOrderBy
        {
            /// <summary>
            /// Sort strings qualify each column with the T0 alias; TypeFilename, for example,
            /// becomes "T0.OMM_Type, T0.OMM_FileName".
            /// </summary>
            public const String Default = "T0." + NodeObsMM.OMM_SORTORDER;
            public const String TypeFilename = "T0." + NodeObsMM.OMM_TYPE + ", " + "T0." + NodeObsMM.OMM_FILENAME;
            public const String FilenameType = "T0." + NodeObsMM.OMM_FILENAME + ", " + "T0." + NodeObsMM.OMM_TYPE;
        }
        #endregion

        #region Public Static Methodes

        public static NODOBSMM FindByFileName(WCUSEREntities ent, String fileName)
        {
            // A null or empty name returns null without touching the context or the database.
            if (String.IsNullOrEmpty(fileName)) return null;
            // If exist a tracked NODOBSMM in the context, use IT!!! Otherwise FindFirst in DB!!!
            foreach (ObjectStateEntry o in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted))
            {
                if (o.Entity.GetType().Equals(typeof(NODOBSMM)))
                {
                    var r = (NODOBSMM)o.Entity;
                    if (fileName.Equals(r.OMM_FileName, StringComparison.OrdinalIgnoreCase)) 
                    {
                        // A match marked Deleted returns null at once, which hides any database
                        // row with the same name from the caller.
                        if (o.State == EntityState.Deleted) return null;
                        return r;
                    }
                }
            }
            // This is reached only when no tracked row matches, and the name comparison ignores
            // case, as in the loop.
            return ent.NODOBSMM.FirstOrDefault(r => r.OMM_FileName.Equals(fileName, StringComparison.OrdinalIgnoreCase));
        }

        public static NODOBSMM FindByObservationAndFileName(WCUSEREntities ent, Guid observation, String fileName)
        {
            if (String.IsNullOrEmpty(fileName)) return null;
            // If exist a tracked NODOBSMM in the context, use IT!!! Otherwise FindFirst in DB!!!
            foreach (ObjectStateEntry o in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted))
            {
                if (o.Entity.GetType().Equals(typeof(NODOBSMM)))
                {
                    var r = (NODOBSMM)o.Entity;
                    if (r.OMM_Observation_FK == observation && fileName.Equals(r.OMM_FileName, StringComparison.OrdinalIgnoreCase))
                    {
                        if (o.State == EntityState.Deleted) return null;
                        return r;
                    }
                }
            }
            // The database fallback applies the same observation test and case-insensitive name
            // test as the tracked scan.
            return ent.NODOBSMM.FirstOrDefault(r => r.OMM_Observation_FK == observation && r.OMM_FileName.Equals(fileName, StringComparison.OrdinalIgnoreCase));
        }

        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, String user, String workstation, int options, Guid? reference = null)
        {
            // An options value above 1 goes to BaseObjects.Delete, and anything else, including 0
            // or negative values, goes to DeleteUndo; for example, 2 takes the Delete path and 1
            // takes the DeleteUndo path. The reference is passed through unchanged.
            return options > 1 ?
                   BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference) :
                   BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
        }
        #endregion

        #region Constructors
        public NodeObsMM()
        {
        }

        public NodeObsMM(NODOBSMM obj) : base(obj)
        {
        }

        public NodeObsMM(NODOBSMM[] obj) : base(obj)
        {
        }

        public NodeObsMM(Exception err) : base(err)
        {
        }
        #endregion

        #region Public Static Functions
        public static NODOBSMM[] NODOBSMMS(WCUSEREntities ent, String criteria, String orderBy, int skip, int take)
        {
            // Forwards criteria, ordering and the skip/take window unchanged to the inherited
            // GetObjects.
            return NodeObsMM.GetObjects(ent, criteria, orderBy, skip, take);
        }
        #endregion
    }
}
