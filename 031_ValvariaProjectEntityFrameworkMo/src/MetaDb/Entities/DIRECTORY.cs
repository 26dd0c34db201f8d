/*
 * Holds one address-style entry of country, city, zip code, street and number as plain strings,
 * keyed by the non-nullable DIR_PK, with nothing parsed or checked here.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    public class DIRECTORY
    {
        public Guid DIR_PK { get; set; }
        public string DIR_Country { get; set; }
        public string DIR_City { get; set; }
        public string DIR_ZipCode { get; set; }
        public string DIR_Street { get; set; }
        public string DIR_Number { get; set; }
        public int? DIR_SortOrder { get; set; }
        public decimal? DIR_SysData { get; set; }
        public DateTime? DIR_Deleted { get; set; }
        public DateTime? DIR_TimeStamp { get; set; }
    }
}
