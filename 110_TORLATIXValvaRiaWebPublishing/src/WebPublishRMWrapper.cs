/*
 * Imports one or more project folders by registering each in the system database's project
 * directory and then notifying a web application about it. ExecuteProcess parses the XML
 * parameters, and for each existing folder in the list it reloads the settings through Initialize,
 * derives the project and database names from the folder path, and runs ExecuteInternalProcess.
 * That method reads the folder's import settings and the project key from the project's own
 * database, then inserts or updates the matching directory row and can move the folder. It then
 * calls SetWebProjectRow, which looks up the operator's user id in the web database and posts the
 * project to a web controller. All steps share state through instance fields, so Initialize must
 * run before ExecuteInternalProcess, and each outcome is reported by raising ProcessExecuted with
 * the parameter XML.
 */
using TORLATIX.ValvaRia.RM;
using System;
using System.Xml.Serialization;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Business;
using System.Collections.Generic;
using System.IO;
using TORLATIX.ValvaRia.Web.Core;
using System.Data.SqlClient;
using System.Data.Common;
using TORLATIX.ValvaRia.Data.EF;
using RestSharp;
using System.Net;
using System.Linq;

namespace TORLATIX.ValvaRia.WebPublishing
{
    /// <summary>
    /// One instance handles its folders one after another, and each folder reuses and overwrites
    /// the same instance fields.
    /// </summary>
    public class WebPublishRMWrapper : BaseRMWrapper
    {
        /// <summary>
        /// Web server access user.
        /// </summary>
        protected String m_wcsysUser;

        /// <summary>
        /// Web server access password.
        /// </summary>
        protected String m_wcsysPassword;

        /// <summary>
        /// Web server access url.
        /// </summary>
        protected String m_wcsysServer;

        /// <summary>
        /// Project name.
        /// </summary>
        protected String m_projectName;

        /// <summary>
        /// Type of database (System/User).
        /// </summary>
        protected string m_dbType;

        /// <summary>
        /// Credentials, server, type and database name for the web database that SetWebProjectRow
        /// queries; all are read from the RM parameter in Initialize.
        /// </summary>
        private string m_wcwebUser;

        private string m_wcwebPassword;

        private string m_wcwebServer;

        private String m_wcwebdbType;

        private string m_wcwebDbName;

        /// <summary>
        /// Project has to be published or not.
        /// </summary>
        protected Boolean m_publish;

        /// <summary>
        /// Meta resources root directory.
        /// </summary>
        protected string m_metaResourcesRoot;

        /// <summary>
        /// Web server url root.
        /// </summary>
        protected string m_webUrl;

        /// <summary>
        /// Smtp server site.
        /// </summary>
        protected string m_smtpHost;

        /// <summary>
        /// Smtp server user.
        /// </summary>
        protected string m_smtpUser;

        /// <summary>
        /// Smtp server password.
        /// </summary>
        protected string m_smtpPassword;

        /// <summary>
        /// Sender mail.
        /// </summary>
        protected string m_senderMail;

        /// <summary>
        /// sender mail name.
        /// </summary>
        protected string m_senderMailName;

        /// <summary>
        /// Email adreses to inform after project creation.
        /// </summary>
        protected string m_receivers;
        /// <summary>
        /// Email adreses to inform after project creation if WEB_VISIBLE=true.
        /// </summary>
        protected string m_projectReceivers;

        /// <summary>
        /// Destination Path After Import Project
        /// </summary>
        protected string m_destinationpath;

        /// <summary>
        /// Encrypts the system-database password before it is stored in a new project-directory
        /// row.
        /// </summary>
        private CryptoCoder m_coder;

        /// <summary>
        /// Deserialized from the folder's settings file; SetWebProjectRow needs its CompanyId and
        /// OperatorId.
        /// </summary>
        private ImportSettings m_importSettings;

        /// <summary>
        /// Name of the project's own database, taken from the folder path; it is used both to find
        /// the directory row and to read the project key.
        /// </summary>
        private string m_projectNewDatabase;

        #region Private

