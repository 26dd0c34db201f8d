/*
 * Validates grid row models (sections, laterals, nodes) against XML rule sets and shows the
 * outcome as an icon and tooltip in each row's Validation cell and on a form's validation panel.
 * All state is static: a cache of results per row Id with revalidation and panel-update flags, a
 * queue of pending requests, the last loaded rule definition and the token source of the running
 * pass. Rows are enqueued as grids are shown or refreshed, and StartBackgroundValidation drains
 * the queue one object at a time on the thread pool, writing each result back on the caller's
 * synchronization context. Clicks and a function key validate synchronously instead, and marking,
 * pausing or clearing cancels the running pass and empties the queue.
 */
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Section;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.Model;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataValidator.BelleRen;
using TORLATIX.ValvaRia.Standards;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ValvaRia.SharedResources;

namespace TORLATIX.App.ValvaRia.VX.Helpers
{
	internal class ValidationHelper
	{
		/// <summary>
		/// Key passed to Translation.Msg so the three UI strings below are looked up under this
		/// class.
		/// </summary>
		private const string CLASS_NAME_ValidationHelper = "TORLATIX.App.ValvaRia.VX.Helpers.ValidationHelper"; // namespace + class

		/// <summary>
		/// Directory searched for Validation_*.xml rule files and joined with a user-selected
		/// validator name.
		/// </summary>
		private static readonly string _validatorPath = Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, "Common", "DataValidator");
		private static readonly string _errorText = Translation.Msg(CLASS_NAME_ValidationHelper, "ValidationHelper_ErrorText", "Errors");
		private static readonly string _warningText = Translation.Msg(CLASS_NAME_ValidationHelper, "ValidationHelper_WarningText", "Warnings");
		private static readonly string _missingValidationFileText = Translation.Msg(CLASS_NAME_ValidationHelper, "ValidationHelper_MissingValidationFileText", "Missing validation file");

		/// <summary>
		/// Cache keyed by row model Id; entries are only removed all at once by
		/// ClearValidationHelper and are otherwise flagged RecalculateValidation instead of being
		/// dropped.
		/// </summary>
		private static Dictionary<Guid, ValidationResultInfo> _validationResults = new Dictionary<Guid, ValidationResultInfo>();
		/// <summary>
		/// Pending requests; EnqueueValidation skips a request already present according to
		/// Contains, which uses ValidationData's equality.
		/// </summary>
		private static Queue<ValidationData> _queueOfDemandedValidations = new Queue<ValidationData>();
		/// <summary>
		/// Allows one background pass at a time; a second StartBackgroundValidation call waits
		/// until the running one releases it in its finally block.
		/// </summary>
		private static SemaphoreSlim _startValidationSemaphore = new SemaphoreSlim(1);
		/// <summary>
		/// Last loaded rule definition, reused by GetDefinition while the file path and its last
		/// write time stay the same.
		/// </summary>
		private static Definition _definition;
		/// <summary>
		/// Non-null only while a background pass runs; CancelPendingBackgroundWork cancels through
		/// it.
		/// </summary>
		private static CancellationTokenSource _cancellationTokenSource;
		private static ILogger _logger = Logger.Get<ValidationHelper>(VXComponent.BackgroundWorker);

		/// <summary>
		/// Shows the cached results for the cell's row on the matching form's panel and brings the
		/// panel to the front; it never starts a validation.
		/// </summary>
		internal static void SendValidationResultsToPanel(UltraGridCell cell)
		{
			if (cell.Row.ListObject is IBaseGridRowModel rowModel)
			{
				// Rows that have never been validated have no cached entry and are skipped.
				if (_validationResults.ContainsKey(rowModel.Id))
				{
					ShowResultsOnValidationPanel(_validationResults[rowModel.Id].Results, true, _validationResults[rowModel.Id].AssetType);
				}
			}
			else
			{
				_logger.Debug($"Row model is not: {typeof(IBaseGridRowModel)}");
			}
		}

