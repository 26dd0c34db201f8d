/*
 * Builds and refreshes the rehabilitation catalog editor: it reads "[RehabEditor]" entries from
 * ProgramConfig into flags for delete, logging, view, method tree and load. It also applies
 * per-template column captions and visibility and creates one input control per catalog column.
 * The catalog editor and four attribute editors share CatalogBase and receive the same error
 * handler, clear and update calls. Choosing a catalog row stores it in m_currentCatalog and
 * requeries the attribute editors with it, and the log and trash grids are filtered by that row's
 * REHA_PK. Combo and check lists are built from distinct CatalogBase values or from system and
 * meta database queries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.Data.UI;
using TORLATIX.ValvaRia.CONTENT_EDITORS;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.XML;

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
    public partial class RehabCatalogEditor : UserControl
    {
        public void InitializeBaseEditors()
        {
            // The same three hide calls go to all four attribute editors, so they look alike; the
            // 13 is passed through to HideToolButtons unchanged.
            editorAttributeMaterial.HideToolButtons(13);
            editorAttributeMaterial.HideAppendix();
            editorAttributeMaterial.HideContextMenu();
            editorAttributeDiameter.HideToolButtons(13);
            editorAttributeDiameter.HideAppendix();
            editorAttributeDiameter.HideContextMenu();
            editorAttributeShape.HideToolButtons(13);
            editorAttributeShape.HideAppendix();
            editorAttributeShape.HideContextMenu();
            editorAttributeOther.HideToolButtons(13);
            editorAttributeOther.HideAppendix();
            editorAttributeOther.HideContextMenu();
        }

        public void InitializeSettings()
        {
            // With no ProgramConfig, none of the flags are touched and the tab order stays as
            // designed.
            if (ProgramConfig != null)
            {
                object[] result;

                // Each Get returns the values of one key as an array; a missing position keeps the
                // default chosen below, so a short entry is still read safely.
                result = ProgramConfig.Get("[RehabEditor]", "Delete", null, true, true, false, false);
                // The three delete flags are reset first, so an entry with fewer values leaves the
                // rest false rather than keeping earlier values.
                m_deleteDisabled = m_deleteNewItems = m_deleteAllItems = false;

                if (result.Length > 0 && CoreLib.ToBool(result[0]))
                {
                    m_deleteDisabled = true;
                }

                if (result.Length > 1 && CoreLib.ToBool(result[1]))
                {
                    m_deleteNewItems = true;
                }

                if (result.Length > 2 && CoreLib.ToBool(result[2]))
                {
                    m_deleteAllItems = true;
                }

                if (result.Length > 3)
                {
                    m_deleteImmediately = CoreLib.ToBool(result[3]);
                }
                else
                {
                    m_deleteImmediately = false;
                }

                // Disabling delete overrides every other delete option, whatever the later
                // positions say.
                if (m_deleteDisabled)
                {
                    m_deleteNewItems = m_deleteAllItems = m_deleteImmediately = false;
                }

                result = ProgramConfig.Get("[RehabEditor]", "Logging", null, true, true, false, false);

                if (result.Length > 0)
                {
                    m_loggingDisabled = CoreLib.ToBool(result[0]);
                }
                else
                {
                    m_loggingDisabled = false;
                }

                if (result.Length > 1)
                {
                    m_loggingNewItems = CoreLib.ToBool(result[1]);
                }
                else
                {
                    m_loggingNewItems = false;
                }

                if (result.Length > 2)
                {
                    m_loggingDeletedItems = CoreLib.ToBool(result[2]);
                }
                else
                {
                    // Deleted-item logging, save logging and export logging default to true when
                    // their position is missing; the other logging flags default to false.
                    m_loggingDeletedItems = true;
                }

                if (result.Length > 3)
                {
                    m_loggingAddedProfiles = CoreLib.ToBool(result[3]);
                }
                else
                {
                    m_loggingAddedProfiles = false;
                }

                if (result.Length > 4)
                {
                    m_loggingSave = CoreLib.ToBool(result[4]);
                }
                else
                {
                    m_loggingSave = true;
                }

                if (result.Length > 5)
                {
                    m_loggingExports = CoreLib.ToBool(result[5]);
                }
                else
                {
                    m_loggingExports = true;
                }

                // Disabling logging forces every logging option off, including those that default
                // to true.
                if (m_loggingDisabled)
                {
                    m_loggingNewItems = m_loggingDeletedItems = m_loggingAddedProfiles = m_loggingSave = m_loggingExports = false;
                }

                result = ProgramConfig.Get("[RehabEditor]", "View", null, true, true, false, false);

                if (result.Length > 0)
                {
                    m_viewLogShowAll = CoreLib.ToBool(result[0]);
                }
                else
                {
                    m_viewLogShowAll = false;
                }

                if (result.Length > 1)
                {
                    m_viewTrashShowAll = CoreLib.ToBool(result[1]);
                }
                else
                {
                    m_viewTrashShowAll = false;
                }

                // Position 2 of the View entry is not read; positions 3 and 4 set the
                // deleted-items view and the main-tab switch.
                if (result.Length > 3)
                {
                    m_viewDeletedShow = CoreLib.ToBool(result[3]);
                }
                else
                {
                    m_viewDeletedShow = false;
                }

                if (result.Length > 4)
                {
                    m_viewSwitchMainTab = CoreLib.ToBool(result[4]);
                }
                else
                {
                    m_viewSwitchMainTab = false;
                }

                result = ProgramConfig.Get("[RehabEditor]", "MethodTree", null, true, true, false, false);

                if (result.Length > 0)
                {
                    // Depth 5 is used only when the entry is absent; a present value that does not
                    // convert gives 0.
                    m_methodTreeDepth = CoreLib.ToInt(result[0], 0);
                }
                else
                {
                    m_methodTreeDepth = 5;
                }

                if (result.Length > 1)
                {
                    // One ARGB integer colours both the "1" and "X" keys of a node type, so the
                    // first-level and deeper nodes of that type share a colour.
                    m_colorList["MG1"] = m_colorList["MGX"] = Color.FromArgb(CoreLib.ToInt(result[1], 0));
                }

                if (result.Length > 2)
                {
                    m_colorList["SG1"] = m_colorList["SGX"] = Color.FromArgb(CoreLib.ToInt(result[2], 0));
                }

                if (result.Length > 3)
                {
                    m_colorList["SM1"] = m_colorList["SMX"] = Color.FromArgb(CoreLib.ToInt(result[3], 0));
                }

                result = ProgramConfig.Get("[RehabEditor]", "Load", null, true, true, false, false);

                if (result.Length > 0)
                {
                    m_loadEnforceConstraints = CoreLib.ToBool(result[0]);
                }
                else
                {
                    m_loadEnforceConstraints = false;
                }

                // EnforceConstraints reaches CatalogBase only if it already exists; a base created
                // later keeps its own setting.
                if (CatalogBase != null)
                {
                    CatalogBase.EnforceConstraints = m_loadEnforceConstraints;
                }

                AltMetaDirInfo = LoginProperties.LoadFromConfig(ProgramConfig, "AlternativeMetaDirectory");

                // The main tabs are reordered by moving one page to the end: with the switch on,
                // the rehab tab leaves the first place, and with it off, the methods tab leaves
                // it. A page already in the wanted position is left alone.
                if (m_viewSwitchMainTab && tabMain.TabPages[0] == tabMainRehab)
                {
                    tabMain.TabPages.Remove(tabMainRehab);
                    tabMain.TabPages.Add(tabMainRehab);
                }
                else if (!m_viewSwitchMainTab && tabMain.TabPages[0] == tabMainMethods)
                {
                    tabMain.TabPages.Remove(tabMainMethods);
                    tabMain.TabPages.Add(tabMainMethods);
                }
            }
        }


        public void InitializeTemplate(string template)
        {
            if (ProgramConfig != null)
            {
                object[] result;
                object[] settings;
                char[] color;
                string[] split;
                string toFind;
                string value;
                List<CatalogColumn> columns;
                int i;

                // The separator array splits "Column=settings" entries on '='.
                color = new char[] { '=' };

                // Fetches every entry whose key matches "Template:<template>:*". The
                // unknown-template case and the empty-result case both leave all captions and
                // visibility unchanged.
                result = ProgramConfig.Get("[RehabEditor]", "Template:" + template + ":*", null, false, false, true, false);

                if (result != null && result.Length > 0)
                {
                    columns = null;

                    // Only the four listed template names pick a column list; any other name ends
                    // the method.
                    switch (template)
                    {
                        case "REHABILITATION":
                            columns = m_catalogCols;
                            break;
                        case "ATTRIBUTE":
                            columns = m_attributeMatCols;
                            break;
                        case "METHODGROUP":
                            columns = m_methodGroupCols;
                            break;
                        case "SINGLEMETHOD":
                            columns = m_singleMethodCols;
                            break;
                    }

                    if (columns != null)
                    {
                        // i counts columns by position so that, for ATTRIBUTE, the same index can
                        // be used in the diameter, shape and other column lists. Those lists must
                        // hold at least as many columns as m_attributeMatCols.
                        i = 0;

                        foreach (CatalogColumn column in columns)
                        {
                            toFind = "Template:" + template + ":" + column.Name + "=";
                            // Each stored entry is a "Template:<template>:<column>=<settings>"
                            // string, matched case-insensitively by its prefix. The prefix ends
                            // with '=', so a column never matches another column's entry.
                            value = (string)Array.Find(result, r => r.ToString().StartsWith(toFind, StringComparison.OrdinalIgnoreCase));

                            if (!string.IsNullOrEmpty(value))
                            {
                                // Only the text between the first and second '=' is used as the
                                // settings; anything after a further '=' is dropped.
                                split = value.Split(color);

                                if (split.Length > 1)
                                {
                                    // The settings expand into values: index 0 is the caption and
                                    // index 1 is the visible flag.
                                    settings = BaseConfig.Expand(split[1], false, false);

                                    if (settings.Length > 0)
                                    {
                                        column.Caption = (string)settings[0];

                                        if (column.Input != null)
                                        {
                                            // Inputs get the caption with a trailing colon,
                                            // matching the form CreateBaseInputTypeEditor gives
                                            // them. Columns with no input yet change only their
                                            // own caption.
                                            column.Input.Caption = column.Caption + ":";
                                        }

                                        // For ATTRIBUTE, one template drives all four attribute
                                        // editors: the material column's caption is copied to the
                                        // matching diameter, shape and other columns and to each
                                        // editor's grid header.
                                        if (template == "ATTRIBUTE")
                                        {
                                            m_attributeDiaCols[i].Caption = column.Caption;

                                            if (m_attributeDiaCols[i].Input != null)
                                            {
                                                m_attributeDiaCols[i].Input.Caption = column.Input.Caption;
                                            }

                                            m_attributeShpCols[i].Caption = column.Caption;

                                            if (m_attributeShpCols[i].Input != null)
                                            {
                                                m_attributeShpCols[i].Input.Caption = column.Input.Caption;
                                            }

                                            m_attributeOthCols[i].Caption = column.Caption;

                                            if (m_attributeOthCols[i].Input != null)
                                            {
                                                m_attributeOthCols[i].Input.Caption = column.Input.Caption;
                                            }

                                            editorAttributeMaterial.ultraGridList.ChangeHeaderText(column.Name, column.Caption);
                                            editorAttributeDiameter.ultraGridList.ChangeHeaderText(column.Name, column.Caption);
                                            editorAttributeShape.ultraGridList.ChangeHeaderText(column.Name, column.Caption);
                                            editorAttributeOther.ultraGridList.ChangeHeaderText(column.Name, column.Caption);
                                        }
                                    }

                                    if (settings.Length > 1)
                                    {
                                        // Bit 2 of Visibility marks a shown column and bit 16
                                        // forces it hidden. For example, Visibility 18 (16|2) with
                                        // the flag true keeps the input hidden, while Visibility 2
                                        // shows it.
                                        if (CoreLib.ToBool(settings[1]))
                                        {
                                            column.Visibility |= 2;

                                            if (column.Input != null)
                                            {
                                                column.Input.Visible = (column.Visibility & 16) == 0;
                                            }
                                        }
                                        else
                                        {
                                            column.Visibility &= ~2;

                                            if (column.Input != null)
                                            {
                                                column.Input.Visible = false;
                                            }
                                        }

                                        if (template == "ATTRIBUTE")
                                        {
                                            // The whole Visibility value is copied to the three
                                            // other attribute lists, so any bits they held before
                                            // are replaced, not merged.
                                            m_attributeDiaCols[i].Visibility = column.Visibility;

                                            if (m_attributeDiaCols[i].Input != null)
                                            {
                                                m_attributeDiaCols[i].Input.Visible = column.Input.Visible;
                                            }

                                            m_attributeShpCols[i].Visibility = column.Visibility;

                                            if (m_attributeShpCols[i].Input != null)
                                            {
                                                m_attributeShpCols[i].Input.Visible = column.Input.Visible;
                                            }

                                            m_attributeOthCols[i].Visibility = column.Visibility;

                                            if (m_attributeOthCols[i].Input != null)
                                            {
                                                m_attributeOthCols[i].Input.Visible = column.Input.Visible;
                                            }
                                        }
                                    }
                                }
                            }

                            i++;
                        }
                    }
                }
            }
        }

        public void InitializeDefaultCatalogConnection()
        {
            // A default SQL Server connection is set only when none exists, and with a
            // ProgramConfig it is replaced by the "DefaultRehabCatalog" entry.
            if (DefaultCatalogInfo == null)
            {
                DefaultCatalogInfo = new ConnectionInfo(DatabaseType.SQLServer);
            }

            if (ProgramConfig != null)
            {
                DefaultCatalogInfo = LoginProperties.LoadFromConfig(ProgramConfig, "DefaultRehabCatalog");
            }
        }
        public void InitializeCatalogBase(MetaBase catalogBase)
        {
            // A null argument creates a new MetaBase as CatalogBase. A non-null base is configured
            // the same way in place: catalog path under RehabFolder, schema, memo path, empty rows
            // disabled, then LoadSchema last so the paths are set before loading.
            if (catalogBase == null)
            {
                CatalogBase = new MetaBase();

                CatalogBase.CatalogPath = Path.Combine(CatalogPath, RehabFolder);
                CatalogBase.SchemaPath = SchemaPath;
                CatalogBase.MemoPath = MemoPath;
                CatalogBase.DefaultSchema = DefaultSchema;
                CatalogBase.DisableEmptyRows = true;
                CatalogBase.LoadSchema();
            }
            else
            {
                catalogBase.CatalogPath = Path.Combine(CatalogPath, RehabFolder);
                catalogBase.SchemaPath = SchemaPath;
                catalogBase.MemoPath = MemoPath;
                catalogBase.DefaultSchema = DefaultSchema;
                catalogBase.DisableEmptyRows = true;
                catalogBase.LoadSchema();
            }
        }

        public void InitializeErrorHandlers()
        {
            // All five editors report errors through this control's one OnError handler.
            editorCatalog.OnError = OnError;
            editorAttributeMaterial.OnError = OnError;
            editorAttributeDiameter.OnError = OnError;
            editorAttributeShape.OnError = OnError;
            editorAttributeOther.OnError = OnError;
        }

        public void ClearEditor()
        {
            // Teardown order: the tree and its buttons are reset first, then the OnLeaving flags,
            // then the data in CatalogBase. The current-row references are dropped before each
            // editor is cleared, and the panels, title and op-code dependent state are reset
            // afterwards.
            LoadedFrom = 0;

            methodTree.ClearTree();
            TreeButtonHandler(0);

            m_currentTreeDataItem = new TreeDataItem();

            // OnLeaving is reset on every editor so no pending leave state carries over into the
            // next catalog.
            editorCatalog.OnLeaving = false;
            editorAttributeMaterial.OnLeaving = false;
            editorAttributeDiameter.OnLeaving = false;
            editorAttributeShape.OnLeaving = false;
            editorAttributeOther.OnLeaving = false;

            CatalogBase.Clear();

            m_currentCatalog = null;
            m_currentMethodGroup = null;
            m_currentSingleMethod = null;

            editorCatalog.Clear();
            editorAttributeMaterial.Clear();
            editorAttributeDiameter.Clear();
            editorAttributeShape.Clear();
            editorAttributeOther.Clear();

            SwitchMethodsPanel(0, null);
            SetTitleAndStyle();

            // Calling the combo handler directly reapplies whatever state depends on the op-code
            // selection, as if the user had changed it.
            comboOpCodeCatalog_SelectedIndexChanged(comboOpCodeCatalog, new EventArgs());

            LoadedCatalogInfo = null;

            // OnDirty with state 0 tells listeners the editor is now clean; CatalogLoaded is
            // cleared last.
            if (OnDirty != null)
            {
                OnDirty(this, 0);
            }

            CatalogLoaded = false;
        }

        public void TextSearchGo(DataRow row)
        {
        }

        void Statistics()
        {
            // Counts come straight from the row counts of the loaded tables, so rows marked
            // deleted are included. Any exception, such as a missing table, is swallowed, and the
            // remaining text boxes keep their old values.
            if (CatalogBase != null)
            {
                try
                {
                    textNoOfCatalogs.Text = CatalogBase.Tables["REHABILITATION"].Rows.Count.ToString();
                    textNoOfMethods.Text = CatalogBase.Tables["METHODGROUP"].Rows.Count.ToString();
                    textNoOfSingleMethods.Text = CatalogBase.Tables["SINGLEMETHOD"].Rows.Count.ToString();
                    textNoOfCostPositions.Text = CatalogBase.Tables["COSTPOS"].Rows.Count.ToString();
                    textNoOfAttributes.Text = CatalogBase.Tables["REHABATTR"].Rows.Count.ToString();
                    textNoOfDeletedItems.Text = "0";
                }
                catch
                {
                }
            }
        }

        public void UpdateEditor(bool quickSave)
        {
            // Before the edits are committed, catalog column 11 gets today's date and column 12's
            // text is passed through CoreLib.IncVersion. Both steps happen only when those inputs
            // exist.
            if (m_catalogCols[11].Input != null)
            {
                m_catalogCols[11].Input.Value = DateTime.Today;
            }

            if (m_catalogCols[12].Input != null)
            {
                m_catalogCols[12].Input.Text = CoreLib.IncVersion(m_catalogCols[12].Input.Text, 0, 0, 1, 0);
            }

            // The catalog editor is forced dirty so its Update writes the stamped values even if
            // the user changed nothing else.
            editorCatalog.IsDirty = true;

            editorCatalog.Update();
            editorAttributeMaterial.Update();
            editorAttributeDiameter.Update();
            editorAttributeShape.Update();
            editorAttributeOther.Update();

            // Only a tree node with a data key is written back. Types beginning with "MG" or "SG"
            // go to the method-group editor and every other type goes to the single-method editor.
            if (m_currentTreeDataItem.Node != null && m_currentTreeDataItem.DataKey.HasValue)
            {
                if (m_currentTreeDataItem.DataType.StartsWith("MG") ||
                    m_currentTreeDataItem.DataType.StartsWith("SG"))
                {
                    UpdateMethodGroupEditor(m_currentTreeDataItem.DataKey.Value, m_currentTreeDataItem.Node);
                }
                else
                {
                    UpdateSingleMethodEditor(m_currentTreeDataItem.DataKey.Value, m_currentTreeDataItem.Node);
                }
            }
        }

        public void BindLogAndTrash()
        {
            string filter;

            // The log always hides entries whose L_Deleted is set. The current catalog's key and,
            // unless show-all is on, this workstation narrow it further.
            filter = "(L_Deleted Is Null)";

            if (m_currentCatalog != null)
            {
                // Values are embedded as quoted filter literals, so EscapeFilterValue doubles any
                // single quote. For example, a key A'B becomes 'A''B'.
                filter += " AND (L_Reference_REF = '" + EscapeFilterValue(m_currentCatalog["REHA_PK"]?.ToString()) + "')";
            }

            if (!m_viewLogShowAll && !string.IsNullOrEmpty(WorkstationName))
            {
                filter += " AND (L_Workstation = '" + EscapeFilterValue(WorkstationName) + "')";
            }

            ultraGridLog.DataSource = CatalogBase.Tables["METALOG"];
            ultraGridLog.Filter = filter;
            ultraGridLog.Sort = "L_DateTime DESC";

            // The trash filter starts empty, and an empty filter shows every trash row. " AND " is
            // added only when a catalog condition already exists.
            filter = "";

            if (m_currentCatalog != null)
            {
                filter += "(T_Reference_REF = '" + EscapeFilterValue(m_currentCatalog["REHA_PK"]?.ToString()) + "')";
            }

            if (!m_viewTrashShowAll && !string.IsNullOrEmpty(WorkstationName))
            {
                if (filter.Length > 0)
                {
                    filter += " AND ";
                }

                filter += "(T_Workstation = '" + EscapeFilterValue(WorkstationName) + "')";
            }

            ultraGridTrash.DataSource = CatalogBase.Tables["METATRASH"];
            ultraGridTrash.Filter = filter;
            ultraGridTrash.Sort = "T_UndoPoint DESC";
        }

        /// <summary>
        /// Null becomes an empty literal; each ' becomes '' as filter expressions require.
        /// </summary>
        static string EscapeFilterValue(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        void RefreshCurrentCatalog()
        {
            // Requery(null) reloads the catalog editor; the bit-mask expansion of column 8 is then
            // redrawn for the new data.
            editorCatalog.Requery(null);

            if (m_catalogCols[8].Input != null)
            {
                m_catalogCols[8].Input.ExpandBitMask(false);
            }

            // When the first tab of either tab control is not showing, the selection event is
            // raised by hand with the first REHABILITATION row, or null if the table is empty.
            // This keeps the attribute editors and the title in step.
            if (tabMain.SelectedIndex != 0 || tabCatalog.SelectedIndex != 0)
            {
                editorCatalog_OnCurrentChanged(editorCatalog, CatalogBase.Tables["REHABILITATION"].Select().FirstOrDefault());
            }

            // Each combo list merges the distinct values of one field from both METHODGROUP and
            // SINGLEMETHOD. Distinct runs per table, so a value found in both tables appears
            // twice.
            m_listEvalGroup = new List<AdvancedItem>();

            CreateComboSource(m_listEvalGroup, "METHODGROUP", "MG_EvalGroup");
            CreateComboSource(m_listEvalGroup, "SINGLEMETHOD", "SM_EvalGroup");

            m_listDefectGroup = new List<AdvancedItem>();

            CreateComboSource(m_listDefectGroup, "METHODGROUP", "MG_DefectGroup");
            CreateComboSource(m_listDefectGroup, "SINGLEMETHOD", "SM_DefectGroup");

            m_listStandard = new List<AdvancedItem>();

            CreateComboSource(m_listStandard, "METHODGROUP", "MG_Standard");
            CreateComboSource(m_listStandard, "SINGLEMETHOD", "SM_Standard");
        }

        void CreateComboSource(List<AdvancedItem> list, string table, string field)
        {
            IEnumerable<object> distinctValues;

            // Distinct uses object equality of the field values, and DBNull turns into an
            // empty-string item through ToString.
            distinctValues = CatalogBase.Tables[table].AsEnumerable().Select(r => r[field]).Distinct();

            foreach (object value in distinctValues)
            {
                list.Add(new AdvancedItem(new string[] { value?.ToString() ?? "" }, (value?.ToString() ?? "")));
            }
        }

        public void CreateBaseInputTypeEditor(Control container, List<CatalogColumn> columns)
        {
            int type;
            BaseInputType baseType;
            BaseInput input;
            Panel groupPanel;
            string groupName;

            // Layout is suspended while controls are added and resumed once at the end, so the
            // container is not laid out again for each column.
            container.SuspendLayout();

            // Columns are added from last to first. WinForms docks later-added Top controls first,
            // so column 0 ends up at the top.
            for (int control = columns.Count - 1; control >= 0; control--)
            {
                type = columns[control].Type;

                // The low byte of Type selects the BaseInputType and the second byte a group
                // number. For example, 0x0203 gives input type 3 in panel "UC2".
                baseType = (BaseInputType)(type & 0xFF);

                input = new BaseInput(baseType);
                input.SuspendLayout();

                input.BackColor = SystemColors.Control;
                input.Name = columns[control].Name;
                input.Caption = columns[control].Caption + ":";
                input.Location = new Point(0, 0);
                input.AutoSize = false;
                input.Dock = DockStyle.Top;
                input.BorderStyle = BorderStyle.None;
                input.TabIndex = control;
                input.InputState = BaseInputState.None;

                // Bit 1 of State set means the input is not data-bound, and bit 2 makes it
                // read-only.
                if ((columns[control].State & 1) == 0)
                {
                    input.InputState |= BaseInputState.Bind;
                }

                if ((columns[control].State & 2) != 0)
                {
                    input.InputState |= BaseInputState.ReadOnly;
                }

                // Bit 16 of Visibility hides the input outright; otherwise bit 2 decides whether
                // it is shown.
                if ((columns[control].Visibility & 16) != 0)
                {
                    input.Visible = false;
                }
                else
                {
                    input.Visible = (columns[control].Visibility & 2) != 0;
                }

                if (columns[control].TextLength > 0)
                {
                    input.TextLength = columns[control].TextLength;
                }

                if (columns[control].Default != null)
                {
                    input.Default = (columns[control].Default ?? "").ToString();
                }

                input.Input_TextChanged += new EventHandler(field_TextChanged);

                // Only input types 3 and 9 get a selection-changed handler, and only types 8, 11,
                // 12 and 14 get a button-click handler. Every input gets text, leave,
                // double-click, navigate and validate handlers.
                if ((type & 0xFF) == 3 || (type & 0xFF) == 9)
                {
                    input.Input_SelectedIndexChanged += new EventHandler(field_SelectedIndexChanged);
                }

                if ((type & 0xFF) == 8 || (type & 0xFF) == 11 || (type & 0xFF) == 12 || (type & 0xFF) == 14)
                {
                    input.Input_ButtonClick += new EventHandler(field_ButtonClick);
                }

                input.Input_Leave += new EventHandler(field_Leave);
                input.Input_DoubleClick += new EventHandler(field_DoubleClick);
                input.Input_Navigate += new EventHandler(field_Navigate);
                input.Input_Validated += new EventHandler(field_Validated);

                columns[control].Input = input;

                input.ResumeLayout(false);

                if ((type & 0xFF00) != 0)
                {
                    groupPanel = null;
                    groupName = ("UC" + ((type & 0xFF00) >> 8).ToString()).ToUpperInvariant();

                    // Grouped inputs share one panel found by name. The first input to reach a
                    // group, which is the last column of that group in list order, creates the
                    // panel with height SM_PRICE3, takes 75% of its width docked right, and is the
                    // only column whose StaticInput is set.
                    if (!container.Controls.ContainsKey(groupName))
                    {
                        groupPanel = new Panel();
                        groupPanel.SuspendLayout();

                        groupPanel.BackColor = SystemColors.Control;
                        groupPanel.Name = groupName;
                        groupPanel.Location = new Point(0, 0);
                        groupPanel.Size = new Size(container.Width, SM_PRICE3);
                        groupPanel.AutoSize = false;
                        groupPanel.Dock = DockStyle.Top;
                        groupPanel.BorderStyle = BorderStyle.None;
                        groupPanel.TabIndex = control;

                        columns[control].StaticInput = groupPanel;

                        groupPanel.ResumeLayout(false);

                        container.Controls.Add(groupPanel);

                        input.Width = (int)(groupPanel.Width * 0.75);
                        input.Dock = DockStyle.Right;
                    }
                    else
                    {
                        // Later inputs of the same group fill the space left of the first one, so
                        // the group reads left to right in column order.
                        groupPanel = (Panel)container.Controls[groupName];

                        input.Width = groupPanel.Width / 3;
                        input.Dock = DockStyle.Fill;
                    }

                    groupPanel.Controls.Add(input);
                }
                else
                {
                    container.Controls.Add(input);
                }
            }

            container.ResumeLayout(true);
        }

        List<AdvancedItem> TableDirList()
        {
            TABLEDIR[] tableDirs;
            List<AdvancedItem> list;

            list = new List<AdvancedItem>();
            // The list shows each TDIR_Key of schema WCUSER ordered by key, and its value is the
            // PK as text.
            tableDirs = SystemDatabase.TABLEDIRS("T0.TDIR_Schema = 'WCUSER'", "T0.TDIR_Key", 0, 0);

            foreach (TABLEDIR tableDir in tableDirs)
            {
                list.Add(new AdvancedItem(new string[] { tableDir.TDIR_Key }, (tableDir.TDIR_PK.ToString() ?? "")));
            }
            return list;
        }

        void AttributeList(AdvancedCheckList checkList, string criteria)
        {
            List<AdvancedItem> list;
            TYPE[] types;
            DataRow[] attributeRows;

            list = new List<AdvancedItem>();

            // An empty criteria gives the object types SEC, LAT and NOD in sort order, followed by
            // three fixed entries.
            if (string.IsNullOrEmpty(criteria))
            {
                criteria = "(T0.TYP_Name = 'OBJTYPE' AND (T0.TYP_Code = 'SEC' OR T0.TYP_Code = 'LAT' OR T0.TYP_Code = 'NOD'))";

                types = SystemDatabase.TYPES(criteria, "T0.TYP_SortOrder", 0, 0);

                foreach (TYPE type in types)
                {
                    list.Add(new AdvancedItem(new string[] { type.TYP_Description ?? "" }, type.TYP_Code));
                }

                list.Add(new AdvancedItem(new string[] { "Pipe" }, "PIP"));
                list.Add(new AdvancedItem(new string[] { "Job" }, "PIP"));
                list.Add(new AdvancedItem(new string[] { "Pipe & Job" }, "PAJ"));
            }
            else
            {
                // A non-empty criteria is an RA_Type value. The list shows the undeleted REHABATTR
                // rows of that type ordered by RA_TypeFlag, with RA_PK as each item's value.
                attributeRows = CatalogBase.Tables["REHABATTR"].Select("(RA_Type = '" + EscapeFilterValue(criteria) + "') AND (RA_Deleted Is Null)", "RA_TypeFlag");

                foreach (DataRow row in attributeRows)
                {
                    list.Add(new AdvancedItem(new string[] { row["RA_Description"]?.ToString() ?? "" },
                        row["RA_PK"]));
                }
            }

            checkList.DataSource = list;
        }

        List<AdvancedItem> WorkProcList()
        {
            MetaDatabase metaDatabase;
            WORKPROC[] workProcs;
            DataRow[] rows;
            List<AdvancedItem> list;

            list = new List<AdvancedItem>();

            workProcs = null;

            // The work procedures come from the default catalog connection when it is valid. If
            // that yields no rows, or the connection is not valid, the local WORKPROC table is
            // used instead; both sources are sorted by WP_Key.
            if (ConnectionInfo.IsValid(DefaultCatalogInfo))
            {
                metaDatabase = new MetaDatabase(new DataConnector(new DataConnector(DefaultCatalogInfo), "WCMETA", true), false);
                workProcs = metaDatabase.WORKPROCS(null, "T0.WP_Key", 0, 0);
            }

            if (workProcs == null || workProcs.Length == 0)
            {
                rows = CatalogBase.Tables["WORKPROC"].Select(null, "WP_Key");

                foreach (DataRow row in rows)
                {
                    list.Add(new AdvancedItem(
                        new string[] { row["WP_Key"]?.ToString() ?? "" }, (row["WP_Key"]?.ToString() ?? "")));
                }
            }
            else
            {
                foreach (WORKPROC workProc in workProcs)
                {
                    list.Add(new AdvancedItem(new string[] { workProc.WP_Key }, workProc.WP_Key));
                }
            }

            return list;
        }

        int Percent(int width, decimal percent)
        {
            // width is divided by 100 as an integer before multiplying, so only whole hundreds
            // count. For example, Percent(1050, 25) = 10 * 25 = 250.
            return (int)(((width / 100)) * percent);
        }
        public void MakeGeometry(int width)
        {
            int catWidth;

            // A quarter of the width sizes the info panels and the three attribute splitters. The
            // catalog splitter takes half, the method splitter 30% and the single-method splitter
            // 40%.
            catWidth = Percent(width, 25);

            editorCatalog.SuspendLayout();

            editorCatalog.splittContainer.SplitterDistance = Percent(width, 50);

            editorCatalog.ResumeLayout(true);

            panelInfo1.Width = catWidth;
            panelInfo2.Width = catWidth;

            splittAttribute1.SplitterDistance = catWidth;
            splittAttribute2.SplitterDistance = catWidth;
            splittAttribute3.SplitterDistance = catWidth;

            splittMethod.SuspendLayout();
            splittSingleMethod.SuspendLayout();

            splittMethod.SplitterDistance = Percent(width, 30);
            splittSingleMethod.SplitterDistance = Percent(width, 40);

            splittSingleMethod.ResumeLayout(true);
            splittMethod.ResumeLayout(true);
        }
        void editorCatalog_OnCurrentChanged(object sender, DataRow row)
        {
            // The row is stored even when null, but the title is refreshed only for a real row.
            m_currentCatalog = row;

            if (row != null)
            {
                SetTitleAndStyle();
            }

            // Only attribute editors that are already initialized are requeried, each with the new
            // catalog row as its single parent row.
            if (editorAttributeMaterial.IsInitialized)
            {
                editorAttributeMaterial.Requery(new DataRow[] { row });
            }

            if (editorAttributeDiameter.IsInitialized)
            {
                editorAttributeDiameter.Requery(new DataRow[] { row });
            }

            if (editorAttributeShape.IsInitialized)
            {
                editorAttributeShape.Requery(new DataRow[] { row });
            }

            if (editorAttributeOther.IsInitialized)
            {
                editorAttributeOther.Requery(new DataRow[] { row });
            }
        }

        void editorCatalog_OnDirty(object sender, int state)
        {
        }

        void editorMethodGroup_OnCurrentChanged(object sender, DataRow row)
        {
            // Only the current row is stored; the tree and update code read it later.
            m_currentMethodGroup = row;
        }

        void editorMethodGroup_OnDirty(object sender, int state)
        {
        }

        void editorSingleMethod_OnCurrentChanged(object sender, DataRow row)
        {
            // As with method groups, the current single-method row is stored for later use.
            m_currentSingleMethod = row;
        }

        void editorSingleMethod_OnDirty(object sender, int state)
        {
        }
    }
}
