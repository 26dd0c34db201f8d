/*
 * Holds one version entry with version text, date, type, creator, an int VER_Update, memo, a
 * security string and an optional GUID. Every value except VER_PK is nullable.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    public class METAVER
    {
        public Guid VER_PK { get; set; }
        public string VER_Version { get; set; }
        public DateTime? VER_Date { get; set; }
        public string VER_Type { get; set; }
        public string VER_Creator { get; set; }
        public int? VER_Update { get; set; }
        public string VER_Memo { get; set; }
        public string VER_Security { get; set; }
        public Guid? VER_GUID { get; set; }
        public DateTime? VER_TimeStamp { get; set; }
    }
}
