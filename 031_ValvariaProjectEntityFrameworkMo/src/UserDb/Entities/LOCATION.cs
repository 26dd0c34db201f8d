/*
 * Stores one location record as a standalone Entity Framework entity with no foreign key or
 * navigation, so it joins to nothing through this class. Each level carries a key string and a
 * name string that are set independently, and nothing here keeps a pair consistent.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class LOCATION
    {
        public Guid LOC_PK { get; set; }
        public string LOC_Key { get; set; }
        public string LOC_Type { get; set; }
        public string LOC_CountryKey { get; set; }
        public string LOC_CountryName { get; set; }
        public string LOC_DistrictKey { get; set; }
        public string LOC_District { get; set; }
        public string LOC_CommunityKey { get; set; }
        public string LOC_Community { get; set; }
        public string LOC_CityKey { get; set; }
        public string LOC_CityName { get; set; }
        public string LOC_StreetKey { get; set; }
        public string LOC_StreetName { get; set; }
        public string LOC_Division { get; set; }
        public string LOC_Ownership { get; set; }
        public string LOC_Memo { get; set; }
        public int? LOC_SortOrder { get; set; }
        public decimal? LOC_SysData { get; set; }
        public DateTime? LOC_Deleted { get; set; }
        public DateTime? LOC_TimeStamp { get; set; }
    }
}
