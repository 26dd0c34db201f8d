/*
 * Handles the method views of the rehab catalog editor. It switches between the method-group and
 * single-method panels and copies the selected catalog row into the column inputs. It writes
 * edited inputs back to the row and to the tree node caption. It keeps the attribute check lists
 * in step with the data: a bit mask in SINGLEMETHOD.SM_ObjectType, and soft-deleted REATX link
 * rows. It also creates new method or sequence groups, either at the tree root or linked under a
 * parent through MGMGX rows. The methods share m_currentTreeDataItem, the column descriptor arrays
 * and the m_onAttributeView flag, which SwitchMethodsPanel raises while filling the lists so that
 * check events are not written back.
 */
using RehabSubGroups = TORLATIX.ValvaRia.Database.MetaDatabase.RehabSubGroups;

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
  using TORLATIX.App.ValvaRia.VX;
  using TORLATIX.Core;
  using TORLATIX.Core.DragDrop;
  using TORLATIX.Core.UI;
  using TORLATIX.Core.UI.MessageDialogs;
  using TORLATIX.ValvaRia;
  using TORLATIX.ValvaRia.CONTENT_EDITORS;
  using TORLATIX.ValvaRia.Database;
  using TORLATIX.ValvaRia.UI;
  using TORLATIX.ValvaRia.XML;
  using Infragistics.Win.SupportDialogs.MessageDialog;
  using Infragistics.Win.UltraWinExplorerBar;
  using Infragistics.Win.UltraWinTree;
  using Infragistics.Win.UltraWinTree.Rendering;
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Drawing;
  using System.Runtime.InteropServices;
  using System.Windows.Forms;

  /// <summary>
  /// Represents a user control for viewing and editing rehabilitation catalog data, including method groups and single
  /// methods, within a tree-based interface.
  /// </summary>
  public partial class RehabCatalogEditor : UserControl
  {
    /// <summary>
    /// Writes a check-list change into the catalog tables. The object list edits the current single
    /// method's SM_ObjectType bit mask. Every other list adds, revives or soft-deletes a REATX row
    /// that links the current method to the checked attribute's key.
    /// </summary>
    private void checkList_AfterItemCheck(object sender, ItemCheckEventArgs e)
    {
      // While SwitchMethodsPanel fills the lists, m_onAttributeView is true, so checks set in code
      // are ignored and do not change any rows.
      if (!m_onAttributeView)
      {
        // Markierte Checkbox
        object row_pk = (sender as AdvancedCheckList).SelectedValue;
        if (sender == this.checkListObject)
        {
          // The object list stores no link rows. Its three items map to bits 1, 2 and 4 of
          // SM_ObjectType. For example, a mask of 1 with "NOD" checked becomes 1|2 = 3, and
          // unchecking "SEC" then gives 3 & ~1 = 2.
          DataRow[] rows = CatalogBase.Tables["SINGLEMETHOD"].Select("SM_PK = '" + m_currentTreeDataItem.DataKey.ToString() + "'");
          if (rows != null && rows.Length > 0)
          {
            long objectType = CoreLib.ToLong(rows[0]["SM_ObjectType"], 0);
            if (e.NewValue == CheckState.Checked)
            {
              // A selected value other than the three known ones leaves the mask unchanged, but it
              // is still written back below.
              switch (row_pk?.ToString() ?? "")
              {
                case "SEC": objectType = objectType | 1; break;
                case "NOD": objectType = objectType | 2; break;
                case "LAT": objectType = objectType | 4; break;
              }
            }
            else
            {
              switch (row_pk?.ToString() ?? "")
              {
                case "SEC": objectType = objectType & ~1; break;
                case "NOD": objectType = objectType & ~2; break;
                case "LAT": objectType = objectType & ~4; break;
              }
            }
            rows[0].BeginEdit();
            rows[0]["SM_ObjectType"] = objectType;
            rows[0].EndEdit();
            // AcceptChanges sets the row state back to Unchanged, so the new mask is kept in the
            // table without being tracked as a pending modification.
            CatalogBase.Tables["SINGLEMETHOD"].AcceptChanges();
          }
        }
        else if (row_pk != null)
        {
          // Finds the link row for this method/attribute pair, whether or not it is soft-deleted.
          // Only the first match is used in either branch.
          DataRow[] dataRows = CatalogBase.Tables["REATX"].Select(
            "(RAX_Method_FK = '" + m_currentTreeDataItem.DataKey.ToString() + "') AND " +
            "(RAX_Attribute_FK = '" + row_pk?.ToString() + "')");

          if (e.NewValue == CheckState.Checked)
          {
            // The first check of an attribute creates the link row. Later checks reuse the
            // existing row by clearing its delete stamp, so no duplicate pair is created.
            if (dataRows == null || dataRows.Length < 1)
            {
              DataRow newRow = CatalogBase.Tables["REATX"].NewRow();
              newRow["RAX_PK"] = Guid.NewGuid();
              newRow["RAX_Method_FK"] = m_currentTreeDataItem.DataKey;
              newRow["RAX_Attribute_FK"] = row_pk;
              newRow["RAX_TimeStamp"] = TimeStamp();
              CatalogBase.Tables["REATX"].Rows.Add(newRow);
              CatalogBase.Tables["REATX"].AcceptChanges();
            }
            else
            {
              // der Wert schon da, jetzt wieder zulässig machen
              dataRows[0]["RAX_Deleted"] = DBNull.Value;
            }
          }
          else
          {
            // Attribut entfernen
            if (dataRows != null && dataRows.Length > 0)
            {
              // Unchecking keeps the row and stamps RAX_Deleted with local time. ViewAttributes
              // filters on RAX_Deleted Is Null, so the attribute shows unchecked, and checking it
              // again revives the same row.
              dataRows[0]["RAX_Deleted"] = DateTime.Now;
              CatalogBase.Tables["REATX"].AcceptChanges();
            }
          }
        }
      }
    }

    private void editorAttribute_OnCurrentChanged(object sender, DataRow row)
    {
    }

    private void editorAttribute_OnDelete(object sender, string type, string status, object undoPoint, string memo, string table, object record_REF, int deletedItems)
    {
    }

    private void editorAttribute_OnDirty(object sender, int state)
    {
      // Any dirty report from an attribute editor, whatever its state value, only raises
      // m_updateMethodAttributes.
      m_updateMethodAttributes = true;
    }

    private void editorAttribute_OnInputButtonClick(object sender, BaseInput input, DataRow row)
    {
    }

    private void editorAttribute_OnInputValueChanged(object sender, BaseInput input, DataRow row, bool fromInput)
    {
      // For the material attribute editor, the input value is treated as a table GUID. If it
      // parses, the combo of column descriptor 9 is refilled with that table's column names,
      // ordered by VX_Column. A value that does not parse leaves the old list in place.
      if (sender == this.editorAttributeMaterial)
      {
        if (Guid.TryParse(input.Value?.ToString() ?? "", out Guid tableID))
        {
          var list = new List<AdvancedItem>();
          foreach (var column in SystemDatabase.VXCOLUMNS("T0.VX_Table_FK = GUID'" + tableID.ToString() + "'", "T0.VX_Column"))
          {
            list.Add(new AdvancedItem(new string[] { column.VX_Column }, column.VX_Column));
          }

          // The items are cleared first, the new list is assigned, and then SetComboList rebuilds
          // the combo from ListItems.
          m_attributeMatCols[9].Clear();
          m_attributeMatCols[9].ListItems = list;
          m_attributeMatCols[9].SetComboList();
        }
      }
    }

    private void editorAttribute_OnLogging(object sender, string key, string type, string status, string memo)
    {
    }

    private void editorAttribute_OnPX_ColumnID(object sender, string foreignKey, object parentValue)
    {
    }

    private void editorAttribute_OnToolStripButtonClick(object sender, ToolStripButton button)
    {
    }

    private void editorAttribute_OnUpdate(object sender, DataRow row, int options)
    {
    }

    private void field_SelectedIndexChanged(object sender, EventArgs e)
    {
      BaseInput field = (BaseInput)sender;
    }

    private void field_ButtonClick(object sender, EventArgs e)
    {
      BaseInput field = (BaseInput)sender;
    }

    private void field_TextChanged(object sender, EventArgs e)
    {
      BaseInput field = (BaseInput)sender;
    }

    private void field_Leave(object sender, EventArgs e)
    {
      BaseInput field = (BaseInput)sender;
    }

    private void field_DoubleClick(object sender, EventArgs e)
    {
      BaseInput field = (BaseInput)sender;
    }

    private void field_Navigate(object sender, EventArgs e)
    {
      BaseInput field = (BaseInput)sender;
    }

    /// <summary>
    /// Runs after a key or evaluation-group input passes validation. It copies a fresh key into a
    /// display text still holding a placeholder, then writes all inputs back to the row and the
    /// tree caption.
    /// </summary>
    private void field_Validated(object sender, EventArgs e)
    {
      BaseInput input = (BaseInput)sender;
      if (input.Name == "MG_Key")
      {
        if (m_methodGroupCols[9].Input != null)
        {
          // Only an empty text or the placeholder set by NewMethodGroup is overwritten. For
          // example, typing key "K1" replaces "<New Method Group 4>", but a text the user already
          // entered stays.
          if (string.IsNullOrEmpty(m_methodGroupCols[9].Input.Text) ||
            m_methodGroupCols[9].Input.Text.StartsWith("<New Method Group") ||
            m_methodGroupCols[9].Input.Text.StartsWith("<New Sequence Group"))
            m_methodGroupCols[9].Input.Text = input.Text;
        }

        if (m_currentTreeDataItem != null)
          UpdateMethodGroupEditor(m_currentTreeDataItem.DataKey.Value, methodTree.CurrentNode);
      }
      else if (input.Name == "SM_Key")
      {
        if (m_singleMethodCols[12].Input != null)
        {
          if (string.IsNullOrEmpty(m_singleMethodCols[12].Input.Text) ||
            m_singleMethodCols[12].Input.Text.StartsWith("<New Single Method"))
            m_singleMethodCols[12].Input.Text = input.Text;
        }

        // Writing back also renames the tree node, so the caption follows the new key at once.
        if (m_currentTreeDataItem != null)
          UpdateSingleMethodEditor(m_currentTreeDataItem.DataKey.Value, methodTree.CurrentNode);
      }
      else if (input.Name == "SM_EvalGroup")
      {
        // The evaluation group is part of the node caption, "key (group)", so changing it rebuilds
        // the caption as well.
        if (m_currentTreeDataItem != null)
          UpdateSingleMethodEditor(m_currentTreeDataItem.DataKey.Value, methodTree.CurrentNode);
      }
    }

    /// <summary>
    /// Panel 1 shows the method-group editor, panel 2 shows the single-method editor with its
    /// attribute lists, and any other value hides both and clears the label.
    /// </summary>
    private void SwitchMethodsPanel(int panel, Guid? primaryKey)
    {
      long objectType = 0;
      if (panel == 1)
      {
        panelSingleMethod.Visible = false;
        panelMethodGroup.Visible = true;
        panelMethodGroup.BringToFront();
        labelSingleMethod.Text = Translation.Txt(CLASS_NAME, "TxtTreeMethodGroup", "Method-Group");
        // ViewMethodGroup always returns a mask of 0, and this branch does not use it.
        ViewMethodGroup(primaryKey, out objectType);
      }
      else if (panel == 2)
      {
        panelMethodGroup.Visible = false;
        panelSingleMethod.Visible = true;
        panelSingleMethod.BringToFront();
        labelSingleMethod.Text = Translation.Txt(CLASS_NAME, "TxtTreeSingleMethod", "Single Method");
        ViewSingleMethod(primaryKey, out objectType);

        // Raised around the ViewAttributes calls so that checkList_AfterItemCheck does not write
        // each programmatic check back to SINGLEMETHOD or REATX.
        m_onAttributeView = true;

        // The object list is passed a null key, which makes ViewAttributes check items from the
        // bit mask read by ViewSingleMethod instead of from REATX rows.
        ViewAttributes(this.checkListObject, null, objectType);
        ViewAttributes(this.checkListMaterial, primaryKey, objectType);
        ViewAttributes(this.checkListDiameter, primaryKey, objectType);
        ViewAttributes(this.checkListShape, primaryKey, objectType);
        ViewAttributes(this.checkListOther, primaryKey, objectType);

        m_onAttributeView = false;
      }
      else
      {
        panelMethodGroup.Visible = false;
        panelSingleMethod.Visible = false;
        labelSingleMethod.Text = "";
      }
    }

    /// <summary>
    /// Loads the method-group row with the given key into every editable column input. If the
    /// editor is not initialized, nothing happens. If the key is null or not found, every editable
    /// input is cleared.
    /// </summary>
    private void ViewMethodGroup(Guid? primaryKey, out long objectType)
    {
      objectType = 0;
      if (m_methodGroupInitialized)
      {
        DataRow[] rows = null;
        if (primaryKey.HasValue)
          rows = CatalogBase.Tables["METHODGROUP"].Select("MG_PK = '" + primaryKey.ToString() + "'");
        // An empty match is normalized to null so that the loop below takes the clearing path, for
        // example right after a key whose row is absent.
        if (rows == null || rows.Length == 0)
          rows = null;

        foreach (CatalogColumn row in m_methodGroupCols)
        {
          if ((row.Visibility & (int)CONTENT_EDITORS.Visibility.Editable) != 0)
          {
            object o = rows == null ? null : rows[0][row.Name] as object;
            if (o == DBNull.Value)
              o = null;

            // The mask removes the flag bits from the column type, leaving only the base type for
            // the switch. DateTime values are shown with the "f" format, and a null formats as an
            // empty string.
            switch (row.Type & ColumnType.MaskColumnType)
            {
              case ColumnType.DateTime:
                row.Input.Text = string.Format("{0:f}", o);
                break;
              case ColumnType.Double:
                row.Input.Value = o;
                break;
              case ColumnType.SByte:
              case ColumnType.Int16:
              case ColumnType.Int32:
              case ColumnType.Int64:
              case ColumnType.Boolean:
              case ColumnType.Guid:
              case ColumnType.Binary:
              case ColumnType.Image:
                row.Input.Value = o;
                break;
              default:
                row.Input.Text = (o?.ToString() ?? "");
                break;
            }
          }
        }
      }
    }

    /// <summary>
    /// Works like ViewMethodGroup for the SINGLEMETHOD row, with special display for the length
    /// columns and prices. It also returns the row's SM_ObjectType mask for the object check list,
    /// or 0 when there is no row.
    /// </summary>
    private void ViewSingleMethod(Guid? primaryKey, out long objectType)
    {
      objectType = 0;
      if (m_singleMethodInitialized)
      {
        DataRow[] rows = null;
        if (primaryKey.HasValue)
          rows = CatalogBase.Tables["SINGLEMETHOD"].Select("SM_PK = '" + primaryKey.ToString() + "'");
        if (rows == null || rows.Length == 0)
          rows = null;

        foreach (CatalogColumn row in m_singleMethodCols)
        {
          if ((row.Visibility & (int)CONTENT_EDITORS.Visibility.Editable) != 0)
          {
            // With no row, the null-conditional access yields null, so each editable input is
            // cleared.
            object o = (rows?[0][row.Name] == DBNull.Value ? null : rows?[0][row.Name]);
            switch (row.Type & ColumnType.MaskColumnType)
            {
              case ColumnType.DateTime:
                row.Input.Text = string.Format("{0:f}", o);
                break;
              case ColumnType.Double:
                if ((row.Name == "SM_DefaultLengthUnit" ||
                      row.Name == "SM_LengthType"))
                {
                  // For these two length columns a missing value becomes an empty string instead
                  // of null before it reaches the input.
                  if ((o?.ToString() ?? "") == "")
                    o = "";
                }
                row.Input.Value = o;
                break;
              case ColumnType.SByte:
              case ColumnType.Int16:
              case ColumnType.Int32:
              case ColumnType.Int64:
              case ColumnType.Boolean:
              case ColumnType.Guid:
              case ColumnType.Binary:
              case ColumnType.Image:
                row.Input.Value = o;
                break;
              default:
                // Non-null prices are converted to decimal and shown with exactly two decimals.
                // For example, 3.456 displays as 3.46.
                if (o != null && (row.Name == "SM_Price1" || row.Name == "SM_Price2" || row.Name == "SM_Price3"))
                {
                  decimal price = CoreLib.ToDecimal(o, 4);
                  row.Input.Text = string.Format("{0:0.00}", price);
                }
                else
                  row.Input.Text = (o?.ToString() ?? "");
                break;
            }
          }

          // Read outside the Editable check, so the mask is returned even when SM_ObjectType is
          // present in the column list but hidden.
          if (rows != null && row.Name == "SM_ObjectType")
            objectType = CoreLib.ToLong(rows[0]["SM_ObjectType"], 0);
        }
      }
    }

    /// <summary>
    /// Replaces a check list's state for the shown method. With a key, it checks the attributes
    /// that have live REATX links; without one, it checks the object items from the bit mask.
    /// </summary>
    private void ViewAttributes(AdvancedCheckList checkList, Guid? primaryKey, long objectType)
    {
      // Clears the checks first so that checks from the previously shown method do not remain.
      checkList.UncheckAllItems();

      if (primaryKey != null)
      {
        // Soft-deleted links, those with RAX_Deleted set, are skipped.
        DataRow[] rows = CatalogBase.Tables["REATX"].Select("(RAX_Method_FK = '" + primaryKey.ToString() + "') AND (RAX_Deleted Is Null)");
        foreach (DataRow row in rows)
          checkList.CheckItemGuid(row["RAX_Attribute_FK"]);
      }
      else
      {
        // Bits 1, 2 and 4 map to item positions 0, 1 and 2. For example, a mask of 5 checks items
        // 0 and 2.
        if ((objectType & 1) != 0)
          checkList.SetItemChecked(0, true);
        if ((objectType & 2) != 0)
          checkList.SetItemChecked(1, true);
        if ((objectType & 4) != 0)
          checkList.SetItemChecked(2, true);
      }
    }

    /// <summary>
    /// Copies the editable method-group inputs back into the row with the given key. When the key
    /// changes, it also renames the current tree node and the node's data item.
    /// </summary>
    private void UpdateMethodGroupEditor(Guid primaryKey, NavigatorTreeNode current)
    {
      if (m_methodGroupInitialized)
      {
        DataRow[] rows = CatalogBase.Tables["METHODGROUP"].Select("MG_PK = '" + primaryKey.ToString() + "'");
        // Select returns an empty array, not null, when no row matches. In that case each rows[0]
        // write throws inside the try below and is ignored, although the caption update still
        // runs.
        if (rows != null)
        {
          foreach (CatalogColumn row in m_methodGroupCols)
          {
            // MG_Type is never taken from the input, so a group's type set by NewMethodGroup stays
            // fixed.
            if (row.Name != "MG_Type" && (row.Visibility & (int)CONTENT_EDITORS.Visibility.Editable) != 0)
            {
              object o = null;
              switch (row.Type & ColumnType.MaskColumnType)
              {
                case ColumnType.Double:
                  o = row.Input.Value;
                  break;
                case ColumnType.SByte:
                case ColumnType.Int16:
                case ColumnType.Int32:
                case ColumnType.Int64:
                case ColumnType.Boolean:
                case ColumnType.Guid:
                case ColumnType.Binary:
                case ColumnType.Image:
                  o = row.Input.Value;
                  break;
                default:
                  o = row.Input.Text;
                  break;
              }
              // Empty input text is stored as DBNull, so clearing a field clears the column
              // instead of saving "".
              if (o == null || (o?.ToString() ?? "") == "")
                o = DBNull.Value;

              // Root nodes carry their METHODGROUP DataRow, and child nodes carry a RehabSubGroups
              // object, so the new key is copied into whichever one is present.
              if (row.Name == "MG_Key")
              {
                if (current != null)
                {
                  string key = o?.ToString() ?? "";
                  m_currentTreeDataItem.DataText = key;
                  current.Text = key;
                  if (current.DataItem != null)
                  {
                    if (current.DataItem is DataRow)
                      (current.DataItem as DataRow)["MG_Key"] = (o?.ToString() ?? "");
                    else if (current.DataItem is RehabSubGroups)
                      (current.DataItem as RehabSubGroups).Text = (o?.ToString() ?? "");
                  }
                }
              }

              // A failed write, such as a value the column cannot convert, is swallowed, and the
              // loop continues with the next column.
              try
              {
                rows[0][row.Name] = o;
              }
              catch (Exception)
              {
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Writes the editable single-method inputs back into the SINGLEMETHOD row. It collects SM_Key
    /// and SM_EvalGroup on the way and builds the tree caption from them.
    /// </summary>
    private void UpdateSingleMethodEditor(Guid primaryKey, NavigatorTreeNode current)
    {
      if (m_singleMethodInitialized)
      {
        string key = null;
        string type = null;
        DataRow[] rows = CatalogBase.Tables["SINGLEMETHOD"].Select("SM_PK = '" + primaryKey.ToString() + "'");
        if (rows != null)
        {
          foreach (CatalogColumn row in m_singleMethodCols)
          {
            if (row.Name != "SM_Type" && (row.Visibility & (int)CONTENT_EDITORS.Visibility.Editable) != 0)
            {
              object o = null;
              switch (row.Type & ColumnType.MaskColumnType)
              {
                case ColumnType.Double:
                  if (row.Name == "SM_DefaultLengthUnit")
                  {
                    if ((row.Input.Value?.ToString() ?? "") == "")
                      o = null;
                    else
                      o = row.Input.Value;
                  }
                  if (row.Name == "SM_LengthType")
                  {
                    if ((row.Input.Value?.ToString() ?? "") == "")
                      o = null;
                    else
                      o = row.Input.Value;
                  }
                  else
                    o = row.Input.Value;
                  break;
                case ColumnType.SByte:
                case ColumnType.Int16:
                case ColumnType.Int32:
                case ColumnType.Int64:
                case ColumnType.Boolean:
                case ColumnType.Guid:
                case ColumnType.Binary:
                case ColumnType.Image:
                  o = row.Input.Value;
                  break;
                default:
                  o =row.Input.Text;
                  break;
              }

              // The key and group are captured before empty values become DBNull, so a blank key
              // still gives an empty caption part.
              if (row.Name == "SM_Key")
                key = o?.ToString() ?? "";
              if (row.Name == "SM_EvalGroup")
                type = o?.ToString() ?? "";

              if (o == null || (o?.ToString() ?? "") == "")
                o = DBNull.Value;

              try
              {
                rows[0][row.Name] = o;
                // Every successful write of SM_LengthType also resets SM_WholeLength to false.
                if (row.Name == "SM_LengthType")
                  rows[0]["SM_WholeLength"] = false;
              }
              catch (Exception)
              {
              }
            }
          }
        }

        // The caption is "key (group)" when a group is set, for example "M-01 (A)", and just
        // "M-01" otherwise.
        if (current != null)
        {
          string text;
          if (!string.IsNullOrEmpty(type))
            text = key + " (" + type + ")";
          else
            text = key;

          current.Text = m_currentTreeDataItem.DataText = text;
          if (current.DataItem != null)
            (current.DataItem as RehabSubGroups).Text = text;
        }
      }
    }

    /// <summary>
    /// Returns the 1-based depth of a tree node. It walks up the parents and stops at a parent that
    /// is missing or has a negative index. A null node, or one with a negative index, counts as
    /// level 1; for example, a child of a top-level node gives 2.
    /// </summary>
    private int NodeLevel(NavigatorTreeNode current)
    {
      int counter = 1;
      if (current != null)
      {
        if (current.Index >= 0)
        {
          for (TreeNode node = current; ; node = node.Parent)
          {
            if (node.Parent == null || node.Parent.Index < 0)
              break;
            counter++;
          }
        }
      }
      return counter;
    }

    /// <summary>
    /// Adds a new METHODGROUP row and its tree node. Levels 0 and 2 add a node at the current
    /// level, while levels 1 and 3 insert it as a child of the current node. Levels 2 and 3 create
    /// sequence groups, and levels 0 and 1 create method groups.
    /// </summary>
    private void NewMethodGroup(int insertingLevel)
    {
      if (m_currentCatalog != null)
      {
        Guid rehaID = new Guid(m_currentCatalog["REHA_PK"]?.ToString() ?? "");
        Guid methodKey;
        Guid newID = Guid.NewGuid();
        // The SortOrder result is both stored and appended to the placeholder key, for example
        // "<New Sequence Group 7>".
        int sortOrder = SortOrder("METHODGROUP", "MG_SortOrder");
        DataRow insertRow = CatalogBase.Tables["METHODGROUP"].NewRow();
        insertRow["MG_PK"] = newID;
        insertRow["MG_Rehab_FK"] = rehaID;
        string key;
        if (insertingLevel >= 2)
          insertRow["MG_Key"] = key = "<New Sequence Group " + sortOrder.ToString() + ">";
        else
          insertRow["MG_Key"] = key = "<New Method Group " + sortOrder.ToString() + ">";
        // The text also gets the placeholder, which field_Validated recognizes by its prefix and
        // replaces with the first key the user enters.
        insertRow["MG_Text1"] = key;
        insertRow["MG_SortOrder"] = sortOrder;
        insertRow["MG_SysData"] = 0;
        insertRow["MG_TimeStamp"] = TimeStamp();

        string type;
        NavigatorTreeNode current = m_currentTreeDataItem.Node;
        int nodeLevel = NodeLevel(current);

        if (insertingLevel == 0 || insertingLevel == 2) // normal NEW
        {
          // With no current node, or a current item below data level 2, the group becomes a
          // top-level MG1/SG1 node. Its DataItem is the DataRow itself, with no MGMGX link.
          if (current == null || m_currentTreeDataItem.DataLevel < 2)
          {
            if (insertingLevel == 2)
              insertRow["MG_Type"] = type = "SG1";
            else
              insertRow["MG_Type"] = type = "MG1";
            CatalogBase.Tables["METHODGROUP"].Rows.Add(insertRow);
            CatalogBase.Tables["METHODGROUP"].AcceptChanges();

            NavigatorTreeNode node2 = new NavigatorTreeNode(key, type, newID);
            if (insertingLevel == 2)
            {
              // Sequence groups are shown bold and italic, and method groups bold only.
              node2.Font = new Font("Tahoma", 9.75f, FontStyle.Italic | FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
              node2.Image = global::ValvaRia.SharedResources.Resources.ImageMethods16x16(type);
            }
            else
            {
              node2.Font = new Font("Tahoma", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
              node2.Image = global::ValvaRia.SharedResources.Resources.ImageMethods16x16(type);
            }
            node2.DataItem = insertRow;
            methodTree.Root.Add(node2);
            methodTree.SelectNode(node2);
            // Focuses column descriptor 3 so the user can type into the new group right away.
            if (m_methodGroupCols[3].Input != null)
              m_methodGroupCols[3].Input.Focus();
          }
          else if (current != null)
          {
            // A NEW on a nested node creates a sibling: an MGX/SGX row linked by an MGMGX row to
            // the current node's parent, not to the current node.
            NavigatorTreeNode parent = (current.Parent as NavigatorTreeNode);
            methodKey = parent.Key;

            if (insertingLevel >= 2)
              type = "SGX";
            else
              type = "MGX";
            insertRow["MG_Type"] = type;
            CatalogBase.Tables["METHODGROUP"].Rows.Add(insertRow);

            // Verknüpfung
            DataRow insertRow2 = CatalogBase.Tables["MGMGX"].NewRow();
            insertRow2["MMX_PK"] = Guid.NewGuid();
            insertRow2["MMX_Parent_FK"] = methodKey;
            insertRow2["MMX_Child_FK"] = newID;
            insertRow2["MMX_SortOrder"] = SortOrder("MGMGX", "MMX_SortOrder");
            insertRow2["MMX_TimeStamp"] = TimeStamp();
            CatalogBase.Tables["MGMGX"].Rows.Add(insertRow2);
            CatalogBase.Tables["MGMGX"].AcceptChanges();

            // neuen Knoten
            RehabSubGroups subGroup = new RehabSubGroups();
            subGroup.PrimaryKey = newID;
            subGroup.Type = type;
            subGroup.Text = key;
            subGroup.SortOrder = sortOrder;

            NavigatorTreeNode node2 = new NavigatorTreeNode(key, type, newID);
            node2.DataItem = subGroup;
            node2.Image = global::ValvaRia.SharedResources.Resources.ImageMethods16x16(type);
            parent.Nodes.Add(node2);
            methodTree.SelectNode(node2);
            if (m_methodGroupCols[3].Input != null)
              m_methodGroupCols[3].Input.Focus();
          }
        }
        else if (insertingLevel == 1 || insertingLevel == 3) // normal INSERT
        {
          // INSERT creates a child of the current node, so with nothing selected no row is
          // created.
          if (current != null)
          {
            methodKey = current.Key;

            // The child's depth is capped by m_methodTreeDepth. For example, with a depth of 3, a
            // selected node at level 2 may get a child, but one at level 3 shows the warning
            // instead.
            if (nodeLevel < m_methodTreeDepth)
            {
              if (insertingLevel >= 2)
                type = "SGX";
              else
                type = "MGX";
              insertRow["MG_Type"] = type;
              CatalogBase.Tables["METHODGROUP"].Rows.Add(insertRow);
              CatalogBase.Tables["METHODGROUP"].AcceptChanges();

              // Verknüpfung
              DataRow insertRow2 = CatalogBase.Tables["MGMGX"].NewRow();
              insertRow2["MMX_PK"] = Guid.NewGuid();
              insertRow2["MMX_Parent_FK"] = methodKey;
              insertRow2["MMX_Child_FK"] = newID;
              insertRow2["MMX_SortOrder"] = SortOrder("MGMGX", "MMX_SortOrder");
              insertRow2["MMX_TimeStamp"] = TimeStamp();
              CatalogBase.Tables["MGMGX"].Rows.Add(insertRow2);
              CatalogBase.Tables["MGMGX"].AcceptChanges();

              // neuen Knoten
              RehabSubGroups subGroup = new RehabSubGroups();
              subGroup.PrimaryKey = newID;
              subGroup.Type = type;
              subGroup.Text = key;
              subGroup.SortOrder = sortOrder;

              NavigatorTreeNode node2 = new NavigatorTreeNode(key, type, newID);
              node2.DataItem = subGroup;
              node2.Image = global::ValvaRia.SharedResources.Resources.ImageMethods16x16(type);
              current.Nodes.Add(node2);
              methodTree.SelectNode(node2);
              if (m_methodGroupCols[3].Input != null)
                m_methodGroupCols[3].Input.Focus();
            }
            else
            {
              // The new row was never added, so there is nothing in the METHODGROUP table to roll
              // back.
              VXMessageBox.Show(Translation.Msg(CLASS_NAME, "TxtMaxMethodGroup", "Maximum tree depth reached!"), EditorText, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
          }
        }
      }
    }
  }
}
