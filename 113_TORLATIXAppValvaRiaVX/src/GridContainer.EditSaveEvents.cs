/*
 * Part of the GridContainer user control that sets the translated texts, tooltips and icons of its
 * list and edit buttons and context menus, and handles the events around editing and saving.
 * Before a save, grdEdit_BeforeSave validates the record together with the record of its paired
 * container (section with section inspection, node with node inspection) into one shared model,
 * and cancels the save when the result is invalid and CanSaveInvalidData does not allow it. After
 * an existing section's key changes, grdEdit_AfterSave renames its linked clip videos on disk,
 * along with files and folders that share the first video's name, and stores the new file names.
 * Context menu handlers pass work on to the Execute methods, and the job position handlers open
 * the protocol entry or invoice dialogs or mark a position's protocols deleted.
 */
using System;
using System.Data;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.App.ValvaRia.VX.Properties;
using TORLATIX.Core;
using TORLATIX.Core.Extensions;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Data;
using TORLATIX.Net;
using TORLATIX.Tech.CS;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business.Permissions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Export;
using TORLATIX.ValvaRia.Reporting.UI;
using TORLATIX.ValvaRia.SDK.GIS.Models;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.UI;
using TORLATIX.ValvaRia.Unfolding;
using TORLATIX.ValvaRia.Unfolding.Data;
using Infragistics.Documents.Excel;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using ValvaRia.SharedResources;
using Resources = ValvaRia.SharedResources.Resources;

