/*
 * Wraps the SYSVER row that records a version, exposing its columns as overridden version
 * properties plus a one-line description. Every property reads through Data: getters return null
 * when no row is loaded, and setters then do nothing. Insert lets the table hold at most one row.
 * Delete touches nothing and still reports success, so the version row cannot be removed through
 * this class.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using TORLATIX.Core;

using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable]
    [DataContract()]
    [DefaultProperty("Name")]
    public sealed class SysVers : BaseVersionObjects<SysVers, SYSVER>
    {
        //
        // Primary key
        //
        public const String VER_PK = "VER_PK";

        //
        // System
        //
        public const String VER_VERSION = "VER_Version";

        //
        // System Optional
        //
        public const String VER_DATE = "VER_Date";
        public const String VER_TYPE = "VER_Type";
        public const String VER_CREATOR = "VER_Creator";
        public const String VER_UPDATE = "VER_Update";
        public const String VER_MEMO = "VER_Memo";
        public const String VER_SECURITY = "VER_Security";
        public const String VER_GUID = "VER_GUID";

        //
        // Managed
        //
        public const String VER_TIMESTAMP = "VER_TimeStamp";

        public static Guid VERSION_PK = new Guid("58382DC0-9F0D-495F-ADA4-9D182CA8DC6C");

        /// <summary>
        /// Each property below maps directly to one SYSVER column, returning null and ignoring
        /// writes while Data is null.
        /// </summary>
        [DataMember()]
        public override String Version
        {
            get
            {
                if (Data != null)
                {
                    return Data.VER_Version;
                }
                return null;
            }
            set
            {
                if (Data != null)
                {
                    Data.VER_Version = value;
                }
            }
        }

        [DataMember()]
        public override DateTime? Date
        {
            get
            {
                if (Data != null)
                {
                    return Data.VER_Date;
                }
                return null;
            }
            set
            {
                if (Data != null)
                {
                    Data.VER_Date = value;
                }
            }
        }

        [DataMember()]
        public override String Creator
        {
            get
            {
                if (Data != null)
                {
                    return Data.VER_Creator;
                }
                return null;
            }
            set
            {
                if (Data != null)
                {
                    Data.VER_Creator = value;
                }
            }
        }

        [DataMember()]
        public override String _Type
        {
            get
            {
                if (Data != null)
                {
                    return Data.VER_Type;
                }
                return null;
            }
            set
            {
                if (Data != null)
                {
                    Data.VER_Type = value;
                }
            }
        }

        [DataMember()]
        public override String Memo
        {
            get
            {
                if (Data != null)
                {
                    return Data.VER_Memo;
                }
                return null;
            }
            set
            {
                if (Data != null)
                {
                    Data.VER_Memo = value;
                }
            }
        }

        [DataMember()]
        public override Int32? _Update
        {
            get
            {
                if (Data != null)
                {
                    return Data.VER_Update;
                }
                return null;
            }
            set
            {
                if (Data != null)
                {
                    Data.VER_Update = value;
                }
            }
        }

        [DataMember()]
        public override String Security
        {
            get
            {
                if (Data != null)
                {
                    return Data.VER_Security;
                }
                return null;
            }
            set
            {
                if (Data != null)
                {
                    Data.VER_Security = value;
                }
            }
        }

        [DataMember()]
        public override Guid? _Guid
        {
            get
            {
                if (Data != null)
                {
                    return Data.VER_GUID;
                }
                return null;
            }
            set
            {
                if (Data != null)
                {
                    Data.VER_GUID = value;
                }
            }
        }

        /// <summary>
        /// Built from the other properties; for type 'Database', version '2.1' and creator 'admin'
        /// it reads 'Database Version 2.1 created at &lt;short date&gt; by admin'. The setter
        /// discards any value, so the text cannot be set directly.
        /// </summary>
        [DataMember()]
        public override String Text
        {
            get
            {
                return _Type + " Version " + Version + " created at " + CoreLib.ToShortDate(Date) + " by " + Creator;
            }
            set { }
        }

        /// <summary>
        /// Creates a new version row with a fresh GUID key and the given version string; all other
        /// columns stay unset.
        /// </summary>
        public SysVers(String version) : base(true)
        {
            m_object = new SYSVER[1];
            m_object[0] = new SYSVER();
            m_object[0].VER_PK = Guid.NewGuid();
            m_object[0].VER_Version = version;
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        //
        // Entity Framework specific functions
        //

        public static SYSVER FindByVersion(WCSYSEntities ent, String version)
        {
            // Returns the first row whose version matches ignoring case, or null when none does.
            return ent.SYSVER.FirstOrDefault(r => r.VER_Version.Equals(version, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Refuses a second row: when Count with no criteria finds any record, it returns an error
        /// state with Executed false and zero records instead of inserting; otherwise it defers to
        /// BaseObjects.Insert.
        /// </summary>
        public new static ObjectState Insert(WCSYSEntities ent, BaseObjects obj)
        {
            if (Count(ent, null) > 0)
            {
                return new ObjectState(new Exception("There is only one record allowed for the version table!")) { Executed = false, Records = 0 };
            }
            return BaseObjects.Insert(ent, obj);
        }

        /// <summary>
        /// Ignores every argument and touches no data, yet reports success with one record, so
        /// callers see a completed delete while the version row stays in place.
        /// </summary>
        public new static ObjectState Delete(System.Data.Entity.Core.Objects.ObjectContext ent, BaseObjects obj, DateTime undoPoint, String user, String workstation,
            Int32 options)
        {
            return new ObjectState(true, 1);
        }

        //
        // Serializable constructors
        //
        public SysVers()
        {
            // Empty constructor for serialization purposes
        }

        public SysVers(SYSVER obj)
            : base(obj)
        {
        }

        public SysVers(SYSVER[] obj)
            : base(obj)
        {
        }

        public SysVers(Exception err)
            : base(err) // error constructor
        {
        }

        /// <summary>
        /// Fetches SYSVER rows through GetObjects, passing the filter, order and paging arguments
        /// through unchanged.
        /// </summary>
        public static SYSVER[] SYSVERS(WCSYSEntities ent, String criteria, String orderBy, Int32 skip, Int32 take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
    }
}
