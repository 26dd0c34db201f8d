/*
 * Builds and drives the modern layout of the observation entry control. It has three parts: a top
 * panel with the selected code and its text (plus an optional remarks row), a command strip docked
 * on the right, and Panel2 of m_quantContainer, where quantity fields are stacked as caption/input
 * pairs. A catalogue tree is filled one level per expand: code classes, base codes, first
 * extensions, then further extensions. Expanding or selecting a node stores the matching catalogue
 * object in m_codeClass, m_baseCode, m_charExt1 or m_charExt2, and later lookups by key read those
 * fields, so a parent level must be set before its children are clicked. When a selected item has
 * no children, ModernQuantLayout rebuilds the quantity fields; ModernSubparamLayout and
 * ModernToggleListLayout rebuild single fields after a choice in another field.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;

using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.TREEVIEW.Tree;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Standards.Sql;

namespace TORLATIX.ValvaRia.Standards.UI
{
    public partial class ObsEntryControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Creates m_obsPanel with the code label at the left and the text label filling the rest
        /// of the first row. When m_remOnObsPanel is set, a second row holds the remarks caption
        /// and combo box. The panel is not added to any parent here; the caller receives its width.
        /// </summary>
        int ModernObsPanel(int tabIndex)
        {
            // The width leaves room for the command strip, which ModernCmdLayout makes
            // m_buttonHeight wide, plus half a spacing. Example: Width 800, m_buttonHeight 64 and
            // WIDTH_SPACING 20 give 800 - 64 - 10 = 726.
            var relwidth = this.Width - m_buttonHeight - WIDTH_SPACING / 2;
            // One row's height, using integer division: HEIGHT_SPACING 8 and m_buttonHeight 64
            // give 8 + 32 = 40. ModernQuantLayout uses the same formula for its rows.
            var cellHeight = HEIGHT_SPACING + m_buttonHeight / 2;

            m_obsPanel = new System.Windows.Forms.Panel();
            m_obsPanel.SuspendLayout();
            m_obsPanel.Name = "_obsPanel" + ".ModernObsPanel:0.4.0028";
            m_obsPanel.Location = new System.Drawing.Point(0, 0);
            // The panel is two rows tall when the remarks row is shown, and m_buttonHeight tall
            // otherwise.
            m_obsPanel.Size = new System.Drawing.Size(relwidth, m_remOnObsPanel ? 2 * cellHeight : m_buttonHeight);
            m_obsPanel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            m_obsPanel.TabIndex = tabIndex;
            m_obsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            m_obsPanel.AutoSize = false;
            // Attached after the initial size and dock are set, so those assignments do not run
            // it. On later resizes it stretches the text label, and the remarks box when present,
            // across the width right of the code label. It does nothing while m_catalog is null.
            m_obsPanel.Resize += delegate
            {
                if (m_catalog != null)
                {
                    m_obsText.Size = new System.Drawing.Size(m_obsPanel.Width - m_obsCode.Width, m_obsText.Height);
                    if (m_remOnObsPanel) m_obsRemarks.Size = new System.Drawing.Size(m_obsPanel.Width - m_obsCode.Width, m_obsRemarks.Height);
                }
            };

            m_obsCode = new System.Windows.Forms.Label();
            m_obsCode.Name = "_obsCode" + ".ModernObsPanel:0.4.0429";
            m_obsCode.Location = new System.Drawing.Point(0, 0);
            // A fixed 185-pixel column. The text label, remarks caption and remarks box all take
            // their x position or width from this label's width.
            m_obsCode.Size = new System.Drawing.Size(185, cellHeight);
            m_obsCode.TabIndex = 0;
            m_obsCode.Text = "";
            m_obsCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            m_obsCode.Font = new System.Drawing.Font("Segoe UI", 10.0F, System.Drawing.FontStyle.Bold);
            m_obsCode.Dock = System.Windows.Forms.DockStyle.None;
            m_obsCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            m_obsCode.BackColor = ObsQuantValue.LABEL_COLOR;
            // Bound as the input of m_obsValue with no caption and no handler, the same call shape
            // used for the remarks pair below.
            m_obsValue.Bind(ObsControlType.Undefined, null, m_obsCode, null);
            FollowerCode(100, 0, 85, cellHeight);

            m_obsText = new System.Windows.Forms.Label();
            m_obsText.Name = "_obsText" + ".ModernObsPanel:0.4.1542";
            m_obsText.Location = new System.Drawing.Point(m_obsCode.Width, 0);
            // Sized from the panel's width at creation, which is relwidth because the panel has no
            // parent yet. The Resize handler keeps it in step afterwards.
            m_obsText.Size = new System.Drawing.Size(m_obsPanel.Width - m_obsCode.Width, cellHeight);
            m_obsText.TabIndex = 1;
            m_obsText.Text = "";
            m_obsText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            m_obsText.Dock = System.Windows.Forms.DockStyle.None;
            m_obsText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            m_txtValue.Bind(ObsControlType.Undefined, null, m_obsText, null);

            // The remarks row sits at y = cellHeight, under the first row. The caption fills the
            // code column and the combo box takes the rest.
            if (m_remOnObsPanel)
            {
                m_remLabel = new System.Windows.Forms.Label();
                m_remLabel.Name = "_remLabel" + ".ModernObsPanel:0.4.1851";
                m_remLabel.Location = new System.Drawing.Point(0, cellHeight);
                m_remLabel.Size = new System.Drawing.Size(m_obsCode.Width, cellHeight);
                m_remLabel.TabIndex = 2;
                m_remLabel.Text = "";
                m_remLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                m_remLabel.Dock = System.Windows.Forms.DockStyle.None;
                m_remLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
                m_remLabel.BackColor = ObsQuantValue.LABEL_COLOR;
                m_remLabel.UseMnemonic = true;
                m_obsRemarks = new System.Windows.Forms.ComboBox();
                m_obsRemarks.Name = "_obsRemarks" + ".ModernObsPanel:0.4.2152";
                m_obsRemarks.Location = new System.Drawing.Point(m_obsCode.Width, cellHeight);
                m_obsRemarks.Size = new System.Drawing.Size(m_obsPanel.Width - m_obsCode.Width, cellHeight);
                m_obsRemarks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
                m_obsRemarks.TabIndex = 3;
                m_obsRemarks.Text = "";
                m_obsRemarks.Dock = System.Windows.Forms.DockStyle.None;
                // The remarks box starts disabled; nothing in this method enables it.
                m_obsRemarks.Enabled = false;
                // Unlike the two labels above, the remarks are bound with their caption,
                // ObsControlType.Unlimited and a MemoHandler built on the current base's MemoPath.
                m_remValue.Bind(ObsControlType.Unlimited, m_remLabel, m_obsRemarks,
                    new MemoHandler("0.4.2529", m_currentBase.MemoPath));
                m_obsPanel.Controls.Add(m_remLabel);
                m_obsPanel.Controls.Add(m_obsRemarks);
            }

            m_obsPanel.Controls.Add(m_obsText);
            m_obsPanel.Controls.Add(m_obsCode);

            // Returns the width computed at the top, not the panel's current Width.
            return relwidth;
        }

        /// <summary>
        /// Rebuilds the quantity fields in Panel2 for the level passed on to InitQuants. Base codes
        /// without extensions call it with 1, and first extensions without children call it with 2.
        /// Layout stays suspended and the wait cursor shown for the whole rebuild.
        /// </summary>
        void ModernQuantLayout(int fromLevel)
        {
            Cursor.Current = Cursors.WaitCursor;
            m_quantContainer.Panel2.SuspendLayout();
            InitQuants(fromLevel);

            // Places one quantity. An in-use value gets its caption on row m_quantPos and its
            // input on the next row, and both counters advance by two. A value not in use has its
            // caption and input removed from Panel2. The value stays hidden here and is shown
            // later in one pass.
            Quant initQuant = delegate(ObsQuantValue value)
            {
                if (value.InUse)
                {
                    value.Visible = false;
                    var caption = value.CreateLabel();
                    caption.Location = new System.Drawing.Point(0, m_quantPos * m_quantHeight);
                    caption.Size = new System.Drawing.Size(m_quantWidth, m_quantHeight);
                    caption.Dock = System.Windows.Forms.DockStyle.None;
                    caption.TabIndex = m_quantIndex;
                    System.Windows.Forms.Control input = value.Create(m_profile);
                    input.Location = new System.Drawing.Point(0, (m_quantPos + 1) * m_quantHeight);
                    input.Size = new System.Drawing.Size(m_quantWidth, m_quantWidth);
                    input.Dock = System.Windows.Forms.DockStyle.None;
                    input.TabIndex = m_quantIndex + 1;
                    // The combo box's list is set only once its handle exists. The input is cast
                    // to ComboBox, so Create must return a ComboBox for every in-use value. A
                    // DataSource of null clears the list and text instead.
                    input.HandleCreated += delegate
                    {
                        if (value.DataSource != null)
                        {
                            ((ComboBox)input).DataSource = (ListItem[])(value.DataSource);
                            ((ComboBox)input).DisplayMember = ListItem.CAPTION_PROPERTY;
                            ((ComboBox)input).ValueMember = CatalogRow.ITEM_PROPERTY;
                        }
                        else
                        {
                            ((ComboBox)input).DataSource = null;
                            input.Text = "";
                        }
                    };
                    // Caption first, then input, matching their tab indices.
                    m_quantContainer.Panel2.Controls.Add(caption);
                    m_quantContainer.Panel2.Controls.Add(input);
                    m_quantPos += 2;
                    m_quantIndex += 2;
                }
                else
                {
                    value.Visible = false;
                    m_quantContainer.Panel2.Controls.Remove(value.Caption);
                    m_quantContainer.Panel2.Controls.Remove(value.Input);
                };
            };

            // Rows and tab indices restart at zero on every rebuild.
            m_quantPos = 0;
            m_quantHeight = HEIGHT_SPACING + m_buttonHeight / 2;
            // Half of Panel2's width less two pixels: a 300-pixel panel gives 148.
            m_quantWidth = m_quantContainer.Panel2.Width / 2 - 2;

            m_quantIndex = 0;

            // The call order below fixes both the vertical order and the tab order. Example: with
            // only m_remValue and m_q2Value in use, the remarks caption and input take rows 0 and
            // 1 with tab indices 0 and 1. q2 then takes rows 2 and 3 with tab indices 2 and 3.
            initQuant(m_remValue);
            initQuant(m_q1Value);
            initQuant(m_q2Value);
            initQuant(m_q3Value);
            initQuant(m_ajValue);
            initQuant(m_cdValue);
            initQuant(m_c1Value);
            initQuant(m_c2Value);
            initQuant(m_o1Value);
            initQuant(m_o2Value);
            initQuant(m_o3Value);
            initQuant(m_memValue);
            initQuant(m_clkValue);

            // Visibility is switched back on for the entries of m_quantList only after all
            // placements are done.
            foreach (var quant in m_quantList) quant.Visible = true;

            // Nudges the splitter by one pixel, alternating direction on each call. The distance
            // therefore swings between two values instead of drifting over repeated rebuilds.
            if (m_splitterDir)
            {
                m_quantContainer.SplitterDistance += 1;
                m_splitterDir = false;
            }
            else
            {
                m_quantContainer.SplitterDistance -= 1;
                m_splitterDir = true;
            }

            // PresetQuants runs only after every input has been created and placed.
            if (m_presetMode) PresetQuants();

            // Passing false resumes layout without forcing an immediate layout pass.
            m_quantContainer.Panel2.ResumeLayout(false);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Rebuilds the o1 field from the item chosen in the memo combo box. The item's Param_ID
        /// selects a Param from m_params, which becomes o1's parameter, and o1's value is cleared.
        /// If no Param matches, o1 is taken out of use and its controls removed. A selected item is
        /// expected; only CatalogError is handled here.
        /// </summary>
        void ModernSubparamLayout(ObsQuantValue memo)
        {
            ComboBox input = (ComboBox)(memo.Input);
            try
            {
                ListItem item = (ListItem)input.SelectedItem;
                Param param = Param.FindByParamID(m_params, item.Param_ID);
                if (param != null)
                {
                    // The memo's current text is kept as m_memoFmt's original text before o1
                    // changes.
                    m_memoFmt.OriginalText = m_memValue.ToString();
                    if (m_o1Value.InUse)
                    {
                        // The previous o1 pair is removed first, so it does not stay in Panel2
                        // beside the new controls that Create makes below.
                        m_quantContainer.Panel2.Controls.Remove(m_o1Value.Caption);
                        m_quantContainer.Panel2.Controls.Remove(m_o1Value.Input);
                    }
                    m_o1Value.Parameter1 = param;
                    m_o1Value.OriginalValue = null;
                    m_o1Value.TextValue = "";
                    m_o1Value.InUse = true;
                    System.Windows.Forms.Label label = m_o1Value.CreateLabel();
                    // Placed at the rows held in m_bakzPos and m_bakzIndex, not at the running
                    // m_quantPos that ModernQuantLayout advances.
                    label.Location = new System.Drawing.Point(0, m_bakzPos * m_quantHeight);
                    label.Size = new System.Drawing.Size(m_quantWidth, m_quantHeight);
                    label.Dock = System.Windows.Forms.DockStyle.None;
                    label.TabIndex = m_bakzIndex;
                    System.Windows.Forms.Control input2 = m_o1Value.Create(m_profile);
                    input2.Location = new System.Drawing.Point(0, (m_bakzPos + 1) * m_quantHeight);
                    input2.Size = new System.Drawing.Size(m_quantWidth, m_quantHeight);
                    input2.Dock = System.Windows.Forms.DockStyle.None;
                    input2.TabIndex = m_bakzIndex + 1;
                    m_quantContainer.Panel2.Controls.Add(label);
                    m_quantContainer.Panel2.Controls.Add(input2);
                    m_o1Value.Visible = true;
                }
                else
                {
                    m_o1Value.InUse = false;
                    m_quantContainer.Panel2.Controls.Remove(m_o1Value.Caption);
                    m_quantContainer.Panel2.Controls.Remove(m_o1Value.Input);
                }
            }
            catch (CatalogError e)
            {
                CatalogError._throw(this, e, ErrorLevel.Medium);
            }
        }

        /// <summary>
        /// Offers in c2 every entry of char1's list except the one selected there. With items A, B
        /// and C and B selected, c2 gets A and C. When nothing is left, as with a one-item list, c2
        /// is taken out of use and its controls removed.
        /// </summary>
        void ModernToggleListLayout(ObsQuantValue char1)
        {
            ComboBox input = (ComboBox)char1.Input;
            try
            {
                // The array is one short of the list, so the selected item must appear in the list
                // exactly once for the copy below to fill it.
                ListItem[] items = new ListItem[input.Items.Count - 1];
                int idx = 0;
                for (int pos = 0; pos < input.Items.Count; pos++)
                {
                    if (((ListItem)input.Items[pos]) != ((ListItem)input.SelectedItem)) items[idx++] = (ListItem)input.Items[pos];
                }
                if (items.Length > 0)
                {
                    if (m_c2Value.InUse)
                    {
                        m_quantContainer.Panel2.Controls.Remove(m_c2Value.Caption);
                        m_quantContainer.Panel2.Controls.Remove(m_c2Value.Input);
                    }
                    // c2 takes c1's parameter and is rebuilt at the rows held in m_dandasPos and
                    // m_dandasIndex.
                    m_c2Value.Parameter1 = m_c1Value.Parameter1;
                    m_c2Value.OriginalValue = null;
                    m_c2Value.TextValue = "";
                    m_c2Value.InUse = true;
                    System.Windows.Forms.Label label = m_c2Value.CreateLabel();
                    label.Location = new System.Drawing.Point(0, m_dandasPos * m_quantHeight);
                    label.Size = new System.Drawing.Size(m_quantWidth, m_quantHeight);
                    label.Dock = System.Windows.Forms.DockStyle.None;
                    label.TabIndex = m_dandasIndex;
                    System.Windows.Forms.ComboBox input2 = (ComboBox)m_c2Value.Create(m_profile);
                    input2.Location = new System.Drawing.Point(0, (m_dandasPos + 1) * m_quantHeight);
                    input2.Size = new System.Drawing.Size(m_quantWidth, m_quantHeight);
                    input2.Dock = System.Windows.Forms.DockStyle.None;
                    input2.TabIndex = m_dandasIndex + 1;
                    // Unlike in ModernQuantLayout, the list is assigned directly rather than on
                    // HandleCreated.
                    input2.DataSource = items;
                    input2.DisplayMember = ListItem.CAPTION_PROPERTY;
                    input2.ValueMember = CatalogRow.ITEM_PROPERTY;
                    m_quantContainer.Panel2.Controls.Add(label);
                    m_quantContainer.Panel2.Controls.Add(input2);
                    m_c2Value.Visible = true;
                }
                else
                {
                    m_c2Value.InUse = false;
                    m_quantContainer.Panel2.Controls.Remove(m_c2Value.Caption);
                    m_quantContainer.Panel2.Controls.Remove(m_c2Value.Input);
                }
            }
            catch (CatalogError e)
            {
                CatalogError._throw(this, e, ErrorLevel.Medium);
            }
        }

        /// <summary>
        /// Builds the vertical command strip with OK, Cancel and Help, plus a fourth button when
        /// bit 128 of m_buttonMask is set. The strip is not added to a parent here, and the method
        /// returns 0.
        /// </summary>
        int ModernCmdLayout(int tabIndex)
        {
            // The strip spans from the bottom of m_topLabel to the bottom of the control. Example:
            // Height 500 and a label bottom of 80 give 420. Each main button is then 420 / 3 - 10
            // = 130 high, and the optional button 420 / 4 - 20 = 85.
            int cmdHeight = this.Height - m_topLabel.Bottom;

            m_cmdStrip = new System.Windows.Forms.ToolStrip();
            m_cmdStrip.SuspendLayout();
            m_cmdStrip.Name = "_cmdStrip" + ".ModernCmdLayout:0.4.6012";
            m_cmdStrip.Location = new System.Drawing.Point(this.Width - m_buttonWidth, this.Height - cmdHeight);
            m_cmdStrip.Size = new System.Drawing.Size(m_buttonHeight, cmdHeight);
            m_cmdStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            m_cmdStrip.TabIndex = 2;
            m_cmdStrip.Text = "";
            m_cmdStrip.AutoSize = false;
            // Dock Right overrides the Location set above. The strip is m_buttonHeight wide, the
            // space ModernObsPanel leaves free.
            m_cmdStrip.Dock = System.Windows.Forms.DockStyle.Right;
            m_cmdStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            m_cmdStrip.AllowMerge = false;
            // Buttons take images from imageCmd by ImageIndex: 0, 1 and 6 for the main buttons and
            // 7 for the optional one.
            m_cmdStrip.ImageList = imageCmd;
            m_cmdStrip.ImageScalingSize = new System.Drawing.Size(32, 32);

            m_buttonOK = new System.Windows.Forms.ToolStripButton();
            m_buttonOK.Name = "_buttonOK" + ".ModernCmdLayout:0.4.6486";
            m_buttonOK.Text = Strings._010104 + ObsQuantValue.SHORTCUT_DELIM;
            m_buttonOK.ToolTipText = "";
            m_buttonOK.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            m_buttonOK.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            m_buttonOK.Size = new System.Drawing.Size(m_buttonHeight, cmdHeight / 3 - 10);
            m_buttonOK.AutoSize = false;
            m_buttonOK.ImageIndex = 0;
            // All buttons share CommandButton_Click, which receives the clicked button as sender.
            m_buttonOK.Click += new System.EventHandler(CommandButton_Click);
            System.Windows.Forms.ToolStripSeparator sep1 = new System.Windows.Forms.ToolStripSeparator();
            sep1.Name = "sep1" + ".ModernCmdLayout:0.4.7560";
            sep1.Size = new System.Drawing.Size(m_buttonHeight, 6);
            sep1.AutoSize = false;

            System.Windows.Forms.ToolStripButton buttonCancel = new System.Windows.Forms.ToolStripButton();
            buttonCancel.Name = "_buttonCancel" + ".ModernCmdLayout:0.4.7715";
            buttonCancel.Text = Strings._010106 + ObsQuantValue.SHORTCUT_DELIM;
            buttonCancel.ToolTipText = "";
            buttonCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            buttonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            buttonCancel.Size = new System.Drawing.Size(m_buttonHeight, cmdHeight / 3 - 10);
            buttonCancel.AutoSize = false;
            buttonCancel.ImageIndex = 1;
            buttonCancel.Click += new System.EventHandler(CommandButton_Click);
            System.Windows.Forms.ToolStripSeparator sep2 = new System.Windows.Forms.ToolStripSeparator();
            sep2.Name = "sep2" + ".ModernCmdLayout:0.4.8052";
            sep2.Size = new System.Drawing.Size(m_buttonHeight, 6);
            sep2.AutoSize = false;

            System.Windows.Forms.ToolStripButton buttonHelp = new System.Windows.Forms.ToolStripButton();
            buttonHelp.Name = "_buttonHelp" + ".ModernCmdLayout:0.4.8313";
            buttonHelp.Text = Strings._010105 + ObsQuantValue.SHORTCUT_DELIM;
            buttonHelp.ToolTipText = "";
            buttonHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            buttonHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            buttonHelp.Size = new System.Drawing.Size(m_buttonHeight, cmdHeight / 3 - 10);
            buttonHelp.AutoSize = false;
            buttonHelp.ImageIndex = 6;
            buttonHelp.Click += new System.EventHandler(CommandButton_Click);

            m_cmdStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                m_buttonOK,
                sep1,
                buttonCancel,
                sep2,
                buttonHelp});

            if ((m_buttonMask & 128L) != 0L)
            {
                System.Windows.Forms.ToolStripSeparator sep3 = new System.Windows.Forms.ToolStripSeparator();
                sep3.Name = "sep3" + ".ModernCmdLayout:0.4.9182";
                sep3.Size = new System.Drawing.Size(m_buttonHeight, 6);
                sep3.AutoSize = false;

                System.Windows.Forms.ToolStripButton toolTipButton = new System.Windows.Forms.ToolStripButton();
                toolTipButton.Name = "toolTipButton" + ".ModernCmdLayout:0.4.9341";
                toolTipButton.Text = Strings._001402 + ObsQuantValue.SHORTCUT_DELIM;
                toolTipButton.ToolTipText = "";
                toolTipButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
                toolTipButton.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
                toolTipButton.Size = new System.Drawing.Size(m_buttonHeight, cmdHeight / 4 - 20);
                toolTipButton.AutoSize = false;
                toolTipButton.ImageIndex = 7;
                toolTipButton.Click += new System.EventHandler(CommandButton_Click);

                m_cmdStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                    sep3,
                    toolTipButton});
            }

            return 0;
        }

        /// <summary>
        /// Fills a node's children when it expands. The node's Tag must be an ObsTreeNode whose
        /// Type picks the level. Its key is resolved through m_currentBase, and the result is
        /// stored as that level's current selection before its children are listed. Types other
        /// than the four handled here are ignored.
        /// </summary>
        void ModernTree_Expanding(object sender, TORLATIX.Core.UI.TREEVIEW.Tree.SimpleTreeEventArgs e)
        {
            try
            {
                ObsTreeNode node = (ObsTreeNode)e.Node.Tag;
                switch (node.Type)
                {
                    case "CodeClass":
                        // Basiscodes des Kodekatalogs laden
                        m_codeClass = m_currentBase.CodeClassByKey(node.Key);
                        ModernBaseCodeList(node, m_codeClass);
                        break;
                    case "BaseCode":
                        // Extension1 des Basiscodes laden
                        m_baseCode = m_currentBase.BaseCodeByKey(node.Key);
                        ModernExtension1List(node, m_baseCode);
                        break;
                    case "Extension1":
                        // Extension2 der Extension1 laden
                        m_charExt1 = m_currentBase.CharExtByKey(node.Key);
                        ModernExtension2List(node, m_charExt1);
                        break;
                    // Children of an Extension2 node are listed by the same method as its own
                    // level, so deeper levels are also typed Extension2 and overwrite m_charExt2.
                    case "Extension2":
                        // Nachfolger der Extension2 laden
                        m_charExt2 = m_currentBase.CharExtByKey(node.Key);
                        ModernExtension2List(node, m_charExt2);
                        break;
                }
            }
            catch (CatalogError er)
            {
                CatalogError._throw(this, er, ErrorLevel.Medium);
            }
        }

        /// <summary>
        /// Dispatches a tree selection to the click handler for the node's level, passing the node
        /// itself as sender. The sender must be a SimpleTree with a selected node whose Tag is an
        /// ObsTreeNode.
        /// </summary>
        void ModernTree_SelectionChanged(object sender, System.EventArgs e)
        {
            try
            {
                ObsTreeNode node = (ObsTreeNode)((SimpleTree)sender).SelectedNode.Tag;
                switch (node.Type)
                {
                    case "CodeClass":
                        ModernCodeClassNode_Click(node, null);
                        break;
                    case "BaseCode":
                        ModernBaseCodeNode_Click(node, null);
                        break;
                    case "Extension1":
                        ModernExtension1Node_Click(node, null);
                        break;
                    case "Extension2":
                        ModernExtension2Node_Click(node, null);
                        break;
                }
            }
            catch (CatalogError er)
            {
                CatalogError._throw(this, er, ErrorLevel.Medium);
            }
        }

        /// <summary>
        /// Adds one root node per code class to m_codeModel, each with a 16x16 copy of the icon
        /// that MapClassIcon picks for the class.
        /// </summary>
        void ModernCodeClassList(Catalog fromCatalog, CodeClass[] classes)
        {
            // With no classes, the class level is skipped: the catalogue's base codes go to the
            // tree root, or one is selected directly when none are listed.
            bool isEmptyCatalog = (classes.Length > 0 ? false : true);
            if (!isEmptyCatalog)
            {
                m_codeView.BeginUpdate();
                for (int pos = 0; pos < classes.Length; pos++)
                {
                    int classIndex = 0;
                    classIndex = MapClassIcon(classes[pos].Icon_ID);
                    System.Drawing.Image icon = new System.Drawing.Bitmap(imageClass.Images[classIndex], new System.Drawing.Size(16, 16));

                    // The last constructor argument is true when the class lists no base codes.
                    // Base code and first-extension nodes get the same flag from their own
                    // children.
                    bool isDummyNode = (classes[pos].BaseCodes(false, CatalogSortOrder.Default).Length > 0 ? false : true);

                    string nodeName = classes[pos].Item;

                    TORLATIX.Core.UI.TREEVIEW.Tree.SimpleNode codeClassNode = new ObsTreeNode(nodeName, "CodeClass", classes[pos].Key, null, null, icon, isDummyNode);
                    m_codeModel.Nodes.Add(codeClassNode);
                }
                m_codeView.EndUpdate();
            }
            else
            {
                try
                {
                    CodeClass codevirt = fromCatalog.CodeClasses(false)[0];
                    // A null sender clears m_codeClass and the entry fields, then base codes are
                    // listed with no parent node.
                    ModernCodeClassNode_Click(null, null);
                    ModernBaseCodeList(null, null);
                }
                catch (CatalogError e)
                {
                    CatalogError._throw(this, e, ErrorLevel.Medium);
                }
            }
        }

        /// <summary>
        /// Selects a code class. The sender is a CodeClass of exactly that type, an ObsTreeNode
        /// whose key is looked up in m_catalog, or null to clear the class. Outside preset mode,
        /// quantities and all lower selections are reset. In every case the code, text and tooltip
        /// are blanked and Panel2 is emptied.
        /// </summary>
        void ModernCodeClassNode_Click(object sender, System.EventArgs e)
        {
            ObsTreeNode node = null;
            if (sender != null)
            {
                if (sender.GetType().Equals(typeof(CodeClass))) m_codeClass = (CodeClass)sender;
                else
                {
                    node = (ObsTreeNode)sender;
                    m_codeClass = m_catalog.CodeClassByKey(node.Key);
                }
            }
            else m_codeClass = null;

            if (!m_presetMode)
            {
                ResetQuants();
                m_baseCode = null;
                m_charExt1 = null;
                m_charExt2 = null;
            }
            m_obsValue.InitialText = "";
            m_txtValue.InitialText = m_textFmt.OriginalText = "";
            m_toolTip.SetToolTip(m_obsText, "");
            m_quantContainer.Panel2.Controls.Clear();

            if (m_codeClass != null)
                if (!m_codeClass.IsVirtual) NotifyItemChanged(ObsEntryTypeFlag.CodeClass, m_codeClass);
        }

        /// <summary>
        /// Lists base codes under fromNode, or at the tree root when fromNode is null. The codes
        /// come from fromCodeClass or, without one, from the whole catalogue.
        /// </summary>
        void ModernBaseCodeList(ObsTreeNode fromNode, CodeClass fromCodeClass)
        {
            BaseCode[] baseCodes = null;
            if (fromCodeClass != null) baseCodes = fromCodeClass.BaseCodes(true, m_itemSortOrder);
            else baseCodes = m_catalog.BaseCodes(true, m_itemSortOrder);

            bool isEmptyClass = (baseCodes.Length > 0 ? false : true);

            if (!isEmptyClass)
            {
                System.Drawing.Image icon = new System.Drawing.Bitmap(imageClass.Images[17], new System.Drawing.Size(16, 16));
                m_codeView.BeginUpdate();

                // Existing children are cleared first, so expanding a node again replaces its list
                // instead of appending to it.
                if (fromNode != null) fromNode.Nodes.Clear();
                for (int pos = 0; pos < baseCodes.Length; pos++)
                {
                    bool isDummyNode = (baseCodes[pos].CharExts(CatalogSortOrder.Default).Length > 0 ? false : true);

                    string nodeName;
                    if (m_showCodeList) nodeName = baseCodes[pos].ItemEx;
                    else nodeName = baseCodes[pos].Item;

                    TORLATIX.Core.UI.TREEVIEW.Tree.SimpleNode baseCodeNode = new ObsTreeNode(nodeName, "BaseCode", baseCodes[pos].Key, baseCodes[pos].Code, baseCodes[pos].ObsText, icon, isDummyNode);

                    if (fromNode != null) fromNode.Nodes.Add(baseCodeNode);
                    else m_codeModel.Nodes.Add(baseCodeNode);
                }
                m_codeView.EndUpdate();
            }
            else
            {
                try
                {
                    // With nothing to list, the base codes are read again with false and the
                    // default order, and the first entry is selected as if clicked.
                    BaseCode baseCodevirt = (fromCodeClass != null ? fromCodeClass.BaseCodes(false, CatalogSortOrder.Default) : m_catalog.BaseCodes(false, CatalogSortOrder.Default))[0];
                    ModernBaseCodeNode_Click(baseCodevirt, null);
                }
                catch (CatalogError e)
                {
                    CatalogError._throw(this, e, ErrorLevel.Medium);
                }
            }
        }

        /// <summary>
        /// Selects a base code. The sender must not be null: it is a BaseCode of exactly that type,
        /// or an ObsTreeNode. A node's key is looked up in m_codeClass when a class is selected,
        /// and in the catalogue otherwise.
        /// </summary>
        void ModernBaseCodeNode_Click(object sender, System.EventArgs e)
        {
            ObsTreeNode node = null;
            if (sender.GetType().Equals(typeof(BaseCode))) m_baseCode = (BaseCode)sender;
            else if (m_codeClass != null)
            {
                node = (ObsTreeNode)sender;
                m_baseCode = m_codeClass.BaseCodeByKey(node.Key);
            }
            else
            {
                node = (ObsTreeNode)sender;
                m_baseCode = m_catalog.BaseCodeByKey(node.Key);
            }
            if (!m_presetMode)
            {
                ResetQuants();
                m_charExt1 = null;
                m_charExt2 = null;
            }
            m_obsValue.InitialText = m_baseCode.Code;
            m_txtValue.InitialText = m_textFmt.OriginalText = m_baseCode.ObsText;
            // The tooltip is the observation text followed by whatever Hints builds from the
            // remarks.
            m_toolTip.SetToolTip(m_obsText, m_baseCode.ObsText + Hints(m_baseCode.Remarks));
            m_quantContainer.Panel2.Controls.Clear();

            // With no first extensions the base code is a leaf, and quantities are laid out from
            // level 1. When the sender is a BaseCode, node is null and any extensions go to the
            // tree root.
            if (ModernExtension1List(node, m_baseCode) == 0) ModernQuantLayout(1);
            if (!m_baseCode.IsVirtual) NotifyItemChanged(ObsEntryTypeFlag.BaseCode, m_baseCode);
        }

        /// <summary>
        /// Lists the extensions of a base code under fromNode, or at the root when fromNode is
        /// null, and returns their count. A count of 0 tells callers to lay out quantities.
        /// </summary>
        int ModernExtension1List(ObsTreeNode fromNode, BaseCode fromBaseCode)
        {
            CharExt[] charExts = fromBaseCode.CharExts(m_itemSortOrder);

            if (charExts.Length > 0)
            {
                System.Drawing.Image icon = new System.Drawing.Bitmap(imageClass.Images[18], new System.Drawing.Size(16, 16));
                m_codeView.BeginUpdate();
                if (fromNode != null) fromNode.Nodes.Clear();
                for (int pos = 0; pos < charExts.Length; pos++)
                {
                    bool isDummyNode = (charExts[pos].CharExts(CatalogSortOrder.Default).Length > 0 ? false : true);

                    string nodeName;
                    if (m_showCodeList) nodeName = charExts[pos].ItemEx;
                    else nodeName = charExts[pos].Item;

                    TORLATIX.Core.UI.TREEVIEW.Tree.SimpleNode charExt1Node = new ObsTreeNode(nodeName, "Extension1", charExts[pos].Key, charExts[pos].Code, charExts[pos].ObsText, icon, isDummyNode);
                    if (fromNode != null) fromNode.Nodes.Add(charExt1Node);
                    else m_codeModel.Nodes.Add(charExt1Node);
                }
                m_codeView.EndUpdate();
            }
            return charExts.Length;
        }

        /// <summary>
        /// Selects a first extension. The sender is a CharExt of exactly that type, or an
        /// ObsTreeNode whose key is resolved through m_baseCode, so a base code must already be
        /// selected. Outside preset mode, only quantities and the second extension are reset.
        /// </summary>
        void ModernExtension1Node_Click(object sender, System.EventArgs e)
        {
            ObsTreeNode node = null;
            if (sender.GetType().Equals(typeof(CharExt))) m_charExt1 = (CharExt)sender;
            else
            {
                node = (ObsTreeNode)sender;
                m_charExt1 = m_baseCode.CharExtByKey(node.Key);
            }
            if (!m_presetMode)
            {
                ResetQuants();
                m_charExt2 = null;
            }
            m_obsValue.InitialText = m_charExt1.Code;
            m_txtValue.InitialText = m_textFmt.OriginalText = m_charExt1.ObsText;
            m_toolTip.SetToolTip(m_obsText, m_charExt1.ObsText + Hints(m_charExt1.Remarks));
            m_quantContainer.Panel2.Controls.Clear();

            // A first extension without children is a leaf, and quantities are laid out from level
            // 2.
            if (ModernExtension2List(node, m_charExt1) == 0) ModernQuantLayout(2);
            if (!m_charExt1.IsVirtual) NotifyItemChanged(ObsEntryTypeFlag.Extension1, m_charExt1);
        }

        /// <summary>
        /// Lists the child extensions of fromCharExt and returns their count. It serves the second
        /// level and every deeper one, and all nodes it creates are typed Extension2.
        /// </summary>
        int ModernExtension2List(ObsTreeNode fromNode, CharExt fromCharExt)
        {
            CharExt[] charExts = fromCharExt.CharExts(m_itemSortOrder);

            if (charExts.Length > 0)
            {
                System.Drawing.Image icon = new System.Drawing.Bitmap(imageClass.Images[19], new System.Drawing.Size(16, 16));
                // Every node here gets the flag as true, without the check for children that the
                // upper levels make.
                bool isDummyNode = true;

                m_codeView.BeginUpdate();
                if (fromNode != null) fromNode.Nodes.Clear();
                for (int pos = 0; pos < charExts.Length; pos++)
                {
                    string nodeName;
                    if (m_showCodeList) nodeName = charExts[pos].ItemEx;
                    else nodeName = charExts[pos].Item;

                    TORLATIX.Core.UI.TREEVIEW.Tree.SimpleNode charExt2Node = new ObsTreeNode(nodeName, "Extension2", charExts[pos].Key, charExts[pos].Code, charExts[pos].ObsText, icon, isDummyNode);
                    if (fromNode != null) fromNode.Nodes.Add(charExt2Node);
                    else m_codeModel.Nodes.Add(charExt2Node);
                }
                m_codeView.EndUpdate();
            }
            return charExts.Length;
        }
    }
}