namespace TORLATIX.App.ValvaRia.VX
{
	/// <summary>
	///		UserControl of a grid which is able to:
	///		- show data in the list part
	///		- show data in edit part
	///		- copy and paste data
	/// </summary>
	public partial class GridContainer : UserControl, IGridContainer
	{
        /// <summary>
        /// Initializes all the text properties with their language strings
        /// </summary>
        private void InitializeLanguage()
		{
			// context menus
			contextMenuEdit_Cancel.Text = Translation.Txt(CLASS_NAME, "ContextMenuEdit_Cancel", "Cancel");
			contextMenuEdit_Save.Text = Translation.Txt(CLASS_NAME, "ContextMenuEdit_Save", "Save");
			contextMenuList_New.Text = Translation.Txt(CLASS_NAME, "ContextMenuList_New", "New");
			contextMenuList_Edit.Text = Translation.Txt(CLASS_NAME, "ContextMenuList_Edit", "Edit");
			contextMenuList_Copy.Text = Translation.Txt(CLASS_NAME, "ContextMenuList_Copy", "Copy");
			contextMenuList_Paste.Text = Translation.Txt(CLASS_NAME, "ContextMenuList_Paste", "Paste");
			contextMenuList_Delete.Text = Translation.Txt(CLASS_NAME, "ContextMenuList_Delete", "Delete");
			contextMenuList_SetDefault.Text = Translation.Txt(CLASS_NAME, "ContextMenuList_SetDefault", "Set default");
			contextMenuList_MultipleAction.Text = Translation.Txt(CLASS_NAME, "contextMenuList_MultipleAction", "Multiple Action");
			contextMenuList_Validate.Text= Translation.Txt(CLASS_NAME, "contextMenuList_Validate", "Validate");
			contextMenuList_ExecuteQuery.Text= Translation.Txt(CLASS_NAME, "contextMenuList_ExecuteQuery", "Execute query");
			contextMenuList_AddNewRevertInspection.Text = Translation.Txt(CLASS_NAME, "Button_AddNewRevertInspection", "Create new inspection from other side");

			contextMenuList_CopyFileName.Text = Translation.Txt(CLASS_NAME, "contextMenuList_CopyFileName", "Copy file name");
			contextMenuList_CopyFilePath.Text = Translation.Txt(CLASS_NAME, "contextMenuList_CopyFilePath", "Copy file path");
			contextMenuList_OpenContainingFolder.Text = Translation.Txt(CLASS_NAME, "contextMenuList_OpenContainingFolder", "Open containing folder");
			contextMenuList_TransferData.Text = Translation.Txt(CLASS_NAME, "contextMenuList_TransferData", "Transfer data");
			// set button text
			lblNoRecords.Text = Translation.Txt(CLASS_NAME, "NoRecords", "No data present");

			// tooltips
			m_ToolTip = new ToolTip();
			// Tooltips reuse the context menu texts that were translated just above, so those
			// assignments must run first.
			m_ToolTip.SetToolTip(cmdListNew, contextMenuList_New.Text);
			m_ToolTip.SetToolTip(cmdListEdit, contextMenuList_Edit.Text);
			m_ToolTip.SetToolTip(cmdListCopy, contextMenuList_Copy.Text);
			m_ToolTip.SetToolTip(cmdListPaste, contextMenuList_Paste.Text);
			m_ToolTip.SetToolTip(cmdListDelete, contextMenuList_Delete.Text);
			m_ToolTip.SetToolTip(cmdEditSave, contextMenuEdit_Save.Text);
			m_ToolTip.SetToolTip(cmdEditCancel, contextMenuEdit_Cancel.Text);
			m_ToolTip.SetToolTip(cmdListSetDefault, contextMenuList_SetDefault.Text);
			m_ToolTip.SetToolTip(cmdListMultipleAction, contextMenuList_MultipleAction.Text);
			m_ToolTip.SetToolTip(cmdListValidate, contextMenuList_Validate.Text);
			m_ToolTip.SetToolTip(cmdListExecuteQuery, contextMenuList_ExecuteQuery.Text);
			
			// Each navigation action has two buttons, one in the edit part and one in the list
			// part, and both use the same translation key.
			m_ToolTip.SetToolTip(cmdMoveFirst, Translation.Txt(CLASS_NAME, "ButtonNavigation_First", "First"));
			m_ToolTip.SetToolTip(cmdListMoveFirst, Translation.Txt(CLASS_NAME, "ButtonNavigation_First", "First"));
			m_ToolTip.SetToolTip(cmdMovePrevious, Translation.Txt(CLASS_NAME, "ButtonNavigation_Previous", "Previous"));
			m_ToolTip.SetToolTip(cmdListMovePrevious, Translation.Txt(CLASS_NAME, "ButtonNavigation_Previous", "Previous"));
			m_ToolTip.SetToolTip(cmdMoveNext, Translation.Txt(CLASS_NAME, "ButtonNavigation_Next", "Next"));
			m_ToolTip.SetToolTip(cmdListMoveNext, Translation.Txt(CLASS_NAME, "ButtonNavigation_Next", "Next"));
			m_ToolTip.SetToolTip(cmdMoveLast, Translation.Txt(CLASS_NAME, "ButtonNavigation_Last", "Last"));
			m_ToolTip.SetToolTip(cmdListMoveLast, Translation.Txt(CLASS_NAME, "ButtonNavigation_Last", "Last"));
			m_ToolTip.SetToolTip(cmdGoToMainSection, Translation.Txt(CLASS_NAME, "ButtonNavigation_GoToMainSection", "Goto corresponding main section"));
			// cmdGoToMain uses the same key and text as cmdGoToMainSection.
			m_ToolTip.SetToolTip(cmdGoToMain, Translation.Txt(CLASS_NAME, "ButtonNavigation_GoToMainSection", "Goto corresponding main section"));
			m_ToolTip.SetToolTip(cmdAddNewRevertInspection, contextMenuList_AddNewRevertInspection.Text);
			m_ToolTip.SetToolTip(cmdAddInspection, Translation.Txt(CLASS_NAME, "Button_CreateNewInspection", "Create new inspection"));

			// Icons
			contextMenuList_SetDefault.Image = Resources.ButtonIcon32x32("Default");
			// Each toolbar button is given the same Image object as its matching context menu
			// entry, so the menu image has to be loaded first. Set default is the only entry here
			// that uses a 32x32 icon.
			cmdListSetDefault.Appearance.Image = contextMenuList_SetDefault.Image;
			contextMenuList_New.Image = Resources.ButtonIcon16x16("New");
			cmdListNew.Appearance.Image = contextMenuList_New.Image;
			contextMenuList_Edit.Image = Resources.ButtonIcon16x16("Edit");
			cmdListEdit.Appearance.Image = contextMenuList_Edit.Image;
			contextMenuList_Copy.Image = Resources.ButtonIcon16x16("Copy");
			cmdListCopy.Appearance.Image = contextMenuList_Copy.Image;
			contextMenuList_Paste.Image = Resources.ButtonIcon16x16("Paste");
			cmdListPaste.Appearance.Image = contextMenuList_Paste.Image;
			contextMenuList_Delete.Image = Resources.ButtonIcon16x16("Delete");
			cmdListDelete.Appearance.Image = contextMenuList_Delete.Image;
			contextMenuEdit_Save.Image = Resources.ButtonIcon16x16("Save");
			cmdEditSave.Appearance.Image = contextMenuEdit_Save.Image;
			contextMenuEdit_Cancel.Image = Resources.ButtonIcon16x16("Cancel");
			cmdEditCancel.Appearance.Image = contextMenuEdit_Cancel.Image;
			cmdMoveFirst.Appearance.Image = Resources.ImageButtonNavigation16x16("first");
			cmdListMoveFirst.Appearance.Image = Resources.ImageButtonNavigation16x16("first");
			cmdMovePrevious.Appearance.Image = Resources.ImageButtonNavigation16x16("prev");
			cmdListMovePrevious.Appearance.Image = Resources.ImageButtonNavigation16x16("prev");
			cmdMoveNext.Appearance.Image = Resources.ImageButtonNavigation16x16("next");
			cmdListMoveNext.Appearance.Image = Resources.ImageButtonNavigation16x16("next");
			cmdMoveLast.Appearance.Image = Resources.ImageButtonNavigation16x16("last");
			cmdListMoveLast.Appearance.Image = Resources.ImageButtonNavigation16x16("last");
			cmdGoToMainSection.Appearance.Image = Resources.ImageButtonNavigation16x16("correspondingMainSection");
			contextMenuList_AddNewRevertInspection.Image = Resources.ImageButton16x16("revert-inspection");
			cmdAddNewRevertInspection.Appearance.Image = Resources.ImageButton16x16("revert-inspection");
			contextMenuList_MultipleAction.Image = Resources.ButtonIcon16x16("MultipleAction");
			cmdListMultipleAction.Appearance.Image = contextMenuList_MultipleAction.Image;
			contextMenuList_Validate.Image = Resources.ButtonIcon16x16("Validate");
			cmdListValidate.Appearance.Image = contextMenuList_Validate.Image;
			// The execute-query menu entry uses a 24x24 icon, while its button loads the 16x16
			// version separately.
			contextMenuList_ExecuteQuery.Image = Resources.ButtonIcon24x24("WorkOrderQuery");
			cmdListExecuteQuery.Appearance.Image = Resources.ButtonIcon16x16("WorkOrderQuery");
			contextMenuList_TransferData.Image = Resources.ButtonIcon16x16("TransferData");
			cmdTransferData.Appearance.Image = Resources.ButtonIcon16x16("TransferData");

			cmdAddInspection.Appearance.Image = Resources.ButtonIcon16x16("InspCombined");
			cmdGoToMain.Appearance.Image = Resources.ImageButtonNavigation16x16("correspondingMainSection");

			// These validation captions are translated once here and kept in fields rather than
			// set on controls.
			missingMandatoryFieldCaption = Translation.Txt(CLASS_NAME, "MissingMandatoryFields", "The following mandatory fields are missing:");
			validationErrorMessage = Translation.Txt(CLASS_NAME, "ValidationErrorMessages", "Validation errors:");
			validationFailedTitle = Translation.Txt(CLASS_NAME, "ValidationFailedTitle", "Invalid data");
			validationFailedAskForSave = Translation.Txt(CLASS_NAME, "ValidationFailedAskForSave", "Following fields contains invalid data. Would you like to save anyway?");
			validationFailedNoSave = Translation.Txt(CLASS_NAME, "ValidationFailedNoSave", "Please update following fields before save.");
		}

