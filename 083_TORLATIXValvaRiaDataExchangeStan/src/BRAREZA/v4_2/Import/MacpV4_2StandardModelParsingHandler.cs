/*
 * Reads an MACP 4.2 Access database into a MacpV4_2 model and stores that model on the
 * DataExchangeContext. The handler first checks the context's standard and returns early unless
 * the file standard mentions macp. It then opens a provider from the import config and reads five
 * MH_ tables in turn. Each row is mapped to an entity through a shared
 * DataRowToStandardModelConverter.
 */
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure.Providers;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Import
{
    public class MacpV4_2StandardModelParsingHandler : DataExchangeHandler
    {
        protected const string CLASS_NAME =
            "TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Import.MacpV4_2StandardModelParsingHandler";

        /// <summary>
        /// A single converter maps the rows of all five tables for every request this handler
        /// serves.
        /// </summary>
        private readonly DataRowToStandardModelConverter m_converter;

        /// <summary>
        /// The successor handler goes to the base DataExchangeHandler constructor.
        /// </summary>
        public MacpV4_2StandardModelParsingHandler(DataExchangeHandler successor)
            : base(successor)
        {
            m_converter = new DataRowToStandardModelConverter();
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // The only standard label passed as accepted here is "PACP / MACP 4.2".
            EnsureStandardIsValid(context, new[] { "PACP / MACP 4.2" });
            // A file whose standard does not contain macp, such as a PACP-only file, ends the
            // method here, and no model is set on the context.
            if (!context.FileStandard.ContainsCaseLess("macp")) return;

            var importConfig = context.GetConfig<DataExchangeImportConfig>();

            var macpModel = new MacpV4_2();
            // The provider is disposed when the using block ends, so every table read must stay
            // inside it.
            using (var provider = MdbAccessProviderFactory.GetProvider(importConfig.DefaultAccessConnection,
                importConfig.ImportFileName))
            {
                // Processing stops here with the translated message if the connection is not
                // valid, before any table is read.
                Ensure.Required(provider.IsConnectionValid(),
                    Translation.Txt(CLASS_NAME, "ProviderConnectionIsNotValid", "Unable connect to import data"));

                var dtPacp = provider.ReadSingleTable("MH_Inspections");
                // ToList materializes the mapped rows right away, while the provider is still
                // open, and the dtPacp variable is then reused for the next table.
                macpModel.Inspections = dtPacp.Rows.Cast<System.Data.DataRow>().Select(m_converter.MapToPacpModel<MacpInspectionsV4_2>).ToList();

                dtPacp = provider.ReadSingleTable("MH_Inspections_Media");
                macpModel.InspectionsMedias = dtPacp.Rows.Cast<System.Data.DataRow>().Select(m_converter.MapToPacpModel<MacpInspectionMedia>).ToList();

                dtPacp = provider.ReadSingleTable("MH_Conditions");
                macpModel.Conditions = dtPacp.Rows.Cast<System.Data.DataRow>().Select(m_converter.MapToPacpModel<MacpConditionsV4_2>).ToList();

                dtPacp = provider.ReadSingleTable("MH_Conditions_Media");
                macpModel.ConditionsMedia =
                    dtPacp.Rows.Cast<System.Data.DataRow>().Select(m_converter.MapToPacpModel<MacpConditionMedia>).ToList();

                dtPacp = provider.ReadSingleTable("MH_Connections");
                macpModel.Connections = dtPacp.Rows.Cast<System.Data.DataRow>().Select(m_converter.MapToPacpModel<MacpConnectionsV4_2>).ToList();
            }

            // The model reaches the context only after all five tables have been read and mapped.
            context.SetStandardModel(macpModel);
        }
    }
}
