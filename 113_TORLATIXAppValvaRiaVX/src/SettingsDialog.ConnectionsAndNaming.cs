/*
 * Holds part of the settings dialog: the CityWorks and Citi connection fields, the geodatabase and
 * feature-class pickers, six OSD overlay grids, the naming-convention combos and lists, disclaimer
 * back-page files, and OCR, video and device buttons. InitializeOsdGrids attaches all grid
 * behaviour, and the grid handlers then work in pairs: BeforeRowsDeleted opens a BeginUpdate that
 * AfterRowsDeleted closes, and BeforeMulticellOperation unlocks the Field cells that
 * AfterRowUpdate locks again. The naming-convention handlers share the m_onFill flag, which makes
 * change handlers do nothing while combos are reloaded, and m_ncControl, which records the
 * right-clicked combo for the context-menu actions.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using MessageDialogs = TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Data;
using TORLATIX.Tech;
using TORLATIX.Tech.CS;
using TORLATIX.Tech.Ini;
using TORLATIX.Tech.Media;
using TORLATIX.Tech.Multimedia;
using TORLATIX.Tech.Text;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.UI.Forms;
using TORLATIX.ValvaRia.DBUpdate;
using TORLATIX.ValvaRia.TallaDor.UI;
using TORLATIX.ValvaRia.Inclination;
using TORLATIX.ValvaRia.OCR;
using TORLATIX.ValvaRia.Transfer.UI;
using TORLATIX.ValvaRia.WebIntegration.UI;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using static TORLATIX.ValvaRia.DataExchange.DbToXml.CityWorksBaseInformationLoader;
using Infragistics.Win.UltraWinTabControl;
using TORLATIX.Core.Windows;
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.ValvaRia.DataExchange.DbToXml;
using Infragistics.Win.UltraWinGrid.DragDrop;
using TORLATIX.App.ValvaRia.VX;
using static TORLATIX.Core.Core;

namespace TORLATIX.App.ValvaRia.VX
{
	public partial class SettingsDialog : DialogBase
	{
		
		/// <summary>
		/// Loads the template list over a connection built from the current field values, then
		/// binds it by property name. TemplateId becomes the value and TemplateDescription the
		/// display text, so these strings must match TemplateInfo's members.
		/// </summary>
		private void FillTempateComboBox()
		{
			var loader = new CityWorksBaseInformationLoader();

			List<TemplateInfo> templates = loader.LoadTemplates(GetCityWorksConnection().Connection);

			setDatabaseConnectionCityWorks_ExportTemplate.DataSource = templates;
			setDatabaseConnectionCityWorks_ExportTemplate.DataMember = "";
			setDatabaseConnectionCityWorks_ExportTemplate.ValueMember = "TemplateId";
			setDatabaseConnectionCityWorks_ExportTemplate.DisplayMember = "TemplateDescription";
			setDatabaseConnectionCityWorks_ExportTemplate.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			setDatabaseConnectionCityWorks_ExportTemplate.DropDownStyle = DropDownStyle.Default;
		}

		/// <summary>
		/// Only the server field is checked for emptiness; user and password are passed as typed,
		/// even when empty. Exactly one of three messages is shown: OK, cannot connect, or empty
		/// server.
		/// </summary>
		private void TestConnectionToCitiDatabase()
		{
			if(!string.IsNullOrEmpty(this.setDatabaseConnectionCiti_Server.Text))
			{
				if (TORLATIX.ValvaRia.DataExchange.DbToXml.CitiDatabaseImporter.TryConnectToDatabase(this.setDatabaseConnectionCiti_Server.Text, this.setDatabaseConnectionCiti_User.Text, this.DatabaseConnectionCiti_Password.Text))
				{
					MessageDialogs.VXMessageBox.Show(this, Translation.Msg(CLASS_NAME, "MsgConnectionOk", "Connection OK!"), Core.Core.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					MessageDialogs.VXMessageBox.Show(this, Translation.Msg(CLASS_NAME, "MsgCannotConnect", "Cannot connect to DB!"), Core.Core.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			else
			{
				MessageDialogs.VXMessageBox.Show(this, Translation.Msg(CLASS_NAME, "MsgServerNameCitiCannotBeEmpty", "Server name cannot be empty!"), Core.Core.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// A new DataConnector is built on every call from the fields as they are now, so edits
		/// take effect on the next call without any refresh. The integrated-security checkbox is
		/// the last argument.
		/// </summary>
		private DataConnector GetCityWorksConnection()
		{
			return new DataConnector(DatabaseType.Mssql, this.setDatabaseConnectionCityWorks_Server.Text,
					this.setDatabaseConnectionCityWorks_Database.Text, this.setDatabaseConnectionCityWorks_User.Text,
					this.DatabaseConnectionCityWorks_Password.Text, this.setDatabaseConnectionsCityWorks_Integrated.Checked);
		}

		/// <summary>
		/// Both command groups are shown only when the license check returns true. The check is
		/// awaited once for each group.
		/// </summary>
		private async Task FormatAssetManagement()
		{
			Stopwatch sw = Stopwatch.StartNew();
			cmdGroup8.Visible = await TORLATIX.Net.ValvariaLicensing.CityWorksLicenseStatusCache.IsCityWorksLicenseValidAsync();
			cmdGroup9.Visible = await TORLATIX.Net.ValvariaLicensing.CityWorksLicenseStatusCache.IsCityWorksLicenseValidAsync();
			sw.Stop();

			TimeSpan executionTime = sw.Elapsed;
		}

		private void cmdDatabaseConnectionsCityWorks_GeoDatabase_Click(object sender, EventArgs e)
		{
			this.FindConfigFileForGeodatabase();
		}

		/// <summary>
		/// The picker is limited to .ttkls files. On OK the path goes into the geodatabase field
		/// and then to ChangeFeatureClass; on cancel neither field changes.
		/// </summary>
		private void FindConfigFileForGeodatabase()
		{
			using (OpenFileDialog fd = new OpenFileDialog())
			{
				fd.Filter = $"Config Files (.ttkls)|*.ttkls";
				fd.FilterIndex = 1;
				fd.Multiselect = false;

				if (fd.ShowDialog() == DialogResult.OK)
				{
					this.setDatabaseConnectionCityWorks_GeoDatabase.Text = fd.FileName;
					ChangeFeatureClass(fd.FileName);
				}
			}
		}

		private void cmdDatabaseConnectionsCityWorks_FeatureClass_Click(object sender, EventArgs e)
		{
			this.GetFeatureClass();
		}

		/// <summary>
		/// Does nothing while the geodatabase path is empty. The feature class field is written
		/// only when the configuration form closes with OK.
		/// </summary>
		private void GetFeatureClass()
		{
			if (this.setDatabaseConnectionCityWorks_GeoDatabase.Text.Equals(string.Empty))
				return;

			using (var form = new GoeDatabaseConfigurationForm(this.setDatabaseConnectionCityWorks_GeoDatabase.Text))
			{
				if (form.ShowDialog() == DialogResult.OK)
					this.setDatabaseConnectionCityWorks_FeatureClass.Text = form.FeatureClass;
			}
		}
		
		private void tabMain_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
		{

		}

		/// <summary>
		/// The six grids all get delete, drag-and-drop and copy/paste handling. Only the three
		/// Objectdata grids also get the paste and row-update handlers that unlock and relock their
		/// Field cells. Each call adds these handlers again, so a second call would make every
		/// event run its handler twice.
		/// </summary>
		private void InitializeOsdGrids()
		{
			List<UltraGrid> osdGrids = new List<UltraGrid> { grdOSDOverlayProjectbarSEC, grdOSDOverlayProjectbarLAT, grdOSDOverlayProjectbarNOD,
			grdOSDOverlayObjectdataSEC, grdOSDOverlayObjectdataLAT, grdOSDOverlayObjectdataNOD};
			osdGrids.ForEach(InitializeDeleteRowProperties);
			osdGrids.ForEach(InitializeDragAndDropProperties);
			osdGrids.ForEach(InitializeCopyPasteProperties);
			osdGrids.Where(x => x.Name.StartsWith("grdOSDOverlayObjectdata")).ForEach(InitializeDragAndDropObjectdataProperties);

			// Each button deletes the selected rows of its own grid through the grid's delete
			// action. The lambda is both subscribed and stored in the matching field.
			btnDeleteProjectbarSecRow.Click += btnDeleteProjectbarSecRowDelegate = (sender, args) => { grdOSDOverlayProjectbarSEC.PerformAction(UltraGridAction.DeleteRows); };
			btnDeleteProjectbarLatRow.Click += btnDeleteProjectbarLatRowDelegate = (sender, args) => { grdOSDOverlayProjectbarLAT.PerformAction(UltraGridAction.DeleteRows); };
			btnDeleteProjectbarNodRow.Click += btnDeleteProjectbarNodRowDelegate = (sender, args) => { grdOSDOverlayProjectbarNOD.PerformAction(UltraGridAction.DeleteRows); };
			btnDeleteObjectdataSecRow.Click += btnDeleteObjectdataSecRowDelegate = (sender, args) => { grdOSDOverlayObjectdataSEC.PerformAction(UltraGridAction.DeleteRows); };
			btnDeleteObjectdataLatRow.Click += btnDeleteObjectdataLatRowDelegate = (sender, args) => { grdOSDOverlayObjectdataLAT.PerformAction(UltraGridAction.DeleteRows); };
			btnDeleteObjectdataNodRow.Click += btnDeleteObjectdataNodRowDelegate = (sender, args) => { grdOSDOverlayObjectdataNOD.PerformAction(UltraGridAction.DeleteRows); };
		}
		/// <summary>
		/// Deletion is allowed, and each delete is wrapped by the Before/AfterRowsDeleted pair,
		/// which must run together because one opens an update block that the other closes.
		/// </summary>
		private void InitializeDeleteRowProperties(UltraGrid ultraGrid)
		{
			ultraGrid.DisplayLayout.Override.AllowDelete = DefaultableBoolean.True;
			ultraGrid.BeforeRowsDeleted += new BeforeRowsDeletedEventHandler(BeforeRowsDeleted);
			ultraGrid.AfterRowsDeleted += new EventHandler(AfterRowsDeleted);
		}
		private void InitializeCopyPasteProperties(UltraGrid ultraGrid)
		{
			// Only copy and paste are enabled as multi-cell operations. Paste errors are handled
			// in UltraGrid_Error.
			ultraGrid.DisplayLayout.Override.AllowMultiCellOperations = (AllowMultiCellOperation.Copy | AllowMultiCellOperation.Paste);
			ultraGrid.Error += new ErrorEventHandler(UltraGrid_Error);
		}
		private void InitializeDragAndDropProperties(UltraGrid ultraGrid)
		{
			ultraGrid.AllowDrop = true;
			// The SelectionDrag, DragOver and DragDrop handlers named for Projectbar are shared by
			// all six grids.
			ultraGrid.SelectionDrag += new CancelEventHandler(grdOSDOverlayProjectbar_SelectionDrag);
			ultraGrid.DragOver += new DragEventHandler(grdOSDOverlayProjectbar_DragOver);
			ultraGrid.DragDrop += new DragEventHandler(grdOSDOverlayProjectbar_DragDrop);
		}
		private void InitializeDragAndDropObjectdataProperties(UltraGrid ultraGrid)
		{
			ultraGrid.BeforeMultiCellOperation += new BeforeMultiCellOperationEventHandler(BeforeMulticellOperation);
			ultraGrid.AfterRowUpdate += AfterRowUpdate;
		}
		/// <summary>
		/// Cancels the error event only for paste failures, so the grid's default error handling is
		/// skipped for them. Every other error is left to the grid.
		/// </summary>
		private void UltraGrid_Error(object sender, ErrorEventArgs args)
		{
			if (args.MultiCellOperationErrorInfo != null && args.MultiCellOperationErrorInfo.Operation == MultiCellOperation.Paste)
			{
				args.Cancel = true;
			}
		}

		/// <summary>
		/// Adds one new row for each selected row before the deletion runs, so the row count stays
		/// the same: deleting 2 of 10 rows first grows the grid to 12, leaving 10. AllowAddNew is
		/// switched to Yes only for this loop and then restored. BeginUpdate stays open until
		/// AfterRowsDeleted calls EndUpdate.
		/// </summary>
		private void BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs args)
		{
			UltraGrid ultraGrid = (UltraGrid)sender;
			ultraGrid.BeginUpdate();

			// block "are you sure" message
			args.DisplayPromptMsg = false;

			// insert 1-n rows after row removal to gain default OSD entries
			var lastAllowAddNew = ultraGrid.DisplayLayout.Override.AllowAddNew;
			ultraGrid.DisplayLayout.Override.AllowAddNew = AllowAddNew.Yes;
			// The bound is read from Selected.Rows.Count on every pass.
			for (int i = 0; i < ultraGrid.Selected.Rows.Count; i++)
			{
				ultraGrid.DisplayLayout.Bands[0].AddNew();
			}
			ultraGrid.DisplayLayout.Override.AllowAddNew = lastAllowAddNew;
		}

		/// <summary>
		/// Renumbers the rows after the deletion, then closes the update block opened in
		/// BeforeRowsDeleted.
		/// </summary>
		private void AfterRowsDeleted(object sender, EventArgs args)
		{
			UltraGrid ultraGrid = (UltraGrid)sender;
			// recalculate line numbers
			RenumerateRowsInGrid(ultraGrid);
			ultraGrid.EndUpdate();
		}

		/// <summary>
		/// Any committed row update disables Field again, so a cell unlocked for a paste stays
		/// editable only until its row is updated.
		/// </summary>
		private void AfterRowUpdate(object sender, RowEventArgs args)
		{
			args.Row.Cells["Field"].Activation = Activation.Disabled;
		}

		/// <summary>
		/// Acts only on paste with at least one selected row; copy and pastes without a row
		/// selection leave Field locked.
		/// </summary>
		private void BeforeMulticellOperation(object sender, BeforeMultiCellOperationEventArgs args)
		{
			UltraGrid ultraGrid = (UltraGrid)sender;
			if (args.Operation == MultiCellOperation.Paste && ultraGrid.Selected.Rows.Count > 0)
			{
				// Pasted rows run downward from the first selected row. Pasting 3 rows with row 4
				// selected unlocks Field in rows 4, 5 and 6. Rows past the last row are not
				// unlocked.
				int index = ultraGrid.Selected.Rows[0].Index;
				// set cells in selection range to editable
				for (int i = 0; i < args.Cells.RowCount && index + i < ultraGrid.Rows.Count; i++)
					ultraGrid.Rows[index + i].Cells["Field"].Activation = Activation.AllowEdit;
			}
		}
		/// <summary>
		/// The selected-rows collection itself is the drag payload, and DragDrop reads it back by
		/// that type.
		/// </summary>
		private void grdOSDOverlayProjectbar_SelectionDrag(object sender, CancelEventArgs e)
		{
			UltraGrid ultraGrid = (UltraGrid)sender;
			ultraGrid.DoDragDrop(ultraGrid.Selected.Rows, System.Windows.Forms.DragDropEffects.Move);
		}

		/// <summary>
		/// The effect is always Move. Within 20 pixels of the top edge the grid scrolls up one
		/// line, and within 20 pixels of the bottom it scrolls down one. With a height of 300, a
		/// pointer at Y 290 is past 280 and scrolls down. The event repeats while the pointer is
		/// held there, so scrolling continues.
		/// </summary>
		private void grdOSDOverlayProjectbar_DragOver(object sender, DragEventArgs e)
		{
			UltraGrid ultraGrid = (UltraGrid)sender;
			e.Effect = System.Windows.Forms.DragDropEffects.Move;

			//Initializing HotScroll
			Point pt = ultraGrid.PointToClient(new Point(e.X, e.Y));
			if (pt.Y < 20)
			{
				ultraGrid.ActiveRowScrollRegion.Scroll(RowScrollAction.LineUp);
			}
			else if (pt.Y > ultraGrid.Height - 20)
			{
				ultraGrid.ActiveRowScrollRegion.Scroll(RowScrollAction.LineDown);
			}
		}

		/// <summary>
		/// Finds the row under the drop point. A drop outside any row, or data that is not a
		/// selected-rows collection, changes nothing. Each dragged row is moved to the target row's
		/// index in turn, and the rows are renumbered afterwards.
		/// </summary>
		private void grdOSDOverlayProjectbar_DragDrop(object sender, DragEventArgs e)
		{

			UltraGrid ultraGrid = (UltraGrid)sender;
			//Moving rows on the dragged location
			UltraGridRow dragRow = ultraGrid.DisplayLayout.UIElement.ElementFromPoint(ultraGrid.PointToClient(new Point(e.X, e.Y))).GetContext(typeof(UltraGridRow), true) as UltraGridRow;
			if (dragRow != null)
			{
				int index = dragRow.Index;
				SelectedRowsCollection draggedRows = e.Data.GetData(typeof(SelectedRowsCollection)) as SelectedRowsCollection;
				if (draggedRows == null)
					return;
				foreach (UltraGridRow selectedRow in draggedRows)
				{
					// Only rows from this grid can be moved here; rows from another grid are skipped.
					if (selectedRow.Band.Layout.Grid != ultraGrid)
						continue;
					ultraGrid.Rows.Move(selectedRow, index);
				}
				// recalculate line numbers
				RenumerateRowsInGrid(ultraGrid);
			}
		}
		/// <summary>
		/// Writes 1 to n into the Line cell in the current row order; four rows get 1, 2, 3, 4.
		/// Each row is activated in turn, so the last row ends up active.
		/// </summary>
		private void RenumerateRowsInGrid(UltraGrid ultraGrid)
		{
			int indexRow = 1;
			foreach (UltraGridRow currentRow in ultraGrid.Rows)
			{
				currentRow.Cells["Line"].Value = indexRow++;
				currentRow.Activate();
			}
		}

		/// <summary>
		/// With m_onFill set, change events raised by rebinding the combos do nothing. After the
		/// flag is cleared, the three handlers are called once directly to bring the page up to
		/// date. CheckOnClick is turned off for all five lists. The task is already complete on
		/// return.
		/// </summary>
		private Task FillUpNamingConvention()
		{
			m_onFill = true;

			LoadNCConfiguration();
			LoadNCClass();
			listNCProject.CheckOnClick = listNCSection.CheckOnClick = listNCLateral.CheckOnClick = listNCNode.CheckOnClick = listNCMeta.CheckOnClick = false;

			m_onFill = false;

			comboNCConfig_SelectedIndexChanged(this.comboNCConfig, new EventArgs());
			comboNCClass_SelectedIndexChanged(this.comboNCClass, new EventArgs());
			tabControlNC_SelectedIndexChanged(this.tabControlNC, new EventArgs());

			return Task.CompletedTask;
		}

		/// <summary>
		/// comboNCConfig gets one item for each distinct BaseType, CustomType, Country and Language
		/// combination. Distinct compares all four fields. Values S, 1, DE, de give the key
		/// "S_1_DE_de_x". comboNCAlias gets the single "&lt;None&gt;" item.
		/// </summary>
		private void LoadNCConfiguration()
		{
			List<AdvancedItem> aliasList = new List<AdvancedItem>();
			List<AdvancedItem> configList = new List<AdvancedItem>();
			configList.Add(new AdvancedItem(new string[] { "<None>" }, "", 0, null, null, false));
			var query = from r in TORLATIXCommon.Application.Environment.SystemDatabase.CATDIRS(null, "T0.CDIR_BaseType, T0.CDIR_CustomType", 0, 0)
						select new { BaseType = r.CDIR_BaseType, CustomType = r.CDIR_CustomType, Country = r.CDIR_Country, Language = r.CDIR_Language };
			if (query != null)
				foreach (var r in query.Distinct())
				{
					string key = r.BaseType + "_" + r.CustomType + "_" + r.Country + "_" + r.Language + "_x";
					aliasList.Add(new AdvancedItem(new string[] { key }, key, 0, null, null, false));
				}

			comboNCConfig.DataSource = aliasList;
			comboNCAlias.DataSource = configList;
		}

		private void LoadNCClass()
		{
		}

		/// <summary>
		/// Only a right click records the combo. A left click leaves m_ncControl holding the last
		/// right-clicked control, which the menu handlers compare against.
		/// </summary>
		private void comboNC_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
				m_ncControl = (Control)sender;
		}

		/// <summary>
		/// The input is turned into a key with CoreLib.GenKey, and an empty key does nothing.
		/// Otherwise the counter is raised, the list is reloaded with m_onFill set, and the new key
		/// is selected by value. Because m_onFill is still true at the direct handler calls,
		/// comboNCConfig_SelectedIndexChanged returns without doing anything.
		/// </summary>
		private void MenuItemNCNew_Click(object sender, EventArgs e)
		{
			if (m_ncControl == this.comboNCConfig)
			{
				var input = new BaseInputBox();
				if (input.ShowDialog("Enter new naming configuration:", "Naming Convention", "", "") == DialogResult.OK)
				{
					string newName = CoreLib.GenKey(input.Input);
					if (!string.IsNullOrEmpty(newName))
					{
						m_configCount++;
						m_onFill = true;

						LoadNCConfiguration();
						comboNCConfig.SelectedValue = newName;
						comboNCConfig_SelectedIndexChanged(this.comboNCConfig, new EventArgs());
						comboNCClass_SelectedIndexChanged(this.comboNCClass, new EventArgs());

						m_onFill = false;
					}
				}
			}
			else if (m_ncControl == this.comboNCClass)
			{
				var input = new BaseInputBox();
				if (input.ShowDialog("Enter new naming class:", "Naming Convention", "", "") == DialogResult.OK)
				{
					string newName = CoreLib.GenKey(input.Input);
					if (!string.IsNullOrEmpty(newName))
					{
						m_classCount++;
						m_onFill = true;

						LoadNCClass();
						comboNCClass.SelectedValue = newName;
						comboNCClass_SelectedIndexChanged(this.comboNCClass, new EventArgs());

						m_onFill = false;
					}
				}
			}
		}

		private void menuItemNCCopy_Click(object sender, EventArgs e)
		{
			MessageDialogs.VXMessageBox.Show("Not yet implemented!");
		}

		/// <summary>
		/// For configurations, an ImageIndex of 0 or less is refused as factory, and any higher
		/// value reloads the list under m_onFill. For classes, only a message is shown, and which
		/// one depends on whether ImageIndex is above 5.
		/// </summary>
		private void menuItemNCDelete_Click(object sender, EventArgs e)
		{
			if (m_ncControl == this.comboNCConfig)
			{
				var item = (AdvancedItem)this.comboNCConfig.SelectedItem;
				if (item != null)
				{
					if (item.ImageIndex > 0)
					{
						m_onFill = true;
						LoadNCConfiguration();
						comboNCConfig_SelectedIndexChanged(this.comboNCConfig, new EventArgs());
						comboNCClass_SelectedIndexChanged(this.comboNCClass, new EventArgs());
						m_onFill = false;
					}
					else
						MessageDialogs.VXMessageBox.Show("Cannot delete factory configuration names!", this.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else if (m_ncControl == this.comboNCClass)
			{
				var item = (AdvancedItem)this.comboNCClass.SelectedItem;
				if (item != null)
				{
					if (item.ImageIndex > 5)
						MessageDialogs.VXMessageBox.Show("Cannot delete class names! Not yet implemented", this.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
					else
						MessageDialogs.VXMessageBox.Show("Cannot delete factory class names!", this.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}
		
		/// <summary>
		/// Ignored while m_onFill is set. The alias combo is enabled only for items with an
		/// ImageIndex of 0 or less, and the set-default button is enabled either way. The class
		/// handler always runs last.
		/// </summary>
		private void comboNCConfig_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!m_onFill)
			{
				// Configuration
				this.textExample.Text = null;

				var item = (AdvancedItem)this.comboNCConfig.SelectedItem;
				if (item != null)
				{
					if (item.ImageIndex > 0)
					{
						this.comboNCAlias.Enabled = false;
						this.buttonNCSetDefault.Enabled = true;
					}
					else
					{
						this.comboNCAlias.Enabled = true;
						this.buttonNCSetDefault.Enabled = true;
					}
				}
				this.comboNCClass_SelectedIndexChanged(this.comboNCClass, new EventArgs());
			}
		}

		private void comboNCAlias_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		private void buttonNCSetDefault_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// The tooltip text is set again on every hover.
		/// </summary>
		private void buttonNCSetDefault_MouseHover(object sender, EventArgs e)
		{
			this.toolTip.SetToolTip(this.buttonNCSetDefault, "Set as default");
		}

		private void comboNCClass_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Tabs 0 to 4 each show exactly one of the five lists; any other index, such as -1, hides
		/// all of them. The example is rebuilt after every tab change.
		/// </summary>
		private void tabControlNC_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_onFill)
				return;
			// List

			this.textExample.Text = null;
			int tab = this.tabControlNC.SelectedIndex;
			this.listNCProject.Visible = tab == 0;
			this.listNCSection.Visible = tab == 1;
			this.listNCLateral.Visible = tab == 2;
			this.listNCNode.Visible = tab == 3;
			this.listNCMeta.Visible = tab == 4;
			this.NCExample();
		}
		
		private void buttonNCObjectAdd_Click(object sender, EventArgs e)
		{
		}

		private void buttonNCObjectDelete_Click(object sender, EventArgs e)
		{
		}

		private void listNC_AfterItemCheck(object sender, ItemCheckEventArgs e)
		{
		}

		/// <summary>
		/// Skipped while combos are being filled, so rebinding does not rebuild the example.
		/// </summary>
		private void listNC_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!m_onFill)
			{
				NCExample();
			}
		}

		private void NCExample()
		{
		}

		private void buttonNCObjectFormat_Click(object sender, EventArgs e)
		{
		}

		private void SaveNamingConvention()
		{
		}
		/// <summary>
		/// In viewer mode the Elecard player is disabled before the settings open. Otherwise the
		/// flag is left as it was.
		/// </summary>
		private void cmdLiveVideo_SelectVideoPlayer_Click(object sender, EventArgs e)
		{
			if (Super.ViewerMode)
			{
				clsVideoPlayback.EnablePlayerElecard = false;
			}

			clsVideoPlayback.ShowVideoPlayerSettings(this);
		}

		/// <summary>
		/// Index 0 is the create-new entry and -1 means nothing is selected; both are ignored. The
		/// dialog opens the disclaimer named by the combo text.
		/// </summary>
		private void btnEditDisclaimer_Click(object sender, EventArgs e)
		{
			if (cbxDisclaimerFile.SelectedIndex <= 0) return;

			DisclaimerDialog disclaimerDialog = new DisclaimerDialog(cbxDisclaimerFile.Text);

			disclaimerDialog.ShowDialog(this);
		}

		/// <summary>
		/// Needs a name that is not the create-new entry, plus a Yes answer. The file path is
		/// DisclaimerDirectory plus name.txt, so "Standard" maps to Standard.txt. If that file does
		/// not exist, the method returns without reloading. After a delete the list is reloaded and
		/// the selection cleared.
		/// </summary>
		private void btnRemoveDisclaimer_Click(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(cbxDisclaimerFile.Text) || cbxDisclaimerFile.SelectedIndex == 0) return;

			if (MessageDialogs.VXMessageBox.Show(this, string.Format(Translation.Txt(CLASS_NAME, "btnRemoveDisclaimer_Click_Message", "Do you really want delete {0} back page"), cbxDisclaimerFile.Text),
				Translation.Txt(CLASS_NAME, "btnRemoveDisclaimer_Click_Caption", "Delete"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;

			string fullname = System.IO.Path.Combine(DisclaimerDialog.DisclaimerDirectory, string.Format("{0}.txt", cbxDisclaimerFile.Text));

			if (!System.IO.File.Exists(fullname)) return;

			System.IO.File.Delete(fullname);

			InitializeDisclaimer(); //reload

			cbxDisclaimerFile.SelectedIndex = -1;
			cbxDisclaimerFile.Text = string.Empty;
		}

		/// <summary>
		/// Choosing index 0 opens the dialog with no name, to create a new back page. On OK the
		/// list is reloaded and the new template is selected by its name. Otherwise the combo is
		/// cleared, and setting -1 does not re-enter this branch.
		/// </summary>
		private void cbxDisclaimerFile_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cbxDisclaimerFile.SelectedIndex == 0)
			{
				DisclaimerDialog dlg = new DisclaimerDialog(null);

				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					InitializeDisclaimer();

					cbxDisclaimerFile.Text = dlg.DisclaimerTemplateName;
				}
				else
				{
					cbxDisclaimerFile.Text = string.Empty;
					cbxDisclaimerFile.SelectedIndex = -1;
				}
			}
		}

		/// <summary>
		/// The calibration window is modal and is disposed when it closes.
		/// </summary>
		private void configureOCRBtn_Click(object sender, EventArgs e)
		{
			using (OCRCalibration ocrCalibration = new OCRCalibration())
			{
				ocrCalibration.ShowDialog();
			}
		}

		/// <summary>
		/// Nothing is written while OCR.Context is null. Serialize runs on every toggle.
		/// </summary>
		private void setLiveVideo_ActivateOCR_CheckedChanged(object sender, EventArgs e)
		{
			if (OCR.Context != null)
			{
				OCR.Context.Activate = setLiveVideo_ActivateOCR.Checked;
				OCR.Context.Serialize();
			}
		}
		
		/// <summary>
		/// The communication object is started with m_VCR only the first time it is needed, before
		/// the device selection dialog opens.
		/// </summary>
		private void cmdIBAK3DGS_SelectDevice_Click(object sender, EventArgs e)
		{
			if (Super.ValvaRiaCOMM == null)
			{
				Super.StartValvaRiaCOMM(m_VCR);
			}
			Super.ValvaRiaCOMM.DeviceSelectionDlg_Ibak3DGS(this);
		}

		private void setGeneralSettings_PauseRecObsEntry_CheckedChanged(object sender, EventArgs e)
		{
			
		}

		/// <summary>
		/// The folder browser starts from the current path, and whatever it returns replaces the
		/// field text.
		/// </summary>
		private void cmdGeneralSettings_ReportGeneratorDataPath_Click(object sender, EventArgs e)
		{
			this.setGeneralSettings_ReportGeneratorDataPath.Text = FoldeBrowserDialog(this.setGeneralSettings_ReportGeneratorDataPath.Text);
		}
		private void cmdGeneralSettings_AutoBackupDataPath_Click(object sender, EventArgs e)
		{
			this.setGeneralSettings_AutoBackupFolderPath.Text = FoldeBrowserDialog(this.setGeneralSettings_AutoBackupFolderPath.Text);
		}
	}
}