		private void grdList_ClickCell(object sender, ClickCellEventArgs e)
		{
			// Passes list-grid cell clicks on to ClickCell subscribers with this control as the
			// sender. Nothing happens when no one has subscribed.
			if (ClickCell != null)
				ClickCell(this, e);
		}

		private void grdEdit_AfterSave(GridEdit.EditRecordEventArgs e)
		{
			// The exact runtime type is compared, so only records whose type is SECTION itself are
			// handled. Of these, only existing records whose OBJ_Key column changed go on to the
			// video rename.
			if (e.Record.GetType() == typeof(SECTION))
			{
				if (!e.IsNewRecord)
				{
					if (e.ChangedColumns.Any(x => x.GridCol.Key == "OBJ_Key"))
					{
						// Renametest
						// 1. suche die verlinkte Videos -> Daten
						// 2. Umkopieren/mit Umbenennen
						// 3. DB-Einträge aktualisieren

						SECTION v_SEC = (SECTION)e.Record;
						// This selects the non-deleted "CLI" multimedia records whose
						// observation's inspection belongs to this section. The query is deferred
						// and runs when the foreach below enumerates it.
						var v_AssociatedVideos = m_WCProject.UserDatabase.Entity.SECOBSMM.Where(x => x.SECOBS.SECINSP.INS_Section_FK == v_SEC.OBJ_PK && x.OMM_Type == "CLI" && x.OMM_Deleted == null);

						// Source and target files are both in the project's Video\Sec folder, so a
						// file is renamed in place rather than copied elsewhere.
						string s_DstDir = Path.Combine(m_WCProject.ProjectPath, @"Video\Sec");

						string baseFileName = "";
						string variousFileNames = "";
						foreach (var item in v_AssociatedVideos)
						{
							string s_SrcFN = Path.Combine(s_DstDir, item.OMM_FileName);
							// The new name is the stripped section key, "_", a fresh GUID and the
							// old extension. For example, key "A12" and file "clip01.mpg" give
							// "A12_<guid>.mpg". A null key becomes an empty string first.
							string newObjeikt = Super.StripUnallowedFilenameChars(v_SEC.OBJ_Key ?? string.Empty).ToString();
							string newGUID = newObjeikt + "_" + Guid.NewGuid().ToString();
							string s_DstFN = newGUID + Path.GetExtension(item.OMM_FileName);

							// Wegen dem Correktur müssen wir die Videonamen aufheben
							if (baseFileName == "")
							{
								// Only the first video's name without its extension is kept,
								// together with its new GUID name, for the companion renames
								// below. For example, "clip01.mpg" gives "clip01".
								baseFileName = Path.ChangeExtension(item.OMM_FileName, null);
								variousFileNames = newGUID;
							}

							string s_FN = Path.Combine(s_DstDir, s_DstFN);

							try
							{
								// The record is only updated and saved when the move succeeds. If
								// the move throws, for example because the source is missing, the
								// exception is swallowed and the record keeps its old file name.
								File.Move(s_SrcFN, s_FN);

								item.OMM_FileName = s_DstFN;
								m_WCProject.UserDatabase.Entity.SaveChanges(false);
							}
							catch (Exception)
							{
								// just DO NOTHING
							}
						}

						// Jetzt alle Video-Datei/Foldernamen für Codepflege suchen und umbenennen (listet auch *.wcx, *.wcv, *.wco, *.avi etc. auf...):
						if (baseFileName != "")
						{
							// 1. Dateien
							string[] v_ExistingFiles = Directory.GetFiles(s_DstDir, baseFileName + "*");
							// Every remaining file whose name starts with the first video's old
							// base name is given the first video's new name with its own
							// extension. For example, "clip01.wcx" becomes "A12_<guid>.wcx". The
							// moved video itself no longer matches because it was already renamed.
							foreach (var fileName in v_ExistingFiles)
							{
								var v_FI = new FileInfo(fileName);
								string newFilename = variousFileNames + v_FI.Extension;

								string newFilePath = Path.Combine(s_DstDir, newFilename);
								try
								{
									File.Move(fileName, newFilePath);
								}
								catch
								{ }
							}

							// 2. Folder
							string[] v_ExistingFolders = Directory.GetDirectories(s_DstDir, baseFileName + "*");
							// Matching folders are moved to the new GUID name with no extension. A
							// failed move is ignored.
							foreach (var srcFolder in v_ExistingFolders)
							{
								string dstFolder = Path.Combine(s_DstDir, variousFileNames);
								try
								{
									Directory.Move(srcFolder, dstFolder);
								}
								catch
								{ }
							}
						}
					}
				}
			}
		}