		internal static void RefreshValidationQueue(RowsCollection rows)
		{
			// Only the first row is checked for a Validation cell; an empty collection passes this
			// check and the loop below then does nothing.
			if (rows.FirstOrDefault() is UltraGridRow firstRow && !firstRow.Cells.Exists("Validation"))
			{
				// we are on other pages where Validation column does not exist, do not refresh validation
				return;
			}
			for (int i = 0; i < rows.Count; i++)
			{
				// Rows whose ListObject is not an EditModelBase arrive as null and are only
				// logged.
				AddToUnvalidatedToQueue(rows[i].ListObject as EditModelBase, rows[i].Cells["Validation"]);
			}
			_logger.Info($"Refreshing background validation... items: {_queueOfDemandedValidations.Count}");
		}

		internal static void RefreshValidationQueueOnAllTabs()
		{
			// Flags every cached result stale and cancels the running pass first, so each grid
			// re-enqueues all its rows; forms other than the three grid forms are ignored.
			MarkToRevalidateAll();
			FormBase.All.ForEach(form =>
			{
				switch (form)
				{
					case SectionForm sectionForm:
						ValidationHelper.RefreshValidationQueue(sectionForm.Grid.Rows);
						break;
					case LSForm lsForm:
						ValidationHelper.RefreshValidationQueue(lsForm.Grid.Rows);
						break;
					case NodeForm nodeForm:
						ValidationHelper.RefreshValidationQueue(nodeForm.Grid.Rows);
						break;
				}
			});
			_logger.Info($"Refreshing background validation on all tabs...");
		}

		private static void AddToUnvalidatedToQueue(EditModelBase rowModel, UltraGridCell cell)
		{
			if (rowModel == null)
			{
				_logger.Debug("Row model is null");
				return;
			}
			// Enqueues rows that were never validated or are flagged stale; fresh cached results
			// are left alone and the cell is not touched.
			if (!_validationResults.ContainsKey(rowModel.Id) || _validationResults[rowModel.Id].RecalculateValidation)
			{
				EnqueueValidation(rowModel, cell);
			}
		}

		/// <summary>
		/// Sets the validation cell to "?" icon, enqueues the validation for background processing and returns immediately.
		/// The results will be filled in via <see cref="StartBackgroundValidation"/>. If the results are already available (not marked for revalidation), writes the cached validation to the cell.
		/// </summary>
		internal static void ShowValidationOrAddToQueue(EditModelBase rowModel, UltraGridCell cell)
		{
			if (rowModel == null)
			{
				_logger.Debug("Row model is null");
				return;
			}
			if (_validationResults.ContainsKey(rowModel.Id) && !_validationResults[rowModel.Id].RecalculateValidation)
			{
				WriteToGridCell(cell, _validationResults[rowModel.Id].Results);
			}
			else
			{
				// The unknown icon stays until the background pass writes a result, and is put
				// back if that pass is cancelled.
				cell.Value = GetValidationUnknownIcon();
				EnqueueValidation(rowModel, cell);
			}
		}

		/// <summary>
		/// Called when clicking the validation cell. Validates the object synchronously (grid-cell workflow) unless cached results exist.
		/// Writes sub-results to validation level grid and shows the results on validation panel.
		/// Queues the the object mouse click validation so it can be combined with already enqueued objects for background validation.
		/// </summary>
		internal static void ShowValidationResults(EditModelBase rowModel, UltraGridCell cell)
		{
			if (rowModel == null)
			{
				_logger.Debug($"Row model is null");
				return;
			}
			if (_validationResults.ContainsKey(rowModel.Id) && !_validationResults[rowModel.Id].RecalculateValidation)
			{
				WriteToGridCell(cell, _validationResults[rowModel.Id].Results);
			}
			else
			{
				// Runs on the calling thread without a cancellation token, so the caller is
				// blocked until the rule set finishes.
				var results = ValidateObjectPrivate(rowModel, cell);
				// The validation data is built a second time only to derive the asset type; a null
				// result from a missing rule file is cached like any other.
				StoreValidationResults(rowModel.Id, results, GetAssetType(PrepareValidationData(rowModel, cell)));
				WriteToGridCell(cell, results);
				// UpdateResultsPanel is set only by MarkToRevalidate, from whether the validation
				// pane was visible; a new entry keeps its default.
				if (_validationResults[rowModel.Id].UpdateResultsPanel)
				{
					ShowResultsOnValidationPanel(results, false, _validationResults[rowModel.Id].AssetType);
				}
			}
		}

