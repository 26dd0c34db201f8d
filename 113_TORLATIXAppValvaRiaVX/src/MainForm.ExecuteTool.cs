/*
 * Dispatches the main window's toolbar and ribbon commands: ExecuteTool takes the clicked tool,
 * switches on its Key and opens the matching dialog, module or project action. Many cases first
 * record module usage through VXMonitoringGateway. After that come their guards, usually in this
 * order: an open project, a license callback or a user permission, and only then the action.
 * Several cases share form state, such as the m_WebProjectManager window and the layout profile
 * combo in tlbrManager. Keys with no case go to the default branch, which ignores plugin keys,
 * runs themed map queries or shows a fallback message.
 */
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.App.ValvaRia.VX.Helpers;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.LOGIC.CleverScanBulkImport;
using TORLATIX.App.ValvaRia.VX.LOGIC.CoordinatesHandling;
using TORLATIX.App.ValvaRia.VX.LOGIC.Inspections;
using TORLATIX.App.ValvaRia.VX.LOGIC.Integration;
using TORLATIX.App.ValvaRia.VX.LOGIC.Manhole;
using TORLATIX.App.ValvaRia.VX.LOGIC.Monitoring;
using TORLATIX.App.ValvaRia.VX.LOGIC.Plugins;
using TORLATIX.App.ValvaRia.VX.LOGIC.Reporting;
using TORLATIX.App.ValvaRia.VX.LOGIC.StatusBar;
using TORLATIX.App.ValvaRia.VX.LOGIC.Ddms;
using TORLATIX.App.ValvaRia.VX.SpecialModules;
using TORLATIX.App.ValvaRia.VX.UI;
using TORLATIX.App.ValvaRia.VX.UI.ImageUtilities;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Editors;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.StatisticsView;
using TORLATIX.App.ValvaRia.VX.UI.UserControls;
using TORLATIX.App.ValvaRia.VX.UI.UserControls.WorkOrder;
using TORLATIX.Core;
using TORLATIX.Core.Data.MiscFunctions;
using TORLATIX.Core.LOGIC.TeamViewer;
using static TORLATIX.Core.Messaging;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Core.UI.Visualization.Drawing;
using TORLATIX.Data;
using TORLATIX.Net;
using TORLATIX.ServiceHost;
using TORLATIX.Tech.CS.Services;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.APPS.Converter;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Business.Core.Measurement;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.CommonBase.Settings;
using TORLATIX.ValvaRia.CommonBase.Settings.SettingsTypes;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Export;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.Catalog.Korrosion;
using TORLATIX.ValvaRia.Data.Catalog.Shape;
using TORLATIX.ValvaRia.Data.Catalog.Text;
using TORLATIX.ValvaRia.Data.Configuration;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.BLL;
using TORLATIX.ValvaRia.DataExchange.UI.Controls.DroneImport;
using TORLATIX.ValvaRia.DataExchange.UI.Controls.LucityImporter;
using TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport;
using TORLATIX.ValvaRia.DataExchange.UI.Forms;
using TORLATIX.ValvaRia.DataValidator;
using TORLATIX.ValvaRia.Database.Media;
using TORLATIX.ValvaRia.Database.Media.MediaOperations;
using TORLATIX.ValvaRia.Database.Media.UI.Controls;
using TORLATIX.ValvaRia.DatabaseUpdater;
using TORLATIX.ValvaRia.Documents;
using TORLATIX.ValvaRia.TallaDor.UI;
using TORLATIX.ValvaRia.Enterprise.UI;
using TORLATIX.ValvaRia.Graphics.UI;
using TORLATIX.ValvaRia.Graphics.UI.GraphicsNPD;
using TORLATIX.ValvaRia.Graphics.UI.Knockout;
using TORLATIX.ValvaRia.Inclination;
using TORLATIX.ValvaRia.Inclination.UI;
using TORLATIX.ValvaRia.LOGIC.AutoCreateLaterals;
using TORLATIX.ValvaRia.LOGIC.FilterHandling;
using TORLATIX.ValvaRia.LOGIC.MiscTools;
using TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming;
using static TORLATIX.ValvaRia.Monitoring.Model.VXStatistics;
using TORLATIX.ValvaRia.Pdf2XlsxWorkorder.Helper;
using TORLATIX.ValvaRia.Plugins;
using TORLATIX.ValvaRia.Plugins.Models;
using TORLATIX.ValvaRia.Reporting.UI;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.ValvaRia.Symbols;
using TORLATIX.ValvaRia.Symbols.Graphics;
using TORLATIX.ValvaRia.SystemHardware;
using TORLATIX.ValvaRia.SystemHardware.Laserscan;
using TORLATIX.ValvaRia.SystemHardware.Video;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Template.Helper;
using TORLATIX.ValvaRia.Transfer.UI;
using TORLATIX.ValvaRia.UI;
using TORLATIX.ValvaRia.UI.History;
using TORLATIX.ValvaRia.UI.NewProject;
using TORLATIX.ValvaRia.UI.Reporting;
using TORLATIX.ValvaRia.UI.Settings;
using TORLATIX.ValvaRia.WC3D;
using TORLATIX.ValvaRia.WebIntegration;
using TORLATIX.ValvaRia.WebIntegration.Enterprise;
using TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterpriseApi.Model;
using TORLATIX.ValvaRia.WebIntegration.Enterprise.Synchronization;
using TORLATIX.ValvaRia.WebIntegration.Extensions;
using TORLATIX.ValvaRia.WebIntegration.Model;
using TORLATIX.ValvaRia.WebIntegration.UI;
using TORLATIX.ValvaRia.WebIntegration.UI.Enterprise;
using TORLATIX.ValvaRia.Works.DBF.ValvaRia;
using Infragistics.Shared;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Microsoft.Win32;
using Newtonsoft.Json;
using SharpCompress.Archives.Zip;
using System.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Speech.Synthesis;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValvaRia.API.Shared;
using TORLATIX.ValvaRia.WCWebFormula.CrossRef;
using TORLATIX.ValvaRia.CMS;
using TORLATIX.ValvaRia.GAEB;
using TORLATIX.ValvaRia.Rausch;
using TORLATIX.ValvaRia.Spirallo;
using TORLATIX.ValvaRia.WCWebFormula.Export;
using TORLATIX.ValvaRia.WinWarden;
using TORLATIX.App.ValvaRia.VX.LOGIC.ClearCoordinate;
using TORLATIX.Core.Data;
using TORLATIX.ValvaRia.Data.Enums;
using TORLATIX.ValvaRia.Standards.Extensions;
using TORLATIX.ValvaRia.Business.Permissions;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia.LOGIC;
using TORLATIX.Core.Units;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class MainForm
    {
		#region ExecuteTool
		/// <summary>
		/// The method is async because some branches await: the web project login checks, the web
		/// settings backup and media renaming. Nothing follows the switch, so a return inside a
		/// case ends the method just as break does. The Key picks the branch; a few cases also read
		/// the tool's Tag or its checked state.
		/// </summary>
		private async Task ExecuteTool(ToolBase tool)
		{
			string key = tool.Key;
			// Keys are matched exactly and case-sensitively. Several cases stack multiple keys on
			// one body. Only the default branch does a case-insensitive search.
			switch (key)
			{
				#region Enterprises

				case "ENTERPRISE_VIEW":
					ShowEnterpriseView();
					break;

				case "ENTERPRISE_SYNC":	
					// Synchronization is requested on the shared synchronizer instance. Nothing
					// here waits for it or refreshes the view afterwards.
					EnterpriseRepositorySynchronizer.Instance.ForceSynchronization();
					break;
                case "ENTERPRISE_UPLOADMEDIA":
					// The upload form is shown modally with this window as owner and is disposed
					// by the using block when it closes.
					using (var uploadMediaForm = new UploadMediaForm())
					{
						uploadMediaForm.ShowDialog(this);
					}
					break;
				case "ENTERPRISE_OVERVIEW":

					// The connection is checked before the overview is opened. On failure the user
					// gets a message and the method returns without opening anything.
					if (!EnterpriseWebConnector.Instance.CheckEnterpriseConnection())
					{
						VXMessageBox.Show(Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "messageBoxNoEnterpriseConnection", "This option needs a connection to the internet to work"));
						return;
					}

					EnterpriseWebConnector.Instance.OpenEnterpriseOverview();
					break;

				#endregion

				#region Analytics

				case "STATISTICS_REPORTS":

					// MON_STAT
					VXMonitoringGateway.UseModule(Module.STAT_Statistics_DocCenter);

					// Usage is recorded before the license call, so the module counts as used even
					// when the callback never runs. DocCenter is opened with true here;
					// REPORT_DOCCENTER opens it with false.
					whenLicenseAllows(Modules.Statistics, () =>
					{
						RunFunction_DocCenter(true);
					});

					break;

				#endregion

				#region Measurements

				case "MEASUREMENT_INCLINATION":
					// MON_STAT
					VXMonitoringGateway.UseModule(Module.MEAS_Measurements_Inclination);

					// Open inclination module
					RunFunction_Inclination();

					break;

				case "INCLINATION_REPROCESS":
					// MON_STAT
					VXMonitoringGateway.UseModule(Module.MEAS_INCLINATION_REPROCESS);
					
					// The loading box is shown before the reprocessing of the open project's user
					// database entity and closed right after it returns. CurrentProject is read
					// without a check, so a project must be open.
					LoadingBoxGateway.Show(this, Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "LoadingBoxIncDataProcessing", "Processing inclination data"), 0);
					ValvaRiaInclination.ReprocessData(WCProject.CurrentProject.UserDatabase.Entity);
					LoadingBoxGateway.Close(false);
					
					break;

				// This key records no usage and passes null to IgnorePointsForm.ShowDialog.
				case "INCLINATION_IGNORE_LENGTH":
					IgnorePointsForm.ShowDialog(null);
					break;

				case "MEASSUREMENT_TEMPERATURE":

					// MON_STAT 
					VXMonitoringGateway.UseModule(Module.MEAS_Measurements_Temperature);

					// The project check comes after usage is recorded, so the module counts as
					// used even with no project open.
					if (WCProject.CurrentProject == null)
						return;

					// The inspection id comes from the active form's model. A SectionModel or a
					// NodeModel supplies its InspectionId; any other model leaves Guid.Empty,
					// which leads to the message below.
					Guid inspectionId = Guid.Empty;

					if (FormBase.ActiveForm.Model is SectionModel selectSectionModel)
						inspectionId = selectSectionModel.InspectionId;
					else if (FormBase.ActiveForm.Model is NodeModel nodeModel)
						inspectionId = nodeModel.InspectionId;
					
					if (inspectionId == Guid.Empty)
					{
						VXMessageBox.Show(Core.Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "msgTemperature_NoInspection", "Please select asset to check temperature"), Text, 
							MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return;
					}

					// The lambda ignores the context ExecuteAction hands it and passes the open
					// project and the chosen inspectionId to TemperatureBuilder.
					WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
					{
						// load information from database to the form
						LOGIC.Inspections.Temperature.TemperatureBuilder.LoadTemperatureForInspection(WCProject.CurrentProject, inspectionId);
					});

					break;

				case "TALLADOR":

					// MON_STAT
					VXMonitoringGateway.UseModule(Module.PLUGIN_TALLADOR);

					whenLicenseAllows(Modules.TallaDor, () =>
					{
						// open tallador
						// collect initialize data

						if (WCProject.CurrentProject == null) 
						{
							return;
						}

						// Only a SectionModel qualifies here. With a node view active, view is
						// null and the branch returns without opening anything.
						var view = FormBase.ActiveForm.Model as SectionModel;

						// && binds tighter than ||, so this returns when there is no section model
						// or when both ids are empty. One non-empty id is enough to go on: an
						// empty InspectionId with a set SectionId continues.
						if (view == null || view.InspectionId == Guid.Empty && view.SectionId == Guid.Empty)
						{
							return;
						}
					  
						// GetInstance supplies the form. LoadTallaDor gets both ids and the unit
						// of the active form's template, and the form is shown only when loading
						// returns true.
						var form = TORLATIX.ValvaRia.TallaDor.UI.MainForm.GetInstance();

						if (form.LoadTallaDor(view.InspectionId, view.SectionId, FormBase.ActiveForm.CurrentTemplate.Unit()))
						{
							form.Show();
						}

						// DistanceChanged is called after the load attempt, whether or not it
						// succeeded. It gets the section id and the current distance of the visual
						// pipe. The cast expects the project's SectionForm to be a SectionForm.
						TORLATIX.ValvaRia.TallaDor.UI.MainForm.DistanceChanged(view.SectionId, ((SectionForm)WCProject.CurrentProject.SectionForm).GetVisualPipe().GetCurrentDistance());
					});

					break;

				#endregion

				#region Integrations

				case "GIS_MAP":

					// The map starts without a usage record and without a project check.
					ValvaRiaMap.StartValvaRiaMap();
					break;

				case "GIS_WC3D":

					// MON_STAT
					VXMonitoringGateway.UseModule(Module.INTEGRATION_WC3D);

					RunFunction_WC3D();
					break;

				#endregion

				#region Miscellaneous

				case "MISC_PHOTORESIZE":

					// MON_STAT
					VXMonitoringGateway.UseModule(Module.MISC_PhotoResize);

					RunFunction_PhotoResize();
					break;

				case "MISC_WCDRAW_PROJECT":

					// MON_STAT
					VXMonitoringGateway.UseModule(Module.MISC_WCDRAW_PROJECT);

					// The project and object draw keys differ only in the flag passed to
					// RunFunction_Draw (true for the project, false for the object) and in the
					// module they record.
					RunFunction_Draw(true);
					break;

				case "MISC_WCDRAW_OBJECT":

					// MON_STAT
					VXMonitoringGateway.UseModule(Module.MISC_WCDRAW_OBJECT);

					RunFunction_Draw(false);
					break;

				// These keys end here without any action. Without this case, the first six would
				// reach the default branch and show the request message. The three keys containing
				// "_Plugin_" would still return silently there.
				case "CODING_SERVICES":
				case "SECTIONS_SORT":
				case "WORKORDER_GIS":
				case "WORKORDER_REPORT":
				case "FILTER_NAME":
				case "FILTER_QUICK_FILTER_OPTIONS":
				case "SearchAndReplace_Plugin_DuplicatesFinderTool":
				case "SearchAndReplace_Plugin_ReorderPicture":
				case "SearchAndReplace_Plugin_ReorderInspectionTool":
					break;

				#endregion

				#region Scanning

				case "SCAN_SCANEX":

					// MON_STAT
					VXMonitoringGateway.UseModule(Module.PLUGIN__SCAN_SCANEX);

					RunFunction_ScanEx();
					break;

				#endregion

				#region Data exchange

				#region Drone import

				case "DRONE_IMPORT":

					// Drone import records no usage. The wizard is opened only through
					// ExecuteIfHasPermission with the current user's Importer permission.
					TORLATIX.ValvaRia.Database.Permissions.PermissionExtensions.ExecuteIfHasPermission(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser, TORLATIX.ValvaRia.Business.Permissions.PermissionType.Importer,
					() =>
					{
						using (var dialog = new DroneImporterWizard())
						{
							// The target unit is parsed from the project's unit text and falls
							// back to LengthUnit.Meter when ParseOrNull yields null.
							// CurrentProject is read here without a check.
							dialog.TargetUnit = LengthUnitHelpers.ParseOrNull(WCProject.CurrentProject.ProjectUnit()).GetValueOrDefault(LengthUnit.Meter);
							// RefreshProject is set to a callback that runs
							// RunFunction_ProjectRefresh. The wizard decides when to invoke it.
							dialog.RefreshProject = () =>
							{
								RunFunction_ProjectRefresh();
							};
							dialog.ShowDialog();
						}
					});
					break;

				#endregion

				case "DATAEXCHANGE_IMPORT":

					// MON_STAT
					VXMonitoringGateway.UseModule(Module.DX_IMPORT);

					TORLATIX.ValvaRia.Database.Permissions.PermissionExtensions.ExecuteIfHasPermission(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser, TORLATIX.ValvaRia.Business.Permissions.PermissionType.Importer,
						() =>
						{
							// call import data exchange function
							using (var wizard = new Wizard("Import",
								true,
								StartedFrom.Controls,
								ExternalApplicationProxy.Initalize))
							{
								// The wizard can call back to bring a database connection to the
								// WCUSER schema through DatabaseUpdater.Update. Both out results
								// are discarded, so whether a conversion happened is not used
								// here.
								wizard.UpdateDatabaseCallback = (connInfo) =>
								{
									bool doConvert;
									DatabaseUpdater.Update(connInfo, TORLATIX.ValvaRia.Data.WCSchemaType.WCUSER,
										out doConvert, out _);
								};

								// Only the count is kept before the dialog; the full list is
								// loaded after it. Comparing the two tells whether the import
								// added a project: 12 before and 13 after means one was added.
								var projectDetailsBefore = GetActiveProjectsList().Count;

								wizard.ShowDialog();

								var projectDetailsAfter = GetActiveProjectsList();

								// An OK result, or the wizard's flag to open despite errors,
								// redraws the list and opens the imported project. Merge settings
								// come from the wizard. The method then returns, so the cleanup
								// below is skipped.
								if (wizard.DialogResult == DialogResult.OK || wizard.OpenProjectDespiteOfErrors)
								{
									ShowProjects();

									OpenImportedProject(wizard.MergeProjects, wizard.TargetProjectToMergeGuid);
									return;
								}
								//Validation result is falsy and open the project thus we need to delete it
								if (projectDetailsAfter.Count > projectDetailsBefore &&
									wizard.DeleteProjectFromWCSYS)
								{
									// Cleanup is reached only when the wizard gave neither OK nor
									// the open-despite-errors flag. If the list grew and the
									// wizard asks for deletion, the first entry of the refreshed
									// list is removed from the system database. Which entry that
									// is depends on the order GetActiveProjectsList returns.
									var projectDetails = projectDetailsAfter.First();
									DeleteProjectFromWCSYS(projectDetails);
								}
							}
						});
					break;

				case "DATAEXCHANGE_IMPORT_SHAPE":
					// MON_STAT
					VXMonitoringGateway.UseModule(Module.DX_IMPORT_SHAPE);

					// Shape import needs the Create permission. On OK the open project is
					// refreshed when the wizard reports ActiveProjectModified; otherwise only the
					// project list is redrawn.
					TORLATIX.ValvaRia.Database.Permissions.PermissionExtensions.ExecuteIfHasPermission(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser,
						PermissionType.Create,
						() =>
						{
							using (var wizard = new NewProjectFromShapeFilesWizard())
							{
								if (wizard.ShowDialog() == DialogResult.OK)
								{
									if (wizard.ActiveProjectModified)
									{
										this.RunFunction_ProjectRefresh();
									}
									else
									{
										this.ShowProjects();
									}
								}
							}
						});
					break;

				case "DATAEXCHANGE_IMPORT_FROM_GDB":
					// MON_STAT
					VXMonitoringGateway.UseModule(Module.DX_IMPORT_FROM_GDB);

					TORLATIX.ValvaRia.Database.Permissions.PermissionExtensions.ExecuteIfHasPermission(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser,
						PermissionType.Create,
						() =>
						{
							// The flow is the same as the shape import. The only difference is the
							// true passed to the wizard's constructor.
							using (var wizard = new NewProjectFromShapeFilesWizard(true))
							{
								if (wizard.ShowDialog() == DialogResult.OK)
								{
									if (wizard.ActiveProjectModified)
									{
										this.RunFunction_ProjectRefresh();
									}
									else
									{
										this.ShowProjects();
									}
								}
							}
						});
					break;

				case "DATAEXCHANGE_EXPORT":
					// MON_STAT
					VXMonitoringGateway.UseModule(Module.DX_EXPORT);

					// Call export data exchange function
					RunFunction_Export();
					break;

				case "DATAEXCHANGE_COPY_PROJECT":

					// MON_STAT
					VXMonitoringGateway.UseModule(Module.DX_EXPORT_COPY_PROJECT);

					// Usage is recorded first; without an open project nothing else happens.
					if (WCProject.CurrentProject == null) return;

					using (var copyDialog = new CopyProjectWizard(WCProject.CurrentProject.ThisProject.PRJ_PK))
					{
						// The project's ActiveSecLatNod is handed to the dialog only when the
						// project's active form is a FormBase.
						if (WCProject.CurrentProject.GetActiveForm() is FormBase)
						{
							copyDialog.ActiveView = WCProject.CurrentProject.ActiveSecLatNod;
						}

						// The five checkboxes are preset from the "ProjectExport" configuration
						// section. Each defaults to false when nothing is stored, except
						// CreateLocalCopy, which defaults to true.
						copyDialog.CheckCopyInspectionData = TORLATIXCommon.Application.Configuration.GetFirstBool("ProjectExport", "CopyInspectionData", false);
						copyDialog.CheckCopyMedia = TORLATIXCommon.Application.Configuration.GetFirstBool("ProjectExport", "CopyMedia", false);
						copyDialog.CheckAddToProjectList = TORLATIXCommon.Application.Configuration.GetFirstBool("ProjectExport", "AddToProjectList", false);
						copyDialog.CheckIncludeAllDocuments = TORLATIXCommon.Application.Configuration.GetFirstBool("ProjectExport", "IncludeAllDocuments", false);
						copyDialog.CheckCreateLocalCopy = TORLATIXCommon.Application.Configuration.GetFirstBool("ProjectExport", "CreateLocalCopy", true);
						copyDialog.ShowDialog();
						// The checkbox states are written back whatever the dialog result, so even
						// a cancelled dialog stores the choices. SaveConfiguration then persists
						// them, and the project list is redrawn after the dialog is disposed.
						TORLATIXCommon.Application.Configuration.Set("ProjectExport", "CopyInspectionData", ConfigControl.CheckBox, copyDialog.CheckCopyInspectionData);
						TORLATIXCommon.Application.Configuration.Set("ProjectExport", "CopyMedia", ConfigControl.CheckBox, copyDialog.CheckCopyMedia);
						TORLATIXCommon.Application.Configuration.Set("ProjectExport", "AddToProjectList", ConfigControl.CheckBox, copyDialog.CheckAddToProjectList);
						TORLATIXCommon.Application.Configuration.Set("ProjectExport", "CreateLocalCopy", ConfigControl.CheckBox, copyDialog.CheckCreateLocalCopy);
						TORLATIXCommon.Application.Configuration.Set("ProjectExport", "IncludeAllDocuments", ConfigControl.CheckBox, copyDialog.CheckIncludeAllDocuments);

						SaveConfiguration();
					}
					ShowProjects();
					break;

				case "DATAEXCHANGE_MERGER":

					// ModifierKeys is read at click time. Holding Ctrl runs the project merge
					// function; a plain click starts the merger tool. Each path records its own
					// module.
					if ((ModifierKeys & Keys.Control) != 0)
					{
						// MON_STAT
						VXMonitoringGateway.UseModule(Module.DX_EXPORT_MERGE);

						RunFunction_MergeProjects();
					}
					else
					{
						// MON_STAT
						VXMonitoringGateway.UseModule(Module.PLUGIN__IMPORT_AMEMERGER);

						ValvaRiaMerger.StartValvaRiaMerger();
					}
					break;

				case "DATAEXCHANGE_CONVERTER":
					//MON_STAT
					VXMonitoringGateway.UseModule(Module.DX_EXPORT_CONVERT);

					// The converter wizard's result is not checked; the project list is redrawn
					// after every run.
					using (ConverterWizard cWizard = new ConverterWizard())
					{
						cWizard.ShowDialog();
					}
					ShowProjects();
					break;

				case "DATAEXCHANGE_MEDIADISTRIBUTION":

					// MON_STAT
					VXMonitoringGateway.UseModule(Module.PLUGIN__MEDIA_DISTRIBUTION);

					RunFunction_MediaDistribution();

					break;

				case "DATAEXCHANGE_VALIDATION":

					// MON_STAT
					VXMonitoringGateway.UseModule(Module.PLUGIN__VALIDATION);

					RunFunction_Validation();

					break;

				case "DATAEXCHANGE_CARTEGRAPH_IMPORT":
				case "DATAEXCHANGE_CARTEGRAPH_EXPORT":
				case "DATAEXCHANGE_TYLER_IMPORT":
				case "DATAEXCHANGE_TYLER_EXPORT":
				case "DATAEXCHANGE_CITYWORKS_IMPORT":
				case "DATAEXCHANGE_CITYWORKS_EXPORT":
				case "DATAEXCHANGE_LUCITY_IMPORT":
				case "DATAEXCHANGE_LUCITY_EXPORT":
					// The eight import and export keys go to DorvolioExchangeToolbarHandler
					// together with this form, and none of them records usage here. Only when the
					// handler reports an imported project are the list redrawn and the project
					// opened with the merge settings it returns.
					var importLogExportProjectInfo = DorvolioExchangeToolbarHandler.Handle(key, this);

					if (importLogExportProjectInfo.ProjectImported)
					{
						this.ShowProjects();
						this.OpenImportedProject(importLogExportProjectInfo.MergeProjects,
							importLogExportProjectInfo.TargetProjectToMergeGuid);
					}
					break;

				case "DATAEXCHANGE_TRANSFER":
					// MON_STAT
					VXMonitoringGateway.UseModule(Module.DX_TRANSFER);

					// The transfer dialog is created inside the WCDataTransfer license callback
					// and disposed when it closes.
					whenLicenseAllows(Modules.WCDataTransfer, () =>
					{
						using (var transferUI = new TransferUI())
						{
							transferUI.ShowDialog();
						}
					});

					break;

				case "DATAEXCHANGE_MANAGEWEBPROJECTS":
					// MON_STAT
					VXMonitoringGateway.UseModule(Module.PLUGIN__FILTER);

					{
						// Managing web projects needs WebLoginStatus.Success; any other status
						// ends the method. The inner braces scope loginStatus, so each web case
						// can declare its own.
						var loginStatus = await CheckWebProjectsLogin(showForm: true);

						if (loginStatus != WebLoginStatus.Success)
							return;

						ShowWebProjectManager();
					}
					break;

				case "DATAEXCHANGE_MANAGEWEBPROJECTS_UPLOADPROJECT":
					// MON_STAT
					VXMonitoringGateway.UseModule(Module.DX_EXPORT_WEBUPLOAD);

					if (WCProject.CurrentProject == null)
						return;

					{
						var loginStatus = await CheckWebProjectsLogin(showForm: true);

						// Unlike the manage case, uploading stops only on WebLoginStatus.Failed.
						// Any other status still opens or updates the manager window.
						if (loginStatus == WebLoginStatus.Failed)
							return;

						// m_WebProjectManager is one window shared by the upload keys and
						// PROJECT_LIST. A new one is created for the current project's key when
						// none exists or the old one was disposed. Otherwise the open window is
						// switched to this project and focused.
						if (m_WebProjectManager == null || m_WebProjectManager.IsDisposed)
						{
							m_WebProjectManager = new WebProjectManageForm(WCProject.CurrentProject.ThisProject.PRJ_PK);
							m_WebProjectManager.Show();
						}
						else
						{
							m_WebProjectManager.UpdateUiUsingProjectId(WCProject.CurrentProject.ThisProject.PRJ_PK);
							m_WebProjectManager.Focus();
						}
					}
					break;
				
				case "DATAEXCHANGE_MANAGEWEBPROJECTS_UPLOADPROJECT_MIRACULIX":

					{
						// This upload key records no usage and needs no open project. On a new
						// window UploadMiraculixProject is called before Show; on an existing one,
						// before Focus.
						var loginStatus = await CheckWebProjectsLogin(showForm: true);

						if (loginStatus == WebLoginStatus.Failed)
							return;

						if (m_WebProjectManager == null || m_WebProjectManager.IsDisposed)
						{
							m_WebProjectManager = new WebProjectManageForm();
							m_WebProjectManager.UploadMiraculixProject();
							m_WebProjectManager.Show();
						}
						else
						{
							m_WebProjectManager.UploadMiraculixProject();
							m_WebProjectManager.Focus();
						}
					}

					break;

				#endregion

				#region Projects

				case "PROJECT_NEW":

					TORLATIX.ValvaRia.Database.Permissions.PermissionExtensions.ExecuteIfHasPermission(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser,
						PermissionType.Create,
						() =>
						{
							// The new project's directory id is kept outside the using block, so
							// the project is opened only after the wizard is disposed. Guid.Empty
							// means the wizard was not confirmed.
							Guid newProjectDirId = Guid.Empty;

							using (var newProjectDialog = new NewProjectWizard())
							{
								if (newProjectDialog.ShowDialog() == DialogResult.OK)
								{
									newProjectDirId = newProjectDialog.NewProjectDir.PrimaryKey;
									ShowProjects();
								}
							}

							if (newProjectDirId != Guid.Empty)
							{
								ValvaRia_OpenProject(newProjectDirId, true);
							}
						});
					break;

				case "PROJECT_OPEN":
					TORLATIX.ValvaRia.Database.Permissions.PermissionExtensions.ExecuteIfHasPermission(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser,
						PermissionType.Create,
						() =>
						{
							// Opening a database file also needs the Create permission. An empty
							// string is passed as the file path.
							RunFunction_OpenDatabaseFile("");
						});
					break;

				case "PROJECT_LIST":

					using (ProjectManager pm = new ProjectManager())
					{
						// In viewer mode the project manager is switched to that mode before it is
						// shown.
						if(Super.ViewerMode)
						{
							pm.SwitchToViewerMode();
						}
						// On OK the list is redrawn and the chosen project, if any, is opened. On
						// any other result the list and the enterprise work orders are refreshed.
						// The web manager update and the undelete refresh below run after either
						// result.
						if (pm.ShowDialog() == DialogResult.OK)
						{
							ShowProjects();

							var id = pm.CurrentProjectGuid;
							if (id.HasValue)
							{
								ValvaRia_OpenProject(id.Value, false);
							}
						}
						else
						{
							ShowProjects();
							tlbrEnterpriseProjectGroups.RefreshWorkOrders(null);
						}

						if (pm.HasChanges)
						{
							// The null-conditional call skips the update when no web manager
							// window was ever created.
							m_WebProjectManager?.UpdateProjectsOverviewControl();
						}

						if (pm.ObjectsUndeleted)
						{
							//some sections may have been undeleted
							//and must now being visible in actually opened project
							RunFunction_ProjectRefresh();
						}
					}

					break;

				case "REFRESH_PROJECT_LIST":
					// The work orders first: they read the system database here, and the list reads it on a pool thread.
					tlbrEnterpriseProjectGroups.RefreshWorkOrders(null);
					RefreshProjectsList();
					break;

				case "PROJECT_TEMPLATE_CONTROL":
					// The template dialog returns false when its changes were not applied. In that
					// case nothing else happens.
					var templateSettings = Helpers.ChangeTemplateHelper.ShowChangeTemplateDialog(this);
					//if Apply Changes Button in Dialog was not used
					if (!templateSettings)
						return;

					// The project key is read while the project is still open. It is then used to
					// reopen the same project after RunFunction_ProjectClose, and a warning asks
					// the user to validate. CurrentProject is read without a null check.
					var projectId = WCProject.CurrentProject.ThisProject.PRJ_PK;
					RunFunction_ProjectClose();
					ValvaRia_OpenProject(projectId, false);
					var msg = Core.Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "ProjectTemplateChangeEncourageToValidateProject",
						"Please validate project after switching template to detect any database errors that have been introduced by the switching");
					var msgTitle = Core.Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "ProjectTemplateChangeEncourageToValidateProject2",
						"Validate project");
					VXMessageBox.Show(msg, msgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					break;

				case "WINDOWS_DOCK_SAVEAS":

					using (var ib = new BaseInputBox())
					{
						string profileName;
						// Cancelling, or entering a name that is empty after trimming, leaves
						// profileName null and ends the loop. Otherwise apostrophes become
						// underscores and illegal file-name characters are replaced, so " Main's "
						// becomes "Main_s". If a profile of that name exists, the user is asked to
						// replace it. Any answer but Yes (the default is No) asks for a name
						// again.
						do
						{
							profileName = null;
							if (ib.ShowDialog(Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "tlbrManager_WindowDockSaveAs", "Enter a name for the profile to be saved:"), TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, "", "") != DialogResult.OK)
							{
								break;
							}
							profileName = ib.Input.Trim().Replace("'", "_").ReplaceIllegalFileNameCharacters();
							if (profileName == "")
							{
								profileName = null;
								break;
							}
						} while (LayoutProfile.GetByName(profileName, true) != null && VXMessageBox.Show(Core.Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "tlbrManager_WindowDockSaveAs", "Profile '{0}' already exists!\nDo you want to replace the existing profile?", profileName), TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes);

						if (profileName != null)
						{
							// A new profile copied from LayoutProfile.Current is created only when
							// no profile has that name. For an existing name, the existing entry
							// is reused, and the dock settings are saved under it.
							if (LayoutProfile.All.Where(p => p.Name == profileName).Count() < 1)
							{
								new LayoutProfile(profileName, LayoutProfile.Current);
							}
							Super.SaveDockmanagerSettings(profileName);

							// The profile list is rebuilt first, then the profile combo is set to
							// the saved name.
							UpdateProfileList();

							(tlbrManager.Tools["WINDOWS_DOCK_USEPROFILE"] as ComboBoxTool).Value = profileName;
						}
					}
					break;

				case "WINDOWS_DOCK_SAVE":
					// Without a current profile name there is nothing to save under, so the key
					// does nothing.
					if (String.IsNullOrWhiteSpace(Super.CurrentProfile))
						break;
					Super.SaveDockmanagerSettings(Super.CurrentProfile);
					break;

				case "WINDOWS_DOCK_SHOWHIDDEN":
					Super.DockmanagerShowHiddenWindows(ActiveMdiChild, tool.CaptionResolved);
					break;

				case "WINDOWS_DOCK_DELETEPROFILE":
					// Deletion targets LayoutProfile.Current after a Yes/No question whose default
					// is No. Afterwards the list is rebuilt and the combo moves to its first
					// entry.
					if (VXMessageBox.Show(Core.Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "tlbrManagerToolClick_DeleteProfile", "Are you sure you want to delete the profile '{0}'?", LayoutProfile.Current.Name), TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
					{
						LayoutProfile.Current.Delete();

						UpdateProfileList();

						(tlbrManager.Tools["WINDOWS_DOCK_USEPROFILE"] as ComboBoxTool).SelectedIndex = 0;
					}
					break;

				#endregion

				#region Statistics

				case "STATISTICS_RATING":
					// MON_STAT
					VXMonitoringGateway.UseModule(Module.PLUGIN__DEDUPLICATION);

					if (WCProject.CurrentProject == null) return;

					RunFunction_Scoring();
					break;

				case "STATISTICS_REMOVE":
					// MON_STAT
					VXMonitoringGateway.UseModule(Module.MISC_REMOVE_SCORING);

					// Short-circuit: without an open project the method returns before any
					// question. With one, any answer but OK returns without removing the scores.
					if (WCProject.CurrentProject == null || VXMessageBox.Show(Core.Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "tlbrManagerToolClick_StatisticsRemove", "Are you sure you want to delete the scoring values?"), TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK) return;

					RunFunction_RemoveScoring();
					break;

				#endregion

				#region Filter

				case "SECTIONS_FILTER":
				case "MANHOLES_FILTER":
					// These filter keys only warn when no project is open. With a project open
					// they do nothing here.
					if (WCProject.CurrentProject == null)
						VXMessageBox.Show("Open a project first");
					break;

				case "FILTER_SHOW_INSPECTED_ONLY":

					// MON_STAT
					VXMonitoringGateway.UseModule(Module.FILTER_SHOW_INSPECTED_ONLY);

					// The new checked state is read back from the FILTER group of the TOOLS ribbon
					// tab and passed on as the flag.
					bool showInspectedOnly = (tlbrManager.Ribbon.Tabs["TOOLS"].Groups["FILTER"].Tools["FILTER_SHOW_INSPECTED_ONLY"] as StateButtonTool).Checked;
					ShowInspectedOnly(showInspectedOnly);
					break;

				case "FILTER_APPLY_FILTER":
					ApplyFilter();
					break;

				case "FILTER_EDIT_FILTER":

					// MON_STAT
					VXMonitoringGateway.UseModule(Module.FILTER_EDIT_FILTER);

					EditUserFilter();
					break;

				case "FILTER_APPLY_USER_FILTER":
					ApplyUserFilter();
					break;

				case "ROUND_MEASUREMENT_VALUES":
					RunFunction_RoundValues();
					break;

				case "SEARCH_AND_REPLACE":

					// MON_STAT
					VXMonitoringGateway.UseModule(Module.SEARCH_AND_REPLACE);

					// The project is checked before the permission. The dialog opens only for
					// users with CanSearchAndReplace.
					if (WCProject.CurrentProject == null) return;

					TORLATIX.ValvaRia.Database.Permissions.PermissionExtensions.ExecuteIfHasPermission(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser, PermissionType.CanSearchAndReplace,
						() =>
						{
							ShowSearchAndReplaceDialog();
						});
					
					break;

				case "SORT":

					// Sorting records no usage and needs an open project.
					if (WCProject.CurrentProject == null) return;
					ShowSortDialog();
					break;

				#endregion

				#region Symbols

				case "MANHOLE_SYMBOLS":

					// MON_STAT
					VXMonitoringGateway.UseModule(Module.DRAWING_Settings_ManholeDrawings);

					ShowManholeSymbolsDialog();
					break;

				case "MANHOLE_NORTH_UP":

					if (WCProject.CurrentProject == null) return;

					// persist setting
					var reportOptions = new TORLATIX.ValvaRia.Reporting.VxPrintSettings(WCProject.CurrentProject);
					// The north-up choice is taken from the state button and saved into the
					// project's print settings before the node form check. The setting is
					// therefore stored even when no NodeForm is open; only then is the open 2D
					// manhole drawing toggled.
					reportOptions.OptNodeDrawings.NorthUp = (tlbrManager.Tools["MANHOLE_NORTH_UP"] as StateButtonTool).Checked;
					TORLATIX.ValvaRia.Reporting.Base.Helpers.PrintSettingsSavingHelper.SaveReportOptions(reportOptions);

					if (!(WCProject.CurrentProject.NodeForm is NodeForm nodeForm))
						return;

					nodeForm.ToggleManhole2DNorthUp(reportOptions.OptNodeDrawings.NorthUp);
					break;

				#endregion

				#region Templates

				case "MAIN_TEMPLATES":

					// MON_STAT
					VXMonitoringGateway.UseModule(Module.MAIN_TemplateDesigner);

					// The editor method is passed as a method group and runs only through the
					// permission helper with ManageTemplates.
					TORLATIX.ValvaRia.Database.Permissions.PermissionExtensions.ExecuteIfHasPermission(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser, PermissionType.ManageTemplates, RunFunction_TemplateEditor);
					break;

				#endregion

				#region Transfer

				case "TRANSFER_DATA":

					// MON_STAT
					VXMonitoringGateway.UseModule(Module.MAIN_TRANSFER_DATA);

					RunFunction_TransferData();
					break;

				#endregion

				#region Reporting

				case "REPORT_DESIGNER":
					// MON_STAT
					VXMonitoringGateway.UseModule(Module.REPORT_DESIGNER);

					TORLATIX.ValvaRia.Database.Permissions.PermissionExtensions.ExecuteIfHasPermission(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser, PermissionType.ReportDesigner,
						() =>
						{
							// The permission is checked first. The designer then opens only if a
							// project is open, with no message otherwise.
							if (WCProject.CurrentProject != null)
								RunFunction_ReportDesigner();
						});
					break;

				case "REPORT_DOCCENTER":
					// MON_STAT
					VXMonitoringGateway.UseModule(Module.REPORT_WORK_LOG);

					// This key records REPORT_WORK_LOG, the same module as REPORT_WORKLOG.
					RunFunction_DocCenter(false);
					break;

				case "REPORT_GENERATOR":
					// MON_STAT
					VXMonitoringGateway.UseModule(Module.PLUGIN__REPORT_GENERATOR);

					if (WCProject.CurrentProject == null) return;

					ShowReportGeneratorDialog();
					break;

				case "REPORT_WORKLOG":
					// MON_STAT
					VXMonitoringGateway.UseModule(Module.REPORT_WORK_LOG);

					if (WCProject.CurrentProject == null) return;

					WorkLogReportPrinting();
					break;

				case "REPORT_DOCUMENT_BROWSER":

					// MON_STAT
					VXMonitoringGateway.UseModule(Module.REPORT_DOCUMENT_BROWSER);
					
					if (WCProject.CurrentProject == null) return;

					ShowProjectDocumentBrowserDialog();
					break;

				#endregion

				#region Admin

				case "REORDER_SORTORDER":

					// MON_STAT
					VXMonitoringGateway.UseModule(Module.ADMIN_REORDER_SORTORDER);

					// The handler's dialog result decides whether the project is refreshed; the
					// using block disposes the handler either way.
					using (ResetSortOrderHandler ReOrder = new ResetSortOrderHandler())
					{
						if (ReOrder.Show() == DialogResult.OK)
						{
							RunFunction_ProjectRefresh();
						}
					}
					break;

				case "CLEAN_INSPECTIONS":

					// MON_STAT
					VXMonitoringGateway.UseModule(Module.ADMIN_CLEAN_INSPECTIONS);

					// Execute
					RunFunction_CleanInspections();
					break;

				case "DDMS_JOB_CHECKER":

					// MON_STAT
					VXMonitoringGateway.UseModule(Module.ADMIN_DDMS_JOB_FIXER);

					// The project is refreshed only when CheckJobs returns true.
					var jobchecker = new JobChecker();
					if (jobchecker.CheckJobs())
						this.RunFunction_ProjectRefresh();
					break;

				case "MOVE_INSPECTION":

					// MON_STAT
					VXMonitoringGateway.UseModule(Module.MOVE_INSPECTION);

					RunFunction_MoveInspection();
					break;

				case "PIPELINESPLIT":

					// MON_STAT
					VXMonitoringGateway.UseModule(Module.PIPELINESPLIT);

					RunFunction_PipelineSplit();
					break;

				case "CALCULATE_INVERT_LEVELS":

					// MON_STAT
					VXMonitoringGateway.UseModule(Module.CALCULATE_INVERT_LEVELS);

					// CalculateInvertLevels receives an empty Guid array rather than a selection.
					CalculateInvertLevels(Array.Empty<Guid>());
					break;

				case "COMBINEABANDONED":

					// MON_STAT
					VXMonitoringGateway.UseModule(Module.COMBINEABANDONED);

					RunFunction_CombineAbandoned();
					break;

				#endregion

				#region Service Tools

				case "SERVICE_TOOLS":

					// The service tools dialog is owned by this window and disposed right after it
					// closes.
					var serviceToolsDialog = new ServiceTools();
					serviceToolsDialog.ShowDialog(this);
					serviceToolsDialog.Dispose();

					break;
				#endregion

				#region Misc tools

				case "MEASSUREMENT_2POINTLASER":

					// MON_STAT
					VXMonitoringGateway.UseModule(Module.MEAS_2POINTLASER);

					// The current OSD panel from Super is handed to the two-point laser module.
					var panel = Super.CurrentOSDPanel;
					SpecialModules.TwoPointLaser.Start(panel);
					break;

				#endregion

				#region Backup and load

				case "MENU_BACKUP_CREATE_FILE":
					HandleBackupCreating();
					break;

				case "MENU_BACKUP_RESTORE_FILE":
					HandleBackupRestore();
					break;

				case "MENU_BACKUP_CREATE_WEB":

					using(var settings = new WebSettingsForm())
					{
						// The backup is awaited inside the using block, so the settings form is
						// disposed only after the backup task completes.
						await settings.Backup();
					}

				
					break;

				case "MENU_BACKUP_RESTORE_WEB":
					using (var settings = new WebSettingsForm())
					{
						settings.Restore();
					}
					break;

				case "MENU_BACKUP_PROJECT_NOW":

					RunFunction_BackupProjectNow();
					break;

				case "MENU_BACKUP_PROJECT_RESTORE":
                    RunFunction_BackupProjectRestore();
                    break;

				#endregion

				case "SUPPORT_TEAMVIEWER":
					// A new TeamViewerRunnerService is created for each click; no usage is
					// recorded.
					var starter = new TeamViewerRunnerService();
					starter.StartTeamViewer();
					break;

				#region Clear coordinates

				case "ADMIN_CLEAR_ALL_COORDINATE":
				case "ADMIN_CLEAR_NODE_COORDINATE":
				case "ADMIN_CLEAR_SECTION_COORDINATE":
				case "ADMIN_CLEAR_LATERAL_COORDINATE":
				case "ADMIN_CLEAR_SECTIONS_LATERAL_COORDINATE":
				case "ADMIN_CLEAR_OBSERVATIONS_COORDINATE":

					// MON_STAT
					VXMonitoringGateway.UseModule(Module.ADMIN_CLEAR_COORDINATES);

					// All six clear keys share one body, and the coordinate kind comes from the
					// tool's VxButtonTag, not from the key. A missing tag, or a TagValue that is
					// not a ClearCoordinateType, ends the branch silently after usage was
					// recorded.
					var objectType = ((tlbrManager.Tools[key].Tag as VxButtonTag)?.TagValue);
					if (!(objectType is ClearCoordinateType clearCoordinateType))
						break;

					HandleClearCoordinate(clearCoordinateType);

					break;

				#endregion

				#region New

				case "ADMIN_UPDATE_3D_MEASUREMENT":

					// The two measurement update keys call the helper directly, with no usage
					// record and no project check here.
					Helpers.Measurement3DCoordinatesManipulationTools.RecalculateShapesFrom3dMeasurement();
					break;
				case "ADMIN_UPDATE_Z_OF_NODES_BASED_ON_MEASUREMENT":
					Helpers.Measurement3DCoordinatesManipulationTools.UpdateZOfNodesBasedOnMeasurementWithProgressBar();

					break;

				case "COORDINATE_CHANGE_PROJECTION":
					VXMonitoringGateway.UseModule(Module.ADMIN_COORD_CHANGE_PROJ);

					// A new CoordinateSystemChanger is created for each click.
					var coordinateSystemChanger = new CoordinateSystemChanger();
					coordinateSystemChanger.ChangeCoordianteSystem();

					break;
				case "INCLINATION_DATA_RESTORE":
					VXMonitoringGateway.UseModule(Module.ADMIN_RESTORE_INC_FROM_DB);

					// The loading box reuses the reprocessing text. RestoreData runs inside
					// ExecuteAction with the user database context, and the box closes once that
					// call returns.
					LoadingBoxGateway.Show(this, Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "LoadingBoxIncDataProcessing", "Processing inclination data"), 0);
					WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
					{
						ValvaRiaInclination.RestoreData(context);
					});
					LoadingBoxGateway.Close(false);

					break;
				case "INCLINATION_EXPORT_TO_EXCEL":
					VXMonitoringGateway.UseModule(Module.ADMIN_INC_EXP);

					{
						// The export takes the section form's current ids and is capped at 1000.
						// For example, 1000 sections go ahead, while 1001 show the message and
						// return before anything is written.
						var sectionIds = WCProject.CurrentProject.SectionForm.CurrentMainObjectIds();
						if (sectionIds.Count() > 1000)
						{
							VXMessageBox.Show(Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm",
								"IncExpToExcExceedAm", "Please filter out data, 1000 sections is the export limit."),
								TORLATIXCommon.Application.Name, MessageBoxButtons.OK);
							return;
						}

						WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
						{
							// GetExportData gets the ids as an array and returns a path. The panel
							// is pointed at that path's directory, and the message shows the full
							// path.
							var path = context.SECMES.GetExportData(sectionIds.ToArray());

							var exportPanel = new InclinationExportPanel(Path.GetDirectoryName(path));
							VXMessageBox.Show(exportPanel, Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm",
								"IncExpToExcFinished", "Export finished. Files are located in: {0}", path));
						});
					}

					break;

				case "AUTO_CREATE_CONNECTIONS_EXECUTE":
					// Auto-creating connections needs an open MDI child; otherwise the key is
					// ignored.
					if (ActiveMdiChild == null)
						break;

					{
						WCProject.CurrentProject.UserDatabase
							.ExecuteAction(context =>
							{
								// The callback picks the inspection by the project's
								// ActiveSecLatNod. "SEC" gives the section inspection, "LAT" the
								// lateral inspection, and any other value null.
								AutoCreateLateralsService.ExecuteAutoCreateConnections(WCProject.CurrentProject.ThisProject, context, () =>
								{
									var projectModel = WCProject.CurrentProject.ProjectModel;

									if (WCProject.CurrentProject?.ActiveSecLatNod == "SEC")
										return projectModel.GetSectionInspection();

									if (WCProject.CurrentProject?.ActiveSecLatNod == "LAT")
										return projectModel.GetLateralInspection();

									return null;
								});
							});
					}
					break;

				case "AUTO_CREATE_CONNECTIONS_SETTINGS":

					// show user add connection settings and set settings ( connection to Pattern)
					if (ActiveMdiChild == null)
						break;
					using (var autoCreateSettingsDialog = new UI.AutoCreateLateral.SettingsForm())
					{
						// The Closing hook is set before ShowDialog, so
						// CheckSelectedPatternAndHideAutoLaterals is in place when the settings
						// panel closes.
						autoCreateSettingsDialog.SettingsPanel.Closing = CheckSelectedPatternAndHideAutoLaterals;
						autoCreateSettingsDialog.ShowDialog();
					}
					break;

				case "MAIN_METADBUPDATE":
					// Without an open project the key ends before any message is spread.
					if (WCProject.CurrentProject == null)
						return;
					
					// Broadcasts PROJECT_UPDATE_METADB with the open project as its payload.
					Messaging.SpreadMessage(this, Core.Messages.PROJECT_UPDATE_METADB, WCProject.CurrentProject.ThisProject);
					break;

				#endregion

				#region Main

				case "MAIN_LOGIN":

					Login();
					break;

				case "MAIN_EXIT":

					Close();
					break;

				case "MAIN_ABOUT":

					OpenAboutDialog();
					break;

				case "MAIN_USERS":

					OpenUsersDialog();
					break;

				case "MAIN_SETTINGS":

					OpenMainSettingsDialog();

					break;

				case "PROJECT_CLOSE":
					RunFunction_ProjectClose();
					break;

				case "PROJECT_REFRESH":
					// MON_STAT
					VXMonitoringGateway.UseModule(Module.MAIN_ASSET_REFRESH);

					RunFunction_ProjectRefresh();
					break;

				case "MAIN_CATALOGS":

					// MON_STAT
					VXMonitoringGateway.UseModule(Module.MAIN_CatalogEditor);

					// The catalog editor runs only through the permission helper with
					// ManageCatalogs.
					TORLATIX.ValvaRia.Database.Permissions.PermissionExtensions.ExecuteIfHasPermission(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser, PermissionType.ManageCatalogs, RunFunction_CatalogEditor);
					break;

				case "MAIN_REHABCATALOGS":
					
					// MON_STAT
					VXMonitoringGateway.UseModule(Module.MAIN_RehabCatalogEditor);

					RunFunction_RehabCatalogEditor();

					break;

				case "MAIN_MIRACULIXEDITOR":

					// MON_STAT
					VXMonitoringGateway.UseModule(Module.MAIN_MIRACULIXEDITOR);

					RunFunction_MiraculixEditor();
					break;

				case "MAIN_SERVICEHOST":

					// MON_STAT
					VXMonitoringGateway.UseModule(Module.ValvaRia_Settings_ServiceHost);

					// The service host window is modeless and not kept in a field, so each click
					// creates another one.
					var serviceHostMiniUI = new ServiceHostMiniUI();
					serviceHostMiniUI.Show();

					break;
				case "MAIN_GLOBALMETA":

					// MON_STAT
					VXMonitoringGateway.UseModule(Module.ValvaRia_GlobalMeta);

					RunFunction_GlobalMetaEditor();
					break;

				case "PROJECT_METADATA_EDIT":
					// Metadata editing opens the same editor as MAIN_GLOBALMETA, but only with a
					// project open and without a usage record.
					if (WCProject.CurrentProject == null) return;
					RunFunction_GlobalMetaEditor();
					break;

				case "MAIN_CONTRACTORSETTINGS":

					// MON_STAT
					VXMonitoringGateway.UseModule(Module.ContractorSettings);

					RunFunction_ContractorSettings();
					break;
				#endregion

				#region Hardware

				#region Scanner

				case "SCAN_LASERS":

					//MON_STAT
					VXMonitoringGateway.UseModule(Module.HARDWARE_LaserScanner);

					RunFunction_LaserScan();
					break;

				#endregion

				#region Externals

				case "EXT_SCANNERS":

					//MON_STAT
					VXMonitoringGateway.UseModule(Module.HARDWARE_UnfoldingScan);

					RunFunction_Unfolding();
					break;

				case "EXT_CS_SCANNER":

					//MON_STAT
					VXMonitoringGateway.UseModule(Module.EXT_CS_SCANNER);

					RunFunction_CleverScan();
					break;

				case "EXT_CS_SCANNER_BULKLOAD":

					// Mon_STAT
					VXMonitoringGateway.UseModule(Module.EXT_CS_SCANNER_BULKLOAD);

					// Bulk import needs an open project. The form is disposed after its modal
					// dialog closes.
					if (WCProject.CurrentProject == null) return;

					using (var bulkImportForm = new CleverScanBulkImportForm())
					{
						bulkImportForm.ShowDialog();
					}
					break;

				case "RAUSCH_VIEWER":

					//MON_STAT
					VXMonitoringGateway.UseModule(Module.RAUSCH_VIEWER);

					RunFunction_RauschViewer();
					break;

				case "RAUSCH_SCANNER":

					//MON_STAT
					VXMonitoringGateway.UseModule(Module.RAUSCH_SCANNER);

					RunFunction_RauschScanner();
					break;

				case "SPIRALLO_SCAN":

					//MON_STAT
					VXMonitoringGateway.UseModule(Module.SPIRALLO_SCAN);

					RunFunction_Spirallo();
					break;

				#endregion

				#endregion

				#region MeasuringSonar

				case "MEASSUREMENT_SONARRECORDER":

					//MON_STAT
					VXMonitoringGateway.UseModule(Module.MEASUREMENT_SONAR_RECORDER);

					// The recorder and viewer keys share RunFunction_Sonar: true for the recorder,
					// false for the viewer.
					RunFunction_Sonar(true);
					break;

				case "MEASSUREMENT_SONARVIEWER":

					// MON_STAT
					VXMonitoringGateway.UseModule(Module.MEASUREMENT_SONAR_VISUALISATION);

					RunFunction_Sonar(false);
					break;
				#endregion



				#region WorkOrders MODULE
				case "WORKORDER_MANAGE":

					//MON_STAT
					VXMonitoringGateway.UseModule(Module.WORKORDER_MANAGE);

					RunFunction_WorkOrderManage();
					break;
				case "WORKORDER_CREATEINVOICE":

					//MON_STAT
					VXMonitoringGateway.UseModule(Module.WORKORDER_MANAGEINVOICE);

					using (var createInvoiceDialog = new WorkOrderInvoiceManagementDialog())
					{
						createInvoiceDialog.ShowDialog();
					}
					break;
				case "WORKORDER_JOBOVERVIEW":

					//MON_STAT
					VXMonitoringGateway.UseModule(Module.WORKORDER_JOBOVERVIEW);

					RunFunction_WorkOrderJobOverview();
					break;				

				case "WORKORDER_GAEBIMPORT":

					//MON_STAT
					VXMonitoringGateway.UseModule(Module.WORKORDER_GAEBIMPORT);

					RunFunction_WorkOrderGAEBImport();
					break;

				case "MACROS_MANAGE":

					//MON_STAT
					VXMonitoringGateway.UseModule(Module.MACROS_MANAGE);

					RunFunction_MacroManager();
					break;

				case "WORKORDER_GROUPEXPORT":

					//MON_STAT
					VXMonitoringGateway.UseModule(Module.WORKORDER_GROUPEXPORT);

					RunFunction_WorkOrderGroupExport();
					break;

				case "WORK_ORDER_WIZARD":

					//MON_STAT
					VXMonitoringGateway.UseModule(Module.WORK_ORDER_WIZARD);

					RunFunction_WorkOrderWizard();
					break;

				case "WORK_ORDER_UPDATETOCATALOG":

					//MON_STAT
					VXMonitoringGateway.UseModule(Module.WORK_ORDER_UPDATETOCATALOG);

					RunFunction_WorkOrderUpdateToCatalog();
					break;

				case "WORK_ORDER_LOGIC_QUERIES":

					//MON_STAT
					VXMonitoringGateway.UseModule(Module.WORK_ORDER_LOGIC_QUERIES);

					RunFunction_WorkOrderQueries();

					break;

				case "WORK_ORDER_LOGIC_QUERIES_EXECUTE":

					// The execute key records the same module as WORK_ORDER_LOGIC_QUERIES.
					VXMonitoringGateway.UseModule(Module.WORK_ORDER_LOGIC_QUERIES);

					{
						// The query runs on the active form's work order positions panel. If there
						// is none, the method returns.
						var workOrderPositions = FormBase.ActiveForm.CurrentWorkOrderPositionsPanel;
						if (workOrderPositions == null)
							return;

						workOrderPositions.ExecuteQuery();
					}
					break;



				case "WORK_ORDER_PRINT_PLANNED_METHOD":

					//MON_STAT
					VXMonitoringGateway.UseModule(Module.WORK_ORDER_PRINT_PLANNED_METHOD);

					RunFunction_WorkOrderPlannedMethods();

					break;
				case "WORK_ORDER_PRINT_EXPORT_CATALOG":

					//MON_STAT
					VXMonitoringGateway.UseModule(Module.WORK_ORDER_PRINT_EXPORT_CATALOG);

					ExportRehabCatalogToCsv();

					break;
				case "WORKORDER_TRANSFER":

					//MON_STAT
					VXMonitoringGateway.UseModule(Module.WORKORDER_TRANSFER);

					RunFunction_WorkOrderTransfer();
					break;

				case "WORK_ORDER_REHAB_PLANNING_DONE":
					VXMonitoringGateway.UseModule(Module.WORK_ORDER_REHAB_PLANNING_DONE);

					RunFunction_WorkOrderRehabPlanningDone();

					break;
				case "WORKORDER_DOWNLOADMAN":

					//MON_STAT
					VXMonitoringGateway.UseModule(Module.WORKORDER_DOWNLOAD);

					// The download manager is looked for first under the program root's Assemblies
					// folder, then at a second fixed path. If neither file exists, a warning is
					// shown. Process.Start launches the first file found, and the branch ends
					// right away.
					var downloadManPath = Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ProgramRoot, "Assemblies", "ValvaRiaTransfer.exe");

					if (File.Exists(downloadManPath))
					{
						Process.Start(downloadManPath);
						break;
					}

					downloadManPath = @"D:\Git\ValvaRiaVX\TORLATIX\App\ValvaRia.Transfer\bin\Debug\ValvaRiaTransfer.exe"; // DEVELOPMENT

					if (File.Exists(downloadManPath))
					{
						Process.Start(downloadManPath);
						break;
					}

					VXMessageBox.Show(Core.Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "CallDownloadMan", "The download manager is not installed correctly"),
						TORLATIXCommon.Application.Title,
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning);

					break;

				#endregion

				#region Generic 

				case "AUTOLATERALS":

					// MON_STAT
					VXMonitoringGateway.UseModule(Module.AUTO_LATERALS);
					// && short-circuits, so the permission check and its notification run only
					// when an MDI child is open. AutoLaterals then gets true.
					if (ActiveMdiChild != null && TORLATIX.ValvaRia.Database.Permissions.PermissionExtensions.HasRequiredPermissionWithNotification(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser, PermissionType.AutoLateral))
						FormBase.ActiveForm.AutoLaterals(true);
					break;

				#endregion

				#region Custom RecordingTool
				case "CUSTOM_CREATE_SECNODE":
					// The custom recording keys act directly on the active form or on
					// Super.MainVideoContainer, with no usage record.
					FormBase.ActiveForm.GetMainObjectGridContainer().ExecuteNew();
					break;

				case "CUSTOM_CREATE_OBS":
					FormBase.ActiveForm.AddObservation();
					break;

				case "CUSTOM_TAKE_PHOTO":
					// Live video is shown first, then a photo is taken from it.
					Super.MainVideoContainer.ShowLiveVideo();
					Super.MainVideoContainer.PhotoFromLiveVideo(false, null);
					break;
				case "CUSTOM_START_RECORDING":
					Super.MainVideoContainer.Record("", "", true);
					break;
				case "CUSTOM_STOP_RECORDING":
					Super.MainVideoContainer.LiveVideoStop();
					break;
				case "CUSTOM_PAUSE_RECORDING":
					Super.MainVideoContainer.Pause(true);
					break;
				#endregion

				#region Dataviews

				case "DATAVIEWS_SIMPLEGROUPING":

					// The clicked tool is taken as a StateButtonTool; its Checked value is read as
					// the state to apply.
					var state = tool as StateButtonTool;

					// Turning simple grouping on first switches custom grouping off and unchecks
					// its button, so the two groupings are not both applied. Turning simple
					// grouping off leaves custom grouping as it is.
					if (state.Checked)
					{
                        FormBase.ActiveForm.ToggleCustomGrouping(false);
                        ((StateButtonTool)tlbrManager.Tools["DATAVIEWS_CUSTOMGROUPING"]).InitializeChecked(false);
					}

					FormBase.ActiveForm.ToggleSimpleGrouping(state.Checked);
					break;

				case "DATAVIEWS_CUSTOMGROUPINGFORM":
					OpenCustomGroupingForm();
					break;

				case "DATAVIEWS_CUSTOMGROUPING":
					ApplyCustomGrouping();
					break;

				#endregion

				

				#region Material catalog

				case "SNAP_PIPES_TO_NODES":

					SnapPipesToNodes();
					break;

				#endregion

				#region Media management

				case "MEDIA_RENAMING_PROJECT":
				case "MEDIA_RENAMING_SECTION":
				case "MEDIA_RENAMING_LATERAL":
				case "MEDIA_RENAMING_NODE":
				case "MEDIA_RENAMING_SETTINGS":
				case "MEDIA_RENAMING_SIMULATION":
					// The renaming action comes from the tool's VxButtonTag; a tool without a tag
					// does nothing. The explicit cast expects TagValue to hold a RenamingAction,
					// which is awaited through a new MediaRenamingFacade.
					var tag = (tlbrManager.Tools[key].Tag as VxButtonTag);
					if (tag == null) break;

					var action = ((RenamingAction)tag.TagValue);
					await new MediaRenamingFacade().HandleActionAsync(action);
					break;

				#endregion

				default:
					// Any unmatched key that contains "_Plugin_", in any letter case, returns here
					// without a message.
					if (key.IndexOf("_Plugin_", 0, StringComparison.InvariantCultureIgnoreCase) != -1)
					{
						return;
					}

					// StartsWith without a comparison argument uses the current culture's
					// case-sensitive rules. Only keys that begin with THEMEDMAP_ in exactly this
					// case run a query.
					if (key.StartsWith("THEMEDMAP_"))
					{
						// The query is the text after the prefix: key "THEMEDMAP_Material" runs query
						// "Material" (the tool's Tag holds its licence feature, AddQisQuery). The tool
						// caption is passed along with it.
						TORLATIX.App.ValvaRia.VX.Logic.Analytics.GroupByHandling.RunQuery(key.Substring("THEMEDMAP_".Length), (tool as ToolBase).SharedProps.Caption);
					}
					else
					{
						// Any other unmatched key shows its caption and key in an information box,
						// so an unhandled tool still gives visible feedback.
						VXMessageBox.Show(string.Format("Request function \"{0}\"\nInteral key: {1}", (tool as ToolBase).SharedProps.Caption, key), "ValvaRia", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					break;
			}
		}

		#endregion
    }
}
