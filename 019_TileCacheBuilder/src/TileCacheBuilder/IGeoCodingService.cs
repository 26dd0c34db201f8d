/*
 * Declares a geocoding lookup that resolves an address query into a location.
 */
using TORLATIX.Core.Model;

namespace TileCacheBuilder
{
    public interface IGeoCodingService
    {
        Model.ILocation GetLocationByQuery(Address address);
    }
}
