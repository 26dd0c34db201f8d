using System.Collections.Generic;
using System.Data;

using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base;

namespace TORLATIX.ValvaRia.DataExchange.DbToXml.Export
{
    /// <summary>
    /// Represents a DatabaseExport to CityWorks database by importing first on the working database and then updated the
    /// ESRI GUIDs to the RefKeys of the exported database.
    /// </summary>
    public class DatabaseExportToCityWorksWithWorkOrder : DatabaseExport, IDatabaseExporter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DatabaseExportToCityWorksWithWorkOrder"/> class.
        /// </summary>
        /// <param name="config">The config</param>
        /// <param name="exportFileName">Name of the export file.</param>
        /// <param name="errorLogger">The error logger.</param>
        /// <param name="dbSettings">The database settings.</param>
        /// <param name="jobList">The list of inspections to export.</param>
        public DatabaseExportToCityWorksWithWorkOrder(TORLATIX.ValvaRia.Database.Model.ConfigInfo config, string exportFileName, TORLATIX.ValvaRia.Database.ErrorLogger errorLogger, TORLATIX.ValvaRia.Database.Model.DbConnectionProperties dbSettings, DataRow[] jobList)
            : base(errorLogger)
        {
            this.m_cofig = config;
            this.m_exportFileName = exportFileName;
            this.m_errorLogger = errorLogger;
            this.m_jobList = jobList;
            // The key updater receives dbSettings, the same logger and the same config; this class
            // keeps no other reference to dbSettings.
            this.m_keyUpdater = new UpdateRefKeyInDatabase(dbSettings, this.m_errorLogger, this.m_cofig);
        }

        /// <summary>
        /// Executes database export to citywork
        /// </summary>
        public void Export()
        {
            DataSet ds = new DataSet();
            // ReadXml loads the whole export file into memory. A missing or malformed file throws
            // here, before anything is written to the database.
            ds.ReadXml(this.m_exportFileName);
            this.ExportDataToDatabase(ds);
        }
    }

    /// <summary>
    /// Key For database extraction
    /// </summary>
    public class KeysFromExportDatabase
    {
        private List<KeyToUpdate> keys;

        /// <summary>
        /// Gets or sets the keys.
        /// </summary>
        /// <value>
        /// The keys.
        /// </value>
        public List<KeyToUpdate> Keys
        {
            get
            {
                // The list is created on first read, so Keys never returns null.
                if (keys == null)
                {
                    keys = new List<KeyToUpdate>();
                }
                return keys;
            }
            // Null may be assigned; the next read then replaces it with a new empty list.
            set { keys = value; }
        }
    }

    /// <summary>
    /// Key that should be updated
    /// </summary>
    public class KeyToUpdate
    {
        /// <summary>
        /// Gets or sets the key table.
        /// </summary>
        /// <value>
        /// The key table.
        /// </value>
        public KeyToUpdateTable KeyTable { get; set; }
        /// <summary>
        /// Gets or sets the primary key for valvaRia.
        /// </summary>
        /// <value>
        /// The valvaria pk.
        /// </value>
        public string ValvaRiaPK { get; set; }
        /// <summary>
        /// Gets or sets the reference key identifier.
        /// </summary>
        /// <value>
        /// The reference key identifier.
        /// </value>
        public string RefKeyId { get; set; }
    }
}
