/*
 * Runs the method tree's context commands and the op-code cross-reference panel of the rehab
 * catalog editor. Tree menu items create, copy, paste, remove or delete method groups and single
 * methods, and toolbar buttons forward to those menu items. The op-code combo lists coding XML
 * catalogs that match the preset country or language. Choosing one reloads m_opCodeList from that
 * file, and each entry's alternative columns are filled from SMDGX link rows of the current rehab
 * catalog. AddOpCodes and DelOpCodes write or soft-delete SMDGX rows for each grid row that passes
 * the filter, and the search box and grid filters reset each other through m_onManualFilter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.App.ValvaRia.VX.INTERNATIONAL;
using TORLATIX.App.ValvaRia.VX.LIST_EDITORS;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.UI;

using RehabOpCodes = TORLATIX.ValvaRia.Database.MetaDatabase.RehabOpCodes;

using RehabSubGroups = TORLATIX.ValvaRia.Database.MetaDatabase.RehabSubGroups;

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
	public partial class RehabCatalogEditor : UserControl
	{
		#region event handling
		private void methodTree_MoreNodeSelected(object sender, NavigatorTreeEventArgs e)
		{
			// Passes null to CurrentTreeDataItem for "more" nodes, the same as paragraph nodes
			// below.
			CurrentTreeDataItem(null);
		}

		private void methodTree_ParagraphNodeSelected(object sender, NavigatorTreeEventArgs e)
		{
			CurrentTreeDataItem(null);
		}

		private void methodTree_NodeError(object sender, NavigatorTreeEventArgs e)
		{
		}

		/// <summary>
		/// Dispatches on the sender. New1, New2, New4 and New5 call NewMethodGroup with 0, 1, 2 and
		/// 3, and New3 calls NewSingleMethod with 1.
		/// </summary>
		private void menuItemTree_Click(object sender, EventArgs e)
		{
			if (sender == menuItemTreeNew1)
			{
				NewMethodGroup(0);
			}
			else if (sender == menuItemTreeNew2)
			{
				NewMethodGroup(1);
			}
			else if (sender == menuItemTreeNew3)
			{
				NewSingleMethod(1);
			}
			else if (sender == menuItemTreeNew4)
			{
				NewMethodGroup(2);
			}
			else if (sender == menuItemTreeNew5)
			{
				NewMethodGroup(3);
			}
			else if (sender == menuItemTreeCopy)
			{
				// Copy works only on a single-method node (DataType starting with "SM") that has a
				// parent. The buffer keeps the DataRow itself, and Paste becomes enabled only once
				// a matching SINGLEMETHOD row was found.
				if (m_currentTreeDataItem.DataKey != null && m_currentTreeDataItem.Node.Parent != null && m_currentTreeDataItem.DataType.StartsWith("SM"))
				{
					NavigatorTreeNode node = m_currentTreeDataItem.Node;
					DataRow[] dataRow = CatalogBase.Tables["SINGLEMETHOD"].Select("SM_PK = '" + node.Key.ToString() + "'");

					if (dataRow.Length > 0)
					{
						m_currentCopyBuffer = dataRow[0];

						menuItemTreePaste.Enabled = true;
					}
				}
			}
			else if (sender == menuItemTreePaste)
			{
				// Paste needs a buffered row and a selected node that has a parent. On a method
				// group node PasteMethod gets 1, and on a single-method node it gets 0.
				if (m_currentCopyBuffer != null && m_currentTreeDataItem.DataKey != null && m_currentTreeDataItem.Node.Parent != null)
				{
					if (m_currentTreeDataItem.DataType.StartsWith("MG"))
					{
						NavigatorTreeNode node = m_currentTreeDataItem.Node;

						PasteMethod(node, 1);
						methodTree.RefreshTree();
					}
					else if (m_currentTreeDataItem.DataType.StartsWith("SM"))
					{
						NavigatorTreeNode node = m_currentTreeDataItem.Node;

						PasteMethod(node, 0);
						methodTree.RefreshTree();
					}
				}
			}
			else if (sender == menuItemTreeRemove)
			{
				// Only single methods are removed, and the parent node's key is passed along with
				// the method key. The tree is refreshed even when the node was not a single
				// method.
				if (m_currentTreeDataItem.DataKey != null && m_currentTreeDataItem.Node.Parent != null)
				{
					if (m_currentTreeDataItem.DataType.StartsWith("SM"))
					{
						NavigatorTreeNode parentNode = (NavigatorTreeNode)m_currentTreeDataItem.Node.Parent;

						RemSingleMethod((Guid)m_currentTreeDataItem.DataKey, parentNode.Key, true);
					}
					methodTree.RefreshTree();
				}
			}
			else if (sender == menuItemTreeDelete)
			{
				// Single methods are deleted without a prompt, while method groups and sub-groups
				// ("MG" or "SG") need a Yes answer. The tree refreshes whatever the answer.
				if (m_currentTreeDataItem.DataKey != null)
				{
					if (m_currentTreeDataItem.DataType.StartsWith("SM"))
					{
						DelSingleMethod((Guid)m_currentTreeDataItem.DataKey, true);
					}
					else if (m_currentTreeDataItem.DataType.StartsWith("MG") || m_currentTreeDataItem.DataType.StartsWith("SG"))
					{
						if (VXMessageBox.Show(Translation.Msg(CLASS_NAME, "MsgDelMethodGroup", "Do you really want to delete this method group with all its sub-groups and single methods?"), EditorText, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
							DelMethodGroup((Guid)m_currentTreeDataItem.DataKey, true);
						}
					}
					methodTree.RefreshTree();
				}
			}
		}

		private void toolButtonTree_Click(object sender, EventArgs e)
		{
			// Toolbar buttons call PerformClick on their menu items, so the command logic lives
			// only in the menu handlers.
			if (sender == toolButtonTreeNew1)
			{
				menuItemTreeNew1.PerformClick();
			}
			else if (sender == toolButtonTreeNew2)
			{
				menuItemTreeNew2.PerformClick();
			}
			else if (sender == toolButtonTreeNew3)
			{
				menuItemTreeNew3.PerformClick();
			}
			else if (sender == toolButtonTreeAdd2)
			{
				menuItemTreeAdd2.PerformClick();
			}
			else if (sender == toolButtonTreeAdd3)
			{
				menuItemTreeAdd3.PerformClick();
			}
			else if (sender == toolButtonTreeDelete)
			{
				menuItemTreeDelete.PerformClick();
			}
			else if (sender == toolButtonTreeSize)
			{
				// The size button sets both splitters to a third of the control width, so a width
				// of 900 gives a distance of 300.
				int widthMG = this.Width;

				splittMethod.SplitterDistance = (widthMG / 3);
				splittSingleMethod.SplitterDistance = (widthMG / 3);
			}
		}

		private void LoadOpCodeCombo()
		{
			// The combo is filled only once, and m_opCodeComboInitialized guards against refilling
			// it.
			if (!m_opCodeComboInitialized)
			{
				// Both preset values are upper-cased so the comparison with file-name parts below
				// ignores case.
				string preCon = ValvaRiaCommon.Application.PresetCountry().ToUpperInvariant();
				string preLng = ValvaRiaCommon.Application.PresetLanguage().ToUpperInvariant();
				List<AdvancedItem> itemList = new List<AdvancedItem>();

				// default empty item
				itemList.Add(new AdvancedItem(new string[] { "" }, "", "Empty", null, null, false));

				// all coding xml catalogs
				foreach (string catalogPath in Directory.GetFiles(CatalogPath, "*.xml", SearchOption.TopDirectoryOnly))
				{
					string catalogName = Path.GetFileNameWithoutExtension(catalogPath);

					// Files named with a "Rehab_" prefix are skipped. The rest are split on
					// underscores, with the third part read as the country and the fourth as the
					// language.
					if (!catalogName.StartsWith("Rehab_", StringComparison.OrdinalIgnoreCase))
					{
						string[] values = catalogName.Split(new char[] { '_' });
						string preConCatalog = values.Length > 2 ? values[2] : "";
						string preLngCatalog = values.Length > 3 ? values[3] : "";

						// A catalog is listed when either its country or its language matches, for
						// example "X_Y_DE_FR" for preset country "DE". The item shows the country
						// part.
						if ((preConCatalog.ToUpperInvariant() == preCon) || (preLngCatalog.ToUpperInvariant() == preLng))
						{
							itemList.Add(new AdvancedItem(new string[] { catalogName }, catalogName, preConCatalog, null, null, false));
						}
					}
				}

				comboOpCodeCatalog.DataSource = itemList;
				m_opCodeComboInitialized = true;
			}
		}

		private void LoadOpCodes(string catalogName)
		{
			// State is reset first, so an empty selection or a missing file leaves no loaded
			// catalog and an empty list.
			m_loadedOpCodeCatalog = null;
			m_opCodeList.Clear();

			if (!string.IsNullOrEmpty(catalogName))
			{
				if (!catalogName.EndsWith(".xml", StringComparison.OrdinalIgnoreCase)) catalogName += ".xml";

				string filePathName = Path.Combine(CatalogPath, catalogName);

				if (File.Exists(filePathName))
				{
					// The op-code file is loaded into a separate local CatalogBase instance, so
					// the edited catalog held by the CatalogBase property stays untouched.
					CatalogBase catalogBase = new CatalogBase();

					catalogBase.CatalogPath = CatalogPath;
					catalogBase.SchemaPath = SchemaPath;
					catalogBase.MemoPath = MemoPath;
					catalogBase.DefaultSchema = "VX_Catalog_Version_3.xsd";
					catalogBase.DisableEmptyRows = true;
					catalogBase.LoadSchema();
					catalogBase.LoadFromFile(catalogName, true);

					Catalog catalogRow = catalogBase.Catalogs().FirstOrDefault();
					// The key is stored before any entries are built, because LoadAlternatives
					// needs m_loadedOpCodeCatalog to find link rows.
					m_loadedOpCodeCatalog = catalogRow.Key;

					// Builds a depth-first list: each base code sorted by BC_Code, then its
					// character extensions, then their second-level extensions. Entries with an
					// empty code are left out of the list, but their children are still walked.
					foreach (DataRow dataRow in catalogBase.Tables["BASECODE"].Select(null, "BC_Code"))
					{
						RehabOpCodes opCode = new RehabOpCodes();

						opCode.PrimaryKey = new Guid(dataRow["BC_PK"]?.ToString() ?? "");
						opCode.OpCode = dataRow["BC_Code"]?.ToString() ?? "";
						opCode.Observation = dataRow["BC_Item"]?.ToString() ?? "";
						opCode.BaseCode_REF = opCode.PrimaryKey;
						LoadAlternatives(opCode);

						if (!string.IsNullOrEmpty(opCode.OpCode))
						{
							m_opCodeList.Add(opCode);
						}

						foreach (DataRow charExtRow in catalogBase.Tables["CHAREXT"].Select("CE_BaseCode_FK = '" + opCode.PrimaryKey.ToString() + "'", "CE_Code"))
						{
							RehabOpCodes opCodeCharExt = new RehabOpCodes();

							opCodeCharExt.PrimaryKey = new Guid(charExtRow["CE_PK"]?.ToString() ?? "");
							opCodeCharExt.OpCode = charExtRow["CE_Code"]?.ToString() ?? "";
							opCodeCharExt.Observation = charExtRow["CE_Item"]?.ToString() ?? "";
							opCodeCharExt.BaseCode_REF = opCode.PrimaryKey;
							// Extension entries point CharExt_REF at their own key, and
							// BaseCode_REF stays the top-level base code even at the second level.
							opCodeCharExt.CharExt_REF = opCodeCharExt.PrimaryKey;
							LoadAlternatives(opCodeCharExt);

							if (!string.IsNullOrEmpty(opCodeCharExt.OpCode))
							{
								m_opCodeList.Add(opCodeCharExt);
							}

							foreach (DataRow charExt2Row in catalogBase.Tables["CHAREXT"].Select("CE_CharExt_REF = '" + opCodeCharExt.PrimaryKey.ToString() + "'", "CE_Code"))
							{
								RehabOpCodes opCode2CharExt = new RehabOpCodes();

								opCode2CharExt.PrimaryKey = new Guid(charExt2Row["CE_PK"]?.ToString() ?? "");
								opCode2CharExt.OpCode = charExt2Row["CE_Code"]?.ToString() ?? "";
								opCode2CharExt.Observation = charExt2Row["CE_Item"]?.ToString() ?? "";
								opCode2CharExt.BaseCode_REF = opCode.PrimaryKey;
								opCode2CharExt.CharExt_REF = opCode2CharExt.PrimaryKey;
								LoadAlternatives(opCode2CharExt);

								if (!string.IsNullOrEmpty(opCode2CharExt.OpCode))
								{
									m_opCodeList.Add(opCode2CharExt);
								}
							}
						}
					}
				}
			}
		}

		private void LoadAlternatives(RehabOpCodes opCode)
		{
			// Does nothing until both a rehab catalog and an op-code catalog are loaded.
			if (m_currentCatalog != null && m_loadedOpCodeCatalog != null && opCode != null)
			{
				DataTable dataTable = CatalogBase.Tables["SMDGX"];
				// Finds SMDGX rows that are not soft-deleted for this rehab catalog, this op-code
				// catalog and this code.
				DataRow[] dataRows = dataTable.Select("(SDX_Rehab_FK = '" + m_currentCatalog["REHA_PK"]?.ToString() + "') AND (SDX_Catalog_REF = '" + m_loadedOpCodeCatalog.ToString() + "') AND (SDX_DefectCode = '" + opCode.OpCode + "') AND (SDX_Deleted Is Null)");

				if (dataRows != null && dataRows.Length > 0)
				{
					foreach (DataRow dataRow in dataRows)
					{
						try
						{
							// Each link row fills the opCode indexer under its SDX_Type. The value
							// is the single method's SM_Key when SDX_SingleMethod_FK is set, and
							// otherwise the method group's MG_Key. "<?>" marks a target that is
							// missing or deleted, and when two rows share a type the later row
							// wins.
							object value = dataRow["SDX_SingleMethod_FK"];

							if (value == null || value == DBNull.Value)
							{
								value = dataRow["SDX_MethodGroup_FK"];

								DataRow[] dataRowsSubGroup = CatalogBase.Tables["METHODGROUP"].Select("(MG_PK = '" + value?.ToString() + "') AND (MG_Deleted Is Null)");

								if (dataRowsSubGroup != null && dataRowsSubGroup.Length > 0)
								{
									opCode[dataRow["SDX_Type"]?.ToString() ?? ""] = dataRowsSubGroup[0]["MG_Key"]?.ToString() ?? "";
								}
								else
								{
									opCode[dataRow["SDX_Type"]?.ToString() ?? ""] = "<?>";
								}
							}
							else
							{
								DataRow[] dataRowsSingleMethod = CatalogBase.Tables["SINGLEMETHOD"].Select("(SM_PK = '" + value?.ToString() + "') AND (SM_Deleted Is Null)");

								if (dataRowsSingleMethod != null && dataRowsSingleMethod.Length > 0)
								{
									opCode[dataRow["SDX_Type"]?.ToString() ?? ""] = dataRowsSingleMethod[0]["SM_Key"]?.ToString() ?? "";
								}
								else
								{
									opCode[dataRow["SDX_Type"]?.ToString() ?? ""] = "<?>";
								}
							}
						}
						catch { }
					}
				}
			}
		}

		private void comboOpCodeCatalog_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The wait cursor covers the file load, and the default cursor comes back after it.
			Cursor.Current = Cursors.WaitCursor;
			LoadOpCodes(comboOpCodeCatalog.SelectedValue?.ToString() ?? "");
			Cursor.Current = Cursors.Default;
		}

		private void buttonAlt_CheckedChanged(object sender, EventArgs e)
		{
			// Each Alt button shows or hides one alternative grid column: Alt1 column 6, Alt2
			// column 7, Alt3 column 8.
			if (sender == buttonAlt1)
			{
				if (buttonAlt1.Checked)
				{
					ultraGridOpCodes.DisplayLayout.Bands[0].Columns[6].Hidden = false;
				}
				else
				{
					ultraGridOpCodes.DisplayLayout.Bands[0].Columns[6].Hidden = true;
				}
			}
			else if (sender == buttonAlt2)
			{
				if (buttonAlt2.Checked)
				{
					ultraGridOpCodes.DisplayLayout.Bands[0].Columns[7].Hidden = false;
				}
				else
				{
					ultraGridOpCodes.DisplayLayout.Bands[0].Columns[7].Hidden = true;
				}
			}
			else if (sender == buttonAlt3)
			{
				if (buttonAlt3.Checked)
				{
					ultraGridOpCodes.DisplayLayout.Bands[0].Columns[8].Hidden = false;
				}
				else
				{
					ultraGridOpCodes.DisplayLayout.Bands[0].Columns[8].Hidden = true;
				}
			}
		}

		private void textSearchOpCode_TextChanged(object sender, EventArgs e)
		{
			// m_onManualFilter is set while BeforeRowFilterChanged clears this text box, so that
			// change does not add the filters again.
			if (!m_onManualFilter)
			{
				ultraGridOpCodes.Rows.ColumnFilters["OpCode"].ClearFilterConditions();
				ultraGridOpCodes.Rows.ColumnFilters["Observation"].ClearFilterConditions();

				if (!string.IsNullOrEmpty(textSearchOpCode.Text))
				{
					// The two conditions are combined with OR, so a row shows when its code
					// matches or its observation contains the text.
					ultraGridOpCodes.Rows.ColumnFilters.LogicalOperator = FilterLogicalOperator.Or;

					FilterCondition condition = new FilterCondition();

					// A trailing dot asks for an exact code, so "AB." filters OpCode equal to
					// "AB". The observation condition below still searches for the full "AB."
					// text.
					if (textSearchOpCode.Text.EndsWith("."))
					{
						condition.CompareValue = textSearchOpCode.Text.Substring(0, textSearchOpCode.Text.Length - 1);
						condition.ComparisionOperator = FilterComparisionOperator.Equals;
					}
					else
					{
						condition.CompareValue = textSearchOpCode.Text;
						condition.ComparisionOperator = FilterComparisionOperator.StartsWith;
					}
					ultraGridOpCodes.Rows.ColumnFilters["OpCode"].FilterConditions.Add(condition);

					FilterCondition condition1 = new FilterCondition();

					condition1.CompareValue = textSearchOpCode.Text;
					condition1.ComparisionOperator = FilterComparisionOperator.Contains;
					ultraGridOpCodes.Rows.ColumnFilters["Observation"].FilterConditions.Add(condition1);
				}
			}
		}

		private void ultraGridOpCodes_BeforeRowFilterChanged(object sender, BeforeRowFilterChangedEventArgs e)
		{
			// A manual grid filter change while a search is active clears the search conditions
			// and the text, then restores AND combining.
			if (!string.IsNullOrEmpty(textSearchOpCode.Text))
			{
				m_onManualFilter = true;
				ultraGridOpCodes.Rows.ColumnFilters["OpCode"].ClearFilterConditions();
				ultraGridOpCodes.Rows.ColumnFilters["Observation"].ClearFilterConditions();
				textSearchOpCode.Text = "";
				m_onManualFilter = false;
			}
			ultraGridOpCodes.Rows.ColumnFilters.LogicalOperator = FilterLogicalOperator.And;
		}
		#endregion

		#region methods
		private void AddOpCodes(string type, Guid? singleMethod)
		{
			// Needs a loaded rehab catalog, a loaded op-code catalog and a selected tree item.
			// Each grid row that passes the filter gets linked to the current node under the given
			// type.
			if (m_currentCatalog != null && m_loadedOpCodeCatalog != null && m_currentTreeDataItem.DataKey != null)
			{
				foreach (UltraGridRow row in ultraGridOpCodes.Rows.GetFilteredInNonGroupByRows())
				{
					// Cell 1 holds the code, cell 3 the base code key and cell 4 the
					// character-extension key.
					object opCode = row.Cells[1].Value;
					object opCodeId = row.Cells[3].Value;
					object charExtId = row.Cells[4].Value;
					DataRow dataRow;

					bool onSingleMethod = m_currentTreeDataItem.DataType.StartsWith("SM");

					// The lookup ignores SDX_Deleted, so an earlier soft-deleted link with the
					// same rehab, type, catalog and code is reused instead of duplicated.
					string filter = "(SDX_Rehab_FK = '" + m_currentCatalog["REHA_PK"]?.ToString() + "') AND (SDX_Type = '" + type + "') AND (SDX_Catalog_REF = '" + m_loadedOpCodeCatalog.ToString() + "') AND (SDX_DefectCode = '" + opCode + "')";
					DataRow[] dataRows = CatalogBase.Tables["SMDGX"].Select(filter);

					if (dataRows == null || dataRows.Length < 1)
					{
						dataRow = CatalogBase.Tables["SMDGX"].NewRow();
						dataRow["SDX_PK"] = Guid.NewGuid();
						dataRow["SDX_Rehab_FK"] = m_currentCatalog["REHA_PK"];
						dataRow["SDX_Type"] = type;

						if (onSingleMethod)
						{
							dataRow["SDX_SingleMethod_FK"] = m_currentTreeDataItem.DataKey;
						}
						else
						{
							dataRow["SDX_MethodGroup_FK"] = m_currentTreeDataItem.DataKey;
						}
						dataRow["SDX_Catalog_REF"] = m_loadedOpCodeCatalog;

						// An empty GUID for the base code or extension is stored as DBNull.
						if (opCodeId != null && (Guid)opCodeId != Guid.Empty)
						{
							dataRow["SDX_BaseCode_REF"] = opCodeId;
						}
						else
						{
							dataRow["SDX_BaseCode_REF"] = DBNull.Value;
						}

						if (charExtId != null && (Guid)charExtId != Guid.Empty)
						{
							dataRow["SDX_CharExt_REF"] = charExtId;
						}
						else
						{
							dataRow["SDX_CharExt_REF"] = DBNull.Value;
						}
						dataRow["SDX_DefectCode"] = opCode;
						// The observation is the catalog name and the node text joined with " / ",
						// passed through CoreLib.ToString with 255.
						dataRow["SDX_Observation"] = CoreLib.ToString(CatalogName + " / " + m_currentTreeDataItem.DataText, 255);
						dataRow["SDX_SortOrder"] = SortOrder("SMDGX", "SDX_SortOrder");
						dataRow["SDX_SysData"] = 0;
						dataRow["SDX_TimeStamp"] = TimeStamp();
						CatalogBase.Tables["SMDGX"].Rows.Add(dataRow);
					}
					else
					{
						// Reusing a row points it at the current node, nulls the other foreign key
						// so only one target remains, and clears the deletion mark.
						dataRow = dataRows[0];
						dataRow.BeginEdit();

						if (onSingleMethod)
						{
							dataRow["SDX_SingleMethod_FK"] = m_currentTreeDataItem.DataKey;
							dataRow["SDX_MethodGroup_FK"] = DBNull.Value;
						}
						else
						{
							dataRow["SDX_MethodGroup_FK"] = m_currentTreeDataItem.DataKey;
							dataRow["SDX_SingleMethod_FK"] = DBNull.Value;
						}
						dataRow["SDX_Observation"] = CoreLib.ToString(CatalogName + " / " + m_currentTreeDataItem.DataText, 255);
						dataRow["SDX_Deleted"] = DBNull.Value;
						dataRow.EndEdit();
					}
					// AcceptChanges runs after every grid row, marking all SMDGX changes as
					// unchanged in the DataTable.
					CatalogBase.Tables["SMDGX"].AcceptChanges();
					// The grid cell in the column named by the type shows the linked node's text.
					row.Cells[type].Value = m_currentTreeDataItem.DataText;
				}
			}
		}

		private void DelOpCodes(string type)
		{
			// Removes the links of the given type for every grid row that passes the filter,
			// whatever tree node they point to.
			if (m_currentCatalog != null && m_loadedOpCodeCatalog != null)
			{
				foreach (UltraGridRow row in ultraGridOpCodes.Rows.GetFilteredInNonGroupByRows())
				{
					object opCode = row.Cells[1].Value;

					string filter = "(SDX_Rehab_FK = '" + m_currentCatalog["REHA_PK"]?.ToString() + "') AND (SDX_Type = '" + type + "') AND (SDX_Catalog_REF = '" + m_loadedOpCodeCatalog.ToString() + "') AND (SDX_DefectCode = '" + opCode + "')";
					DataRow[] dataRows = CatalogBase.Tables["SMDGX"].Select(filter);

					if (dataRows != null && dataRows.Length > 0)
					{
						foreach (DataRow dataRow in dataRows)
						{
							// Marking SDX_Deleted keeps the row in the table, so LoadAlternatives
							// ignores it and AddOpCodes can revive it later.
							dataRow["SDX_Deleted"] = DateTime.Now;
							row.Cells[type].Value = "";
						}
						CatalogBase.Tables["SMDGX"].AcceptChanges();
					}
				}
			}
		}

		private void NodeItem(NavigatorTreeNode node, out string nodeType, out int nodeNo, out Guid nodeKey)
		{
			// Defaults of null, 0 and Guid.Empty are returned when the node is null, has a
			// negative index or has no data item.
			nodeType = null;
			nodeNo = 0;
			nodeKey = Guid.Empty;

			if (node != null && node.Index >= 0 && node.DataItem != null)
			{
				// A DataRow item is read from METHODGROUP columns, and any other item is cast to
				// RehabSubGroups.
				if (node.DataItem.GetType().Equals(typeof(DataRow)))
				{
					DataRow dataItem = (DataRow)node.DataItem;

					nodeType = (string)dataItem["MG_Type"];
					nodeKey = (Guid)dataItem["MG_PK"];
				}
				else
				{
					RehabSubGroups dataItem = (RehabSubGroups)node.DataItem;

					nodeType = dataItem.Type;
					nodeKey = dataItem.PrimaryKey;
				}
				// The number is parsed from the type after its two-letter prefix with 0 as the
				// fallback, so "MG2" gives 2.
				nodeNo = CoreLib.ToInt(nodeType.Substring(2), 0);
			}
		}
		#endregion
	}
}
