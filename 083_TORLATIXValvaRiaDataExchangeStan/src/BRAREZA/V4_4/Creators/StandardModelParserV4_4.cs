/*
 * Reads the tables of a PACP/LACP 4.4 database through the access provider and converts each row
 * into the matching entity type. Each Handle method names exactly one table and a target type, and
 * all of them share ExecuteMapping. ExecuteMapping reads the whole table, converts every DataRow
 * with one shared converter and returns a list. Any exception during reading or conversion is
 * swallowed and yields an empty list, so a missing table, a read error and an empty table all look
 * the same to callers.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure.Providers;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Creators
{
    internal class StandardModelParserV4_4
    {
        private readonly DataRowToStandardModelConverter m_converter;
        /// <summary>
        /// Supplies the raw tables by name; the parser does no querying or filtering of its own.
        /// </summary>
        protected readonly IMdbAccessProvider Provider;
        /// <summary>
        /// These names must match the database's table names exactly; a mismatch does not raise an
        /// error but produces an empty collection.
        /// </summary>
        private const string DbVersionTableName = "DB_Version";
        private const string PacpVersionTableName = "PACP_Version";
        private const string InspectionTableName = "Inspections";
        private const string ConditionTableName = "Conditions";
        private const string PacpCustomFieldTableName = "Custom_Fields";
        private const string MediaConditionsTableName = "Media_Conditions";
        private const string MediaInspectionsTableName = "Media_Inspections";
        private const string LacpInspectionTableName = "LACP_Inspections";
        private const string LacpConditionTableName = "LACP_Conditions";
        private const string LacpCustomFieldTableName = "LACP_Custom_Fields";
        private const string LacpMediaConditionsTableName = "LACP_Media_Conditions";
        private const string LacpMediaInspectionsTableName = "LACP_Media_Inspections";

        public StandardModelParserV4_4(IMdbAccessProvider provider)
        {
            Provider = provider;
            m_converter = new DataRowToStandardModelConverter();
        }
        /// <summary>
        /// The database-version and PACP-version tables are both read into XacpVersion, so they
        /// share one row shape.
        /// </summary>
        public ICollection<XacpVersion> HandleDbVersion()
        {
            return ExecuteMapping<XacpVersion>(DbVersionTableName);
        }

        public ICollection<XacpVersion> HandlePacpVersion()
        {
            return ExecuteMapping<XacpVersion>(PacpVersionTableName);
        }

        public ICollection<InspectionsV4_4> HandlePacpInspection()
        {
            return ExecuteMapping<InspectionsV4_4>(InspectionTableName);
        }

        public ICollection<ConditionsV4_4> HandleCondition()
        {
            return ExecuteMapping<ConditionsV4_4>(ConditionTableName);
        }

        public ICollection<PacpCustomField> HandlePacpCustomField()
        {
            return ExecuteMapping<PacpCustomField>(PacpCustomFieldTableName);
        }
        internal ICollection<LacpConditionsV4_4> HandleLacpCondition()
        {
            return ExecuteMapping<LacpConditionsV4_4>(LacpConditionTableName);
        }

        internal ICollection<LacpInspectionsV4_4> HandleLacpInspection()
        {
            return ExecuteMapping<LacpInspectionsV4_4>(LacpInspectionTableName);
        }

        internal ICollection<LacpMediaInspections> HandleLacpMediaInspections()
        {
            return ExecuteMapping<LacpMediaInspections>(LacpMediaInspectionsTableName);
        }

        internal ICollection<LacpMediaConditions> HandleLacpMediaConditions()
        {
            return ExecuteMapping<LacpMediaConditions>(LacpMediaConditionsTableName);
        }

        internal ICollection<LacpCustomField> HandleLacpCustomField()
        {
            return ExecuteMapping<LacpCustomField>(LacpCustomFieldTableName);
        }

        public ICollection<PacpMediaInspections> HandleMediaInspections()
        {
            return ExecuteMapping<PacpMediaInspections>(MediaInspectionsTableName);
        }

        public ICollection<PacpMediaConditions> HandleMediaConditions()
        {
            return ExecuteMapping<PacpMediaConditions>(MediaConditionsTableName);
        }

        private ICollection<T> ExecuteMapping<T>(string tableName) where T : class, new()
        {
            try
            {
                // Loads the full table into memory and maps rows in table order; ToList forces the
                // conversion inside the try so conversion errors are caught too.
                return Provider.ReadSingleTable(tableName)
                                        .Rows.Cast<DataRow>()
                                        .Select(m_converter.MapToPacpModel<T>)
                                        .ToList();
            }
            catch
            {
                return new List<T>();
            }

        }

    }
}
