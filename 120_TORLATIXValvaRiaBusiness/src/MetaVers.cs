/*
 * Wraps the METAVER version table, which holds at most one row. Insert refuses to add when any row
 * exists, and Delete reports success without removing anything. The overridden properties map the
 * base version fields onto VER_ columns, returning null and ignoring writes when no row is loaded.
 * Text joins them into one readable line, and FindByVersion looks a row up in the database by its
 * version string.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;

using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable]
    [DataContract]
    [DefaultProperty("Name")]
    public sealed class MetaVers : BaseVersionObjects<MetaVers, METAVER>
    {
        #region Constants (Table fields)
        public const string VER_PK = "VER_PK";
        public const string VER_VERSION = "VER_Version";
        public const string VER_DATE = "VER_Date";
        public const string VER_TYPE = "VER_Type";
        public const string VER_CREATOR = "VER_Creator";
        public const string VER_UPDATE = "VER_Update";
        public const string VER_MEMO = "VER_Memo";
        public const string VER_SECURITY = "VER_Security";
        public const string VER_GUID = "VER_GUID";
        public const string VER_TIMESTAMP = "VER_TimeStamp";
        #endregion

        /// <summary>
        /// A shared GUID held in a static field that is not readonly, so any code can replace it.
        /// </summary>
        public static Guid VERSION_PK = new Guid("597A7C6E-5128-42C7-8A93-B55D5114DE48");

        #region Overrides

        #region [DataMember] string Version
        /// <summary>
        /// Each override below reads and writes one VER_ column of the current row. With no row
        /// loaded, the getter returns null and the setter drops the value.
        /// </summary>
        [DataMember]
        public override string Version
        {
            get { return (Data == null) ? null : Data.VER_Version; }
            set { if (Data != null) Data.VER_Version = value; }
        }
        #endregion

        #region [DataMember] DateTime? Date
        [DataMember]
        public override DateTime? Date
        {
            get { return (Data == null) ? null : Data.VER_Date; }
            set { if (Data != null) Data.VER_Date = value; }
        }
        #endregion

        #region [DataMember] string Creator
        [DataMember]
        public override string Creator
        {
            get { return (Data == null) ? null : Data.VER_Creator; }
            set { if (Data != null) Data.VER_Creator = value; }
        }
        #endregion

        #region [DataMember] string _Type
        [DataMember]
        public override string _Type
        {
            get { return (Data == null) ? null : Data.VER_Type; }
            set { if (Data != null) Data.VER_Type = value; }
        }
        #endregion

        #region [DataMember] string Memo
        [DataMember]
        public override string Memo
        {
            get { return (Data == null) ? null : Data.VER_Memo; }
            set { if (Data != null) Data.VER_Memo = value; }
        }
        #endregion

        #region [DataMember] int? _Update
        [DataMember]
        public override int? _Update
        {
            get { return (Data == null) ? null : Data.VER_Update; }
            set { if (Data != null) Data.VER_Update = value; }
        }
        #endregion

        #region [DataMember] string Security
        [DataMember]
        public override string Security
        {
            get { return (Data == null) ? null : Data.VER_Security; }
            set { if (Data != null) Data.VER_Security = value; }
        }
        #endregion

        #region [DataMember] Guid? _Guid
        [DataMember]
        public override Guid? _Guid
        {
            get { return (Data == null) ? null : Data.VER_GUID; }
            set { if (Data != null) Data.VER_GUID = value; }
        }
        #endregion

        #region [DataMember] string Text
        [DataMember]
        public override string Text
        {
            // Built from the other properties, so type "DB", version "2.1" and creator "admin"
            // give "DB Version 2.1 created at <date> by admin". CoreLib.ToShortDate formats the
            // date, and a null part becomes empty text.
            get { return $"{_Type} Version {Version} created at {CoreLib.ToShortDate(Date)} by {Creator}"; }
            // Assignments are discarded because the text is always derived.
            set { }
        }
        #endregion
        #endregion

        #region MetaVers (String)
        /// <summary>
        /// Creates one unsaved row with a fresh GUID key and the given version string, and all
        /// other fields keep their defaults.
        /// </summary>
        public MetaVers(string version) :
            base(true)
        {
            m_object = new METAVER[1];

            m_object[0] = new METAVER();
            m_object[0].VER_PK = Guid.NewGuid();
            m_object[0].VER_Version = version;

            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }
        #endregion

        #region METAVER FindByVersion(WCMETAEntities, String)
        /// <summary>
        /// Queries only the database, not the context's tracked entries, so a version row added but
        /// not yet saved is not found. Matching ignores case, and null or empty input gives null.
        /// </summary>
        public static METAVER FindByVersion(WCMETAEntities ent, string version)
        {
            #region Validation
            if (string.IsNullOrEmpty(version)) return null;
            #endregion

            return ent.METAVER.FirstOrDefault(r => r.VER_Version.Equals(version, StringComparison.OrdinalIgnoreCase));
        }
        #endregion

        #region static ObjectState Insert
        /// <summary>
        /// The new modifier hides the base Insert, so the one-row rule applies only to calls made
        /// through MetaVers, and a call through BaseObjects does not reach it.
        /// </summary>
        public new static ObjectState Insert(WCMETAEntities ent, BaseObjects obj)
        {
            // Return error if there is already a record inserted
            if (Count(ent) > 0) return new ObjectState(new Exception("There is only one record allowed for the version table!")) { Executed = false, Records = 0 };

            // Only an empty table reaches the base insert.
            return BaseObjects.Insert(ent, obj);
        }
        #endregion

        #region static ObjectState Delete
        /// <summary>
        /// Also hides the base Delete. It ignores every argument and returns a success state with
        /// one record, leaving the row in place.
        /// </summary>
        public new static ObjectState Delete(System.Data.Entity.Core.Objects.ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
        {
            return new ObjectState(true, 1);
        }
        #endregion


        #region Constructors
        public MetaVers()
            : base()
        {
        }

        public MetaVers(METAVER obj)
            : base(obj)
        {
        }

        public MetaVers(METAVER[] obj)
            : base(obj)
        {
        }

        public MetaVers(Exception err)
            : base(err)
        {
        }
        #endregion

        #region Static methods
        /// <summary>
        /// Forwards criteria, ordering and paging to the base GetObjects.
        /// </summary>
        public static METAVER[] METAVERS(WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
        #endregion

    }
}