		private void grdEdit_BeforeSave(GridEdit.EditRecordEventArgs e)
		{
			// An earlier handler has already cancelled the save, so no validation is done.
			if (e.Cancel)
				return;

			// When this flag is set, all validation is skipped and the save goes ahead.
			if (m_IgnoreValidationFailures)
				return;

			// The paired container stays null for other record types, and in that case only this
			// container validates.
			GridContainer v_Container = null;

			if (e.Record.GetType() == typeof(SECTION))
			{
				// A section is checked together with its section inspection grid, and the cases
				// below map inspection to section, node to node inspection and node inspection to
				// node.
				v_Container = GetInstance(m_WCProject, typeof(SECINSP), ParentForm);
			}
			else if (e.Record.GetType() == typeof(SECINSP))
			{
				v_Container = GetInstance(m_WCProject, typeof(SECTION), ParentForm);
			}
			else if (e.Record.GetType() == typeof(NODE))
			{
				v_Container = GetInstance(m_WCProject, typeof(NODINSP), ParentForm);
			}
			else if (e.Record.GetType() == typeof(NODINSP))
			{
				v_Container = GetInstance(m_WCProject, typeof(NODE), ParentForm);
			}

			// The section template is the default. NodeForm and LSForm switch to their node or
			// lateral template only when one is set.
			var pt = ParentForm.GetType();
			WCTemplate template = m_WCProject.CurrentTemplateSection;
			if (pt == typeof(NodeForm) && m_WCProject.CurrentTemplateNode != null)
			{
				template = m_WCProject.CurrentTemplateNode;
			}
			else if (pt == typeof(LSForm) && m_WCProject.CurrentTemplateLateral != null)
			{
				template = m_WCProject.CurrentTemplateLateral;
			}

			var canUserSaveInvalidData = true;
			// Templates whose name contains "PACP" or "MACP", in any case, never allow invalid
			// data to be saved. For example, "Pacp 7" becomes "PACP 7" and sets the flag to false.
			if (template != null && (template.Name.ToUpperInvariant().Contains("PACP") || template.Name.ToUpperInvariant().Contains("MACP")))
			{
				canUserSaveInvalidData = false;
			}
			var info = new ValidateGridContainerModel
			{
				CanUserSaveInvalidData = canUserSaveInvalidData
			};

			// Both containers write into the same model, so IsValid covers both records. The
			// paired container gets null instead of event arguments.
			ValidateEditRecord(info, e);

			if (v_Container != null)
				v_Container.ValidateEditRecord(info, null);

            if (!info.IsValid)
			{
                // On an invalid result the headers start blinking even if the save is then
                // allowed. The save is cancelled only when CanSaveInvalidData returns false.
                StartBlinkHeaders();

                if (!CanSaveInvalidData(info))
					e.Cancel = true;
			}
        }