		/// <summary>
		/// Main workhorse method that goes through the queue of unvalidated objects and validates them.
		/// Queued validations, enqueued by navigating the grid may be interrupted by clicking on the validation cells on the grid.
		/// If these validation requests come in the same queue we miss the results on the cell. This way we can properly serve our end users.
		/// </summary>
		internal async static Task StartBackgroundValidation()
		{
			_logger.Info($"Starting background validation... items to validate: {_queueOfDemandedValidations.Count}");

			// Concurrent calls are serialised here; each creates its own token source only after
			// the previous pass has released the semaphore.
			await _startValidationSemaphore.WaitAsync();

			// Initialize the token source for the current session of validation.
			_cancellationTokenSource = new CancellationTokenSource();

			try
			{
			// The loop also ends when PauseBackgroundValidation, MarkToRevalidateAll or
			// ClearValidationHelper cancel the token; those calls clear the queue as well.
			while (_queueOfDemandedValidations.Count > 0 && !_cancellationTokenSource.Token.IsCancellationRequested)
			{
				ValidationData validationWork = _queueOfDemandedValidations.Dequeue();
				// Each object is awaited before the next is dequeued, so at most one validation
				// runs in the background at a time.
				await Task.Run(() =>
				{
					return ValidateSingleObject(validationWork, _cancellationTokenSource.Token);
				}, _cancellationTokenSource.Token)
					.ContinueWith((task) =>
					{
						switch (task.Status)
						{
							case TaskStatus.RanToCompletion:
								// A result arriving after cancellation is not cached, but an older
								// cached result for the same row is still written to the cell
								// below.
								if (!_cancellationTokenSource.Token.IsCancellationRequested)
								{
									StoreValidationResults(validationWork.ObjectToValidate, task.Result, GetAssetType(validationWork));
								}
								if (_validationResults.ContainsKey(validationWork.ObjectToValidate))
								{
									DatasetResult results = _validationResults[validationWork.ObjectToValidate].Results;
									ValidationHelper.WriteToGridCell(validationWork.TargetCell, results);

									if (_validationResults[validationWork.ObjectToValidate].UpdateResultsPanel)
									{
										ValidationHelper.ShowResultsOnValidationPanel(results, false, _validationResults[validationWork.ObjectToValidate].AssetType);
									}
								}
								break;
							// Canceled is reached when the token is set before the work starts or
							// when the work throws on that same token; the cell falls back to the
							// unknown icon.
							case TaskStatus.Canceled:
								_logger.Debug($"Validation task canceled for: {validationWork.ObjectToValidate}");
								ValidationHelper.WriteToGridCell(validationWork.TargetCell, null, true);
								break;
							case TaskStatus.Faulted:
								_logger.Exception(task.Exception, $"Validation task faulted for: {validationWork.ObjectToValidate}");
								// Any other exception shows the gray rule-set-error icon with the
								// missing-file tooltip, because WriteToGridCell treats null
								// results that way.
								ValidationHelper.WriteToGridCell(validationWork.TargetCell, null);
								break;
						}
					}, TaskScheduler.FromCurrentSynchronizationContext());
			}
			}
			finally
			{
				// Disposing and nulling the source on every exit, including an exception from a
				// continuation, lets CancelPendingBackgroundWork see that no pass is running.
				_cancellationTokenSource.Dispose();
				_cancellationTokenSource = null;
				_startValidationSemaphore.Release();
			}
			_logger.Debug("The queue of objects for validation is empty, validation has been completed");
		}

