/*
 * Imports GAEB90 data into the in-memory tables of a rehabilitation catalog, and drives the
 * editor's tabs and navigator tree over the same CatalogBase data set. ImportGAEB90 turns the
 * parsed file into one root METHODGROUP row, nested method-group rows linked through MGMGX, and
 * SINGLEMETHOD rows linked through MGSMX. It then refreshes the tabs and rebuilds methodTree. The
 * tree reads its first level as DataRows through TreeTopGroups and deeper levels as RehabSubGroups
 * objects through TreeSubGroups, which InitializeTree wires up by method name. On selection,
 * CurrentTreeDataItem hands the previous item to its editor update and records the new key, type
 * and level in m_currentTreeDataItem, which then chooses the editor panel and the enabled tree
 * commands. The tab handlers set up their column editors once, guarded by flags, and requery them
 * on each visit.
 */
using TORLATIX.Core;
using TORLATIX.Core.Collections;
using TORLATIX.Core.DocumentRepoModel;
using static TORLATIX.Core.Logging;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Biz;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.DataUtil.RepoData;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.GAEB;
using TORLATIX.ValvaRia.Database.Model.ODataModel;
using TORLATIX.ValvaRia.Database.Model.ODataModel.CRUD;
using TORLATIX.ValvaRia.Database.Model.RWWModel.CRUD;
using TORLATIX.ValvaRia.DataExchange;
using TORLATIX.ValvaRia.DataExchange.Common;
using TORLATIX.ValvaRia.Enum;
using TORLATIX.ValvaRia.Enum.SchemaEditor;
using TORLATIX.ValvaRia.EnumUtils;
using TORLATIX.ValvaRia.Helper;
using TORLATIX.ValvaRia.LayerConfiguration;
using TORLATIX.ValvaRia.Models;
using TORLATIX.ValvaRia.Reporting;
using TORLATIX.ValvaRia.UI;
using TORLATIX.ValvaRia_Charts;
using TORLATIX.ValvaRia.UI.EditorTexts;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;

