using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using TORLATIX.Data;
using TORLATIX.Core.UI.TREEVIEW.Tree;
using ListItem = TORLATIX.ValvaRia.Standards.ListItem;
using static TORLATIX.ValvaRia.Standards.ValvaRiaStandards;

namespace TORLATIX.ValvaRia.Standards.UI
{
    public partial class ObsEntryControl : UserControl
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int InitQuants (int fromLevel)
        {
            switch (fromLevel)
            {
                case 1:
                    m_params = m_baseCode.Params(CatalogSortOrder.Default);
                    break;
                case 2:
                    m_params = m_charExt1.Params(CatalogSortOrder.Default);
                    break;
                case 3:
                    m_params = m_charExt2.Params(CatalogSortOrder.Default);
                    break;
            }

            Param[] paramsObs = Param.Parameters(m_params, (ParamTypeFlag)ParamTypeFlag.ObsFlag);
            foreach (ObsQuantValue quant in m_quantList)
                quant.InUse = false;

            for (int i = 0; i < paramsObs.Length; i++)
            {
                switch ((ObsEntryTypeFlag)(paramsObs[i].TypeFlags & (long)(
                    ObsEntryTypeFlag.Memo | ObsEntryTypeFlag.AtJoint | ObsEntryTypeFlag.ContinuousDefect |
                    ObsEntryTypeFlag.Char1 | ObsEntryTypeFlag.Char2 | ObsEntryTypeFlag.Other1 |
                    ObsEntryTypeFlag.Other2 | ObsEntryTypeFlag.Other3 | ObsEntryTypeFlag.Quant1 |
                    ObsEntryTypeFlag.Quant2 | ObsEntryTypeFlag.Quant3 | ObsEntryTypeFlag.Clock1 |
                    ObsEntryTypeFlag.Clock2 | ObsEntryTypeFlag.Remarks)))
                {
                    case ObsEntryTypeFlag.Memo:
                        m_memValue.InUse = true;
                        m_memValue.Parameter1 = paramsObs[i];
                        break;
                    case ObsEntryTypeFlag.Clock1:
                        m_clkValue.InUse = true;
                        m_clkValue.Parameter1 = paramsObs[i];
                        break;
                    case ObsEntryTypeFlag.Clock2:
                        m_clkValue.InUse = true;
                        m_clkValue.Parameter2 = paramsObs[i];
                        break;
                    case ObsEntryTypeFlag.AtJoint:
                        m_ajValue.InUse = true;
                        m_ajValue.Parameter1 = paramsObs[i];
                        break;
                    case ObsEntryTypeFlag.ContinuousDefect:
                        m_cdValue.InUse = true;
                        m_cdValue.Parameter1 = paramsObs[i];
                        break;
                    case ObsEntryTypeFlag.Char1:
                        m_c1Value.InUse = true;
                        m_c1Value.Parameter1 = paramsObs[i];
                        break;
                    case ObsEntryTypeFlag.Char2:
                        m_c2Value.InUse = true;
                        m_c2Value.Parameter1 = paramsObs[i];
                        break;
                    case ObsEntryTypeFlag.Other1:
                        m_o1Value.InUse = true;
                        m_o1Value.Parameter1 = paramsObs[i];
                        break;
                    case ObsEntryTypeFlag.Other2:
                        m_o2Value.InUse = true;
                        m_o2Value.Parameter1 = paramsObs[i];
                        break;
                    case ObsEntryTypeFlag.Other3:
                        m_o3Value.InUse = true;
                        m_o3Value.Parameter1 = paramsObs[i];
                        break;
                    case ObsEntryTypeFlag.Quant1:
                        m_q1Value.InUse = true;
                        m_q1Value.Parameter1 = paramsObs[i];
                        m_q1Value.Parameter2 = Param.FindLinkTo(m_params, new Guid(paramsObs[i].LinkedTo_REF.ToString()));
                        break;
                    case ObsEntryTypeFlag.Quant2:
                        m_q2Value.InUse = true;
                        m_q2Value.Parameter1 = paramsObs[i];
                        m_q2Value.Parameter2 = Param.FindLinkTo(m_params, new Guid(paramsObs[i].LinkedTo_REF.ToString()));
                        break;
                    case ObsEntryTypeFlag.Quant3:
                        m_q3Value.InUse = true;
                        m_q3Value.Parameter1 = paramsObs[i];
                        m_q3Value.Parameter2 = Param.FindLinkTo(m_params, new Guid(paramsObs[i].LinkedTo_REF.ToString()));
                        break;
                    case ObsEntryTypeFlag.Remarks:
                        m_remValue.InUse = true;
                        m_remValue.Parameter1 = paramsObs[i];
                        break;
                }
            }

            m_obsValue.InUse = true;
            m_txtValue.InUse = true;

            return paramsObs.Length;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetQuants()
        {
            m_memValue.Reset(false, false);
            m_clkValue.Reset(false, false);
            m_ajValue.Reset(false, false);
            m_cdValue.Reset(false, false);
            m_c1Value.Reset(false, false);
            m_c2Value.Reset(false, false);
            m_q1Value.Reset(false, false);
            m_q2Value.Reset(false, false);
            m_q3Value.Reset(false, false);
            m_o1Value.Reset(false, false);
            m_o2Value.Reset(false, false);
            m_o3Value.Reset(false, false);
            m_u1Value.Reset(false, false);
            m_u2Value.Reset(false, false);
            m_u3Value.Reset(false, false);
            m_remValue.Reset(false, true);
            m_obsValue.Reset(false, false);
            m_txtValue.Reset(false, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExtenderLayout()
        {
            this.SuspendLayout();

            int tabIndex = 0;

            m_mainContainer = new SplitContainer();
            m_mainContainer.SuspendLayout();

            m_mainContainer.Name = ClassNameSpace + ".components";
            m_mainContainer.Location = new Point(0, 0);
            m_mainContainer.Size = new Size(Width, Height);
            m_mainContainer.TabIndex = tabIndex++;
            m_mainContainer.Dock = DockStyle.Fill;
            m_mainContainer.BorderStyle = BorderStyle.Fixed3D;
            m_mainContainer.Orientation = Orientation.Vertical;
            m_mainContainer.Panel1MinSize = m_buttonWidth;
            m_mainContainer.Panel2MinSize = m_buttonWidth;
            m_mainContainer.SplitterDistance = m_mainContainer.Width / 3 * 2;
            m_mainContainer.IsSplitterFixed = false;
            m_mainContainer.Panel2.AutoScroll = true;

            m_extenderList = new ListView();

            // 
            // extenderList
            // 
            m_extenderList.Name = ClassNameSpace + ".extenderList";
            m_extenderList.Location = new Point(0, 0);
            m_extenderList.Size = new Size(Width / 2, Height);
            m_extenderList.BorderStyle = BorderStyle.None;
            m_extenderList.Dock = DockStyle.Fill;
            m_extenderList.FullRowSelect = true;
            m_extenderList.GridLines = true;
            m_extenderList.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            m_extenderList.MultiSelect = false;
            m_extenderList.ShowGroups = false;
            m_extenderList.TabIndex = 0;
            m_extenderList.UseCompatibleStateImageBehavior = false;
            m_extenderList.View = View.Details;
            m_extenderList.SelectedIndexChanged += new EventHandler(extenderList_SelectedIndexChanged);

            m_extenderList.Columns.Add(ClassNameSpace + ".Identifier", 75, HorizontalAlignment.Left);
            m_extenderList.Columns.Add(ClassNameSpace + ".LocalIdentifier", 200, HorizontalAlignment.Left);
            m_extenderList.Columns.Add(ClassNameSpace + ".ShortName", 400, HorizontalAlignment.Left);
            m_extenderList.Columns.Add(ClassNameSpace + ".RowID", 0, HorizontalAlignment.Left);
            m_extenderList.Columns.Add(ClassNameSpace + ".ItemType", 0, HorizontalAlignment.Left);

            m_mainContainer.Panel1.Controls.Add(m_extenderList);
            Controls.Add(m_mainContainer);

            m_mainContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExtenderQuantLayout (int fromLevel)
        {
            ObsEntryControl.Quant layout = null;

            Cursor.Current = Cursors.WaitCursor;
            m_mainContainer.Panel2.SuspendLayout();
            if (InitQuants(fromLevel) > 0)
            {
                if (layout == null)
                    layout = new Quant(LayoutQuant);

                m_quantPos = 0;
                m_quantHeight = HEIGHT_SPACING + m_buttonHeight / 2;
                m_quantWidth = m_mainContainer.Panel2.Width - 2;
                m_quantIndex = 0;

                layout(m_remValue);
                layout(m_q1Value);
                layout(m_q2Value);
                layout(m_q3Value);
                layout(m_ajValue);
                layout(m_cdValue);
                layout(m_c1Value);
                layout(m_c2Value);
                layout(m_o1Value);
                layout(m_o2Value);
                layout(m_o3Value);
                layout(m_memValue);
                layout(m_clkValue);

                foreach (ObsQuantValue quant in m_quantList)
                    quant.Visible = true;

                if (m_presetMode)
                    PresetQuants();
            }
            m_mainContainer.Panel2.ResumeLayout(false);
            Cursor.Current = Cursors.Default;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExtenderSubparamLayout (ObsQuantValue memo)
        {
            ComboBox comboBox = (ComboBox)memo.Input;
            try
            {
                ListItem item = (ListItem)comboBox.SelectedItem;
                Param param = Param.FindByParamID(m_params, item.Param_ID);

                if (param != null)
                {
                    m_memoFmt.OriginalText = m_memValue.TextValue;
                    if (m_o1Value.InUse)
                    {
                        m_mainContainer.Panel2.Controls.Remove(m_o1Value.Caption);
                        m_mainContainer.Panel2.Controls.Remove(m_o1Value.Input);
                    }

                    m_o1Value.Parameter1 = param;
                    m_o1Value.OriginalValue = null;
                    m_o1Value.TextValue = "";
                    m_o1Value.InUse = true;

                    Label caption = m_o1Value.CreateLabel();
                    caption.Location = new Point(0, m_bakzPos * m_quantHeight);
                    caption.Size = new Size(m_quantWidth, m_quantHeight);
                    caption.Dock = DockStyle.None;
                    caption.TabIndex = m_bakzIndex;

                    Control input = m_o1Value.Create(m_profile);
                    input.Location = new Point(0, (m_bakzPos + 1) * m_quantHeight);
                    input.Size = new Size(m_quantWidth, m_quantHeight);
                    input.Dock = DockStyle.None;
                    input.TabIndex = m_bakzIndex + 1;

                    m_mainContainer.Panel2.Controls.Add(caption);
                    m_mainContainer.Panel2.Controls.Add(input);
                    m_o1Value.Visible = true;
                }
                else
                {
                    m_o1Value.InUse = false;
                    m_mainContainer.Panel2.Controls.Remove(m_o1Value.Caption);
                    m_mainContainer.Panel2.Controls.Remove(m_o1Value.Input);
                }
            }
            catch (CatalogError err)
            {
                CatalogError._throw(this, err, ErrorLevel.Medium);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExtenderToggleListLayout (ObsQuantValue char1)
        {
            ComboBox comboBox = (ComboBox)char1.Input;
            try
            {
                // Set only those char values wherein its code is not equal to the selected char in char1
                ListItem[] items = new ListItem[comboBox.Items.Count - 1];
                int j = 0;

                for (int i = 0; i < comboBox.Items.Count; i++)
                {
                    if ((ListItem)comboBox.Items[i] != (ListItem)comboBox.SelectedItem)
                        items[j++] = (ListItem)comboBox.Items[i];
                }

                if (items.Length > 0)
                {
                    if (m_c2Value.InUse)
                    {
                        m_mainContainer.Panel2.Controls.Remove(m_c2Value.Caption);
                        m_mainContainer.Panel2.Controls.Remove(m_c2Value.Input);
                    }

                    m_c2Value.Parameter1 = char1.Parameter1;
                    m_c2Value.OriginalValue = null;
                    m_c2Value.TextValue = "";
                    m_c2Value.InUse = true;

                    Label caption = m_c2Value.CreateLabel();
                    caption.Location = new Point(0, m_dandasPos * m_quantHeight);
                    caption.Size = new Size(m_quantWidth, m_quantHeight);
                    caption.Dock = DockStyle.None;
                    caption.TabIndex = m_dandasIndex;

                    ComboBox input = (ComboBox)m_c2Value.Create(m_profile);
                    input.Location = new Point(0, (m_dandasPos + 1) * m_quantHeight);
                    input.Size = new Size(m_quantWidth, m_quantHeight);
                    input.Dock = DockStyle.None;
                    input.TabIndex = m_dandasIndex + 1;
                    input.DataSource = items;
                    input.DisplayMember = ListItem.CAPTION_PROPERTY;
                    input.ValueMember = CatalogRow.ITEM_PROPERTY;

                    m_mainContainer.Panel2.Controls.Add(caption);
                    m_mainContainer.Panel2.Controls.Add(input);
                    m_c2Value.Visible = true;
                }
                else
                {
                    m_c2Value.InUse = false;
                    m_mainContainer.Panel2.Controls.Remove(m_c2Value.Caption);
                    m_mainContainer.Panel2.Controls.Remove(m_c2Value.Input);
                }
            }
            catch (CatalogError err)
            {
                CatalogError._throw(this, err, ErrorLevel.Medium);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FillExtender (DataRow[] rows)
        {
            if (m_extenderList != null)
            {
                m_extenderList.Items.Clear();
                m_mainContainer.Panel2.Controls.Clear();

                foreach (DataRow row in rows)
                {
                    ListViewItem item = new ListViewItem(new string[] {
                        row[ClassNameSpace + ".Identifier"].ToString(),
                        row[ClassNameSpace + ".LocalIdentifier"].ToString(),
                        row[ClassNameSpace + ".ShortName"].ToString(),
                        row[ClassNameSpace + ".RowID"].ToString(),
                        row[ClassNameSpace + ".ItemType"].ToString()
                    });

                    switch (ValvaRiaStandards.CoreLib.ToInt(row[ClassNameSpace + ".ItemType"], 0))
                    {
                        case 1:

                            item.BackColor = Color.LightGreen;
                            break;
                        case 2:

                            item.BackColor = Color.LightCoral;
                            break;
                        case 3:

                            item.BackColor = Color.PaleGoldenrod;
                            break;
                        default:

                            item.BackColor = Color.LightBlue;
                            break;
                    }
                    m_extenderList.Items.Add(item);
                }

                if (rows.Length == 1)
                {
                    m_extenderList.Items[0].Selected = true;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void extenderList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListView listView = (ListView)sender;

            m_mainContainer.SuspendLayout();
            m_mainContainer.Panel2.Controls.Clear();

            if (listView.SelectedItems.Count > 0)
            {
                ListViewItem item = listView.SelectedItems[0];
                string key = item.SubItems[3].Text;
                int type = ValvaRiaStandards.CoreLib.ToInt(item.SubItems[4].Text, 0);

                m_obsValue.InitialText = item.SubItems[0].Text;
                m_txtValue.InitialText = item.SubItems[2].Text;
                NotifyItemChanged(ObsEntryTypeFlag.ObsCode, m_obsValue);

                switch (type)
                {
                    case 1:

                        m_baseCode = m_catalog.BaseCodeByKey(new Guid(key));
                        m_charExt1 = null;
                        m_charExt2 = null;
                        break;
                    case 2:

                        m_charExt1 = m_catalog.CharExtByKey(new Guid(key));
                        m_baseCode = m_catalog.BaseCodeByKey(m_charExt1.BaseCode_FK);
                        m_charExt2 = null;
                        break;
                    case 3:

                        m_charExt2 = m_catalog.CharExtByKey(new Guid(key));
                        m_charExt1 = m_catalog.CharExtByKey(new Guid(m_charExt2.CharExt_REF.ToString()));
                        m_baseCode = m_catalog.BaseCodeByKey(m_charExt1.BaseCode_FK);
                        break;
                }
                ExtenderQuantLayout(type);
            }
            m_mainContainer.ResumeLayout(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ModernLayout ()
        {
            this.SuspendLayout();
            int tabIndex = 0;

            BuildTopLabel(tabIndex++);
            int obsWidth = ModernObsPanel(tabIndex++);
            
            // 
            // quantSplitContainer
            // 
            m_quantContainer = new SplitContainer();
            m_quantContainer.SuspendLayout();

            m_quantContainer.Name = ClassNameSpace + ".quantContainer";
            m_quantContainer.Location = new Point(0, m_obsPanel.Bottom);
            m_quantContainer.Size = new Size(obsWidth, Height - m_obsPanel.Bottom);
            m_quantContainer.TabIndex = tabIndex++;
            m_quantContainer.Dock = DockStyle.Fill;
            m_quantContainer.BorderStyle = BorderStyle.Fixed3D;
            m_quantContainer.Panel1MinSize = Width / 4;
            m_quantContainer.Panel2MinSize = Width / 4;
            m_quantContainer.SplitterDistance = Width / 3;
            m_quantContainer.IsSplitterFixed = false;
            m_quantContainer.Panel2.AutoScroll = true;
            
            m_codeView = new SimpleTree();
            m_codeView.SuspendLayout();

            // 
            // codeView
            // 
            m_codeView.Name = ClassNameSpace + ".tree";
            m_codeView.Location = new Point(0, 0);
            m_codeView.Size = new Size(m_quantContainer.Width / 3, m_quantContainer.Height);
            m_codeView.TabIndex = 0;
            m_codeView.Dock = DockStyle.Fill;
            m_codeView.BorderStyle = BorderStyle.None;
            m_codeView.DragDropMarkColor = System.Drawing.Color.Black;
            m_codeView.LineColor = System.Drawing.SystemColors.ControlDark;
            m_codeView.FullRowSelect = true;
            m_codeView.LoadOnDemand = true;
            m_codeView.SelectionMode = TORLATIX.Core.UI.TREEVIEW.Tree.TreeSelectionMode.Single;
            m_codeView.ShowLines = true;
            m_codeModel = new TORLATIX.Core.UI.TREEVIEW.Tree.TreeModel();
            m_codeView.Model = m_codeModel;
            m_codeView.RowHeight = 25;
            m_codeView.SelectedNode = null;
            m_codeView.Text = ClassNameSpace + ".codeView";
            m_codeView.UseColumns = true;
            m_codeView.SelectionChanged += new EventHandler(ModernTree_SelectionChanged);
            m_codeView.Expanding += new EventHandler<SimpleTreeEventArgs>(ModernTree_Expanding);
            m_codeView.Enter += new EventHandler(Control_Enter);
            m_codeView.Leave += new EventHandler(Control_Leave);

            m_codeItem = new TreeColumn();
            m_codeItem.Header = ObsQuantValue.SHORTCUT_TREE + ObsQuantValue.SHORTCUT_DELIM + ClassNameSpace + ".item";
            m_codeItem.Width = 400;
            m_codeView.Columns.Add(m_codeItem);

            m_iconType = new TORLATIX.Core.UI.TREEVIEW.Tree.NodeControls.NodeStateIcon();
            m_iconType.DataPropertyName = ClassType + ".ItemType";

            m_textItem = new TORLATIX.Core.UI.TREEVIEW.Tree.NodeControls.NodeTextBox();
            m_textItem.DataPropertyName = ClassNameSpace + ".ShortName";

            m_codeView.NodeControls.Add(m_iconType);
            m_codeView.NodeControls.Add(m_textItem);

            m_quantContainer.Panel1.Controls.Add(m_codeView);
            
            // 
            // cmdPanel
            // 
            m_cmdPanel = new Panel();
            m_cmdPanel.SuspendLayout();

            m_cmdPanel.Name = ClassNameSpace + ".cmdPanel";
            m_cmdPanel.Location = new Point(Width - m_buttonHeight - WIDTH_SPACING / 2, m_topLabel.Bottom);
            m_cmdPanel.Size = new Size(m_buttonHeight + WIDTH_SPACING / 2, m_topLabel.Bottom);
            m_cmdPanel.BorderStyle = BorderStyle.None;
            m_cmdPanel.TabIndex = tabIndex++;
            m_cmdPanel.Dock = DockStyle.Right;

            obsWidth = ModernCmdLayout(0);
            m_cmdPanel.Controls.Add(m_cmdStrip);

            if (m_toolTip != null) m_toolTip.Dispose();
            m_toolTip = new ToolTip();
            m_toolTip.IsBalloon = false;
            m_toolTip.ShowAlways = true;
            m_toolTip.ToolTipIcon = ToolTipIcon.Info;
            m_toolTip.ToolTipTitle = ClassNameSpace + ".hint";

            Controls.Add(m_quantContainer);
            Controls.Add(m_obsPanel);
            Controls.Add(m_cmdPanel);
            Controls.Add(m_topLabel);

            m_codeView.ResumeLayout(false);
            m_obsPanel.ResumeLayout(false);
            m_quantContainer.ResumeLayout(false);
            m_cmdStrip.ResumeLayout(false);
            m_cmdPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
