/*
 * Lists one asset against a GEOAREA. GEAA_GeoArea_REF and its navigation may both be null, and
 * GEAA_Asset_REF is a bare key with no navigation, so nothing here checks that the asset it names
 * exists.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class GEOAREAASSET
    {
        public Guid GEAA_PK { get; set; }
        public Guid? GEAA_GeoArea_REF { get; set; }
        public Guid? GEAA_Asset_REF { get; set; }
        public string GEAA_AssetType { get; set; }
        public string GEAA_ReasonNotCleared { get; set; }
        public int? GEAA_SortOrder { get; set; }
        public decimal? GEAA_SysData { get; set; }
        public DateTime? GEAA_Deleted { get; set; }
        public DateTime? GEAA_TimeStamp { get; set; }

        public virtual GEOAREA GEAA_GeoArea_REFNavigation { get; set; }
    }
}