        /// <summary>
        /// The system and web credentials, the publish flag and the project name are read from
        /// rmParameter, and the rest from m_executionParameter; the shown callers pass
        /// m_executionParameter, so both are the same object. Each read has its own empty catch, so
        /// a missing or non-string value leaves its field as it was, which on a later loop pass is
        /// the previous project's value.
        /// </summary>
        private void Initialize(RMParameter rmParameter)
        {
            // With no parameters nothing is loaded and every field keeps its current value.
            if (rmParameter == null)
                return;

           
            try
            {
                m_wcsysUser = (string)rmParameter.GetValue(Resources.RM_WEBSYS_USER, null);
            }
            catch
            {
            }

            try
            {
                m_wcsysPassword = (string)rmParameter.GetValue(Resources.RM_WEBSYS_PASSWORD, null);
            }
            catch
            {
            }

            try
            {
                m_wcsysServer = (string)rmParameter.GetValue(Resources.RM_WEBSYS_SERVER, null);
            }
            catch
            {
            }

            string pub = string.Empty;
            try
            {
                pub = (string)rmParameter.GetValue(Resources.RM_PROJECT_PUBLISH, null);
            }
            catch
            {
            }
            // A null result from GetValue also leaves m_publish unchanged; a value other than
            // "true" or "false" makes Convert.ToBoolean throw.
            if (!string.IsNullOrEmpty(pub))
            {
                m_publish = Convert.ToBoolean(pub);
            }

            try
            {
                m_projectName = (string)rmParameter.GetValue(Resources.XML_PROJECT_NAME, null);
            }
            catch
            {
            }

            try
            {
                m_metaResourcesRoot = (string)m_executionParameter.GetValue(Resources.PARAM_WCS_METARESOURCES, null);
            }
            catch
            {
            }

            try
            {
                m_webUrl = (string)m_executionParameter.GetValue(Resources.PARAM_WCS_WEB_SERVER_URL, null);
            }
            catch
            {
            }

            try
            {
                m_smtpHost = (string)m_executionParameter.GetValue(Resources.PARAM_WCS_SMTP_HOST, null);
            }
            catch
            {
            }

            try
            {
                m_smtpUser = (string)m_executionParameter.GetValue(Resources.PARAM_WCS_SMTP_USER, null);
            }
            catch
            {
            }

            try
            {
                m_smtpPassword = (string)m_executionParameter.GetValue(Resources.PARAM_WCS_SMTP_PASSWORD, null);
            }
            catch
            {
            }

            try
            {
                m_senderMail = (string)m_executionParameter.GetValue(Resources.PARAM_WCS_SMTP_SENDERMAIL, null);
            }
            catch
            {
            }

            try
            {
                m_senderMailName = (string)m_executionParameter.GetValue(Resources.PARAM_WCS_SMTP_SENDERMAILNAME, null);
            }
            catch
            {
                // This is the only read whose failure resets its field to null.
                m_senderMailName = null;
            }

            try
            {
                m_receivers = (string)m_executionParameter.GetValue(Resources.PARAM_WEB_PUBLICATION_MAIL_RECEIVERS, null);
            }
            catch
            {
            }

            try
            {
                m_dbType = (string)m_executionParameter.GetValue(Resources.PARAM_WEBSYS_DBTYPE, null);
            }
            catch
            {
            }
            try
            {
                m_projectReceivers = (string)m_executionParameter.GetValue(Resources.PARAM_PROJECT_WEB_VISIBLE_RECEIVERS, null);
            }
            catch
            {
            }
            try
            {
                // Because this is re-read for every project, the folder name that
                // ExecuteInternalProcess appends does not pile up across projects.
                m_destinationpath = (string)m_executionParameter.GetValue(Resources.PARAM_DESTINATION_PATH, null);
            }
            catch
            {
            }


            try
            {
                m_wcwebServer = (string)rmParameter.GetValue(Resources.RM_WEBWEB_SERVER, null);
            }
            catch
            {
            }
            try
            {
                m_wcwebDbName = (string)rmParameter.GetValue(Resources.RM_WEBWEB_DBNAME, null);
            }
            catch
            {
            }
            try
            {
                m_wcwebdbType = (string)rmParameter.GetValue(Resources.RM_WEBWEB_DBTYPE, null);
            }
            catch
            {
            }
            try
            {
                m_wcwebUser = (string)rmParameter.GetValue(Resources.RM_WEBWEB_USER, null);
            }
            catch
            {
            }
            try
            {
                m_wcwebPassword = (string)rmParameter.GetValue(Resources.RM_WEBWEB_PASSWORD, null);
            }
            catch
            {
            }

        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a '...' SQL literal, e.g. O'Neil
        /// becomes O''Neil; null stays null.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion Private

        #region Overrides BaseRMWrapper

        /// <summary>
        /// Questo metodo chiama il metodo <code>ExecuteInternalProcess</code>.
        /// </summary>
        /// <param name="xmlParameter">RMParameter in Xml</param>
        public override void ExecuteProcess(String xmlParameter)
        {
            string errorMessage;
            System.Reflection.MethodBase g = null;
            try
            {
                // Parsed once per call; every later SetValue writes into this object, which is
                // serialized again for each ProcessExecuted event.
                m_executionParameter = new RMParameter(xmlParameter);
                var paths = new List<string>();

                // A present, non-empty list parameter selects multi-project mode; otherwise a
                // single run with an empty path follows.
                if (m_executionParameter.GetValue(Resources.PARAM__IMPORT_MULTIPLE_PROJECT, null) != null 
                    && !string.IsNullOrEmpty(m_executionParameter.GetValue(Resources.PARAM__IMPORT_MULTIPLE_PROJECT, null).ToString()))
                {
                    // ToObject turns the parameter text into the list of folder paths.
                    paths = m_executionParameter.GetValue(Resources.PARAM__IMPORT_MULTIPLE_PROJECT, null).ToString().ToObject<List<string>>();

                    if (paths.Count > 0)
                    {
                        foreach (string item in paths)
                        {
                            // Blank entries and paths that are not existing directories are
                            // skipped and raise no event.
                            if (!string.IsNullOrEmpty(item) && Directory.Exists(item))
                            {
                                Initialize(m_executionParameter);
                                // The helper's name replaces the project name Initialize just
                                // read, so this must come after Initialize.
                                m_projectName = UploadProjectHelper.ExtractProjectName(item);
                                m_projectNewDatabase = UploadProjectHelper.ExtractNewDatabaseName(item);
                                ExecuteInternalProcess(item);
                            }
                        }
                    }
                    else
                    {
                        // An empty list still reports success once, so the caller always receives
                        // an event.
                        m_executionParameter.SetValue(RM_STATE, ProcessState.Success.ToString());
                        m_executionParameter.SetValue(RM_MESSAGE, Resources.PROCESS_MSG_SUCCESS);
                        RaiseProcessExecuted(this, m_executionParameter.ToXml());
                    }
                }
                else
                {
                    Initialize(m_executionParameter);
                    // With an empty path, the settings file is looked up by its bare name.
                    ExecuteInternalProcess(String.Empty);
                }
            }
            catch (Exception ex)
            {
                // Builds a location string from module, type and method name for ProcessError.
                g = System.Reflection.MethodBase.GetCurrentMethod();
                errorMessage = g.Module.FullyQualifiedName + Resources.MSG_SEPARATOR + g.ReflectedType + Resources.MSG_SEPARATOR + g.Name;
                ProcessError(m_executionParameter, errorMessage, ex);
            }
        }

        /// <summary>
        /// Handles one project. The inner catch records a failure in the parameters and still
        /// raises the event, while the outer catch covers failures while reporting.
        /// </summary>
        private void ExecuteInternalProcess(String path)
        {
            string errorMessage;
            System.Reflection.MethodBase g = null;
            try
            {
                // Marked Running first, so the state is never left stale from a previous project
                // in the same run.
                m_executionParameter.SetValue(RM_STATE, ProcessState.Running.ToString());
                m_executionParameter.SetValue(RM_MESSAGE, Resources.RM_STATUS_MESSAGES);
                try
                {
                    // Must run before SetWebProjectRow, which throws when m_importSettings is
                    // missing.
                    ReadProjectImportSettings(path);

                    // Punta al metaresource del processo corrente, che deve esssere per forza coerente a livello di struttura directory
                    TORLATIX.Data.DataConnector.MetaResourcePath = m_metaResourcesRoot;

                    // The system database lives on the same server and uses the same login as the
                    // project database.
                    TORLATIX.Data.ConnectionInfo wcsysConnInfo = new TORLATIX.Data.ConnectionInfo(TORLATIX.Data.DatabaseType.SqlServer);
                    wcsysConnInfo.ServerOrPath = m_wcsysServer;
                    wcsysConnInfo.UserName = m_wcsysUser;
                    wcsysConnInfo.Password = m_wcsysPassword;
                    wcsysConnInfo.DatabaseName = Resources.DATABASE_NAME_SYSDB;

                    TORLATIX.Data.DataConnector sysConnector = new TORLATIX.Data.DataConnector(new TORLATIX.Data.DataConnector(wcsysConnInfo), Resources.DATABASE_NAME_SYSDB, true);
                    SystemDatabase sysdb = new SystemDatabase(sysConnector, false);

                    // Read before the directory lookup so a new directory row can take the same
                    // key as the project's own database.
                    Guid projId = GetProjectIdFromUserDatabase();

                    // Matches on server and database name with escaped values; only the first
                    // matching row is used.
                    var projdir = sysdb.PROJDIRS(@"PDIR_ServerOrPath = '" + EscapeSqlLiteral(m_wcsysServer) +"' and PDIR_Database = '"+EscapeSqlLiteral(m_projectNewDatabase)+"'", "", 0, 0).FirstOrDefault();

                    if (projdir == null)
                    {
                        // No directory row yet, so one is created with the system login and the
                        // project's database.
                        ProjectDir prj = sysdb.NewProjectDir(m_projectName, Resources.USERID_ADMIN, false);
                        prj.Data.PDIR_ServerOrPath = m_wcsysServer;
                        prj.Data.PDIR_Database = m_projectNewDatabase;
                        prj.Data.PDIR_User = m_wcsysUser;
                        // The password is stored encrypted through m_coder.
                        prj.Data.PDIR_Password = m_coder.EncryptString(m_wcsysPassword);
                        prj.Data.PDIR_DatabaseType = m_dbType;
                        prj.Data.PDIR_Description = "Nuovo Progetto importato dal web.";
                        prj.Data.PDIR_Type = "fs";
                        prj.Data.PDIR_Usage = 7;
                        prj.Data.PDIR_Status = 71;
                        prj.Data.PDIR_Encrypted = false;
                        prj.Data.PDIR_CreationDate = DateTime.Now;
                        prj.Data.PDIR_Owner = Resources.OWNER_ADMIN;
                        prj.Data.PDIR_GlobalVisible = true;
                        prj.Data.PDIR_LastUsed = DateTime.Now;
                        prj.Data.PDIR_LastUsedBy = m_wcsysUser;
                        prj.Data.PDIR_LastProcess = Resources.RM_RESOURCE_MANAGER_NAME;
                        
                        // WebVisible is set only when publishing; otherwise it keeps whatever
                        // NewProjectDir gave it.
                        if (m_publish)
                        {
                            prj.Data.PDIR_WebVisible = true;
                        }
                        
                        // Guid.Empty means the project database had no PROJECT row, so the key
                        // assigned by NewProjectDir stays.
                        if (projId != Guid.Empty)
                        {
                            prj.Data.PDIR_PK = projId;
                        }

                        sysdb.Insert(prj);
                        // Read back after Insert so the web step gets the key actually stored.
                        projId = prj.Data.PDIR_PK;
                    }
                    else
                    {
                        // For an existing row only the last-used fields change, and its own key
                        // wins over the one read from the project database.
                        projdir.PDIR_LastUsed = DateTime.Now;
                        projdir.PDIR_LastUsedBy = m_wcsysUser;
                        projdir.PDIR_LastProcess = Resources.RM_RESOURCE_MANAGER_NAME;
                        projId = projdir.PDIR_PK;
                    }

                    // Commit runs in both branches, after either the insert or the field updates.
                    sysdb.Commit(true);

                    // Moves the folder under the destination by its last path segment, e.g.
                    // C:\in\ProjA with destination D:\done\ becomes D:\done\ProjA. No separator is
                    // inserted, so the destination must end with one.
                    if (!string.IsNullOrWhiteSpace(m_destinationpath))
                    {
                        var strarray = path.Split('\\');
                        m_destinationpath += strarray[strarray.Length - 1];
                        Directory.Move(path, m_destinationpath);
                    }

                    // Success is set before the web step; if SetWebProjectRow throws, the catch
                    // below overwrites it with Error, although the row is committed and the folder
                    // already moved.
                    m_executionParameter.SetValue(RM_STATE, ProcessState.Success.ToString());
                    m_executionParameter.SetValue(RM_MESSAGE, Resources.PROCESS_MSG_SUCCESS);
                    m_executionParameter.SetValue(Resources.XML_MESSAGEINFO_ACTION,
                        Resources.LOGACT_IMPORT_FINISHED_SUCCESFULLY);
                    SetWebProjectRow(projId, path);
                }
                catch (Exception ex)
                {
                    m_executionParameter.SetValue(RM_STATE, ProcessState.Error.ToString());
                    m_executionParameter.SetValue(RM_MESSAGE, Resources.RM_STATUS_MESSAGES);
                    // The message carries the exception text plus the full inner exception, if
                    // there is one.
                    m_executionParameter.SetValue(Resources.XML_MESSAGEINFO_ACTION,
                        ex.Message + " " + (ex.InnerException != null ? ex.InnerException.ToString() : string.Empty));
                }

                // Raised once per project, whether it succeeded or failed.
                RaiseProcessExecuted(this, m_executionParameter.ToXml());
            }
            catch (Exception ex)
            {
                g = System.Reflection.MethodBase.GetCurrentMethod();
                errorMessage = g.Module.FullyQualifiedName + Resources.MSG_SEPARATOR + g.ReflectedType + Resources.MSG_SEPARATOR + g.Name;
                ProcessError(m_executionParameter, errorMessage, ex);
            }
        }

        /// <summary>
        /// Connects to the project's own database with the system login and returns the first
        /// PROJECT key, or Guid.Empty when the table is empty.
        /// </summary>
        private Guid GetProjectIdFromUserDatabase()
        {
            // This static path is shared by every connector in the process, so it is set again
            // before this connector is built.
            TORLATIX.Data.DataConnector.MetaResourcePath = m_metaResourcesRoot;
            TORLATIX.Data.ConnectionInfo ci = new TORLATIX.Data.ConnectionInfo(TORLATIX.Data.DatabaseType.SqlServer);
            ci.ServerOrPath = m_wcsysServer;
            ci.UserName = m_wcsysUser;
            ci.Password = m_wcsysPassword;
            ci.DatabaseName = m_projectNewDatabase;

            TORLATIX.Data.DataConnector cnt = new TORLATIX.Data.DataConnector(new TORLATIX.Data.DataConnector(ci), Resources.DATABASE_NAME_USRDB, true);
            UserDatabase usrDB = new UserDatabase(cnt, false);

            var record = usrDB.Entity.PROJECT.FirstOrDefault();
            if (record != null)
                return record.PRJ_PK;
            else
                return Guid.Empty;
        }

        /// <summary>
        /// Sets the value of web project row.
        /// </summary>
        /// <param name="projectId">Project id.</param>
        /// <param name="path">Path of project.</param>
        private void SetWebProjectRow(Guid projectId, string path)
        {
            Logger.LogInfo(Resources.PARAM_WEB_PUBLICATION_STARTED, null,
                  null, null, null, null, null, null);

            // With no web server configured the step is skipped with a warning, and the Success
            // state set earlier stands.
            if (string.IsNullOrWhiteSpace(m_wcwebServer))
            {
                Logger.LogWarning(Resources.PARAM_WEB_NOTFOUND);
                return;
            }
            // Missing settings, an empty company or a blank operator make this throw;
            // ExecuteInternalProcess catches it and reports Error.
            if (m_importSettings == null || m_importSettings.CompanyId == Guid.Empty || string.IsNullOrWhiteSpace(m_importSettings.OperatorId))
            {
                throw new Exception("Webuser credentinals not provided or wrong.");
            }

            DbConnection conn = null;
            try
            {
                // This method owns the connection; the finally block closes it even if GetUserId
                // or the web call throws.
                conn = GetMsSqlConnection();

                Guid userId = GetUserId(conn);

                Logger.LogInfo(Resources.PARAM_WEB_PUBLICATION_STARTED_USER_WEBSITE, null,
                  null, null, null, null, null, null);

                // The call happens while the connection is still open, but only GetUserId uses it.
                InformWebPageAboutNewProject(projectId, userId);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close(); conn.Dispose();
                }
            }
        }