		/// <summary>
		/// Maps the kind flags to the NODE, LAT or SEC key understood by GetTargetForm(string);
		/// null means that no panel is found.
		/// </summary>
		private static string GetAssetType(ValidationData validationWork)
		{
			if (validationWork.IsNode)
				return "NODE";
			if (validationWork.IsLateral)
				return "LAT";
			if (validationWork.IsSection)
				return "SEC";
			return null;
		}

		private static void CancelPendingBackgroundWork()
		{
			if (_cancellationTokenSource != null && !_cancellationTokenSource.IsCancellationRequested)
			{
				_cancellationTokenSource.Cancel();
			}
		}

		internal static void ClearValidationHelper()
		{
			CancelPendingBackgroundWork();
			// Besides cancelling, drops all cached results and the loaded definition, so the next
			// validation reloads the rule file.
			_validationResults.Clear();
			_queueOfDemandedValidations.Clear();
			_definition = null;
		}

		internal static void PauseBackgroundValidation()
		{
			_logger.Info("Pausing background validation...");
			CancelPendingBackgroundWork();
			// Cancelling alone leaves the queue filled; clearing it stops a following
			// StartBackgroundValidation from picking up old requests.
			_queueOfDemandedValidations.Clear();
		}

		internal static void MarkToRevalidateAll()
		{
			_validationResults.ForEach(kvp =>
			{
				kvp.Value.RecalculateValidation = true;
			});
			PauseBackgroundValidation();
		}

		internal static void MarkToRevalidate(EditModelBase rowModel)
		{
			FormBase targetForm = GetTargetForm(rowModel);
			bool isVisible = false;
			if (targetForm != null)
			{
				// check if validation panel is currently visible
				isVisible = targetForm.IsPaneVisible(typeof(PanelForValidation));
			}
			if (_validationResults.ContainsKey(rowModel.Id))
			{
				_validationResults[rowModel.Id].RecalculateValidation = true;
				// Records whether the validation pane of the row's form was visible at this
				// moment, which later decides whether the new results are pushed to the panel.
				_validationResults[rowModel.Id].UpdateResultsPanel = isVisible;
			}
			else
			{
				// Only logged, so a following ShowValidationResults still validates the row
				// because no cache entry exists.
				_logger.Error($"No previous validation found for id: {rowModel.Id}");
			}
		}

		/// <summary>
		/// Launch validation on demand (function key pressed)
		/// </summary>
		internal static void LaunchValidationForCurrentGridObject()
		{
			// Only the active form is considered; the row is flagged stale first so
			// ShowValidationResults validates it synchronously instead of reusing the cache.
			if (FormBase.ActiveForm is SectionForm form && form.CurrentGridRow != null && form.CurrentGridRow.Band.Columns.Exists("Validation"))
			{
				MarkToRevalidate(form.CurrentSectionRow);
				ValidationHelper.ShowValidationResults(form.CurrentSectionRow, form.CurrentGridRow.Cells["Validation"]);
			}
			else if (FormBase.ActiveForm is LSForm formLs && formLs.CurrentGridRow != null && formLs.CurrentGridRow.Band.Columns.Exists("Validation"))
			{
				MarkToRevalidate(formLs.CurrentSectionRow);
				ValidationHelper.ShowValidationResults(formLs.CurrentSectionRow, formLs.CurrentGridRow.Cells["Validation"]);
			}
			else if (FormBase.ActiveForm is NodeForm formNode && formNode.CurrentGridRow != null && formNode.CurrentGridRow.Band.Columns.Exists("Validation"))
			{
				MarkToRevalidate(formNode.CurrentNodeRow);
				ValidationHelper.ShowValidationResults(formNode.CurrentNodeRow, formNode.CurrentGridRow.Cells["Validation"]);
			}
		}

		internal static Image GetValidationUnknownIcon()
		{
			return Resources.Icon16x16("data_validator_unknown");
		}

		internal static Image GetValidationGrayIcon()
		{
			return Resources.Icon16x16("data_validator_ruleset_error");
		}

