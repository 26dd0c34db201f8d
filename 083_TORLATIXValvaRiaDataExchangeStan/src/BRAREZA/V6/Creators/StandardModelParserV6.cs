/*
 * Reads the tables of a V6 exchange database through IMdbAccessProvider and turns each table's
 * rows into a list of the matching entity type. Each Handle method pairs one fixed table name with
 * one entity type and hands both to ExecuteMapping, which converts row by row with one shared
 * DataRowToStandardModelConverter. Main-line tables have plain names, lateral tables carry the
 * "LACP_" prefix, and both version tables map to XacpVersion.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure.Providers;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Creators
{
    internal class StandardModelParserV6
    {
        /// <summary>
        /// These names are passed unchanged to ReadSingleTable, so they must match the database's
        /// table names exactly.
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
        
        /// <summary>
        /// Built once in the constructor and used for every table.
        /// </summary>
        private readonly DataRowToStandardModelConverter m_converter;

        protected readonly IMdbAccessProvider Provider;
        
        public StandardModelParserV6(IMdbAccessProvider provider)
        {
            Provider = provider;
            m_converter = new DataRowToStandardModelConverter();
        }

        public ICollection<XacpVersion> HandleDbVersion()
        {
            return ExecuteMapping<XacpVersion>(DbVersionTableName);
        }
        public ICollection<XacpVersion> HandlePacpVersion()
        {
            return ExecuteMapping<XacpVersion>(PacpVersionTableName);
        }

        public ICollection<InspectionsV6> HandlePacpInspection()
        {
            return ExecuteMapping<InspectionsV6>(InspectionTableName);
        }
        
        public ICollection<ConditionsV6> HandleCondition()
        {
            return ExecuteMapping<ConditionsV6>(ConditionTableName);
        }

        public ICollection<PacpCustomField> HandlePacpCustomField()
        {
            return ExecuteMapping<PacpCustomField>(PacpCustomFieldTableName);
        }
        internal ICollection<LacpConditionsV6> HandleLacpCondition()
        {
            return ExecuteMapping<LacpConditionsV6>(LacpConditionTableName);
        }
        internal ICollection<LacpInspectionsV6> HandleLacpInspection()
        {
            return ExecuteMapping<LacpInspectionsV6>(LacpInspectionTableName);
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
        
        /// <summary>
        /// Reads the whole table and maps each DataRow with MapToPacpModel&lt;T&gt;. ToList forces
        /// the conversion to run inside the try, so row errors are caught here and not later by the
        /// caller. Any exception, whether from a missing table or from one row that fails to
        /// convert, yields an empty list. Callers therefore get no rows for that table and cannot
        /// tell a failed read from an empty one.
        /// </summary>
        private ICollection<T> ExecuteMapping<T>(string tableName) where T : class, new()
        {
            try
            {
                return Provider.ReadSingleTable(tableName).Rows.Cast<System.Data.DataRow>()
                    .Select(m_converter.MapToPacpModel<T>).ToList();
            }
            catch
            {
                return new List<T>();
            }
        }
    }
}