        private Guid GetUserId(DbConnection conn)
        {
            DbCommand cmd = null;
            Guid userId;
            try
            {
                cmd = conn.CreateCommand();
                cmd.CommandText = Resources.WEBWEBUSER_QRY_GETME;
                // The operator id is passed as a SQL parameter, not joined into the query text.
                cmd.Parameters.Add(new SqlParameter(Resources.PARAM_WEB_USERNAME, m_importSettings.OperatorId));

                // A null result throws ArgumentNullException, a non-string result throws
                // InvalidCastException, and a string that is not a GUID throws FormatException.
                userId = new Guid((string)cmd.ExecuteScalar());
                cmd.Dispose();
            }
            finally
            {
                if (cmd != null) { cmd.Dispose(); }
            }

            return userId;
        }

        /// <summary>
        /// Gets the conncetion to the web database.
        /// </summary>
        private SqlConnection GetMsSqlConnection()
        {
            // connect
            SqlConnectionStringBuilder ssConnString = new SqlConnectionStringBuilder();
            ssConnString.DataSource = m_wcwebServer;
            // A blank configured name falls back to the default web database name from resources.
            ssConnString.InitialCatalog = string.IsNullOrWhiteSpace(m_wcwebDbName) ? Resources.WEB_WEB_DATABASE_NAME : m_wcwebDbName;
            // Uses SQL login with the web credentials rather than Windows authentication, with
            // connection pooling on.
            ssConnString.IntegratedSecurity = false;
            ssConnString.Pooling = true;
            ssConnString.UserID = m_wcwebUser;
            ssConnString.Password = m_wcwebPassword;
           
            SqlConnection conn = new SqlConnection(ssConnString.ToString());
            // Returned already open; the caller must close and dispose it.
            conn.Open();
            return conn;
        }

