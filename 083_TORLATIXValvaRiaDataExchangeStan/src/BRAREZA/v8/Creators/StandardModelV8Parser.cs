/*
 * Reads named PACP, LACP and DB_Version tables from a SQLite database through an ISqliteProvider
 * and turns each row into a typed model. Every Handle method passes a fixed table name and target
 * type to ExecuteMapping. ExecuteMapping reads the whole table, converts each DataRow with
 * DataRowToStandardModelConverter, and returns an empty list when reading or converting fails. The
 * LACP media and custom field tables map onto the same entity types as their PACP counterparts.
 */
using System.Collections.Generic;
using System.Collections;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure.Providers.Sqlite;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Entities;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Creators
{
    internal class StandardModelV8Parser
    {
        private const string DbVersionTableName = "DB_Version";

        #region PACP Database

        private const string InspectionTableName = "PACP_Inspections";
        private const string ConditionTableName = "PACP_Conditions";
        private const string PacpCustomFieldTableName = "PACP_Custom_Fields";
        private const string MediaConditionsTableName = "PACP_Media_Conditions";
        private const string MediaInspectionsTableName = "PACP_Media_Inspections";
        private const string PacpRatingsTableName = "PACP_Ratings";

        #endregion

        #region LACP Database

        private const string LacpInspectionTableName = "LACP_Inspections";
        private const string LacpConditionTableName = "LACP_Conditions";
        private const string LacpMediaConditionsTableName = "LACP_Media_Conditions";
        private const string LacpMediaInspectionsTableName = "LACP_Media_Inspections";
        private const string LacpCustomFieldTableName = "LACP_Custom_Fields";
        private const string LacpRatingsTableName = "LACP_Ratings";

        #endregion


        private readonly DataRowToStandardModelConverter m_converter;

        protected readonly ISqliteProvider Provider;

        public StandardModelV8Parser(ISqliteProvider provider)
        {
            Provider = provider;
            m_converter = new DataRowToStandardModelConverter();
        }

        /// <summary>
        /// Each call reads its table afresh; nothing is cached between calls.
        /// </summary>
        public ICollection<Brareza8DbVersion> HandleDbVersion() => ExecuteMapping<Brareza8DbVersion>(DbVersionTableName);

        public ICollection<Pacp8Inspection> HandlePacpInspection() => ExecuteMapping<Pacp8Inspection>(InspectionTableName);

        public ICollection<Pacp8Conditions> HandleCondition() => ExecuteMapping<Pacp8Conditions>(ConditionTableName);

        public ICollection<CustomFieldV8> HandlePacpCustomField() => ExecuteMapping<CustomFieldV8>(PacpCustomFieldTableName);

        public ICollection<PacpInspectionMedia> HandleMediaInspections() => ExecuteMapping<PacpInspectionMedia>(MediaInspectionsTableName);

        public ICollection<ConditionMedia> HandleMediaConditions() => ExecuteMapping<ConditionMedia>(MediaConditionsTableName);

        public ICollection<Lacp8Inspection> HandleLacpInspection() => ExecuteMapping<Lacp8Inspection>(LacpInspectionTableName);

        public ICollection<Lacp8Conditions> HandleLacpCondition() => ExecuteMapping<Lacp8Conditions>(LacpConditionTableName);

        public ICollection<PacpInspectionMedia> HandleLacpMediaInspections() => ExecuteMapping<PacpInspectionMedia>(LacpMediaInspectionsTableName);

        public ICollection<ConditionMedia> HandleLacpMediaConditions() => ExecuteMapping<ConditionMedia>(LacpMediaConditionsTableName);

        public ICollection<CustomFieldV8> HandleLacpCustomField() => ExecuteMapping<CustomFieldV8>(LacpCustomFieldTableName);

        public ICollection<Pacp8Rating> HandlePacpRatings() => ExecuteMapping<Pacp8Rating>(PacpRatingsTableName);

        public ICollection<Lacp8Rating> HandleLacpRatings() => ExecuteMapping<Lacp8Rating>(LacpRatingsTableName);

        private ICollection<T> ExecuteMapping<T>(string tableName)
            where T : class, new()
        {
            try
            {
                // Every row is converted, so the result has one item per row, in the order the
                // reader returns them.
                return Provider.ReadSingleTable(tableName)
                    .Rows.Cast<System.Data.DataRow>()
                    .Select(m_converter.MapToPacpModel<T>)
                    .ToList();
            }
            catch
            {
                // Any failure, such as a table missing from the file or a row that cannot be
                // converted, yields an empty list instead of an exception, so callers cannot tell
                // an absent table from an empty one.
                return new List<T>();
            }
        }
    }
}
