/*
 * Reads and writes an XML "wcfile" document that holds either project connection data or update
 * folder state. LoadFromFile parses the "created" block to get the file type, then hands the
 * matching child element to a nested Project or Update object that reads and edits that element in
 * place. NewProjectFile builds a fresh project document that Project.FillOrUpdateData later fills
 * from the live project and its databases. Both nested objects hold references into the same
 * XmlDocument that this object owns, so Save writes every edit they made. Parameters added with
 * AddParameter live only in memory and are never written to the XML.
 */
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Extensions;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace TORLATIX.ValvaRia
{
    /// <summary>
    /// Special files used by ValvaRia V-IIR, like WCP and WCU files.
    /// </summary>
    public class WCFile
    {
        /// <summary>
        /// Scope key passed to Translation, so the messages raised in ReadFromFile are looked up
        /// under this class.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.WCFile";

        #region Creation and loading

        /// <summary>
        /// Last file loaded or saved.
        /// </summary>
        private string m_File = "";

        /// <summary>
        /// Loads WC file from a file.
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static WCFile LoadFromFile(string file)
        {
            // Never returns null: if ReadFromFile rejects the path, the caller gets an object
            // whose Type is Unknown, whose File is empty and whose WCProject and WCUpdate are
            // null.
            WCFile wcfile = new WCFile();
            wcfile.ReadFromFile(file);
            return wcfile;
        }

        public static WCFile NewProjectFile()
        {
            // The result has a project element but no file path, so the first Save on it must be
            // given a path.
            WCFile file = new WCFile();
            file.CreateNewProjectFile();
            return file;
        }

        /// <summary>
        /// In-memory key/value store filled through AddParameter; it is not read from or written to
        /// the XML file.
        /// </summary>
        private Dictionary<string, string> m_parameters = new Dictionary<string, string>();


        /// <summary>
        /// Constructor.
        /// </summary>
        private WCFile()
        {
            // The document is created empty here; either CreateNewProjectFile or ReadFromFile must
            // fill it before any element fields are usable.
            m_XMLDoc = new XmlDocument();
        }


        private void CreateNewProjectFile()
        {
            // Builds the root "wcfile" element, a "created" block recording the date in sortable
            // "s" format (yyyy-MM-ddTHH:mm:ss), the application, the machine and the
            // domain-qualified user, then an empty "wcproject" element.
            m_FileType = FileType.ValvaRiaVXProjectfile;
            XmlDeclaration node = m_XMLDoc.CreateXmlDeclaration("1.0", "utf-8", "yes");
            m_XMLDoc.AppendChild(node);
            m_EleRoot = m_XMLDoc.CreateElement("wcfile");
            m_XMLDoc.AppendChild(m_EleRoot);
            m_EleCreated = m_XMLDoc.CreateElement("created");
            CreateXmlElement(m_EleCreated, "date", DateTime.Now.ToString("s"));
            CreateXmlElement(m_EleCreated, "application", TORLATIXCommon.Application.Name);
            CreateXmlElement(m_EleCreated, "version", TORLATIXCommon.Application.Version);
            CreateXmlElement(m_EleCreated, "machine", Environment.MachineName);
            CreateXmlElement(m_EleCreated, "user", Environment.UserDomainName + @"\" + Environment.UserName);
            // string.Format in CreateXmlElement writes the enum by name, "ValvaRiaVXProjectfile",
            // which is the text ReadFromFile later turns back into a FileType with Enum.Parse.
            CreateXmlElement(m_EleCreated, "type", m_FileType);
            m_EleRoot.AppendChild(m_EleCreated);

            // The Project object keeps this element and writes into it when FillOrUpdateData is
            // called; until then all of its fields hold their defaults.
            m_EleProject = m_XMLDoc.CreateElement("wcproject");
            m_EleRoot.AppendChild(m_EleProject);
            m_Project = new Project(m_EleProject);
        }

        /// <summary>
        /// Loads from an existing file.
        /// </summary>
        /// <param name="file"></param>
        private void ReadFromFile(string file)
        {
            // A blank path, a path still wrapped in double quotes or a path that does not exist
            // makes this return silently, leaving the object empty with Type Unknown.
            if (string.IsNullOrWhiteSpace(file) || (file.StartsWith("\"") && file.EndsWith("\"")) || !System.IO.File.Exists(file))
            {
                return;
            }

            if (!System.IO.File.Exists(file))
            {
                ProgressNotification.ProgressSimple(this, 0, Translation.Msg(CLASS_NAME, "ReadFromFile_DoesntExists", "File \"{0}\" to be called, doesn't exists", file));
                return;
            }
            // The path is kept only once the file is known to exist, so Save with no argument
            // targets the file that was loaded.
            m_File = file;
            try
            {
                m_XMLDoc.Load(file);
            }
            catch
            {
                // Any load failure, whether I/O or parsing, becomes an XmlException with a
                // translated message naming the file; the original exception is not attached as
                // the inner exception.
                throw new XmlException(Translation.Txt(CLASS_NAME, "InvalidXmlFormat", "File '{0}' has invalid XML format.", file));
            }
            m_EleRoot = m_XMLDoc.DocumentElement;

            // The root must contain a "created" element with a "type" child; if either is missing
            // this throws NullReferenceException, and Enum.Parse throws ArgumentException if the
            // text is neither a FileType name nor a number.
            m_EleCreated = (XmlElement)m_EleRoot.SelectSingleNode("created");
            m_FileType = (FileType)Enum.Parse(typeof(FileType), m_EleCreated.SelectSingleNode("type").InnerText);

            // Only the section matching the type is read, so a project file leaves WCUpdate null
            // and an update file leaves WCProject null; an Unknown type sets neither.
            if (Type == FileType.ValvaRiaVXProjectfile)
            {
                m_EleProject = (XmlElement)m_EleRoot.SelectSingleNode("wcproject");
                m_Project = new Project(m_EleProject);
                // The Project constructor already stores the element; LoadFromFile stores it again
                // and copies the child values into fields.
                m_Project.LoadFromFile(m_EleProject);
            }
            else if (Type == FileType.ValvaRiaVXUpdate)
            {
                m_EleUpdate = (XmlElement)m_EleRoot.SelectSingleNode("wcupdate");
                m_Update = new Update(m_EleUpdate);
                m_Update.LoadFromFile(m_EleUpdate);
            }
            m_EleCreated = (XmlElement)m_EleRoot.SelectSingleNode("wcproject");
        }

        /// <summary>
        /// File type.
        /// </summary>
        public FileType Type
        {
            get
            {
                // Stays at the enum default, Unknown, when no file was loaded.
                return m_FileType;
            }
        }

        /// <summary>
        /// Project information.
        /// </summary>
        public Project WCProject
        {
            get
            {
                // Non-null only for a new project file or a loaded file of type
                // ValvaRiaVXProjectfile.
                return m_Project;
            }
        }

        /// <summary>
        /// Update information.
        /// </summary>
        public Update WCUpdate
        {
            get
            {
                // Non-null only after loading a file of type ValvaRiaVXUpdate; this class never
                // creates an update section itself.
                return m_Update;
            }
        }

        /// <summary>
        /// Currently loaded file.
        /// </summary>
        public string File
        {
            get
            {
                // Empty for a new file, and Save does not change it even when it writes to another
                // path.
                return m_File;
            }
        }

        #endregion Creation and loading

        #region Saving

        /// <summary>
        /// Saves the current xml to file.
        /// </summary>
        /// <param name="file"></param>
        public void Save(string file = "", bool overwriteExisting = true)
        {
            // An empty argument falls back to the loaded path; for a new file that path is still
            // empty, so the caller must supply one.
            if (file == "")
            {
                file = m_File;
            }
            try
            {
                if (overwriteExisting && System.IO.File.Exists(file))
                {
                    m_XMLDoc.Save(file + ".tmp");
                    System.IO.File.Delete(file);
                    System.IO.File.Move(file + ".tmp", file);
                }
                else
                {
                    // Used when overwriteExisting is false or the file is not there yet; the
                    // document is written straight to the path.
                    m_XMLDoc.Save(file);
                }
            }
            catch
            {
                throw;
            }
        }

        public void AddParameter(string key, string value)
        {
            // The first value stored for a key wins; later calls with the same key are ignored
            // rather than replacing it.
            if (!m_parameters.ContainsKey(key))
            {
                m_parameters.Add(key, value);
            }
        }

        public string GetParameter(string key)
        {
            // A missing key gives string.Empty rather than null, so callers cannot tell a missing
            // key from one stored with an empty value.
            if (m_parameters.ContainsKey(key))
            {
                return m_parameters[key];
            }
            return string.Empty;
        }

        #endregion Saving

        #region Helper functions

        /// <summary>
        /// Creates a new node and appends it to the root element.
        /// </summary>
        /// <param name="root"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private XmlElement CreateXmlElement(XmlElement root, string name, object value = null)
        {
            // A null value is formatted as an empty string, giving an empty element rather than no
            // element.
            XmlElement element = root.OwnerDocument.CreateElement(name);
            element.InnerText = string.Format("{0}", value);
            root.AppendChild(element);
            return element;
        }

        #endregion Helper functions

        #region Internal data

        /// <summary>
        /// Types of file known by ValvaRia.
        /// </summary>
        public enum FileType
        {
            /// <summary>
            /// Zero is the default of an unset m_FileType, so Type reports Unknown until a type is
            /// assigned or parsed.
            /// </summary>
            Unknown = 0,
            /// <summary>
            /// For currently open project files.
            /// </summary>
            ValvaRiaVXProjectfile = 1,
            /// <summary>
            /// For some internal update procedures.
            /// </summary>
            ValvaRiaVXUpdate = 2
        }

        /// <summary>
        /// Class for storing project information.
        /// </summary>
        public class Project
        {
            /// <summary>
            /// Constructor.
            /// </summary>
            public Project(XmlElement project)
            {
                // Wraps the "wcproject" element; FillOrUpdateData writes child elements from the
                // live project, and LoadFromFile reads them back into the fields exposed by the
                // read-only properties.
                m_EleRoot = project;
            }

            private XmlElement m_EleRoot;

            /// <summary>
            /// Get the job of the project.
            /// </summary>
            /// <param name="jobPk">Primary key of job or if not specified most right job will be used.</param>
            /// <returns>The job with given primary key or most right job.</returns>
            private Data.EF.JOB GetJob(WCProject project, Guid? jobPk = null)
            {
                // With a key the job must match it exactly and may be null if none does; without
                // one, the first job flagged as default is taken, else the first job whose
                // JOB_Deleted is null; the order among several matches is whatever the query
                // returns.
                Data.EF.JOB job = null;
                if (jobPk != null)
                {
                    job = project.UserDatabase.Entity.JOB.Where(t => t.JOB_PK == (Guid)jobPk).FirstOrDefault();
                }
                else
                {
                    job = project.UserDatabase.Entity.JOB.Where(t => t.JOB_IsDefault != null && (bool)t.JOB_IsDefault).FirstOrDefault();
                    if (job == null)
                    {
                        job = project.UserDatabase.Entity.JOB.Where(t => t.JOB_Deleted == null).FirstOrDefault();
                    }
                }
                return job;
            }

            /// <summary>
            /// Get the participant by project and jobpk and type.
            /// </summary>
            /// <param name="project">Current project.</param>
            /// <param name="job">Current job.</param>
            /// <param name="type">Type of participant (CLI, CON).</param>
            /// <returns>Empty if participant isn't found, otherwise participant name.</returns>
            private string GetParticipantName(WCProject project, Data.EF.JOB job, string type)
            {
                // Takes the first link row of the job with the given type that has a participant
                // reference, then looks that participant up in the meta database rather than the
                // user database.
                string name = "";
                Data.EF.JOBPX jobParticipant = project.UserDatabase.Entity.JOBPX
                    .Where(t =>
                        t.JPX_Job_FK == job.JOB_PK
                        &&
                        t.JPX_Participant_REF != null
                        &&
                        t.JPX_Type == type
                    ).FirstOrDefault();
                if (jobParticipant != null)
                {
                    // If either the link row or the participant is missing, the name stays empty,
                    // and the empty string is then written as the client or contractor.
                    Data.EF.PARTICIPANT participant = project.UserDatabase.MetaDatabase.Entity.PARTICIPANT.Where(t => t.P_PK == (Guid)jobParticipant.JPX_Participant_REF).FirstOrDefault();
                    if (participant != null)
                    {
                        name = participant.P_Name1;
                    }
                }
                return name;
            }

            /// <summary>
            /// Fills the DB description of the project (like the contractor name, client name, version, ...)
            /// </summary>
            public void FillOrUpdateData(WCProject project, Guid? jobPk = null, string datafilepath = "")
            {
                // The connection strings and the creation date are built first so that each can be
                // compared with the cached field below.
                string sWCSYS = getWCSYSString(project);
                string sWCUSER = getWCUSERString(project);
                string sWCCreationData = getCreationDate(project);

                string participantClient = "";
                string participantContractor = "";
                // With no matching job, the client and contractor both stay empty.
                Data.EF.JOB job = GetJob(project, jobPk);
                if (job != null)
                {
                    participantClient = GetParticipantName(project, job, "CLI");
                    participantContractor = GetParticipantName(project, job, "CON");
                }

                // An empty path becomes "DB\" plus the user database name; a path containing "DB\"
                // (any case) but not starting with it is cut back to its last "DB\" part, e.g.
                // "C:\Work\db\P1" becomes "db\P1"; any other path is stored as given.
                if (datafilepath == "")
                {
                    datafilepath = @"DB\" + project.UserDatabase.Connector.InformationEx.DatabaseName;
                }
                else if (!datafilepath.ToUpperInvariant().StartsWith(@"DB\") && datafilepath.ToUpperInvariant().Contains(@"DB\"))
                {
                    datafilepath = datafilepath.Substring(datafilepath.ToUpperInvariant().LastIndexOf(@"DB\"));
                }

                // Each field below is rewritten only if the cached value is empty or differs by
                // EqualsCaseLess, so an unchanged field keeps its XML element as is, while an
                // empty field is written again on every call.
                if (string.IsNullOrEmpty(m_Name) || !m_Name.EqualsCaseLess(project.ThisProject.PRJ_Key) || m_Id != project.ThisProject.PRJ_PK)
                {
                    m_Name = project.ThisProject.PRJ_Key;
                    m_Id = project.ThisProject.PRJ_PK;
                    // The project key becomes the element text and its primary key the "id"
                    // attribute, which LoadFromFile parses with Guid.Parse.
                    AddOrModifyXmlElement(m_EleRoot, "name", m_Name).SetAttribute("id", m_Id.ToString());
                }

                if (string.IsNullOrEmpty(m_Version) || !m_Version.EqualsCaseLess(project.ThisProject.PRJ_Version))
                {
                    m_Version = project.ThisProject.PRJ_Version;
                    AddOrModifyXmlElement(m_EleRoot, "version", project.ThisProject.PRJ_Version);
                }
                if (string.IsNullOrEmpty(m_Description) || !m_Description.EqualsCaseLess(project.ThisProject.PRJ_Description))
                {
                    m_Description = project.ThisProject.PRJ_Description;
                    AddOrModifyXmlElement(m_EleRoot, "description", project.ThisProject.PRJ_Description);
                }
                if (string.IsNullOrEmpty(m_Client) || !m_Client.EqualsCaseLess(participantClient))
                {
                    m_Client = participantClient;
                    AddOrModifyXmlElement(m_EleRoot, "client", participantClient);
                }
                if (string.IsNullOrEmpty(m_Contractor) || !m_Contractor.EqualsCaseLess(participantContractor))
                {
                    m_Contractor = participantContractor;
                    AddOrModifyXmlElement(m_EleRoot, "contractor", participantContractor);
                }
                if (string.IsNullOrEmpty(m_CreationDate) || !m_CreationDate.EqualsCaseLess(sWCCreationData))
                {
                    m_CreationDate = sWCCreationData;
                    AddOrModifyXmlElement(m_EleRoot, "creationdate", sWCCreationData);
                }
                if (string.IsNullOrEmpty(m_DataFilePath) || !m_DataFilePath.EqualsCaseLess(datafilepath))
                {
                    m_DataFilePath = datafilepath;
                    AddOrModifyXmlElement(m_EleRoot, "datafilepath", datafilepath);
                }

                // The project path is cached apart from datafilepath, so changing one never
                // triggers a rewrite of the other.
                if (string.IsNullOrEmpty(m_ProjectPath) || !m_ProjectPath.EqualsCaseLess(project.ThisProject.PRJ_Path))
                {
                    m_ProjectPath = project.ThisProject.PRJ_Path;
                    AddOrModifyXmlElement(m_EleRoot, "prjpath", project.ThisProject.PRJ_Path);
                }

                if (string.IsNullOrEmpty(m_WCSYS) || !m_WCSYS.EqualsCaseLess(sWCSYS))
                {
                    m_WCSYS = sWCSYS;
                    AddOrModifyXmlElement(m_EleRoot, "wcsys", m_WCSYS);
                }


                if (string.IsNullOrEmpty(m_WCUSER) || !m_WCUSER.EqualsCaseLess(sWCUSER))
                {
                    m_WCUSER = sWCUSER;
                    AddOrModifyXmlElement(m_EleRoot, "wcuser", m_WCUSER);
                }

                // The login of the current application user is rewritten on every call, stored as
                // one string of user and password separated by a NUL character and passed through
                // BaseConfig.Encode; LoadFromFile splits it at that character.
                m_LoginUser = TORLATIXCommon.Application.CurrentUser.Data.USER_Key;
                m_LoginPassword = TORLATIXCommon.Application.CurrentUser.Data.USER_Password;
                AddOrModifyXmlElement(m_EleRoot, "login", BaseConfig.Encode(m_LoginUser + "\0" + m_LoginPassword, true));


                // The autonaming settings are rewritten on every call; the format is stored as its
                // integer value, which LoadFromFile reads back with int.TryParse.
                AddOrModifyXmlElement(m_EleRoot, "AutoNamingFormat", (int)project.AutonamingAutoNameFormat);
                AddOrModifyXmlElement(m_EleRoot, "AutonamingCustomSectionFormat", project.AutonamingCustomSectionFormat);
                AddOrModifyXmlElement(m_EleRoot, "AutonamingCustomLateralFormat", project.AutonamingCustomLateralFormat);
                AddOrModifyXmlElement(m_EleRoot, "AutonamingCustomNodeFormat", project.AutonamingCustomNodeFormat);
                AddOrModifyXmlElement(m_EleRoot, "AutonamingCustomSectionAssetNumberFormat", project.AutonamingCustomSectionAssetNumberFormat);
                AddOrModifyXmlElement(m_EleRoot, "AutonamingCustomLateralAssetNumberFormat", project.AutonamingCustomLateralAssetNumberFormat);
            }

            /// <summary>
            /// Prefers PRJ_Date, falls back to PRJ_TimeStamp, and gives an empty string if neither
            /// has a value; both use the sortable "s" format.
            /// </summary>
            private string getCreationDate(WCProject project)
            {
                string WCCreationData = "";
                if (project.ThisProject.PRJ_Date.HasValue)
                {
                    WCCreationData = ((DateTime)project.ThisProject.PRJ_Date).ToString("s");
                }
                else if (project.ThisProject.PRJ_TimeStamp.HasValue)
                {
                    WCCreationData = ((DateTime)project.ThisProject.PRJ_TimeStamp).ToString("s");
                }

                return WCCreationData;
            }

            private string getWCUSERString(WCProject project)
            {
                // Eight values of the user database connection joined by '?': type, source,
                // database name, user, encoded password, integrated security, encrypted and
                // options; GetConnectionInfoWCUSER splits them back in the same order.
                return string.Format("{0}?{1}?{2}?{3}?{4}?{5}?{6}?{7}",
                project.UserDatabase.Connector.InformationEx.DatabaseType,
                project.UserDatabase.Connector.InformationEx.DataSource,
                project.UserDatabase.Connector.InformationEx.DatabaseName,
                project.UserDatabase.Connector.InformationEx.UserName,
                BaseConfig.Encode(project.UserDatabase.Connector.InformationEx.Password, true),
                project.UserDatabase.Connector.InformationEx.IntegratedSecurity,
                project.UserDatabase.Connector.InformationEx.Encrypted,
                project.UserDatabase.Connector.InformationEx.Options
                );
            }

            public ConnectionInfo GetConnectionInfoWCUSER()
            {
                // Needs exactly eight parts and a first part that parses as a DatabaseType, else
                // null comes back; a '?' inside any value changes the count and also gives null,
                // while a non-boolean fifth or sixth part makes bool.Parse throw.
                string[] parts = WCUSER?.Split('?');

                // For example "T?S?N?U?P?True?False?O" splits into eight parts, and the password
                // part is passed through BaseConfig.Decode with the same flag used when it was
                // encoded.
                if (parts != null && parts.Length == 8 &&
                    Enum.TryParse(parts[0], out DatabaseType dbType))
                {
                    return new ConnectionInfo(dbType)
                    {
                        DataSource = parts[1],
                        DatabaseName = parts[2],
                        UserName = parts[3],
                        Password = BaseConfig.Decode(parts[4], true),
                        IntegratedSecurity = bool.Parse(parts[5]),
                        Encrypted = bool.Parse(parts[6]),
                        Options = parts[7]
                    };
                }

                return null;
            }


            private string getWCSYSString(WCProject project)
            {

                // Same eight-part layout as the user string, taken from the system database
                // connector instead.
                return string.Format("{0}?{1}?{2}?{3}?{4}?{5}?{6}?{7}",
                project.SystemDatabase.Connector.InformationEx.DatabaseType,
                project.SystemDatabase.Connector.InformationEx.DataSource,
                project.SystemDatabase.Connector.InformationEx.DatabaseName,
                project.SystemDatabase.Connector.InformationEx.UserName,
                BaseConfig.Encode(project.SystemDatabase.Connector.InformationEx.Password, true),
                project.SystemDatabase.Connector.InformationEx.IntegratedSecurity,
                project.SystemDatabase.Connector.InformationEx.Encrypted,
                project.SystemDatabase.Connector.InformationEx.Options
                );
            }

            private XmlElement AddOrModifyXmlElement(XmlElement root, string name, object value = null)
            {
                XmlElement element = null;
                // GetElementsByTagName searches all descendants in document order, so the first
                // element with the name anywhere under root is reused; a new element is made only
                // when none exists.
                XmlNodeList nodes = root.GetElementsByTagName(name);
                if (nodes.Count > 0)
                {
                    element = (XmlElement)nodes[0];
                }
                else
                {
                    element = root.OwnerDocument.CreateElement(name);
                }
                element.InnerText = string.Format("{0}", value);
                // AppendChild moves an element that is already a child to the end of root, so each
                // rewrite reorders the children; the element is returned so the caller can add
                // attributes, as the name/id write does.
                root.AppendChild(element);
                return element;
            }

            public void LoadFromFile(XmlElement eleProject)
            {
                // Optional elements keep their current field values when absent, so a project file
                // written before these elements existed still loads.
                m_EleRoot = eleProject;

                if (m_EleRoot.SelectSingleNode("wcsys") != null)
                {
                    m_WCSYS = m_EleRoot.SelectSingleNode("wcsys").InnerText;
                }
                if (m_EleRoot.SelectSingleNode("wcuser") != null)
                {
                    m_WCUSER = m_EleRoot.SelectSingleNode("wcuser").InnerText;
                }
                if (m_EleRoot.SelectSingleNode("datafilepath") != null)
                {
                    m_DataFilePath = m_EleRoot.SelectSingleNode("datafilepath").InnerText;
                }
                if (m_EleRoot.SelectSingleNode("client") != null)
                {
                    m_Client = m_EleRoot.SelectSingleNode("client").InnerText;
                }
                if (m_EleRoot.SelectSingleNode("contractor") != null)
                {
                    m_Contractor = m_EleRoot.SelectSingleNode("contractor").InnerText;
                }
                if (m_EleRoot.SelectSingleNode("description") != null)
                {
                    m_Description = m_EleRoot.SelectSingleNode("description").InnerText;
                }
                if (m_EleRoot.SelectSingleNode("prjpath") != null)
                {
                    m_ProjectPath = m_EleRoot.SelectSingleNode("prjpath").InnerText;
                }
                if (m_EleRoot.SelectSingleNode("version") != null)
                {
                    m_Version = m_EleRoot.SelectSingleNode("version").InnerText;
                }
                if (m_EleRoot.SelectSingleNode("creationdate") != null)
                {
                    m_CreationDate = m_EleRoot.SelectSingleNode("creationdate").InnerText;
                }
                // "login" is required: a missing element throws NullReferenceException. The split
                // needs the NUL after at least one character; for "bob\0pw" user is "bob" and
                // password "pw", while a leading or missing NUL leaves both fields unchanged.
                string s = m_EleRoot.SelectSingleNode("login").InnerText;
                s = BaseConfig.Decode(s, true);
                if (s.IndexOf('\0') > 0)
                {
                    m_LoginUser = s.Substring(0, s.IndexOf('\0'));
                    m_LoginPassword = s.Substring(s.IndexOf('\0') + 1);
                }

                // "name" and its "id" attribute are required; a missing one throws
                // NullReferenceException and an id that is not a GUID makes Guid.Parse throw.
                XmlNode eleName = m_EleRoot.SelectSingleNode("name");
                m_Name = eleName.InnerText;
                m_Id = Guid.Parse(eleName.Attributes["id"].InnerText);

                var oEle = m_EleRoot.SelectSingleNode("AutoNamingFormat");
                if (oEle != null)
                {
                    // A value that does not parse sets the format to 0, the same as a missing
                    // element.
                    int.TryParse(oEle.InnerText, out m_autonamingFormat);
                }
                else
                {
                    m_autonamingFormat = 0;
                }

                oEle = m_EleRoot.SelectSingleNode("AutonamingCustomSectionFormat");
                // The custom formats are trimmed and default to empty when their element is
                // absent.
                m_autonamingCustomSectionFormat = (oEle != null) ? oEle.InnerText.Trim() : string.Empty;

                oEle = m_EleRoot.SelectSingleNode("AutonamingCustomLateralFormat");
                m_autonamingCustomLateralFormat = (oEle != null) ? oEle.InnerText.Trim() : string.Empty;

                oEle = m_EleRoot.SelectSingleNode("AutonamingCustomNodeFormat");
                m_autonamingCustomNodeFormat = (oEle != null) ? oEle.InnerText.Trim() : string.Empty;

                oEle = m_EleRoot.SelectSingleNode("AutonamingCustomSectionAssetNumberFormat");
                m_autonamingCustomSectionAssetNumberFormat = (oEle != null) ? oEle.InnerText.Trim() : string.Empty;

                oEle = m_EleRoot.SelectSingleNode("AutonamingCustomLateralAssetNumberFormat");
                m_autonamingCustomLateralAssetNumberFormat = (oEle != null) ? oEle.InnerText.Trim() : string.Empty;
            }

            public string WCSYS
            {
                get
                {
                    return m_WCSYS;
                }
            }

            public string WCUSER
            {
                get
                {
                    return m_WCUSER;
                }
            }

            /// <summary>
            /// The login fields hold what LoadFromFile decoded, or the current user's values after
            /// FillOrUpdateData.
            /// </summary>
            public string LoginUser
            {
                get
                {
                    return m_LoginUser;
                }
            }
            public string LoginPassword
            {
                get
                {
                    return m_LoginPassword;
                }
            }

            public string Name
            {
                get
                {
                    return m_Name;
                }
            }

            public Guid Id
            {
                get
                {
                    return m_Id;
                }
            }

            /// <summary>
            /// Zero when the element is missing or unparsable, otherwise the integer written by
            /// FillOrUpdateData.
            /// </summary>
            public int AutonamingFormat
            {
                get
                {
                    return m_autonamingFormat;
                }
            }

            public string AutonamingCustomSectionFormat
            {
                get
                {
                    return m_autonamingCustomSectionFormat;
                }
            }

            public string AutonamingCustomLateralFormat
            {
                get
                {
                    return m_autonamingCustomLateralFormat;
                }
            }

            public string AutonamingCustomNodeFormat
            {
                get
                {
                    return m_autonamingCustomNodeFormat;
                }
            }

            public string AutonamingCustomSectionAssetNumberFormat
            {
                get
                {
                    return m_autonamingCustomSectionAssetNumberFormat;
                }
            }

            public string AutonamingCustomLateralAssetNumberFormat
            {
                get
                {
                    return m_autonamingCustomLateralAssetNumberFormat;
                }
            }

            /// <summary>
            /// These fields cache the values last written or read, so FillOrUpdateData can skip
            /// elements that have not changed.
            /// </summary>
            private Guid m_Id = System.Guid.Empty;

            private string m_LoginUser = "";
            private string m_LoginPassword = "";

            private string m_Name = "";

            private string m_WCSYS = "";
            private string m_WCUSER = "";

            private string m_CreationDate = "";

            private string m_DataFilePath = "";

            private string m_ProjectPath = "";
            private string m_Description = "";
            private string m_Client = "";
            private string m_Contractor = "";
            private string m_Version = "";

            /// <summary>
            /// Unlike the fields above these start as null, and LoadFromFile sets them;
            /// FillOrUpdateData writes the project's own values without touching them.
            /// </summary>
            private int m_autonamingFormat;
            private string m_autonamingCustomSectionFormat;
            private string m_autonamingCustomLateralFormat;
            private string m_autonamingCustomNodeFormat;
            private string m_autonamingCustomSectionAssetNumberFormat;
            private string m_autonamingCustomLateralAssetNumberFormat;
        }

        /// <summary>
        /// Tracks the "wcupdate" section: a "hasnew" flag and "folder" entries naming update
        /// folders below the application update path, each marked done or still to be processed.
        /// </summary>
        public class Update
        {
            private bool m_HasNew = false;
            /// <summary>
            /// Keyed by the folder text as written in the file, with the full combined path as the
            /// value.
            /// </summary>
            private Dictionary<string, string> m_FoldersToProceed = new Dictionary<string, string>();
            private Dictionary<string, string> m_FoldersDone = new Dictionary<string, string>();
            /// <summary>
            /// Keyed by the upper-cased full path so SetFolderDone can find an entry regardless of
            /// case.
            /// </summary>
            private Dictionary<string, XmlElement> m_EleFolders = new Dictionary<string, XmlElement>();
            private XmlElement m_EleHasNew;
            private XmlElement m_EleRoot;

            public Update(XmlElement update)
            {
                m_EleRoot = update;
            }

            public void LoadFromFile(XmlElement update)
            {
                bool value = false;
                m_EleRoot = update;

                // Only element children are examined, and their names are lower-cased first, so
                // "HasNew" and "hasnew" are both accepted; other element names are ignored.
                foreach (XmlNode element in m_EleRoot.ChildNodes)
                {
                    if (element.NodeType == XmlNodeType.Element)
                    {
                        switch (element.LocalName.ToLowerInvariant())
                        {
                            case "hasnew":
                                // Text that is not a boolean leaves the flag false, but the
                                // element is still kept so the HasNew setter can write to it.
                                if (bool.TryParse(element.InnerText, out value))
                                {
                                    m_HasNew = value;
                                }
                                m_EleHasNew = (XmlElement)element;
                                break;

                            case "folder":
                                // The folder text is combined with the application update path, so
                                // a relative entry such as "u1" refers to a folder below that
                                // path.
                                string FoundSourcePath = System.IO.Path.Combine(TORLATIXCommon.Application.Environment.UpdatePath, element.InnerText);

                                // Every folder entry is registered here, even one whose directory
                                // is missing; a repeated entry makes Dictionary.Add throw
                                // ArgumentException.
                                m_EleFolders.Add(FoundSourcePath.ToUpperInvariant(), (XmlElement)element);

                                // A folder that does not exist on disk joins neither list, so it
                                // is never offered for processing.
                                if (System.IO.Directory.Exists(FoundSourcePath))
                                {
                                    // The shared flag is reset because it may still hold the
                                    // hasnew value or the result of an earlier folder.
                                    value = false;
                                    if (((XmlElement)element).GetAttribute("done") != "")
                                    {
                                        bool.TryParse(((XmlElement)element).GetAttribute("done"), out value);
                                    }
                                    if (value)
                                    {
                                        m_FoldersDone.Add(element.InnerText, FoundSourcePath);
                                    }
                                    else
                                    {
                                        m_FoldersToProceed.Add(element.InnerText, FoundSourcePath);
                                    }
                                }

                                break;
                        }
                    }
                }
            }

            /// <summary>
            /// Expects the full path as returned by FoldersProceedByAge, since keys are the
            /// combined path upper-cased; an unknown path is ignored. Only the XML attribute
            /// changes, so both folder lists stay as loaded until the file is read again.
            /// </summary>
            public void SetFolderDone(string folder)
            {
                if (m_EleFolders.ContainsKey(folder.ToUpperInvariant()))
                {
                    m_EleFolders[folder.ToUpperInvariant()].SetAttribute("done", true.ToString());
                }
            }

            /// <summary>
            /// Returns full paths sorted by the raw folder text from the file, not by the full
            /// path.
            /// </summary>
            public List<string> FoldersDone
            {
                get
                {
                    List<string> list = new List<string>();
                    list.AddRange(from item in m_FoldersDone orderby item.Key select item.Value);
                    return list;
                }
            }

            /// <summary>
            /// Same ordering as FoldersDone: by the folder text as written, with full paths
            /// returned.
            /// </summary>
            public List<string> FoldersProceedByAge
            {
                get
                {
                    List<string> list = new List<string>();
                    list.AddRange(from item in m_FoldersToProceed orderby item.Key select item.Value);
                    return list;
                }
            }

            /// <summary>
            /// The setter also writes the flag into the "hasnew" element, so the file must have
            /// contained that element; otherwise m_EleHasNew is null and the setter throws
            /// NullReferenceException.
            /// </summary>
            public bool HasNew
            {
                get { return m_HasNew; }
                set
                {
                    m_HasNew = value;
                    m_EleHasNew.InnerText = m_HasNew.ToString();
                }
            }
        }

        /// <summary>
        /// Set by CreateNewProjectFile or parsed from "created/type" in ReadFromFile; it decides
        /// which nested object exists.
        /// </summary>
        private FileType m_FileType;

        /// <summary>
        /// The single document that the root, created, project and update elements below all belong
        /// to, so edits made through any of them are written by Save.
        /// </summary>
        private XmlDocument m_XMLDoc;

        private XmlElement m_EleRoot;
        private XmlElement m_EleCreated;
        private XmlElement m_EleProject;
        private XmlElement m_EleUpdate;

        private Project m_Project;
        private Update m_Update;

        #endregion Internal data
    }
}
