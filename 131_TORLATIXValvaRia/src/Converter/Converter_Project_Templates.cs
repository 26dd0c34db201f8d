/*
 * Converts the project record of a v8 database table into a new project in the user database,
 * along with an optional tech asset, an optional job, and a document entry that points back at the
 * v8 file. ConvertP_T opens a reader on the source table and stops at the first row that yields a
 * new project. It then fills that project, commits it, adds the dependent objects and history, and
 * commits again. Default catalogs and templates are resolved once and then shared through member
 * fields by the project, tech asset and job. Plugin post-processing runs last, while the source
 * reader is still open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Plugin;
using System.Linq;

namespace TORLATIX.ValvaRia.Converter
{
    public partial class Converter : BaseConverter
    {
        /// <summary>
        /// Returns true only when a new project was created and both commits succeeded. Every other
        /// exit returns false: the flag is off, there is no reader, every row maps to an existing
        /// project, or an exception was caught and logged.
        /// </summary>
        private bool ConvertP_T(string v8FileName)
        {
            // When the flag is off, nothing is read or written and the method returns false.
            if (m_convertP_T)
            {
                // Holds the object most recently created, so that the error log in the catch block
                // can name the item that was being built when something failed.
                BaseObjects acItem = null;
                // Declared outside the try so that the finally block can dispose of it; it is set
                // to null on the success path so that the finally block skips it.
                BaseReader projectReader = null;
                try
                {
                    string projectKey = null;
                    string userCountry = null;
                    string userLanguage = null;

                    string srcProjectTablename = "P_T";
                    string dstProjectTable = "P_T.PROJECT";

                    string srcLocationTablename = "P_T.LOCATION";
                    string dstLocationTable = "ADR";

                    // Resolves the destination project type through the mapping data, passing
                    // "PUB" in the call; the result is used as the type for NewProject.
                    string dstProjectType = MappingDataSet.MapDefaultType(m_mapping, dstProjectTable, "PUB");
                    MappingDataSet.MapDefaultType(m_mapping, srcLocationTablename, dstLocationTable);

                    // Mapped rows for the destination project table; CopyRow uses them below to
                    // copy ordinary columns.
                    DataRow[] rows = m_mapping.MappedRows(dstProjectTable, "", "");

                    projectReader = m_v8Connector.CreateReader();

                    if (projectReader != null)
                    {
                        // The connector is opened only after a reader was obtained; both are
                        // closed together on every path that gets this far.
                        m_v8Connector.Open();

                        Dictionary<string, BaseReader.FieldProperty> projectDictionary = new Dictionary<string, BaseReader.FieldProperty>();
                        string sqlStatementProject = "SELECT * FROM {0}";
                        Exception srcProjectException;
                        // PrepareMapping fills projectDictionary and reports failure through
                        // srcProjectException, which the else branch turns into a thrown error.
                        if (projectReader.PrepareMapping(srcProjectTablename, sqlStatementProject, projectDictionary, out srcProjectException))
                        {
                            ProgressMessage("Converting Project...", Color.Black, FontStyle.Regular);
                            ProgressNumber(".");                  // One dot indicates progress
                            // Rows that resolve to an already existing project are skipped, and
                            // the loop moves on; the method returns from inside the loop on the
                            // first new project.
                            while (projectReader.Read())
                            {
                                projectKey = (string)projectReader.GetValue("P_Name");
                                if (string.IsNullOrEmpty(projectKey))
                                {
                                    // Falls back to the v8 file name without its folder and
                                    // extension, for example "C:\data\Net.mdb" gives "Net".
                                    projectKey = Path.GetFileNameWithoutExtension(v8FileName);
                                }

                                // m_seekFirst is passed through to NewProject; the IsNew test
                                // right after this decides whether the row is converted.
                                acItem = m_project = m_userDatabase.NewProject(projectKey, dstProjectType, m_seekFirst);

                                if (BaseObjects.IsNew(m_project))
                                {
                                    // The client, manager and contractor IDs are kept in member
                                    // fields rather than on the project, and they are left out of
                                    // the CopyRow call below.
                                    m_clientGuid = (Guid?)projectReader.GetValue("P_Client_ID");
                                    m_managerGuid = (Guid?)projectReader.GetValue("P_Manager_ID");
                                    m_contractorGuid = (Guid?)projectReader.GetValue("P_Contractor_ID");

                                    // Format the data
                                    CopyRow(m_project, srcProjectTablename, rows, projectReader, true,
                                            new [] { "P_ID", "P_Type", "P_Name", "P_Path", "P_Language",
                                                "P_Client_ID", "P_Manager_ID", "P_Contractor_ID",
                                                "P_Memo"});

                                    // A fresh primary key is assigned after CopyRow, so any key
                                    // copied from the source row is replaced.
                                    m_project.PrimaryKey = Guid.NewGuid();
                                    m_project.Data.PRJ_Path = m_v9FileStructure.Root;
                                    m_project.Data.PRJ_Owner = m_projectOwner;
                                    m_project.Data.PRJ_Usage = 7;
                                    m_project.Data.PRJ_Status = 71;
                                    m_project.Data.PRJ_SystemOrigin_REF = m_systemDatabase.OriginGUID();
                                    m_project.Data.PRJ_MetaOrigin_REF = m_metaDatabase.OriginGUID();

                                    // Map/Convert Language and Country:
                                    string v8Language = projectReader.GetValue("P_Language")?.ToString() ?? "";
                                    // Country and language are both derived from the same v8
                                    // language value; either one may come back null.
                                    m_project.Data.PRJ_Country = userCountry = MappingDataSet.MapCountry(m_mapping, v8Language);
                                    m_project.Data.PRJ_Language = userLanguage = MappingDataSet.MapLanguage(m_mapping, v8Language);


                                    // Catalog and template lookups run only when both country and
                                    // language mapped; otherwise the six catalog and template
                                    // fields keep whatever values they already held.
                                    if ((userCountry != null) && (userLanguage != null))
                                    {
                                        // Each lookup uses FirstOrDefault, so an unknown GUID
                                        // yields null; the job block below checks each of these
                                        // fields for null separately.
                                        m_sectionCatalog = TemplateCatalogProvider.Instance.CatalogHeaders.FirstOrDefault(x => x.CAT_PK == m_secCatalogGuid);
                                        m_nodeCatalog = TemplateCatalogProvider.Instance.CatalogHeaders.FirstOrDefault(x => x.CAT_PK == m_nodCatalogGuid);
                                        m_lateralCatalog = TemplateCatalogProvider.Instance.CatalogHeaders.FirstOrDefault(x => x.CAT_PK == m_latCatalogGuid);

                                        m_sectionTemplate = TemplateCatalogProvider.Instance.TemplateFiles.FirstOrDefault(x => x.TemplateId == m_secTemplateGuid);
                                        m_nodeTemplate = TemplateCatalogProvider.Instance.TemplateFiles.FirstOrDefault(x => x.TemplateId == m_nodTemplateGuid);
                                        m_lateralTemplate = TemplateCatalogProvider.Instance.TemplateFiles.FirstOrDefault(x => x.TemplateId == m_latTemplateGuid);


                                        if (m_sectionTemplate != null)
                                        {
                                            m_project.Data.PRJ_DefTemplate_REF = m_sectionTemplate.TemplateId;
                                        }
                                    }

                                    // The meta connection is set before the default template check
                                    // that follows.
                                    m_project.SetMetaConnection(m_metaDatabase.Connector.Connector.InformationEx, m_workstationID);
                                    // Set default template if MetaData not available:
                                    if (m_project.Data.PRJ_DefTemplate_REF == null)
                                    {
                                        // Used when the lookups were skipped or no section
                                        // template matched m_secTemplateGuid; the configured GUID
                                        // is stored as it is.
                                        m_project.Data.PRJ_DefTemplate_REF = m_secTemplateGuid;
                                    }

                                    string memo = (string)projectReader.GetValue("P_Memo");

                                    // An empty or null memo leaves PRJ_Memo untouched; otherwise
                                    // it is stored in rich-text form.
                                    if (!(string.IsNullOrEmpty(memo)))
                                    {
                                        m_project.Data.PRJ_Memo = TORLATIX.Core.CoreLib.ToRichText(memo);
                                    }

                                    // Mapping fuer das Projektobjekt ergaenzen
                                    for (int index1 = 0, loopTo = m_quuSpecialMapping.Count - 1; index1 <= loopTo; index1++)
                                    {
                                        // Only keys beginning with the source table name and a dot
                                        // are considered. For example, the key "P_T.X.P_Name.Y"
                                        // splits into four parts, so its value becomes the
                                        // reader's "P_Name" column. Keys with three or fewer parts
                                        // are left unchanged.
                                        string key = m_quuSpecialMapping.ElementAt(index1).Key;
                                        if (key.StartsWith(srcProjectTablename + "."))
                                        {
                                            string[] parts = key.Split('.');
                                            if ((parts.Length > 3))
                                            {
                                                m_quuSpecialMapping[key] = projectReader.GetValue(parts[2]);
                                            }
                                        }
                                    }

                                    // The project is committed on its own first, so it exists in
                                    // the database before the tech asset, job and document are
                                    // added.
                                    m_userDatabase.Insert(m_project, TORLATIX.ValvaRia.Database.Constants.WriteMode.Raw);
                                    m_userDatabase.Commit(true, false);

                                    // A commit that did not execute is turned into an exception,
                                    // which the catch block logs before the method returns false.
                                    if (!(m_userDatabase.CurrentState.Executed))
                                    {
                                        throw new Exception("Cannot update version id: [$ERR:" + m_userDatabase.CurrentState.Dump("\r\n") + "]!");
                                    }

                                    // The memo is read again as a plain string with a limit of
                                    // 2000. This plain copy, not the rich-text one, goes to the
                                    // tech asset, the job and the document.
                                    memo = TORLATIX.Core.CoreLib.ToString(projectReader.GetValue("P_Memo"), 2000);

                                    if (m_createTechAsset == true)
                                    {
                                        TechAsset techAsset;
                                        // The key is the project key with ".1" appended, passed
                                        // with a limit of 50.
                                        acItem = techAsset = m_userDatabase.NewTechAsset(TORLATIX.Core.CoreLib.ToString(projectKey + ".1", 50), "PUB", m_seekFirst);

                                        if (BaseObjects.IsNew(techAsset))
                                        {
                                            if (m_sectionTemplate != null)
                                            {
                                                techAsset.Data.TEA_DefTemplate_REF = m_sectionTemplate.TemplateId;
                                            }

                                            techAsset.Data.TEA_Memo = memo;
                                            m_userDatabase.Insert(techAsset, TORLATIX.ValvaRia.Database.Constants.WriteMode.Raw);

                                            m_techAsset = techAsset;
                                        }
                                    }

                                    if (m_createJob == true)
                                    {
                                        Job job;
                                        // The job uses the same project key with ".1" appended,
                                        // with type "TVI"; it is created only when m_createJob is
                                        // true and the job is new.
                                        acItem = job = m_userDatabase.NewJob(projectKey + ".1", "TVI", m_seekFirst);

                                        if (BaseObjects.IsNew(job))
                                        {
                                            if (m_sectionCatalog != null)
                                            {
                                                job.Data.JOB_DefSectionCat_REF = m_sectionCatalog.CAT_PK;
                                                job.Data.JOB_DefStandard = m_sectionCatalog.CAT_BaseType;
                                            }

                                            if (m_sectionTemplate != null)
                                            {
                                                job.Data.JOB_DefSectionTpl_REF = m_sectionTemplate.TemplateId;
                                            }

                                            if (m_nodeCatalog != null)
                                            {
                                                job.Data.JOB_DefNodeCat_REF = m_nodeCatalog.CAT_PK;
                                            }

                                            if (m_nodeTemplate != null)
                                            {
                                                job.Data.JOB_DefNodeTpl_REF = m_nodeTemplate.TemplateId;
                                            }

                                            if (m_lateralCatalog != null)
                                            {
                                                job.Data.JOB_DefLateralCat_REF = m_lateralCatalog.CAT_PK;
                                            }

                                            if (m_lateralTemplate != null)
                                            {
                                                job.Data.JOB_DefLateralTpl_REF = m_lateralTemplate.TemplateId;
                                            }

                                            // The job's number, version and default flag are fixed
                                            // values, and its date is today.
                                            job.Data.JOB_Number = "1";
                                            job.Data.JOB_Description = Core.Translation.Txt(CLASS_NAME, "TxtJobDescription", "Auto created job from v8 project");
                                            job.Data.JOB_Date = DateTime.Today;
                                            job.Data.JOB_Version = "1.0.0.0";
                                            job.Data.JOB_IsDefault = false;
                                            job.Data.JOB_Memo = memo;

                                            m_userDatabase.Insert(job, TORLATIX.ValvaRia.Database.Constants.WriteMode.Raw);

                                            m_job = job;
                                        }
                                    }

                                    Docu docu;
                                    // The document is looked up by v8 file name and database path
                                    // with type "V8P". An existing document is neither changed nor
                                    // linked to the project again.
                                    acItem = docu = m_userDatabase.NewDocu(v8FileName, m_v8DatabasePath, "V8P", m_seekFirst);

                                    if (BaseObjects.IsNew(docu))
                                    {
                                        docu.Data.DOC_Key = projectKey;
                                        docu.Data.DOC_FileType = "MDB";
                                        object vers = projectReader.GetValue("P_DBVersion");
                                        if (vers != null)
                                        {
                                            docu.Data.DOC_Version = vers.ToString();
                                        }

                                        docu.Data.DOC_CreationDate = DateTime.Today;
                                        docu.Data.DOC_CreationTime = DateTime.Now;
                                        docu.Data.DOC_Description = Core.Translation.Txt(CLASS_NAME, "TxtDocuDescription", "The original v8 database file");
                                        docu.Data.DOC_Memo = memo;
                                        docu.Data.DOC_Source = "ValvaRia v8";
                                        docu.Data.DOC_Creator = "Converter";

                                        m_userDatabase.Insert(docu, TORLATIX.ValvaRia.Database.Constants.WriteMode.Raw);

                                        // The link object returned by AddDocument is inserted
                                        // separately, after the document itself, so that both
                                        // sides exist when it is written.
                                        m_userDatabase.Insert(m_project.AddDocument(docu, false), TORLATIX.ValvaRia.Database.Constants.WriteMode.Raw);
                                    }

                                    // 1.4.0 notes von altem projekt nach neues kopieren...
                                    CreateHistory(srcProjectTablename, "MEM", projectReader, m_project);

                                    // The second commit covers the tech asset, job, document, link
                                    // and history entries written since the first commit.
                                    m_userDatabase.Commit(true, false);
                                    if (!(m_userDatabase.CurrentState.Executed))
                                    {
                                        throw new Exception("Cannot update version id: [$ERR:" + m_userDatabase.CurrentState.Dump("\r\n") + "]!");
                                    }

                                    // Execute Plugin PostProcessing
                                    if (m_sectionTemplate != null)
                                    {
                                    // Plugins run before the reader is disposed, so they can still
                                    // read from the current v8 row; they are skipped when no
                                    // section template was found.
                                    RunPluginProjectPostprocessing(projectReader, m_userDatabase, m_sectionTemplate.TemplateKey);
                                    }

                                    // The reader and connector are closed here on the success path;
                                    // on other exits the finally block closes them.
                                    projectReader.Dispose();
                                    // Setting the reader to null keeps the finally block from
                                    // disposing of it and closing the connector a second time.
                                    projectReader = null;

                                    m_v8Connector.Close();
                                    return true;
                                }
                            }
                        }
                        else
                        {
                            projectReader.Dispose();
                            // The error text includes the SQL template and the message from
                            // PrepareMapping; the catch block below logs it.
                            throw new Exception("$ERR: DataReader for [" + sqlStatementProject + "]\n-> " + srcProjectException.Message);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged with the item in progress and the database state, and they
                    // are not rethrown, so callers only see the false return value.
                    WriteErrorText("ConvertP_T()", acItem, m_userDatabase.CurrentState, ex, m_userDatabase);
                }
                finally
                {
                    // Runs on every exit once the flag check has passed, including the success
                    // return, so "...Done" always closes the progress output.
                    ProgressMessage("...Done\n", Color.Black, FontStyle.Regular);
                    if (projectReader != null)
                    {
                        projectReader.Dispose();
                        m_v8Connector.Close();
                    }
                }
            }
            // Also reached when the loop ends without finding a row that yields a new project.
            return false;
        }

        /// <summary>
        /// Wraps the v8 reader, the user database and the section template key in a post-processing
        /// model, and runs every plugin registered for converter post-processing.
        /// </summary>
        private void RunPluginProjectPostprocessing(BaseReader projectReaderV8, UserDatabase userDatabase, string templateKey)
        {
             PluginRunner.RunPlugins(new PluginContext(new PluginModelConverterPostProcessing
             {
                 CurrentProjectReaderV8 = projectReaderV8,
                 CurrentUserDatabase = userDatabase,
                 CurrentTemplateKey = templateKey,
             }, PluginExecutionType.ConverterPostProcessing));
        }
    }
}
