/*
 * Export handler in the handler chain that validates the exported model against the PACP 4
 * validation file, taking its configuration and export model from the exchange context.
 */
using System.IO;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Export;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Export
{
    public class BrarezaV4_4ValidationExportHandler : BrarezaValidationExportBase
    {
        public BrarezaV4_4ValidationExportHandler(DataExchangeHandler successor) : base(successor)
        {
            // Appends the validation file name to the base directory path that the base
            // constructor set up.
            _validationFile = Path.Combine(_validationFile, "Validation_BRAREZA_PACP-4_USA_ENG_SEC.xml");
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_config = context.GetConfig<DataExchangeExportConfig>();
            m_model = context.GetValvariaModel<ValvariaModelExport>();
            // Config and model must be assigned before Validate, which runs with a null second
            // argument.
            Validate(context, null);
        }
    }
}
