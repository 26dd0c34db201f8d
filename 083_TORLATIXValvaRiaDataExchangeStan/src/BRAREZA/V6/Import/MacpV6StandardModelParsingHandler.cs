/*
 * Reads a MACP 6.0 Access database into a MacpV6 model as one step in a chain of
 * DataExchangeHandler objects. The handler first checks the context's standard, then returns
 * without acting unless the file standard contains "macp". It opens an MDB provider from the
 * import config, reads five MH_ tables in a fixed sequence, converts every row with one shared
 * DataRowToStandardModelConverter, and stores the filled model on the context.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure.Providers;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System.Data;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Import
{
    /// <summary>
    /// Represents a handler responsible for converting of ACCESS db data rows to the standard pacp model.
    /// </summary>
    public class MacpV6StandardModelParsingHandler : DataExchangeHandler
    {
        #region Protected members


        protected const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Import.MacpV6StandardModelParsingHandler";

        /// <summary> Required for Rows to pacp object convertor. </summary>
        private readonly DataRowToStandardModelConverter m_converter;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="MacpV6StandardModelParsingHandler"/> class.
        /// </summary>
        /// <param name="successor">The successor.</param>
        public MacpV6StandardModelParsingHandler(DataExchangeHandler successor) : base(successor)
        {
            m_converter = new DataRowToStandardModelConverter();
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "PACP / LACP / MACP 6.0");

            // PACP and LACP files of the same version pass this check and leave here without a
            // model being set by this handler.
            if (!context.FileStandard.ContainsCaseLess("macp"))
            {
                return;
            }

            var config = context.GetConfig<DataExchangeImportConfig>();
            var standardModel = new MacpV6();

            // The using block disposes the provider when it ends, so all five tables must be read
            // inside it; ToList materializes each mapped list before the connection closes.
            using (var provider = MdbAccessProviderFactory.GetProvider(config.DefaultAccessConnection,config.ImportFileName))
            {
                // The connection is checked before any table is read; the translated text is the
                // message Ensure.Required receives.
                Ensure.Required(provider.IsConnectionValid(), Translation.Txt(CLASS_NAME, "ProviderConnectionIsNotValid", "Unable connect to import data"), null);

                var tableData = provider.ReadSingleTable("MH_Inspections");
                // An empty table yields an empty list. Nothing here catches errors, so a failed
                // read or mapping leaves the handler before SetStandardModel is reached.
                standardModel.Inspections = tableData.Rows.Cast<DataRow>().Select(m_converter.MapToPacpModel<MacpInspectionsV6>).ToList();

                tableData = provider.ReadSingleTable("MH_Inspections_Media");
                standardModel.InspectionsMedias = tableData.Rows.Cast<DataRow>().Select(m_converter.MapToPacpModel<MacpInspectionMedia>).ToList();

                tableData = provider.ReadSingleTable("MH_Conditions");
                standardModel.Conditions = tableData.Rows.Cast<DataRow>().Select(m_converter.MapToPacpModel<MacpConditionsV6>).ToList();

                tableData = provider.ReadSingleTable("MH_Conditions_Media");
                standardModel.ConditionsMedia = tableData.Rows.Cast<DataRow>().Select(m_converter.MapToPacpModel<MacpConditionMedia>).ToList();

                tableData = provider.ReadSingleTable("MH_Connections");
                standardModel.Connections = tableData.Rows.Cast<DataRow>().Select(m_converter.MapToPacpModel<MacpConnectionsV6>).ToList();
            }

            // The model is set only after all five tables have been mapped.
            context.SetStandardModel(standardModel);
        }
    }
}
