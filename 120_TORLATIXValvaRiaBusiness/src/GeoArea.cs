/*
 * Wraps the GEOAREA entity in the shared BaseObjects layer. A constructor builds a new area with a
 * fresh key and an optional job link, a lookup finds an area by parcel id and job, and a paging
 * method forwards criteria and ordering to the inherited GetObjects. The lookup reads the
 * ObjectStateManager of the given WCUSEREntities context before it queries the database, so
 * unsaved additions and deletions in that context change its result.
 */
using System;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Runtime.Serialization;

using TORLATIX.Common;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Summary description for GeoArea.
    /// </summary>
    [Serializable]
    [DataContract]
    [DefaultProperty("Name")]
    public sealed class GeoArea : BaseObjects<GeoArea, GEOAREA>
    {
        /// <summary>
        /// The constant values spell GEOAREA property names, as the ones used below (GEA_PK,
        /// GEA_ParcelID, GEA_Job_REF) show.
        /// </summary>
        public const string GEA_PK = "GEA_PK";
        public const string GEA_JOB_REF = "GEA_Job_REF";
        public const string GEA_PARCELID = "GEA_ParcelID";
        public const string GEA_NUMBER = "GEA_Number";
        public const string GEA_STREETNAME = "GEA_StreetName";
        public const string GEA_ADDRESS = "GEA_Address";
        public const string GEA_CITY = "GEA_City";
        public const string GEA_ZIPCODE = "GEA_ZipCode";
        public const string GEA_MAINLINESTATUS = "GEA_MainLineStatus";
        public const string GEA_LATERALSTATUS = "GEA_LateralStatus";
        public const string GEA_STORMDRAINS = "GEA_StormDrains";
        public const string GEA_REAREASEMENT = "GEA_RearEasement";
        public const string GEA_CORNEREASEMENT = "GEA_CornerEasement";
        public const string GEA_SHAPE_WKT = "GEA_Shape_WKT";
        public const string GEA_APPROVEDSTATUS = "GEA_ApprovedStatus";
        public const string GEA_REVIEWEDBY = "GEA_ReviewedBy";
        public const string GEA_REVIEWEDDATE = "GEA_ReviewedDate";
        public const string GEA_DISPATCHCOMMENTS = "GEA_DispatchComments";
        public const string GEA_DCSCOMMENTS = "GEA_DCSComments";
        public const string GEA_VENDORCOMMENTS = "GEA_VendorComments";
        public const string GEA_INSPECTIONREQUIRED = "GEA_InspectionRequired";
        public const string GEA_DCS_APPROVALSTATUS = "GEA_DCS_ApprovalStatus";
        public const string GEA_DCS_REVIEWEDBY = "GEA_DCS_ReviewedBy";
        public const string GEA_DCS_REVIEWEDDATE = "GEA_DCS_ReviewedDate";
        public const string GEA_SORTORDER = "GEA_SortOrder";
        public const string GEA_SYSDATA = "GEA_SysData";
        public const string GEA_DELETED = "GEA_Deleted";
        public const string GEA_TIMESTAMP = "GEA_TimeStamp";

        /// <summary>
        /// Unless they are given, the parcel id is "New GEA" and the job link is null, and the
        /// primary key is set before CreateEntityKey is called.
        /// </summary>
        public GeoArea(Guid? jobPk = null, string parcelId = "New GEA") : base(true)
        {
            m_object = new GEOAREA[] { new GEOAREA() };
            m_object[0].GEA_PK = Guid.NewGuid();
            m_object[0].GEA_ParcelID = parcelId;
            m_object[0].GEA_Job_REF = jobPk;
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        public static GEOAREA FindGeoAreaByParcelIdAndJob(WCUSEREntities ent, string parcelId, Guid? jobRef)
        {
            // A null or empty parcel id returns null without searching.
            if (string.IsNullOrEmpty(parcelId))
                return null;

            // Search first in memory
            foreach (var entry in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(GEOAREA))))
            {
                // Only entries whose exact runtime type is GEOAREA reach this cast; if none of
                // them matches, the first database row with the same parcel id and job is
                // returned, or null.
                GEOAREA geoArea = (GEOAREA)entry.Entity;

                // Parcel ids match ignoring case, and two null job references count as equal, so
                // parcel "12-a" with a null jobRef matches a tracked area holding "12-A" and no
                // job.
                if (parcelId.Equals(geoArea.GEA_ParcelID, StringComparison.OrdinalIgnoreCase) && geoArea.GEA_Job_REF == jobRef)
                {
                    // A match that is pending deletion yields null, even though its row stays in
                    // the database until changes are saved.
                    if (entry.State == EntityState.Deleted)
                        return null;
                    else
                        return geoArea;
                }
            }
            // Search in database
            return ent.GEOAREA.FirstOrDefault(r => parcelId.Equals(r.GEA_ParcelID, StringComparison.OrdinalIgnoreCase) && r.GEA_Job_REF == jobRef);
        }

        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
        {
            return new ObjectState(true, 1);
        }

        public GeoArea()
        {
        }

        public GeoArea(GEOAREA obj) : base(obj)
        {
        }

        public GeoArea(GEOAREA[] obj) : base(obj)
        {
        }

        public GeoArea(Exception err) : base(err)
        {
        }

        /// <summary>
        /// Criteria, orderBy, skip and take go unchanged to the inherited GetObjects.
        /// </summary>
        public static GEOAREA[] GEOAREAS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GeoArea.GetObjects(ent, criteria, orderBy, skip, take);
        }
    }
}
