namespace TORLATIX.ValvaRia.DataExchange.Database
{
    using System.Data;
    using System.Data.Common;
    using TORLATIX.Tech.CS;
    using TORLATIX.ValvaRia.Database;
    using TORLATIX.ValvaRia.Database.Model;
    using TORLATIX.ValvaRia.DataExchange.BLL;
    using TORLATIX.ValvaRia.DataExchange.Interface;

    /// <summary>
    /// Implementation of reading data from database.
    /// </summary>
    public partial class ReadDataFromDatabase : IReadDataFromDatabase
    {
        #region attributes

        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Database.ReadDataFromDatabase";

        /// <summary>
        /// WARNINGS
        /// </summary>
        private const string WARNINGS = "WARNINGS";

        /// <summary>
        /// INFO
        /// </summary>
        private const string INFO = "INFO";

        /// <summary>
        /// The user db data.
        /// </summary>
        private DataSet m_dataSet;

        /// <summary>
        /// The meta data.
        /// </summary>
        private DataSet m_dataSetMeta;

        private const string EXTENSION = ".xml";

        private const string USER_LIST_TABLE_NAME = "USERLIST";

        #endregion

        #region public methods

        /// <summary>
        /// Read data form database
        /// </summary>
        /// <param name="fileName">Dataset method</param>
        /// <param name="configInfo">configuration info</param>
        /// <param name="dbConnectionProperties">The db connection properties.</param>
        /// <param name="errorLogger">The error logger.</param>
        public void Read(
            FileName fileName,
            ConfigInfo configInfo,
            DbConnectionProperties dbConnectionProperties,
            ErrorLogger errorLogger)
        {
            System.Diagnostics.Stopwatch WatchSw = new System.Diagnostics.Stopwatch();
            WatchSw.Start();

            WriteTextLineInErrorLogger(
                errorLogger,
                INFO,
                "!-- Start Read Meta Database ----------------");
            // first load the meta data tables
            m_dataSetMeta = this.GetDataFromMetaDatabase(dbConnectionProperties, configInfo);
            // The elapsed time at this point is the time spent reading the meta tables.
            WriteTextLineInErrorLogger(
                errorLogger,
                INFO,
                WatchSw.Elapsed.ToString() + "!-- Start Read User Database ----------------");
            // load latest asset data, meta values will be loaded based on the user definition in the temporary database externDataImport
            this.GetDataFromDatabase(dbConnectionProperties, fileName, configInfo);
            WriteTextLineInErrorLogger(
                errorLogger,
                INFO,
                WatchSw.Elapsed.ToString() + "!-- Complete read Database ----------------");
            // Stopping here freezes Elapsed, so the "After merge" line below shows the same time
            // as the previous line and leaves out the merge time.
            WatchSw.Stop();

            // create temporary xml file name
            ReadWrite connection = new ReadWrite(configInfo, errorLogger);
            // This only reserves a file name; the merged data is passed on through ExportDataSet,
            // not written here.
            string xmlFile = connection.CreateTemporaryFile(EXTENSION);
            this.CombineUserAndMetaXml(xmlFile, fileName);

            WriteTextLineInErrorLogger(
                errorLogger,
                INFO,
                WatchSw.Elapsed.ToString() + "!-- After merge data ----------------");

            // Set last, so if any earlier step throws, fileName keeps its previous temporary file
            // name.
            fileName.TmpDataFilename = xmlFile;
        }

        /// <summary>
        /// Works like Read but limits the asset data to the given sections. fileName is not used
        /// for loading; it only receives the export data set and the temporary file name.
        /// </summary>
        public void ReadDataForSections(
            FileName fileName,
            ConfigInfo configInfo,
            DbConnectionProperties dbConnectionProperties,
            ErrorLogger errorLogger, DataRow[] sectionArray, bool exportAllJobs = false)
        {
            System.Diagnostics.Stopwatch WatchSw = new System.Diagnostics.Stopwatch();
            WatchSw.Start();

            WriteTextLineInErrorLogger(
                errorLogger,
                INFO,
                "!-- Start Read Meta Database ----------------");
            // first load the meta data tables
            m_dataSetMeta = this.GetDataFromMetaDatabase(dbConnectionProperties, configInfo);
            WriteTextLineInErrorLogger(
                errorLogger,
                INFO,
                WatchSw.Elapsed.ToString() + "!-- Start Read User Database ----------------");
            // load latest asset data, meta values will be loaded based on the user definition in the temporary database externDataImport
            if (exportAllJobs)
            {
                this.GetDataFromDatabaseForCityWorksBasedOnSectionsAndJobs(dbConnectionProperties, sectionArray);
            }
            else
            {
                this.GetDataFromDatabaseForCityWorksBasedOnSections(dbConnectionProperties, sectionArray);
            }

            WriteTextLineInErrorLogger(
                errorLogger,
                INFO,
                WatchSw.Elapsed.ToString() + "!-- Complete read Database ----------------");
            WatchSw.Stop();

            // create temporary xml file name
            ReadWrite connection = new ReadWrite(configInfo, errorLogger);
            string xmlFile = connection.CreateTemporaryFile(EXTENSION);
            this.CombineUserAndMetaXml(xmlFile, fileName);

            WriteTextLineInErrorLogger(
                errorLogger,
                INFO,
                WatchSw.Elapsed.ToString() + "!-- After merge data ----------------");

            fileName.TmpDataFilename = xmlFile;
        }

        public DataTable ReadJobs(DbConnectionProperties dbConnectionProperties)
        {
            return GetAllJobs(dbConnectionProperties);
        }

        public DataTable ReadSections(DbConnectionProperties dbConnectionProperties, DataRow[] jobs = null)
        {
            // Only null means all sections; an empty array is not null and goes to the per-job
            // query.
            if (jobs != null)
            {
                return GetAllSectionsForJobs(dbConnectionProperties, jobs);
            }
            else
            {
                return GetAllSections(dbConnectionProperties, null);
            }
        }
        #endregion

        #region private methods

        /// <summary>
        /// Combines the user and meta XML.
        /// </summary>
        /// <param name="xmlFile">The XML file.</param>
        /// <param name="fn">FileName</param>
        private void CombineUserAndMetaXml(string xmlFile, FileName fn)
        {
            // merge both datasets
            m_dataSet.Merge(m_dataSetMeta);
            // The caller gets the same DataSet instance that was merged into, not a copy.
            fn.ExportDataSet = m_dataSet;
        }

        #endregion
    }
}
