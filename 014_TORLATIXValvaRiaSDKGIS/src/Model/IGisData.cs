/*
 * Lookup contract for GIS objects by id, optionally narrowed by entity type, and for listing them
 * by type or by parent id.
 */
using TORLATIX.ValvaRia.MQ;

namespace TORLATIX.ValvaRia.SDK.GIS.Model;

public interface IGisData
{
    IGisObject? GetGisObject(Guid entityId);
    IGisObject? GetGisObject(Guid entityId, EntityType entityType);
    IEnumerable<IGisObject> GetGisObjects(EntityType entityType);
    IEnumerable<IGisObject> GetGisObjects(EntityType entityType, Guid parentId);
}
