/*
 * Handles the catalog editor's tab switches, toolbar buttons and input buttons, all working on the
 * shared CatalogBase DataSet. The tab handlers set up each grid editor only once, guarded by
 * IsInitialized: they create its controls, bind it to a table with key names and a sort column,
 * and fill its combo lists. After that they only requery it against the selected parent rows kept
 * in fields such as m_currentCatalog and m_currentProfile. Size buttons switch the shared
 * m_editorProfileSize, m_editorObsSize and m_editorRatSize values and then relayout the page. Copy
 * buttons reset m_copyErrCounter, run a copy method, and report how many errors it counted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.UI;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win.UltraWinToolbars;

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
	public partial class ObservationCatalogEditor : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Runs when a catalog sub-tab is chosen and does nothing until CatalogBase is loaded; if a
		/// case's table is missing from the DataSet, that page stays empty.
		/// </summary>
		private void tabCatalog_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (CatalogBase != null)
			{
				switch (tabCatalog.SelectedIndex)
				{
					case 0:	// CATALOG
						if (((DataSet)CatalogBase).Tables.Contains("CATALOG"))
						{
							// Setup runs once; later visits skip to Requery, so changes to the
							// column setup only take effect on the first visit.
							if (!editorCatalog.IsInitialized)
							{
								editorCatalog.CreateControls(m_catalogCols);
								// Null key names leave the catalog list unfiltered by any parent,
								// which matches the null passed to Requery below.
								editorCatalog.ParentKeyName = null;
								editorCatalog.ChildKeyName = null;
								editorCatalog.Bind((DataSet)CatalogBase, "CATALOG", null, "CAT_SortOrder");
								editorCatalog.IsInitialized = true;

								// Columns are addressed by position in m_catalogCols, so these
								// indexes must follow the column definition order.
								m_catalogCols[3].ListItems = SystemDatabase.CreateTypeSource("CTRYTYPE", true, null);
								m_catalogCols[4].ListItems = SystemDatabase.CreateTypeSource("LANGTYPE", true, null);

								// The same string is passed as both arguments of each AdvancedItem
								// built from the base type names.
								string[] baseTypes = SystemDatabase.CatalogBaseTypes("", "", 0, 0, false);
								List<AdvancedItem> baseTypeItems = new List<AdvancedItem>();
								foreach (string item in baseTypes)
								{
									baseTypeItems.Add(new AdvancedItem(new string[] { item }, item));
								}
								m_catalogCols[5].ListItems = baseTypeItems;

								// Grouping by CDIR_CustomType and taking the keys gives distinct
								// sorted types, e.g. rows typed B, A, B give {A, B}.
								string[] dirs = (from r in SystemDatabase.CATDIRS("", "", 0, 0)
														group r by r.CDIR_CustomType into g
														orderby g.Key
														select g.Key).ToArray();

								List<AdvancedItem> cdirItems = new List<AdvancedItem>();
								foreach (string item in dirs)
								{
									cdirItems.Add(new AdvancedItem(new string[] { item }, item));
								}
								m_catalogCols[6].ListItems = cdirItems;

								m_catalogCols[7].ListItems = m_listObjectType;
								m_catalogCols[8].ListItems = m_maskStyleFlag;

								// Columns 3 to 7 become combos over the lists just set, column 8
								// becomes a bit mask selector, and columns 9 to 11 get three-line
								// inputs.
								m_catalogCols[3].SetComboList();
								m_catalogCols[4].SetComboList();
								m_catalogCols[5].SetComboList();
								m_catalogCols[6].SetComboList();
								m_catalogCols[7].SetComboList();
								m_catalogCols[8].SetBitMask();
								m_catalogCols[9].Input.SetInputRows(3);
								m_catalogCols[10].Input.SetInputRows(3);
								m_catalogCols[11].Input.SetInputRows(3);
							}
							editorCatalog.Requery(null);
							// The bit mask is collapsed and its button hidden on every visit, not
							// only after the first setup.
							if (editorCatalog.IsInitialized)
							{
								m_catalogCols[8].Input.ExpandBitMask(false);
								m_catalogCols[8].Input.HideBitMaskButton();
							}
						}
						break;
					case 1:	// parameter
						if (((DataSet)CatalogBase).Tables.Contains("PARAM"))
						{
							// Setup waits until a catalog is selected; while m_currentCatalog is
							// null the editor stays uninitialized and setup is tried again on the
							// next visit.
							if ((!editorParameter.IsInitialized) && (m_currentCatalog != null))
							{
								editorParameter.CreateControls(m_paramCols);
								// CAT_PK of the row passed to Requery is paired with
								// PARAM_Catalog_FK in the PARAM table.
								editorParameter.ParentKeyName = "CAT_PK";
								editorParameter.ChildKeyName = "PARAM_Catalog_FK";
								editorParameter.Bind((DataSet)CatalogBase, "PARAM", null, "PARAM_SortOrder");
								editorParameter.IsInitialized = true;

								// With the as cast, ListItems becomes null if Clone does not
								// return a List<AdvancedItem>; each column gets its own copy of
								// the shared list.
								m_paramCols[7].ListItems = m_listDataType.Clone() as System.Collections.Generic.List<AdvancedItem>;
								m_paramCols[8].ListItems = m_listUnit.Clone() as System.Collections.Generic.List<AdvancedItem>;

								m_paramCols[7].SetComboList();
								m_paramCols[8].SetComboList();
								m_paramCols[11].Input.SetInputRows(3);
							}
							editorParameter.Requery(new DataRow[] { m_currentCatalog });
							if (editorParameter.IsInitialized)
							{
								// The PT input source is rebuilt on every visit, before column 10
								// is set up as a bit mask.
								CreateInputSource("PT");

								m_paramCols[10].SetBitMask();
								m_paramCols[10].Input.ExpandBitMask(false);
								m_paramCols[10].Input.HideBitMaskButton();
							}
						}
						if (((DataSet)CatalogBase).Tables.Contains("PT"))
						{
							// The parameter type editor has no key names, yet its setup is still
							// gated on a selected catalog.
							if ((!editorParamType.IsInitialized) && (m_currentCatalog != null))
							{
								editorParamType.CreateControls(m_paramTypeCols);
								editorParamType.ParentKeyName = null;
								editorParamType.ChildKeyName = null;
								editorParamType.Bind((DataSet)CatalogBase, "PT", null, "PT_SortOrder");
								editorParamType.IsInitialized = true;

								m_paramTypeCols[2].ListItems = m_listFlagType.Clone() as System.Collections.Generic.List<AdvancedItem>;

								m_paramTypeCols[2].SetComboList();
							}
							editorParamType.Requery(new DataRow[] { m_currentCatalog });
						}
						break;
					case 2: // code type
						if (((DataSet)CatalogBase).Tables.Contains("CT"))
						{
							// The code type editor links CT_Catalog_FK to CAT_PK of the current
							// catalog row, in the same way as the parameter editor.
							if ((!editorCodeType.IsInitialized) && (m_currentCatalog != null))
							{
								editorCodeType.CreateControls(m_codeTypeCols);
								editorCodeType.ParentKeyName = "CAT_PK";
								editorCodeType.ChildKeyName = "CT_Catalog_FK";
								editorCodeType.Bind((DataSet)CatalogBase, "CT", null, "CT_SortOrder");
								editorCodeType.IsInitialized = true;

								m_codeTypeCols[2].ListItems = m_listFlagType.Clone() as System.Collections.Generic.List<AdvancedItem>;

								m_codeTypeCols[2].SetComboList();
							}
							editorCodeType.Requery(new DataRow[] { m_currentCatalog });
						}
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Runs when a profile sub-tab is chosen; each page binds one or more editors to tables of
		/// CatalogBase and requeries them against the selected profile, list class, data array or
		/// column.
		/// </summary>
		private void tabProfile2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (CatalogBase != null)
			{
				switch (tabProfile2.SelectedIndex)
				{
					case 0:	// list classes
						if (((DataSet)CatalogBase).Tables.Contains("LC"))
						{
							// Setup is gated on a selected catalog, but the requery below passes
							// m_currentProfile as the parent row.
							if ((!editorListClass.IsInitialized) && (m_currentCatalog != null))
							{
								editorListClass.CreateControls(m_listClassCols);
								editorListClass.ParentKeyName = "PRO_PK";
								editorListClass.ChildKeyName = "LC_Profile_FK";
								editorListClass.Bind((DataSet)CatalogBase, "LC", null, "LC_SortOrder");
								editorListClass.IsInitialized = true;

								m_listClassCols[4].ListItems = m_maskListClassTypeFlag;

								m_listClassCols[4].SetBitMask();
							}
							// LC_Profile_FK is matched against PRO_PK of the current profile row.
							editorListClass.Requery(new DataRow[] { m_currentProfile });
							if (editorListClass.IsInitialized)
							{
								m_listClassCols[4].Input.ExpandBitMask(false);
								m_listClassCols[4].Input.HideBitMaskButton();
							}
						}
						if (((DataSet)CatalogBase).Tables.Contains("LIST"))
						{
							if ((!editorListItem.IsInitialized) && (m_currentCatalog != null))
							{
								editorListItem.CreateControls(m_listItemCols);
								editorListItem.ParentKeyName = "LC_PK";
								editorListItem.ChildKeyName = "LIST_Class_FK";
								editorListItem.Bind((DataSet)CatalogBase, "LIST", null, "LIST_SortOrder");
								editorListItem.IsInitialized = true;

								m_listItemCols[3].ListItems = m_listOperator.Clone() as System.Collections.Generic.List<AdvancedItem>;
								m_listItemCols[7].ListItems = m_listConstruction.Clone() as System.Collections.Generic.List<AdvancedItem>;

								m_listItemCols[3].SetComboList();
								m_listItemCols[7].SetComboList();
								m_listItemCols[9].Input.SetInputRows(3);
							}
							// List items are filtered by the current list class, so their content
							// follows the selection made in editorListClass.
							editorListItem.Requery(new DataRow[] { m_currentListClass });
							if (editorListItem.IsInitialized)
							{
								// The PARAM input source is rebuilt before the LIST_PARAM_ID combo
								// is refreshed, on every visit after setup.
								CreateInputSource("PARAM");
								m_listItemCols[LIST_PARAM_ID].SetComboList();
							}
						}
						break;
					case 1: // Non DA
						if (((DataSet)CatalogBase).Tables.Contains("DAT"))
						{
							if ((!editorDAT.IsInitialized) && (m_currentCatalog != null))
							{
								editorDAT.CreateControls(m_datCols);
								editorDAT.ParentKeyName = null;
								editorDAT.ChildKeyName = null;
								// The filter keeps only rows with DAT_Type above zero, so type 0
								// rows never show here; rows are sorted by DAT_Type.
								editorDAT.Bind((DataSet)CatalogBase, "DAT", "(DAT_Type > 0)", "DAT_Type");
								editorDAT.IsInitialized = true;
							}
							editorDAT.Requery(new DataRow[] { m_currentProfile });
						}
						if (((DataSet)CatalogBase).Tables.Contains("COL"))
						{
							if ((!editorColumn.IsInitialized) && (m_currentCatalog != null))
							{
								editorColumn.CreateControls(m_columnCols);
								// Two key pairs separated by "; ": PRO_PK to COL_Profile_FK and
								// DAT_Type to COL_DataArrayType, matched in order to the two rows
								// passed to Requery below.
								editorColumn.ParentKeyName = "PRO_PK; DAT_Type";
								editorColumn.ChildKeyName = "COL_Profile_FK; COL_DataArrayType";
								editorColumn.Bind((DataSet)CatalogBase, "COL", null, "COL_SortOrder");
								editorColumn.IsInitialized = true;

								m_columnCols[10].ListItems = m_listDataType.Clone() as System.Collections.Generic.List<AdvancedItem>;
								m_columnCols[16].ListItems = m_listUnit.Clone() as System.Collections.Generic.List<AdvancedItem>;

								m_columnCols[10].SetComboList();
								m_columnCols[16].SetComboList();
							}
							editorColumn.Requery(new DataRow[] { m_currentProfile, m_currentDAT });
							if (editorColumn.IsInitialized)
							{
								// Each input source is built just before the combos that use it:
								// DAT for column 3 and COL_REF_DAT, then LC for COL_LISTCLASS_REF.
								CreateInputSource("DAT");
								m_columnCols[3].SetComboList();
								m_columnCols[COL_REF_DAT].SetComboList();
								CreateInputSource("LC");
								m_columnCols[COL_LISTCLASS_REF].SetComboList();
							}
						}
						if (((DataSet)CatalogBase).Tables.Contains("LIST"))
						{
							// The LIST table is bound here a second time, to another editor, and
							// filtered by the list class of the current column.
							if ((!editorColumnList.IsInitialized) && (m_currentCatalog != null))
							{
								editorColumnList.CreateControls(m_columnListCols);
								editorColumnList.ParentKeyName = "LC_PK";
								editorColumnList.ChildKeyName = "LIST_Class_FK";
								editorColumnList.Bind((DataSet)CatalogBase, "LIST", null, "LIST_SortOrder");
								editorColumnList.IsInitialized = true;

								m_columnListCols[3].ListItems = m_listOperator.Clone() as System.Collections.Generic.List<AdvancedItem>;
								m_columnListCols[7].ListItems = m_listConstruction.Clone() as System.Collections.Generic.List<AdvancedItem>;

								m_columnListCols[3].SetComboList();
								m_columnListCols[7].SetComboList();
								m_columnListCols[9].Input.SetInputRows(3);
							}
							editorColumnList.Requery(new DataRow[] { m_currentColumnLC });
							if (editorColumnList.IsInitialized)
							{
								// Replays a change of the list class reference input for the
								// current column, so the column list follows that column's list
								// class.
								editorColumn_OnInputValueChanged(editorColumn, m_columnCols[COL_LISTCLASS_REF].Input, m_currentColumn, true);
							}
						}
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// When the catalog page is not the one on screen, the catalog changed handler is called
		/// with the first CATALOG row, or with null if the table has no rows.
		/// </summary>
		private void RefreshCurrentCatalog()
		{
			if ((tabMain.SelectedIndex != 0) || (tabCatalog.SelectedIndex != 0))
			{
				editorCatalog_OnCurrentChanged(editorCatalog, ((DataSet)CatalogBase).Tables["CATALOG"].Select().FirstOrDefault());
			}
		}

		private void SwitchFormulaColumns()
		{
			if (m_currentCatalog != null)
			{
				// Bit 0x80 of CAT_Style chooses the formula column: a style of 0x81 gives 0x80, so
				// Score is shown; a null style reads as 0, so Grade is shown.
				if ((TORLATIX.Core.CoreLib.ToLong(m_currentCatalog["CAT_Style"], 0) & 0x00000080) != 0)
				{
					editorRating.ultraGridList.HideColumn("RAT_Grade");
					editorRating.ultraGridList.ShowColumn("RAT_Score");
				}
				else
				{
					editorRating.ultraGridList.ShowColumn("RAT_Grade");
					editorRating.ultraGridList.HideColumn("RAT_Score");
				}
			}
		}

		/// <summary>
		/// Copies the current profile; the counter is reset first because CopyProfile and the
		/// copies it calls increase it on each caught exception.
		/// </summary>
		private void editorProfile_OnToolStripButtonClick(System.Object sender, System.Windows.Forms.ToolStripButton button)
		{
			if (button == editorProfile.toolButtonCopy2)
			{
				m_copyErrCounter = 0;
				Cursor.Current = Cursors.WaitCursor;
				CopyProfile(editorProfile.CurrentRow);
				Cursor.Current = Cursors.Default;
				if (m_copyErrCounter > 0)
				{
					VXMessageBox.Show(m_copyErrCounter + " errors happens during the copy process!", "Catalo Editor - Copy Profile", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					VXMessageBox.Show("Profile sucessfully copied!", "Catalog Editor - Copy Profile", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}
		
		/// <summary>
		/// m_editorProfileSize is shared by three editors (1 DAT, 2 column, 3 column list);
		/// pressing an editor's button again sets 0, and pressing another editor's button moves the
		/// value to that editor.
		/// </summary>
		private void editorDAT_OnToolStripButtonClick(System.Object sender, System.Windows.Forms.ToolStripButton button)
		{
			if (button == editorDAT.toolButtonSize)
			{
				if (m_editorProfileSize == 1)
				{
					m_editorProfileSize = 0;
				}
				else
				{
					m_editorProfileSize = 1;
				}
				SizeProfileTab();
			}
		}

		/// <summary>
		/// Same toggle as the DAT editor, using value 2.
		/// </summary>
		private void editorColumn_OnToolStripButtonClick(System.Object sender, System.Windows.Forms.ToolStripButton button)
		{
			if (button == editorColumn.toolButtonSize)
			{
				if (m_editorProfileSize == 2)
				{
					m_editorProfileSize = 0;
				}
				else
				{
					m_editorProfileSize = 2;
				}
				SizeProfileTab();
			}
		}

		/// <summary>
		/// Same toggle, using value 3.
		/// </summary>
		private void editorColumnList_OnToolStripButtonClick(System.Object sender, System.Windows.Forms.ToolStripButton button)
		{
			if (button == editorColumnList.toolButtonSize)
			{
				if (m_editorProfileSize == 3)
				{
					m_editorProfileSize = 0;
				}
				else
				{
					m_editorProfileSize = 3;
				}
				SizeProfileTab();
			}
		}
		
		/// <summary>
		/// Copies the current list class into the current profile and reports the error count in
		/// the same way as the profile copy.
		/// </summary>
		private void editorListClass_OnToolStripButtonClick(System.Object sender, System.Windows.Forms.ToolStripButton button)
		{
			if (button == editorListClass.toolButtonCopy2)
			{
				m_copyErrCounter = 0;
				Cursor.Current = Cursors.WaitCursor;
				CopyListClass(editorListClass.CurrentRow, editorProfile.CurrentRow);
				Cursor.Current = Cursors.Default;
				if (m_copyErrCounter > 0)
				{
					VXMessageBox.Show(m_copyErrCounter + " errors happens during the copy process!", "Catalo Editor - Copy List Class", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					VXMessageBox.Show("List Class sucessfully copied!", "Catalog Editor - Copy List Class", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}

		/// <summary>
		/// Copies the current code class into the current catalog, or toggles m_editorObsSize
		/// between 1 and 0.
		/// </summary>
		private void editorObsClass_ToolStripButtonClick(System.Object sender, System.Windows.Forms.ToolStripButton button)
		{
			if (button == editorObsClass.toolButtonCopy2)
			{
				m_copyErrCounter = 0;
				Cursor.Current = Cursors.WaitCursor;
				CopyCodeClass(editorObsClass.CurrentRow, editorCatalog.CurrentRow);
				Cursor.Current = Cursors.Default;
				if (m_copyErrCounter > 0)
				{
					VXMessageBox.Show(m_copyErrCounter + " errors happens during the copy process!", "Catalo Editor - Copy Code Class", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					VXMessageBox.Show("Code Class sucessfully copied!", "Catalog Editor - Copy List Class", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else if (button == editorObsClass.toolButtonSize)
			{
				if (m_editorObsSize == 1)
				{
					m_editorObsSize = 0;
				}
				else
				{
					m_editorObsSize = 1;
				}
				SizeObservationTab();
			}
		}

		/// <summary>
		/// Base code buttons: copy the current base code under the current class and catalog, add a
		/// level 1 parameter, or toggle size value 2.
		/// </summary>
		private void editorObsBC_ToolStripButtonClick(System.Object sender, System.Windows.Forms.ToolStripButton button)
		{
			if (button == editorObsBC.toolButtonCopy2)
			{
				m_copyErrCounter = 0;
				Cursor.Current = Cursors.WaitCursor;
				CopyBaseCode(editorObsBC.CurrentRow, editorObsClass.CurrentRow, editorCatalog.CurrentRow);
				Cursor.Current = Cursors.Default;
				if (m_copyErrCounter > 0)
				{
					VXMessageBox.Show(m_copyErrCounter + " errors happens during the copy process!", "Catalog Editor - Copy Base Code", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					VXMessageBox.Show("Base Code sucessfully copied!", "Catalog Editor - Copy Base Code", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else if (button == editorObsBC.toolButtonAdd)
			{
				AddParam(1);
			}
			else if (button == editorObsBC.toolButtonSize)
			{
				if (m_editorObsSize == 2)
				{
					m_editorObsSize = 0;
				}
				else
				{
					m_editorObsSize = 2;
				}
				SizeObservationTab();
			}
		}

		/// <summary>
		/// Extension 1 buttons: copy under the current base code, add a level 2 parameter, or
		/// toggle size value 3.
		/// </summary>
		private void editorObsExt1_ToolStripButtonClick(System.Object sender, System.Windows.Forms.ToolStripButton button)
		{
			if (button == editorObsExt1.toolButtonCopy2)
			{
				m_copyErrCounter = 0;
				Cursor.Current = Cursors.WaitCursor;
				CopyExtension1(editorObsExt1.CurrentRow, editorObsBC.CurrentRow, editorCatalog.CurrentRow);
				Cursor.Current = Cursors.Default;
				if (m_copyErrCounter > 0)
				{
					VXMessageBox.Show(m_copyErrCounter + " errors happens during the copy process!", "Catalog Editor - Copy Extension 1", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					VXMessageBox.Show("Extension 1 sucessfully copied!", "Catalo Editor - Copy Extension 1", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else if (button == editorObsExt1.toolButtonAdd)
			{
				AddParam(2);
			}
			else if (button == editorObsExt1.toolButtonSize)
			{
				if (m_editorObsSize == 3)
				{
					m_editorObsSize = 0;
				}
				else
				{
					m_editorObsSize = 3;
				}
				SizeObservationTab();
			}
		}
		
		/// <summary>
		/// Extension 2 buttons: copy under the current extension 1, base code and catalog, add a
		/// level 3 parameter, or toggle size value 4.
		/// </summary>
		private void editorObsExt2_ToolStripButtonClick(System.Object sender, System.Windows.Forms.ToolStripButton button)
		{
			if (button == editorObsExt2.toolButtonCopy2)
			{
				m_copyErrCounter = 0;
				Cursor.Current = Cursors.WaitCursor;
				CopyExtension2(editorObsExt2.CurrentRow, editorObsExt1.CurrentRow, editorObsBC.CurrentRow, editorCatalog.CurrentRow);
				Cursor.Current = Cursors.Default;
				if (m_copyErrCounter > 0)
				{
					VXMessageBox.Show(m_copyErrCounter + " errors happens during the copy process!", "Catalog Editor - Copy Extension 2", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					VXMessageBox.Show("Extension 2 sucessfully copied!", "Catalo Editor - Copy Extension 2", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else if (button == editorObsExt2.toolButtonAdd)
			{
				AddParam(3);
			}
			else if (button == editorObsExt2.toolButtonSize)
			{
				if (m_editorObsSize == 4)
				{
					m_editorObsSize = 0;
				}
				else
				{
					m_editorObsSize = 4;
				}
				SizeObservationTab();
			}
		}
		
		/// <summary>
		/// m_editorRatSize is shared by the four rating editors (1 to 4); the rules match the
		/// profile size toggles.
		/// </summary>
		private void editorRating_ToolStripButtonClick(System.Object sender, System.Windows.Forms.ToolStripButton button)
		{
            if (button == editorRating.toolButtonSize)
            {
                if (m_editorRatSize == 1)
                {
                    m_editorRatSize = 0;
                }
                else
                {
                    m_editorRatSize = 1;
                }
                SizeScoreTab();
            }
		}

		private void editorRatObj_ToolStripButtonClick(System.Object sender, System.Windows.Forms.ToolStripButton button)
		{
			if (button == editorRatObj.toolButtonSize)
			{
				if (m_editorRatSize == 2)
				{
					m_editorRatSize = 0;
				}
				else
				{
					m_editorRatSize = 2;
				}
				SizeScoreTab();
			}
		}
		
		private void editorRatOvr_ToolStripButtonClick(System.Object sender, System.Windows.Forms.ToolStripButton button)
		{
			if (button == editorRatOvr.toolButtonSize)
			{
				if (m_editorRatSize == 3)
				{
					m_editorRatSize = 0;
				}
				else
				{
					m_editorRatSize = 3;
				}
				SizeScoreTab();
			}
		}

		private void editorRatParam_ToolStripButtonClick(System.Object sender, System.Windows.Forms.ToolStripButton button)
		{
			if (button == editorRatParam.toolButtonSize)
			{
				if (m_editorRatSize == 4)
				{
					m_editorRatSize = 0;
				}
				else
				{
					m_editorRatSize = 4;
				}
				SizeScoreTab();
			}
		}
		
		
		/// <summary>
		/// Chooses a dialog by the name of the input whose button was pressed; names not listed
		/// below do nothing.
		/// </summary>
		private void editorRating_OnInputButtonClick(System.Object sender, BaseInput input, DataRow row)
		{
			if (input.Name == "RAT_CodeMask")
			{
				using (CatalogEditorEditCodeMask dialog = new CatalogEditorEditCodeMask("Catalog Editor - Edit Code Mask"))
				{
					dialog.CatalogBase = CatalogBase;
					dialog.CurrentProfile = editorProfile.CurrentRow;
					dialog.RatingFormula = row;
					// The result is written back only when the dialog returns OK; Update pushes
					// the changed input into the rating row.
					if (dialog.ShowDialog(ShowMode.Modal, PresetMode.None, ProgramConfig) == DialogResult.OK)
					{
						m_ratingCols[6].Input.Text = dialog.textTextCodeMask.Text;
						editorRating.Update();
					}
				}
			}
			else if ((input.Name == "RAT_Grade") || (input.Name == "RAT_Score"))
			{
				using (CatalogEditorEditFormula dialog = new CatalogEditorEditFormula("Catalog Editor - Edit Formula"))
				{
					dialog.CatalogBase = CatalogBase;
					dialog.CurrentProfile = editorProfile.CurrentRow;
					dialog.RatingFormula = row;
					if (dialog.ShowDialog(ShowMode.GradeRating, PresetMode.None, ProgramConfig) == DialogResult.OK)
					{
						// The formula dialog returns both formulas, so the Grade and Score inputs
						// are both written, whichever one was clicked.
						m_ratingCols[9].Input.Text = dialog.textGradeFormula.Text;
						m_ratingCols[10].Input.Text = dialog.textScoreFormula.Text;
						editorRating.Update();
					}
				}
			}
			else if ((input.Name == "RAO_Formula") || (input.Name == "RAV_Formula") || (input.Name == "RAP_Formula"))
			{
				using (CatalogEditorEditFormula dialog = new CatalogEditorEditFormula("Catalog Editor - Edit Formula"))
				{
					dialog.CatalogBase = CatalogBase;
					dialog.CurrentProfile = editorProfile.CurrentRow;
					dialog.RatingFormula = row;
					if (dialog.ShowDialog(ShowMode.ParamRating, PresetMode.None, ProgramConfig) == DialogResult.OK)
					{
						// The result goes into the clicked input, and all three editors are
						// updated because the input may belong to any of them.
						input.Text = dialog.textFormula.Text;
						editorRatObj.Update();
						editorRatOvr.Update();
						editorRatParam.Update();
					}
				}
			}
		}

		/// <summary>
		/// Copies a profile and its children; it does nothing without both a source row and a
		/// selected catalog.
		/// </summary>
		private void CopyProfile(DataRow cpx)
		{
			if ((cpx != null) && (m_currentCatalog != null))
			{
				ShowProgress("Copy Profile...", 0);

				try
				{
					// The original key is kept so the child list classes and columns can be found
					// after the copy gets a new key.
					object profilePK = cpx["PRO_PK"];
					Guid newPK = Guid.NewGuid();
					DataRow newCPX = ((DataSet)CatalogBase).Tables["CPX"].NewRow();
					// All values are copied first and the keys replaced afterwards; PRO_PK and
					// CPX_Profile_FK share one new Guid.
					newCPX.ItemArray = cpx.ItemArray.Clone() as object[];
					newCPX["PRO_PK"] = newPK;
					newCPX["CPX_PK"] = Guid.NewGuid();
					newCPX["CPX_Profile_FK"] = newPK;
					newCPX["CPX_TimeStamp"] = editorProfile.TimeStamp();
					newCPX["PRO_Updated"] = DateTime.Now;
					// A DBNull format reads as an empty string, giving "Copy of " plus nothing;
					// CoreLib.ToString receives 50 as its second argument.
					newCPX["PRO_Format"] = CoreLib.ToString("Copy of " + cpx["PRO_Format"]?.ToString(), 50);

                    // The CATPRO row is built from the copied CPX values and added before CPX;
                    // AcceptChanges then marks both new rows Unchanged instead of Added.
                    DataRow newCATPRO = ((DataSet)CatalogBase).Tables["CATPRO"].NewRow();
					newCATPRO["PRO_PK"] = newPK;
					newCATPRO["PRO_Format"] = newCPX["PRO_Format"];
					newCATPRO["PRO_ExportType"] = newCPX["PRO_ExportType"];
					newCATPRO["PRO_Description"] = newCPX["PRO_Description"];
					newCATPRO["PRO_Created"] = newCPX["PRO_Created"];
					newCATPRO["PRO_Updated"] = newCPX["PRO_Updated"];
					newCATPRO["PRO_Scored"] = newCPX["PRO_Scored"];
					// The copy gets a sort order from editorProfile.MaxInt over PRO_SortOrder.
					newCATPRO["PRO_SortOrder"] = editorProfile.MaxInt("PRO_SortOrder");
					newCATPRO["PRO_SysData"] = editorProfile.SysData();
					newCATPRO["PRO_Deleted"] = DBNull.Value;
					newCATPRO["PRO_TimeStamp"] = editorProfile.TimeStamp();
                    ((DataSet)CatalogBase).Tables["CATPRO"].Rows.Add(newCATPRO);
                    ((DataSet)CatalogBase).Tables["CATPRO"].AcceptChanges();

                    ((DataSet)CatalogBase).Tables["CPX"].Rows.Add(newCPX);
					((DataSet)CatalogBase).Tables["CPX"].AcceptChanges();
					
					// Statistics and AppendCATPRO run only after both new rows are in their
					// tables.
					Statistics();
					AppendCATPRO();

					// Only list classes not marked deleted are copied, and each is attached to the
					// new CATPRO row.
					DataRow[] qLC = ((DataSet)CatalogBase).Tables["LC"].Select("(LC_Profile_FK = '" + profilePK + "') AND (LC_Deleted Is Null)");
					foreach (DataRow rLC in qLC)
					{
						CopyListClass(rLC, newCATPRO);
					}
					
					// Columns are selected with the same rule (not marked deleted) and attached to
					// the new profile.
					DataRow[] qCOL = ((DataSet)CatalogBase).Tables["COL"].Select("(COL_Profile_FK = '" + profilePK + "') AND (COL_Deleted Is Null)");
					foreach (DataRow rCOL in qCOL)
					{
						CopyColumn(rCOL, newCATPRO);
					}
				}
				catch (Exception)
				{
					m_copyErrCounter++;
				}
				// The progress display is cleared with -1 whether or not the copy failed.
				ShowProgress("", -1);
			}
		}
	}
}
