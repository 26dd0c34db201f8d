/*
 * Checks how DataExchangeCopyProjectConfig.SetFilter chooses its export query definition. It uses
 * a provider subclass that records the filter it is asked for and returns the same definition
 * object every time. One config is reused across three calls, so each assertion sees the state
 * left by the previous call.
 */
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.DataExchange.Base.CopyProject.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Common;
using Xunit;

namespace DataExchange.Tests
{
    public class CopyProjectConfigTests
    {
        private sealed class RecordingProvider : ExportQueriesDefinitionProviderBase
        {
            public FilterToApply Asked = FilterToApply.None;
            public readonly VxFilterExportQueriesDefinition Result = new VxFilterExportQueriesDefinition();

            public override VxFilterExportQueriesDefinition PrepareExportQueries(FilterToApply filterToApply)
            {
                Asked = filterToApply;
                return Result;
            }
        }

        // The copy's filter as VX's media distribution and merger set it (113 MainForm.EditorsAndMerge/.ModuleLaunchers): no filter or no
        // provider gives an empty definition, never null; otherwise the provider builds it for the asked kinds.
        [Fact]
        public void SetFilter_EmptyDefinitionWithoutFilterOrProvider_ProviderOtherwise()
        {
            var provider = new RecordingProvider();
            var cfg = new DataExchangeCopyProjectConfig();

            cfg.SetFilter(FilterToApply.None, provider);
            Assert.NotNull(cfg.ExportQueriesDefinition);
            Assert.Equal(FilterToApply.None, provider.Asked);

            cfg.SetFilter(FilterToApply.Section, null);
            Assert.NotNull(cfg.ExportQueriesDefinition);
            // With no provider, the definition is a separate object, not the provider's shared
            // Result.
            Assert.NotSame(provider.Result, cfg.ExportQueriesDefinition);

            cfg.SetFilter(FilterToApply.FilterProject, provider);
            Assert.Same(provider.Result, cfg.ExportQueriesDefinition);
            // FilterProject makes the config ask the provider for sections, laterals and nodes,
            // combined as flags.
            Assert.Equal(FilterToApply.Section | FilterToApply.Lateral | FilterToApply.Node, provider.Asked);
        }
    }
}