		private static void WriteToGridCell(UltraGridCell cell, DatasetResult results, bool isCanceled = false)
		{
			// A cell disposed while validation was running is skipped.
			if (cell.Disposed)
			{
				return;
			}
			if (isCanceled)
			{
				_logger.Info($"Validation was canceled, results are empty");
				cell.Value = GetValidationUnknownIcon();
				cell.ToolTipText = null;
				return;
			}
			if (results == null)
			{
				_logger.Debug($"Results are null, probably ruleset file is gone");
				cell.Value = GetValidationGrayIcon();
				cell.ToolTipText = _missingValidationFileText;
				return;
			}
			cell.Value = GetValidationIconFromResults(results);
			cell.ToolTipText = GetValidationTooltipFromResults(results);
		}

		/// <summary>
		/// Maps an <see cref="EditModelBase"/> instance to the corresponding <see cref="FormBase"/> where validation results are displayed.
		/// </summary>
		/// <param name="rowModel">The input model.</param>
		/// <returns>The found <see cref="FormBase"/> or <c>null</c>.</returns>
		private static FormBase GetTargetForm(EditModelBase rowModel)
		{
			if (rowModel is NodeRowModel)
			{
				return FormBase.All.Find(f => f is NodeForm);
			}
			// The lateral test must come before the plain SectionRowModel test, which matches
			// laterals as well.
			if (rowModel is SectionRowModel sectionModel && sectionModel.IsLateral == true)
			{
				return FormBase.All.Find(f => f is LSForm);
			}
			if (rowModel is SectionRowModel)
			{
				return FormBase.All.Find(f => f is SectionForm);
			}
			return null;
		}

		private static FormBase GetTargetForm(string type)
		{
			if (type == "NODE")
			{
				return FormBase.All.Find(f => f is NodeForm);
			}
			if (type == "LAT")
			{
				return FormBase.All.Find(f => f is LSForm);
			}
			if (type == "SEC")
			{
				return FormBase.All.Find(f => f is SectionForm);
			}
			return null;
		}

		private static void ShowResultsOnValidationPanel(DatasetResult results, bool bringValidationPanelToFront, string assetType = null)
		{
			var target = GetTargetForm(assetType);
			// A null asset type or null results do nothing, so nothing reaches a panel in those
			// cases.
			if (target != null && results != null)
			{
				target.ShowResultsOnValidationPanel(results, bringValidationPanelToFront);
			}
		}

		private static ValidationData PrepareValidationData(EditModelBase rowModel, UltraGridCell cell)
		{
			bool isLateral = false;
			bool isSection = false;
			bool isNode = false;
			if (rowModel is SectionRowModel sectionRowModel)
			{
				isLateral = sectionRowModel.IsLateral;
				isSection = !isLateral;
			}
			else if (rowModel is NodeRowModel)
			{
				isNode = true;
			}
			else
			{
				// Other EditModelBase types throw NotSupportedException, which propagates out of
				// EnqueueValidation and ShowValidationResults to their callers.
				var ex = new NotSupportedException($"Row model type not supported for validation: {rowModel.GetType()}");
				_logger.Exception(ex, "");
				throw ex;
			}
			return new ValidationData(rowModel.Id, isSection, isLateral, isNode, false, false, cell);
		}

		private static void EnqueueValidation(EditModelBase rowModel, UltraGridCell cell)
		{
			var validationData = PrepareValidationData(rowModel, cell);
			// Don't enqueue twice
			if (!_queueOfDemandedValidations.Contains(validationData))
			{
				_queueOfDemandedValidations.Enqueue(validationData);
			}
		}

		private static DatasetResult ValidateObjectPrivate(EditModelBase rowModel, UltraGridCell cell)
		{
			return ValidateSingleObject(PrepareValidationData(rowModel, cell));
		}

		private static void StoreValidationResults(Guid id, DatasetResult results, string assetType)
		{
			// An existing entry is updated in place, so UpdateResultsPanel set by MarkToRevalidate
			// survives the new results.
			if (_validationResults.ContainsKey(id))
			{
				_validationResults[id].Results = results;
				_validationResults[id].RecalculateValidation = false;
				_validationResults[id].AssetType = assetType;
			}
			else
			{
				_validationResults.Add(id, new ValidationResultInfo { Results = results, AssetType = assetType });
			}
		}