		private void contextMenuEdit_Cancel_Click(object sender, EventArgs e)
		{
			Cancel(false);
		}

		private void contextMenuList_New_Click(object sender, EventArgs e)
		{
			ExecuteNew();
		}

		private void contextMenuList_Wizard_Click(object sender, EventArgs e)
		{
			ExecuteWizard(false);
		}

		private void contextMenuList_Edit_Click(object sender, EventArgs e)
		{
			// ExecuteEdit runs only when the current user has the CanEditData permission.
			TORLATIX.ValvaRia.Database.Permissions.PermissionExtensions.ExecuteIfHasPermission(TORLATIXCommon.Application.CurrentUser, PermissionType.CanEditData, () =>
			{
				ExecuteEdit();
			}, true);
		}

		private void contextMenuList_Copy_Click(object sender, EventArgs e)
		{
			ExecuteCopy();
		}

		private void contextMenuList_Paste_Click(object sender, EventArgs e)
		{
			ExecutePaste();
		}

		private void contextMenuList_AddContext_Click(object sender, EventArgs e)
		{
			// The confirmation text inserts the menu entry's own caption at {0}.
			var confirmMessage = Translation.Msg(CLASS_NAME, "ContextMenuList_AddContext_Confirm", "Are you sure you want to {0}?", contextMenuList_AddContext.Text);
			// Tag holds a schema field name. It is upper-cased so the comparisons below do not
			// depend on case.
			var schemaFieldName = contextMenuList_AddContext.Tag.ToString().ToUpperInvariant();

			// only available from jobpos template
			if (CurrentObject is JOBPOS v_JobPos)
			{
				if (schemaFieldName == "POS_WORKPROC_REF")
				{
					// The dialog defaults to No, so the protocol entry opens only when the user
					// explicitly confirms.
					var result = VXMessageBox.Show(
						confirmMessage, 
						TORLATIXCommon.Application.Title, 
						MessageBoxButtons.YesNo, 
						MessageBoxIcon.Warning, 
						MessageBoxDefaultButton.Button2);

					if (result == DialogResult.Yes)
					{
						AddOrEditVerfahren(v_JobPos);
                        // Cached values are reset after the dialog so the grid does not show stale
                        // protocol data. The invoice branch below does the same.
                        this.ResetCachedValues();
                    }
				}
				if (schemaFieldName == "V_POS_INVOICENAME")
				{
					// The invoice dialog opens without any confirmation, unlike the protocol entry
					// above.
					ChangeInvoice(v_JobPos);
                    this.ResetCachedValues();
                }
			}
		}

