/*
 * Wraps the USRVER version row as a BaseVersionObjects business object. One constructor creates a
 * new row with a fresh key and the given version string; the others pass existing data or an
 * exception to the base. Overridden properties map version, date, creator, type, memo, update
 * count, security and GUID onto the row and give null when no row is loaded. Text joins several of
 * those properties into one readable line. Insert refuses to add a row once any row exists, and
 * Delete leaves the context untouched.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using TORLATIX.Data;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable, DataContract]
    [System.ComponentModel.DefaultProperty("Name")]
    public sealed class UserVers : BaseVersionObjects<UserVers, USRVER>
    {
        public static Guid VERSION_PK = new Guid("396AD03B-AED3-4740-A6A5-7FC27351DC77");
        /// <summary>
        /// Creates one new row holding only a fresh VER_PK and the given version; every other
        /// column keeps its default value.
        /// </summary>
        public UserVers(string version)
            : base(true)
        {
            m_object = new USRVER[1];
            m_object[0] = new USRVER();
            // ------ Start Enter Non Database Null Attributtes ------
            m_object[0].VER_PK = Guid.NewGuid();
            m_object[0].VER_Version = version;
            // ------  End Enter Non Database Null Attributtes  ------
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }
        public UserVers()
        {
        }
        public UserVers(USRVER obj)
            : base(obj)
        {
        }
        public UserVers(USRVER[] obj)
            : base(obj)
        {
        }
        public UserVers(Exception err)
            : base(err)
        {
        }
        /// <summary>
        /// The nameof constants carry the exact USRVER property names, for example VER_VERSION is
        /// "VER_Version".
        /// </summary>
        public const string VER_PK = nameof(USRVER.VER_PK);
        public const string VER_VERSION = nameof(USRVER.VER_Version);
        public const string VER_DATE = nameof(USRVER.VER_Date);
        public const string VER_TYPE = nameof(USRVER.VER_Type);
        public const string VER_CREATOR = nameof(USRVER.VER_Creator);
        public const string VER_UPDATE = nameof(USRVER.VER_Update);
        public const string VER_MEMO = nameof(USRVER.VER_Memo);
        public const string VER_SECURITY = nameof(USRVER.VER_Security);
        public const string VER_GUID = nameof(USRVER.VER_GUID);
        public const string VER_TIMESTAMP = nameof(USRVER.VER_TimeStamp);
        // ------  Start Enter Database Table Fields maually here   ------
        [DataMember]
        public override string Version
        {
            // Every property in this block reads and writes Data only when a row is loaded;
            // otherwise the getter returns null and the setter discards the value.
            get
            {
                if (Data != null)
                    return Data.VER_Version;
                return null;
            }
            set
            {
                if (Data != null)
                    Data.VER_Version = value;
            }
        }
        [DataMember]
        public override DateTime? Date
        {
            get
            {
                if (Data != null)
                    return Data.VER_Date;
                return null;
            }
            set
            {
                if (Data != null)
                    Data.VER_Date = value;
            }
        }
        [DataMember]
        public override string Creator
        {
            get
            {
                if (Data != null)
                    return Data.VER_Creator;
                return null;
            }
            set
            {
                if (Data != null)
                    Data.VER_Creator = value;
            }
        }
        [DataMember]
        public override string _Type
        {
            get
            {
                if (Data != null)
                    return Data.VER_Type;
                return null;
            }
            set
            {
                if (Data != null)
                    Data.VER_Type = value;
            }
        }
        [DataMember]
        public override string Memo
        {
            get
            {
                if (Data != null)
                    return Data.VER_Memo;
                return null;
            }
            set
            {
                if (Data != null)
                    Data.VER_Memo = value;
            }
        }
        [DataMember]
        public override int? _Update
        {
            get
            {
                if (Data != null)
                    return Data.VER_Update;
                return null;
            }
            set
            {
                if (Data != null)
                    Data.VER_Update = value;
            }
        }
        [DataMember]
        public override string Security
        {
            get
            {
                if (Data != null)
                    return Data.VER_Security;
                return null;
            }
            set
            {
                if (Data != null)
                    Data.VER_Security = value;
            }
        }
        [DataMember]
        public override Guid? _Guid
        {
            get
            {
                if (Data != null)
                    return Data.VER_GUID;
                return null;
            }
            set
            {
                if (Data != null)
                    Data.VER_GUID = value;
            }
        }

        /// <summary>
        /// Text is built anew on each read from _Type, Version, Date and Creator. With type "USR",
        /// version "2.1" and creator "admin", it reads "USR Version 2.1 created at ", then the
        /// short date from CoreLib.ToShortDate, then " by admin". Null parts concatenate as empty
        /// text, and the empty setter drops any assigned value.
        /// </summary>
        [DataMember]
        public override string Text { get { return _Type + " Version " + Version + " created at " + CoreLib.ToShortDate(Date) + " by " + Creator; } set { } }

        // ------  End Enter Database Table Fields maually here    ------
        public static USRVER[] USRVERS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            return BaseVersionObjects<UserVers, USRVER>.GetObjects(ent, criteria, orderBy, skip, take);
        }

        /// <summary>
        /// FindByVersion queries the store only, unlike the finders in the other classes, so a
        /// version row that was added to the context but not yet saved is not returned.
        /// </summary>
        public static USRVER FindByVersion(WCUSEREntities ent, string version)
        {
            return ent.USRVER.FirstOrDefault<USRVER>(r => r.VER_Version.Equals(version, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// This method hides the base Insert for callers that go through UserVers and calls Count
        /// with null criteria. Any count above zero returns a failed state with Executed false and
        /// Records 0 instead of inserting. For example, with one row stored the count is 1 and the
        /// insert is refused; with no rows, BaseObjects.Insert runs.
        /// </summary>
        public static new ObjectState Insert(WCUSEREntities ent, BaseObjects obj)
        {
            var count = Count(ent, null);
            if (count > 0)
                return new ObjectState(new Exception("There is only one record allowed for the version table!")) { Executed = false, Records = 0 };
            return BaseObjects.Insert(ent, obj);
        }

        /// <summary>
        /// Returns executed with one record without touching the context, so the version row is
        /// never deleted through this path.
        /// </summary>
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
        {
            ///HINT: Beim Löschen oder Ersetzen von Projektdaten nicht die Version du löschen(löscht auch UserTrash).  
            return new ObjectState(true, 1);
        }
    }
}
