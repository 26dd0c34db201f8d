/*
 * Holds one area record that may be tied to a JOB through GEA_Job_REF and its navigation, and it
 * owns a set of GEOAREAASSET rows that point back through GEAA_GeoArea_REF. On the other side, the
 * JOB lists these areas in its GEOAREA collection.
 */
using System;
using System.Collections.Generic;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class GEOAREA
    {
        /// <summary>
        /// GEOAREAASSET starts as an empty set, so assets can be added at once. Because Equals is
        /// not overridden, the same instance added twice is kept once.
        /// </summary>
        public GEOAREA()
        {
            GEOAREAASSET = new HashSet<GEOAREAASSET>();
        }

        public Guid GEA_PK { get; set; }
        public Guid? GEA_Job_REF { get; set; }
        public string GEA_ParcelID { get; set; }
        public string GEA_Number { get; set; }
        public string GEA_StreetName { get; set; }
        public string GEA_Address { get; set; }
        public string GEA_City { get; set; }
        public string GEA_ZipCode { get; set; }
        public long? GEA_MainLineStatus { get; set; }
        public long? GEA_LateralStatus { get; set; }
        public long? GEA_StormDrains { get; set; }
        public long? GEA_RearEasement { get; set; }
        public long? GEA_CornerEasement { get; set; }
        public string GEA_Shape_WKT { get; set; }
        /// <summary>
        /// Review state comes in two groups: GEA_ApprovedStatus with its reviewer and date, and the
        /// GEA_DCS_ fields with theirs. Nothing here ties one group to the other.
        /// </summary>
        public int? GEA_ApprovedStatus { get; set; }
        public string GEA_ReviewedBy { get; set; }
        public DateTime? GEA_ReviewedDate { get; set; }
        public string GEA_DispatchComments { get; set; }
        public string GEA_DCSComments { get; set; }
        public string GEA_VendorComments { get; set; }
        public int? GEA_InspectionRequired { get; set; }
        public int? GEA_DCS_ApprovalStatus { get; set; }
        public string GEA_DCS_ReviewedBy { get; set; }
        public DateTime? GEA_DCS_ReviewedDate { get; set; }
        public int? GEA_SortOrder { get; set; }
        public decimal? GEA_SysData { get; set; }
        public DateTime? GEA_Deleted { get; set; }
        public DateTime? GEA_TimeStamp { get; set; }

        public virtual JOB GEA_Job_REFNavigation { get; set; }
        public virtual ICollection<GEOAREAASSET> GEOAREAASSET { get; set; }
    }
}
