/*
 * Reads a MACP inspection data set from an SQLite import file into a MACP8Model and stores it on
 * the exchange context. The handler first runs the standard check, then returns early for any file
 * standard that does not contain "macp". It opens the file named in the import config, reads nine
 * fixed tables one after another, and maps each row through one shared converter into the matching
 * entity list. The model is set on the context only after every table has been read.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure.Providers.Sqlite;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Import
{
    public class MACP8StandardModelParsingHandler : DataExchangeHandler
    {
        protected const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.BRAREZA.Macp.Import.MACP8StandardModelParsingHandler";

        /// <summary>
        /// Created once per handler and reused for every table, so each row of every table goes
        /// through the same MapToPacpModel path.
        /// </summary>
        private readonly DataRowToStandardModelConverter m_converter;

        public MACP8StandardModelParsingHandler(DataExchangeHandler successor)
            : base(successor)
        {
            this.m_converter = new DataRowToStandardModelConverter();
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Runs before the MACP filter, so the standard check also applies to PACP and LACP
            // inputs.
            this.EnsureStandardIsValid(context, "PACP / LACP / MACP 8.0");

            // If FileStandard does not contain "macp" (for example a PACP file), this handler
            // leaves the context without a standard model.
            if (!context.FileStandard.ContainsCaseLess("macp"))
            {
                return;
            }

            var config = context.GetConfig<DataExchangeImportConfig>();

            MACP8Model model = new MACP8Model();
            // The using block disposes the provider after the last table is read, and also when a
            // read throws.
            using (ISqliteProvider sqliteProvider = SqliteProviderFactory.GetProvider(config.ImportFileName))
            {
                // The connection is checked before any table is read.
                Ensure.Required(sqliteProvider.IsConnectionValid(), Translation.Txt(CLASS_NAME, "ProviderConnectionIsNotValid", "Unable connect to import data"));

                System.Data.DataTable dataTable;
                dataTable = sqliteProvider.ReadSingleTable("MACP_Inspections");
                // The List constructor enumerates the lazy Select at once. Each row is therefore
                // converted while the provider is still open, not after it has been disposed.
                model.Inspections = new List<Macp8Inspection>(dataTable.Rows.Cast<System.Data.DataRow>().Select(this.m_converter.MapToPacpModel<Macp8Inspection>));

                dataTable = sqliteProvider.ReadSingleTable("MACP_Media_Inspections");
                model.InspectionsMedias = new List<MacpInspectionMedia>(dataTable.Rows.Cast<System.Data.DataRow>().Select(this.m_converter.MapToPacpModel<MacpInspectionMedia>));

                dataTable = sqliteProvider.ReadSingleTable("MACP_Conditions");
                model.Conditions = new List<Macp8Condition>(dataTable.Rows.Cast<System.Data.DataRow>().Select(this.m_converter.MapToPacpModel<Macp8Condition>));

                dataTable = sqliteProvider.ReadSingleTable("MACP_Media_Conditions");
                model.ConditionsMedias = new List<ConditionMedia>(dataTable.Rows.Cast<System.Data.DataRow>().Select(this.m_converter.MapToPacpModel<ConditionMedia>));

                dataTable = sqliteProvider.ReadSingleTable("MACP_Connections");
                model.Connections = new List<Macp8Connection>(dataTable.Rows.Cast<System.Data.DataRow>().Select(this.m_converter.MapToPacpModel<Macp8Connection>));

                dataTable = sqliteProvider.ReadSingleTable("MACP_Media_Connections");
                model.ConnectionsMedias = new List<ConnectionMedia>(dataTable.Rows.Cast<System.Data.DataRow>().Select(this.m_converter.MapToPacpModel<ConnectionMedia>));

                dataTable = sqliteProvider.ReadSingleTable("MACP_Custom_Fields");
                model.CustomFields = new List<CustomFieldV8>(dataTable.Rows.Cast<System.Data.DataRow>().Select(this.m_converter.MapToPacpModel<CustomFieldV8>));

                dataTable = sqliteProvider.ReadSingleTable("MACP_Custom_Labels");
                // Labels use the entity type from the Common namespace, unlike the v8-specific
                // types used for the other tables.
                model.CustomLabels = new List<Common.Entities.MacpCustomLabel>(dataTable.Rows.Cast<System.Data.DataRow>().Select(this.m_converter.MapToPacpModel<Common.Entities.MacpCustomLabel>));

                dataTable = sqliteProvider.ReadSingleTable("MACP_Ratings");
                model.Ratings = new List<Macp8Rating>(dataTable.Rows.Cast<System.Data.DataRow>().Select(this.m_converter.MapToPacpModel<Macp8Rating>));
            }

            // Reached only when all nine tables have been read and mapped.
            context.SetStandardModel(model);
        }
    }
}
