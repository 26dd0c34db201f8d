/*
 * Builds the horizontal layout of ObsEntryControl: a right-docked command strip, a row of code
 * class buttons, and list boxes that narrow a choice from code class to base code to first and
 * second character extension. Each selection handler stores the chosen item and clears the deeper
 * selections unless m_presetMode is set. It then loads the item's code and observation text into
 * the value fields and builds the next list; when a level has no children it calls
 * HorizontalQuantLayout with the depth reached (1, 2 or 3). Handlers accept either the button or
 * list that raised them or a catalog object passed directly as sender, which is how empty levels
 * select a default. Splitter distances are moved at each level to show or hide panels, and only
 * non-virtual selections are reported through NotifyItemChanged.
 */
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.Standards.UI
{
    public partial class ObsEntryControl : UserControl
    {
        // notifications
        private event ObsEntryControl_ItemChanged m_itemChanged
        {
            // Handlers added to this event are combined into cn with +=. That is the same delegate
            // the ItemChanged property returns and replaces, so assigning ItemChanged drops any
            // handler added here.
            add
            {
                this.cn += value;
            }
            remove
            {
                this.cn -= value;
            }
        }

        /// <summary>
        /// Same pattern as m_itemChanged, with co as the shared delegate that the ButtonClicked
        /// property reads and replaces.
        /// </summary>
        private event ObsEntryControl_ButtonClicked m_buttonClicked
        {
            add
            {
                this.co += value;
            }
            remove
            {
                this.co -= value;
            }
        }

        // generates the command ToolStrip
        private int HorizontalCmdLayout(int tabIndex)
        {
            // create data manipulation command bar - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - -

            // container bar (for Horizontal layout only)
            this.m_cmdStrip = new System.Windows.Forms.ToolStrip();
            this.m_cmdStrip.SuspendLayout();
            this.m_cmdStrip.Location = new System.Drawing.Point(0, 0);
            this.m_cmdStrip.Name = "m_obsCmdBar";
            // Size takes width first, so the strip is m_buttonHeight wide and as tall as the
            // control. Docking right with a vertical stack runs the buttons down the right edge,
            // and items that do not fit go to the overflow.
            this.m_cmdStrip.Size = new Size(m_buttonHeight, this.Height);
            this.m_cmdStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.m_cmdStrip.TabIndex = 2;
            this.m_cmdStrip.Text = "";
            // AutoSize is off so the fixed Size set above is kept instead of the strip sizing
            // itself to its items.
            this.m_cmdStrip.AutoSize = false;
            this.m_cmdStrip.Dock = DockStyle.Right;
            this.m_cmdStrip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.m_cmdStrip.AllowMerge = false;
            // The ImageIndex values on the buttons below (0 for OK, 1 for Clear, 6 for Undo, 7 for
            // Help) select images from imageCmd, drawn at 32 by 32 pixels.
            this.m_cmdStrip.ImageList = imageCmd;
            this.m_cmdStrip.ImageScalingSize = new System.Drawing.Size(32, 32);

            // contains the three standard controls: OK, clear and undo

            // 'OK' button - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - -
            this.m_buttonOK = new System.Windows.Forms.ToolStripButton();
            this.m_buttonOK.Name = "m_buttonOK";
            // Each command caption is the command name followed by ObsQuantValue.SHORTCUT_DELIM,
            // the same suffix the code class buttons use.
            this.m_buttonOK.Text = ObsQuantValue.OK + ObsQuantValue.SHORTCUT_DELIM;
            this.m_buttonOK.ToolTipText = "";
            this.m_buttonOK.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.m_buttonOK.TextImageRelation = TextImageRelation.TextAboveImage;
            // Size is width then height, so buttons are m_buttonHeight wide and m_buttonWidth + 20
            // tall. With both at 48, a button is 48 by 68, with its text placed above the image.
            this.m_buttonOK.Size = new System.Drawing.Size(m_buttonHeight, m_buttonWidth + 20);
            this.m_buttonOK.AutoSize = false;
            this.m_buttonOK.ImageIndex = 0;
            // All command buttons, including the optional Help button, share the single
            // CommandButton_Click handler.
            this.m_buttonOK.Click += new System.EventHandler(CommandButton_Click);
            ToolStripSeparator stripSeparator0 = new System.Windows.Forms.ToolStripSeparator();
            stripSeparator0.Name = "sepOk";
            // Separators are fixed at 6 pixels tall and as wide as a button.
            stripSeparator0.Size = new System.Drawing.Size(m_buttonHeight, 6);
            stripSeparator0.AutoSize = false;

            // 'CLEAR' button - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - -
            System.Windows.Forms.ToolStripButton m_buttonClear = new System.Windows.Forms.ToolStripButton();
            // Only the OK button is kept in a field; Clear, Undo and Help exist after this method
            // returns only as items of m_cmdStrip.
            m_buttonClear.Name = "m_buttonClear";
            m_buttonClear.Text = ObsQuantValue.CLEAR + ObsQuantValue.SHORTCUT_DELIM;
            m_buttonClear.ToolTipText = "";
            m_buttonClear.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            m_buttonClear.TextImageRelation = TextImageRelation.TextAboveImage;
            m_buttonClear.Size = new System.Drawing.Size(m_buttonHeight, m_buttonWidth + 20);
            m_buttonClear.AutoSize = false;
            m_buttonClear.ImageIndex = 1;
            m_buttonClear.Click += new System.EventHandler(CommandButton_Click);
            ToolStripSeparator stripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            stripSeparator1.Name = "sepClear";
            stripSeparator1.Size = new System.Drawing.Size(m_buttonHeight, 6);
            stripSeparator1.AutoSize = false;

            // 'UNDO' button - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - -
            System.Windows.Forms.ToolStripButton m_buttonUndo = new System.Windows.Forms.ToolStripButton();
            m_buttonUndo.Name = "m_buttonUndo";
            m_buttonUndo.Text = ObsQuantValue.UNDO + ObsQuantValue.SHORTCUT_DELIM;
            m_buttonUndo.ToolTipText = "";
            m_buttonUndo.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            m_buttonUndo.TextImageRelation = TextImageRelation.TextAboveImage;
            m_buttonUndo.Size = new System.Drawing.Size(m_buttonHeight, m_buttonWidth + 20);
            m_buttonUndo.AutoSize = false;
            m_buttonUndo.ImageIndex = 6;
            m_buttonUndo.Click += new System.EventHandler(CommandButton_Click);

            // add command buttons
            this.m_cmdStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { 
                m_buttonOK,
                stripSeparator0,
                m_buttonClear,
                stripSeparator1,
                m_buttonUndo
            });


            // optional help button
            // 'HELP' button - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - 
            if ((m_buttonMask & 128L) != 0)
            {
                // Reached only when bit 128 of m_buttonMask is set. The separator and Help button
                // are then appended after Undo, so Help is the last item.
                ToolStripSeparator stripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
                stripSeparator3.Name = "sepHelp";
                stripSeparator3.Size = new System.Drawing.Size(m_buttonHeight, 6);
                stripSeparator3.AutoSize = false;
                System.Windows.Forms.ToolStripButton m_buttonHelp = new System.Windows.Forms.ToolStripButton();
                m_buttonHelp.Name = "m_buttonHelp";
                // The Help caption comes from ObsQuicktraceControl.HELP, unlike the other
                // captions, which come from ObsQuantValue.
                m_buttonHelp.Text = ObsQuicktraceControl.HELP + ObsQuantValue.SHORTCUT_DELIM;
                m_buttonHelp.ToolTipText = "";
                m_buttonHelp.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                m_buttonHelp.TextImageRelation = TextImageRelation.TextAboveImage;
                m_buttonHelp.Size = new System.Drawing.Size(m_buttonHeight, m_buttonWidth + 20);
                m_buttonHelp.AutoSize = false;
                m_buttonHelp.ImageIndex = 7;
                m_buttonHelp.Click += new System.EventHandler(CommandButton_Click);
                this.m_cmdStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { 
                    stripSeparator3,
                    m_buttonHelp
                });
            }

            // The result is 0 whichever buttons were added.
            return 0;
        }

        // generates the horizontal code class list
        private void HorizontalCodeClassList(Catalog fromCatalog, CodeClass[] classes)
        {
            // An empty class array gets no buttons; instead, the reset path below lays out the
            // base codes of the whole catalog.
            bool empty = classes.Length <= 0;

            if (!empty)
            {
                for (int i = 0; i < classes.Length; i++)
                {
                    System.Windows.Forms.ToolStripButton codeClassButton = new System.Windows.Forms.ToolStripButton();
                    // The button name holds the class key as text. HorizontalCodeClassButton_Click
                    // turns it back into a Guid to look the class up, so this string must parse as
                    // a Guid.
                    codeClassButton.Name = classes[i].Key.ToString();
                    // Only the first twelve classes get a caption, F1 to F12 (index 0 gives "F1",
                    // index 11 gives "F12"). The thirteenth class onward shows only its icon and
                    // tooltip.
                    if (i < 12)
                        codeClassButton.Text = "F" + (i + 1).ToString() + ObsQuantValue.SHORTCUT_DELIM;
                    codeClassButton.ToolTipText = classes[i].Item;
                    codeClassButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    codeClassButton.TextImageRelation = TextImageRelation.TextAboveImage;
                    codeClassButton.Size = new System.Drawing.Size(m_buttonHeight, m_buttonWidth);
                    codeClassButton.AutoSize = false;
                    // MapClassIcon turns the class's Icon_ID into the ImageIndex used for this
                    // button.
                    codeClassButton.ImageIndex = MapClassIcon(classes[i].Icon_ID);
                    codeClassButton.Click += new System.EventHandler(HorizontalCodeClassButton_Click);
                    ToolStripSeparator sep = new System.Windows.Forms.ToolStripSeparator();
                    // Separator names carry the loop index, so each one is distinct within the
                    // strip.
                    sep.Name = "sepCodeClass" + (i).ToString();
                    sep.Size = new System.Drawing.Size(m_buttonHeight, 6);
                    sep.AutoSize = false;
                    // Each button is followed by its separator and appended to m_classStrip after
                    // any items it already holds.
                    this.m_classStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { 
                        codeClassButton,
                        sep
                    });
                }
            }
            else
            {
                try
                {
                    // A CatalogError raised by this lookup skips the reset and goes to
                    // CatalogError._throw at medium level. Otherwise the handler is called with a
                    // null sender, which clears m_codeClass and lays out the catalog-wide base
                    // codes.
                    CodeClass defaultClass = fromCatalog.CodeClasses(false)[0];
                    // reset layout
                    this.HorizontalCodeClassButton_Click(null, null);
                }
                catch (CatalogError err)
                {
                    CatalogError._throw(this, err, ErrorLevel.Medium);
                }
            }
        }

        // generates the horizontal base code list
        private void HorizontalCodeClassButton_Click(object sender, System.EventArgs e)
        {
            // sender selects the class in one of three ways: null means no class, a CodeClass
            // object is used as is, and anything else must be a ToolStripButton whose Name holds a
            // class key.
            System.Windows.Forms.ToolStripButton button = null;

            // initialize code class
            if (sender != null)
            {
                // This is an exact type comparison, so an object of a type derived from CodeClass
                // does not match and falls through to the button cast.
                if (sender.GetType().Equals(typeof(CodeClass)))
                {
                    this.m_codeClass = (CodeClass)sender;
                }
                else
                {
                    button = (System.Windows.Forms.ToolStripButton)sender;
                    // The key is read back from the button name set in HorizontalCodeClassList and
                    // resolved through m_catalog.
                    this.m_codeClass = m_catalog.CodeClassByKey(new Guid(button.Name));
                }
            }
            else
                this.m_codeClass = null;

            // clear sub layouts
            if (!this.m_presetMode)
            {
                // Unless m_presetMode is set, the quant values and every deeper selection and list
                // reference are cleared, because they belonged to the previous class; in preset
                // mode they are kept.
                this.ResetQuants();
                this.m_baseCode = null;
                this.m_charExt1 = null;
                this.m_charExt2 = null;
                this.m_baseCodeList = null;
                this.m_charExt1List = null;
                this.m_charExt2List = null;
            }

            // reset quants values
            this.m_obsValue.InitialText = "";
            // The chained assignment sets both the text value's InitialText and
            // m_textFmt.OriginalText to empty, as no base code is chosen yet.
            this.m_txtValue.InitialText = this.m_textFmt.OriginalText = "";

            // clear obs text
            this.m_toolTip.SetToolTip(this.m_obsText, "");

            // reset quant layout
            this.m_quantPanel.SuspendLayout();
            // Old quant controls are removed before the base code list is rebuilt for the new
            // class.
            this.m_quantPanel.Controls.Clear();

            // layout base code list
            this.HorizontalBaseCodeList(this.m_codeClass);

            // notify selection
            if (this.m_codeClass != null)
            {
                // Virtual classes are laid out but not reported, and a null class is never
                // reported.
                if (!this.m_codeClass.IsVirtual)
                    NotifyItemChanged(ObsEntryTypeFlag.CodeClass, this.m_codeClass);
            }
        }

        // generate horizontal base code list
        private void HorizontalBaseCodeList(CodeClass fromCodeClass)
        {
            // compose title
            String title = "";
            // get base list
            BaseCode[] baseCodes = null;
            // Without a class, the base codes come from the whole catalog. The displayed list is
            // queried with true and m_itemSortOrder, unlike the default lookup at the end of this
            // method.
            if (fromCodeClass == null)
                baseCodes = this.m_catalog.BaseCodes(true, this.m_itemSortOrder);
            else
                baseCodes = fromCodeClass.BaseCodes(true, this.m_itemSortOrder);

            // is empty
            bool empty = baseCodes.Length <= 0;

            // split data view
            this.m_baseCodeContainer.SuspendLayout();
            // An empty list collapses the base code panel with a splitter distance of 0. A
            // non-empty list moves the splitter to the full width, so Panel1 takes the whole
            // container until an extension list splits it.
            if (empty)
            {
                this.m_baseCodeContainer.SplitterDistance = 0;
            }
            else
            {
                this.m_baseCodeContainer.SplitterDistance = this.m_baseCodeContainer.Width;
                // The caption uses the class's ChildCaption when it is set, else its Item; without
                // a class the title stays empty.
                if (fromCodeClass != null)
                    title = string.IsNullOrEmpty(fromCodeClass.ChildCaption) ? fromCodeClass.Item : fromCodeClass.ChildCaption;
                else
                    title = "";
            }

            // clear base code panel
            this.m_baseCodeContainer.IsSplitterFixed = true;
            // Panel1 and both character panels are emptied in every case, so no list from the
            // previous selection stays visible.
            this.m_baseCodeContainer.Panel1.Controls.Clear();

            // clear sub layouts
            this.m_charContainer.SuspendLayout();
            this.m_charContainer.IsSplitterFixed = true;
            this.m_charContainer.Panel1.Controls.Clear();
            this.m_charContainer.Panel2.Controls.Clear();

            if (!empty)
            {

                System.Windows.Forms.Label baseCodeCaption = new System.Windows.Forms.Label();
                baseCodeCaption.Name = "captionBaseCode";
                // The caption is the delimiter, the base code shortcut, the delimiter again, a
                // space and the title. UseMnemonic is on, so an & in this text marks an access
                // key, and with the caption at TabIndex 0 and the list at 1, that key moves focus
                // to the list.
                baseCodeCaption.Text = ObsQuantValue.SHORTCUT_DELIM + ObsQuantValue.SHORTCUT_BASECODE.ToString() + ObsQuantValue.SHORTCUT_DELIM + " " + title;
                baseCodeCaption.Location = new System.Drawing.Point(0, 0);
                // Caption height is HEIGHT_SPACING plus half of m_buttonHeight, using integer
                // division; with 8 and 48 it is 8 + 24 = 32.
                baseCodeCaption.Size = new System.Drawing.Size(this.m_baseCodeContainer.Panel1.Width, ObsEntryControl.HEIGHT_SPACING + this.m_buttonHeight / 2);
                baseCodeCaption.BackColor = ObsQuantValue.LABEL_COLOR;
                baseCodeCaption.TabIndex = 0;
                baseCodeCaption.Dock = DockStyle.Top;
                baseCodeCaption.UseMnemonic = true;

                // create base code list
                this.m_baseCodeList = new System.Windows.Forms.ListBox();
                this.m_baseCodeList.Name = "listBaseCode";
                this.m_baseCodeList.Location = new System.Drawing.Point(0, baseCodeCaption.Height);
                this.m_baseCodeList.Size = new System.Drawing.Size(baseCodeCaption.Width, this.m_baseCodeContainer.Panel1.Height - baseCodeCaption.Height);
                this.m_baseCodeList.BorderStyle = BorderStyle.None;
                this.m_baseCodeList.BackColor = ObsQuantValue.DESELECTED_COLOR;
                this.m_baseCodeList.TabIndex = 1;
                this.m_baseCodeList.Dock = DockStyle.Fill;
                // The handler is attached only after DataSource is set, so selection changes
                // raised by the binding itself do not reach it.
                this.m_baseCodeList.DataSource = baseCodes;
                // m_showCodeList chooses whether rows show the code or the item text; ValueMember
                // is the key either way.
                if (m_showCodeList)
                    this.m_baseCodeList.DisplayMember = CatalogRow.CODE_PROPERTY;
                else
                    this.m_baseCodeList.DisplayMember = CatalogRow.ITEM_PROPERTY;
                this.m_baseCodeList.ValueMember = CatalogRow.KEY_PROPERTY;
                this.m_baseCodeList.SelectedIndexChanged += new System.EventHandler(HorizontalBaseCodeList_SelectedIndexChanged);
                this.m_baseCodeList.Enter += new System.EventHandler(Control_Enter);
                this.m_baseCodeList.Leave += new System.EventHandler(Control_Leave);
                // The Fill list is added before the Top caption because docking is laid out from
                // the back of the z-order. In the other order, the list would take the whole panel
                // under the caption.
                this.m_baseCodeContainer.Panel1.Controls.Add(this.m_baseCodeList);
                this.m_baseCodeContainer.Panel1.Controls.Add(baseCodeCaption);
            }

            this.m_baseCodeContainer.ResumeLayout(false);
            this.m_charContainer.ResumeLayout(false);

            if (empty)
            {
                // reset layout
                try
                {
                    // An empty list offers nothing to click. The same source is queried again with
                    // false and default order, and its first entry is selected directly by passing
                    // it as sender.
                    BaseCode defaultBase = (fromCodeClass == null)
                        ? this.m_catalog.BaseCodes(false, CatalogSortOrder.Default)[0]
                        : fromCodeClass.BaseCodes(false, CatalogSortOrder.Default)[0];
                    this.HorizontalBaseCodeList_SelectedIndexChanged(defaultBase, null);
                }
                catch (CatalogError err)
                {
                    CatalogError._throw(this, err, ErrorLevel.Medium);
                }
            }
        }

        // base code selected
        private void HorizontalBaseCodeList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // sender must not be null. It is either a BaseCode passed directly or the base code
            // ListBox, whose SelectedItem becomes the base code.
            System.Windows.Forms.ListBox list = null;

            // initialize char 0
            if (sender.GetType().Equals(typeof(BaseCode)))
            {
                this.m_baseCode = (BaseCode)sender;
            }
            else
            {
                list = (System.Windows.Forms.ListBox)sender;
                // A selection must exist here, because members of m_baseCode are read
                // unconditionally below.
                this.m_baseCode = (BaseCode)list.SelectedItem;
            }

            // clear sub layouts
            if (!this.m_presetMode)
            {
                // Unless in preset mode, the quants and both extension selections and list
                // references are cleared; the base code itself was just set.
                this.ResetQuants();
                this.m_charExt1 = null;
                this.m_charExt2 = null;
                this.m_charExt1List = null;
                this.m_charExt2List = null;
            }

            // reset quants values
            this.m_obsValue.InitialText = this.m_baseCode.Code;
            this.m_txtValue.InitialText = this.m_textFmt.OriginalText = this.m_baseCode.ObsText;

            // update obs text
            this.m_toolTip.SetToolTip(this.m_obsText, this.m_baseCode.ObsText + this.Hints(this.m_baseCode.Remarks));

            // reset quant layout
            this.m_quantPanel.SuspendLayout();
            // After the quant panel is cleared, the first extension list is built. If the base
            // code has no extensions, the quant layout is built at depth 1 instead.
            this.m_quantPanel.Controls.Clear();

            // layout char 1 list
            if (this.HorizontalExtension1List(this.m_baseCode) <= 0)
                this.HorizontalQuantLayout(1);

            // notify selection
            if (!this.m_baseCode.IsVirtual)
                NotifyItemChanged(ObsEntryTypeFlag.BaseCode, this.m_baseCode);
        }

        // layout char 1 list
        private int HorizontalExtension1List(BaseCode fromBaseCode)
        {
            // get char extension 1 list
            CharExt[] charsExt1 = fromBaseCode.CharExts(this.m_itemSortOrder);

            // clear sub layouts
            this.m_charContainer.SuspendLayout();
            // Both character panels are cleared, dropping any first and second extension lists
            // from the previous base code.
            this.m_charContainer.IsSplitterFixed = true;
            this.m_charContainer.Panel1.Controls.Clear();
            this.m_charContainer.Panel2.Controls.Clear();

            String title = "";
            // A virtual base code takes its caption from the current code class; without a class
            // it stays empty.
            if (!fromBaseCode.IsVirtual)
                title = string.IsNullOrEmpty(fromBaseCode.ChildCaption) ? fromBaseCode.Item : fromBaseCode.ChildCaption;
            else if (this.m_codeClass != null)
                title = string.IsNullOrEmpty(this.m_codeClass.ChildCaption) ? this.m_codeClass.Item : this.m_codeClass.ChildCaption;

            // With extensions, the list fills Panel1 of the character container and the base code
            // splitter becomes movable. The character splitter then goes to full width, so the
            // first extension takes the whole panel and the second stays hidden.
            if (charsExt1.Length > 0)
            {
                // create char 1 caption
                System.Windows.Forms.Label ext1Caption = new System.Windows.Forms.Label();
                ext1Caption.Name = "captionChar1";
                ext1Caption.Text = ObsQuantValue.SHORTCUT_DELIM + ObsQuantValue.SHORTCUT_EXTENSION1.ToString() + ObsQuantValue.SHORTCUT_DELIM + " " + title;
                ext1Caption.Location = new System.Drawing.Point(0, 0);
                ext1Caption.Size = new System.Drawing.Size(this.m_charContainer.Panel1.Width, ObsEntryControl.HEIGHT_SPACING + this.m_buttonHeight / 2);
                ext1Caption.BackColor = ObsQuantValue.LABEL_COLOR;
                ext1Caption.TabIndex = 0;
                ext1Caption.Dock = DockStyle.Top;
                ext1Caption.UseMnemonic = true;

                // create char 1 list
                this.m_charExt1List = new System.Windows.Forms.ListBox();
                this.m_charExt1List.Name = "listChar1";
                this.m_charExt1List.Location = new System.Drawing.Point(0, ext1Caption.Height);
                this.m_charExt1List.Size = new System.Drawing.Size(ext1Caption.Width, this.m_charContainer.Panel1.Height - ext1Caption.Height);
                this.m_charExt1List.BorderStyle = BorderStyle.None;
                this.m_charExt1List.BackColor = ObsQuantValue.DESELECTED_COLOR;
                this.m_charExt1List.TabIndex = 1;
                this.m_charExt1List.Dock = DockStyle.Fill;
                this.m_charExt1List.DataSource = charsExt1;
                if (m_showCodeList)
                    this.m_charExt1List.DisplayMember = CatalogRow.CODE_PROPERTY;
                else
                    this.m_charExt1List.DisplayMember = CatalogRow.ITEM_PROPERTY;
                this.m_charExt1List.ValueMember = CatalogRow.KEY_PROPERTY;
                this.m_charExt1List.SelectedIndexChanged += new System.EventHandler(HorizontalExtension1List_SelectedIndexChanged);
                this.m_charExt1List.Enter += new System.EventHandler(Control_Enter);
                this.m_charExt1List.Leave += new System.EventHandler(Control_Leave);
                // Same add order as the base code list, so the Fill list sits below the Top
                // caption.
                this.m_charContainer.Panel1.Controls.Add(this.m_charExt1List);
                this.m_charContainer.Panel1.Controls.Add(ext1Caption);
                // split base code panel
                this.m_baseCodeContainer.IsSplitterFixed = false;
                // Only a non-virtual base code halves the base code container; for example, a
                // width of 600 gives 300. For a virtual one the splitter keeps its current
                // distance.
                if (!fromBaseCode.IsVirtual)
                    this.m_baseCodeContainer.SplitterDistance = this.m_baseCodeContainer.Width / 2;
                // reduce char panel to char 1 only
                this.m_charContainer.SplitterDistance = this.m_charContainer.Width;
            }
            else
                this.m_baseCodeContainer.SplitterDistance = this.m_mainContainer.Panel1.Width;

            // Without extensions, the base code splitter was set to the width of
            // m_mainContainer.Panel1, giving the base code list all of that width.
            this.m_charContainer.ResumeLayout(false);

            // The caller treats a count of 0 as the end of the list chain and builds the quant
            // layout instead.
            return charsExt1.Length;
        }

        // char 1 selected
        private void HorizontalExtension1List_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // sender must not be null: it is either a CharExt passed directly or the first
            // extension ListBox, which must have a selection, since its members are read below.
            System.Windows.Forms.ListBox list = null;

            // initialize char 1
            if (sender.GetType().Equals(typeof(CharExt)))
            {
                this.m_charExt1 = (CharExt)sender;
            }
            else
            {
                list = (System.Windows.Forms.ListBox)sender;
                this.m_charExt1 = (CharExt)list.SelectedItem;
            }

            // clear sub layouts
            if (!this.m_presetMode)
            {
                // Unless in preset mode, the quants and the second extension selection and list
                // reference are cleared; the base code and first extension stay.
                this.ResetQuants();
                this.m_charExt2 = null;
                this.m_charExt2List = null;
            }

            // reset quants values
            this.m_obsValue.InitialText = this.m_charExt1.Code;
            // The first extension's code and observation text replace the values set by the base
            // code.
            this.m_txtValue.InitialText = this.m_textFmt.OriginalText = this.m_charExt1.ObsText;

            // update obs text
            this.m_toolTip.SetToolTip(this.m_obsText, this.m_charExt1.ObsText + this.Hints(this.m_charExt1.Remarks));

            // reset quant layout
            this.m_quantPanel.SuspendLayout();
            // If this extension has no children, HorizontalQuantLayout(2) follows instead of a
            // second list.
            this.m_quantPanel.Controls.Clear();

            // layout char 2 list
            if (this.HorizontalExtension2List(this.m_charExt1) <= 0)
                this.HorizontalQuantLayout(2);

            // notify selection
            if (!this.m_charExt1.IsVirtual)
                NotifyItemChanged(ObsEntryTypeFlag.Extension1, this.m_charExt1);
        }

        // layout char 2 list
        private int HorizontalExtension2List(CharExt fromCharExt)
        {
            // get char extension 2 list
            CharExt[] charsExt2 = fromCharExt.CharExts(this.m_itemSortOrder);

            // clear sub layouts
            this.m_charContainer.SuspendLayout();
            // Old Panel2 controls are copied out before Clear and disposed afterward.
            // Controls.Clear removes controls without disposing them, and the array keeps a
            // reference to each one.
            this.m_charContainer.IsSplitterFixed = true;
            Control[] oldControls = new Control[this.m_charContainer.Panel2.Controls.Count];
            this.m_charContainer.Panel2.Controls.CopyTo(oldControls, 0);
            this.m_charContainer.Panel2.Controls.Clear();
            foreach (Control oldControl in oldControls) oldControl.Dispose();

            // compose title
            String title = string.IsNullOrEmpty(fromCharExt.ChildCaption) ? fromCharExt.Item : fromCharExt.ChildCaption;

            // With second extensions, the base code panel shrinks to a third of
            // m_mainContainer.Panel1 (900 gives 300), and the character container is split in half
            // so both extension lists show.
            if (charsExt2.Length > 0)
            {
                // reduce base code panel
                this.m_baseCodeContainer.SplitterDistance = this.m_mainContainer.Panel1.Width / 3;

                // create char 2 caption
                System.Windows.Forms.Label ext2Caption = new System.Windows.Forms.Label();
                ext2Caption.Name = "captionChar2";
                ext2Caption.Text = ObsQuantValue.SHORTCUT_DELIM + ObsQuantValue.SHORTCUT_EXTENSION2.ToString() + ObsQuantValue.SHORTCUT_DELIM + " " + title;
                ext2Caption.Location = new System.Drawing.Point(0, 0);
                ext2Caption.Size = new System.Drawing.Size(this.m_charContainer.Panel2.Width, ObsEntryControl.HEIGHT_SPACING + this.m_buttonHeight / 2);
                ext2Caption.BackColor = ObsQuantValue.LABEL_COLOR;
                ext2Caption.TabIndex = 0;
                ext2Caption.Dock = DockStyle.Top;
                ext2Caption.UseMnemonic = true;

                // create char 2 list
                this.m_charExt2List = new System.Windows.Forms.ListBox();
                this.m_charExt2List.Name = "listChar2";
                this.m_charExt2List.Location = new System.Drawing.Point(0, ext2Caption.Height);
                this.m_charExt2List.Size = new System.Drawing.Size(ext2Caption.Width, this.m_charContainer.Panel2.Height - ext2Caption.Height);
                this.m_charExt2List.BorderStyle = BorderStyle.None;
                this.m_charExt2List.BackColor = ObsQuantValue.DESELECTED_COLOR;
                this.m_charExt2List.TabIndex = 1;
                this.m_charExt2List.Dock = DockStyle.Fill;
                // As with the other lists, the handler is attached after binding, so selection
                // changes raised by DataSource do not reach it.
                this.m_charExt2List.DataSource = charsExt2;
                if (m_showCodeList)
                    this.m_charExt2List.DisplayMember = CatalogRow.CODE_PROPERTY;
                else
                    this.m_charExt2List.DisplayMember = CatalogRow.ITEM_PROPERTY;
                this.m_charExt2List.ValueMember = CatalogRow.KEY_PROPERTY;
                this.m_charExt2List.SelectedIndexChanged += new System.EventHandler(HorizontalExtension2List_SelectedIndexChanged);
                this.m_charExt2List.Enter += new System.EventHandler(Control_Enter);
                this.m_charExt2List.Leave += new System.EventHandler(Control_Leave);
                this.m_charContainer.Panel2.Controls.Add(this.m_charExt2List);
                this.m_charContainer.Panel2.Controls.Add(ext2Caption);
                // split char panel
                this.m_charContainer.IsSplitterFixed = false;
                this.m_charContainer.SplitterDistance = this.m_charContainer.Width / 2;
            }
            else
                this.m_charContainer.SplitterDistance = this.m_baseCodeContainer.Panel2.Width;

            // Without second extensions, the character splitter was set to the width of
            // m_baseCodeContainer.Panel2, so the first extension list fills it.
            this.m_charContainer.ResumeLayout(false);

            // A result of 0 makes the caller build the quant layout at depth 2.
            return charsExt2.Length;
        }

        // char 2 selected
        private void HorizontalExtension2List_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // sender must not be null: it is either a CharExt passed directly or the second
            // extension ListBox, whose selected item becomes m_charExt2.
            System.Windows.Forms.ListBox list = null;

            // initialize char 2
            if (sender.GetType().Equals(typeof(CharExt)))
            {
                this.m_charExt2 = (CharExt)sender;
            }
            else
            {
                list = (System.Windows.Forms.ListBox)sender;
                this.m_charExt2 = (CharExt)list.SelectedItem;
            }

            // clear sub layouts
            if (!this.m_presetMode)
            {
                // The second extension is the last list level, so outside preset mode only the
                // quants are cleared.
                this.ResetQuants();
            }

            // reset quants values
            this.m_obsValue.InitialText = this.m_charExt2.Code;
            // This level's code and observation text replace those set by the first extension.
            this.m_txtValue.InitialText = this.m_textFmt.OriginalText = this.m_charExt2.ObsText;

            // update obs text
            this.m_toolTip.SetToolTip(this.m_obsText, this.m_charExt2.ObsText + this.Hints(this.m_charExt2.Remarks));

            // reset quants layout
            this.m_quantPanel.SuspendLayout();
            // The quant layout follows at depth 3 in every case, as no deeper list exists.
            this.m_quantPanel.Controls.Clear();

            // layout quants list
            this.HorizontalQuantLayout(3);

            // notify selection
            if (!this.m_charExt2.IsVirtual)
                NotifyItemChanged(ObsEntryTypeFlag.Extension2, this.m_charExt2);
        }

        /// <summary>
        ///   Specifies the 'common' Layout of the Control.
        ///  </summary>
        [Category("_ObsEntryControl")]
        [Description("Specifies the 'common' Layout of the Control.")]
        public ObsEntryLayout CurrentLayout
        {
            get
            {
                return this.m_currentLayout;
            }

            set
            {
                // The setter only stores the value; nothing here relays out the control.
                this.m_currentLayout = value;
            }
        }

        /// <summary>
        ///   Specifies the clock type of the Control (graphically/non graphically).
        ///  </summary>
        [Category("_ObsEntryControl")]
        [Description("Specifies the clock type of the Control (graphically/non graphically).")]
        public ObsClockType CurrentClockType
        {
            get
            {
                return this.m_currentClock;
            }

            set
            {
                // Only stored; the setter triggers no redraw or layout.
                this.m_currentClock = value;
            }
        }

        /// <summary>
        /// Write-only and hidden from the designer's property grid; the value is stored in
        /// m_currentBase.
        /// </summary>
        [Browsable(false)]
        public CatalogBase CurrentBase
        {
            set
            {
                this.m_currentBase = value;
            }
        }

        /// <summary>
        /// Write-only and hidden from the designer; the value is stored in m_currentSchema.
        /// </summary>
        [Browsable(false)]
        public CatalogVersion CurrentSchema
        {
            set
            {
                this.m_currentSchema = value;
            }
        }

        /// <summary>
        ///   Specifies the path for resource files (languages and graphics).
        ///  </summary>
        [Category("_ObsEntryControl")]
        [Description("Specifies the path for resource files (languages and graphics).")]
        public static string ResourcePath
        {
            get
            {
                return m_resourcePath;
            }

            set
            {
                // Static, so one path serves every instance; setting it also passes the same path
                // to ObsClockControl.ResourcePath.
                m_resourcePath = value;
                ObsClockControl.ResourcePath = value;
            }
        }

        /// <summary>
        /// Gets or replaces cn directly, the delegate the m_itemChanged event adds to and removes
        /// from. Assigning a new delegate discards every handler added before, and assigning null
        /// removes them all.
        /// </summary>
        [Browsable(false)]
        public ObsEntryControl_ItemChanged ItemChanged
        {
            get
            {
                return cn;
            }
            set
            {
                this.cn = value;
            }
        }

        /// <summary>
        /// Gets or replaces co directly, the delegate behind m_buttonClicked, so assignment
        /// discards handlers added through that event.
        /// </summary>
        [Browsable(false)]
        public ObsEntryControl_ButtonClicked ButtonClicked
        {
            get
            {
                return this.co;
            }

            set
            {
                this.co = value;
            }
        }

        /// <summary>
        /// Exposes m_commandState without a setter, and ReadOnly(true) marks it read-only in
        /// property grids.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public ObsEntryCmd CommandState
        {
            get
            {
                return m_commandState;
            }
        }
    }
}
