/*
 * Wraps the GEOAREAASSET link entity, which ties an asset reference and an asset type to a geo
 * area reference. A constructor creates a new link with a fresh key, and a lookup finds the link
 * for an asset and area pair by scanning the context's tracked entities before it queries the
 * database. A paging method forwards to the inherited GetObjects.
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
    /// Summary description for GeoAreaAsset.
    /// </summary>
    [Serializable]
    [DataContract]
    [DefaultProperty("Name")]
    public sealed class GeoAreaAsset : BaseObjects<GeoAreaAsset, GEOAREAASSET>
    {
        public const string GEAA_PK = "GEAA_PK";
        public const string GEAA_GEOAREA_REF = "GEAA_GeoArea_REF";
        public const string GEAA_ASSET_REF = "GEAA_Asset_REF";
        public const string GEAA_ASSETTYPE = "GEAA_AssetType";
        public const string GEAA_REASONNOTCLEARED = "GEAA_ReasonNotCleared";
        public const string GEAA_SORTORDER = "GEAA_SortOrder";
        public const string GEAA_SYSDATA = "GEAA_SysData";
        public const string GEAA_DELETED = "GEAA_Deleted";
        public const string GEAA_TIMESTAMP = "GEAA_TimeStamp";

        /// <summary>
        /// Both references default to null and the asset type to "UKN" when not given, and the keys
        /// are assigned before CreateEntityKey runs.
        /// </summary>
        public GeoAreaAsset(Guid? asset = null, Guid? geoarea = null, string type = "UKN") : base(true)
        {
            m_object = new GEOAREAASSET[] { new GEOAREAASSET() };
            m_object[0].GEAA_PK = Guid.NewGuid();
            m_object[0].GEAA_Asset_REF = asset;
            m_object[0].GEAA_GeoArea_REF = geoarea;
            m_object[0].GEAA_AssetType = type;
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        public static GEOAREAASSET FindByAssetAndGeoarea(WCUSEREntities ent, Guid? asset = null, Guid? geoarea = null)
        {
            // Without an asset no link is searched for, even when geoarea has a value.
            if(!asset.HasValue)
                return null;
            // Search first in memory
            foreach (var entry in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(GEOAREAASSET))))
            {
                GEOAREAASSET geoAreaAsset = (GEOAREAASSET)entry.Entity;

                // Equals on a nullable geoarea with no value is true only for a null
                // GEAA_GeoArea_REF, so passing no area finds a tracked link for the asset that has
                // no area attached.
                if (asset.Equals(geoAreaAsset.GEAA_Asset_REF) && geoarea.Equals(geoAreaAsset.GEAA_GeoArea_REF))
                {
                    // A matching entry marked Deleted yields null, because its row stays in the
                    // database until changes are saved. With no tracked match, the first database
                    // row for the pair is returned.
                    if (entry.State == EntityState.Deleted)
                        return null;
                    else
                        return geoAreaAsset;
                }
            }
            // Search in database
            return ent.GEOAREAASSET.FirstOrDefault(r => asset.Equals(r.GEAA_Asset_REF) && geoarea.Equals(r.GEAA_GeoArea_REF));
        }

        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
        {
            return new ObjectState(true, 1);
        }

        public GeoAreaAsset()
        {
        }

        public GeoAreaAsset(GEOAREAASSET obj) : base(obj)
        {
        }

        public GeoAreaAsset(GEOAREAASSET[] obj) : base(obj)
        {
        }

        public GeoAreaAsset(Exception err) : base(err)
        {
        }

        /// <summary>
        /// Passes the criteria, the ordering and the skip/take page window straight to the
        /// inherited GetObjects.
        /// </summary>
        public static GEOAREAASSET[] GEOAREAASSETS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GeoAreaAsset.GetObjects(ent, criteria, orderBy, skip, take);
        }
    }
}
