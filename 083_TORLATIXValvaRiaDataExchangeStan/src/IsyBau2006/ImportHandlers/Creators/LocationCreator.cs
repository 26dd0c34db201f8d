/*
 * Finds or creates address-type LOCATION entries in the import model, keyed only by the inspection
 * place name of an order.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ImportHandlers.Creators
{
    public class LocationCreator
    {
        private readonly ValvariaModelImport m_valvariaModel;

        public LocationCreator(DataExchangeContext context)
        {
            m_valvariaModel = context.GetValvariaModel<ValvariaModelImport>();
        }

        /// <summary>
        /// Reuses a location only if its city name equals Inspektionsort and its city key, street
        /// key and street name are all null. Those are exactly the properties it gives new
        /// locations.
        /// </summary>
        internal LOCATION CreateLocation(AuftragType autrage)
        {
            var existing = m_valvariaModel.Locations.FirstOrDefault(x =>
                x.LOC_CityKey == null &&
                x.LOC_CityName == autrage.Inspektionsort &&
                x.LOC_StreetKey == null &&
                x.LOC_StreetName == null);

            if (existing != null)
            {
                return existing;
            }

            var location = new LOCATION();
            location.LOC_PK = Guid.NewGuid();
            location.LOC_Type = "ADR";

            location.LOC_CityName = autrage.Inspektionsort;

            // These asserts confirm that a new location meets the lookup condition above, so the
            // next call with the same place finds and reuses it instead of adding a duplicate.
            System.Diagnostics.Debug.Assert(location.LOC_CityKey == null);
            System.Diagnostics.Debug.Assert(location.LOC_StreetKey == null);
            System.Diagnostics.Debug.Assert(location.LOC_StreetName == null);

            m_valvariaModel.Locations.Add(location);
            return location;
        }
    }
}
