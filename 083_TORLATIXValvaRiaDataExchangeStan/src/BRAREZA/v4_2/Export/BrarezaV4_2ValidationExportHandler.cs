/*
 * Runs the shared BRAREZA export validation for version 4.2 against a version-specific validation
 * XML, after loading the export config and model from the request context.
 */
using System.IO;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Export;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Export
{
    public class BrarezaV4_2ValidationExportHandler : BrarezaValidationExportBase
    {
        public BrarezaV4_2ValidationExportHandler(DataExchangeHandler successor)
            : base(successor)
        {
            // Path.Combine appends the file name to whatever _validationFile holds once the base
            // constructor has run.
            _validationFile = Path.Combine(_validationFile,
                                           "Validation_BRAREZA_PACP-4_USA_ENG_SEC.xml");
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Both base fields are filled from this request's context before Validate runs.
            m_config = context.GetConfig<DataExchangeExportConfig>();
            m_model = context.GetValvariaModel<ValvariaModelExport>();

            Validate(context, null);
        }
    }
}
