using TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure;
using Xunit;

namespace DataExchange.Tests
{
    /// <summary>The exchange factory VX's copy project, the import wizard and the DORVOLIO forms ask for a standard's import chain.</summary>
    public class ExchangeFactoryTests
    {
        [Theory]
        [InlineData("COPY_PROJECT")]
        [InlineData("DANDAS 2.4.6")]
        [InlineData("ISYBAU 2017")]
        [InlineData("TYLER")]
        public void TheFactoryBuildsTheImportChainOfAStandard(string standard)
        {
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "DataExchangeTests_Install", "TORLATIX");

            Assert.NotNull(new DataExchangeHandlerFactory().GetImportHandler(standard));
        }
    }
}
