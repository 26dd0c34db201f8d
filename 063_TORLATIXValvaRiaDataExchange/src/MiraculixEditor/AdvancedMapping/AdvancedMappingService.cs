/*
 * Turns a list of mapping elements into a MiraculixField whose CatalogColumns are the non-null
 * elements. A null or empty input gives no field at all. For example, [a, null, b] gives
 * CatalogColumns [a, b], and [null] gives a field whose CatalogColumns is null.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;

namespace TORLATIX.ValvaRia.DataExchange.MiraculixEditor.AdvancedMapping
{
    public class AdvancedMappingService
    {

        public MiraculixField CreateMiraculixFieldFromMappingElemntList(List<MappingElement> returnMappingElementList)
        {
            // An empty input returns null here, not a field with empty columns.
            if (returnMappingElementList == null || returnMappingElementList.Count == 0)
            {
                return null;
            }

            return CreateField(returnMappingElementList);
        }

        private MiraculixField CreateField(IEnumerable<MappingElement> returnMappingElementList)
        {
            return new MiraculixField()
            {
                CatalogColumns = CreateCatalogColumnsList(returnMappingElementList),
            };
        }

        private List<MappingElement> CreateCatalogColumnsList(IEnumerable<MappingElement> returnMappingElementList)
        {
            // Null entries are dropped, and the rest keep their input order in a new list.
            var list = returnMappingElementList.Where((element) => element != null).ToList();

            if (list.Count != 0)
            {
                return list;
            }

            // An input made only of nulls still yields a field, with null CatalogColumns instead
            // of an empty list.
            return null;
        }
    }
}
