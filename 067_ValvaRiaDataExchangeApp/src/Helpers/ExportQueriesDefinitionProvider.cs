/*
 * Builds the export query definition from the application's active section, lateral and node
 * filters and installs itself as the shared provider instance. `CreateInstance` must run before
 * the base class's `Instance` is used, and `Settings.InitializeEnvironment` calls it as its final
 * step.
 */
namespace ValvaRia.DataExchange.App.Helpers
{
    using TORLATIX.ValvaRia.Database.Filter;
    using TORLATIX.ValvaRia.DataExchange.Common;

    internal class ExportQueriesDefinitionProvider : ExportQueriesDefinitionProviderBase
    {
        public new static void CreateInstance()
        {
            ExportQueriesDefinitionProviderBase.Instance = new ExportQueriesDefinitionProvider();
        }

        public override VxFilterExportQueriesDefinition PrepareExportQueries(FilterToApply filterToApply)
        {
            VxFilterExportQueriesDefinition result = new VxFilterExportQueriesDefinition();
            // With no flags set, the definition is returned with none of its filters assigned.
            if (filterToApply == FilterToApply.None)
                return result;

            var filter = VxFilterProvider.VxFilter;
            // Each flag is checked on its own, so a combined value such as Section | Node copies
            // both of those active filters.
            if (filterToApply.HasFlag(FilterToApply.Section))
                result.SectionFilter = filter.SectionActiveFilter;

            if (filterToApply.HasFlag(FilterToApply.Lateral))
                result.LateralFilter = filter.LateralActiveFilter;

            if (filterToApply.HasFlag(FilterToApply.Node))
                result.NodeFilter = filter.NodeActiveFilter;

            return result;
        }
    }
}