		private static DatasetResult ValidateSingleObject(ValidationData validationData, CancellationToken cancelToken = default(CancellationToken))
		{
			// We want to exit as soon as possible.
			cancelToken.ThrowIfCancellationRequested();

			// CatalogKey must be set before GetSelectedValidationFile, which builds the
			// configuration key from it.
			validationData.CatalogKey = GetCatalogHelper(validationData).Id;
			string validationFile = GetSelectedValidationFile(validationData);
			if (string.IsNullOrEmpty(validationFile))
			{
				_logger.Error($"Can not determine validation file: {validationFile}");
				return null;
			}
			Definition definition;
			try
			{
				definition = GetDefinition(validationFile);
				// Storing the definition lets the next call reuse it while the file is unchanged;
				// a FileNotFoundException yields null, shown as the gray icon.
				_definition = definition;
			}
			catch (FileNotFoundException exception)
			{
				_logger.Exception(exception, $"Error loading validation definition from file: {validationFile}");
				return null;
			}

			var dbCon = WCProject.CurrentProject.UserDatabase.Connector.Connector.Connection;
			var dbConMeta = WCProject.CurrentProject.UserDatabase.MetaDatabase.Connector.Connector.Connection;
			// Validates only this object's Id, reading both the project database and its meta
			// database, and passes the token on.
			return definition.DataFromDbConnection(dbCon, validationData.IsSection, validationData.IsLateral, validationData.IsNode, validationData.InspPk, dbConMeta, validationData.IsJobPosOnly, new List<Guid>() { validationData.ObjectToValidate }, true, false, cancelToken);
		}

		private static Definition GetDefinition(string validationFile)
		{
			// checks if we have the already loaded definition from the same file and the file was not modified since it was loaded last time
			var loaded = _definition;
			if (loaded != null && loaded.ValidationFile == validationFile && loaded.ValidationFileLastWriteDate == File.GetLastWriteTimeUtc(validationFile))
			{
				// reuse the existing definition
				return loaded;
			}
			else
			{
				_logger.Debug($"Loading new definition: {validationFile}");
				// otherwise construct a new definition
				return new Definition(validationFile);
			}
		}

		private static IEnumerable<string> GetValidationFiles(ValidationData validationData)
		{
			var standardKey = GetValidationStandardKey(validationData);
			bool all = string.IsNullOrEmpty(standardKey);

			// An empty standard key takes every Validation_*.xml file; otherwise a file matches
			// when its full path contains the key via ContainsCaseLess.
			return Directory.EnumerateFileSystemEntries(_validatorPath, "Validation_*.xml").Where(filePath => all || filePath.ContainsCaseLess(standardKey));
		}

		private static CatalogHelper GetCatalogHelper(ValidationData validationData)
		{
			if (validationData.IsLateral)
			{
				return WCProject.CurrentProject.DefaultCatalogLateral;
			}
			else if (validationData.IsSection)
			{
				return WCProject.CurrentProject.DefaultCatalogSection;
			}
			else if (validationData.IsNode)
			{
				return WCProject.CurrentProject.DefaultCatalogNode;
			}
			return null;
		}

		private static string GetValidatorSettingKey(ValidationData validationData)
		{
			// The setting key is the catalog Id and the current template Id joined by '|', looked
			// up under the [Validator] section.
			if (validationData.IsLateral)
			{
				return $"{validationData.CatalogKey}|{WCProject.CurrentProject.CurrentTemplateLateral.Id()}";
			}
			else if (validationData.IsSection)
			{
				return $"{validationData.CatalogKey}|{WCProject.CurrentProject.CurrentTemplateSection.Id()}";
			}
			else if (validationData.IsNode)
			{
				return $"{validationData.CatalogKey}|{WCProject.CurrentProject.CurrentTemplateNode.Id()}";
			}
			return string.Empty;
		}

