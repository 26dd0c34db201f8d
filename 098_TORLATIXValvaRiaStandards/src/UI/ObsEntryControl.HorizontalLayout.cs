/*
 * Builds and drives the horizontal layout of the observation entry control. HorizontalLayout
 * creates the nested container tree: a class strip on the left, a command panel on the right, and
 * a main split container that holds the character area, the observation header panel and the
 * quantity panel. The two extension-list handlers fill the code and description labels and rebuild
 * the second-level extension list. Outside preset mode they also reset the quantity panel, and
 * both rebuild it afterwards. HorizontalQuantLayout, HorizontalSubparamLayout and
 * HorizontalToggleListLayout place caption/input pairs on m_quantPanel using shared row and
 * tab-index counters. HorizontalLayout must run first, because the handlers rely on the
 * m_quantPanel, m_charContainer and m_toolTip it creates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.Standards.UI
{
    public partial class ObsEntryControl : UserControl
    {
        /// <summary>
        /// Handles a first-level extension choice, either called directly with the CharExt as
        /// sender or raised by a ListBox whose SelectedItem is the CharExt. It updates the header,
        /// rebuilds the second-level list and lays out quantities only when that list is empty.
        /// </summary>
        private void VerticalExtension1List_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListBox list = null;
            // Only the exact type CharExt matches here; any other sender goes to the else branch
            // and is cast to ListBox.
            if (sender.GetType().Equals(typeof(CharExt)))   // Ez a hívás jön
                m_charExt1 = (CharExt)sender;
            else
            {
                list = (ListBox)sender;
                m_charExt1 = (CharExt)list.SelectedItem;
            }

            // In preset mode, the entered quantities and the current second-level selection are
            // left as they are.
            if (!m_presetMode)
            {
                ResetQuants();
                m_charExt2 = null;
                m_charExt2List = null;
            }

            // m_obsValue is bound to the m_obsCode label in HorizontalObsPanel, so the chosen code
            // appears there.
            m_obsValue.InitialText = m_charExt1.Code;

            // Leírósor kijelzése
            m_txtValue.InitialText = m_textFmt.OriginalText = m_charExt1.ObsText;
            // The tooltip on the description label shows the description followed by the hints
            // built from the extension's remarks.
            m_toolTip.SetToolTip(m_obsText, m_charExt1.ObsText + Hints(m_charExt1.Remarks));

            // Mennyiségi kijelzők beállítása
            m_quantPanel.SuspendLayout();
            m_quantPanel.Controls.Clear();
            // VerticalExtension2List returns the number of children. With none, quantities are
            // laid out from level 2. Otherwise they wait for a second-level choice, which lays out
            // from level 3.
            if (VerticalExtension2List(m_charExt1) <= 0)
                VerticalQuantLayout(2);

            // Csak akkor hívjuk meg az eseményt, ha a kiterjesztés nem virtuális
            if (!m_charExt1.IsVirtual) NotifyItemChanged(ObsEntryTypeFlag.Extension1, m_charExt1);
        }

        /// <summary>
        /// Rebuilds Panel2 of m_charContainer for the given extension and returns its child count.
        /// When there are children, it adds a caption label and m_charExt2List bound to them; with
        /// no children, Panel2 stays empty.
        /// </summary>
        private int VerticalExtension2List(CharExt fromCharExt)
        {
            // Kiterjesztés információk lekérdezése
            var childList = fromCharExt.CharExts(m_itemSortOrder);
            m_charContainer.SuspendLayout();
            m_charContainer.IsSplitterFixed = true;
            // The controls are copied out before Clear, so disposing them afterwards does not
            // change the collection being looped over.
            Control[] oldControls = new Control[m_charContainer.Panel2.Controls.Count];
            m_charContainer.Panel2.Controls.CopyTo(oldControls, 0);
            m_charContainer.Panel2.Controls.Clear();
            foreach (Control oldControl in oldControls) oldControl.Dispose();

            // Kiválasztott elem "gyereke", ha volt neki
            string str = String.IsNullOrEmpty(fromCharExt.ChildCaption) ? fromCharExt.Item : fromCharExt.ChildCaption;

            // Ha van kiterjesztés...
            if (childList.Length > 0)
            {
                // Főlabel létrehozása
                Label label = new Label();
                label.Name = "Caption";
                // The label reads "(" + shortcut + delimiter + " -> " + caption + ")". UseMnemonic
                // lets an ampersand in it act as an access key.
                label.Text = "(" + ObsQuantValue.SHORTCUT_EXTENSION2.ToString() + ObsQuantValue.SHORTCUT_DELIM + " -> " + str + ")";
                label.Location = new Point(0, 0);
                label.Size = new Size(m_charContainer.Panel2.Width, HEIGHT_SPACING + m_buttonHeight / 2);
                label.BackColor = ObsQuantValue.LABEL_COLOR;
                label.TabIndex = 0;
                label.Dock = DockStyle.Top;
                label.UseMnemonic = true;

                // Listdoboz létrehozása
                m_charExt2List = new ListBox();
                m_charExt2List.Name = "CharExt2List";
                m_charExt2List.Location = new Point(0, label.Height);
                m_charExt2List.Size = new Size(label.Width, m_charContainer.Panel2.Height - label.Height);
                m_charExt2List.BorderStyle = BorderStyle.None;
                m_charExt2List.BackColor = ObsQuantValue.DESELECTED_COLOR;
                m_charExt2List.TabIndex = 1;
                m_charExt2List.Dock = DockStyle.Fill;
                m_charExt2List.DataSource = childList;
                // m_showCodeList chooses whether the list shows codes or item texts; the key
                // column is the value in both cases.
                if (m_showCodeList) m_charExt2List.DisplayMember = CharExt.CODE_PROPERTY; else m_charExt2List.DisplayMember = CatalogRow.ITEM_PROPERTY;
                m_charExt2List.ValueMember = CatalogRow.KEY_PROPERTY;
                // Slot bekötés
                m_charExt2List.SelectedIndexChanged += new EventHandler(VerticalExtension2List_SelectedIndexChanged);
                m_charExt2List.Enter += new EventHandler(Control_Enter);
                m_charExt2List.Leave += new EventHandler(Control_Leave);

                // Vezérlők elhelyezése
                m_charContainer.Panel2.Controls.Add(m_charExt2List);
                m_charContainer.Panel2.Controls.Add(label);
                // Only when a list was added does the splitter become movable and get a new
                // distance.
                m_charContainer.IsSplitterFixed = false;
                m_charContainer.SplitterDistance = m_charContainer.Height / 2;
            }

            // ResumeLayout(false) skips an immediate layout pass; the pending layout happens
            // later.
            m_charContainer.ResumeLayout(false);

            return childList.Length;
        }

        /// <summary>
        /// Handles a second-level extension choice, with the same two sender forms as the
        /// first-level handler. m_charExt1 is kept, and quantities are always laid out from level
        /// 3.
        /// </summary>
        private void VerticalExtension2List_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListBox list = null;
            if (sender.GetType().Equals(typeof(CharExt)))   // Ez a hívás jön
                m_charExt2 = (CharExt)sender;
            else
            {
                list = (ListBox)sender;
                m_charExt2 = (CharExt)list.SelectedItem;
            }
            if (!m_presetMode) ResetQuants();   // Nem preszet üzemmod, akkor letesszük a kiterjesztést

            // The second-level code replaces the first-level code shown in the header.
            m_obsValue.InitialText = m_charExt2.Code;

            // Leírósor kijelzése
            m_txtValue.InitialText = m_textFmt.OriginalText = m_charExt2.ObsText;
            m_toolTip.SetToolTip(m_obsText, m_charExt2.ObsText + Hints(m_charExt2.Remarks));

            // Mennyiségi kijelzők beállítása
            m_quantPanel.SuspendLayout();
            m_quantPanel.Controls.Clear();
            VerticalQuantLayout(3);

            if (!m_charExt2.IsVirtual) NotifyItemChanged(ObsEntryTypeFlag.Extension2, m_charExt2);
        }

        /// <summary>
        /// Creates the whole control tree with layout suspended on every container, wires parents
        /// and children, then resumes each one and runs a single PerformLayout at the end.
        /// </summary>
        private void HorizontalLayout()
        {
            SuspendLayout();

            // i numbers the top-level tab stops: the main container gets 0, the command panel gets
            // 1, and 2 is passed to HorizontalCmdLayout, leaving i at 3.
            int i = 0;

            // Elem lemezek készlete
            m_classStrip = new ToolStrip();
            m_classStrip.SuspendLayout();
            m_classStrip.Name = "ClassStrip";
            m_classStrip.Location = new Point(0, 0);
            // The strip is docked left with AutoSize off, so only its width, m_buttonHeight,
            // matters.
            m_classStrip.Size = new Size(m_buttonHeight, this.Height);
            m_classStrip.GripStyle = ToolStripGripStyle.Hidden;
            m_classStrip.TabIndex = 0;
            m_classStrip.Text = "";
            m_classStrip.AutoSize = false;
            m_classStrip.Dock = DockStyle.Left;
            // Class buttons stack top to bottom; those that do not fit go to the overflow menu.
            m_classStrip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            m_classStrip.AllowMerge = false;
            m_classStrip.ImageList = imageClass;
            m_classStrip.ImageScalingSize = new Size(32, 32);

            // Főtábla létrehozása
            m_mainContainer = new SplitContainer();
            m_mainContainer.SuspendLayout();
            m_mainContainer.Name = "MainContainer";
            m_mainContainer.Location = new Point(m_buttonWidth, 0);
            m_mainContainer.Size = new Size(this.Width - m_buttonWidth, this.Height);
            m_mainContainer.TabIndex = i++;
            m_mainContainer.Dock = DockStyle.Fill;
            m_mainContainer.BorderStyle = BorderStyle.Fixed3D;
            m_mainContainer.Orientation = Orientation.Vertical;
            m_mainContainer.Panel1MinSize = m_buttonWidth;
            m_mainContainer.Panel2MinSize = m_buttonWidth;
            // Sizes here are computed before docking; Dock Fill resizes the container once it is
            // added to the control.
            m_mainContainer.SplitterDistance = m_mainContainer.Width / 2;
            m_mainContainer.IsSplitterFixed = false;
            // Panel2 scrolls because m_quantPanel grows with its content. SCROLLBAR_WIDTH is
            // subtracted from widths placed inside it.
            m_mainContainer.Panel2.AutoScroll = true;

            // Főoldal bázis/kód részének létrehozása 
            m_baseCodeContainer = new SplitContainer();
            m_baseCodeContainer.SuspendLayout();
            m_baseCodeContainer.Name = "BaseCodeContainer";
            m_baseCodeContainer.Location = new Point(0, 0);
            m_baseCodeContainer.Size = new Size(m_mainContainer.SplitterDistance, m_mainContainer.Height);
            m_baseCodeContainer.TabIndex = 0;
            m_baseCodeContainer.Dock = DockStyle.Fill;
            m_baseCodeContainer.BorderStyle = BorderStyle.Fixed3D;
            m_baseCodeContainer.Orientation = Orientation.Vertical;
            m_baseCodeContainer.Panel1MinSize = 0;
            m_baseCodeContainer.Panel2MinSize = 0;
            // The splitter is set to the full width and fixed, so Panel1 starts as wide as the
            // container allows.
            m_baseCodeContainer.SplitterDistance = m_baseCodeContainer.Width;
            m_baseCodeContainer.IsSplitterFixed = true;
            m_mainContainer.Panel1.Controls.Add(m_baseCodeContainer);

            // Karakterkereső-terület
            m_charContainer = new SplitContainer();
            m_charContainer.SuspendLayout();
            m_charContainer.Name = "CharContainer";
            m_charContainer.Location = new Point(0, 0);
            m_charContainer.Size = new Size(m_baseCodeContainer.SplitterDistance, m_mainContainer.Height);
            m_charContainer.TabIndex = 0;
            m_charContainer.Dock = DockStyle.Fill;
            m_charContainer.BorderStyle = BorderStyle.Fixed3D;
            m_charContainer.Orientation = Orientation.Vertical;
            m_charContainer.Panel1MinSize = 0;
            m_charContainer.Panel2MinSize = 0;
            m_charContainer.SplitterDistance = m_charContainer.Width;
            m_charContainer.IsSplitterFixed = true;
            // m_charContainer lives in Panel2 of the base/code container, and its own Panel2
            // receives the second-level extension list.
            m_baseCodeContainer.Panel2.Controls.Add(m_charContainer);

            // Főoldal obsz-panele
            int j = HorizontalObsPanel(0);

            // Főoldal mennyiségi kérdőív létrehozása
            m_quantPanel = new Panel();
            m_quantPanel.SuspendLayout();
            m_quantPanel.Name = "QuantPanel";
            // The quantity panel is placed directly under the header panel, at one or two rows
            // down depending on m_remOnObsPanel. With Dock None, this position is kept.
            m_quantPanel.Location = new Point(0, m_obsPanel.Height);
            // The height leaves a 30-pixel margin; AutoSize lets the panel grow past it when more
            // rows are added.
            m_quantPanel.Size = new Size(m_mainContainer.Panel2.Width - SCROLLBAR_WIDTH, m_mainContainer.Panel2.Height - m_obsPanel.Height - 30);
            m_quantPanel.TabIndex = 1;
            m_quantPanel.Dock = DockStyle.None;
            m_quantPanel.BorderStyle = BorderStyle.None;
            m_quantPanel.AutoSize = true;

            // Főoldal parancspanele létrehozása
            m_cmdPanel = new Panel();
            m_cmdPanel.SuspendLayout();
            m_cmdPanel.Name = "CmdPanel";
            // With Dock Right, the panel's width becomes the button height plus half of
            // WIDTH_SPACING.
            m_cmdPanel.Location = new Point(this.Width - m_buttonHeight - HEIGHT_SPACING / 2, 0);
            m_cmdPanel.Size = new Size(m_buttonHeight + WIDTH_SPACING / 2, this.Height);
            m_cmdPanel.BorderStyle = BorderStyle.None;
            m_cmdPanel.TabIndex = i++;
            m_cmdPanel.Dock = DockStyle.Right;

            // Főoldal kezelőpanele létrehozása
            j = HorizontalCmdLayout(i++);

            // Kommunikáló vezérlők elhelyezése
            m_cmdPanel.Controls.Add(m_cmdStrip);
            // Add order sets docking: the Fill container is added first, so it is docked last and
            // takes the space between the left strip and the right panel.
            this.Controls.Add(m_mainContainer);
            this.Controls.Add(m_classStrip);
            this.Controls.Add(m_cmdPanel);
            // Both panels use Dock None and rely on the positions set above.
            m_mainContainer.Panel2.Controls.Add(m_quantPanel);
            m_mainContainer.Panel2.Controls.Add(m_obsPanel);

            // Kijelző stílusok beállítása
            if (m_toolTip != null) m_toolTip.Dispose();
            m_toolTip = new ToolTip();
            m_toolTip.IsBalloon = false;
            m_toolTip.ShowAlways = true;
            m_toolTip.ToolTipIcon = ToolTipIcon.Info;
            m_toolTip.ToolTipTitle = "Leírás";

            // Elrendezések folytatása
            m_cmdStrip.ResumeLayout(false);
            m_cmdPanel.ResumeLayout(false);
            m_classStrip.ResumeLayout(false);
            m_mainContainer.ResumeLayout(false);
            m_baseCodeContainer.ResumeLayout(false);
            m_charContainer.ResumeLayout(false);
            m_obsPanel.ResumeLayout(false);
            m_quantPanel.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
        /// <summary>
        /// Builds m_obsPanel: the code label and the description label form the first row. When
        /// m_remOnObsPanel is set, a remarks label and combo form a second row. It returns the
        /// usable width, which is Panel2's width minus SCROLLBAR_WIDTH.
        /// </summary>
        private int HorizontalObsPanel(int tabIndex)
        {
            int width, height;

            width = m_mainContainer.Panel2.Width - SCROLLBAR_WIDTH;
            // Row height is HEIGHT_SPACING plus half a button height; for example, 8 and 32 give
            // 24 pixels, and the panel is 48 with the remarks row.
            height = HEIGHT_SPACING + m_buttonHeight / 2;

            // Menüpanel létrehozása (alapjelzet kijelzése)
            m_obsPanel = new Panel();
            m_obsPanel.SuspendLayout();
            m_obsPanel.Name = "ObsPanel";
            m_obsPanel.Location = new Point(0, 0);
            m_obsPanel.Size = new Size(width, (m_remOnObsPanel ? 2 * height : height));
            m_obsPanel.BorderStyle = BorderStyle.None;
            m_obsPanel.TabIndex = 0;
            m_obsPanel.Dock = DockStyle.None;
            m_obsPanel.AutoSize = false;
            // On resize, the description area is kept filling the width right of m_obsCode. A
            // combined value resizes its input and caption, a single value resizes its control,
            // and otherwise the plain description label is resized when data is present.
            m_obsPanel.Resize += new EventHandler(delegate(object sender, EventArgs e) {

                // Leíró sor jelzése esetén
                    if (m_txtValue.InUse)
                    {
                        // Kombinált üzem-e
                        if (m_txtValue.Input != null && m_txtValue.Caption != null)
                        {
                            // Szélesség átdimenziózása
                            m_txtValue.Input.Width = m_obsPanel.Width - m_obsCode.Width;
                            m_txtValue.Caption.Width = m_obsCode.Width;
                        }
                        else
                        {
                            // Szélesség átdimenziózása
                            m_txtValue.Control.Width = m_obsPanel.Width - m_obsCode.Width;
                        }
                    }
                    // Leíró sor nem létezik de adat van
                    else if (m_txtValue.DataPresent)
                    {
                        m_obsText.Width = m_obsPanel.Width - m_obsCode.Width;
                    }
                });


            // Azonosítópanel létrehozása
            m_obsCode = new Label();
            m_obsCode.Name = "ObsCode";
            m_obsCode.Location = new Point(0, 0);
            // The code column is a fixed 185 pixels; the description and remarks widths are
            // derived from it.
            m_obsCode.Size = new Size(185, height);
            m_obsCode.TabIndex = 0;
            m_obsCode.Text = "";
            m_obsCode.TextAlign = ContentAlignment.MiddleLeft;
            m_obsCode.Font = new Font("Arial", 10, FontStyle.Bold);
            m_obsCode.Dock = DockStyle.None;
            m_obsCode.BorderStyle = BorderStyle.None;
            m_obsCode.BackColor = ObsQuantValue.LABEL_COLOR;
            m_obsCode.AutoSize = false;
            // The code label is bound as the display of m_obsValue, which the selection handlers
            // set through InitialText.
            m_obsValue.Bind(ObsControlType.Undefined, null, m_obsCode, null);
            FollowerCode(100, 0, 85, height);

            // Leírópanel létrehozása
            m_obsText = new Label();
            m_obsText.Name = "ObsText";
            m_obsText.AutoSize = false;
            m_obsText.Location = new Point(m_obsCode.Width, 0);
            // The description label starts where the code label ends and takes the rest of the
            // panel width.
            m_obsText.Size = new Size(m_obsPanel.Width - m_obsCode.Width, height);
            m_obsText.TabIndex = 1;
            m_obsText.Text = "";
            m_obsText.TextAlign = ContentAlignment.MiddleLeft;
            m_obsText.Dock = DockStyle.None;
            m_obsText.BorderStyle = BorderStyle.None;
            // m_txtValue is bound to this label; the handlers write the extension description
            // through it.
            m_txtValue.Bind(ObsControlType.Undefined, null, m_obsText, null);

            // Megjegyzések panel létrehozása
            // (Két panelt rakunk egy sor helyére, de csak akkor, ha neki adjuk át a területet)
            if (m_remOnObsPanel)
            {
                m_remLabel = new Label();
                m_remLabel.Name = "RemLabel";
                m_remLabel.Location = new Point(0, height);
                m_remLabel.Size = new Size(m_obsCode.Width, m_buttonHeight);
                m_remLabel.TabIndex = 2;
                m_remLabel.Text = "";
                m_remLabel.TextAlign = ContentAlignment.MiddleCenter;
                m_remLabel.Dock = DockStyle.None;
                m_remLabel.BorderStyle = BorderStyle.None;
                m_remLabel.BackColor = ObsQuantValue.LABEL_COLOR;
                m_remLabel.UseMnemonic = true;

                // The remarks combo starts disabled.
                m_obsRemarks = new ComboBox();
                m_obsRemarks.Name = "ObsRemarks";
                m_obsRemarks.Location = new Point(m_obsCode.Width, height);
                m_obsRemarks.Size = new Size(m_obsPanel.Width - m_obsCode.Width, height);
                m_obsRemarks.DropDownStyle = ComboBoxStyle.DropDown;
                m_obsRemarks.TabIndex = 3;
                m_obsRemarks.Text = "";
                m_obsRemarks.Dock = DockStyle.None;
                m_obsRemarks.Enabled = false;
                // The remarks value is bound with the label as caption and a MemoHandler built
                // from m_currentBase.MemoPath, so m_currentBase must be set before this layout
                // runs.
                m_remValue.Bind(ObsControlType.Unlimited, m_remLabel, m_obsRemarks,
                    new MemoHandler("{v12}", m_currentBase.MemoPath));
                m_obsPanel.Controls.Add(m_remLabel);
                m_obsPanel.Controls.Add(m_obsRemarks);
            }

            // All children use Dock None, so the add order only affects z-order.
            m_obsPanel.Controls.Add(m_obsText);
            m_obsPanel.Controls.Add(m_obsCode);

            return width;
        }

        /// <summary>
        /// Vízszintes mennyiségi kérdőív kialakítása
        /// </summary>
        /// <param name="fromLevel">Melyik szinttől kérdezünk? A műszerlista felső indexe</param>
        private void HorizontalQuantLayout(int fromLevel)
        {
            // Töltőképernyő
            Cursor.Current = Cursors.WaitCursor;

            m_quantPanel.SuspendLayout();

            // InitQuants prepares the quantity values for the requested starting level before any
            // of them are placed.
            InitQuants(fromLevel);

            // op places one value. Only when HorizontalQuant reports it placed does the row
            // counter advance by 1 and the tab index by 5; for example, the third placed value
            // starts at row 2, tab 10.
            var op = new Quant(delegate(ObsQuantValue value)
            {
                if (HorizontalQuant(value))
                {
                    m_quantPos += 1;
                    m_quantIndex += 5;
                }
            });

            m_quantPos = 0;
            m_quantHeight = HEIGHT_SPACING + m_buttonHeight / 2;
            // Each column is half the panel width minus 2; a 400-pixel panel gives 198.
            m_quantWidth = m_quantPanel.Width / 2 - 2;
            m_quantIndex = 0;
            // This fixed call order sets the on-screen and tab order: remarks first, clock last.
            op(m_remValue);
            op(m_q1Value);
            op(m_q2Value);
            op(m_q3Value);
            op(m_ajValue);
            op(m_cdValue);
            op(m_c1Value);
            op(m_c2Value);
            op(m_o1Value);
            op(m_o2Value);
            op(m_o3Value);
            op(m_memValue);
            op(m_clkValue);
            // Controls become visible only after every value has been placed.
            m_quantList.ForEach(q => q.Visible = true);

            // UpdateAgain
            if (m_splitterDir)
            {
                // The splitter is nudged by one pixel, alternating direction on each call. This
                // forces the main container to lay out again, and the net shift over two calls is
                // zero.
                m_mainContainer.SplitterDistance += 1;
                m_splitterDir = false;
            }
            else
            {
                m_mainContainer.SplitterDistance -= 1;
                m_splitterDir = true;
            }

            // Preset values are applied only after the controls they fill exist.
            if (m_presetMode) PresetQuants();

            m_quantPanel.ResumeLayout(false);

            // Töltőképernyő vége
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Repurposes the m_o1Value slot for the parameter of the item chosen in the memo combo.
        /// When a parameter is found, it places a new caption at row m_bakzPos with its input one
        /// row below; otherwise the slot is switched off and its controls are removed.
        /// </summary>
        private void HorizontalSubparamLayout(ObsQuantValue memo)
        {
            ComboBox memoBox = (ComboBox)memo.Input;
            try
            {
                ListItem memoValue = (ListItem)memoBox.SelectedItem;
                // FindByParamID returns null when no parameter in m_params matches, which leads to
                // the else branch.
                Param currParam = Param.FindByParamID(m_params, memoValue.Param_ID);
                if (currParam != null)
                {
                    // The memo formatter is seeded from m_memValue's text, not from the memo
                    // argument.
                    m_memoFmt.OriginalText = m_memValue.TextValue;
                    // Ha az o1Value foglalt, a komponenseit eltávolítjuk
                    if (m_o1Value.InUse)
                    {
                        // The old caption and input are removed first, so replacing the parameter
                        // does not leave two sets of controls on the panel.
                        m_quantPanel.Controls.Remove(m_o1Value.Caption);
                        m_quantPanel.Controls.Remove(m_o1Value.Input);
                    }
                    m_o1Value.Parameter1 = currParam;
                    m_o1Value.OriginalValue = null;
                    m_o1Value.TextValue = "";
                    m_o1Value.InUse = true;

                    Label caption = m_o1Value.CreateLabel();
                    // Rows are multiples of m_quantHeight: with m_bakzPos 3 and a 24-pixel row,
                    // the caption sits at y 72 and the input at y 96.
                    caption.Location = new Point(0, m_bakzPos * m_quantHeight);
                    caption.Size = new Size(m_quantWidth, m_quantHeight);
                    caption.Dock = DockStyle.None;
                    caption.TabIndex = m_bakzIndex;
                    Control input = m_o1Value.Create(m_profile);
                    input.Location = new Point(0, (m_bakzPos + 1) * m_quantHeight);
                    input.Size = new Size(m_quantWidth, m_quantHeight);
                    input.Dock = DockStyle.None;
                    input.TabIndex = m_bakzIndex + 1;
                    m_quantPanel.Controls.Add(caption);
                    m_quantPanel.Controls.Add(input);
                    m_o1Value.Visible = true;
                }
                else
                {
                    m_o1Value.InUse = false;
                    m_quantPanel.Controls.Remove(m_o1Value.Caption);
                    m_quantPanel.Controls.Remove(m_o1Value.Input);
                }
            }
            catch (CatalogError ex)
            {
                // Catalog errors are reported at Medium level; other exceptions, such as a failed
                // cast, are not caught here.
                CatalogError._throw(this, ex, ErrorLevel.Medium);
            }
        }

        /// <summary>
        /// Fills the m_c2Value slot with a combo holding every item of the given combo except the
        /// selected one. For items A, B and C with B selected, the new list is A and C.
        /// </summary>
        private void HorizontalToggleListLayout(ObsQuantValue char1)
        {
            ComboBox xchar1 = (ComboBox)char1.Input;
            try
            {
                // The array has one slot fewer than the source list, for the selected item that is
                // skipped.
                ListItem[] resultItems = new ListItem[xchar1.Items.Count - 1];
                int k = 0;
                for (int i = 0; i < xchar1.Items.Count; i++)
                {
                    if ((ListItem)xchar1.Items[i] != (ListItem)xchar1.SelectedItem)
                        resultItems[k++] = (ListItem)xchar1.Items[i];
                }

                // A source list with a single item yields an empty array, so the m_c2Value slot is
                // switched off.
                if (resultItems.Length > 0)
                {
                    if (m_c2Value.InUse)
                    {
                        m_quantPanel.Controls.Remove(m_c2Value.Caption);
                        m_quantPanel.Controls.Remove(m_c2Value.Input);
                    }
                    // The new combo shares the parameter of the source value.
                    m_c2Value.Parameter1 = char1.Parameter1;
                    m_c2Value.OriginalValue = null;
                    m_c2Value.TextValue = "";
                    m_c2Value.InUse = true;

                    Label caption = m_c2Value.CreateLabel();
                    // Placement follows the same row scheme as the sub-parameter layout, using
                    // m_dandasPos and m_dandasIndex.
                    caption.Location = new Point(0, m_dandasPos * m_quantHeight);
                    caption.Size = new Size(m_quantWidth, m_quantHeight);
                    caption.Dock = DockStyle.None;
                    caption.TabIndex = m_dandasIndex;
                    ComboBox input = (ComboBox)m_c2Value.Create(m_profile);
                    input.Location = new Point(0, (m_dandasPos + 1) * m_quantHeight);
                    input.Size = new Size(m_quantWidth, m_quantHeight);
                    input.Dock = DockStyle.None;
                    input.TabIndex = m_dandasIndex + 1;
                    // The filtered array is the data source, showing captions and using the item
                    // column as the value.
                    input.DataSource = resultItems;
                    input.DisplayMember = ListItem.CAPTION_PROPERTY;
                    input.ValueMember = CatalogRow.ITEM_PROPERTY;
                    m_quantPanel.Controls.Add(caption);
                    m_quantPanel.Controls.Add(input);
                    m_c2Value.Visible = true;
                }
                else
                {
                    m_c2Value.InUse = false;
                    m_quantPanel.Controls.Remove(m_c2Value.Caption);
                    m_quantPanel.Controls.Remove(m_c2Value.Input);
                }
            }
            catch (CatalogError ex)
            {
                // As above, only CatalogError is caught and reported at Medium level.
                CatalogError._throw(this, ex, ErrorLevel.Medium);
            }
        }

    }
}
