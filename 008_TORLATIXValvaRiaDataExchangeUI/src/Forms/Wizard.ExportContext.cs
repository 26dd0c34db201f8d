/*
 * Builds the export context for the workflow chosen in the wizard, reports the final outcome of a
 * run, and opens the log files. BuildDataExchangeExportContext reads form controls and _uiConfig
 * into one base DataExchangeExportConfig. A switch on m_wizardWorkflowType then either passes that
 * config on as it is or wraps it in a standard-specific subclass, and pairs it with a standard
 * name. SetFinalMessage moves itself onto the UI thread and chooses success, warning or error from
 * its two arguments. It writes the outcome to m_errorLogger and m_processLogger, which
 * StartLogging and StartProccessLogging open.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using static TORLATIX.ValvaRia.DataExchange.Base.Infrastructure.ValvariaModelExport;
using TORLATIX.ValvaRia.DataExchange.Exchange.WELLATOR.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infonet.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Import;
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon;
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import;
using TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.Infrastructure;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.Infrastructure;
using Application = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application;
using Encoding = System.Text.Encoding;

namespace TORLATIX.ValvaRia.DataExchange.UI.Forms {
	public partial class Wizard : WizardUI {
		private DataExchangeContext BuildDataExchangeExportContext() {
		 // Passes ValvariaModelExport the ids of every catalog template whose key contains
		 // AUSTRIA. Keys are compared after upper-casing, so a key such as "austria_x" matches
		 // too. This runs before any config is built.
		 ValvariaModelExport.SetAustriaTemplatePks(
			 TemplateCatalogProvider.Instance.TemplateFiles.Where(t => t.TemplateKey.ToUpperInvariant().Contains("AUSTRIA"))
				 .Select(t => t.TemplateId));

			// Every branch below starts from this base config. It carries the target file, the
			// config info, the connection properties, the two media radio choices and the media
			// renaming settings.
			var config = new DataExchangeExportConfig(m_fileName, m_configInfo, m_dbConnectionProperties,
				radioExcludeMediaFiles.Checked, radioSkipMediaFilesCopy.Checked) {
					ExecuteMediaRenaming = _uiConfig.ExecuteMediaRenaming,
					RenamingPatternName = _uiConfig.RenamingPatternName,
				};

			// The row for the selected standard export may be null. The null-conditional chain
			// with == true turns a null row into false.
			var row = GetExportTypeDataRow(_uiConfig.StandardExport);
			if (row?.Table.Columns.Contains("ExportScanExData") == true) {
				bool value;
				// The flag is set only when the cell is non-empty and parses with bool.TryParse.
				// That accepts "True" or "false" in any case. A value such as "yes" fails to
				// parse, so ExportScanExplorerData keeps whatever the constructor gave it.
				if (!string.IsNullOrEmpty(row?.Field<string>("ExportScanExData"))
				&& bool.TryParse(row?.Field<string>("ExportScanExData"), out value)) {
					config.ExportScanExplorerData = value;
				}
			}

			// Every listed case returns a context built from a standard name and a config. Any
			// other type reaches default and throws, and that includes the CityWorks types tested
			// by IfExportToCityWorks.
			switch (m_wizardWorkflowType) {
				case WizardWorkflowType.INTERLIS_SIA405:
					// The combined-inspection settings are changed on config before the Interlis
					// config is built from it. With extensions checked, combined inspections are
					// then neither ignored nor split.
					if (checkBoxInterlisValvaRiaExtensions.Checked) {
						config.ConfigInfo.IgnoreCombinedInspections = false;
						config.ConfigInfo.SplitCombinedInpsections = false;
					}
					return new DataExchangeContext(
						"INTERLIS SIA405",
						new InterlisDataExchangeExportConfig(config)
						{
							SeparateSectionAndNode = checkBoxInterlisSeparateSecNode.Checked,
							ExportDir = checkBoxInterlisValvaRiaExtensions.Checked,
							ExportObservationText = checkBoxInterlisObservationText.Checked,
							TurnInspectionAgainstFlow = checkBoxInterlisAgainstFlow.Checked,
							AppendValvaRiaExtensions = checkBoxInterlisValvaRiaExtensions.Checked,
						});
				// Same settings as INTERLIS SIA405; only the standard name differs.
				case WizardWorkflowType.INTERLIS_VSA_SSIM:
					if (checkBoxInterlisValvaRiaExtensions.Checked) {
						config.ConfigInfo.IgnoreCombinedInspections = false;
						config.ConfigInfo.SplitCombinedInpsections = false;
					}
					return new DataExchangeContext(
						"INTERLIS_2",
						new InterlisDataExchangeExportConfig(config)
						{
							SeparateSectionAndNode = checkBoxInterlisSeparateSecNode.Checked,
							ExportDir = checkBoxInterlisValvaRiaExtensions.Checked,
							ExportObservationText = checkBoxInterlisObservationText.Checked,
							TurnInspectionAgainstFlow = checkBoxInterlisAgainstFlow.Checked,
							AppendValvaRiaExtensions = checkBoxInterlisValvaRiaExtensions.Checked,
						});
				// Same settings as the other Interlis cases, under the 2020 standard name.
				case WizardWorkflowType.INTERLIS_VSA_SSIM_2020:
					if (checkBoxInterlisValvaRiaExtensions.Checked) {
						config.ConfigInfo.IgnoreCombinedInspections = false;
						config.ConfigInfo.SplitCombinedInpsections = false;
					}
					return new DataExchangeContext(
						"INTERLIS_2020",
						new InterlisDataExchangeExportConfig(config)
						{
							SeparateSectionAndNode = checkBoxInterlisSeparateSecNode.Checked,
							ExportDir = checkBoxInterlisValvaRiaExtensions.Checked,
							ExportObservationText = checkBoxInterlisObservationText.Checked,
							TurnInspectionAgainstFlow = checkBoxInterlisAgainstFlow.Checked,
							AppendValvaRiaExtensions = checkBoxInterlisValvaRiaExtensions.Checked,
						});
				case WizardWorkflowType.NORMEN_2013:
					return new DataExchangeContext(
						"EN13508_STANDARD", config);

				case WizardWorkflowType.INFONET:
					return new DataExchangeContext(
						"INFONET",
						new DataExchangeExportConfigInfonet(config));

				case WizardWorkflowType.WELLATOR:
						// The combo box is read through Invoke, which runs the delegate on the UI
						// thread and waits for it. The local is therefore set before the next
						// statement. A selected value that is not an Encoding leaves it null.
						Encoding exportFileEncoding = null;
						Invoke((MethodInvoker) delegate {
								exportFileEncoding = comboExportFileEncoding.SelectedValue as Encoding;
							});

						// The chosen encoding is stored as a code and saved to _uiConfig here,
						// before the export itself runs.
						_uiConfig.ExportFileEncoding =
							DataExchangeExportConfigWellator.FileEncodingToCode(exportFileEncoding);
						_uiConfig.Save();

					return new DataExchangeContext(
						"WELLATOR",
						new DataExchangeExportConfigWellator(config)
						{
								ExportToMultipleFiles = checkExportToMultipleFiles.Checked,
								ExportFileEncoding = exportFileEncoding
							});

				case WizardWorkflowType.SUFRIB_21:
					return new DataExchangeContext(
						"SUFRIB_21",
						new DataExchangeExportConfigSufrib(config));

				case WizardWorkflowType.RIBX:
					return new DataExchangeContext(
						"RIBX",
						config);

				case WizardWorkflowType.ISYBAU_2006:
					// The ISYBAU and DALTAREL cases copy ExportWithoutRating onto the base config
					// before it is wrapped or returned.
					config.ExportWithoutRate = _uiConfig.ExportWithoutRating;
					// Of the ISYBAU versions, only 2006 also sets ExportWithoutCoordinates and
					// SplitCombinedInspections.
					return new DataExchangeContext(
						"ISYBAU 2006",
						new DataExchangeExportConfigIsyBauXml(config)
						{
							ExportWithoutCoordinates = cbxExportWithoutCoordinates.Checked,
							SplitCombinedInspections = _uiConfig.SplitCombinedInspections,
							ReverseNodeDistances = chbNodeXmlExportWithoutConversion.Checked,
							ExportPdfFiles = _uiConfig.ExportPdfFiles
						});

				case WizardWorkflowType.ISYBAU_2013:
					config.ExportWithoutRate = _uiConfig.ExportWithoutRating;
					return new DataExchangeContext(
						"ISYBAU 2013",
						new DataExchangeExportConfigIsyBauXml(config)
						{
							ReverseNodeDistances = chbNodeXmlExportWithoutConversion.Checked,
							ExportPdfFiles = _uiConfig.ExportPdfFiles
						});

				case WizardWorkflowType.ISYBAU_2017:
					config.ExportWithoutRate = _uiConfig.ExportWithoutRating;
					return new DataExchangeContext(
						"ISYBAU 2017",
						new DataExchangeExportConfigIsyBauXml(config)
						{
							ReverseNodeDistances = chbNodeXmlExportWithoutConversion.Checked,
							ExportPdfFiles = _uiConfig.ExportPdfFiles
						});

				case WizardWorkflowType.ISYBAU_0601:
					config.ExportWithoutRate = _uiConfig.ExportWithoutRating;
					return new DataExchangeContext(
						"ISYBAU 0601",
						config);

				case WizardWorkflowType.ISYBAU_0196:
					config.ExportWithoutRate = _uiConfig.ExportWithoutRating;
					return new DataExchangeContext(
						"ISYBAU 0196",
						config);

				case WizardWorkflowType.DALTAREL:
					config.ExportWithoutRate = _uiConfig.ExportWithoutRating;
					return new DataExchangeContext(
						"DALTAREL",
						config);

				case WizardWorkflowType.DWA_M150:
					config.ExportWithoutCoordinates = cbxExportWithoutCoordinates.Checked;
					config.ExportWithoutRtLists = cbxExportWithoutRtLists.Checked;
					// IsDWA2013 is true only when the current section template is named exactly
					// "DWA-M150-2013". When there is no section template, the node template's name
					// is checked instead. When both are null, the comparison gives false.
					config.ConfigInfo.IsDWA2013 = (WCProject.CurrentProject.CurrentTemplateSection ?? WCProject.CurrentProject.CurrentTemplateNode)?.Name == "DWA-M150-2013";
					return new DataExchangeContext(
						DWAM150.ToUpperInvariant(),
						config);

				case WizardWorkflowType.PACP_7:
					// The four PACP cases differ only in their standard name; each sets just the
					// validation flag.
					config.ValidateProjectData = _uiConfig.ValidateProjectBeforeExport;
					return new DataExchangeContext(
						"PACP / LACP / MACP 7.0",
						config);

				case WizardWorkflowType.PACP_6:
					config.ValidateProjectData = _uiConfig.ValidateProjectBeforeExport;
					return new DataExchangeContext(
						"PACP / LACP / MACP 6.0",
						config);

				case WizardWorkflowType.PACP_4_4:
					config.ValidateProjectData = _uiConfig.ValidateProjectBeforeExport;
					return new DataExchangeContext(
						"PACP / LACP / MACP 4.4",
						config);

				case WizardWorkflowType.PACP_4_2:
					config.ValidateProjectData = _uiConfig.ValidateProjectBeforeExport;
					return new DataExchangeContext(
						"PACP / MACP 4.2",
						config);

				case WizardWorkflowType.BEFDSS:
					// The file type is read on the UI thread, like the encoding in the WELLATOR
					// case. config is then replaced by the BEFDSS subclass, which wraps the base
					// values.
					BefdssFileType inspectionExportType = default(BefdssFileType);
					Invoke((MethodInvoker)delegate {
							inspectionExportType = chooseBefdssExportFileType.SelectedItem();
						});
					config = new DataExchangeExportConfigBEFDSS(config)
					{
						InspectionExportType = inspectionExportType
					};
					return new DataExchangeContext(
						"BEFDSS",
						config);

				case WizardWorkflowType.BEFDSS_2:
					// Same as BEFDSS, under the V2.0 standard name.
					BefdssFileType inspectionExportTypeV2 = default(BefdssFileType);
					Invoke((MethodInvoker)delegate {
							inspectionExportTypeV2 = chooseBefdssExportFileType.SelectedItem();
						});
					config = new DataExchangeExportConfigBEFDSS(config)
					{
						InspectionExportType = inspectionExportTypeV2
					};
					return new DataExchangeContext(
						"BEFDSS V2.0",
						config);

				case WizardWorkflowType.Gemini_2019:
					return new DataExchangeContext(
						"GEMINI",
						config);

				case WizardWorkflowType.Gemini_235_2018:
					return new DataExchangeContext(
						"GEMINI 235/2018",
						config);

				case WizardWorkflowType.Hansen:
					return new DataExchangeContext(
						"HANSEN",
						config);

				case WizardWorkflowType.GisExport:
					// GIS EXPORT and DDMS build the same config. It holds the shape model from the
					// export step and the ShapeMappings folder under DataExchangePath.
					config = new DataExchangeGisExportConfig(config)
					{
						Configuration = stepExportShapeControl.GetModel(),
						MappingDirectory = Path.Combine(Application.Environment.DataExchangePath, "ShapeMappings"),
					};

					return new DataExchangeContext(
						"GIS EXPORT",
						config);

				case WizardWorkflowType.DDMS:
					config = new DataExchangeGisExportConfig(config)
					{
						Configuration = stepExportShapeControl.GetModel(),
						MappingDirectory = Path.Combine(Application.Environment.DataExchangePath, "ShapeMappings"),
					};

					return new DataExchangeContext(
						"DDMS",
						config);

				case WizardWorkflowType.TV_31:
					return new DataExchangeContext(
						"TV_31",
						config);

				case WizardWorkflowType.TV_40:
					return new DataExchangeContext(
						"TV_40",
						config);

				case WizardWorkflowType.NZPIM3_MOATA:
					return new DataExchangeContext(
						"NZPIM3 MOATA",
						config);

				case WizardWorkflowType.NZPIM4_MOATA:
					return new DataExchangeContext(
						"NZPIM4 MOATA",
						config);

				// The three WRc versions share one config type and differ only in their name.
				case WizardWorkflowType.WRc3:
					return new DataExchangeContext(
						"WRC 3",
						new DataExchangeExportConfigWRc(config));

				case WizardWorkflowType.WRc4:
					return new DataExchangeContext(
						"WRC 4",
						new DataExchangeExportConfigWRc(config));

				case WizardWorkflowType.WRc5:
					return new DataExchangeContext(
						"WRC 5",
						new DataExchangeExportConfigWRc(config));

				// The three DanDas versions take their settings from
				// PrepareDataExchangeExportConfigDanDas.
				case WizardWorkflowType.DANDAS_2_4_6:
					return new DataExchangeContext(
						"DANDAS 2.4.6",
						PrepareDataExchangeExportConfigDanDas(config));

				case WizardWorkflowType.DANDAS_2_5_2:
					return new DataExchangeContext(
						"DANDAS 2.5.2",
						PrepareDataExchangeExportConfigDanDas(config));

				case WizardWorkflowType.DANDAS_2_6:
					return new DataExchangeContext(
						"DANDAS 2.6",
						PrepareDataExchangeExportConfigDanDas(config));

				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Takes the three output file names from the text boxes. Each export flag is true when
		/// some checked item ends with the matching Danish word, ignoring case. For example, a
		/// checked item "Export stik" sets ExportSections, one ending in "Ledning" sets
		/// ExportLaterals, and one ending in "Broend" sets ExportNodes.
		/// </summary>
		private DataExchangeExportConfigDanDas PrepareDataExchangeExportConfigDanDas(
			DataExchangeExportConfig exportConfig) {
			// A null CheckedItems collection leaves cblItems null, and each Export flag below then falls
			// back to false.
			var cblItems = clbType.CheckedItems?.Cast<string>();

			return new DataExchangeExportConfigDanDas(exportConfig) {
				ExportFileNameSection = txtDanDasSectionFileName.Text,
				ExportFileNameLateral = txtDanDasLateralFileName.Text,
				ExportFileNameNode = txtDanDasNodeFileName.Text,
				ExportSections = cblItems?.Any(i => i.EndsWith("Stik", StringComparison.OrdinalIgnoreCase))
					?? false,
				ExportLaterals = cblItems?.Any(i => i.EndsWith("Ledning", StringComparison.OrdinalIgnoreCase))
					?? false,
				ExportNodes = cblItems?.Any(i => i.EndsWith("Broend", StringComparison.OrdinalIgnoreCase))
					?? false,
			};
		}

		/// <summary>
		/// Forwards each progress report to UpdateProgressStatusText, which hands its
		/// CurrentStatusText to UpdateStatusText.
		/// </summary>
		private void OnDataExchangeWorkflowProgressUpdated(DataExchangeProgressInfo info) {
			UpdateProgressStatusText(info);
		}

		private void UpdateProgressStatusText(DataExchangeProgressInfo info) {
			UpdateStatusText(info.CurrentStatusText);
		}

		/// <summary>
		/// True only for the CityWorks 7.1 and 7.2 workflow types.
		/// </summary>
		private bool IfExportToCityWorks =>
			m_wizardWorkflowType == WizardWorkflowType.CityWorksV72 ||
			m_wizardWorkflowType == WizardWorkflowType.CityWorksV71;

		/// <summary>
		/// A missing setting defaults to an empty string, so this is false unless the media catalog
		/// setting holds non-blank text.
		/// </summary>
		private bool CityWorksMediaCatalogIsFilled =>
			!string.IsNullOrWhiteSpace(Application.Configuration.GetFirstSettingString(
				"DatabaseConnectionCityWorks_MediaCatalog", string.Empty));

		public bool ActiveProjectModified { get; set; }

		/// <summary>
		/// Reports the outcome in three ways. An empty message with no warnings counts as success,
		/// and an empty message with warnings counts as a warning. Any non-empty message counts as
		/// an error, whatever warnings is.
		/// </summary>
		private void SetFinalMessage(string message, bool warnings) {

			if (InvokeRequired) {
				// When called off the UI thread, the call is queued with BeginInvoke and returns
				// at once without waiting for the report to run.
				BeginInvoke((MethodInvoker) delegate { SetFinalMessage(message, warnings); });
				return;
			}

			string actionFrom = string.Empty;
			bool isExport = false;
			bool isImport = false;
			// Any m_action other than the three listed leaves actionFrom empty, so the text reads
			// "Project was successfully ." "Transform" sets neither isImport nor isExport.
			switch (m_action) {
				case IMPORT:
					actionFrom = "imported";
					isImport = true;
					break;
				case EXPORT:
					actionFrom = "exported";
					isExport = true;
					break;
				case "Transform":
					actionFrom = "transformed";
					break;
			}
			// On the success path both loggers stay open; the warning and error paths close them.
			if (string.IsNullOrEmpty(message) && !warnings) {
				string txt = Translation.Txt(CLASS_NAME, "FinalSuccessfulMsg", "Project was successfully {0}.", actionFrom);
				WriteTextLineInErrorLogger(m_errorLogger, INFO, txt);
				WriteTextLineInErrorLogger(m_processLogger, INFO, txt);

				SetSuccessfulMessage();
				if (isImport) {
					SetPropertiesBtnFinish(true, false);
				}
				if (isExport) {
					// For exports, the folder that holds the export file is shown.
					DisplayFolder = Path.GetDirectoryName(m_fileName.ExportFilename);
					ShowDisplayFolder();
				}
			} else if (string.IsNullOrEmpty(message) & warnings) {
				string txt = Translation.Txt(CLASS_NAME, "FinalSuccessfulWarnMsg", "Project was successfully {0}, with warnings !", actionFrom);
				WriteTextLineInErrorLogger(m_errorLogger, WARNINGS, txt);
				WriteTextLineInErrorLogger(m_processLogger, WARNINGS, txt);

				// The loggers are closed only after the final warning line has been written.
				m_errorLogger.Close();
				m_processLogger.Close();

				SetWarningMessage();
				if (isImport) {
					SetPropertiesBtnFinish(true, false);
				}
				if (isExport) {
					DisplayFolder = Path.GetDirectoryName(m_fileName.ExportFilename);
					ShowDisplayFolder();
				}
			} else {
				string txt = Translation.Txt(CLASS_NAME, "FinalSuccessfulErrMsg", "Project wasn't successfully {0}.", actionFrom);

				// The specific message goes into each log before the generic failure text.
				WriteTextLineInErrorLogger(m_errorLogger, ERROR, message);
				WriteTextLineInErrorLogger(m_errorLogger, ERROR, txt);
				WriteTextLineInErrorLogger(m_processLogger, ERROR, message);
				WriteTextLineInErrorLogger(m_processLogger, ERROR, txt);

				m_errorLogger.Close();
				m_processLogger.Close();

				SetErrorsMessage();
				if (isImport) {
					SetPropertiesBtnFinish(true, false);
				}
				// This flag is set on every error outcome, whatever m_action is.
				m_ImportFinishedSuccessfullyWithErrors = true;
			}
		}

        /// <summary>
        /// Each edit pushes the raw text on as the database and project name.
        /// </summary>
        private void txtDbName_TextChanged(object sender, EventArgs e) {
            SetDatabaseAndProjectName(txtDbName.Text);
        }

        private void txtDbName_Validated(object sender, EventArgs e) {
            // Once validated, the text is made a valid file name and trimmed, then applied again.
            txtDbName.Text = V9FileStructure.GetValidFileName(txtDbName.Text).Trim();
            SetDatabaseAndProjectName(txtDbName.Text);
        }

		/// <summary>
		/// Type 0 logs to a fixed file name under DataRoot\Common\Protocols. Type 1 leaves the name
		/// empty, so Path.Combine returns the protocol folder itself as m_moduleLogFile.
		/// </summary>
		private void StartLogging(int type = 0) {
            string logFileName = string.Empty;
            string protocolPath = Path.Combine(Application.Environment.DataRoot, @"Common\Protocols");

            Type type_ = typeof(Wizard);
            Version assyVersion = Assembly.GetExecutingAssembly().GetName().Version;

			switch (type) {
                case 0: logFileName = "DataExchange_Module" + "_logfile" + ".log"; break;
                case 1: break;
			}

			m_moduleLogFile = Path.Combine(protocolPath, logFileName);

            //delete old log file
            if (File.Exists(m_moduleLogFile) && !IsFileLocked(m_moduleLogFile)) {
                File.Delete(m_moduleLogFile);
            }


			// The header blocks are written only when OpenWriter reports success; otherwise
			// nothing more is done here.
			if (m_errorLogger.OpenWriter(m_moduleLogFile, true)) {
				m_errorLogger.WriteContentInfo();
				m_errorLogger.WriteProgramInfo();
				m_errorLogger.WriteProcessInfo(type_.Namespace, type_.Module.ToString(), assyVersion.ToString(), "DataExchange");
			}
		}

        /// <summary>
        /// Tries to open the file for reading with no sharing allowed. Any IOException counts as
        /// locked, and FileNotFoundException is one, so a missing file also returns true. Other
        /// exceptions, such as UnauthorizedAccessException, are not caught and reach the caller.
        /// </summary>
        public static bool IsFileLocked(string fileName) {
            FileInfo file = new FileInfo(fileName);
            FileStream stream = null;
            try {
                stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (IOException) {
                //the file is unavailable because it is:
                //still being written to
                //or being processed by another thread
                //or does not exist (has already been processed)
                return true;
            }
            finally {
                // The stream is non-null only when the open succeeded, so it is closed on the
                // unlocked path only.
                stream?.Close();
            }
            return false;
        }

		private void StartProccessLogging() {
            string fileName = string.Empty;
            string protocolPath = Path.Combine(Application.Environment.DataRoot, @"Common\Protocols");
			Type type_ = typeof(Wizard);
			Version assyVersion = Assembly.GetExecutingAssembly().GetName().Version;

            // The name has the form {database}_DataExchange_{action}_{yyyyMMdd_HHmmss}.log. An
            // earlier file with the same name exists only for a run started in the same second.
            fileName = string.Format("{0}_{1}_{2}.{3}", m_fileName.DatabaseName, "DataExchange_" + m_action, DateTime.Now.ToString("yyyyMMdd_HHmmss"), "log");
			m_projectLogFile = Path.Combine(protocolPath, fileName);

            //delete old log file
            if (File.Exists(m_projectLogFile)) {
                File.Delete(m_projectLogFile);
            }


			// As in StartLogging, the header blocks are written only when OpenWriter returns true.
			if (m_processLogger.OpenWriter(m_projectLogFile, true)) {
				m_processLogger.WriteContentInfo();
				m_processLogger.WriteProgramInfo();
				m_processLogger.WriteProcessInfo(type_.Namespace, type_.Module.ToString(), assyVersion.ToString(), "DataExchange");
			}
		}
	}
}
