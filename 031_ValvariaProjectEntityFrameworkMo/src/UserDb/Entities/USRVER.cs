/*
 * Maps one version record: version, type, creator, memo and security text, a date, an update
 * number and an optional Guid, with no sort order, system data or deleted column.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class USRVER
    {
        public System.Guid VER_PK { get; set; }
        public string VER_Version { get; set; }
        public Nullable<DateTime> VER_Date { get; set; }
        public string VER_Type { get; set; }
        public string VER_Creator { get; set; }
        public Nullable<int> VER_Update { get; set; }
        public string VER_Memo { get; set; }
        public string VER_Security { get; set; }
        /// <summary>
        /// VER_GUID is a nullable Guid held apart from the VER_PK key.
        /// </summary>
        public Nullable<System.Guid> VER_GUID { get; set; }
        public Nullable<DateTime> VER_TimeStamp { get; set; }
    }
}
