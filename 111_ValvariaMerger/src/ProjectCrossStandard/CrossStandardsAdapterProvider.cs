/*
 * Builds a CrossStandardsAdapter from an ICrossStandardsServiceProvider and caches the first
 * successfully built adapter in a static field. CreateCrossStandardsAdapter is a shortcut that
 * uses a new CrossStandardsServiceProvider.
 */
using TORLATIX.ValvaRia.Template.CrossStandards;
using System;
using Valvaria.Merger.Logging;

namespace Valvaria.Merger.ProjectCrossStandard
{
    public class CrossStandardsAdapterProvider
    {
        private ILogger _logger = Logger.Get<CrossStandardsAdapterProvider>();

        /// <summary>
        /// Static, so it is shared by every provider instance. Once set, later providers return
        /// this adapter without consulting their own service provider.
        /// </summary>
        private static CrossStandardsAdapter _cachedInstancedFromJsonFile;
        private readonly ICrossStandardsServiceProvider _crossStandardsConfigurationProvider;
        
        public CrossStandardsAdapterProvider(ICrossStandardsServiceProvider crossStandardsConfigurationProvider)
        {
            _crossStandardsConfigurationProvider = crossStandardsConfigurationProvider;
        }

        public static CrossStandardsAdapter CreateCrossStandardsAdapter()
        {

            return new CrossStandardsAdapterProvider(new CrossStandardsServiceProvider()).GetCrossStandardsAdapter(); 
        }

        public CrossStandardsAdapter GetCrossStandardsAdapter()
        {
            if (_cachedInstancedFromJsonFile == null)
            {
                var service = CreateCrossStandardsService();
                // A failed creation is not cached. The caller gets an adapter with a null service,
                // which rejects any non-empty template comparison, and the next call tries again.
                if (service == null)
                {
                    return new CrossStandardsAdapter(null);
                }
                _cachedInstancedFromJsonFile = new CrossStandardsAdapter(service);
            }
            return _cachedInstancedFromJsonFile;
        }
        private TORLATIX.ValvaRia.Template.CrossStandards.Service.ICrossStandardsService CreateCrossStandardsService()
        {
            try
            {
                return this._crossStandardsConfigurationProvider.CreateCrossStandardsService();
            }
            catch (Exception e)
            {
                // Only the message is logged and the exception is not rethrown. A null return
                // signals the failure to GetCrossStandardsAdapter.
                _logger.Error("Failed to create CrossStandardsService: " + e.Message);
                return null;
            }
        }
    }
}