using RehabSubGroups = TORLATIX.ValvaRia.Database.MetaDatabase.RehabSubGroups;

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
    public partial class RehabCatalogEditor : UserControl
    {
        #region Method "ImportGAEB90()"

        /// <summary>
        /// Returns true only when CatalogBase is set, the file exists and the reader call returns
        /// false, which is the branch that adds rows. Every other outcome returns false. It reads
        /// m_currentCatalog["REHA_PK"] before any check, so a catalog row must be current before
        /// calling. Every new row gets a fresh Guid, so importing the same file twice adds a
        /// second, separate group tree.
        /// </summary>
        public bool ImportGAEB90(string filePath)
        {
            // result is set to 1 when the catalog or file is missing or the import call fails,
            // so the return value reports whether rows were created.
            int result = 0;
            // Every imported group and single-method row is tied to the current catalog through
            // this key in its Rehab_FK column; the Guid is parsed from the column's string form.
            Guid rehaPK = new Guid(m_currentCatalog["REHA_PK"].ToString());
           
            if (CatalogBase != null && File.Exists(filePath))
            {
                bool retVal;
                // Only an ".X81" file, matched without regard to case, is read as XML; every other
                // extension goes to the plain-text reader.
                GAEB90 gaeb90 = new GAEB90();
                gaeb90.ProtocolPath = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ProtocolPath;
                if (filePath.EndsWith(".X81", StringComparison.OrdinalIgnoreCase))
                {
                    retVal = gaeb90.ImportXML(filePath, false);
                }
                else retVal = gaeb90.ImportText(filePath, false);

                // Rows are built only when the reader returns false. A true return skips the build
                // and sets result to 1, but the UI refresh further down still runs.
                if (!retVal)
                {
                    // m_ozList maps an ordinal path such as "01" or "01.02" to the METHODGROUP key
                    // created for it, so later entries can find their parent. It is recreated on
                    // each import, so a parent is found only among entries of this file that come
                    // earlier in the loop order.
                    m_ozList = new Dictionary<string, Guid>();
                    // Each counter starts from SortOrder for its table and column and is raised
                    // once per added row, so imported rows keep the order of the file. sortOrder1
                    // is shared by the root group and every method-group row.
                    int sortOrder1 = SortOrder("METHODGROUP", "MG_SortOrder");
                    int sortOrder2 = SortOrder("MGMGX", "MMX_SortOrder");
                    int sortOrder3 = SortOrder("MGSMX", "MSX_SortOrder");
                    // groupPK is the root of the import: the MG1 row at level 1 under which every
                    // single-segment OZ entry is placed.
                    Guid groupPK = Guid.NewGuid();
                    Guid methodPK;
                    Guid singleMethodPK = Guid.Empty;

                    DataRow groupRow = CatalogBase.Tables["METHODGROUP"].NewRow();
                    groupRow["MG_PK"] = groupPK;
                    groupRow["MG_Rehab_FK"] = rehaPK;
                    // ProjectInfo supplies both the key and the text of the root group, which has
                    // no position.
                    groupRow["MG_Key"] = gaeb90.ProjectInfo;
                    groupRow["MG_Type"] = "MG1";
                    groupRow["MG_Position"] = DBNull.Value;
                    groupRow["MG_Text1"] = gaeb90.ProjectInfo;
                    groupRow["MG_Level"] = 1;
                    groupRow["MG_SortOrder"] = sortOrder1++;
                    groupRow["MG_SysData"] = 0;
					groupRow["MG_TimeStamp"] = TimeStamp();
                    CatalogBase.Tables["METHODGROUP"].Rows.Add(groupRow);
                    // Calling AcceptChanges right after Add marks the new rows Unchanged in the
                    // DataTable, so its change tracking does not report them as Added. The same
                    // pattern follows every Add in this method.
                    CatalogBase.Tables["METHODGROUP"].AcceptChanges();

                    // Each LV of each lot becomes one method-group row, in lot order; the lots
                    // themselves get no row.
                    foreach (GAEB90.Los los in gaeb90.LosList)
                    {
                        foreach (GAEB90.LV lv in los.LvList)
                        {
                            // Leistungsbeschreibung
                            methodPK = Guid.NewGuid();
                            // The MGMGX link row is created here, but its keys are filled only
                            // once the OZ depth is known, and it is added after the method row.
                            DataRow metaGroupRow = CatalogBase.Tables["MGMGX"].NewRow();
                            metaGroupRow["MMX_PK"] = Guid.NewGuid();
                            metaGroupRow["MMX_SortOrder"] = sortOrder2++;
							metaGroupRow["MMX_TimeStamp"] = TimeStamp();
							// The number of dot-separated OZ segments sets the depth. One segment
							// gives level 2 under the root. Two give level 3 under the entry
							// registered for the first segment. Three give level 4 under the first
							// two segments. For example, "01.02" registers "01.02" and looks up
							// "01" as its parent. Keys are compared as text, so "1" and "01"
							// differ. A repeated path makes Dictionary.Add throw
							// ArgumentException, which nothing here catches.
							string[] oz = lv.OZ.Split('.');
                            int subLevel;
                            if (oz.Length == 1)
                            {
                                m_ozList.Add(oz[0], methodPK);
                                subLevel = 2;
                                metaGroupRow["MMX_Parent_FK"] = groupPK;
                                metaGroupRow["MMX_Child_FK"] = methodPK; ;
                            }
                            else if (oz.Length == 2)
                            {
                                m_ozList.Add(oz[0]+"."+oz[1], methodPK);
                                subLevel = 3;
                                // When the parent path was never registered, the MGMGX row is
                                // still added below, with its parent and child columns left unset.
                                if (m_ozList.ContainsKey(oz[0]))
                                {
                                    metaGroupRow["MMX_Parent_FK"] = m_ozList[oz[0]];
                                    metaGroupRow["MMX_Child_FK"] = methodPK;
                                }
                            }
                            else if (oz.Length == 3)
                            {
                                m_ozList.Add(oz[0] + "." + oz[1] + "." + oz[2], methodPK);
                                subLevel = 4;
                                if (m_ozList.ContainsKey(oz[0] + "." + oz[1]))
                                {
                                    metaGroupRow["MMX_Parent_FK"] = m_ozList[oz[0] + "." + oz[1]];
                                    metaGroupRow["MMX_Child_FK"] = methodPK;
                                }
                            }
                            else subLevel = 5;

                            // The method-group row has type MGX. TreeSubGroups later returns this
                            // type, and CurrentTreeDataItem treats the row as level 2 because the
                            // type does not start with SM.
                            DataRow methodRow = CatalogBase.Tables["METHODGROUP"].NewRow();
                            methodRow["MG_PK"] = methodPK;
                            methodRow["MG_Rehab_FK"] = rehaPK;
                            methodRow["MG_Key"] = lv.Title.ToString(100);
                            methodRow["MG_Type"] = "MGX";
                            methodRow["MG_Position"] = lv.OZ;
                            methodRow["MG_Text1"] = lv.Title.ToString(255);
                            methodRow["MG_Level"] = subLevel;
                            methodRow["MG_Memo"] = lv.Remarks;
                            methodRow["MG_SortOrder"] = sortOrder1++;
                            methodRow["MG_SysData"] = 0;
							methodRow["MG_TimeStamp"] = TimeStamp();
                            CatalogBase.Tables["METHODGROUP"].Rows.Add(methodRow);
                            CatalogBase.Tables["METHODGROUP"].AcceptChanges();

                            CatalogBase.Tables["MGMGX"].Rows.Add(metaGroupRow);
                            CatalogBase.Tables["MGMGX"].AcceptChanges();

                            // An LV whose position list is null produces only its group row.
                            if (lv.PosList != null)
                            {
                                foreach (GAEB90.Position position in lv.PosList)
                                {
                                    // Position
                                    singleMethodPK = Guid.NewGuid();
                                    DataRow singleMethodRow = CatalogBase.Tables["SINGLEMETHOD"].NewRow();
                                    singleMethodRow["SM_PK"] = singleMethodPK;
                                    singleMethodRow["SM_Rehab_FK"] = rehaPK;
                                    // Line breaks in the short text become spaces before the text
                                    // is used as the key.
                                    singleMethodRow["SM_Key"] = position.ShortText.Replace("\n", " ").ToString(100);
                                    singleMethodRow["SM_Type"] = "SM1";
                                    singleMethodRow["SM_Position"] = position.OZ;
                                    // SM_Text1 takes the long text and falls back to the short
                                    // text when the long text comes out null or empty. SM_Text2
                                    // always gets the short text.
                                    string longText = position.LongText.ToString(255);
                                    if (string.IsNullOrEmpty(longText))
                                    {
                                        singleMethodRow["SM_Text1"] = position.ShortText.ToString(255);
                                    }
                                    else singleMethodRow["SM_Text1"] = longText;
                                    singleMethodRow["SM_Text2"] = position.ShortText.ToString(255);
                                    singleMethodRow["SM_Memo"] = position.Remarks.ToString(2000);
                                    singleMethodRow["SM_Unit"] = position.Unit;
                                    // Without a price, SM_Price1 keeps the column default.
                                    if (position.Price != null)
                                    {
                                        singleMethodRow["SM_Price1"] = position.Price;
                                    }
                                    // Only the first subset is read. It supplies the quantity,
                                    // supplies the unit when the position has none, and gives the
                                    // position number when the position's own OZ is empty or "--".
                                    // Any further subsets are ignored.
                                    if (position.SubsetList != null && position.SubsetList.Count > 0)
                                    {
                                        if (string.IsNullOrEmpty(position.OZ) || position.OZ == "--")
                                        {
                                            singleMethodRow["SM_Position"] = position.SubsetList[0].OZ;
                                        }
                                        singleMethodRow["SM_Quantity1"] = position.SubsetList[0].Quantity;
                                        if (string.IsNullOrEmpty(position.Unit))
                                        {
                                            singleMethodRow["SM_Unit"] = position.SubsetList[0].Unit;
                                        }
                                    }
                                    CatalogBase.Tables["SINGLEMETHOD"].Rows.Add(singleMethodRow);
                                    CatalogBase.Tables["SINGLEMETHOD"].AcceptChanges();

                                    DataRow metaSingleRow = CatalogBase.Tables["MGSMX"].NewRow();
                                    metaSingleRow["MSX_PK"] = Guid.NewGuid();
                                    metaSingleRow["MSX_MethodGroup_FK"] = methodPK;
                                    metaSingleRow["MSX_SingleMethod_FK"] = singleMethodPK;
                                    // sortOrder3 counts across all positions of the import, not
                                    // per group.
                                    metaSingleRow["MSX_SortOrder"] = sortOrder3++;
									metaSingleRow["MSX_TimeStamp"] = TimeStamp();
									CatalogBase.Tables["MGSMX"].Rows.Add(metaSingleRow);
                                    CatalogBase.Tables["MGSMX"].AcceptChanges();
                                }
                            }
                        }
                    }
                }
                else result = 1;
                // This refresh runs whenever the file existed, whatever the reader returned. It
                // reloads the catalog, re-enters the main-tab handler so the editors match the
                // selected tab, rebuilds the tree, and resets the tree commands to the
                // no-selection state through TreeButtonHandler(0).
                RefreshCurrentCatalog();
                tabMain_SelectedIndexChanged(tabMain, new System.EventArgs());
                methodTree.BuildTree(true);
                Statistics();
                BindLogAndTrash();
                methodTree.SetAutoExpand(TREE_AUTO_EXPAND, TREE_HIDE_BUTTON);
                TreeButtonHandler(0);
            }
            else result = 1;
            // result is still 0 only on the row-building path.
            return result == 0;
        }

        #endregion

        #region Event Handler "tabMain_SelectedIndexChanged"
        
        /// <summary>
        /// Acts only once a catalog is loaded, meaning CatalogBase is set and LoadedFrom is not 0.
        /// ImportGAEB90 also calls it directly with a new EventArgs.
        /// </summary>
        private void tabMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CatalogBase != null && LoadedFrom != 0)
            {
                // The local delegate sets up the method-group and single-method column editors
                // once each, guarded by m_methodGroupInitialized and m_singleMethodInitialized.
                // Both setups wait for m_currentCatalog: while it is null the flags stay false,
                // and setup is tried again on the next call.
                InitializeMethodEditors InitMethodEditors = delegate()
                {
                    if (!m_methodGroupInitialized && m_currentCatalog != null)
                    {
                        // Bewertungssystem
                        m_methodGroupCols[4].ListItems = m_listMethodType.Clone<AdvancedItem>();
                        m_methodGroupCols[4].SetComboList();
                        // Bewertungsgruppe
                        m_methodGroupCols[6].ListItems = m_listEvalGroup.Clone<AdvancedItem>();
                        m_methodGroupCols[6].SetComboList();
                        // Schadensklasse
                        m_methodGroupCols[7].ListItems = m_listDefectGroup.Clone<AdvancedItem>();
                        m_methodGroupCols[7].SetComboList();
                        // Regeldatenkatalog
                        m_methodGroupCols[13].ListItems =m_listStandard.Clone<AdvancedItem>();
                        m_methodGroupCols[13].SetComboList();
                        // Hilfe zum Methodeneintrag
                        m_methodGroupCols[9].Input.SetInputRows(3);
                        m_methodGroupCols[MG_TEXT2].Input.SetInputRows(3);
                        m_methodGroupCols[11].Input.SetInputRows(3);
                        // Symbol
                        m_methodGroupCols[15].Input.InitialDirectory = System.IO.Path.Combine(ResourcesPath, "Symbol");
                        m_methodGroupCols[16].Input.SetInputRows(9);
                        m_methodGroupInitialized = true;
                    }
                    if (!m_singleMethodInitialized && m_currentCatalog != null)
                    {
                        // Bewertungssystem
                        m_singleMethodCols[4].ListItems = m_listMethodType.Clone<AdvancedItem>();
                        m_singleMethodCols[4].SetComboList();
                        // Bewertungsgruppe
                        m_singleMethodCols[5].ListItems = m_listEvalGroup.Clone<AdvancedItem>();
                        m_singleMethodCols[5].SetComboList();
                        // Schadensklasse
                        m_singleMethodCols[6].ListItems = m_listDefectGroup.Clone<AdvancedItem>();
                        m_singleMethodCols[6].SetComboList();
                        // Regeldatenkatalog
                        m_singleMethodCols[8].ListItems =m_listStandard.Clone<AdvancedItem>();
                        m_singleMethodCols[8].SetComboList();
                        // Arbeitsgang
                        m_singleMethodCols[9].ListItems = this.WorkProcList().Clone<AdvancedItem>();
                        m_singleMethodCols[9].SetComboList();
                        // Leistungseinheit
                        m_singleMethodCols[SM_UNIT].ListItems  = m_listUnit.Clone<AdvancedItem>();
                        m_singleMethodCols[SM_UNIT].SetComboList();
                        // Hilfe zum Methodeneintrag
                        m_singleMethodCols[12].Input.SetInputRows(2);
                        m_singleMethodCols[13].Input.SetInputRows(2);
                        m_singleMethodCols[14].Input.SetInputRows(2);
                        // Nummerisch eingabe
                        m_singleMethodCols[SM_PRICE1].Input.NumericOnly = true;
                        m_singleMethodCols[SM_PRICE2].Input.NumericOnly = true;
                        m_singleMethodCols[SM_PRICE3].Input.NumericOnly = true;
                        // Abrechnungseinheit
                        m_singleMethodCols[SM_LENGTH_TYPE].ListItems = m_listLengthType;
                        m_singleMethodCols[SM_LENGTH_TYPE].SetComboList();
                        // Massenverband
                        m_singleMethodCols[SM_LENGTH_UNIT].ListItems = m_listLengthUnit.Clone<AdvancedItem>();
                        m_singleMethodCols[SM_LENGTH_UNIT].SetComboList();
                        // Symbol
                        m_singleMethodCols[SM_SYMBOL].Input.InitialDirectory = System.IO.Path.Combine(ResourcesPath, "Symbol");
                        // Methodentext
                        m_singleMethodCols[SM_MEMO].Input.SetInputRows(2);

                        // Setting up the single-method columns also forces the attribute check
                        // lists to be filled once, in the block below.
                        m_updateMethodAttributes = true;

                        m_singleMethodInitialized = true;
                    }
                    // The five check lists are rebuilt only while m_updateMethodAttributes is
                    // true, and the flag is cleared afterwards, so later tab switches skip this
                    // work. The codes MAT, DIA, SHP and OTH match the RA_Type filters of the
                    // attribute editors on the catalog tab.
                    if (m_updateMethodAttributes)
                    {
                        AttributeList(checkListObject, null);
                        AttributeList(checkListMaterial, "MAT");
                        AttributeList(checkListDiameter, "DIA");
                        AttributeList(checkListShape, "SHP");
                        AttributeList(checkListOther, "OTH");

                        m_updateMethodAttributes = false;
                    }                     
                };

                // Tab 0 re-runs the catalog sub-tab handler and the statistics, and sets up the
                // method editors only when m_viewSwitchMainTab is true; tab 1 always sets them up.
                // Any other index does nothing. LoadOpCodeCombo runs on every such visit, unlike
                // the one-time setup.
                switch (tabMain.SelectedIndex)
                {
                    case 0:
                        tabCatalog_SelectedIndexChanged(tabCatalog, new System.EventArgs());
                        Statistics();
                        if (m_viewSwitchMainTab)
                        {
                            InitMethodEditors();
                            LoadOpCodeCombo();
                        }
                        break;
                    case 1:
                        InitMethodEditors();
                        LoadOpCodeCombo();
                        break;
                }
            }
        }

        #endregion

        #region Event Handler "tabCatalog_SelectedIndexChanged"

        /// <summary>
        /// Uses the same loaded-catalog guard as the main-tab handler. Each sub-tab creates and
        /// binds its editors on the first visit and requeries them on every visit, so rows added
        /// elsewhere, for example by an import, appear when the tab is shown.
        /// </summary>
        private void tabCatalog_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CatalogBase != null && LoadedFrom != 0)
            {
                switch (tabCatalog.SelectedIndex)
                {
                    case 0:         // Katalog verwalten
                        // The catalog editor binds straight to the REHABILITATION table with no
                        // parent or child key, so it lists catalog rows ordered by REHA_SortOrder
                        // rather than rows under the current catalog.
                        if (!editorCatalog.IsInitialized)
                        {
                            // Controls erzeugen
                            editorCatalog.CreateControls(m_catalogCols);
                            editorCatalog.ParentKeyName = null;
                            editorCatalog.ChildKeyName = null;
                            editorCatalog.Bind(CatalogBase, "REHABILITATION", null, "REHA_SortOrder");
                            editorCatalog.IsInitialized = true;
                            // Listen nachfüllen
                            m_catalogCols[4].ListItems = SystemDatabase.CreateTypeSource("CTRYTYPE", true, null);
                            m_catalogCols[5].ListItems = SystemDatabase.CreateTypeSource("LANGTYPE", true, null);
                            m_catalogCols[14].ListItems = SystemDatabase.CreateTypeSource("CURRTYPE", true, null);
                            m_catalogCols[15].ListItems = m_listLengthUnit.Clone<AdvancedItem>();
                            m_catalogCols[8].ListItems = m_maskStyleFlag;
                            m_catalogCols[4].SetComboList();
                            m_catalogCols[5].SetComboList();
                            m_catalogCols[14].SetComboList();
                            m_catalogCols[15].SetComboList();
                            // Column 8 is set up as a bit mask from m_maskStyleFlag instead of a
                            // combo list.
                            m_catalogCols[8].SetBitMask();
                            m_catalogCols[13].Input.SetInputRows(3);
                        }
                        editorCatalog.Requery(null);
                        // Collapsing the bit mask and hiding its button runs after every Requery,
                        // not only after the first setup.
                        if (editorCatalog.IsInitialized)
                        {
                            m_catalogCols[8].Input.ExpandBitMask(false);
                            m_catalogCols[8].Input.HideBitMaskButton();
                        }
                        break;
                    case 1:         // Objektattribute
                        // Stoffklasse
                        if (!editorAttributeMaterial.IsInitialized && m_currentCatalog != null)
                        {
                            // Controls erzeugen
                            editorAttributeMaterial.CreateControls(m_attributeMatCols);
                            // The parent and child key names link REHABATTR rows to the catalog by
                            // matching RA_Rehab_FK against REHA_PK, and the Bind filter keeps only
                            // RA_Type 'MAT'. The three blocks below repeat this pattern with DIA,
                            // SHP and OTH.
                            editorAttributeMaterial.ParentKeyName = "REHA_PK";
                            editorAttributeMaterial.ChildKeyName = "RA_Rehab_FK";
                            editorAttributeMaterial.Bind(CatalogBase, "REHABATTR", "(RA_Type = 'MAT')", "RA_SortOrder");
                            editorAttributeMaterial.IsInitialized = true;
                            // Listen nachfüllen
                            m_attributeMatCols[2].ListItems = m_listFlagType.Clone<AdvancedItem>();
                            m_attributeMatCols[2].SetComboList();
                            m_attributeMatCols[8].ListItems = TableDirList().Clone<AdvancedItem>();
                            m_attributeMatCols[8].SetComboList();
                            m_attributeMatCols[13].Input.NumericOnly = true;
                        }
                        // Requery receives the current catalog row as the parent, so after
                        // switching catalogs, returning to this tab shows the new catalog's
                        // attributes.
                        editorAttributeMaterial.Requery(new DataRow[] { m_currentCatalog });
                        
                        // Nennweite
                        if (!editorAttributeDiameter.IsInitialized && m_currentCatalog != null)
                        {
                            // Controls erzeugen
                            editorAttributeDiameter.CreateControls(m_attributeDiaCols);
                            editorAttributeDiameter.ParentKeyName = "REHA_PK";
                            editorAttributeDiameter.ChildKeyName = "RA_Rehab_FK";
                            editorAttributeDiameter.Bind(CatalogBase, "REHABATTR", "(RA_Type = 'DIA')", "RA_SortOrder");
                            editorAttributeDiameter.IsInitialized = true;
                            // Listen nachfüllen
                            m_attributeDiaCols[2].ListItems = m_listFlagType.Clone<AdvancedItem>();
                            m_attributeDiaCols[2].SetComboList();
                            m_attributeDiaCols[8].ListItems = TableDirList().Clone<AdvancedItem>();
                            m_attributeDiaCols[8].SetComboList();
                            m_attributeDiaCols[13].Input.NumericOnly = true;
                        }
                        editorAttributeDiameter.Requery(new DataRow[] { m_currentCatalog });
                       
                        // Querschnitt
                        if (!editorAttributeShape.IsInitialized && m_currentCatalog != null)
                        {
                            // Controls erzeugen
                            editorAttributeShape.CreateControls(m_attributeShpCols);
                            editorAttributeShape.ParentKeyName = "REHA_PK";
                            editorAttributeShape.ChildKeyName = "RA_Rehab_FK";
                            editorAttributeShape.Bind(CatalogBase, "REHABATTR", "(RA_Type = 'SHP')", "RA_SortOrder");
                            editorAttributeShape.IsInitialized = true;
                            // Listen nachfüllen
                            m_attributeShpCols[2].ListItems = m_listFlagType.Clone<AdvancedItem>();
                            m_attributeShpCols[2].SetComboList();
                            m_attributeShpCols[8].ListItems = TableDirList().Clone<AdvancedItem>();
                            m_attributeShpCols[8].SetComboList();
                            m_attributeShpCols[13].Input.NumericOnly = true;
                        }
                        editorAttributeShape.Requery(new DataRow[] { m_currentCatalog });
                        
                        // Sonstige
                        if (!editorAttributeOther.IsInitialized && m_currentCatalog != null)
                        {
                            // Controls erzeugen
                            editorAttributeOther.CreateControls(m_attributeOthCols);
                            editorAttributeOther.ParentKeyName = "REHA_PK";
                            editorAttributeOther.ChildKeyName = "RA_Rehab_FK";
                            editorAttributeOther.Bind(CatalogBase, "REHABATTR", "(RA_Type = 'OTH')", "RA_SortOrder");
                            editorAttributeOther.IsInitialized = true;
                            // Listen nachfüllen
                            m_attributeOthCols[2].ListItems = m_listFlagType.Clone<AdvancedItem>();
                            m_attributeOthCols[2].SetComboList();
                            m_attributeOthCols[8].ListItems = TableDirList().Clone<AdvancedItem>();
                            m_attributeOthCols[8].SetComboList();
                            m_attributeOthCols[13].Input.NumericOnly = true;
                        }
                        editorAttributeOther.Requery(new DataRow[] { m_currentCatalog });
                        break;
                }
            }
        }

        #endregion

        #region Event Handler "tabLogAndTrash_SelectedIndexChanged"

        private void tabLogAndTrash_SelectedIndexChanged(object sender, System.EventArgs e)
        {
           
        }

        #endregion
                
        #region Methods for "NavigatorTree"

        /// <summary>
        /// Supplies the tree's first level. criteria, orderBy, skip and take are ignored: it always
        /// returns every non-deleted METHODGROUP row of type MG1 or SG1, ordered by MG_Key, so an
        /// imported GAEB root appears here. The DataRow array is returned as object[], and
        /// CurrentTreeDataItem recognises these nodes by their DataRow type.
        /// </summary>
        public object[] TreeTopGroups(string criteria, string orderBy, int skip, int take)
        {
            DataRow[] rows = CatalogBase.Tables["METHODGROUP"].Select("((MG_Type = 'MG1') OR (MG_Type = 'SG1')) AND (MG_Deleted Is Null)", "MG_Key");
            return rows;
        }

        /// <summary>
        /// Supplies the children of one node for levels 2 and deeper. Child groups come first, in
        /// MMX_SortOrder, followed by single methods in MSX_SortOrder. The running sortOrder
        /// numbers both lists in turn, so the final OrderBy keeps groups ahead of single methods.
        /// orderBy, skip and take are ignored.
        /// </summary>
        public object[] TreeSubGroups(string criteria, string orderBy, int skip, int take)
        {
            List<RehabSubGroups> list = new List<RehabSubGroups>();
            // The parent key is the 36 characters after the first single quote in criteria, which
            // is the length of a Guid in hyphenated form. With no quote, IndexOf gives -1 and
            // reading starts at position 0. If fewer than 36 characters remain, Substring throws
            // ArgumentOutOfRangeException.
            object obj = criteria.Substring(criteria.IndexOf('\'') + 1, 36);
            // Links with a non-null Deleted column are skipped, and so are linked rows that are
            // themselves marked deleted.
            DataRow[] metaGroupRows = CatalogBase.Tables["MGMGX"].Select("(MMX_Parent_FK = '" + obj + "') AND (MMX_Deleted Is Null)", "MMX_SortOrder");
            DataRow[] metaSingleRows = CatalogBase.Tables["MGSMX"].Select("(MSX_MethodGroup_FK = '" + obj + "') AND (MSX_Deleted Is Null)", "MSX_SortOrder");
            int sortOrder = 1;
            string sText;
            foreach (DataRow row in metaGroupRows)
            {
                foreach (DataRow subRow in CatalogBase.Tables["METHODGROUP"].Select("(MG_PK = '" + row["MMX_Child_FK"].ToString() + "') AND (MG_Deleted Is Null)"))
                {
                    // The cast needs MG_PK to hold a Guid. MG_Type becomes Type, which the tree
                    // uses for the icon and CurrentTreeDataItem uses for the level.
                    list.Add(new RehabSubGroups() { PrimaryKey = (Guid)subRow["MG_PK"], Type = subRow["MG_Type"].ToString(), Text = subRow["MG_Key"].ToString(), SortOrder = sortOrder++ });
                }
            }
            foreach (DataRow row in metaSingleRows)
            {
                foreach (DataRow subRow in CatalogBase.Tables["SINGLEMETHOD"].Select("(SM_PK = '" + row["MSX_SingleMethod_FK"].ToString() + "') AND (SM_Deleted Is Null)"))
                {
                    // A single method that has an evaluation group is shown as key plus group in
                    // parentheses; for example, key "Pipe" with group "A" gives "Pipe (A)".
                    if (!string.IsNullOrEmpty(subRow["SM_EvalGroup"].ToString()))
                    {
                        sText = subRow["SM_Key"].ToString() + " (" + subRow["SM_EvalGroup"].ToString() + ")";
                    }
                    else sText = subRow["SM_Key"].ToString();
                    list.Add(new RehabSubGroups() { PrimaryKey = (Guid)subRow["SM_PK"], Type = subRow["SM_Type"].ToString(), Text = sText, SortOrder = sortOrder++ });
                }
            }
            {
                object[] array = list.OrderBy(r => r.SortOrder).ToArray();
                return array;
            }
        } 

        #endregion

        #region Initialize Navigator Tree

        /// <summary>
        /// Connects methodTree to this control as its source object, presets it against
        /// SystemDatabase, and builds m_methodTreeDepth levels.
        /// </summary>
        public void InitializeTree()
        {
         
            // SourceObject must be this control, because the deeper levels built below look up
            // their MethodName on it.
            methodTree.SourceObject = this;
            methodTree.SystemDatabase = SystemDatabase;
            methodTree.UserDatabase = null;
            methodTree.MetaDatabase = null;
            methodTree.BeforePreset("");
            methodTree.Preset(SystemDatabase, false);
            methodTree.AfterPreset();
            // The first two level definitions come from NavigatorTreeToolBox for the database type
            // and are used unchanged apart from the colour list. This needs at least two
            // definitions and an m_methodTreeDepth of at least 2; otherwise the indexing below
            // throws IndexOutOfRangeException.
            NavigatorTreeDataSource[] neededLevels= NavigatorTreeToolBox .ModelRehabMethods(SystemDatabase.GetDatabaseType());
            if (neededLevels.Length>0)
            {
                neededLevels[0].ColorList = m_colorList;
       
            }
            if (neededLevels.Length > 1)
            {
                neededLevels[1].ColorList = m_colorList;
            } 
            // Create all Levels of the Tree
            NavigatorTreeDataSource[] levels = new NavigatorTreeDataSource[m_methodTreeDepth];
            levels[0] = neededLevels[0];
            levels[1] = neededLevels[1];
            // Each deeper level calls TreeSubGroups by name and reads the PrimaryKey, Text and
            // Type properties of the RehabSubGroups objects it returns. NextLevel chains each
            // level to the one after it.
            for (int i = 2; i < levels.Length; i++)
            {
                NavigatorTreeDataSource source = new NavigatorTreeDataSource()
                {
                    Level = i,
                    Name = "Group" + i.ToString(),
                    KeyFieldName = "PrimaryKey",
                    TextFieldName = "Text",
                    IconFieldName = "Type",
                    Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular),
                    ImageList = global::ValvaRia.SharedResources.Resources.TYPE_Methods_16x16,
                    ColorList = m_colorList,
                    Visible = true,
                    DataSourceType = WCSchemaType.SourceObject,
                    MethodName = "TreeSubGroups",
                    OrderFieldName = "Text",
                    ParentKeyField = "PrimaryKey",
                    ChildFieldName = "*",
                    NextLevel = i + 1
                };
                levels[i] = source;
            }
            methodTree.Levels = levels;
        }

        /// <summary>
        /// Get the selected Item out of the treeview
        /// </summary>
        private void CurrentTreeDataItem(NavigatorTreeNode node)
        {
            // Before the selection changes, the previously selected item is passed to its editor
            // update: UpdateMethodGroupEditor for types starting with MG or SG, and
            // UpdateSingleMethodEditor for all other types. Only after that is
            // m_currentTreeDataItem cleared and refilled for the new node.
            if (m_currentTreeDataItem.Node != null && m_currentTreeDataItem.DataKey != null)
            {
                if (m_currentTreeDataItem.DataType.StartsWith("MG") || m_currentTreeDataItem.DataType.StartsWith("SG"))
                {
                    UpdateMethodGroupEditor((Guid)m_currentTreeDataItem.DataKey, m_currentTreeDataItem.Node);
                }
                else
                {
                    UpdateSingleMethodEditor((Guid)m_currentTreeDataItem.DataKey, m_currentTreeDataItem.Node);
                }
            }
            m_currentTreeDataItem.Node = node;
            m_currentTreeDataItem.DataKey = null;
            m_currentTreeDataItem.DataType = null;
            m_currentTreeDataItem.DataText = null;
            m_currentTreeDataItem.DataLevel = 0;
            // DataRow nodes come from TreeTopGroups and get level 1. RehabSubGroups nodes come
            // from TreeSubGroups and get level 3 when their type starts with SM, otherwise level
            // 2; an imported MGX gives 2 and an SM1 gives 3. A null node or any other item type
            // leaves the level at 0 and the key null, so the next call skips the update step.
            if (node != null && node.DataItem != null)
            {
                if (node.DataItem.GetType() == typeof(DataRow))
                {
                    DataRow row = (DataRow)node.DataItem;
                    m_currentTreeDataItem.DataKey = new Guid(row["MG_PK"].ToString());
                    m_currentTreeDataItem.DataType = row["MG_Type"].ToString();
                    m_currentTreeDataItem.DataText = row["MG_Key"].ToString();
                    m_currentTreeDataItem.DataLevel = 1;
                }
                else if (node.DataItem.GetType() == typeof(RehabSubGroups))
                {
                    RehabSubGroups subGroup = (RehabSubGroups)node.DataItem;
                    m_currentTreeDataItem.DataKey = subGroup.PrimaryKey;
                    m_currentTreeDataItem.DataType = subGroup.Type;
                    if (m_currentTreeDataItem.DataType.StartsWith("SM"))
                    {
                        m_currentTreeDataItem.DataLevel = 3;
                    }
                    else m_currentTreeDataItem.DataLevel = 2;
                    m_currentTreeDataItem.DataText = subGroup.Text;
                }
            }
        }

        #endregion

        #region Method "TreeButtonHandler()"

        /// <summary>
        /// 0: no selection
        /// 1: group row selected
        /// 2: method row selected
        /// 3: single method row selected
        /// </summary>
        private void TreeButtonHandler(int dataLevel)
        {
            // Levels 1 and 2 enable the same commands. Level 3 turns off creating and adding but
            // allows copying the method text. Any other value, including 0, leaves only item 0,
            // toolButtonTreeNew1 and item 4 enabled, and turns delete off.
            switch (dataLevel)
            {
                case 1:     // Group selected
                    contextMenuTree.Items[0].Enabled = contextMenuTree.Items[1].Enabled = contextMenuTree.Items[2].Enabled = true;
                    contextMenuTree.Items[4].Enabled = contextMenuTree.Items[5].Enabled = true;
                    toolButtonTreeNew1.Enabled = toolButtonTreeNew2.Enabled = toolButtonTreeNew3.Enabled = true;
                    contextMenuTree.Items[7].Enabled = contextMenuTree.Items[8].Enabled = true;
                    toolButtonTreeAdd2.Enabled = toolButtonTreeAdd3.Enabled = true;
                    contextMenuTree.Items[10].Enabled = false;  // Methodentext kopieren
                    contextMenuTree.Items[11].Enabled = true;  // Methodentext einfügen
                    toolButtonTreeDelete.Enabled = true;
                    break;
                case 2:     // Method selected
                    contextMenuTree.Items[0].Enabled = contextMenuTree.Items[1].Enabled = contextMenuTree.Items[2].Enabled = true;
                    contextMenuTree.Items[4].Enabled = contextMenuTree.Items[5].Enabled = true;
                    toolButtonTreeNew1.Enabled = toolButtonTreeNew2.Enabled = toolButtonTreeNew3.Enabled = true;
                    contextMenuTree.Items[7].Enabled = contextMenuTree.Items[8].Enabled = true;
                    toolButtonTreeAdd2.Enabled = toolButtonTreeAdd3.Enabled = true;
                    contextMenuTree.Items[10].Enabled = false;  
                    contextMenuTree.Items[11].Enabled = true;  
                    toolButtonTreeDelete.Enabled = true;
                    break;
                case 3:     // Single-method selected
                    contextMenuTree.Items[0].Enabled = contextMenuTree.Items[1].Enabled = contextMenuTree.Items[2].Enabled = false;
                    contextMenuTree.Items[4].Enabled = contextMenuTree.Items[5].Enabled = false;
                    toolButtonTreeNew1.Enabled = toolButtonTreeNew2.Enabled = toolButtonTreeNew3.Enabled = false;
                    contextMenuTree.Items[7].Enabled = contextMenuTree.Items[8].Enabled = false;
                    toolButtonTreeAdd2.Enabled = toolButtonTreeAdd3.Enabled = false;
                    contextMenuTree.Items[10].Enabled = true;  
                    contextMenuTree.Items[11].Enabled = true;  
                    toolButtonTreeDelete.Enabled = true;
                    break;
                default:    // no selection
                    contextMenuTree.Items[0].Enabled = toolButtonTreeNew1.Enabled = true;
                    contextMenuTree.Items[1].Enabled = contextMenuTree.Items[2].Enabled = false;
                    toolButtonTreeNew2.Enabled = toolButtonTreeNew3.Enabled = false;
                    contextMenuTree.Items[4].Enabled = true;
                    contextMenuTree.Items[5].Enabled = false;
                    contextMenuTree.Items[7].Enabled = false;
                    contextMenuTree.Items[8].Enabled = false;
                    toolButtonTreeAdd2.Enabled = toolButtonTreeAdd3.Enabled = false;
                    contextMenuTree.Items[10].Enabled = false; 
                    contextMenuTree.Items[11].Enabled = false;  
                    toolButtonTreeDelete.Enabled = false;
                    break;
            }
            // These lines run after every case and override it: Add2 and Add3 always end up
            // hidden, and items 7 and 8 always end up disabled.
            toolButtonTreeAdd2.Visible =toolButtonTreeAdd3.Visible= false;
            contextMenuTree.Items[7].Enabled = false;
            contextMenuTree.Items[8].Enabled =false;
        }

        #endregion

        #region Event Handler "methodTree_DataNodeSelected()"

        /// <summary>
        /// CurrentTreeDataItem must run first, because it hands the old item to its editor and sets
        /// the level used below. Groups at levels 1 and 2 show panel 1, and single methods at level
        /// 3 show panel 2. Level 0 leaves the panel unchanged, and the commands fall back to the
        /// no-selection state.
        /// </summary>
        private void methodTree_DataNodeSelected(object sender, NavigatorTreeEventArgs e)
        {
            CurrentTreeDataItem(e.Node);
            switch (m_currentTreeDataItem.DataLevel)
            {
                case 1:
                    SwitchMethodsPanel(1, m_currentTreeDataItem.DataKey);
                    break;
                case 2:
                    SwitchMethodsPanel(1, m_currentTreeDataItem.DataKey);
                    break;
                case 3:
                    SwitchMethodsPanel(2, m_currentTreeDataItem.DataKey);
                    break;
            }
            TreeButtonHandler(m_currentTreeDataItem.DataLevel);
        }

        #endregion
    }
}