        /// <summary>
        /// Reads project import settings from xml file.
        /// </summary>
        /// <param name="path">Proect file path.</param>
        private void ReadProjectImportSettings(string path)
        {
            // Plain concatenation with no separator added, so either the folder path or the
            // resource value must supply one.
            string xmlSettingsFile = path + Resources.FILE_PROJECT_IMPORT_SETTINGS;
            if (File.Exists(xmlSettingsFile))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ImportSettings));
                StreamReader reader = new StreamReader(xmlSettingsFile);
                // Replaces the settings for this project; when the file is absent the field keeps
                // any earlier project's settings from this run, or stays null.
                m_importSettings = (ImportSettings)serializer.Deserialize(reader);
                reader.Close();
            }
            else // old fromat project
            {
                Logger.LogWarning(Resources.ERROR_LOAD_USERINFO_FILE_NOT_EXIST);
            }
        }

        /// <summary>
        /// Informas web page about new project.
        /// </summary>
        private void InformWebPageAboutNewProject(Guid projectId, Guid userId)
        {
            // The request goes to the controller route under m_webUrl.
            RestSharp.RestClient rs = new RestSharp.RestClient(m_webUrl);
            RestRequest request = new RestRequest(Resources.WEB_CONTROLLER_APIWEBPROJECT_URL, Method.POST);
            // On a POST these values go in the request body as form fields.
            request.AddParameter("projectId", projectId);
            request.AddParameter("userIds", userId);
            request.AddParameter("companyId", m_importSettings.CompanyId);
            request.AddParameter("projectName", m_projectName);
            request.AddParameter("projectNewDatabase", m_projectNewDatabase);

            var result = rs.Execute(request);

            // Any status other than 200, including other 2xx codes, counts as failure.
            if (result.StatusCode != HttpStatusCode.OK)
            {
                Logger.LogError(string.Format(Resources.ERROR_ON_CALL_INFORM_WEB_PAGE_ABOUT_PROJECT, result.ResponseUri, projectId, userId));
                // The response body becomes the exception message, which ExecuteInternalProcess
                // records as the action text.
                throw new Exception(result.Content);
            }

        }

        /// <summary>
        /// No check runs here; each project's result was already reported through ProcessExecuted.
        /// </summary>
        public override void CheckResult(String xmlParameter)
        {
        }


        /// <summary>
        /// This handler and the ones below have empty bodies, so invoking any of them has no
        /// effect.
        /// </summary>
        private void InitializedHandler(object sender, Object message)
        {
        }

        private void ConditionChechedHandler(object sender, Object message)
        {
        }

        private void ProcessExecutedHandler(object sender, Object message)
        {
        }

        private void ResultCheckedHandler(object sender, Object message)
        {
        }


        private void FailedHandler(object sender, Object message)
        {
        }

        #endregion Overrides BaseRMWrapper
    }
}
