/*
 * Export logic for the wizard, with two separate paths. RunOldExportWorkflow runs a fixed
 * sequence: read database data, calculate the frame rate, modify the data per norm, create the
 * settings table, copy media, run the transformation and evaluate its result table. Each step
 * after the frame rate runs only while m_configInfo.ErrorMessage is empty, and progress is
 * reported through m_configInfo.Status, both loggers and UpdateStatusText.
 * RunDataExchangeExportWorkflow instead builds a context and gets a handler from
 * DataExchangeHandlerFactory by standard name, then estimates and handles the request, with
 * progress events subscribed only for that run. IsNewExportWorkflowType lists a fixed set of
 * workflow types, and GetExportTypeDataRow finds a TypeTable row for a standard name, falling back
 * to prefix matching.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.Base.Config;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Database;
using TORLATIX.ValvaRia.DataExchange.BLL;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.UI.Forms
{
    public partial class Wizard : TORLATIX.Core.UI.WizardUI
    {
        /// <summary>
        /// Runs Export-Workflow for Old Export Methods
        /// </summary>
        private void RunOldExportWorkflow()
        {
            // The status is set before logging so that the error log, the process log and the UI
            // all show the same text.
            m_configInfo.Status = Core.Translation.Txt(CLASS_NAME, "lblExpStart", "Read data for export");
            WriteTextLineInErrorLogger(m_errorLogger, INFO, m_configInfo.Status);
            WriteTextLineInErrorLogger(m_processLogger, INFO, m_configInfo.Status);

            UpdateStatusText(m_configInfo.Status);

            var readData = new TORLATIX.ValvaRia.DataExchange.Database.ReadDataFromDatabase();

            // Export and ExportToNetSyncWizard both read only the sections in
            // m_selectedSectionsForTheExport and differ only in the final boolean argument; every
            // other workflow type falls through to the full Read below.
            if (m_wizardWorkflowType == WizardWorkflowType.Export)
            {
                readData.ReadDataForSections(m_fileName, m_configInfo, m_dbConnectionProperties, m_errorLogger,
                    m_selectedSectionsForTheExport, true);
            }
            else if (m_wizardWorkflowType ==
                     WizardWorkflowType.ExportToNetSyncWizard)
            {
                readData.ReadDataForSections(m_fileName, m_configInfo, m_dbConnectionProperties, m_errorLogger, m_selectedSectionsForTheExport, false);
            }
            else
            {
                // This is set before Read, so the flag is already on m_configInfo when Read
                // receives it; it is true only for ExportUnconnected.
                m_configInfo.ExportNodesIndependently =
                    m_wizardWorkflowType ==
                    WizardWorkflowType.ExportUnconnected;
                readData.Read(m_fileName, m_configInfo, m_dbConnectionProperties, m_errorLogger);
            }

            // TestSingleSections and RenameSectionsFromATV_M_150 are neither Export nor
            // ExportToNetSyncWizard, so the data these extra steps work on came from the full Read
            // branch above.
            if (m_wizardWorkflowType == WizardWorkflowType
                    .TestSingleSections)
            {
                readData.SetRedundantSections(m_errorLogger, m_processLogger);
            }

            if (m_wizardWorkflowType == WizardWorkflowType
                    .RenameSectionsFromATV_M_150)
            {
                readData.ReadAndMergeSysList("ATV-DVWK-M_150", m_dbConnectionProperties, m_errorLogger);
            }

            // The flag is stored in a new column on the first row of the PROJECT table, so that
            // table must exist in ExportDataSet and have at least one row; a null MhOffset throws
            // InvalidOperationException and ends the whole workflow.
            if (m_fileName.ExportPipeStart && m_fileName.SchemaType == ISYBAU2006)
            {
                var dt = m_fileName.ExportDataSet.Tables["PROJECT"];
                dt.Columns.Add("ExportPipeStart");
                dt.Rows[0]["ExportPipeStart"] = m_fileName.ExportPipeStart;
                readData.UpdatePipeEndPosition(m_fileName.MhOffset ?? throw new InvalidOperationException());
            }

            //Frame
            m_configInfo.Status = Core.Translation.Txt(CLASS_NAME, "lblExpCalcFram", "Calculate frame rate for Export");
            UpdateStatusText(m_configInfo.Status);

            // No ErrorMessage check comes before the frame rate calculation, so it runs even if
            // reading has already recorded an error.
            var prepareDataForExport = new TORLATIX.ValvaRia.DataExchange.BLL.PrepareDataForExport();
            prepareDataForExport.CalculateFrameRate(m_fileName, m_configInfo, m_dbConnectionProperties, m_errorLogger, _uiConfig.ExecuteMediaRenaming, IfExportToCityWorks, _uiConfig.RenamingPatternName);


            //Second Step is to distribute the data in the respective tables
            m_configInfo.Status = Core.Translation.Txt(CLASS_NAME, "lblExpCreateSettings", "Create settings table for Export");
            UpdateStatusText(m_configInfo.Status);
            // From here on, every step checks that ErrorMessage is still empty, so the first step
            // that sets it causes all later steps, evaluation included, to be skipped and ends in
            // the failure message at the bottom.
            if (string.IsNullOrEmpty(m_configInfo.ErrorMessage))
            {
                // The third argument is the media base path: the configured CityWorks catalog
                // folder joined with the database name, an empty string, or the user path from the
                // connection properties.
                if (IfExportToCityWorks && CityWorksMediaCatalogIsFilled)
                {

                    prepareDataForExport.ModifyDataWithSpecificNormData(m_fileName, m_configInfo,
                        Path.Combine(
                            TORLATIXCommon.Application.Configuration.GetFirstSettingString(
                                "DatabaseConnectionCityWorks_MediaCatalog"), m_fileName.DatabaseName), m_errorLogger);
                }
                else if (m_wizardWorkflowType ==
                         WizardWorkflowType.ExportUnconnected &&
                         m_configInfo.MediaFilesSettings == MediaFilesOptions.CopyToMediaPath ||
                         m_configInfo.MediaFilesSettings == MediaFilesOptions.UseSourcePath &&
                         m_configInfo.UseRelativeMediaFilesPath)
                {
                    prepareDataForExport.ModifyDataWithSpecificNormData(m_fileName, m_configInfo, "", m_errorLogger);
                }
                else
                {
                    prepareDataForExport.ModifyDataWithSpecificNormData(m_fileName, m_configInfo,
                        m_dbConnectionProperties.WcuserPath, m_errorLogger);
                }

                m_configInfo.Status = Core.Translation.Txt(CLASS_NAME, "ExpModification",
                    "Completed modification process");
                WriteTextLineInErrorLogger(m_errorLogger, INFO, m_configInfo.Status);
                WriteTextLineInErrorLogger(m_processLogger, INFO, m_configInfo.Status);

                UpdateStatusText(m_configInfo.Status);
            }

            if (string.IsNullOrEmpty(m_configInfo.ErrorMessage))
            {
                // The settings table is created only after the norm-data modification has run
                // without setting ErrorMessage.
                prepareDataForExport.CreateSettingsTableInExport(m_fileName, m_configInfo, m_errorLogger);
                m_configInfo.Status = Core.Translation.Txt(CLASS_NAME, "ExpCreateSettings", "Create Settings Table");
                WriteTextLineInErrorLogger(m_errorLogger, INFO, m_configInfo.Status);
                WriteTextLineInErrorLogger(m_processLogger, INFO, m_configInfo.Status);
            }

            // Media files are copied only for CopyToMediaPath; for Export and
            // ExportToNetSyncWizard, a non-blank CityWorks catalog setting is passed as an extra
            // argument, while every other type uses the shorter overload.
            if (string.IsNullOrEmpty(m_configInfo.ErrorMessage) &&
                m_configInfo.MediaFilesSettings == TORLATIX.ValvaRia.Database.Model.MediaFilesOptions.CopyToMediaPath)
            {
                var moveFiles = new MoveFiles();
                if (m_wizardWorkflowType == WizardWorkflowType.Export
                    || m_wizardWorkflowType ==
                    WizardWorkflowType.ExportToNetSyncWizard)
                {
                    if (!string.IsNullOrWhiteSpace(
                            TORLATIXCommon.Application.Configuration.GetFirstSettingString(
                                "DatabaseConnectionCityWorks_MediaCatalog")))
                    {
                        moveFiles.CopyExportMediaFiles(m_configInfo, m_fileName, m_fileName.ExportFilename,
                            m_fileName.ProjectPath, m_errorLogger, m_processLogger,
                            TORLATIXCommon.Application.Configuration.GetFirstSettingString(
                                "DatabaseConnectionCityWorks_MediaCatalog"));
                    }
                    else
                    {
                        moveFiles.CopyExportMediaFiles(m_configInfo, m_fileName, m_fileName.ExportFilename,
                            m_fileName.ProjectPath, m_errorLogger, m_processLogger);
                    }
                }
                else
                {
                    moveFiles.CopyExportMediaFiles(m_configInfo, m_fileName, m_fileName.ExportFilename,
                        m_fileName.ProjectPath, m_errorLogger, m_processLogger);
                }
            }

            //Third Step is to generate the transformation...
            var dtExportSuccess = new System.Data.DataTable();

            if (string.IsNullOrEmpty(m_configInfo.ErrorMessage))
            {
                var transformation = new TORLATIX.ValvaRia.DataExchange.BLL.Transformation(m_configInfo);
                // Export targets the ValvaRia database type and ExportToNetSyncWizard targets
                // NetSync, both with the selected job and connection; all other types use the
                // overload that takes only the file name and the loggers.
                if (m_wizardWorkflowType == WizardWorkflowType
                        .Export)
                {
                    dtExportSuccess = transformation.StartExportTransformation(m_fileName,
                        m_errorLogger, m_processLogger, TORLATIX.ValvaRia.DataExchange.DbToXml.Export.ExportToDatabaseType.ValvaRia,
                        m_selectedJobForTheExport, m_dbConnectionProperties);
                }
                else if (m_wizardWorkflowType == WizardWorkflowType.ExportToNetSyncWizard)
                {
                    dtExportSuccess = transformation.StartExportTransformation(m_fileName,
                        m_errorLogger,
                        m_processLogger,
                        TORLATIX.ValvaRia.DataExchange.DbToXml.Export.ExportToDatabaseType.NetSync,
                        m_selectedJobForTheExport,
                        m_dbConnectionProperties);
                }
                else
                {
                    dtExportSuccess = transformation.StartExportTransformation(m_fileName, m_errorLogger,
                        m_processLogger);
                }

                m_configInfo.Status = Core.Translation.Txt(CLASS_NAME, "ExpTransformation",
                    "Completed transformation process");
                UpdateStatusText(m_configInfo.Status);
            }

            //Evaluation Part
            if (string.IsNullOrEmpty(m_configInfo.ErrorMessage))
            {
                // ok names the result column read for each row; it starts as TransSuccessful and
                // switches to ImportedSuccessful at the first .mdb row, and nothing resets it, so
                // every later row, and the summary below, reads ImportedSuccessful.
                var ok = "TransSuccessful";

                for (var i = 0; i < dtExportSuccess.Rows.Count; i++)
                {
                    // The Type column supplies the type name that is filled into both the success
                    // and the failure message.
                    var isysBauType = dtExportSuccess.Rows[i]["Type"].ToString();
                    var thisArray = new System.Collections.Generic.List<string>();
                    var notSuccessful = Core.Translation.Txt(CLASS_NAME, "ExpMdbNotSuccess",
                        "The Type {0} wasn't successful processed.", isysBauType);
                    var successful = Core.Translation.Txt(CLASS_NAME, "ExpMdbSuccess",
                        "The Type {0} was successful processed.", isysBauType);

                    // For an .mdb row, every value from column index 4 onward is collected, and
                    // any False, false or empty value turns the row into a warning; for example
                    // True, True, "" logs a warning and sets Warnings, but does not set
                    // ErrorMessage.
                    if (dtExportSuccess.Rows[i]["Extension"].ToString() == ".mdb")
                    {
                        ok = "ImportedSuccessful";
                        for (var k = 4; k < dtExportSuccess.Columns.Count; k++)
                        {
                            thisArray.Add(dtExportSuccess.Rows[i][k].ToString());
                        }

                        if (thisArray.Contains("False") || thisArray.Contains("false") || thisArray.Contains(""))
                        {
                            m_configInfo.Warnings = true;
                            m_configInfo.Status = notSuccessful;
                            WriteTextLineInErrorLogger(m_errorLogger, WARNINGS, m_configInfo.Status);
                            WriteTextLineInErrorLogger(m_processLogger, WARNINGS, m_configInfo.Status);
                        }
                        else
                        {
                            m_configInfo.Status = successful;
                            WriteTextLineInErrorLogger(m_errorLogger, INFO, m_configInfo.Status);
                            WriteTextLineInErrorLogger(m_processLogger, INFO, m_configInfo.Status);
                        }
                    }
                    else
                    {
                        // Any other row is judged by the single boolean in the current ok column.
                        var r = Convert.ToBoolean(dtExportSuccess.Rows[i][ok]);
                        if (r)
                        {
                            m_configInfo.Status = successful;
                            WriteTextLineInErrorLogger(m_errorLogger, INFO, m_configInfo.Status);
                            WriteTextLineInErrorLogger(m_processLogger, INFO, m_configInfo.Status);
                        }
                        else
                        {
                            m_configInfo.Status = notSuccessful;
                            WriteTextLineInErrorLogger(m_errorLogger, WARNINGS, m_configInfo.Status);
                            WriteTextLineInErrorLogger(m_processLogger, WARNINGS, m_configInfo.Status);
                        }
                    }
                }

                // Collects the ok column from every row to check whether anything at all was
                // exported.
                var values = new List<string>();
                for (var i = 0; i < dtExportSuccess.Rows.Count; i++)
                {
                    values.Add(dtExportSuccess.Rows[i][ok].ToString());
                }

                // The error is set only when every row is empty, False or false; for example True
                // and False gives 1 of 2 and no error, while an empty table gives 0 equal to 0 and
                // therefore does set the error.
                if (values.AsEnumerable().Where(x => x == string.Empty || x == "False" || x == "false").ToList()
                        .Count == dtExportSuccess.Rows.Count)
                {
                    m_configInfo.ErrorMessage = Core.Translation.Txt(CLASS_NAME, "lblExportNotSuccessful",
                        "No type from the project {0} has been exported!", m_fileName.DatabaseName);
                }
            }

            // On success, ImportMessage also becomes the status shown in the UI; on failure, the
            // earlier ErrorMessage is kept as detail after a newline inside the project-level
            // message, and UpdateStatusText is not called.
            if (string.IsNullOrEmpty(m_configInfo.ErrorMessage))
            {
                m_configInfo.ImportMessage = Core.Translation.Txt(CLASS_NAME, "lblExportSuccesDesc",
                    "The data from the project '{0}'{1} have been exported successfully.",
                    m_fileName.DatabaseName,
                    Environment.NewLine);

                m_configInfo.Status = m_configInfo.ImportMessage;
                UpdateStatusText(m_configInfo.Status);
            }
            else
            {
                m_configInfo.ErrorMessage = Core.Translation.Txt(CLASS_NAME, "lblExpInvalidExport",
                    "The data from the project '{0}' couldn't be exported.{1}{2}",
                    m_fileName.DatabaseName, Environment.NewLine, m_configInfo.ErrorMessage);

                m_configInfo.Status = m_configInfo.ErrorMessage;
            }

            // The final status is logged at INFO level whether the export succeeded or failed.
            WriteTextLineInErrorLogger(m_errorLogger, INFO, m_configInfo.Status);
            WriteTextLineInErrorLogger(m_processLogger, INFO, m_configInfo.Status);
        }

        /// <summary>
        /// Runs Export-Workflow for Export via Standard Engine
        /// </summary>
        private void RunDataExchangeExportWorkflow()
        {
            var factory = new DataExchangeHandlerFactory();
            // The IsyBau exports let the user review the modified entries before the file is written.
            factory.ModifiedEntriesReportHandler = successor => new ModifiedEntriesReportHandler(successor, this);

            // context is declared outside the try block so that the finally block can detach the
            // progress handler; it stays null if building the context throws.
            DataExchangeContext context = null;

            try
            {
                context = BuildDataExchangeExportContext();

                var handler = factory.GetExportHandler(context.StandardName);

                // A standard name with no registered export handler stops the workflow here,
                // before any estimate or logging setup.
                if (handler == null) throw new Exception($@"No exchanged handler defined for {context.StandardName}");

                // The estimate runs before the progress subscription and before the loggers are
                // assigned to the context.
                handler.EstimateRequest(context);

                // This subscription exists only for the duration of HandleRequest; the finally
                // block removes it, and removing it is harmless even when an exception came before
                // it was added.
                context.ProgressInfo.ProgressUpdated += OnDataExchangeWorkflowProgressUpdated;

                context.Logger = new DataExchangeLogger(m_errorLogger);
                context.ProcessLogger = new DataExchangeLogger(m_processLogger);

                handler.HandleRequest(context);

                // |= keeps a warning that was already set earlier instead of overwriting it with
                // the context's value.
                m_configInfo.Warnings |= context.AreWarnings;

                // This method never sets m_configInfo.Status itself, so whatever status is current
                // at this point is what gets logged.
                WriteTextLineInErrorLogger(m_errorLogger, INFO, m_configInfo.Status);
                WriteTextLineInErrorLogger(m_processLogger, INFO, m_configInfo.Status);

                // When the export config asks for a refresh, ActiveProjectModified is set so that
                // the project is marked as changed.
                if (context.GetConfig<DataExchangeExportConfig>().RefreshProjectAfterExport)
                {
                    ActiveProjectModified = true;
                }
            }
            catch (Exception exception)
            {
                // The exception is logged and flagged as a warning, then rethrown with throw; so
                // the stack trace is kept and the caller decides how to report it.
                _logger.Exception(exception);
                m_configInfo.Warnings = true;
                throw;
            }
            finally
            {
                if (context != null)
                {
                    context.ProgressInfo.ProgressUpdated -= OnDataExchangeWorkflowProgressUpdated;
                }
            }
        }

        /// <summary>
        /// Returns true only for the listed workflow types; Export, ExportToNetSyncWizard and
        /// ExportUnconnected are not in the list, while TestSingleSections and
        /// RenameSectionsFromATV_M_150 are listed here and also have branches in
        /// RunOldExportWorkflow.
        /// </summary>
        private bool IsNewExportWorkflowType()
        {
            return m_wizardWorkflowType == WizardWorkflowType.ExportTo_10_Version80 ||
                   m_wizardWorkflowType == WizardWorkflowType.ExportTo_11_Version80 ||
                   m_wizardWorkflowType == WizardWorkflowType.ExportTo_13_Version80 ||
                   m_wizardWorkflowType == WizardWorkflowType.ExportTo_14_Version80 ||
                   m_wizardWorkflowType == WizardWorkflowType.EayD ||
                   m_wizardWorkflowType == WizardWorkflowType.iKa ||
                   m_wizardWorkflowType == WizardWorkflowType.ExportTo_12_Version80 ||
                   m_wizardWorkflowType == WizardWorkflowType.ExportTo_15_Version80 ||
                   m_wizardWorkflowType == WizardWorkflowType.ExportTo_16_Version80 ||
                   m_wizardWorkflowType == WizardWorkflowType.ExportTo_17_Version80 ||
                   m_wizardWorkflowType == WizardWorkflowType.TestSingleSections ||
                   m_wizardWorkflowType == WizardWorkflowType.ExportTo_18_Version80 ||
                   m_wizardWorkflowType == WizardWorkflowType.DR_II ||
                   m_wizardWorkflowType == WizardWorkflowType.Tegova ||
                   m_wizardWorkflowType == WizardWorkflowType.Smart2020 ||
                   m_wizardWorkflowType == WizardWorkflowType.evo_II ||
                   m_wizardWorkflowType == WizardWorkflowType.WISnet ||
                   m_wizardWorkflowType == WizardWorkflowType.SIA_C2 ||
                   m_wizardWorkflowType == WizardWorkflowType.D20 ||
                   m_wizardWorkflowType == WizardWorkflowType.ExportToArcGIS ||
                   m_wizardWorkflowType == WizardWorkflowType.ExportToArcGIS_GeoDatabase ||
                   m_wizardWorkflowType == WizardWorkflowType.ExportToArcGIS_Online ||
                   m_wizardWorkflowType == WizardWorkflowType.ExportToArcGIS_Portal ||
                   m_wizardWorkflowType == WizardWorkflowType.ExportToShapefile ||
                   m_wizardWorkflowType == WizardWorkflowType.RenameSectionsFromATV_M_150 ||
                   m_wizardWorkflowType == WizardWorkflowType.Gpt110 ||
                   m_wizardWorkflowType == WizardWorkflowType.GIG ||
                   m_wizardWorkflowType == WizardWorkflowType.ExportToGIG_DKVR ||
                   m_wizardWorkflowType == WizardWorkflowType.CsvSchachtklasse ||
                   m_wizardWorkflowType == WizardWorkflowType.CsvSchachtklasseLVPSV ||
                   m_wizardWorkflowType == WizardWorkflowType.GIG_Wanderung ||
                   m_wizardWorkflowType == WizardWorkflowType.GIG_Straflos ||
                   m_wizardWorkflowType == WizardWorkflowType.GIG_Bonn ||
                   m_wizardWorkflowType == WizardWorkflowType.ExportToArcGIS_GeoDatabase_On_Desktop ||
                   m_wizardWorkflowType == WizardWorkflowType.ExportTo_20_Version80 ||
                   m_wizardWorkflowType == WizardWorkflowType.ValvaRiaToXML;
        }

        /// <summary>
        /// Looks for a row whose Standard column equals the given name, ignoring case, and returns
        /// the first such row.
        /// </summary>
        private DataRow GetExportTypeDataRow(string exportStandard)
        {
            var dataRow = m_configInfo.TypeTable.AsEnumerable()
                .FirstOrDefault(t => t.Field<string>("Standard").Equals(exportStandard, StringComparison.OrdinalIgnoreCase));

            // The fallback walks the rows in order: a match on the "Standard Index" prefix is
            // taken at once, while a bare Standard prefix match is only remembered and can be
            // replaced by a later row; for example, with rows A/3 then A/2, "A 2 x" returns A/2
            // and "A 9" returns A/3, and if nothing matches the method returns null.
            if (dataRow == null)
            {
                //fallback: odx version indicated in name of standard but actual standard different.
                foreach (var hit in m_configInfo.TypeTable.Rows)
                {
                    var standard = ((DataRow)hit).Field<string>("Standard");
                    var index = ((DataRow)hit).Field<string>("Index");
                    //standard must be in the name of the export file otherwise no plausible fallback hit
                    if (exportStandard.StartsWith(standard + " " + index, StringComparison.OrdinalIgnoreCase))
                    {
                        dataRow = (DataRow)hit;
                        break;
                    }

                    if (exportStandard.StartsWith(standard, StringComparison.OrdinalIgnoreCase)) dataRow = (DataRow)hit;
                }
            }

            return dataRow;
        }
    }
}
