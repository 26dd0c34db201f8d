/*
 * Wraps SECOBSMM entity rows for the business layer; each row carries an observation link, a type
 * and a file name. A constructor builds a one-entity array with a fresh Guid key. Static finders
 * look a row up by file name, optionally within one observation, and check pending changes in the
 * WCUSEREntities context before querying the database. Delete picks between two removal paths from
 * an options value, and SECOBSMMS pages through rows using criteria and ordering strings.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Data.Entity.Core.Objects;
using System.Runtime.Serialization;
using System.ComponentModel;
using TORLATIX.ValvaRia.Data.EF;
using System.Data;
using System.IO;
using TORLATIX.Data;


namespace TORLATIX.ValvaRia.Business
{
    [Serializable]
    [DataContract]
    [DefaultProperty("Name")]
    public sealed class SecObsMM : BaseObjects<SecObsMM, SECOBSMM>
    {
        /// <summary>
        /// Column-name strings; OMM_PK, OMM_FileName, OMM_Type and OMM_Observation_FK match the
        /// SECOBSMM properties that the code below sets and compares.
        /// </summary>
        public const string OMM_PK = "OMM_PK";
        public const string OMM_OBSERVATION_FK = "OMM_Observation_FK";
        public const string OMM_TYPE = "OMM_Type";
        public const string OMM_KEY = "OMM_Key";
        public const string OMM_FILENO = "OMM_FileNo";
        public const string OMM_HOSTDIR_REF = "OMM_HostDir_REF";
        public const string OMM_PLAYER = "OMM_Player";
        public const string OMM_FILEPATH = "OMM_FilePath";
        public const string OMM_FILENAME = "OMM_FileName";
        public const string OMM_FILETYPE = "OMM_FileType";
        public const string OMM_CREATIONDATE = "OMM_CreationDate";
        public const string OMM_TARGETDISK = "OMM_TargetDisk";
        public const string OMM_TARGETNAME = "OMM_TargetName";
        public const string OMM_ID = "OMM_ID";
        public const string OMM_SORTORDER = "OMM_SortOrder";
        public const string OMM_SYSDATA = "OMM_SysData";
        public const string OMM_DELETED = "OMM_Deleted";
        public const string OMM_TIMESTAMP = "OMM_TimeStamp";

        /// <summary>
        /// Ordering strings with each column prefixed by T0.; TypeFilename gives "T0.OMM_Type,
        /// T0.OMM_FileName", so rows sort by type and then by file name within a type, and
        /// FilenameType reverses that order.
        /// </summary>
        public static class SortOrderBy
        {
            public const string Default = "T0." + OMM_SORTORDER;
            public const string TypeFilename = "T0." + OMM_TYPE + ", T0." + OMM_FILENAME;
            public const string FilenameType = "T0." + OMM_FILENAME + ", T0." + OMM_TYPE;            
        }



        /// <summary>
        /// Starts with one new entity whose key is a fresh Guid; with no arguments its file name is
        /// "New Multi Media File" and its type "UKN".
        /// </summary>
        public SecObsMM(string fileName = "New Multi Media File", string type = "UKN") : base(true)
        {
            m_object = new SECOBSMM[1];
            m_object[0] = new SECOBSMM();
            m_object[0].OMM_PK = Guid.NewGuid();
            m_object[0].OMM_FileName = fileName;
            m_object[0].OMM_Type = type;
            // Called only once the new Guid is already in OMM_PK.
            CreateEntityKey();
            base.ObjectState = new ObjectState(true, 1); 
        }

        /// <summary>
        /// A null or empty name returns null at once. The context's added, modified and deleted
        /// SECOBSMM entries are scanned first, because a row added but not yet saved is not in the
        /// database. The first case-insensitive match wins, and if that entry is pending deletion
        /// the result is null rather than any stored row. Only when no pending entry matches is the
        /// database queried, returning its first match or null.
        /// </summary>
        public static SECOBSMM FindByFileName(WCUSEREntities ent, string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }

            foreach (ObjectStateEntry osEntry in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(SECOBSMM))))
            {
                SECOBSMM x = (SECOBSMM)osEntry.Entity;
                if (fileName.Equals(x.OMM_FileName, StringComparison.OrdinalIgnoreCase))
                {
                    if (osEntry.State == EntityState.Deleted)
                    {
                        return null;
                    }
                    else
                    {
                        return x;
                    }
                }
            }
            return ent.SECOBSMM.FirstOrDefault(r => r.OMM_FileName.Equals(fileName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Same two-stage lookup as FindByFileName, but a row must also have OMM_Observation_FK
        /// equal to observation, so one file name under two observations gives separate results.
        /// </summary>
        public static SECOBSMM FindByObservationAndFileName(WCUSEREntities ent, Guid observation, string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }

            foreach (ObjectStateEntry osEntry in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(SECOBSMM))))
            {
                SECOBSMM x = (SECOBSMM)osEntry.Entity;
                if (x.OMM_Observation_FK == observation && fileName.Equals(x.OMM_FileName, StringComparison.OrdinalIgnoreCase))
                {
                    if (osEntry.State == EntityState.Deleted)
                    {
                        return null;
                    }
                    else
                    {
                        return x;
                    }
                }
            }
            return ent.SECOBSMM.FirstOrDefault(r => r.OMM_Observation_FK == observation && r.OMM_FileName.Equals(fileName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Options of 1 or less, zero and negatives included, go to DeleteUndo; any larger value
        /// goes to BaseObjects.Delete with the same arguments and reference.
        /// </summary>
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = default(Guid?))
        {
            if (options <= 1)
            {
                return DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
            }
            else
            {
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            }

        }
        #region Constructors
        public SecObsMM() : base() { }
        public SecObsMM(SECOBSMM obj) : base(obj) { }
        public SecObsMM(SECOBSMM[] obj) : base(obj) { }
        public SecObsMM(Exception err) : base(err) { }
        #endregion Constructors
        /// <summary>
        /// Passes its arguments unchanged to GetObjects.
        /// </summary>
        public static SECOBSMM[] SECOBSMMS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
    }
}
