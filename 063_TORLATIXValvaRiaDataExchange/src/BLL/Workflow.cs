/*
 * Drives the import, export and transformation runs of the data exchange. It reports progress by
 * writing translated texts into the Status of a shared ConfigInfo, and results into its
 * ImportMessage or ErrorMessage. The import reads the file name and configuration given to the
 * two-argument constructor, while export and transformation take them as parameters. Most import
 * steps run only while ErrorMessage is still empty, so the first recorded error leads to the
 * failure branch, which wraps that error in a fuller message and may delete a freshly created
 * project folder. This class never raises UpdateEvent itself; callers do so through OnUpdateEvent.
 */
namespace TORLATIX.ValvaRia.DataExchange.BLL
{
    using System;
    using System.IO;

    using TORLATIX.Core;
    using TORLATIX.ValvaRia.Database.Model;

    using Database;

    /// <summary>
    /// The workflow controller
    /// </summary>
    public class Workflow
    {
        /// <summary>
        /// The class name
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.BLL.Workflow";

        /// <summary>
        /// The file name
        /// </summary>
        private FileName m_fileName;

        /// <summary>
        /// The configuration information
        /// </summary>
        private ConfigInfo m_configInfo;

        /// <summary>
        /// Delegate for update event
        /// </summary>
        /// <param name="o">Caller object</param>
        /// <param name="args">Event arguments</param>
        public delegate void EventDelegate(object o, object args);

        /// <summary>
        /// Occurs when [update event]
        /// </summary>
        public event EventDelegate UpdateEvent;

        /// <summary>
        /// Calls update event
        /// </summary>
        /// <param name="closed">Close status</param>
        public void OnUpdateEvent(int closed)
        {
            // The handler is copied to a local first, so a subscriber removed between the null
            // check and the call cannot turn the call into a null dereference.
            var handler = UpdateEvent;
            // The int close status is boxed and passed as the object args of the delegate, so
            // handlers must cast it back to int.
            if (null != handler) handler(this, closed);
        }
        #region initialization

        /// <summary>
        /// initializes a new instance of the <see cref="Workflow" /> class.
        /// </summary>
        public Workflow()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Workflow" /> class.
        /// </summary>
        /// <param name="fName">The file name.</param>
        /// <param name="cInfo">The configuration information.</param>
        public Workflow(FileName fName, ConfigInfo cInfo)
        {
            // ImportWorkflow works only on these two fields, so it needs this constructor; with
            // the parameterless one both fields stay null.
            m_fileName = fName;
            m_configInfo = cInfo;
        } 
        #endregion

        /// <summary>
        /// import as th main workflow
        /// </summary>
        public void ImportWorkflow()
        {
            m_configInfo.IsRunning = true;
            // Starts as true so that, if an error stops the import before the project folder step,
            // the failure branch deletes nothing.
            var projectPathExisted = true;

            m_configInfo.Status = Translation.Txt(CLASS_NAME, "lblImpTrans",
                                               "Transform {0} into the ValvaRia format.", m_fileName.DataFilename);
            // The result is not kept. Any outcome reaches later steps only through the shared
            // ConfigInfo, which the following ErrorMessage checks read.
            new Transformation(m_configInfo);

            m_configInfo.Status = Translation.Txt(CLASS_NAME, "lblImpSecTrans",
                                               "Transform {0} into the ValvaRia format.", m_fileName.DataFilename);

            // ErrorMessage is read again before each later block, so an error set at any point
            // skips every block that follows and ends in the else branch below.
            if (string.IsNullOrEmpty(m_configInfo.ErrorMessage))
            {
                new PrepareDataForValvaRiaFormat();
                m_configInfo.Status = Translation.Txt(CLASS_NAME, "lblImpCreUserDb", "Create User database for Import");
            }

            if (string.IsNullOrEmpty(m_configInfo.ErrorMessage))
            {
                m_configInfo.Status = Translation.Txt(CLASS_NAME, "lblImpCreMetaDb", "Create Meta database for Import");
            }

            if (string.IsNullOrEmpty(m_configInfo.ErrorMessage))
            {
                m_configInfo.Status = Translation.Txt(CLASS_NAME, "lblImpCrePrjPath",
                                                   "Create Project Path {0}", m_fileName.DatabaseName);
            }

            if (string.IsNullOrEmpty(m_configInfo.ErrorMessage))
            {
                var dir = new DirectoryPath(m_configInfo);
                // The folder's existence is recorded before CreateProjectPath runs, so the failure
                // branch can tell a folder made by this run from one that was already there.
                projectPathExisted = Directory.Exists(Path.Combine(m_configInfo.ProjectPathSuperior, m_configInfo.DbUser));
                dir.CreateProjectPath(m_fileName.DatabaseName);

                m_configInfo.Status = Translation.Txt(CLASS_NAME, "lblImpDataInDb", "Import data into the database");
            }

            if (string.IsNullOrEmpty(m_configInfo.ErrorMessage))
            {
                m_configInfo.Status = string.Empty;
            }

            if (string.IsNullOrEmpty(m_configInfo.ErrorMessage))
            {
                m_configInfo.Status = Translation.Txt(CLASS_NAME, "lblImpConDbToWcS",
                                                   "Connect the project database to the WCSYS database");

                // IsRunning stays true through the database actions and the success message. The
                // last line of the method clears it for both paths.

                new ActionOnDatabase();

                var validationMessage = string.Empty;

                // When Validation is false, this warning becomes the last placeholder of the
                // success text. Otherwise that placeholder is empty.
                if (!m_configInfo.Validation)
                    validationMessage = Translation.Txt(CLASS_NAME, "MsgDataValidated", "The imported data have not been validated!");

                // Placeholders map in order: {0} the file's ImportMessage, {1} the opened file,
                // {2} and {4} line breaks, {3} the database name and {5} the validation note.
                m_configInfo.ImportMessage = Translation.Txt(CLASS_NAME, "lblImpSuccesImport",
                        "{0} data from '{1}'{2} have been imported successfully successfully imported into the database '{3}'. {4}{5}",
                        m_fileName.ImportMessage, m_fileName.OpenFilename, Environment.NewLine, m_fileName.DatabaseName, Environment.NewLine, validationMessage);

                new ActionOnDatabase();
            }
            else
            {
                // The earlier ErrorMessage is kept as the last placeholder {4}, so the specific
                // cause stays at the end of the wrapped message.
                m_configInfo.ErrorMessage = Translation.Txt(CLASS_NAME, "lblImpInvalidImport",
                                                         "The data from '{0}' couldn't be imported into the database{1}{2}. {3}{4}",
                                                         m_fileName.OpenFilename, Environment.NewLine, m_fileName.DatabaseName, Environment.NewLine,
                                                         m_configInfo.ErrorMessage);

                new ActionOnDatabase();

                // This removes ProjectPathSuperior\DbUser with all its contents. It is the project
                // folder that CreateProjectPath may have created. Nothing is deleted if the folder
                // does not exist or already existed before this import.
                var projectPath = Path.Combine(m_configInfo.ProjectPathSuperior, m_configInfo.DbUser);

                // Both conditions are needed: a folder that existed before is kept, and a folder
                // that was never created is not deleted.
                if (!projectPathExisted && Directory.Exists(projectPath))
                {
                    Directory.Delete(projectPath, true);
                }
            }

            // This is reached on both the success and the failure path, but only when no exception
            // is thrown before it.
            m_configInfo.IsRunning = false;
        }

