/*
 * Builds the lookup lists behind the combo-box and bit-mask columns of the catalog editor grids,
 * and sets up each grid the first time its main tab is opened. tabMain_SelectedIndexChanged drives
 * this. For the selected tab it creates, keys and binds each grid editor once and configures its
 * columns. It then requeries the grid against the currently selected parent rows on every visit.
 * The lists come from CreateInputSource and PopulateColumnIdList, which read non-deleted rows of
 * CatalogBase tables and cache the result in fields, so each list is built at most once while its
 * field stays non-null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;

using TORLATIX.ValvaRia.Standards;

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
  public partial class ObservationCatalogEditor : UserControl
  {
    /// <summary>
    /// Populates m_listColumnID from COL table rows (deduplicated).
    /// </summary>
    private void PopulateColumnIdList()
    {
      // Once the list is built, later calls return here and leave both the list and the PARAMX
      // column as they are, so selecting another catalog does not regenerate the IDs in this
      // method.
      if (m_listColumnID != null) return;

      m_listColumnID = new List<AdvancedItem>();
      m_listColumnID.Add(new AdvancedItem(new[] { "" }, ""));

      foreach (DataRow row in CatalogBase.Tables["COL"].Select(
          "(COL_Deleted Is Null)", "COL_Column_ID"))
      {
        string columnId = row.Field<string>("COL_Column_ID");
        var item = new AdvancedItem(new[] { columnId }, columnId);
        if (!m_listColumnID.Contains(item))
          m_listColumnID.Add(item);
      }

      // Generate metadata-based column IDs for observation fields
      _columnIdSpecs = CatalogColumnIdHelper.GenerateColumnIdsForObservationFields(
          m_currentCatalog.Field<string>("CAT_ObjectType"));
      // Each generated spec gives its ColumnId as both display text and value; _columnIdSpecs also
      // keeps the specs in a field, and reading CAT_ObjectType needs m_currentCatalog to be set.
      m_listColumnID.AddRange(_columnIdSpecs.Select(t =>
          new AdvancedItem(new[] { t.ColumnId }, t.ColumnId)));

      // Propagate unified list to the already-created PARAMX editor column
      m_paramXCols[PX_COLUMN_ID].ListItems = m_listColumnID;
    }

    /// <summary>
    /// Builds the lookup list named by source and hands it to the grid columns that use it; a key
    /// matching no case does nothing. Each case runs only while its cache field is null, so repeat
    /// calls return at once. The PT, DAT, LC, LC_ID and PARAM lists are assigned by reference, so
    /// those columns share one instance. The CT and NP lists are cloned for each column. COL_ID is
    /// handled by PopulateColumnIdList.
    /// </summary>
    private void CreateInputSource(string source)
    {
      switch (source)
      {
        case "PT":
          if (m_maskParamTypeFlag == null)
          {
            m_maskParamTypeFlag = new List<AdvancedItem>();
            // Only rows with a positive type flag become bit-mask entries, listed in flag order;
            // each item carries just the description text, with no separate value.
            DataRow[] rows = CatalogBase.Tables["PT"].Select("(PT_TypeFlag > 0) AND (PT_Deleted Is Null)", "PT_TypeFlag");
            for (int i = 0; i < rows.Length; i++)
            {
              DataRow row = rows[i];
              m_maskParamTypeFlag.Add(new AdvancedItem(new[] { row["PT_Description"]?.ToString() ?? "" }));
            }
            // The same list object goes to both the parameter grid and the PARAMX grid.
            m_paramCols[10].ListItems = m_maskParamTypeFlag;
            m_paramXCols[PX_TYPEFLAGS].ListItems = m_maskParamTypeFlag;
          }
          break;
        case "CT":
          // With no current catalog the list stays null, so a later call made after a catalog is
          // selected can still build it. Once built, this case never rebuilds it, so it keeps the
          // code types of the catalog that was current at that time.
          if ((m_maskCodeTypeFlag == null) && (m_currentCatalog != null))
          {
            m_maskCodeTypeFlag = new List<AdvancedItem>();
            // Only the code types of the current catalog
            DataRow[] rows = CatalogBase.Tables["CT"].Select($"(CT_Catalog_FK = '{m_currentCatalog["CAT_PK"]?.ToString()}') AND (CT_Deleted Is Null)", "CT_TypeFlag");
            for (int i = 0; i < rows.Length; i++)
            {
              DataRow row = rows[i];
              // Each item's value is the row's CT_TypeFlag, and the items are listed in flag
              // order.
              m_maskCodeTypeFlag.Add(new AdvancedItem(new[] { row["CT_Description"]?.ToString() ?? "" }, row["CT_TypeFlag"]));
            }
            // Each of the three columns gets its own copy of the list rather than the cached
            // instance.
            m_baseCodeCols[9].ListItems = m_maskCodeTypeFlag.Clone();
            m_charExt1Cols[10].ListItems = m_maskCodeTypeFlag.Clone();
            m_charExt2Cols[10].ListItems = m_maskCodeTypeFlag.Clone();

          }
          break;
        case "DAT":
          if (m_listDAT == null)
          {
            m_listDAT = new List<AdvancedItem>();
            // Data types are listed by DAT_Type, and one list instance serves two columns of the
            // column grid.
            DataRow[] rows = CatalogBase.Tables["DAT"].Select("(DAT_Deleted Is Null)", "DAT_Type");
            for (int i = 0; i < rows.Length; i++)
            {
              DataRow row = rows[i];
              m_listDAT.Add(new AdvancedItem(new[] { row["DAT_Description"]?.ToString() ?? "" }, row["DAT_Type"]));
            }
            m_columnCols[3].ListItems = m_listDAT;
            m_columnCols[COL_REF_DAT].ListItems = m_listDAT;
          }
          break;
        case "LC":
          // This list needs a current profile. It takes only that profile's list classes, ordered
          // by caption, and each item's value is LC_PK rather than the caption.
          if ((m_listListClass == null) && (m_currentProfile != null))
          {
            m_listListClass = new List<AdvancedItem>();
            m_listListClass.Add(new AdvancedItem(new[] { "" }, ""));
            // Only the list classes of the current profile
            DataRow[] rows = CatalogBase.Tables["LC"].Select($"(LC_Profile_FK = '{m_currentProfile["PRO_PK"]?.ToString()}') AND (LC_Deleted Is Null)", "LC_Caption");
            for (int i = 0; i < rows.Length; i++)
            {
              DataRow row = rows[i];
              m_listListClass.Add(new AdvancedItem(new[] { row["LC_Caption"]?.ToString() ?? "" }, row["LC_PK"]?.ToString() ?? ""));
            }
            m_columnCols[COL_LISTCLASS_REF].ListItems = m_listListClass;
          }
          break;
        case "LC_ID":
          if (m_listListClassID == null)
          {
            m_listListClassID = new List<AdvancedItem>();
            m_listListClassID.Add(new AdvancedItem(new[] { "" }, ""));
            // Unlike the LC case, this reads list classes of every profile. It keeps each
            // LC_Class_ID once and uses the ID as both text and value.
            DataRow[] rows = CatalogBase.Tables["LC"].Select("(LC_Deleted Is Null)", "LC_Class_ID");
            for (int i = 0; i < rows.Length; i++)
            {
              DataRow row = rows[i];
              var item = new AdvancedItem(new[] { row["LC_Class_ID"]?.ToString() ?? "" }, row["LC_Class_ID"]?.ToString() ?? "");
              if (!m_listListClassID.Contains(item))
                m_listListClassID.Add(item);
            }
            // Propagate **unified** LISTCLASS ID list to already-created PARAMX editor column
            m_paramXCols[PX_LISTCLASS_ID].ListItems = m_listListClassID;
          }
          break;
        case "COL_ID":
          PopulateColumnIdList();
          break;
        case "PARAM":
          if (m_listParamID == null)
          {
            m_listParamID = new List<AdvancedItem>();
            m_listParamID.Add(new AdvancedItem(new[] { "" }, ""));
            // Rows without a PARAM_ID are skipped, and the rest are listed in ID order.
            DataRow[] rows = CatalogBase.Tables["PARAM"].Select("(PARAM_ID Is Not Null) AND (PARAM_Deleted Is Null)", "PARAM_ID");
            for (int i = 0; i < rows.Length; i++)
            {
              DataRow row = rows[i];
              m_listParamID.Add(new AdvancedItem(new[] { row["PARAM_ID"]?.ToString() ?? "" }, row["PARAM_ID"]?.ToString() ?? ""));
            }
            m_listItemCols[LIST_PARAM_ID].ListItems = m_listParamID;
          }
          break;
        case "NP":
          if (m_listNodePart == null)
          {
            m_listNodePart = new List<AdvancedItem>();
            m_listNodePart.Add(new AdvancedItem(new[] { "" }, ""));
            // Node part types come from the system database, not from CatalogBase; each entry's
            // Value string is used as both text and value.
            foreach (AdvancedItem row in SystemDatabase.CreateTypeSource("NPTYPE", true, null))
            {
              m_listNodePart.Add(new AdvancedItem(new[] { row.Value?.ToString() ?? "" }, row.Value?.ToString() ?? ""));
            }
            // As elsewhere in this file, ListItems is assigned before SetComboList is called on
            // the same column.
            m_ratingCols[8].ListItems = m_listNodePart.Clone();
            m_ratingCols[8].SetComboList();
          }
          break;
      }
    }

    /// <summary>
    /// Handles the four main tabs. Tab 0 refreshes the catalog sub-tab and the statistics, tab 1
    /// the CATPRO profile grid, tab 2 the CLASS, BASECODE, two CHAREXT and PARAMX grids, and tab 3
    /// the CLASS, scoring BASECODE, RATING, RATOBJ, RATOVR and RATPARAM grids. Each grid follows
    /// the same order: CreateControls, key names, Bind, IsInitialized, then column settings. Setup
    /// waits until a catalog is selected, but Requery runs on every visit. Nothing happens until
    /// CatalogBase is loaded.
    /// </summary>
    private void tabMain_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (this.CatalogBase == null) return;
      switch (tabMain.SelectedIndex)
      {
        case 0:
          // Calls the sub-tab handler directly so that its content is refreshed whenever this tab
          // is entered again.
          tabCatalog_SelectedIndexChanged(tabCatalog, new EventArgs());
          Statistics();
          break;
        case 1:
          if (CatalogBase.Tables.Contains("CATPRO"))
          {
            if ((!editorProfile.IsInitialized) && (m_currentCatalog != null))
            {
              editorProfile.CreateControls(m_profileXCols);
              editorProfile.ParentKeyName = "CAT_PK";
              editorProfile.ChildKeyName = "CPX_Catalog_FK";
              editorProfile.Bind(CatalogBase, "CPX", null, "PRO_SortOrder");
              editorProfile.IsInitialized = true;
              m_profileXCols[9].Input.SetInputRows(3);	// must be called AFTER Bind()!
            }
            editorProfile.Requery(new DataRow[] { m_currentCatalog });
          }
          // The profile sub-tab handler runs even when the CATPRO table is absent.
          tabProfile2_SelectedIndexChanged(tabProfile2, new EventArgs());
          break;
        case 2:
          if (CatalogBase.Tables.Contains("CLASS"))
          {
            // editorObsClass is also set up under tab 3, so whichever tab is opened first
            // initializes it and the other tab only requeries it.
            if ((!editorObsClass.IsInitialized) && (m_currentCatalog != null))
            {
              editorObsClass.CreateControls(m_codeClassCols);
              editorObsClass.ParentKeyName = "CAT_PK";
              editorObsClass.ChildKeyName = "CLASS_Catalog_FK";
              editorObsClass.Bind(CatalogBase, "CLASS", null, "CLASS_SortOrder");
              editorObsClass.IsInitialized = true;
            }
            editorObsClass.Requery(new DataRow[] { m_currentCatalog });
          }
          if (CatalogBase.Tables.Contains("BASECODE"))
          {
            if ((!editorObsBC.IsInitialized) && (m_currentCatalog != null))
            {
              editorObsBC.CreateControls(m_baseCodeCols);
              editorObsBC.ParentKeyName = "CLASS_PK;'CAT_PK";
              editorObsBC.ChildKeyName = "BC_Class_FK;'BC_Catalog_FK";
              editorObsBC.Bind(CatalogBase, "BASECODE", null, "BC_SortOrder");
              editorObsBC.IsInitialized = true;
              m_baseCodeCols[10].ListItems = m_listConstruction.Clone();
              m_baseCodeCols[10].SetComboList();
              m_baseCodeCols[7].Input.SetInputRows(3);
              m_baseCodeCols[8].Input.SetInputRows(3);
              m_baseCodeCols[11].Input.SetInputRows(3);
            }
            // Parent rows are passed in ParentKeyName order: the current code class for CLASS_PK,
            // then the current catalog for CAT_PK.
            editorObsBC.Requery(new DataRow[] { m_currentCodeClass, m_currentCatalog });
            // The bit-mask setup repeats on every visit once the grid is initialized.
            // CreateInputSource("CT") fills column 9's list only on its first successful call, so
            // column 9 already holds its items before SetBitMask runs.
            if (editorObsBC.IsInitialized)
            {
              CreateInputSource("CT");
              m_baseCodeCols[9].SetBitMask();
              m_baseCodeCols[9].Input.BitMaskColumns = 1;
              m_baseCodeCols[9].Input.ExpandBitMask(false);
              m_baseCodeCols[9].Input.HideBitMaskButton();
            }
          }
          if (CatalogBase.Tables.Contains("CHAREXT"))
          {
            if ((!editorObsExt1.IsInitialized) && (m_currentCatalog != null))
            {
              editorObsExt1.CreateControls(m_charExt1Cols);
              editorObsExt1.ParentKeyName = "BC_PK;'CAT_PK";
              editorObsExt1.ChildKeyName = "CE_BaseCode_FK;'CE_Catalog_FK";
              // The filter keeps only CHAREXT rows without a CE_CharExt_REF, so this grid shows
              // the first-level extensions under the current base code.
              editorObsExt1.Bind(CatalogBase, "CHAREXT", "(CE_CharExt_REF Is Null)", "CE_SortOrder");
              editorObsExt1.IsInitialized = true;
              m_charExt1Cols[11].ListItems = m_listConstruction.Clone();
              m_charExt1Cols[11].SetComboList();
              m_charExt1Cols[8].Input.SetInputRows(3);
              m_charExt1Cols[9].Input.SetInputRows(3);
              m_charExt1Cols[12].Input.SetInputRows(3);
            }
            editorObsExt1.Requery(new DataRow[] { m_currentBaseCode, m_currentCatalog });
            if (editorObsExt1.IsInitialized)
            {
              CreateInputSource("CT");
              m_charExt1Cols[10].SetBitMask();
              m_charExt1Cols[10].Input.BitMaskColumns = 1;
              m_charExt1Cols[10].Input.ExpandBitMask(false);
              m_charExt1Cols[10].Input.HideBitMaskButton();
            }
          }
          if (CatalogBase.Tables.Contains("CHAREXT"))
          {
            if ((!editorObsExt2.IsInitialized) && (m_currentCatalog != null))
            {
              editorObsExt2.CreateControls(m_charExt2Cols);
              editorObsExt2.ParentKeyName = "CE_PK;'BC_PK;'CAT_PK";
              editorObsExt2.ChildKeyName = "CE_CharExt_REF;'CE_BaseCode_FK;'CE_Catalog_FK";
              // This binds the same CHAREXT table without that filter. CE_CharExt_REF is the first
              // child key, matched against the CE_PK of the current first-level row, so this grid
              // shows the rows nested under it.
              editorObsExt2.Bind(CatalogBase, "CHAREXT", null, "CE_SortOrder");
              editorObsExt2.IsInitialized = true;
              m_charExt2Cols[11].ListItems = m_listConstruction.Clone();
              m_charExt2Cols[11].SetComboList();
              m_charExt2Cols[8].Input.SetInputRows(3);
              m_charExt2Cols[9].Input.SetInputRows(3);
              m_charExt2Cols[12].Input.SetInputRows(3);
            }
            // In key order, m_currentCharExt1 supplies CE_PK, m_currentBaseCode supplies BC_PK and
            // m_currentCatalog supplies CAT_PK.
            editorObsExt2.Requery(new DataRow[] { m_currentCharExt1, m_currentBaseCode, m_currentCatalog });
            if (editorObsExt2.IsInitialized)
            {
              CreateInputSource("CT");
              m_charExt2Cols[10].SetBitMask();
              m_charExt2Cols[10].Input.BitMaskColumns = 1;
              m_charExt2Cols[10].Input.ExpandBitMask(false);
              m_charExt2Cols[10].Input.HideBitMaskButton();
            }
          }
          if (CatalogBase.Tables.Contains("PARAMX"))
          {
            if ((!editorObsParam.IsInitialized) && (m_currentCatalog != null))
            {
              editorObsParam.CreateControls(m_paramXCols);
              editorObsParam.ParentKeyName = "CE_PK;'CAT_PK";
              editorObsParam.ChildKeyName = "PX_CharExt_FK;'PARAM_Catalog_FK";
              // No sort column is passed to Bind, and this grid is requeried through
              // RequeryObsParam rather than a direct Requery call.
              editorObsParam.Bind(CatalogBase, "PARAMX", null, null);
              editorObsParam.IsInitialized = true;
              m_paramXCols[7].ListItems = m_listDataType.Clone();
              m_paramXCols[20].ListItems = m_listClockType;
              m_paramXCols[7].SetComboList();
              m_paramXCols[20].SetComboList();
            }
            RequeryObsParam();
            if (editorObsParam.IsInitialized)
            {
              // Each CreateInputSource call sets the column's ListItems before SetComboList or
              // SetBitMask runs on it. On its first call, COL_ID reads CAT_ObjectType of the
              // current catalog.
              CreateInputSource("COL_ID");
              m_paramXCols[PX_COLUMN_ID].SetComboList();
              CreateInputSource("LC_ID");
              m_paramXCols[PX_LISTCLASS_ID].SetComboList();
              CreateInputSource("PT");
              m_paramXCols[PX_TYPEFLAGS].SetBitMask();
              m_paramXCols[PX_TYPEFLAGS].Input.BitMaskColumns = 1;
              m_paramXCols[PX_TYPEFLAGS].Input.ExpandBitMask(false);
              m_paramXCols[PX_TYPEFLAGS].Input.HideBitMaskButton();
            }
          }
          break;
        case 3:
          if (CatalogBase.Tables.Contains("CLASS"))
          {
            if ((!editorObsClass.IsInitialized) && (m_currentCatalog != null))
            {
              editorObsClass.CreateControls(m_codeClassCols);
              editorObsClass.ParentKeyName = "CAT_PK";
              editorObsClass.ChildKeyName = "CLASS_Catalog_FK";
              editorObsClass.Bind(CatalogBase, "CLASS", null, "CLASS_SortOrder");
              editorObsClass.IsInitialized = true;
            }
            editorObsClass.Requery(new DataRow[] { m_currentCatalog });
          }
          if (CatalogBase.Tables.Contains("BASECODE"))
          {
            // This grid binds the same BASECODE table as editorObsBC, under the same class and
            // catalog keys, but uses the m_scoreBCCols column set.
            if ((!editorScoringClass.IsInitialized) && (m_currentCatalog != null))
            {
              editorScoringClass.CreateControls(m_scoreBCCols);
              editorScoringClass.ParentKeyName = "CLASS_PK;'CAT_PK";
              editorScoringClass.ChildKeyName = "BC_Class_FK;'BC_Catalog_FK";
              editorScoringClass.Bind(CatalogBase, "BASECODE", null, "BC_SortOrder");
              editorScoringClass.IsInitialized = true;
              m_scoreBCCols[7].Input.SetInputRows(3);
              m_scoreBCCols[8].Input.SetInputRows(3);
            }
            editorScoringClass.Requery(new DataRow[] { m_currentCodeClass, m_currentCatalog });
          }
          if (CatalogBase.Tables.Contains("RATING"))
          {
            if ((!editorRating.IsInitialized) && (m_currentCatalog != null))
            {
              editorRating.CreateControls(m_ratingCols);
              // Rating rows are matched by RAT_Catalog_FK and by RAT_CodeClass against BC_Code.
              // The requery below therefore passes the current catalog first and
              // m_currentScoreClass second.
              editorRating.ParentKeyName = "CAT_PK;'BC_Code";
              editorRating.ChildKeyName = "RAT_Catalog_FK;'RAT_CodeClass";
              editorRating.Bind(CatalogBase, "RATING", null, "RAT_SortOrder");
              editorRating.IsInitialized = true;
              m_ratingCols[4].ListItems = m_listReferenceID.Clone();
              m_ratingCols[7].ListItems = m_listCodeExtension;
              List<AdvancedItem> items = m_listConstruction.Clone();
              items[0].Text = m_listConstruction[0].Text;
              m_ratingCols[11].ListItems = items;
              m_ratingCols[12].ListItems = m_listOperator.Clone();
              m_ratingCols[4].SetComboList();
              m_ratingCols[7].SetComboList();
              m_ratingCols[11].SetComboList();
              m_ratingCols[12].SetComboList();
              m_ratingCols[13].Input.SetInputRows(5);	// must be called AFTER Bind()!
            }
            editorRating.Requery(new DataRow[] { m_currentCatalog, m_currentScoreClass });
            if (editorRating.IsInitialized)
            {
              // Column 8 gets a fresh copy of the node part list on every visit once the grid is
              // initialized, and SwitchFormulaColumns runs after the requery.
              m_ratingCols[8].ListItems = m_listNodePart.Clone();
              m_ratingCols[8].SetComboList();
              SwitchFormulaColumns();
            }
          }
          if (CatalogBase.Tables.Contains("RATOBJ"))
          {
            // RATOBJ, RATOVR and RATPARAM grids are keyed only by the catalog, and each gets its
            // own clone of the reference ID list.
            if ((!editorRatObj.IsInitialized) && (m_currentCatalog != null))
            {
              editorRatObj.CreateControls(m_ratObjCols);
              editorRatObj.ParentKeyName = "CAT_PK";
              editorRatObj.ChildKeyName = "RAO_Catalog_FK";
              editorRatObj.Bind(CatalogBase, "RATOBJ", null, "RAO_SortOrder");
              editorRatObj.IsInitialized = true;
              m_ratObjCols[2].ListItems = m_listReferenceID.Clone();
              m_ratObjCols[4].ListItems = m_listTargetType.Clone();
              m_ratObjCols[2].SetComboList();
              m_ratObjCols[4].SetComboList();
              m_ratObjCols[5].Input.SetInputRows(5);
            }
            editorRatObj.Requery(new DataRow[] { m_currentCatalog });
          }
          if (CatalogBase.Tables.Contains("RATOVR"))
          {
            if ((!editorRatOvr.IsInitialized) && (m_currentCatalog != null))
            {
              editorRatOvr.CreateControls(m_ratOvrCols);
              editorRatOvr.ParentKeyName = "CAT_PK";
              editorRatOvr.ChildKeyName = "RAV_Catalog_FK";
              editorRatOvr.Bind(CatalogBase, "RATOVR", null, "RAV_SortOrder");
              editorRatOvr.IsInitialized = true;
              m_ratOvrCols[2].ListItems = m_listReferenceID.Clone();
              m_ratOvrCols[4].ListItems = m_listTargetType.Clone();
              m_ratOvrCols[2].SetComboList();
              m_ratOvrCols[4].SetComboList();
              m_ratOvrCols[5].Input.SetInputRows(5);
              m_ratOvrCols[6].Input.SetInputRows(5);
            }
            editorRatOvr.Requery(new DataRow[] { m_currentCatalog });
          }
          if (CatalogBase.Tables.Contains("RATPARAM"))
          {
            if ((!editorRatParam.IsInitialized) && (m_currentCatalog != null))
            {
              editorRatParam.CreateControls(m_ratParamCols);
              editorRatParam.ParentKeyName = "CAT_PK";
              editorRatParam.ChildKeyName = "RAP_Catalog_FK";
              editorRatParam.Bind(CatalogBase, "RATPARAM", null, "RAP_SortOrder");
              editorRatParam.IsInitialized = true;
              m_ratParamCols[2].ListItems = m_listReferenceID.Clone();
              m_ratParamCols[2].SetComboList();
              m_ratParamCols[5].Input.SetInputRows(5);
              m_ratParamCols[6].Input.SetInputRows(5);
            }
            editorRatParam.Requery(new DataRow[] { m_currentCatalog });
          }
          break;
      }
    }
  }
}
