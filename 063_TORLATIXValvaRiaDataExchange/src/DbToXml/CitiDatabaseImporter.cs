/*
 * Reads a Citi project from a Pervasive data directory into a DataSet and writes it out as XML.
 * LoadDataToXML drives the flow through LoadDataSet. LoadDataSet opens a DTO session and registers
 * a temporary database over the configured data path and the DDF mapping folder. It then reads the
 * tables with LoadDataSetUsingPSQLConnection, cleans strings, validates, fills media file names
 * and adds combined date-time columns, and finally removes the temporary database. Connection
 * settings and paths are read from configuration once, in the constructor. The validation outcome
 * is kept in fields for IsDataValid and ValidationMessage, so those only reflect a load that has
 * already run.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Pervasive.Data.SqlClient;
using DTOLib2;
using TORLATIX.ValvaRia.SDK.GIS.Extensions;

namespace TORLATIX.ValvaRia.DataExchange.DbToXml
{
    public partial class CitiDatabaseImporter : IDatabaseToXMLImporter
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.DbToXml.CitiDatabaseImporter";
        private const string Video_Folder_Name = "Videos";
        private const string Picture_Folder_Name = "Bilder";
        private const string Mapping_File = @"config\Citi";

        /// <summary>
        /// Shared by all instances and appended to the temporary database name, so two importers
        /// created within the same second still get different names.
        /// </summary>
        private static int _sessionCounter;
        public string GetStandardInformation()
        {
            return "Citi";
        }
        public string ServerName
        {
            get { return m_serverName; }
        }
        public string UserName
        {
            get { return m_userName; }
        }
        public string UserPassword
        {
            get { return m_userPassword; }
        }
        public string DatabaseName
        {
            get { return m_databaseName; }
        }
        public string DataPath
        {
            get { return m_dataPath; }
        }
        public string DdfPath
        {
            get { return m_ddfPath; }
        }
        public string Identifier { get; set; }

        /// <summary>
        /// Media numbers are left-padded with zeros to this width before the prefix letter and
        /// extension are added, e.g. picture number "42" becomes "A0000042.jpg".
        /// </summary>
        private const int NumberOfDigitInMediaFile = 7;
        private const string PictureStartLetter = "A";
        private const string PictureExtension = ".jpg";
        private string m_picturePath;

        private const string VideoStartLetter = "V";
        private const string VideoExtension = ".avi";
        private string m_videoPath;

        private ErrorLogger m_logger;
        private bool m_isDataValid;
        private string m_validationMesssage;

        private string m_serverName;
        private string m_userName;
        private string m_userPassword;
        private string m_databaseName;
        private string m_dataPath;
        private string m_ddfPath;

        private CryptoCoder m_cryptoLib = new CryptoCoder();

        public CitiDatabaseImporter(ErrorLogger logger)
        {
            m_logger = logger;

            // The name is "VxImp", then the current time to the second as yyMMddHHmmss, then the
            // counter value before it is incremented; LoadDataSet registers and later removes a
            // database under this name.
            m_databaseName = string.Format(@"VxImp{0}{1}", DateTime.Now.ToString(@"yyMMddHHmmss"), _sessionCounter++);

            string encryptedPassword = TORLATIXCommon.Application.Configuration.GetFirstSettingString("DatabaseConnectionCiti_Password", string.Empty);
            // The configured password is stored encrypted and is decrypted here with a null second
            // argument; the plain result is what Connect receives later.
            string decryptedPassword = m_cryptoLib.DecryptString(encryptedPassword, null);
            m_userPassword = decryptedPassword;

            m_serverName = TORLATIXCommon.Application.Configuration.GetFirstSettingString("DatabaseConnectionCiti_Server", string.Empty);
            m_userName = TORLATIXCommon.Application.Configuration.GetFirstSettingString("DatabaseConnectionCiti_User", string.Empty);

            m_dataPath = TORLATIXCommon.Application.Configuration.GetFirstSettingString("DatabaseConnectionCitiProject_Dat", string.Empty);
            // The DDF path is the config\Citi folder under the data exchange path, not a folder
            // inside the project data directory.
            m_ddfPath = System.IO.Path.Combine(TORLATIXCommon.Application.Environment.DataExchangePath, Mapping_File);
            // Videos and pictures are expected in fixed subfolders of the project data path; these
            // values are written into every Feststellung row that has a media number.
            m_videoPath = System.IO.Path.Combine(m_dataPath, Video_Folder_Name);
            m_picturePath = System.IO.Path.Combine(m_dataPath, Picture_Folder_Name);
        }

        /// <summary>
        /// Returns false without trying a connection only when the server is blank. Credentials go
        /// into the connection string only when both user and password are non-blank. A failed Open
        /// is rethrown rather than reported as false, so callers get true or an exception.
        /// </summary>
        public static bool TryConnectToDatabase(string server, string user, string password)
        {
            bool isConnected = false;

            string connectionString = string.Empty;
            if (string.IsNullOrWhiteSpace(server))
            {
                return false;
            }

            if (!string.IsNullOrWhiteSpace(user) && !string.IsNullOrWhiteSpace(password))
            {
                connectionString = string.Format(@"ServerName={0};UID={1};PWD={2};", server, user, password);
            }
            else
            {
                connectionString = string.Format(@"ServerName={0}", server);
            }

            PsqlConnection connection = new PsqlConnection(connectionString);
            try
            {
                connection.Open();
                isConnected = true;
            }
            catch (Exception ex)
            {
                isConnected = false;
                throw ex;
            }
            finally
            {
                // Runs on success and on failure, so the test connection is never left open.
                connection.Close();
            }

            return isConnected;
        }

        public void LoadDataToXML(string outputXMLPath)
        {
            LoadDataSet().WriteXml(outputXMLPath);
        }

        public DataImportedToProcess LoadData()
        {
            throw new NotSupportedException();
        }

        public DataImportedToProcess LoadData(LoadParameter parameters)
        {
            throw new NotSupportedException();
        }

        public void ExportDataToXml(DataImportedToProcess data, string outputXMLPath)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Any failure to connect or to register the temporary database is logged and thrown before
        /// data is read; after registration the finally block removes the database on every path.
        /// </summary>
        private DataSet LoadDataSet()
        {
            DataSet dataSet;

            DtoSession session = new DtoSessionClass();
            dtoResult result = session.Connect(this.ServerName, this.UserName, this.UserPassword);
            if (result != dtoResult.Dto_Success)
            {
                ErrorLoggHelper.WriteTextLineInErrorLogger(m_logger, @"Cannot connect to Citi server using DtoSession. Result: {0}" + result.ToString());
                throw new Exception(@"Cannot connect to Citi server using DtoSession. Result: {0}" + result.ToString());
            }

            DtoDatabase database = new DtoDatabaseClass();
            database.Name = this.DatabaseName;
            database.DataPath = this.DataPath;
            database.DdfPath = this.DdfPath;
            database.Flags = dtoDbFlags.dtoDbFlagDefault;
            result = session.Databases.Add(database, string.Empty);
            if (result != dtoResult.Dto_Success)
            {
                ErrorLoggHelper.WriteTextLineInErrorLogger(m_logger, @"Cannot create database using DtoDatabase. Result: {0}" + result.ToString());
                // Disconnects before throwing so a failed registration leaves no open session
                // behind.
                session.Disconnect();
                throw new Exception(@"Cannot create database using DtoDatabase. Result: {0}" + result.ToString());
            }

            try
            {
                // The order matters: cleaning runs before validation so the validator sees cleaned
                // text, and the added date-time columns are created last.
                dataSet = LoadDataSetUsingPSQLConnection();

                CleanData(dataSet);
                Validate(dataSet);
                ChangeVideoAndPicturePath(dataSet);
                AddAdditionalColumns(dataSet);
            }
            catch (PsqlException psqlException)
            {
                ErrorLoggHelper.WriteTextLineInErrorLogger(m_logger, @"Cannot load data from Citi. Error: {0}" + psqlException.Message);
                throw;
            }
            finally
            {
                // If removal fails, the exception thrown here replaces any exception already
                // propagating from the try block.
                result = session.Databases.Remove(this.DatabaseName, false);
                session.Disconnect();
                if (result != dtoResult.Dto_Success)
                {
                    ErrorLoggHelper.WriteTextLineInErrorLogger(m_logger, @"Cannot delete pervasive temp Database. Result: {0}" + result.ToString());
                    throw new Exception(@"Cannot delete pervasive temp Database. Result: {0}" + result.ToString());
                }
            }

            return dataSet;
        }

        /// <summary>
        /// Every non-null value in every Projekt column is turned into a string and passed through
        /// CleanInvalidXmlChars, so the XML writer gets text with those characters removed.
        /// </summary>
        private void CleanData(DataSet data)
        {
            List<string> tables = new List<string>();
            tables.Add("Projekt");
            foreach (string table in tables)
            {
                foreach (DataColumn col in data.Tables[table].Columns)
                {
                    foreach (DataRow row in data.Tables[table].Rows.Cast<DataRow>().Where(row => !row.IsNull(col)))
                    {
                        row[col] = row[col].ToString().CleanInvalidXmlChars();
                    }
                }
            }

            // Only the ZusatzAngabe column of Feststellung gets the same treatment outside the
            // Projekt table.
            foreach (DataRow row in data.Tables["Feststellung"].Rows.Cast<DataRow>().Where(row => row["ZusatzAngabe"] != null))
            {
                row["ZusatzAngabe"] = row["ZusatzAngabe"].ToString().CleanInvalidXmlChars();
            }
            
            // In every table that has a Projekt column, non-null values are upper-cased with
            // invariant culture, so the project key has the same form in all tables.
            foreach (DataTable data_table in data.Tables)
            {
                if (data_table.Columns.Contains("Projekt"))
                {
                    data_table.AsEnumerable().Where(t => !t.IsNull(@"Projekt")).ForEach(t => t.SetField(@"Projekt", t.Field<string>(@"Projekt").ToUpperInvariant()));
                }
            }
        }
        /// <summary>
        /// Adds StartDateTime and EndDateTime to Untersuchung by adding the parsed time to the
        /// parsed date; e.g. a BeginnDatum parsing to midnight plus BeginnZeit "08:30:00" gives
        /// 08:30 that day. If either part fails to parse, the column stays DBNull. Calling this
        /// twice on one DataSet fails because the columns already exist.
        /// </summary>
        private void AddAdditionalColumns(DataSet data)
        {
            data.Tables["Untersuchung"].Columns.Add("StartDateTime", typeof(DateTime));
            data.Tables["Untersuchung"].Columns.Add("EndDateTime", typeof(DateTime));

            foreach (DataRow row in data.Tables["Untersuchung"].Rows)
            {
                TimeSpan timeResult;
                DateTime dateResult;
                if (row["BeginnZeit"] != null && TimeSpan.TryParse(row["BeginnZeit"].ToString(), out timeResult) &&
                    row["BeginnDatum"] != null && DateTime.TryParse(row["BeginnDatum"].ToString(), out dateResult))
                {
                    row["StartDateTime"] = dateResult + timeResult; ;
                }
                if (row["EndeZeit"] != null && TimeSpan.TryParse(row["EndeZeit"].ToString(), out timeResult) &&
                    row["EndeDatum"] != null && DateTime.TryParse(row["EndeDatum"].ToString(), out dateResult))
                {
                    row["EndDateTime"] = dateResult + timeResult; ;
                }
            }
        }
        /// <summary>
        /// A DataSet without a Feststellung table is left unchanged.
        /// </summary>
        private void ChangeVideoAndPicturePath(DataSet data)
        {
            if (!data.Tables.Contains("Feststellung"))
            {
                return;
            }

            foreach (DataRow row in data.Tables["Feststellung"].Rows)
            {
                ChangePicturePath(row);
                ChangeVideoPath(row);
            }
        }
        /// <summary>
        /// Skips rows whose BildNr is blank or "0"; otherwise it sets the picture folder and a
        /// padded file name. The PicturePath and PictureName columns must already exist in the
        /// table, since the row indexer does not create them.
        /// </summary>
        private void ChangePicturePath(DataRow observation)
        {
            object pictureColumnValue = observation["BildNr"];
            if (pictureColumnValue == null)
            {
                return;
            }

            // The number is taken as text, so a numeric 123 becomes "123" and the file name
            // "A0000123.jpg".
            pictureColumnValue = observation["BildNr"].ToString();
            if (string.IsNullOrWhiteSpace(pictureColumnValue.ToString()) 
                || pictureColumnValue.ToString().Trim().Equals("0"))
            {
                return;
            }             
            observation["PicturePath"] = m_picturePath;
            observation["PictureName"] = CreateNewNameForPicture(pictureColumnValue.ToString());
        }
        private string CreateNewNameForPicture(string oldName)
        {
            // Numbers longer than seven characters give a negative length, and allocating the
            // padding array then throws.
            int fulfillmentLength = NumberOfDigitInMediaFile - oldName.Length;
            return PictureStartLetter + CreateFulfillment(fulfillmentLength) + oldName + PictureExtension;
        }
        private string CreateNewNameForVideo(string oldName)
        {
            int fulfillmentLength = NumberOfDigitInMediaFile - oldName.Length;
            return VideoStartLetter + CreateFulfillment(fulfillmentLength) + oldName + VideoExtension;
        }
        /// <summary>
        /// Returns length zeros; a length of zero gives an empty string, so a seven-digit number
        /// gets no padding.
        /// </summary>
        private string CreateFulfillment(int length)
        {
            char[] array = new char[length];
            for (int i = 0; i < length; i++)
            {
                array[i] = '0';
            }

            return new string(array);
        }
        /// <summary>
        /// Same rules as ChangePicturePath for FilmNr, e.g. "5" becomes "V0000005.avi" in the
        /// Videos folder.
        /// </summary>
        private void ChangeVideoPath(DataRow observation)
        {
            object videoColumnValue = observation["FilmNr"];
            if (videoColumnValue == null)
            {
                return;
            }

            videoColumnValue = observation["FilmNr"].ToString();
            if (string.IsNullOrWhiteSpace(videoColumnValue.ToString()) || videoColumnValue.ToString().Trim().Equals("0"))
            {
                return;
            }
            observation["VideoPath"] = m_videoPath;
            observation["VideoName"] = CreateNewNameForVideo(videoColumnValue.ToString());
        }

        public string GetVidePath()
        {
            return this.m_videoPath;
        }

        public string GetPicturePath()
        {
            return this.m_picturePath;
        }

        /// <summary>
        /// Delegates to CitiDataValidator and keeps its result and messages, so a failed validation
        /// does not stop the load; callers check IsDataValid afterwards.
        /// </summary>
        private void Validate(DataSet inputData)
        {
            TORLATIX.ValvaRia.DataExchange.DbToXml.Import.CitiDataValidator validator = new TORLATIX.ValvaRia.DataExchange.DbToXml.Import.CitiDataValidator(inputData, this.m_logger);
            this.m_isDataValid = validator.Validate();
            this.m_validationMesssage = validator.ValidateMessages;
        }

        /// <summary>
        /// Stays false until LoadDataSet has run Validate, because the field starts at its default.
        /// </summary>
        public bool IsDataValid()
        {
            return this.m_isDataValid;
        }

        public string ValidationMessage()
        {
            return this.m_validationMesssage;
        }
    }
}