        /// <summary>
        /// Export as th main workflow
        /// </summary>
        public void ExportWorkflow(FileName fileName, ConfigInfo configInfo)
        {
            configInfo.Status = Translation.Txt(CLASS_NAME, "lblExpStart", "Start export process");

            // No export work runs in this method, so the outcome depends only on the ErrorMessage
            // already in configInfo when it is called.
            if (string.IsNullOrEmpty(configInfo.ErrorMessage))
            {
                configInfo.ImportMessage = Translation.Txt(CLASS_NAME, "lblExportSuccesDesc",
                                                     "The data from the project '{0}'{1} have been exported successfully to the file.",
                                                     fileName.DatabaseName, Environment.NewLine);
            }
            else
            {
                // As in the import, the prior error text is appended after a line break, so the
                // cause stays visible.
                configInfo.ErrorMessage = Translation.Txt(CLASS_NAME, "lblExpInvalidExport",
                                                        "The data from the project '{0}' couldn't be exported.{1}{2}",
                                                        fileName.DatabaseName, Environment.NewLine, configInfo.ErrorMessage);
            }
        }

        /// <summary>
        /// Transform as th main workflow
        /// </summary>
        public void TransformWorkflow(FileName fileName, ConfigInfo configInfo)
        {
            configInfo.Status = Translation.Txt(CLASS_NAME, "lblTransStart", "Start transformation process");

            configInfo.Status = Translation.Txt(CLASS_NAME, "lblTransProcTransform",
                                             "Transform {0} into ValvaRia format", fileName.SchemaType);
            // Unlike the import, neither step here is guarded. Both run even when an error is
            // already recorded, and the result is checked only afterwards.
            new Transformation(configInfo);

            configInfo.Status = Translation.Txt(CLASS_NAME, "lblTransProcTransNewStand",
                                             "Transform data into the new Standard {0}", fileName.SchemaType);
            new PrepareDataForValvaRiaFormat();

            // A non-empty ErrorMessage at this point, whether set before the call or during either
            // step, selects the failure text.
            if (string.IsNullOrEmpty(configInfo.ErrorMessage))
            {
                configInfo.ImportMessage = Translation.Txt(CLASS_NAME, "lblTransSuccessDesc",
                                                        "The data from '{0}'{1} have been transformed successfully.",
                                                        fileName.OpenFilename, Environment.NewLine);
            }
            else
            {
                // The existing error is wrapped as the final placeholder, so the message names the
                // opened file first and the cause last.
                configInfo.ErrorMessage = Translation.Txt(CLASS_NAME, "lblTransInvalidDesc",
                                                       "The data from '{0}' couldn't be transformed.{1}{2}",
                                                       fileName.OpenFilename, Environment.NewLine, configInfo.ErrorMessage);
            }
        }
    }
}