		/// <summary>
		///		Jobpos
		///	</summary>
		private void AddOrEditVerfahren(JOBPOS jobPos, JOBPOSCOST jobPosCost = null)
		{
			// This returns when no WORKPROC that is not deleted matches POS_WorkProc_REF, and
			// throws when that record's WP_Key is null.
			var workProc = WCProject.CurrentProject.UserDatabase.MetaDatabase.Entity.WORKPROC.FirstOrDefault(t => t.WP_Deleted == null && t.WP_PK == jobPos.POS_WorkProc_REF);
			if (workProc == null)
				return;
			var workProcName = workProc.WP_Key;
			// The view name is built from the work process key. For example, WP_Key "Liner" looks
			// for "detail_rehab_liner". When no such view exists, "detail_jobposcost" is used.
			var view = m_Template.Views.FirstOrDefault(v => v.Name == $"detail_rehab_{workProcName.ToLower()}");
			// Without a given cost record, a new protocol is created and saved before the dialog
			// opens. It is then broadcast as NewDataObject so other views can pick it up.
			if (jobPosCost == null)
			{
				jobPosCost = new JOBPOSCOST
				{
					COST_PK = Guid.NewGuid(),
					COST_JobPos_FK = jobPos.POS_PK,
					COST_TimeStamp = DateTime.Now,
					COST_Type = workProcName,
					COST_Text1 = Translation.Txt(CLASS_NAME, "JobPosCost_NewProtocol", "New protocol")
				};

				WCProject.CurrentProject.UserDatabase.Entity.JOBPOSCOST.AddObject(jobPosCost);
				WCProject.CurrentProject.UserDatabase.Entity.SaveChanges(false);

				if (jobPosCost != null)
				{
					Messaging.SpreadMessage(this, Messages.NewDataObject, new object[] { jobPosCost, jobPosCost.GetType() });
				}
			}

			var verfahren = new PanelForWorkProcessEntry(m_WCProject);
			verfahren.SetGridContainer(view == null ? "detail_jobposcost" : view.Name, jobPosCost);
			// The dialog is modal, so the row color below is refreshed only after it closes.
			verfahren.ShowDialog();

			// change the color of the JobPos if IsQuickEntry is Marked and the JobPos has protocols that are relevant for this
			if (grdList.HasActiveRow)
			{
				// The active row's color is recalculated from the job position's protocols now
				// that one may have been added or changed.
				grdList.ChangeColorIfJobPosHasProtocols("POS_WorkProc_REF", GridList.ActiveRow);
			}
		}

		private void ChangeInvoice(JOBPOS jobPos)
		{
			var invoice = new WorkOrderInvoiceManagementDialog(jobPos);
			// Modal invoice dialog for this job position. Nothing is refreshed here after it
			// closes.
			invoice.ShowDialog();
		}
		public void DeleteJobPosProtocolsCurrentObject()
		{
			// only available from jobpos template
			if (m_DataType == typeof(JOBPOS))
			{
				JOBPOS v_JobPos = (JOBPOS)CurrentObject;
				// This collects the position's non-deleted protocol records in their sort order.
				EntityObject[] v_Objects =
					m_WCProject.UserDatabase.Entity.JOBPOSCOST
						.Where(item => item.COST_Deleted == null && item.COST_JobPos_FK == v_JobPos.POS_PK)
						.OrderBy(item => item.COST_SortOrder)
						.ToArray();

				// With no protocols the method returns early, so the color refresh below does not
				// run in that case.
				if (v_Objects.Count() == 0)
				{
					return;
				}
				foreach (EntityObject v_Object in v_Objects)
				{
					// Each protocol is marked deleted through the project's SafeMarkDeleted with
					// true, rather than removed directly from the context.
					m_WCProject.SafeMarkDeleted(v_Object, true);
				}
			}

			// change the color of the JobPos if IsQuickEntry is Marked and the JobPos has protocols that are relevant for this
			if (grdList.HasActiveRow)
			{
				// Recolors the active row now that its protocols are marked deleted.
				grdList.ChangeColorIfJobPosHasProtocols("POS_WorkProc_REF", GridList.ActiveRow);
			}
		}
	}
}