		private static string GetSelectedValidationFile(ValidationData validationData)
		{
			// A stored validator name becomes <name>.xml in the validator directory without a
			// check that it exists; with no setting, the first matching file found on disk is
			// used, or null when none match.
			var selectedValidator = TORLATIXCommon.Application.Configuration.GetFirstString("[Validator]", GetValidatorSettingKey(validationData), "");
			if (!string.IsNullOrEmpty(selectedValidator))
			{
				// use the one which the human user has selected
				return Path.Combine(_validatorPath, $"{selectedValidator}.xml");
			}
			else
			{
				return GetValidationFiles(validationData).FirstOrDefault();
			}
		}

		private static string GetValidationStandardKey(ValidationData validationData)
		{
			var standardKey = string.Empty;
			var catalogHelper = GetCatalogHelper(validationData);
			if (catalogHelper == null)
			{
				return standardKey;
			}
			if (validationData.SkipObjectType)
			{
				// Example: BaseType A, CustomType B, Country C and Language D give A_B_C_D, and
				// the non-skipped branch appends the ObjectType, as in A_B_C_D_E.
				standardKey = $"{catalogHelper.Catalog.BaseType}_{catalogHelper.Catalog.CustomType}_{catalogHelper.Catalog.Country}_{catalogHelper.Catalog.Language}";
			}
			else
			{
				standardKey = $"{catalogHelper.Catalog.BaseType}_{catalogHelper.Catalog.CustomType}_{catalogHelper.Catalog.Country}_{catalogHelper.Catalog.Language}_{catalogHelper.Catalog.ObjectType}";
			}
			if (validationData.IsJobPosOnly)
			{
				// Job-position validation appends the current user's level, for example
				// _JOBPOS_USERLEVEL2.
				standardKey += $"_JOBPOS_USERLEVEL{TORLATIXCommon.Application.CurrentUser.UserLevel}";
			}
			return standardKey;
		}

		private static Image GetValidationIconFromResults(DatasetResult results = null)
		{
			if (results != null)
			{
				// Only the first main object decides, and errors take precedence over warnings, so
				// 1 error and 3 warnings give the error icon.
				if (results.MainObjects.Count > 0)
				{
					if (results.MainObjects[0].ErrorsCount > 0)
					{
						return Resources.Icon16x16("data_validator_error");
					}
					else if (results.MainObjects[0].WarningsCount > 0)
					{
						return Resources.Icon16x16("data_validator_warning");
					}
					else
					{
						return Resources.Icon16x16("data_validator_ok");
					}
				}
				else if (!results.MainObjects.HasErrors)
				{
					return Resources.Icon16x16("data_validator_ok");
				}
				else
				{
					_logger.Debug("No main objects found in validation results.");
				}
			}
			return GetValidationGrayIcon();
		}

		private static string GetValidationTooltipFromResults(DatasetResult results)
		{
			if (results != null)
			{
				if (results.MainObjects.Count > 0)
				{
					var ret = string.Empty;
					// Example: 2 errors and 1 warning give "Errors: 2", a new line, then
					// "Warnings: 1"; with neither, the tooltip is empty.
					if (results.MainObjects[0].ErrorsCount > 0)
					{
						ret = $"{_errorText}: {results.MainObjects[0].ErrorsCount}";
					}
					if (results.MainObjects[0].WarningsCount > 0)
					{
						ret = string.IsNullOrEmpty(ret)
							? $"{_warningText}: {results.MainObjects[0].WarningsCount}"
							: $"{ret}{Environment.NewLine}{_warningText}: {results.MainObjects[0].WarningsCount}";
					}

					return ret;
				}
				else if (!results.MainObjects.HasErrors)
				{
					return "OK";
				}
				else
				{
					_logger.Debug("No main objects found in validation results.");
				}
			}
			// Null results, or no main objects with HasErrors set, show the
			// missing-validation-file text.
			return _missingValidationFileText;
		}
	}
}
