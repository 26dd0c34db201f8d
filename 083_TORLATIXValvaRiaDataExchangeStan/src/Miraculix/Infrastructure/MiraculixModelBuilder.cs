/*
 * Checks that the Miraculix import config in the shared DataExchangeContext has a mapping, then
 * returns a new ValvariaModelImport. When the mapping is missing it throws MissingMappingException
 * before any model is created.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Infrastructure
{
    internal class MiraculixModelBuilder
    {
        private readonly DataExchangeContext m_context;

        public MiraculixModelBuilder(DataExchangeContext context)
        {
            m_context = context;
        }

        public ValvariaModelImport CreateValvaRiaModel()
        {
            // Runs first so that a missing mapping stops the import before a result object exists.
            CheckRequiredData();

            ValvariaModelImport result = new ValvariaModelImport();
            return result;
        }

        private void CheckRequiredData()
        {
            if (m_context.GetConfig<DataExchangeImportConfigMiraculix>().Mapping == null)
            {
                throw new MissingMappingException("Miraculix mapping is missing!");
            }
        }
    }
}
