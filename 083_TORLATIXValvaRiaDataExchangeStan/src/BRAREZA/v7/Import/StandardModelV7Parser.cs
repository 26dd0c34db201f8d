using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure.Providers;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Import
{
    /// <summary>
    /// Performs a conversion of standard model rows to PacpV7 -> standard data model.
    /// </summary>
    internal class StandardModelV7Parser
    {
        #region Const

        /// <summary> The database version table name </summary>
        private const string DbVersionTableName = "DB_Version";

        /// <summary> The pacp version table name </summary>
        private const string PacpVersionTableName = "PACP_Version";

        /// <summary> The inspection table name </summary>
        private const string InspectionTableName = "PACP_Inspections";

        /// <summary> The condition table name </summary>
        private const string ConditionTableName = "PACP_Conditions";

        /// <summary> The pacp custom field table name </summary>
        private const string PacpCustomFieldTableName = "PACP_Custom_Fields";

        /// <summary> The project media conditions table name </summary>
        private const string MediaConditionsTableName = "PACP_Media_Conditions";

        /// <summary> The project media inspections table name </summary>
        private const string MediaInspectionsTableName = "PACP_Media_Inspections";

        /// <summary> The project pacp ratings table name </summary>
        private const string PacpRatingsTableName = "PACP_Rartings";

        /// <summary> The lacp inspection table name </summary>
        private const string LacpInspectionTableName = "LACP_Inspections";

        /// <summary> The lacp condition table name </summary>
        private const string LacpConditionTableName = "LACP_Conditions";

        /// <summary> The lacp media conditions table name </summary>
        private const string LacpMediaConditionsTableName = "LACP_Media_Conditions";

        /// <summary> The lacp media inspections table name </summary>
        private const string LacpMediaInspectionsTableName = "LACP_Media_Inspections";

        /// <summary> The lacp custom field table name </summary>
        private const string LacpCustomFieldTableName = "LACP_Custom_Fields";

        /// <summary> The lacp ratings table name </summary>
        private const string LacpRatingsTableName = "LACP_Rartings";

        #endregion

        #region Members

        /// <summary> Required for Rows to pacp object convertor. </summary>
        private readonly DataRowToStandardModelConverter m_converter;

        /// <summary> This field allows to access the data table in the importing file. </summary>
        protected readonly IMdbAccessProvider Provider;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="StandardModelV7Parser"/> class.
        /// </summary>
        /// <param name="provider">The provider.</param>
        public StandardModelV7Parser(IMdbAccessProvider provider)
        {
            // The provider is only stored here; every Handle call reads from it, so it must stay
            // open while they run.
            Provider = provider;
            m_converter = new DataRowToStandardModelConverter();
        }

        #region Pacp

        /// <summary>
        /// Handle Pacp Db version table.
        /// </summary>
        /// <returns></returns>
        public ICollection<XacpVersion> HandleDbVersion()
        {
            return ExecuteMapping<XacpVersion>(DbVersionTableName);
        }

        /// <summary>
        /// Handle Pacp Version table.
        /// </summary>
        /// <returns></returns>
        public ICollection<XacpVersion> HandlePacpVersion()
        {
            return ExecuteMapping<XacpVersion>(PacpVersionTableName);
        }

        /// <summary> Handles the inspection table. </summary>
        public ICollection<PacpInspection> HandlePacpInspection()
        {
            return ExecuteMapping<PacpInspection>(InspectionTableName);
        }

        /// <summary> Handles the condition table. </summary>
        public ICollection<PacpConditions> HandleCondition()
        {
            return ExecuteMapping<PacpConditions>(ConditionTableName);
        }

        /// <summary> Handles the custom field table. </summary>
        public ICollection<PacpCustomField> HandlePacpCustomField()
        {
            return ExecuteMapping<PacpCustomField>(PacpCustomFieldTableName);
        }

        /// <summary> Handles the media inspections table. </summary>
        public ICollection<PacpMediaInspections> HandleMediaInspections()
        {
            return ExecuteMapping<PacpMediaInspections>(MediaInspectionsTableName);
        }

        /// <summary> Handles the media conditions table. </summary>
        public ICollection<PacpMediaConditions> HandleMediaConditions()
        {
            return ExecuteMapping<PacpMediaConditions>(MediaConditionsTableName);
        }
        #endregion

        #region Lacp
        /// <summary> Handles the lacp inspection table. </summary>
        public ICollection<LacpInspection> HandleLacpInspection()
        {
            return ExecuteMapping<LacpInspection>(LacpInspectionTableName);
        }

        /// <summary> Handles the lacp condition table. </summary>
        public ICollection<LacpConditions> HandleLacpCondition()
        {
            return ExecuteMapping<LacpConditions>(LacpConditionTableName);
        }

        /// <summary> Handles the lacp media inspections table. </summary>
        public ICollection<LacpMediaInspections> HandleLacpMediaInspections()
        {
            return ExecuteMapping<LacpMediaInspections>(LacpMediaInspectionsTableName);
        }

        /// <summary> Handles the lacp media conditions table. </summary>
        public ICollection<LacpMediaConditions> HandleLacpMediaConditions()
        {
            return ExecuteMapping<LacpMediaConditions>(LacpMediaConditionsTableName);
        }

        /// <summary> Handles the lacp custom field table. </summary>
        public ICollection<LacpCustomField> HandleLacpCustomField()
        {
            return ExecuteMapping<LacpCustomField>(LacpCustomFieldTableName);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Reads one table and maps each row to T. Any failure, such as a missing table or a row
        /// that cannot be converted, yields an empty list instead of an exception, so a bad table
        /// looks the same as an empty one.
        /// </summary>
        private ICollection<T> ExecuteMapping<T>(string tableName) where T : class, new()
        {
            try
            {
                var tableData = Provider.ReadSingleTable(tableName);
                // ToList runs the row conversion inside the try, so conversion errors are caught
                // here too and are not left to show up later when the result is used.
                var result = tableData.Rows.Cast<System.Data.DataRow>().Select(m_converter.MapToPacpModel<T>).ToList();

                return result;
            }
            catch
            {
                return new List<T>();
            }
        }

        #endregion
    }
}
