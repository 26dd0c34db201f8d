/*
 * Builds a flat list of Methods rows, shown in an editable grid, from one of two sources: a method
 * catalog (an XML DataSet loaded into a MetaBase) or a GAEB 90 file (.D8 text or .X8 XML). Catalog
 * groups are walked recursively from their top-level groups. Each row carries a Guid key and an
 * underscore-joined full key made of its group chain. Grid edits to process, color and length
 * spread to every row whose position or full key starts with the active row's. Edits go back into
 * the DataSet through SaveAs or into the GAEB objects through SaveGAEB. LoadCatalogFile must run
 * before AddNewItem or SaveAs, and LoadGAEBFile followed by ShowGAEBMethods must run before
 * SaveGAEB.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Core;
using static TORLATIX.Core.Translation;
using static TORLATIX.Core.CoreLib;
using TORLATIX.ValvaRia.CONTENT_EDITORS;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.WinController;
using Infragistics.Shared;
using TORLATIX.ValvaRia.UI;
using static TORLATIX.Core.BaseConfig;
using System.Text.RegularExpressions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.XML;
using TORLATIX.ValvaRia.CONTENT_EDITORS.Grids;
using static Infragistics.Win.UltraWinGrid.UltraGridAction;
using TORLATIX.ValvaRia.PLUG_IN;
using TORLATIX.Core.UI.Panels;
using static TORLATIX.Core.UI.MessageDialogs.VXMessageBox;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.APPS.GAEB;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Database.GAEB;

namespace TORLATIX.ValvaRia.APPS.GAEB
{
  public partial class WorkOrderControl : UserControl
  {
		#region Methoden

    #region private
    /// <summary>
    /// Appends a group row, then its single methods, then recursively its child groups, so
    /// m_methodList is in depth-first order. A root's full key is its MG_PK, and each child appends
    /// "_" plus its own key. For root A, child group B and method S, the full keys are "A", "A_B"
    /// and "A_B_S". Root rows show "*" as their position.
    /// </summary>
    private void ProcessNode(DataRow node, bool isRoot = false, string parentFullKey = "")
    {
      // Loading catalog rows into the list already marks the control as possibly modified.
      m_perhapsModified = true;
      string fullKeyNode = parentFullKey.Equals(string.Empty) ? 
        node["MG_PK"].ToString() : parentFullKey + "_" + node["MG_PK"].ToString();

      // The full-key check lets a second pass over an already loaded group add only rows that are
      // new; AddNewAdditionalItem depends on this.
      if (!m_methodList.Any(t => t.M_FullKey == fullKeyNode))
      {
        m_methodList.Add(new Methods
        {
          M_Key = (Guid)node["MG_PK"],
          M_FullKey = fullKeyNode,
          M_Position = !isRoot ? node["MG_Position"]?.ToString() ?? "" : "*",
          M_Method = node["MG_Text1"]?.ToString() ?? ""
        });
      }

      // MGSMX links groups to single methods; the links are read in MSX_SortOrder so the grid
      // shows methods in catalog order.
      DataRow[] methodNodes = m_catalogBase.Tables["MGSMX"].Select(
        "MSX_MethodGroup_FK = '" + node["MG_PK"]?.ToString() + "'", "MSX_SortOrder");
      foreach (var methodNode in methodNodes)
      {
        // Links whose method is missing or marked deleted produce no row.
        DataRow method = m_catalogBase.Tables["SINGLEMETHOD"].Select("(SM_PK = '" +
          methodNode["MSX_SingleMethod_FK"]?.ToString() + "') AND (SM_Deleted Is Null)").FirstOrDefault();
        if (method != null)
        {
          // A default length of "0" means no length. A recognised length-type code then replaces
          // any numeric default: SM_DefaultLength 2.5 with SM_LengthType "wl" yields "WL".
          string methodLength = method["SM_DefaultLength"]?.ToString() ?? "";
          if (methodLength == "0")
          {
            methodLength = null;
          }
          string methodLengthType = (method["SM_LengthType"]?.ToString() ?? "").ToUpper();
          if (methodLengthType == "PL" || methodLengthType == "SL" || methodLengthType == "WL" || methodLengthType == "SR" || methodLengthType == "JR")
          {
            methodLength = (method["SM_LengthType"]?.ToString() ?? "").ToUpper();
          }

          // A method's full key is its group's full key plus "_" and SM_PK, so the same method
          // linked under two groups gives two distinct rows.
          string fullKeySingleMethod = fullKeyNode + "_" + method["SM_PK"]?.ToString();
          if (!m_methodList.Any(t => t.M_FullKey == fullKeySingleMethod))
          {
            // DBNull quantity and price become null, and a DBNull governing-position flag reads as
            // false.
            m_methodList.Add(new Methods
            {
              M_Key = (Guid)method["SM_PK"],
              M_FullKey = fullKeySingleMethod,
              M_Position = method["SM_Position"]?.ToString() ?? "",
              M_Method = method["SM_Key"]?.ToString() ?? "",
              M_Process = method["SM_WorkProc"]?.ToString() ?? "",
              M_Color = ToColor(method["SM_Color"]),
              M_Length = methodLength,
              M_Quantity = method["SM_Quantity1"] != DBNull.Value ? (decimal?)method["SM_Quantity1"] : null,
              M_Unit = method["SM_Unit"]?.ToString() ?? "",
              M_Price = method["SM_Price1"] != DBNull.Value ? (decimal?)method["SM_Price1"] : null,
              M_GoverningPosition = (method["SM_GoverningPosition"] != DBNull.Value) && (bool)method["SM_GoverningPosition"]
            });
          }
        }
      }
      // Child groups come from the MGMGX parent links in MMX_SortOrder; deleted children and their
      // subtrees are skipped.
      DataRow[] xNodes = m_catalogBase.Tables["MGMGX"].Select(
        "MMX_Parent_FK = '" + node["MG_PK"]?.ToString() + "'", "MMX_SortOrder");
      foreach (var xNode in xNodes)
      {
        DataRow groupNode = m_catalogBase.Tables["METHODGROUP"].Select("(MG_PK = '" +
          xNode["MMX_Child_FK"]?.ToString() + "') AND (MG_Deleted Is Null)").FirstOrDefault();
        if (groupNode != null)
        {
          ProcessNode(groupNode, false, fullKeyNode);
        }
      }
    }

    /// <summary>
    /// Copies grid values back into the GAEB objects. It walks the grid rows by index in the same
    /// order ShowGAEBMethods added them: each LV row, then that LV's positions. The Guid check on
    /// each row keeps values from being written to a node whose row sits at a different index.
    /// </summary>
    private void UpdateGAEBFromGrid()
    {
      try
      {
        // countRow advances for every node even when the key check fails, so later nodes still
        // line up with their original rows.
        int countRow = 0;
        foreach (GAEB90.Los groupNode in m_gaeb90.LosList)
        {
          foreach (GAEB90.LV methodNode in groupNode.LvList)
          {
            UltraGridRow row = ultraGridMethods.Rows[countRow++];
            if (row != null && (Guid)row.Cells["M_Key"].Value == methodNode.Key)
            {
              methodNode.Title = Convert.ToString(row.Cells["M_Method"].Value);
              methodNode.Process = Convert.ToString(row.Cells["M_Process"].Value);
              // A null color cell leaves the node's existing color unchanged.
              if (row.Cells["M_Color"].Value != null)
              {
                methodNode.Color = (Color)row.Cells["M_Color"].Value;
              }
              methodNode.Length = Convert.ToString(row.Cells["M_Length"].Value);
              methodNode.WorkReport = Convert.ToBoolean(row.Cells["M_GoverningPosition"].Value);
            }
            foreach (GAEB90.Position posNode in methodNode.PosList)
            {
              row = ultraGridMethods.Rows[countRow++];
              if (row != null && (Guid)row.Cells["M_Key"].Value == posNode.Key)
              {
                posNode.ShortText = Convert.ToString(row.Cells["M_Method"].Value);
                posNode.Process = Convert.ToString(row.Cells["M_Process"].Value);
                if (row.Cells["M_Color"].Value != null)
                {
                  posNode.Color = (Color)row.Cells["M_Color"].Value;
                }
                posNode.Length = Convert.ToString(row.Cells["M_Length"].Value);
                // The quantity is stored in the position's first subset. If none exists, a subset
                // with a new Guid is created, along with the list if needed. A null quantity
                // leaves the subsets untouched.
                if (row.Cells["M_Quantity"].Value != null)
                {
                  GAEB90.Subset subceNode = posNode.SubsetList?.FirstOrDefault();
                  if (subceNode == null)
                  {
                    subceNode = new GAEB90.Subset { Key = Guid.NewGuid() };
                    if (posNode.SubsetList == null)
                      posNode.SubsetList = new List<GAEB90.Subset>();
                    posNode.SubsetList.Add(subceNode);
                  }
                  subceNode.Quantity = (decimal?)row.Cells["M_Quantity"].Value;
                }
                posNode.Unit = Convert.ToString(row.Cells["M_Unit"].Value);
                // A null price keeps the position's current price.
                if (row.Cells["M_Price"].Value != null)
                {
                  posNode.Price = (decimal?)row.Cells["M_Price"].Value;
                }
                posNode.WorkReport = Convert.ToBoolean(row.Cells["M_GoverningPosition"].Value);
              }
            }
          }
        }
      }
      catch(Exception e)
      {
        // Exceptions pass up to SaveGAEB, which shows them in a message box.
        throw e;
      }
    }

    /// <summary>
    /// Writes each grid row back to the DataSet. A row's key is looked up first in METHODGROUP and
    /// then in SINGLEMETHOD. Group rows update only their text and color; method rows update every
    /// editable field.
    /// </summary>
    private void UpdateCatalogFromGrid()
    {
      try
      {
        foreach (UltraGridRow row in ultraGridMethods.Rows)
        {
          Guid smKey = (Guid)row.Cells["M_Key"].Value;

          DataRow groupRow = m_catalogBase.Tables["METHODGROUP"].Select(
            "MG_PK = '" + smKey + "'").FirstOrDefault();
          if (groupRow != null)
          {
            // A group row whose method text is "*" keeps its stored text and color.
            if ((row.Cells["M_Method"].Value?.ToString() ?? "") != "*")
            {
              groupRow["MG_Text1"] = row.Cells["M_Method"].Value;
              // A color that converts to null or to integer 0 is stored as DBNull, mirroring
              // ToColor, which reads null or 0 back as Color.Empty.
              var rowColor = FromColor(row.Cells["M_Color"].Value);
              groupRow["MG_Color"] = (rowColor == null || rowColor.ToInt() == 0) ? DBNull.Value : rowColor;
            }
          }
          else
          {
            DataRow methodRow = m_catalogBase.Tables["SINGLEMETHOD"].Select(
            "SM_PK = '" + smKey + "'").FirstOrDefault();
            if (methodRow != null)
            {
              // The edited text goes into both SM_Key and SM_Text2. ProcessNode displays SM_Key,
              // so the edit shows on the next load.
              methodRow["SM_Key"] = row.Cells["M_Method"].Value;
              methodRow["SM_Text2"] = row.Cells["M_Method"].Value;
              methodRow["SM_WorkProc"] = row.Cells["M_Process"].Value;
              var rowColor = FromColor(row.Cells["M_Color"].Value);
              methodRow["SM_Color"] = (rowColor == null || rowColor.ToInt() == 0) ? DBNull.Value : rowColor;
              
              // This reverses the mapping in ProcessNode. A length-type code such as "wl" goes
              // into SM_LengthType as typed and clears the default length. Any other text clears
              // the type and is stored as a number, so "3.25" becomes 3.25 via ToDecimal(4). Empty
              // text or "0" stores DBNull.
              string methodLength = row.Cells["M_Length"].Value?.ToString() ?? "";
              string methodLengthType = methodLength.ToUpper();
              if (methodLengthType == "PL" || methodLengthType == "SL" || methodLengthType == "WL" || 
                methodLengthType == "SR" || methodLengthType == "JR")
              {
                methodRow["SM_WholeLength"] = false;
                methodRow["SM_LengthType"] = methodLength;
                methodRow["SM_DefaultLength"] = DBNull.Value;
              }
              else
              {
                methodRow["SM_WholeLength"] = false;
                methodRow["SM_LengthType"] = DBNull.Value;
                if (string.IsNullOrEmpty(methodLength) || (methodLength == "0"))
                {
                  methodRow["SM_DefaultLength"] = DBNull.Value;
                }
                else
                {
                  methodRow["SM_DefaultLength"] = methodLength.ToDecimal(4);
                }
              }
              // A null quantity becomes DBNull; unit, price and the work-report flag are copied
              // unchanged.
              methodRow["SM_Quantity1"] = row.Cells["M_Quantity"].Value ?? DBNull.Value;
              methodRow["SM_Unit"] = row.Cells["M_Unit"].Value;
              methodRow["SM_Price1"] = row.Cells["M_Price"].Value;
              methodRow["SM_GoverningPosition"] = row.Cells["M_GoverningPosition"].Value;
            }
          }
        }
        // Commits all row changes so the DataSet holds no pending edits after the copy.
        m_catalogBase.AcceptChanges();
      }
      catch (Exception e)
      {
        throw e;
      }
    }

    /// <summary>
    /// Rebuilds the process drop-down. It prefers the work processes in the current project's meta
    /// database and uses the global meta database only when the project gives none. Any exception
    /// leaves the column without a list.
    /// </summary>
    private void CreateProcessList()
    {
      try
      {
        string key = "M_Process_ValueList";
        if (ultraGridMethods.DisplayLayout.ValueLists.Exists(key))
        {
          ultraGridMethods.DisplayLayout.ValueLists.Remove(key);
        }

        List<AdvancedItem> listProc = null;
        if (m_userDatabase != null)
        {
          Project prj = m_userDatabase.CurrentProject();
          if (prj.IsValid())
          {
            // Opens a separate MetaDatabase on the project's meta connection under the "WCMETA"
            // name in order to read its work processes.
            MetaDatabase meta = new MetaDatabase(new TORLATIX.Data.DataConnector(new TORLATIX.Data.DataConnector(prj.GetMetaConnection()), "WCMETA", true), false);
            listProc = meta.WORKPROCS("", "", 0, 0).Select(r => new AdvancedItem(new string[] { r.WP_Key }, r.WP_Key)).ToList();
          }
        }
        if (m_globalMetaDatabase != null)
        {
          if (listProc == null || listProc.Count <= 0)
          {
            listProc = m_globalMetaDatabase.WORKPROCS("", "", 0, 0).Select(r => new AdvancedItem(new string[] { r.WP_Key }, r.WP_Key)).ToList();
          }
        }
        // When neither database supplied a list, listProc is null and CreateValueList leaves the
        // column unchanged.
        CreateValueList("M_Process", listProc);
      }
      catch { }
    }

    /// <summary>
    /// Creates or replaces the value list named "&lt;field&gt;_ValueList" and attaches it to the
    /// column. Removing an existing list first lets this run on every Load without a duplicate-key
    /// failure. An empty field name or a null list does nothing.
    /// </summary>
    private void CreateValueList(string forField, List<AdvancedItem> forList)
    {
      if (!string.IsNullOrEmpty(forField) && forList != null)
      {
        string key = forField + "_ValueList";
        if (ultraGridMethods.DisplayLayout.ValueLists.Exists(key))
        {
          ultraGridMethods.DisplayLayout.ValueLists.Remove(key);
        }

        Infragistics.Win.ValueList valueList = ultraGridMethods.DisplayLayout.ValueLists.Add(key);
        foreach (AdvancedItem li in forList)
        {
          // Each item's Value is what the cell stores, and its Display is what the user sees.
          valueList.ValueListItems.Add(li.Value, li.Display);
        }
        this.ultraGridMethods.DisplayLayout.Bands[0].Columns[forField].ValueList = valueList;
      }
    }

    /// <summary>
    /// When an item is picked from the Process or Length drop-down, it is copied to every row in
    /// the active row's subtree. Rows match by position prefix: active position "01.02" matches
    /// "01.02.0003". Root rows ("*") and rows without a position match by full key instead, so a
    /// root covers its whole group tree.
    /// </summary>
    private void ultraGridMethods_CellListSelect(object sender, CellEventArgs e)
    {
      try
      {
        if (e.Cell.Column.ValueList != null)
        {
          int index = e.Cell.Column.ValueList.SelectedItemIndex;
          // The prefix comes from the active row rather than e.Cell.Row.
          string fullKeyNode = ultraGridMethods.ActiveRow.Cells["M_Position"].Value?.ToString() ?? "";
          string field = "M_Position";
          if (fullKeyNode.Equals(string.Empty) || fullKeyNode.Equals("*"))
          {
            fullKeyNode = ultraGridMethods.ActiveRow.Cells["M_FullKey"].Value?.ToString() ?? "";
            field = "M_FullKey";
          }

          if (e.Cell.Column.Key == "M_Process")
          {
            string value = e.Cell.Column.ValueList.GetValue(index)?.ToString() ?? "";
            foreach (UltraGridRow row in ultraGridMethods.Rows)
            {
              if ((row.Cells[field].Value?.ToString() ?? "").StartsWith(fullKeyNode))
              {
                var cell = row.Cells["M_Process"];
                cell.Value = value;
                // Calling CellChange for each updated cell lets a process pick also set that row's
                // color from the work-process table.
                ultraGridMethods_CellChange(sender, new CellEventArgs(cell));
              }
            }
          }
          else if (e.Cell.Column.Key == "M_Length")
          {
            string value = e.Cell.Column.ValueList.GetValue(index)?.ToString() ?? "";
            foreach (UltraGridRow row in ultraGridMethods.Rows)
            {
              if ((row.Cells[field].Value?.ToString() ?? "").StartsWith(fullKeyNode))
              {
                var cell = row.Cells["M_Length"];
                cell.Value = value;
                ultraGridMethods_CellChange(sender, new CellEventArgs(cell));
              }
            }
          }
        }
      }
      catch { }
    }

    /// <summary>
    /// Handles direct edits and uses the same subtree prefix rule as CellListSelect. If the active
    /// row has neither a position nor a full key, the prefix is empty and every row matches.
    /// Exceptions, including a missing global meta database, are swallowed, so a failed lookup only
    /// skips the remaining updates.
    /// </summary>
    private void ultraGridMethods_CellChange(object sender, CellEventArgs e)
    {
      try
      {
        string fullKeyNode = ultraGridMethods.ActiveRow.Cells["M_Position"].Value?.ToString() ?? "";
        string field = "M_Position";
        if (fullKeyNode.Equals(string.Empty) || fullKeyNode.Equals("*"))
        {
          fullKeyNode = ultraGridMethods.ActiveRow.Cells["M_FullKey"].Value?.ToString() ?? "";
          field = "M_FullKey";
        }

        // The color is read from the cell text through ToColor; any conversion exception becomes
        // Color.Empty, which is then set on every matching row.
        if (e.Cell.Column.Key == "M_Color")
        {
          Color color;
          try
          {
            // ToColor treats null or 0 as Color.Empty, so a cleared color cell also clears the
            // subtree.
            color = ToColor(e.Cell.Text);
          }
          catch
          {
            color = Color.Empty;
          }
          foreach (UltraGridRow row in ultraGridMethods.Rows)
          {
            if ((row.Cells[field].Value?.ToString() ?? "").StartsWith(fullKeyNode))
            {
              row.Cells["M_Color"].Value = color;
            }
          }
        }
        else if (e.Cell.Column.Key == "M_Length")
        {
          // Only free-typed lengths are spread here, when the combo's selected index is -1; picks
          // from the list are spread by CellListSelect.
          if (e.Cell.EditorResolved != null && ((EditorWithCombo)e.Cell.EditorResolved).SelectedIndex == -1)
          {
            string value = e.Cell.Text ?? "";
            foreach (UltraGridRow row in ultraGridMethods.Rows)
            {
              if ((row.Cells[field].Value?.ToString() ?? "").StartsWith(fullKeyNode))
              {
                row.Cells["M_Length"].Value = value;
              }
            }
          }
        }
        // Clearing the process text clears the process in the whole subtree. A non-empty process
        // only sets the color of the edited row.
        if (e.Cell.Column.Key == "M_Process")
        {
          if (e.Cell.Text.Equals(string.Empty))
          {
            foreach (UltraGridRow row in ultraGridMethods.Rows)
            {
              if ((row.Cells[field].Value?.ToString() ?? "").StartsWith(fullKeyNode))
              {
                row.Cells["M_Process"].Value = null;
              }
            }
          }
          else
          {
            // The work-process color is read from the global meta database even when the drop-down
            // was filled from the project database.
            var color = m_globalMetaDatabase.Entity.WORKPROC
              .FirstOrDefault(t => t.WP_Key == e.Cell.Text)
              ?.WP_Color;
            if (color != null)
            {
              // WP_Color holds an OLE color integer, which ColorTranslator.FromOle turns into a
              // Color.
              e.Cell.Row.Cells["M_Color"].Value = ColorTranslator.FromOle((int)color);
            }
          }
        }
      }
      catch { }
    }

    #endregion

    #region public

    /// <summary>
    /// Chooses the parser from the file name, case-insensitively: ".D8" selects the text import and
    /// ".X8" the XML import. The import methods return true on failure, hence the negation. Any
    /// other name returns false and leaves m_gaeb90 as it was.
    /// </summary>
    public bool LoadGAEBFile(string gaebFile)
    {
      bool result = false;
      if (gaebFile.ContainsCaseLess(".D8"))
      {
        m_gaeb90 = new GAEB90();
        m_gaeb90.ProtocolPath = m_protocolPath;
        result = !m_gaeb90.ImportText(gaebFile);
      }
      else if (gaebFile.ContainsCaseLess(".X8"))
      {
        m_gaeb90 = new GAEB90();
        m_gaeb90.ProtocolPath = m_protocolPath;
        result = !m_gaeb90.ImportXML(gaebFile);
      }
      // m_fromCatalog is reset on every call, even when no parser was chosen.
      m_fromCatalog = false;
      if (result && m_gaeb90 != null)
      {
        m_errorLogger = m_gaeb90.ErrorLogger;
        m_processLogger = m_gaeb90.ProcessLogger;
      }
      return result;
    }

    /// <summary>
    /// Loads a catalog XML file against the WCMETA.xsd schema and fills the grid list from it. Any
    /// error, including a missing file, is shown in a message box and returns false.
    /// </summary>
    public bool LoadCatalogFile(string catalogFile)
    {
      bool result = false;
      try
      {
        if (!File.Exists(catalogFile))
        {
          throw new Exception("Catalog file [" + catalogFile + "] does not exist!");
        }
        // Each call creates a fresh MetaBase, so AddNewItem and SaveAs work on the most recently
        // loaded catalog.
        m_catalogBase = new MetaBase();
        m_catalogBase.CatalogPath = Path.Combine(m_catalogPath, "MethodCatalogs");
        m_catalogBase.SchemaPath = m_schemaPath;
        m_catalogBase.DefaultSchema = "WCMETA.xsd";
        m_catalogBase.DisableEmptyRows = true;
        m_catalogBase.LoadSchema();
        m_catalogBase.ReadXml(catalogFile);

        // A catalog without a REHABILITATION row fails here and is reported through the message
        // box.
        var catalogRehabPk = (Guid)m_catalogBase.Tables["REHABILITATION"].Rows[0]["REHA_PK"];
        // Root groups are the non-deleted groups of type MG1 or SG1, taken in MG_Key order;
        // everything else is reached through ProcessNode's recursion.
        DataRow[] groupNodes = m_catalogBase.Tables["METHODGROUP"]
          .Select("((MG_Type = 'MG1') OR (MG_Type = 'SG1')) AND (MG_Deleted Is Null)", "MG_Key");
        if (groupNodes != null && groupNodes.Length > 0)
        {
          foreach (DataRow groupNode in groupNodes)
          {
            ProcessNode(groupNode, true);
          }
        }
        // Both flags are set only after every root has been processed without an exception.
        m_fromCatalog = result = true;
      }
      catch (Exception e)
      {
        VXMessageBox.Show(e.Message, m_title, MessageBoxButtons.OK, MessageBoxIcon.Hand, null);
      }
      return result;
    }

    /// <summary>
    /// Adds one new single method to the group at MG_Level -98, creating that group on first use.
    /// The new group takes the next position after the level-3 group with the highest MG_Position
    /// string. The catalog therefore needs at least one level-3 group with a numeric last position
    /// segment and an MGMGX parent link.
    /// </summary>
    public void AddNewItem()
    {
      DataTable methodGroupDT = m_catalogBase.Tables["METHODGROUP"];

      DataRow rowAdditionalItemsGroup = methodGroupDT.AsEnumerable().FirstOrDefault(t => t.Field<int?>("MG_Level") == -98);
      if (rowAdditionalItemsGroup == null)
      {
        // The ordering compares positions as strings, so equal-width segments are required for the
        // highest position to be found.
        DataRow lastGroup = methodGroupDT.AsEnumerable()
          .Where(t => t.Field<int?>("MG_Level") == 3)
          .OrderByDescending(t => t.Field<string>("MG_Position")).FirstOrDefault();

        // A null sort order on the last group gives 98 + 1 = 99.
        int sortorder = (lastGroup.Field<int?>("MG_SortOrder") ?? 98) + 1;

        // Only the last segment is incremented, keeping its width: "02.05" becomes "02.06" and
        // "3.09" becomes "3.10".
        string[] part = lastGroup.Field<string>("MG_Position").Split('.');
        string mask = new string('0', part[part.Length - 1].Length);
        part[part.Length - 1] = (int.Parse(part[part.Length - 1]) + 1).ToString(mask);
        string position = string.Join(".", part);

        string cap = Txt(CLASS_NAME, "AddNewItem_Title", "Additional Rehab Items");
        var rehaPk = m_catalogBase.Tables["REHABILITATION"].Rows[0].Field<Guid>("REHA_PK");
        var mgPk = Guid.NewGuid();

        rowAdditionalItemsGroup = methodGroupDT.NewRow();
        rowAdditionalItemsGroup.SetField("MG_PK", mgPk);
        rowAdditionalItemsGroup.SetField("MG_Rehab_FK", rehaPk);
        rowAdditionalItemsGroup.SetField("MG_Key", cap);
        rowAdditionalItemsGroup.SetField("MG_Type", "MGX");
        rowAdditionalItemsGroup.SetField("MG_Position", position);
        rowAdditionalItemsGroup.SetField("MG_Text1", cap);
        rowAdditionalItemsGroup.SetField("MG_Level", -98);
        rowAdditionalItemsGroup.SetField("MG_SortOrder", sortorder);
        methodGroupDT.Rows.Add(rowAdditionalItemsGroup);

        // The new group is linked under the same parent as the last level-3 group, one step after
        // it in MMX_SortOrder.
        DataTable mgmgxDT = m_catalogBase.Tables["MGMGX"];
        var pRow = mgmgxDT.AsEnumerable().FirstOrDefault(
          t => t.Field<Guid>("MMX_Child_FK") == lastGroup.Field<Guid>("MG_PK"));

        DataRow mmxRow = mgmgxDT.NewRow();
        mmxRow.SetField("MMX_PK", Guid.NewGuid());
        mmxRow.SetField("MMX_Parent_FK", pRow.Field<Guid>("MMX_Parent_FK"));
        mmxRow.SetField("MMX_Child_FK", mgPk);
        mmxRow.SetField("MMX_SortOrder", pRow.Field<int>("MMX_SortOrder") + 1);
        mmxRow.SetField("MMX_TimeStamp", DateTime.Now);
        mgmgxDT.Rows.Add(mmxRow);

        // The new group's rows are added by AddNewAdditionalItem under its parent-chain full
        // key.
      }
      // Both the existing and the newly created group go through the same item-adding path.
      AddNewAdditionalItem(rowAdditionalItemsGroup);
    }

    /// <summary>
    /// Creates a single method row and its MGSMX link inside the given group, then adds it to the
    /// grid and selects it.
    /// </summary>
    private void AddNewAdditionalItem(DataRow rowAdditionalItemsGroup)
    {
      Guid mgPk = rowAdditionalItemsGroup.Field<Guid>("MG_PK");

      DataTable singleMethodDT = m_catalogBase.Tables["SINGLEMETHOD"];
      // The position mask is the width of the last segment of the first non-empty SM_Position in
      // the catalog; "01.02.0007" gives "0000".
      DataRow rowPosition = singleMethodDT.AsEnumerable().FirstOrDefault(
        t => !String.IsNullOrEmpty(t.Field<string>("SM_Position")));

      // get position mask
      string mask = new string('0', rowPosition.Field<string>("SM_Position").Split('.').Last().Length);

      DataTable mgsmxDT = m_catalogBase.Tables["MGSMX"];
      // New items are numbered after the number of methods already linked to the group. With two
      // existing items under group "02.06" and mask "0000", the position is "02.06.0003".
      int pos = mgsmxDT.AsEnumerable().Where(t => t.Field<Guid>("MSX_MethodGroup_FK") == mgPk).Count() + 1;
      string position = rowAdditionalItemsGroup.Field<string>("MG_Position") + "." + pos.ToString(mask);

      Guid smPk = Guid.NewGuid();
      DataRow smRow = singleMethodDT.NewRow();
      smRow.SetField("SM_PK", smPk);
      smRow.SetField("SM_Rehab_FK", rowAdditionalItemsGroup.Field<Guid>("MG_Rehab_FK"));
      smRow.SetField("SM_Key", Txt(CLASS_NAME, "AddNewAdditionalItem_Text", "Additional item"));
      smRow.SetField("SM_Text1", "");
      smRow.SetField("SM_Type", "SM1");
      smRow.SetField("SM_Position", position);
      smRow.SetField("SM_Quantity1", 0m);
      smRow.SetField("SM_Unit", "");
      smRow.SetField("SM_Price1", 0m);
      smRow.SetField("SM_WholeLength", false);
      smRow.SetField("SM_FixedPrice", false);
      smRow.SetField("SM_GoverningPosition", false);
      singleMethodDT.Rows.Add(smRow);

      // The sort order is one above the highest MSX_SortOrder across all links, not only those of
      // this group.
      int sortorder = mgsmxDT.AsEnumerable().Where(t => !t.IsNull("MSX_SortOrder")).Max(t => t.Field<int>("MSX_SortOrder")) + 1;
      DataRow mgsmxRow = mgsmxDT.NewRow();
      mgsmxRow.SetField("MSX_PK", Guid.NewGuid());
      mgsmxRow.SetField("MSX_MethodGroup_FK", mgPk);
      mgsmxRow.SetField("MSX_SingleMethod_FK", smPk);
      mgsmxRow.SetField("MSX_SortOrder", sortorder);
      mgsmxRow.SetField("MSX_TimeStamp", DateTime.Now);
      mgsmxDT.Rows.Add(mgsmxRow);

      // Get Full-Key from Group
      string fullKey = "";
      // Builds the group's parent chain by walking MGMGX links upward and putting each parent in
      // front. For group G under P under R: first "P_", then "R_P_", then R has no parent and the
      // loop stops.
      Guid? Key = (Guid?)rowAdditionalItemsGroup["MG_PK"];
      while (Key != null)
      {
        DataRow[] rows = m_catalogBase.Tables["MGMGX"].Select("MMX_Child_FK = '" + Key + "'", "MMX_SortOrder");
        Key = rows?.FirstOrDefault()?["MMX_Parent_FK"] as Guid?;
        if (Key == null)
        {
          break;
        }
        fullKey = Key + "_" + fullKey;
      }
      // Trimming the trailing "_" gives "R_P", so ProcessNode assigns the group full key "R_P_G",
      // matching the key from the original load.
      fullKey = fullKey.Trim('_');

      // Because existing full keys are skipped, only the new item is added, along with the group
      // itself if it is new. BindingList.Add appends, so both rows appear after all earlier rows.
      ProcessNode(rowAdditionalItemsGroup, false, fullKey);

      // The new row is found by its SM_PK so it can be made active and scrolled into view.
      UltraGridRow row = ultraGridMethods.Rows.All
        .Cast<UltraGridRow>()
        .FirstOrDefault(t => ((Methods)t.ListObject).M_Key == smPk);
      if (row != null)
      {
        ultraGridMethods.ActiveRow = row;
        ultraGridMethods.ActiveRowScrollRegion.ScrollRowIntoView(row);
      }
    }

    /// <summary>
    /// Copies the grid into the catalog DataSet and writes it to the given file. Returns false on
    /// an error, when no catalog is loaded, or when the file name is empty.
    /// </summary>
    public bool SaveAs(string catalogFile)
    {
      try
      {
        // UpdateData commits any pending cell edit into the bound list; the grid uses
        // UpdateMode.OnUpdate, so without this call the last edit would not be read.
        ultraGridMethods.UpdateData();
        UpdateCatalogFromGrid();

        if (m_catalogBase != null && !string.IsNullOrEmpty(catalogFile))
        {
          m_catalogBase.WriteXml(catalogFile);
          return true;
        }
      }
      catch (Exception e)
      {
        VXMessageBox.Show(e.Message, m_title, MessageBoxButtons.OK, MessageBoxIcon.Hand, null);
      }
      return false;
    }

    /// <summary>
    /// Updates only the in-memory GAEB objects; no file is written here.
    /// </summary>
    public bool SaveGAEB()
    {
      try
      {
        ultraGridMethods.UpdateData();
        UpdateGAEBFromGrid();
        return true;
      }
      catch (Exception e)
      {
        VXMessageBox.Show(e.Message,m_title, MessageBoxButtons.OK, MessageBoxIcon.Hand, null);
      }
      return false;
    }

    /// <summary>
    /// Character i of options shows ('1') or hides (anything else) column i of m_methodCols, so
    /// options needs at least as many characters as there are columns. Load pads the configured
    /// string with 32 zeros and drops its first character: "X1111" shows the first four columns.
    /// </summary>
    public void SetFieldState(string options)
    {
      for (int i = 0; i < m_methodCols.Count; i++)
      {
        if (options[i] == '1')
        {
          ultraGridMethods.DisplayLayout.Bands[0].Columns[m_methodCols[i].Name].Hidden = false;
        }
        else
        {
          ultraGridMethods.DisplayLayout.Bands[0].Columns[m_methodCols[i].Name].Hidden = true;
        }
      }
      // The full key column stays hidden whatever the options say.
      ultraGridMethods.DisplayLayout.Bands[0].Columns["M_FullKey"].Hidden = true;
    }

    /// <summary>
    /// Empties the grid rows and releases the GAEB object; the loaded catalog is not cleared.
    /// </summary>
    public void ClearGAEBMethods()
    {
      m_methodList.Clear();
      m_gaeb90 = null;
      m_perhapsModified = false;
    }

    /// <summary>
    /// With clear set, shows the "from catalog" placeholder and hides the panel. Otherwise it fills
    /// and shows the panel from the loaded GAEB data. All other boxes are emptied first in both
    /// cases.
    /// </summary>
    public void ShowGAEBInfo(bool clear)
    {
      if (clear)
      {
        textBoxProject.Text = Txt(CLASS_NAME, "txtFromCatalog", "from catalog...");
        panelGAEBInfo.Visible = false;
      }
      else
      {
        textBoxProject.Text = null;
      }
      textBoxOffer.Text =
      textBoxDate.Text =
      textBoxCurrency.Text =
      textBoxCustomer.Text =
      textBoxPosMask.Text = null;

      // With clear unset but no GAEB loaded, the boxes stay empty and the panel keeps its current
      // visibility.
      if (m_gaeb90 != null && !clear)
      {
        textBoxProject.Text = m_gaeb90.ProjectInfo;
        textBoxOffer.Text = m_gaeb90.OfferInfo;
        textBoxDate.Text = ToShortDate(m_gaeb90.OfferDate);
        textBoxCurrency.Text = m_gaeb90.CurrencyText;
        textBoxCustomer.Text = m_gaeb90.CustomerInfo;
        textBoxPosMask.Text = m_gaeb90.OZMask;
        panelGAEBInfo.Visible = true;
      }
    }

    /// <summary>
    /// Adds one row per LV followed by that LV's positions, the order UpdateGAEBFromGrid relies on.
    /// Rows are appended to whatever the list already holds. GAEB rows get no full key, so
    /// cascading edits rely on position (OZ) prefixes.
    /// </summary>
    public void ShowGAEBMethods()
    {
      if (m_gaeb90 != null)
      {
        m_perhapsModified = true;
        foreach (GAEB90.Los groupNode in m_gaeb90.LosList)
        {
          foreach (var methodNode in groupNode.LvList)
          {
            // LV rows carry only key, position and title.
            m_methodList.Add(new Methods()
            {
              M_Key = methodNode.Key,
              M_Position = methodNode.OZ,
              M_Method = methodNode.Title,
            });
            foreach (GAEB90.Position posNode in methodNode.PosList)
            {
              GAEB90.Subset subceNode = posNode.SubsetList?.FirstOrDefault();
              m_methodList.Add(new Methods()
              {
                M_Key = posNode.Key,
                M_Position = posNode.OZ,
                M_Method = posNode.ShortText,
                M_Length = null,
                M_Quantity = (subceNode != null) ? subceNode.Quantity : (decimal?)null,
                M_Unit = posNode.Unit,
                M_Price = posNode.Price
              });
            }
          }
        }
      }
    }

    #endregion

    #endregion

    /// <summary>
    /// One grid row. Property names equal the column keys in m_methodCols, which is how the grid
    /// binds each column to the list.
    /// </summary>
    private class Methods
    {
      private Guid m_mKey;
      private string m_mFullKey;
      private string m_mPosition;
      private string m_mMethod;
      private string m_mProcess;
      private object m_mColor;
      private string m_mLength;
      private decimal? m_mQuantity;
      private string m_mUnit;
      private decimal? m_mPrice;

      public Guid M_Key
      {
        get { return m_mKey; }
        set { m_mKey = value; }
      }

      public bool M_GoverningPosition { get; set; }

      public string M_FullKey
      {
        get { return m_mFullKey; }
        set { m_mFullKey = value; }
      }

      public string M_Position
      {
        get { return m_mPosition; }
        set { m_mPosition = value; }
      }

      public string M_Method
      {
        get { return m_mMethod; }
        set { m_mMethod = value; }
      }

      public string M_Process
      {
        get { return m_mProcess; }
        set { m_mProcess = value; }
      }

      /// <summary>
      /// Declared as object so the cell can hold a Color or stay null; UpdateGAEBFromGrid skips
      /// null colors.
      /// </summary>
      public object M_Color
      {
        get { return m_mColor; }
        set { m_mColor = value; }
      }

      public string M_Length
      {
        get { return m_mLength; }
        set { m_mLength = value; }
      }

      public decimal? M_Quantity
      {
        get { return m_mQuantity; }
        set { m_mQuantity = value; }
      }

      public string M_Unit
      {
        get { return m_mUnit; }
        set { m_mUnit = value; }
      }

      public decimal? M_Price
      {
        get { return m_mPrice; }
        set { m_mPrice = value; }
      }
    }
  }
}
