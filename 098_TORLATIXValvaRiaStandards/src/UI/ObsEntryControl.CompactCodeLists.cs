/*
 * Builds the vertical layout and the compact command strip of the observation entry control, and
 * runs a cascading selection through four catalog levels: code class, base code, first extension
 * and second extension. Each level's handler stores the chosen item, clears deeper state unless
 * m_presetMode is set, and shows the item's code, observation text and tooltip. It then removes
 * the tab pages of deeper levels by key and builds the next level's list page, or the quantity
 * layout when that level has no children. When the code class or base code level is empty, no page
 * is shown and the next handler is called directly. The handlers share m_codeClass, m_baseCode,
 * m_charExt1, m_charExt2, their list fields and m_tabControl.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using TORLATIX.ValvaRia.Business;

using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.DatabaseProxy;

namespace TORLATIX.ValvaRia.Standards.UI
{
    public partial class ObsEntryControl : UserControl
    {
        #region Implementation of Layoutstrategy

        /// <summary>
        /// Creates the control tree for the vertical layout. A class strip is docked at the top and
        /// a command panel at the bottom. Between them a horizontal SplitContainer holds nested
        /// code containers in its upper pane and the observation and quantity panels in its
        /// scrollable lower pane.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void VerticalLayout()
        {
            // Layout stays suspended while properties are set, so the control is laid out only
            // once, by PerformLayout at the end.
            this.SuspendLayout();
            // Tab indexes follow creation order: the class strip gets 0, the main container 1 and
            // the command panel 2, and 3 is passed to VerticalCmdLayout.
            int iTabIndex = 0;

            // define _ALL_ toolstrips "later" with setting stretch properties
            m_classStrip = new ToolStrip();
            m_classStrip.SuspendLayout();

            m_classStrip.Location = new System.Drawing.Point(0, 0);
            m_classStrip.Name = "ClassStrip";
            m_classStrip.Size = new System.Drawing.Size(this.Width, m_buttonHeight);
            m_classStrip.GripStyle = ToolStripGripStyle.Hidden;
            m_classStrip.TabIndex = iTabIndex++;
            m_classStrip.Text = "";
            // With AutoSize off, the strip keeps the m_buttonHeight height given above.
            m_classStrip.AutoSize = false;
            m_classStrip.Dock = DockStyle.Top;
            m_classStrip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            m_classStrip.AllowMerge = false;
            m_classStrip.ImageList = imageClass;
            // Images come from imageClass and are drawn at 32 by 32 pixels.
            m_classStrip.ImageScalingSize = new Size(32, 32);
            // define splitter container 
            m_mainContainer = new SplitContainer();
            m_mainContainer.SuspendLayout();
            m_mainContainer.Name = "MainContainer";
            m_mainContainer.Location = new System.Drawing.Point(0, m_buttonHeight);
            // This starting size is only used for the splitter distance below, because Dock Fill
            // resizes the container once the layout runs.
            m_mainContainer.Size = new System.Drawing.Size(this.Width, this.Height - m_buttonHeight);
            m_mainContainer.TabIndex = iTabIndex++;
            m_mainContainer.Dock = DockStyle.Fill;
            m_mainContainer.BorderStyle = BorderStyle.Fixed3D;
            m_mainContainer.Orientation = Orientation.Horizontal;
            // Both panes keep at least one button height, so neither can be collapsed by dragging
            // the movable splitter.
            m_mainContainer.Panel1MinSize = m_buttonHeight;
            m_mainContainer.Panel2MinSize = m_buttonHeight;
            // The splitter starts halfway down. For a 600 pixel control with a 40 pixel button
            // height, the container is 560 high and the splitter is at 280.
            m_mainContainer.SplitterDistance = m_mainContainer.Height / 2;
            m_mainContainer.IsSplitterFixed = false;
            // The lower pane scrolls because the AutoSize quantity panel placed in it can grow
            // taller than the pane.
            m_mainContainer.Panel2.AutoScroll = true;


            // The base code container fills the upper pane of the main container, and its lower
            // pane hosts the char container.
            m_baseCodeContainer = new SplitContainer();
            m_baseCodeContainer.SuspendLayout();
            m_baseCodeContainer.Name = "BaseCodeContainer";
            m_baseCodeContainer.Location = new System.Drawing.Point(0, 0);
            m_baseCodeContainer.Size = new System.Drawing.Size(m_mainContainer.Width, m_mainContainer.SplitterDistance);
            m_baseCodeContainer.TabIndex = 0;
            m_baseCodeContainer.Dock = DockStyle.Fill;
            m_baseCodeContainer.BorderStyle = BorderStyle.Fixed3D;
            m_baseCodeContainer.Orientation = Orientation.Horizontal;
            m_baseCodeContainer.Panel1MinSize = 0;
            m_baseCodeContainer.Panel2MinSize = 0;
            // The splitter is requested at the full height and cannot be moved, so the upper pane
            // takes the space. Minimum sizes of 0 let the lower pane shrink to nothing.
            m_baseCodeContainer.SplitterDistance = m_baseCodeContainer.Height;
            m_baseCodeContainer.IsSplitterFixed = true;
            m_mainContainer.Panel1.Controls.Add(m_baseCodeContainer);

            // The char container repeats the base code container pattern, one level deeper inside
            // its lower pane.
            m_charContainer = new SplitContainer();
            m_charContainer.SuspendLayout();
            m_charContainer.Name = "CharContainer";
            m_charContainer.Location = new System.Drawing.Point(0, 0);
            m_charContainer.Size = new System.Drawing.Size(m_mainContainer.Width, m_baseCodeContainer.SplitterDistance);
            m_charContainer.TabIndex = 0;
            m_charContainer.Dock = DockStyle.Fill;
            m_charContainer.BorderStyle = BorderStyle.Fixed3D;
            m_charContainer.Orientation = Orientation.Horizontal;
            m_charContainer.Panel1MinSize = 0;
            m_charContainer.Panel2MinSize = 0;
            m_charContainer.SplitterDistance = m_charContainer.Height;
            m_charContainer.IsSplitterFixed = true;
            m_baseCodeContainer.Panel2.Controls.Add(m_charContainer);


            // define panel for some text infos
            int x = VerticalObsPanel(0);

            // define panel for quants 
            m_quantPanel = new Panel();
            m_quantPanel.SuspendLayout();
            m_quantPanel.Name = "QuantPanel";
            m_quantPanel.Location = new System.Drawing.Point(0, m_obsPanel.Height);
            // The width leaves room for the vertical scroll bar of the lower pane, and the height
            // leaves room for the observation panel plus 30 pixels. m_obsPanel must therefore
            // exist after VerticalObsPanel, because its Height is read here and above.
            m_quantPanel.Size = new System.Drawing.Size(m_mainContainer.Panel2.Width - SCROLLBAR_WIDTH, m_mainContainer.Panel2.Height - m_obsPanel.Height - 30);
            m_quantPanel.TabIndex = 1;
            m_quantPanel.Dock = System.Windows.Forms.DockStyle.None;
            m_quantPanel.BorderStyle = BorderStyle.None;
            // AutoSize lets the panel grow with the quantity fields added later, and the scrolling
            // pane shows scroll bars when they overflow.
            m_quantPanel.AutoSize = true;

            // define panel for commands 
            m_cmdPanel = new System.Windows.Forms.Panel();
            m_cmdPanel.SuspendLayout();
            m_cmdPanel.Name = "CmdPanel";
            // The explicit location and size only give a starting point, because the Bottom dock
            // places the panel against the lower edge.
            m_cmdPanel.Location = new System.Drawing.Point(0, this.Height - m_buttonHeight - HEIGHT_SPACING / 2);
            m_cmdPanel.Size = new System.Drawing.Size(this.Width, m_buttonHeight + WIDTH_SPACING / 2);
            m_cmdPanel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            m_cmdPanel.TabIndex = iTabIndex++;
            m_cmdPanel.Dock = DockStyle.Bottom;

            // define commandbuttons strip and add it at bottom 
            x = VerticalCmdLayout(iTabIndex++);
            // m_cmdStrip is created by VerticalCmdLayout on the previous line, so the call must
            // come before this Add.
            m_cmdPanel.Controls.Add(m_cmdStrip);

            // finish the layout
            this.Controls.Add(m_mainContainer);
            // The Fill-docked container is added first and the Top and Bottom docked controls
            // after it. WinForms therefore docks the strips first, and the container takes only
            // the space they leave.
            this.Controls.Add(m_classStrip);
            this.Controls.Add(m_cmdPanel);

            // add the quant fields and the obs text 
            m_mainContainer.Panel2.Controls.Add(m_quantPanel);
            m_mainContainer.Panel2.Controls.Add(m_obsPanel);

            // finally we add a tooltip support for the obs field
            if (m_toolTip != null) m_toolTip.Dispose();
            m_toolTip = new ToolTip();
            m_toolTip.IsBalloon = false;
            m_toolTip.ShowAlways = true;
            m_toolTip.ToolTipIcon = ToolTipIcon.Info;
            // Every tooltip the selection handlers set on m_obsText shows this title and the info
            // icon.
            m_toolTip.ToolTipTitle = "Erläuterung";

            // and let the forms dance ...
            m_cmdStrip.ResumeLayout(false);
            m_cmdPanel.ResumeLayout(false);
            m_classStrip.ResumeLayout(false);
            m_mainContainer.ResumeLayout(false);
            m_baseCodeContainer.ResumeLayout(false);
            m_charContainer.ResumeLayout(false);

            // and the panels
            m_obsPanel.ResumeLayout(false);
            m_quantPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Builds the compact command strip with OK, Save and Cancel buttons separated by
        /// separators. A Quantity button is added when bit 128 of m_buttonMask is set. Every button
        /// raises CommandButton_Click with itself as sender.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int CompactCmdLayout(int tabIndex)
        {
            m_cmdStrip = new System.Windows.Forms.ToolStrip();
            m_cmdStrip.SuspendLayout();
            m_cmdStrip.Location = new System.Drawing.Point(0, 0);
            m_cmdStrip.Name = "CmdStrip";
            m_cmdStrip.Size = new System.Drawing.Size(this.Width, m_buttonHeight);
            m_cmdStrip.GripStyle = ToolStripGripStyle.Hidden;
            // The tab index is fixed at 2, whatever tabIndex is passed in.
            m_cmdStrip.TabIndex = 2;
            m_cmdStrip.Text = "";
            m_cmdStrip.AutoSize = false;
            m_cmdStrip.Dock = DockStyle.Bottom;
            m_cmdStrip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            m_cmdStrip.AllowMerge = false;

            // Button images come from imageCmd and are drawn at 32 by 32 pixels.
            m_cmdStrip.ImageList = imageCmd;
            m_cmdStrip.ImageScalingSize = new Size(32, 32);

            m_buttonOK = new System.Windows.Forms.ToolStripButton();
            m_buttonOK.Name = "ButtonOK";
            // Every caption ends with ObsQuantValue.SHORTCUT_DELIM, the same delimiter used on the
            // tab page captions.
            m_buttonOK.Text = "OK" + ObsQuantValue.SHORTCUT_DELIM;
            m_buttonOK.ToolTipText = "";
            m_buttonOK.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            m_buttonOK.TextImageRelation = TextImageRelation.TextBeforeImage;
            // All buttons share this width. A m_buttonWidth of 80 gives 2 * 80 - 50 = 110 pixels.
            m_buttonOK.Size = new System.Drawing.Size(2 * m_buttonWidth - 50, m_buttonHeight);
            m_buttonOK.AutoSize = false;
            // Image indexes 0, 1, 6 and 7 select the OK, Save, Cancel and Quantity images from
            // imageCmd.
            m_buttonOK.ImageIndex = 0;
            m_buttonOK.Click += new System.EventHandler(CommandButton_Click);

            // The separators and the Save and Cancel buttons live only in local variables, so
            // after this method they can be reached only through m_cmdStrip.Items.
            ToolStripSeparator m_buttonSeparator1 = new ToolStripSeparator();
            m_buttonSeparator1.Name = "ButtonSeparator1";
            m_buttonSeparator1.Size = new System.Drawing.Size(6, m_buttonHeight);
            m_buttonSeparator1.AutoSize = false;

            ToolStripButton m_buttonSave = new System.Windows.Forms.ToolStripButton();
            m_buttonSave.Name = "ButtonSave";
            m_buttonSave.Text = "Speichern" + ObsQuantValue.SHORTCUT_DELIM; ;
            m_buttonSave.ToolTipText = "";
            m_buttonSave.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            m_buttonSave.TextImageRelation = TextImageRelation.TextBeforeImage;
            m_buttonSave.Size = new System.Drawing.Size(2 * m_buttonWidth - 50, m_buttonHeight);
            m_buttonSave.AutoSize = false;
            m_buttonSave.ImageIndex = 1;
            m_buttonSave.Click += new System.EventHandler(CommandButton_Click);

            ToolStripSeparator m_buttonSeparator2 = new ToolStripSeparator();
            m_buttonSeparator2.Name = "ButtondSeparator2";
            m_buttonSeparator2.Size = new System.Drawing.Size(6, m_buttonHeight);
            m_buttonSeparator2.AutoSize = false;

            ToolStripButton m_buttonCancel = new System.Windows.Forms.ToolStripButton();
            m_buttonCancel.Name = "ButtonCancel";
            m_buttonCancel.Text = "Abbruch" + ObsQuantValue.SHORTCUT_DELIM;
            m_buttonCancel.ToolTipText = "";
            m_buttonCancel.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            m_buttonCancel.TextImageRelation = TextImageRelation.TextBeforeImage;
            m_buttonCancel.Size = new System.Drawing.Size(2 * m_buttonWidth - 50, m_buttonHeight);
            m_buttonCancel.AutoSize = false;
            m_buttonCancel.ImageIndex = 6;
            m_buttonCancel.Click += new System.EventHandler(CommandButton_Click);

            // first column of task panels 
            m_cmdStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { m_buttonOK, m_buttonSeparator1, m_buttonSave, m_buttonSeparator2, m_buttonCancel });

            // Only when bit value 128 is set does the strip get a separator and the Quantity
            // button. A mask of 0x80 shows it, a mask of 0x7F does not.
            if ((m_buttonMask & 128L) != 0)
            {
                ToolStripSeparator m_buttonSeparator50 = new ToolStripSeparator();
                m_buttonSeparator50.Name = "ButtonSeparator50";
                m_buttonSeparator50.Size = new System.Drawing.Size(6, m_buttonHeight);
                m_buttonSeparator50.AutoSize = false;

                ToolStripButton m_buttonMask43 = new System.Windows.Forms.ToolStripButton();
                m_buttonMask43.Name = "ButtonMask_4.3";
                m_buttonMask43.Text = "Quantität" + ObsQuantValue.SHORTCUT_DELIM;
                m_buttonMask43.ToolTipText = "";
                m_buttonMask43.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                m_buttonMask43.TextImageRelation = TextImageRelation.TextBeforeImage;
                m_buttonMask43.Size = new System.Drawing.Size(2 * m_buttonWidth - 50, m_buttonHeight);
                m_buttonMask43.AutoSize = false;
                m_buttonMask43.ImageIndex = 7;
                m_buttonMask43.Click += new System.EventHandler(CommandButton_Click);

                // second column of task panels (optional)
                m_cmdStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { m_buttonSeparator50, m_buttonMask43 });
            }

            // The result is always 0.
            return 0;
        }

        #endregion

        // Helper method
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ListBox CompactPage(string name, string caption, int index)
        {
            // Creates a tab page holding a ListBox that fills it, adds the page to m_tabControl
            // and returns the list for the caller to bind. The page key is "Page" + name, so
            // "BaseCodeList" becomes "PageBaseCodeList". The selection handlers pass that key to
            // RemoveByKey to drop stale pages.
            TabPage myPage = new TabPage();
            myPage.SuspendLayout();
            myPage.Name = "Page" + name;
            myPage.Text = caption;
            myPage.ImageIndex = 0;
            myPage.BorderStyle = BorderStyle.None;
            // This assignment wins over the 0 set above, so the page icon is the one at index.
            myPage.ImageIndex = index;
            myPage.ToolTipText = name;

            ListBox myList = new ListBox();
            myList.Name = "ListShort" + name;
            myList.Location = new System.Drawing.Point(0, 0);
            myList.Size = new System.Drawing.Size(myPage.Width, myPage.Height);
            myList.TabIndex = 0;
            myList.BorderStyle = BorderStyle.Fixed3D;
            myList.Dock = DockStyle.Fill;

            myPage.Controls.Add(myList);
            // The page goes to the end of the tab collection, which lets callers select it with
            // TabPages.Count - 1.
            m_tabControl.Controls.Add(myPage);
            myPage.ResumeLayout(false);

            return myList;
        }

        /// <summary>
        /// Shows the code classes as the first list page. When the array is empty, no page is
        /// created and the selection is kickstarted with no code class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CompactCodeClassList(Catalog fromCatalog, CodeClass[] classes)
        {
            // An empty classes array means picklist mode, in which no code class page is shown.
            bool isPicklist = (classes.Length == 0 ? true : false);
            if (!isPicklist)
            {
                m_codeClassList = CompactPage("CodeClassList", ObsQuantValue.SHORTCUT_CODECLASS.ToString() + ObsQuantValue.SHORTCUT_DELIM, 20);
                // The list shows ITEM_PROPERTY and uses KEY_PROPERTY as its value. The handler is
                // attached only after DataSource is set, so selection changes raised during
                // binding do not reach it.
                m_codeClassList.DataSource = classes;
                m_codeClassList.DisplayMember = CatalogRow.ITEM_PROPERTY;
                m_codeClassList.ValueMember = CatalogRow.KEY_PROPERTY;
                m_codeClassList.SelectedIndexChanged += new EventHandler(CompactCodeClassList_SelectedIndexChanged);
            }
            // Kickstart (if catalog preselected)
            else
            {
                try
                {
                    // The catalog lookup sits inside the try, so a CatalogError it raises is
                    // passed to CatalogError._throw with ErrorLevel.Medium.
                    CodeClass myData = fromCatalog.CodeClasses(false)[0];
                    // A null sender makes the handler clear m_codeClass, so the base codes then
                    // come from the whole catalog.
                    CompactCodeClassList_SelectedIndexChanged(null, null);
                }
                catch (CatalogError err) { CatalogError._throw(this, err, ErrorLevel.Medium); }
            }
        }

        /// <summary>
        /// Sets m_codeClass from a CodeClass passed directly, from the selected item of a ListBox,
        /// or to null when sender is null. It then rebuilds everything below the code class level.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CompactCodeClassList_SelectedIndexChanged(Object sender, EventArgs e)
        {
            ListBox myBox = null;

            // My Sender or my master?
            if (sender != null)
            {
                // The check is an exact type match. A CodeClass comes from a direct call, and any
                // other sender is cast to ListBox.
                if (sender.GetType().Equals(typeof(CodeClass)))
                {
                    m_codeClass = (CodeClass)sender;
                }
                else
                {
                    myBox = (ListBox)sender;	//  ListBox.ObjectCollection
                    m_codeClass = (CodeClass)myBox.SelectedItem;
                }
            }
            else m_codeClass = null;

            // Outside preset mode, the quantities and all deeper selections and list references
            // belonged to the previous code class and are cleared. In preset mode they are kept.
            if (!m_presetMode)
            {
                ResetQuants();
                m_baseCode = null;
                m_charExt1 = null;
                m_charExt2 = null;
                m_baseCodeList = null;
                m_charExt1List = null;
                m_charExt2List = null;
            }

            // No base code is chosen yet, so the code, the text, the original text and the tooltip
            // start out empty.
            m_obsValue.InitialText = "";
            m_txtValue.InitialText = m_textFmt.OriginalText = "";
            m_toolTip.SetToolTip(m_obsText, "");

            // remove disfunctional tab pages
            m_tabControl.TabPages.RemoveByKey("PageBaseCodeList");
            m_tabControl.TabPages.RemoveByKey("PageExtension1List");
            m_tabControl.TabPages.RemoveByKey("PageExtension2List");
            m_tabControl.TabPages.RemoveByKey("QuantPage");

            // (re-)create based on code class
            CompactBaseCodeList(m_codeClass);

            if (m_codeClass != null)
            {
                // A change is reported only for a real code class, never for null or for a virtual
                // one.
                if (!m_codeClass.IsVirtual)
                    NotifyItemChanged(ObsEntryTypeFlag.CodeClass, m_codeClass);
            }
        }

        /// <summary>
        /// Builds the base code page from the given code class, or from the whole catalog when
        /// fromCodeClass is null. The new page is selected. If there are no base codes, the base
        /// code handler is called directly with the first base code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CompactBaseCodeList(CodeClass fromCodeClass)
        {
            string caption = "";

            // preselected mode means codeclass leads to virtual list
            BaseCode[] basecodes = null;
            // Both sources are read with m_itemSortOrder, so the list follows the configured sort.
            if (fromCodeClass == null)
                basecodes = m_catalog.BaseCodes(true, m_itemSortOrder);	// from full commonfeaturecatalgue
            else
                basecodes = fromCodeClass.BaseCodes(true, m_itemSortOrder);

            bool isPicklist = (basecodes.Length == 0 ? true : false);
            if (!isPicklist)
            {
                if (fromCodeClass != null)
                    caption = (string.IsNullOrEmpty(fromCodeClass.ChildCaption) ?
                        fromCodeClass.Item : fromCodeClass.ChildCaption);
                else
                    // i.e. commonfeaturecatalogue - no top level
                    caption = "";
            }

            if (!isPicklist)
            {
                m_baseCodeList = CompactPage("BaseCodeList", ObsQuantValue.SHORTCUT_BASECODE.ToString() + ObsQuantValue.SHORTCUT_DELIM, 17);
                m_baseCodeList.DataSource = basecodes;
                // With m_showCodeList set, the list binds to "DisplayItemCode" instead of
                // ITEM_PROPERTY.
                if (m_showCodeList)
                    m_baseCodeList.DisplayMember = "DisplayItemCode";
                else
                    m_baseCodeList.DisplayMember = CatalogRow.ITEM_PROPERTY;
                m_baseCodeList.ValueMember = CatalogRow.KEY_PROPERTY;
                m_baseCodeList.SelectedIndexChanged += new EventHandler(CompactBaseCodeList_SelectedIndexChanged);

                // m_onTabChange is true only while the new page, the last one, is selected in
                // code.
                m_onTabChange = true;
                m_tabControl.SelectedIndex = m_tabControl.TabPages.Count - 1;
                m_onTabChange = false;
            }
            // Kickstart (if codeclass preselected)
            else
            {
                try
                {
                    // The item is fetched again with CatalogSortOrder.Default. Index 0 is passed
                    // as sender, so the handler takes the BaseCode branch and builds the entry
                    // layout for it.
                    BaseCode myData = (fromCodeClass == null ? m_catalog.BaseCodes(false, CatalogSortOrder.Default) : fromCodeClass.BaseCodes(false, CatalogSortOrder.Default))[0];	// to get layout for richt hand entry
                    CompactBaseCodeList_SelectedIndexChanged(myData, null);
                }
                catch (CatalogError err) { CatalogError._throw(this, err, ErrorLevel.Medium); }
            }
        }

        /// <summary>
        /// Sets m_baseCode from a BaseCode passed directly or from the selected item of a ListBox.
        /// Unlike the code class handler, it has no null branch, so sender must not be null. It
        /// then updates the observation fields and builds the first extension page or the quantity
        /// layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CompactBaseCodeList_SelectedIndexChanged(Object sender, EventArgs e)
        {
            ListBox myBox = null;
            if (sender.GetType().Equals(typeof(BaseCode)))
            {
                m_baseCode = (BaseCode)sender;
            }
            else
            {
                myBox = (ListBox)sender;	//  ListBox.ObjectCollection
                m_baseCode = (BaseCode)myBox.SelectedItem;
            }

            // Outside preset mode, the quantities and both extension levels are cleared because
            // they depended on the previous base code.
            if (!m_presetMode)
            {
                ResetQuants();
                m_charExt1 = null;
                m_charExt2 = null;
                m_charExt1List = null;
                m_charExt2List = null;
            }

            // The base code's Code becomes the observation value. Its ObsText becomes both the
            // initial text and the original text of the formatter, and the tooltip adds Hints of
            // its remarks.
            m_obsValue.InitialText = m_baseCode.Code;
            m_txtValue.InitialText = m_textFmt.OriginalText = m_baseCode.ObsText;
            m_toolTip.SetToolTip(m_obsText, m_baseCode.ObsText + Hints(m_baseCode.Remarks));

            // remove disfunctional tab pages
            m_tabControl.TabPages.RemoveByKey("PageExtension1List");
            m_tabControl.TabPages.RemoveByKey("PageExtension2List");
            m_tabControl.TabPages.RemoveByKey("QuantPage");

            // When the base code has no first extensions, the quantity layout is built right away
            // with level 1.
            if (CompactExtension1List(m_baseCode) <= 0)
                CompactQuantLayout(1);

            if (!m_baseCode.IsVirtual)
                NotifyItemChanged(ObsEntryTypeFlag.BaseCode, m_baseCode);
        }

        /// <summary>
        /// Builds the first extension page from the base code's children and selects it, but only
        /// when children exist. It returns how many there are, and the caller treats 0 as the
        /// signal to show quantities.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int CompactExtension1List(BaseCode fromBaseCode)
        {
            CharExt[] charexts1 = fromBaseCode.CharExts(m_itemSortOrder);

            string caption = "";
            if (!fromBaseCode.IsVirtual)
                caption = (string.IsNullOrEmpty(fromBaseCode.ChildCaption) ?
                    fromBaseCode.Item : fromBaseCode.ChildCaption);
            else if (m_codeClass != null)
                caption = (string.IsNullOrEmpty(m_codeClass.ChildCaption) ?
                    m_codeClass.Item : m_codeClass.ChildCaption);

            // An empty result creates no page, so no stale list is left in m_tabControl.
            if (charexts1.Length > 0)
            {
                m_charExt1List = CompactPage("Extension1List", ObsQuantValue.SHORTCUT_EXTENSION1.ToString() + ObsQuantValue.SHORTCUT_DELIM, 18);
                m_charExt1List.DataSource = charexts1;
                if (m_showCodeList)
                    m_charExt1List.DisplayMember = "DisplayItemCode";
                else
                    m_charExt1List.DisplayMember = CatalogRow.ITEM_PROPERTY;
                m_charExt1List.ValueMember = CatalogRow.KEY_PROPERTY;
                m_charExt1List.SelectedIndexChanged += new EventHandler(CompactExtension1List_SelectedIndexChanged);

                m_onTabChange = true;
                m_tabControl.SelectedIndex = m_tabControl.TabPages.Count - 1;
                m_onTabChange = false;
            }
            return charexts1.Length;
        }

        /// <summary>
        /// Sets m_charExt1 from a CharExt passed directly or from the selected item of a ListBox,
        /// then builds the second extension page or the quantity layout with level 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CompactExtension1List_SelectedIndexChanged(Object sender, EventArgs e)
        {
            ListBox myBox = null;
            if (sender.GetType().Equals(typeof(CharExt)))
            {
                m_charExt1 = (CharExt)sender;
            }
            else
            {
                myBox = (ListBox)sender;	//  ListBox.ObjectCollection
                m_charExt1 = (CharExt)myBox.SelectedItem;
            }

            // Outside preset mode, only the quantities and the second extension level are cleared.
            // The base code selection stays.
            if (!m_presetMode)
            {
                ResetQuants();

                m_charExt2 = null;
                m_charExt2List = null;
            }

            // The first extension's code, text and remark hints replace those of the base code.
            m_obsValue.InitialText = m_charExt1.Code;
            m_txtValue.InitialText = m_textFmt.OriginalText = m_charExt1.ObsText;
            m_toolTip.SetToolTip(m_obsText, m_charExt1.ObsText + Hints(m_charExt1.Remarks));

            // remove disfunctional tab pages
            m_tabControl.TabPages.RemoveByKey("PageExtension2List");
            m_tabControl.TabPages.RemoveByKey("QuantPage");

            // A first extension without children goes straight to the quantity layout with level
            // 2.
            if (CompactExtension2List(m_charExt1) <= 0)
                CompactQuantLayout(2);

            // Only non-virtual extensions are reported with ObsEntryTypeFlag.Extension1.
            if (!m_charExt1.IsVirtual)
                NotifyItemChanged(ObsEntryTypeFlag.Extension1, m_charExt1);
        }

        /// <summary>
        /// Builds the second extension page from the children of the given first extension and
        /// selects it. It returns the child count, which the caller checks against 0 to decide
        /// whether to show quantities.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int CompactExtension2List(CharExt fromCharExt)
        {
            // The second level is read with the same m_itemSortOrder as the levels above it.
            CharExt[] charexts2 = fromCharExt.CharExts(m_itemSortOrder);

            string caption = (string.IsNullOrEmpty(fromCharExt.ChildCaption) ?
                fromCharExt.Item : fromCharExt.ChildCaption);

            if (charexts2.Length > 0)
            {
                // Image index 19 and the SHORTCUT_EXTENSION2 caption mark this page. Indexes 20,
                // 17 and 18 belong to the three levels above.
                m_charExt2List = CompactPage("Extension2List", ObsQuantValue.SHORTCUT_EXTENSION2.ToString() + ObsQuantValue.SHORTCUT_DELIM, 19);
                m_charExt2List.DataSource = charexts2;
                if (m_showCodeList)
                    m_charExt2List.DisplayMember = "DisplayItemCode";
                else
                    m_charExt2List.DisplayMember = CatalogRow.ITEM_PROPERTY;
                m_charExt2List.ValueMember = CatalogRow.KEY_PROPERTY;
                m_charExt2List.SelectedIndexChanged += new EventHandler(CompactExtension2List_SelectedIndexChanged);

                m_onTabChange = true;
                m_tabControl.SelectedIndex = m_tabControl.TabPages.Count - 1;
                m_onTabChange = false;
            }
            return charexts2.Length;
        }

        /// <summary>
        /// Sets m_charExt2 from a CharExt passed directly or from the selected item of a ListBox.
        /// Because this is the deepest level, it always ends in the quantity layout with level 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CompactExtension2List_SelectedIndexChanged(Object sender, EventArgs e)
        {
            ListBox myBox = null;
            if (sender.GetType().Equals(typeof(CharExt)))
            {
                m_charExt2 = (CharExt)sender;
            }
            else
            {
                myBox = (ListBox)sender;	//  ListBox.ObjectCollection
                m_charExt2 = (CharExt)myBox.SelectedItem;
            }

            // No level lies below this one, so outside preset mode only the quantities are
            // cleared.
            if (!m_presetMode)
            {
                ResetQuants();
            }

            // The second extension's code, text and remark hints replace those of the first
            // extension.
            m_obsValue.InitialText = m_charExt2.Code;
            m_txtValue.InitialText = m_textFmt.OriginalText = m_charExt2.ObsText;
            m_toolTip.SetToolTip(m_obsText, m_charExt2.ObsText + Hints(m_charExt2.Remarks));

            // remove disfunctional tab pages
            m_tabControl.TabPages.RemoveByKey("QuantPage");

            // Level 3 is always used here, because the second extension level has no further list
            // page.
            CompactQuantLayout(3);

            // Only non-virtual second extensions are reported with ObsEntryTypeFlag.Extension2.
            if (!m_charExt2.IsVirtual)
                NotifyItemChanged(ObsEntryTypeFlag.Extension2, m_charExt2);
        }
    }
}
