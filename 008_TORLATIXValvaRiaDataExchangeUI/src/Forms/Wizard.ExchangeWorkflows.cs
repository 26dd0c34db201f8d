/*
 * Runs the wizard's import and export workflows and the steps that follow them. An import takes
 * one of two paths. In the first, DataExchangeHandlerFactory picks a handler from the file's
 * schema type. In the second, the Pipelogix path, the code creates the project folder and the user
 * and meta databases, writes the data, and then either merges it into an existing project or
 * connects it to the system database. Both import paths call RunProjectScoring only while no error
 * message is recorded. The shared m_configInfo carries status text, the error message, warnings
 * and the running flag between steps, and SetFinalMessage reports the outcome from it. An export
 * picks a workflow type from the selected format and runs on a background task whose continuation
 * finalizes the wizard on the UI thread.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.BLL;
using TORLATIX.ValvaRia.DataExchange.BLL.Pipelogix;
using TORLATIX.ValvaRia.DataExchange.Database;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using Infragistics.Win.UltraWinTabControl;
using DataExchangeContext = TORLATIX.ValvaRia.DataExchange.Base.Infrastructure.DataExchangeContext;
using DataExchangeHandlerFactory = TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure.DataExchangeHandlerFactory;
using DataExchangeImportConfig = TORLATIX.ValvaRia.DataExchange.Base.Infrastructure.DataExchangeImportConfig;
using DataExchangeLogger = TORLATIX.ValvaRia.DataExchange.Base.Infrastructure.DataExchangeLogger;

namespace TORLATIX.ValvaRia.DataExchange.UI.Forms
{
	public partial class Wizard : WizardUI
	{
		/// <summary>
		/// Loads the section, node, inspection, observation and job tables of the current user
		/// database into an in-memory model, lets UpdatingUnitsHandler work on it, then saves the
		/// changes back through the same entity context.
		/// </summary>
		private void RunUpdatingUnitsAndFlowDirection()
		{
			// The connector is built from the wizard's user connection info with "WCUSER", and the
			// using block disposes the database when the update ends.
			using (var userDatabase = new UserDatabase(new DataConnector(new DataConnector(this.m_dbConnectionProperties.GetUserConnectorInfo()), "WCUSER", true), false))
			{
				var updatingUnitsHandler = new UpdatingUnitsHandler((DataExchange.Base.Infrastructure.DataExchangeHandler)null, new ImportDatabaseProvider());
				DataExchangeContext exchangeContext = new DataExchangeContext(String.Empty, null);
				
				// Prefers the first job of type TVI and otherwise takes any first job. First()
				// throws InvalidOperationException when the JOB or PROJECT table is empty.
				var job = userDatabase.Entity.JOB.FirstOrDefault(x => x.JOB_Type == "TVI") ?? userDatabase.Entity.JOB.First();
				var project = userDatabase.Entity.PROJECT.First();
				// Each default template comes from the job when set, else from the project's
				// default; .Value throws when both are null.
				exchangeContext.SetValvariaModel(new DataExchange.Base.Infrastructure.ValvariaModelImport
				{
					SectionInspections = userDatabase.Entity.SECINSP.ToList(),
					Sections = userDatabase.Entity.SECTION.ToList(),
					SectionObservations = userDatabase.Entity.SECOBS.ToList(),
					NodeInspections = userDatabase.Entity.NODINSP.ToList(),
					Nodes = userDatabase.Entity.NODE.ToList(),
					NodeObservations = userDatabase.Entity.NODOBS.ToList(),
					Jobs = userDatabase.Entity.JOB.ToList(),
					DefaultSecTemplateId = job.JOB_DefSectionTpl_REF ?? project.PRJ_DefTemplate_REF.Value,
					DefaultNodTemplateId = job.JOB_DefNodeTpl_REF ??  project.PRJ_DefTemplate_REF.Value
				});
				
				// The handler works on the loaded entities through the context; nothing reaches
				// the database until SaveChanges on the next line.
				updatingUnitsHandler.HandleRequest(exchangeContext);
				userDatabase.Entity.SaveChanges(false);
			}
		}

		/// <summary>
		/// Tells whether the file's schema type goes through the handler-based workflow. The first
		/// names are compared whole with EqualsCaseLess. The later ones are passed to
		/// ContainsCaseLess against the upper-cased name, so they act as fragments; the trailing
		/// space in "MACP ", "PACP " and "LACP " is part of the text searched for. DWAM150 is a
		/// member of this class used as it stands.
		/// </summary>
		public bool HasNewWorkflowImplementation()
		{
			var schemaName = this.m_fileName.SchemaType;
			return schemaName.EqualsCaseLess("WELLATOR")
				|| schemaName.EqualsCaseLess("HANSEN")
				|| schemaName.EqualsCaseLess("EXCEL")
				|| schemaName.EqualsCaseLess("INFONET")
				|| schemaName.EqualsCaseLess("INTERLIS_2")
				|| schemaName.EqualsCaseLess("INTERLIS_2020")
				|| schemaName.EqualsCaseLess("INTERLIS SIA405")
				|| schemaName.EqualsCaseLess("EN13508_STANDARD")
				|| schemaName.EqualsCaseLess("BEFDSS")
				|| schemaName.EqualsCaseLess("BEFDSS V2.0")
				|| schemaName.EqualsCaseLess("DANDAS 2.4.6")
				|| schemaName.EqualsCaseLess("DANDAS 2.5.2")
				|| schemaName.EqualsCaseLess("DANDAS 2.6")
				|| schemaName.EqualsCaseLess("GEMINI")
				|| schemaName.EqualsCaseLess("GEMINI 235/2018")
				|| schemaName.EqualsCaseLess("SUFRIB_21")
				|| schemaName.EqualsCaseLess("TV_31")
				|| schemaName.EqualsCaseLess("TV_40")
				|| schemaName.EqualsCaseLess("RIBX")
				|| schemaName.ContainsCaseLess("MIRACULIX")
				|| schemaName.ToUpperInvariant().ContainsCaseLess("ISYBAU 0196")
				|| schemaName.ToUpperInvariant().ContainsCaseLess("ISYBAU 0601")
				|| schemaName.ToUpperInvariant().ContainsCaseLess("ISYBAU 2006")
				|| schemaName.ToUpperInvariant().ContainsCaseLess("ISYBAU 2013")
				|| schemaName.ToUpperInvariant().ContainsCaseLess("ISYBAU 2017")
				|| schemaName.ToUpperInvariant().ContainsCaseLess("MACP ")
				|| schemaName.ToUpperInvariant().ContainsCaseLess("PACP ")
				|| schemaName.ToUpperInvariant().ContainsCaseLess("LACP ")
				|| schemaName.ToUpperInvariant().ContainsCaseLess("INFOR")
				|| schemaName.ToUpperInvariant().ContainsCaseLess(DWAM150);
		}


		/// <summary>
		/// Scores the imported project only when five conditions hold: scoring after import is
		/// enabled, the license is in one of the two production modes, the RatingGrading module
		/// checks out OK, LoginModule grants a session number above zero, and the import is not
		/// merging into another project. Each failed condition simply returns.
		/// </summary>
		private void RunProjectScoring()
		{
			if (!this._uiConfig.ScoringAfterImport)
			{
				return;
			}

			if (ValvaRiaCommon.Application.Environment.CurrentLicense.KeyMode != LicMode.Production_With_Encryption &&
			    ValvaRiaCommon.Application.Environment.CurrentLicense.KeyMode != LicMode.Production_Without_Encryption)
			{
				return;
			}

			var licResult = ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.RatingGrading);
			if (licResult.Value != LicResult.OK)
			{
				return;
			}

			int num = ValvaRiaCommon.Application.Environment.CurrentLicense.LoginModule(Modules.RatingGrading);
			if (num <= 0)
			{
				return;
			}

			if (this.MergeProjects)
			{
				return;
			}

			// The same status text goes to both loggers and the status bar before scoring, and is
			// cleared again afterwards.
			this.m_configInfo.Status = Translation.Txt(CLASS_NAME, "lblImpDataUpdateScoring", "Scoring");
			WriteTextLineInErrorLogger(this.m_errorLogger, "INFO", this.m_configInfo.Status);
			WriteTextLineInErrorLogger(this.m_processLogger, "INFO", this.m_configInfo.Status);
			base.UpdateStatusText(this.m_configInfo.Status);
			new ActionOnDatabase().RunScoring(this.m_configInfo, this.m_dbConnectionProperties, this.m_errorLogger,
				new Action<string>(base.UpdateStatusText));
			this.m_configInfo.Status = String.Empty;
			base.UpdateStatusText(this.m_configInfo.Status);
			// The session number from LoginModule is handed back here once RunScoring has
			// returned.
			ValvaRiaCommon.Application.Environment.CurrentLicense.LogoutSession(num);
		}

		/// <summary>
		/// Runs an import through the handler that the factory picks for the file's schema type.
		/// Exceptions are logged and become the error message only if none is set yet, so the first
		/// recorded error is the one reported.
		/// </summary>
		private void RunDataExchangeImportWorkflow(DataExchangeImportConfig exchangeConfig)
		{
			DataExchangeContext context = null;
			try
			{
				var factory = new DataExchangeHandlerFactory();
				context = factory.GetImportContext(this.m_fileName.SchemaType, exchangeConfig);
				if (context == null)
				{
					// A null context means the factory has no import setup for this schema type;
					// throwing sends this case through the same catch and finally as any other
					// failure.
					throw new Exception("Exchange context was not initialized!");
				}

				// The handler is looked up by the context's StandardName, not by the schema type.
				// EstimateRequest runs before the progress event is subscribed and the loggers are
				// set, so progress raised during it does not reach
				// OnDataExchangeWorkflowProgressUpdated.
				var handler = factory.GetImportHandler(context.StandardName);
				handler.EstimateRequest(context);
				context.ProgressInfo.ProgressUpdated += OnDataExchangeWorkflowProgressUpdated;
				context.Logger = new DataExchangeLogger(this.m_errorLogger);
				context.ProcessLogger = new DataExchangeLogger(this.m_processLogger);

				handler.HandleRequest(context);

				// OR-ing keeps warnings flagged earlier. Scoring follows only when no error
				// message was recorded.
				this.m_configInfo.Warnings |= context.AreWarnings;
				if (string.IsNullOrEmpty(this.m_configInfo.ErrorMessage))
				{
					this.RunProjectScoring();
				}
			}
			catch (Exception ex)
			{
				_logger.Exception(ex, "");

				if (string.IsNullOrEmpty(this.m_configInfo.ErrorMessage))
				{
					this.m_configInfo.ErrorMessage = ex.Message;
				}
			}
			finally
			{
				// Runs on success and failure alike: it clears the running flag, shows the final
				// message, and queues SpreadProjectImportFinishedMessage on the UI thread with
				// BeginInvoke, which does not wait for it to run.
				this.m_configInfo.IsRunning = false;
				this.SetFinalMessage(this.m_configInfo.ErrorMessage, this.m_configInfo.Warnings);
				this.BeginInvoke((MethodInvoker)delegate
				{
					this.SpreadProjectImportFinishedMessage();
				});
				// Without a context nothing was subscribed, so both the unsubscribe and the
				// clearing of the user connector info are skipped. Unsubscribing stops the context
				// from keeping a reference to this form.
				if (context != null)
				{
					context.ProgressInfo.ProgressUpdated -= OnDataExchangeWorkflowProgressUpdated;
					exchangeConfig.DatabaseConnection.GetUserConnectorInfo().Clear();
				}
			}
		}

		/// <summary>
		/// Setting DialogResult after the base handler closes the form when it is shown modally and
		/// returns OK to the caller.
		/// </summary>
		protected override void btnFinish_Click(object sender, EventArgs e)
		{
			base.btnFinish_Click(sender, e);
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// May be called from worker threads. Invoke re-runs the method synchronously on the UI
		/// thread, and the return keeps the calling thread away from the controls.
		/// </summary>
		private void EnableNextButton()
		{
			if (this.InvokeRequired)
			{
				this.Invoke((MethodInvoker)delegate
				{
					this.EnableNextButton();
				});
				return;
			}
			this.m_panSummaryOnLoaded = false;
			base.SetPropertiesBtnNext(true, true, false);
			base.SetPropertiesBtnBack(true, false);
		}

		/// <summary>
		/// Imports with the Pipelogix importer as a chain of steps, each guarded by an empty error
		/// message in m_configInfo. Once a step leaves an error set, the remaining steps are
		/// skipped and the failure branch at the end runs. The status set after each step names the
		/// next one; for example, after the user database is created the status reads Create Meta
		/// database for Import.
		/// </summary>
		private void RunDataImportWorkflowPipelogix()
		{
			bool flag = false;
			Cursor.Current = Cursors.WaitCursor;
			WriteTextLineInErrorLogger(this.m_errorLogger, "INFO", " !-- Import Workflow -----------------------------------------");
			WriteTextLineInErrorLogger(this.m_processLogger, "INFO", " !-- Import Workflow -----------------------------------------");

			// A preset meta database sets flag. The meta database is then not created below, and
			// the flag is passed on to the importer.
			if (!string.IsNullOrEmpty(UISettings.Current.Presets_MetaDatabase))
			{
				flag = true;
			}

			if (string.IsNullOrEmpty(this.m_configInfo.ErrorMessage))
			{
				this.m_configInfo.Status = String.Empty;
				base.UpdateStatusText(Translation.Txt(CLASS_NAME,"StartMessage","Start import workflow"));
				if (string.IsNullOrEmpty(this.m_configInfo.ErrorMessage))
				{
					this.m_configInfo.Status = Translation.Txt(CLASS_NAME, "lblImpCrePrjPath", "Create Project Path {0}",
					this.m_fileName.DatabaseName);
					WriteTextLineInErrorLogger(this.m_errorLogger, "INFO", this.m_configInfo.Status);
					WriteTextLineInErrorLogger(this.m_processLogger, "INFO", this.m_configInfo.Status);
					base.UpdateStatusText(this.m_configInfo.Status);
				}
				WriteTextLineInErrorLogger(this.m_errorLogger, "INFO","After Preparation");
				if (string.IsNullOrEmpty(this.m_configInfo.ErrorMessage))
				{
					new DirectoryPath(this.m_configInfo).CreateProjectPath(this.m_fileName.DatabaseName);
					this.m_configInfo.Status = Translation.Txt(CLASS_NAME, "lblImpCopyFiles",
						"Copy media files to path {0}",
						Path.Combine(this.m_configInfo.ProjectPathSuperior, this.m_fileName.DatabaseName));
					WriteTextLineInErrorLogger(this.m_errorLogger, "INFO", this.m_configInfo.Status);
					WriteTextLineInErrorLogger(this.m_processLogger, "INFO", this.m_configInfo.Status);
					base.UpdateStatusText(this.m_configInfo.Status);
				}
				if (string.IsNullOrEmpty(this.m_configInfo.ErrorMessage))
				{
					this.m_configInfo.Status = Translation.Txt(CLASS_NAME, "lblImpCreUserDb", "Create User database for Import");
					WriteTextLineInErrorLogger(this.m_errorLogger, "INFO", this.m_configInfo.Status);
					WriteTextLineInErrorLogger(this.m_processLogger, "INFO", this.m_configInfo.Status);
					base.UpdateStatusText(this.m_configInfo.Status);
				}
				WriteTextLineInErrorLogger(this.m_errorLogger, "INFO","After CreateProjectPath");
				if (string.IsNullOrEmpty(this.m_configInfo.ErrorMessage))
				{
					new ActionOnDatabase().RunCreateUserDatabase(this.m_configInfo, this.m_dbConnectionProperties);
					this.m_configInfo.Status = Translation.Txt(CLASS_NAME, "lblImpCreMetaDb", "Create Meta database for Import");
					WriteTextLineInErrorLogger(this.m_errorLogger, "INFO", this.m_configInfo.Status);
					WriteTextLineInErrorLogger(this.m_processLogger, "INFO", this.m_configInfo.Status);
					base.UpdateStatusText(this.m_configInfo.Status);
				}
				WriteTextLineInErrorLogger(this.m_errorLogger, "INFO","After Run Create User Database");
				if (string.IsNullOrEmpty(this.m_configInfo.ErrorMessage) && !flag)
				{
					new ActionOnDatabase().RunCreateMetaDatabase(this.m_configInfo, this.m_dbConnectionProperties);
					this.m_configInfo.Status = Translation.Txt(CLASS_NAME, "lblImpDataInDb", "Import data into the database");
					WriteTextLineInErrorLogger(this.m_errorLogger, "INFO", this.m_configInfo.Status);
					WriteTextLineInErrorLogger(this.m_processLogger, "INFO", this.m_configInfo.Status);
					base.UpdateStatusText(this.m_configInfo.Status);
				}
				WriteTextLineInErrorLogger(this.m_errorLogger, "INFO","After Run Create Meta Database");
				if (string.IsNullOrEmpty(this.m_configInfo.ErrorMessage))
				{
					// Writes the file's data into the database; NotifyAboutSectionImport forwards
					// the importer's progress text to the status bar.
					new PipeLogixImporter().WriteUserDataSetIntoTheDatabase(this.m_fileName, this.m_dbConnectionProperties, this.m_errorLogger,
						this.m_configInfo, flag, true,
						new NotifyAboutSectionImport(base.UpdateStatusText));
					this.m_configInfo.Status = Translation.Txt(CLASS_NAME, "lblImpDataUpdateVirutalFields", "Update Virtual fields in the database");
					base.UpdateStatusText(this.m_configInfo.Status);
				}
				WriteTextLineInErrorLogger(this.m_errorLogger, "INFO","After Writing");
				if (string.IsNullOrEmpty(this.m_configInfo.ErrorMessage))
				{
					RunProjectScoring();
				}
				if (string.IsNullOrEmpty(this.m_configInfo.ErrorMessage) && !string.IsNullOrEmpty(this.m_configInfo.ErrorMessage))
				{
					WriteTextLineInErrorLogger(this.m_errorLogger, "ERROR", this.m_configInfo.ErrorMessage);
					this.m_configInfo.ErrorMessage = String.Empty;
				}
				// Three outcomes follow: merge into an existing project, register the new project,
				// or report failure. The failure branch runs whenever an error message is set,
				// whether or not merging was requested.
				if (this.MergeProjects && string.IsNullOrEmpty(this.m_configInfo.ErrorMessage))
				{
					try
					{
						base.UpdateStatusText(Translation.Txt(CLASS_NAME,"msgMerging","Merging data..."));
						// The target project is found by the GUID chosen in the wizard, and the
						// imported user database is merged into that project's connection.
						ProjectDir targetProject = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase.FindProjectDirByPK(this.TargetProjectToMergeGuid);
						new ImportMergerWrapper(this.m_externalMerger, this.m_dbConnectionProperties.GetUserConnectorInfo(), targetProject.GetConnection())
							.MergeProjects(MergerStatus, MergerMessage);
					}
					catch (Exception ex)
					{
						// The error goes to both loggers and is then rethrown; the finally block
						// below still runs before it leaves this method.
						WriteTextLineInErrorLogger(this.m_errorLogger, "ERROR", ex.Message);
						WriteTextLineInErrorLogger(this.m_processLogger, "ERROR", ex.Message);
						throw;
					}
					finally
					{
						// Whether or not the merge succeeded, the imported user database and its
						// folder (ProjectPathSuperior combined with WcuserKey) are removed,
						// leaving only the target project.
						new ActionOnDatabase().DeleteUserDatabase(this.m_dbConnectionProperties, this.m_errorLogger);
						string path = Path.Combine(this.m_configInfo.ProjectPathSuperior, this.m_dbConnectionProperties.WcuserKey);
						if (Directory.Exists(path))
						{
							Directory.Delete(path, true);
						}
					}
				}

				else if (string.IsNullOrEmpty(this.m_configInfo.ErrorMessage))
				{
					this.m_configInfo.Status = Translation.Txt(CLASS_NAME, "lblImpConDbToWcS", "Connect the project database to the WCSYS database");
					WriteTextLineInErrorLogger(this.m_errorLogger, "INFO", this.m_configInfo.Status);
					WriteTextLineInErrorLogger(this.m_processLogger, "INFO", this.m_configInfo.Status);
					this.m_configInfo.IsRunning = false;
					// Registers the new project database in the system database.
					new ActionOnDatabase().RunAddConnectDatabase(this.m_configInfo, this.m_fileName, this.m_dbConnectionProperties);
					base.UpdateStatusText(this.m_configInfo.Status);
					string text = String.Empty;
					// When Validation is false, a note that the data were not validated is
					// appended to the success message.
					if (!this.m_configInfo.Validation)
					{
						text = Translation.Txt(CLASS_NAME, "MsgDataValidated","The imported data have not been validated!");
					}
					// Placeholders: {0} is the file's ImportMessage, {1} the source file, {3} the
					// database name and {5} the validation note; {2} and {4} are line breaks.
					this.m_configInfo.ImportMessage = Translation.Txt(CLASS_NAME,"lblImpSuccesImport", "{0} data from '{1}'{2} have been imported successfully'{3}'. {4}{5}",
						new object[]
						{
							this.m_fileName.ImportMessage,
							this.m_fileName.OpenFilename,
							Environment.NewLine,
							this.m_fileName.DatabaseName,
							Environment.NewLine,
							text
						});
					WriteTextLineInErrorLogger(this.m_errorLogger, "INFO", this.m_configInfo.ImportMessage);
					WriteTextLineInErrorLogger(this.m_processLogger, "INFO", this.m_configInfo.ImportMessage);
					new ActionOnDatabase().WriteMessageIntoProjectHistory(this.m_configInfo, this.m_dbConnectionProperties);
				}
				else
				{
					// The earlier error is appended after the file and database names. The partly
					// built user database and its folder are then removed, as in the merge branch.
					this.m_configInfo.ErrorMessage = Translation.Txt(CLASS_NAME,
						"lblImpInvalidImport",
						"The data from '{0}' couldn't be imported into the database{1}{2}. {3}{4}",
						this.m_fileName.OpenFilename,
						Environment.NewLine,
						this.m_fileName.DatabaseName,
						Environment.NewLine,
						this.m_configInfo.ErrorMessage
						);
					WriteTextLineInErrorLogger(this.m_errorLogger, "ERROR", this.m_configInfo.ErrorMessage);
					WriteTextLineInErrorLogger(this.m_processLogger, "ERROR", this.m_configInfo.ErrorMessage);
					new ActionOnDatabase().DeleteUserDatabase(this.m_dbConnectionProperties, this.m_errorLogger);
					string path = Path.Combine(this.m_configInfo.ProjectPathSuperior, this.m_dbConnectionProperties.WcuserKey);
					if (Directory.Exists(path))
					{
						Directory.Delete(path, true);
					}
				}
			}
			// Reached on every path that does not throw; clears the running flag and shows the
			// final result.
			this.m_configInfo.IsRunning = false;
			this.SetFinalMessage(this.m_configInfo.ErrorMessage, this.m_configInfo.Warnings);
		}

		/// <summary>
		/// Prepares and starts an export. The upper-cased text of the selected format picks the
		/// workflow type, and any value not listed leaves m_wizardWorkflowType as it was.
		/// </summary>
		private void RunDataExportWorkflow()
		{
			Cursor.Current = Cursors.WaitCursor;
			// Creates the export file's folder when missing; Directory.CreateDirectory also
			// creates any missing parent folders.
			this.m_fileName.ProjectPath = this.m_dbConnectionProperties.WcuserPath;
			string directoryName = Path.GetDirectoryName(this.m_fileName.ExportFilename);
			if (!Directory.Exists(directoryName))
			{
				Directory.CreateDirectory(directoryName);
			}
			string text = this.cmbFormatType.SelectedValue.ToString().ToUpperInvariant();
			switch (text)
			{
				// WRC 4 only switches the output encoding to UTF-8 and keeps the current workflow
				// type.
				case "WRC 4":
					this.m_configInfo.Encode = Encoding.UTF8;
					break;

				case "WELLATOR":
					this.m_wizardWorkflowType = WizardWorkflowType.Export_WELLATOR;
					break;

				case "SUFRIB_21":
					this.m_wizardWorkflowType = WizardWorkflowType.Export_SUFRIB;
					break;

				case "RIBX":
					this.m_wizardWorkflowType = WizardWorkflowType.Export_RIBX;
					break;

				case "INFONET":
					this.m_wizardWorkflowType = WizardWorkflowType.Export_INFONET;
					break;

				case "INTERLIS SIA405":
					this.m_wizardWorkflowType = WizardWorkflowType.Export_SIA405;
					break;

				case "INTERLIS_2":
					this.m_wizardWorkflowType = WizardWorkflowType.Export_INTERLIS;
					break;

				case "INTERLIS_2020":
					this.m_wizardWorkflowType = WizardWorkflowType.Export_INTERLIS2020;
					break;

				case "EN13508_STANDARD":
					this.m_wizardWorkflowType = WizardWorkflowType.Export_EN13508;
					break;

				case "ISYBAU 2006":
					this.m_wizardWorkflowType = WizardWorkflowType.Export_ISYBAU2006;
					break;

				case "ISYBAU 2013":
					this.m_wizardWorkflowType = WizardWorkflowType.Export_ISYBAU2013;
					break;

				case "ISYBAU 2017":
					this.m_wizardWorkflowType = WizardWorkflowType.Export_ISYBAU2017;
					break;

				case "ISYBAU 0196":
					this.m_wizardWorkflowType = WizardWorkflowType.Export_ISYBAU1996;
					break;

				case "PACP / LACP / MACP 7.0":
					this.m_wizardWorkflowType = WizardWorkflowType.Export_PACP7;
					break;

				case "PACP / LACP / MACP 6.0":
					this.m_wizardWorkflowType = WizardWorkflowType.Export_PACP6;
					break;

				case "PACP / LACP / MACP 4.4":
					this.m_wizardWorkflowType = WizardWorkflowType.Export_PACP4_4;
					break;

				case "PACP / MACP 4.2":
					this.m_wizardWorkflowType = WizardWorkflowType.Export_PACP4_2;
					break;

				case "BEFDSS":
					this.m_wizardWorkflowType = WizardWorkflowType.Export_BEFDSS;
					break;

				case "BEFDSS V2.0":
					this.m_wizardWorkflowType = WizardWorkflowType.Export_BEFDSS_2_0;
					break;

				case "GEMINI":
					this.m_wizardWorkflowType = WizardWorkflowType.Export_Gemini_2014;
					break;

				case "GEMINI 235/2018":
					this.m_wizardWorkflowType = WizardWorkflowType.Export_Gemini_2018;
					break;

				case "DWA M-150":
					this.m_wizardWorkflowType = WizardWorkflowType.Export_DWAM150;
					break;

				case "HANSEN":
					this.m_wizardWorkflowType = WizardWorkflowType.Export_Hansen;
					break;
				case "DALTAREL":
					this.m_wizardWorkflowType = WizardWorkflowType.Export_Daltarel;
					break;
				case "TV_31":
					this.m_wizardWorkflowType = WizardWorkflowType.Export_TV31;
					break;
				case "TV_40":
					this.m_wizardWorkflowType = WizardWorkflowType.Export_TV40;
					break;
				case "NZPIM3 MOATA":
					this.m_wizardWorkflowType = WizardWorkflowType.Export_NZPIM3;
					break;
				case "NZPIM4 MOATA":
					this.m_wizardWorkflowType = WizardWorkflowType.Export_NZPIM4;
					break;

				case "DANDAS 2.4.6":
					this.m_wizardWorkflowType = WizardWorkflowType.Export_DANDAS246;
					break;

				case "DANDAS 2.5.2":
					this.m_wizardWorkflowType = WizardWorkflowType.Export_DANDAS252;
					break;

				case "DANDAS 2.6":
					this.m_wizardWorkflowType = WizardWorkflowType.Export_DANDAS26;
					break;
			}

			// The relative media path option is read only when media files come from the source
			// project.
			UpdateConfigMediaFilesSettings();
			if (m_configInfo.MediaFilesSettings == MediaFilesOptions.FromSourceProject)
			{
				m_configInfo.UseRelativeMediaFilesPath = radioSkipMediaRelativePath.Checked;
			}
			// The step list is disabled before the task starts and stays so until
			// FinalizeImportExportWorkflow runs after the task.
			this.DisableStepsListBox();
			// The task is kept in m_activeExportImportTask. The new and the older workflows share
			// one reporting path: an exception replaces the message with its own text and reports
			// no warnings.
			this.m_activeExportImportTask = Task.Factory.StartNew(delegate
			{
				try
				{
					if (this.IsNewExportWorkflowType())
					{
						RunDataExchangeExportWorkflow();
					}
					else
					{
						RunOldExportWorkflow();
					}

					SetFinalMessage(m_configInfo.ErrorMessage, m_configInfo.Warnings);
				}
				catch (Exception ex)
				{
					_logger.Exception(ex, "");

					SetFinalMessage(ex.Message, false);
				}
				finally
				{
					// An empty m_finishText after the try means no final message was produced, so
					// the one from m_configInfo is shown.
					if (string.IsNullOrEmpty(m_finishText))
					{
						SetFinalMessage(m_configInfo.ErrorMessage, m_configInfo.Warnings);
					}
				}
			}).ContinueWith(delegate (Task x)
			{
				// The continuation runs on the synchronization context captured when this method
				// runs, so the method must be called from the UI thread;
				// FromCurrentSynchronizationContext throws InvalidOperationException when there is
				// no current context.
				FinalizeImportExportWorkflow();
			}, TaskScheduler.FromCurrentSynchronizationContext());
		}

	}
}
