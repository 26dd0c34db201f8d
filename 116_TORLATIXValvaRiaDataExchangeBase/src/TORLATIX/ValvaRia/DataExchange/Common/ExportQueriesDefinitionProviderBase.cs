/*
 * Abstract source of export query definitions, reached through a static Instance that stays null
 * until a subclass assigns it.
 */
using TORLATIX.ValvaRia.Database.Filter;

namespace TORLATIX.ValvaRia.DataExchange.Common
{
    public abstract class ExportQueriesDefinitionProviderBase
    {
        public static ExportQueriesDefinitionProviderBase Instance { get; protected set; }

        public abstract VxFilterExportQueriesDefinition PrepareExportQueries(FilterToApply filterToApply);
    }
}
