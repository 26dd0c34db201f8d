/*
 * Builds the vertical layout of the observation entry control from WinForms controls: a top panel
 * with the chosen code, its text and optional remarks, a bottom command strip, a strip of code
 * class buttons, and a cascade of list boxes that runs from code class to base code to first
 * extension and finally to the quantity panel. Selection flows down that chain: a class click
 * fills the base code list, and a base code selection fills the extension list. When a base code
 * has no extensions, the quantity inputs are laid out straight away. Each step clears the quantity
 * panel and, unless m_presetMode is set, resets the quantity values and drops the lower
 * selections, so earlier choices do not carry into a new branch. Two handlers rebuild one
 * dependent input in place, the B1 row from a memo choice and the C2 row from a C1 choice, at row
 * positions held in fields.
 */
namespace TORLATIX.ValvaRia.Standards.UI
{
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using TORLATIX.ValvaRia.Business;

    public partial class ObsEntryControl : System.Windows.Forms.UserControl
    {
        #region Buttons Layout

        /// <summary>
        /// Creates obs panel
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int VerticalObsPanel(int tabIndex)
        {
            // The width leaves room for a vertical scrollbar in Panel2, and every child of this
            // panel uses this full width.
            int w = this.m_mainContainer.Panel2.Width - SCROLLBAR_WIDTH;
            // One row is HEIGHT_SPACING plus half the button height, the same formula the quantity
            // rows use; with a button height of 40 a row is HEIGHT_SPACING + 20.
            int h = HEIGHT_SPACING + (m_buttonHeight >> 1);

                this.m_obsPanel = new System.Windows.Forms.Panel();
                this.m_obsPanel.SuspendLayout();

                this.m_obsPanel.Name                = "PanelObs";
                this.m_obsPanel.Location            = new System.Drawing.Point(0, 0);
                // Three rows hold the one-row code label and the two-row text label; the remark
                // label and remark combo add two more rows only when m_remOnObsPanel is set,
                // giving five.
                this.m_obsPanel.Size                = new System.Drawing.Size(w, m_remOnObsPanel ? h * 5 : h * 3);
                this.m_obsPanel.BorderStyle         = System.Windows.Forms.BorderStyle.None;
                this.m_obsPanel.TabIndex            = 0;
                // Docked to the top, so the container controls the width while the computed height
                // stays.
                this.m_obsPanel.Dock                = System.Windows.Forms.DockStyle.Top;
                this.m_obsPanel.AutoSize            = false;

                // label of OBS code
                this.m_obsCode = new System.Windows.Forms.Label();
                this.m_obsCode.Name                 = "LabelObsCode";
                this.m_obsCode.Location             = new System.Drawing.Point(0, 0);
                this.m_obsCode.Size                 = new System.Drawing.Size(w, h);
                this.m_obsCode.TabIndex             = 0;
                this.m_obsCode.Text                 = string.Empty;
                this.m_obsCode.TextAlign            = System.Drawing.ContentAlignment.MiddleLeft;
                this.m_obsCode.Font                 = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
                this.m_obsCode.Dock                 = System.Windows.Forms.DockStyle.None;
                this.m_obsCode.BorderStyle          = System.Windows.Forms.BorderStyle.None;
                this.m_obsCode.BackColor            = ObsQuantValue.LABEL_COLOR;
                this.m_obsCode.AutoSize             = false;

                // OBS data binding
                this.m_obsValue.Bind(ObsControlType.Undefined, null, this.m_obsCode, null);

                // following delegate
                this.FollowerCode(w / 2, 0, w / 2, h);

                // label of OBS text
                this.m_obsText = new System.Windows.Forms.Label();
                this.m_obsText.Name                 = "LabelObsText";
                this.m_obsText.AutoSize             = false;
                // The text label starts at row 1 and is two rows high, so it ends at 3h, where the
                // optional remark label begins.
                this.m_obsText.Location             = new System.Drawing.Point(0, h);
                this.m_obsText.Size                 = new System.Drawing.Size(w, h + h);
                this.m_obsText.TabIndex             = 1;
                this.m_obsText.Text                 = string.Empty;
                this.m_obsText.TextAlign            = System.Drawing.ContentAlignment.MiddleLeft;
                this.m_obsText.Dock                 = System.Windows.Forms.DockStyle.None;
                this.m_obsText.BorderStyle          = System.Windows.Forms.BorderStyle.None;

                // OBS text data binding
                this.m_txtValue.Bind(ObsControlType.Undefined, null, this.m_obsText, null);

                // Remark controls are created only in this mode; otherwise m_remLabel and
                // m_obsRemarks are not assigned here, so code that uses them must check the same
                // flag.
                if (m_remOnObsPanel)
                {
                    // remark label
                    this.m_remLabel = new System.Windows.Forms.Label();
                    this.m_remLabel.Name            = "LabelObsRem";
                    this.m_remLabel.AutoSize        = false;
                    this.m_remLabel.Location        = new System.Drawing.Point(0, 3 * h);
                    this.m_remLabel.Size            = new System.Drawing.Size(w, h);
                    this.m_remLabel.TabIndex        = 2;
                    this.m_remLabel.Text            = string.Empty;
                    this.m_remLabel.TextAlign       = System.Drawing.ContentAlignment.MiddleLeft;
                    this.m_remLabel.Dock            = System.Windows.Forms.DockStyle.None;
                    this.m_remLabel.BorderStyle     = System.Windows.Forms.BorderStyle.None;
                    this.m_remLabel.BackColor       = ObsQuantValue.LABEL_COLOR;
                    this.m_remLabel.UseMnemonic     = true;

                    // remark field
                    this.m_obsRemarks = new System.Windows.Forms.ComboBox();
                    this.m_obsRemarks.Name          = "ComboObsRem";
                    this.m_obsRemarks.Location      = new System.Drawing.Point(0, 4 * h);
                    this.m_obsRemarks.Size          = new System.Drawing.Size(w, h);
                    this.m_obsRemarks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown; // User may enter own remark
                    this.m_obsRemarks.TabIndex      = 3;
                    this.m_obsRemarks.Text          = string.Empty;
                    this.m_obsRemarks.Dock          = System.Windows.Forms.DockStyle.None;
                    // The remark combo starts disabled, and nothing in this method enables it.
                    this.m_obsRemarks.Enabled       = false;

                    // remark data binding
                    this.m_remValue.Bind(ObsControlType.Unlimited, this.m_remLabel, this.m_obsRemarks, new MemoHandler("Remarks", this.m_currentBase.MemoPath));

                    // attach to container
                    this.m_obsPanel.Controls.Add(this.m_remLabel);
                    this.m_obsPanel.Controls.Add(this.m_obsRemarks);
                }

                // attach to container
                this.m_obsPanel.Controls.Add(this.m_obsText);
                this.m_obsPanel.Controls.Add(this.m_obsCode);

            // The computed content width is returned to the caller.
            return w;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void VerticalQuantLayout(int fromLevel)
        {
            // The wait cursor covers the whole rebuild and is set back to the default at the end
            // of the method.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // Layout of the quantity panel is suspended while every input is placed, then resumed
            // at the end without forcing an immediate layout pass.
            this.m_quantPanel.SuspendLayout();
            // InitQuants runs with the requested level before any value is placed; the base code
            // handler passes 1 when the base code has no extensions.
            this.InitQuants(fromLevel);

            // Quant is a delegate type constructed over ct, and each placer call below hands one
            // value to it.
            var placer = new Quant(this.ct);

            // Position, row height, width and index are reset before the first placer call, so
            // each pass starts from the top; the width is the panel width less 2, and the row
            // height matches the obs panel formula.
            this.m_quantPos = 0;
            this.m_quantHeight = HEIGHT_SPACING + (m_buttonHeight >> 1);
            this.m_quantWidth = this.m_quantPanel.Width - 2;
            this.m_quantIndex = 0;

            // Values are passed in this fixed order, remarks first and memo and clock last, and
            // only the values listed here are passed to the placer.
            placer(this.m_remValue);
            placer(this.m_q1Value); placer(this.m_o1Value);
            placer(this.m_q2Value); placer(this.m_o2Value);
            placer(this.m_q3Value); placer(this.m_o3Value);
            placer(this.m_ajValue);
            placer(this.m_cdValue); placer(this.m_c1Value); placer(this.m_c2Value);
            placer(this.m_memValue); placer(this.m_clkValue);

            // Every entry in m_quantList is made visible in one sweep after placement.
            foreach(var q in this.m_quantList)
                q.Visible = true;

            // The splitter moves by one pixel, alternating up and down on successive calls through
            // m_splitterDir, so repeated layouts change it each time but keep it within one pixel
            // of where it started.
            if (m_splitterDir)
            {
                this.m_mainContainer.SplitterDistance += 1;
                this.m_splitterDir = false;
            }
            else
            {
                this.m_mainContainer.SplitterDistance -= 1;
                this.m_splitterDir = true;
            }

            // In preset mode PresetQuants runs after every value is placed, so the inputs are
            // already on the panel when it runs.
            if (this.m_presetMode)
                this.PresetQuants();

            // close performace improvement
            this.m_quantPanel.ResumeLayout(false);
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Reacts of the MEMO selection to change B1 (if possible)
        /// </summary>
        /// <param name="memo"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void VerticalSubparamLayout(ObsQuantValue memo)
        {
            // The memo input is cast to ComboBox before the try block, so a failed cast is not
            // handled by the catch below.
            System.Windows.Forms.ComboBox box = (System.Windows.Forms.ComboBox)memo.Input;

            try
            {
                // get selected item and find its parameter
                ListItem item = (ListItem)box.SelectedItem;
                // The selected ListItem names a parameter by Param_ID, which is looked up in
                // m_params; a null result means the chosen memo has no B1 parameter.
                Param q1 = Param.FindByParamID(this.m_params, item.Param_ID);

                if (q1 != null)
                {
                    // The current memo text is stored in m_memoFmt before B1 is rebuilt.
                    m_memoFmt.OriginalText = this.m_memValue.TextValue;

                    // remove control when in use
                    if (this.m_o1Value.InUse)
                    {
                        // A B1 that is in use still has its caption and input on the panel;
                        // removing them first keeps the panel from holding two B1 rows once the
                        // new pair is added.
                        this.m_quantPanel.Controls.Remove(this.m_o1Value.Caption);
                        this.m_quantPanel.Controls.Remove(this.m_o1Value.Input);
                    }

                    // first get B1 param and start from new bakz position
                    this.m_o1Value.Parameter1 = q1;
                    // Clearing the original and text values makes the new B1 start empty instead
                    // of carrying the previous parameter's entry.
                    this.m_o1Value.OriginalValue = null;
                    this.m_o1Value.TextValue = string.Empty;
                    this.m_o1Value.InUse = true;

                    // new two buttons
                    System.Windows.Forms.Label l = this.m_o1Value.CreateLabel();
                    // The label sits at row m_bakzPos and the input one row lower; with m_bakzPos
                    // = 4 and a row height of 25, the label is at y 100 and the input at y 125,
                    // with tab indices m_bakzIndex and m_bakzIndex + 1.
                    l.Location = new System.Drawing.Point(0, this.m_bakzPos * this.m_quantHeight);
                    l.Size = new System.Drawing.Size(this.m_quantWidth, this.m_quantHeight);
                    l.Dock = System.Windows.Forms.DockStyle.None;
                    l.TabIndex = this.m_bakzIndex;

                    System.Windows.Forms.Control p = this.m_o1Value.Create(m_profile);
                    p.Location = new System.Drawing.Point(0, (this.m_bakzPos + 1) * this.m_quantHeight);
                    p.Size = new System.Drawing.Size(this.m_quantWidth, this.m_quantWidth);
                    p.Dock = System.Windows.Forms.DockStyle.None;
                    p.TabIndex = this.m_bakzIndex + 1;

                    // Both controls go onto the panel directly, without another pass through the
                    // placer.
                    this.m_quantPanel.Controls.Add(l);
                    this.m_quantPanel.Controls.Add(p);

                    this.m_o1Value.Visible = true;
                }
                else
                {
                    // B1 has no meaning
                    this.m_o1Value.InUse = false;
                    // B1 is marked unused and its controls are removed; Controls.Remove has no
                    // effect on a control that is not in the collection, so this also works when
                    // B1 was never shown.
                    this.m_quantPanel.Controls.Remove(this.m_o1Value.Caption);
                    this.m_quantPanel.Controls.Remove(this.m_o1Value.Input);
                }
            }
            catch (CatalogError ex)
            {
                // Catalog errors from the lookup or control creation are reported through
                // CatalogError._throw at medium level instead of leaving the handler.
                CatalogError._throw(this, ex, ErrorLevel.Medium);
            }
        }

        /// <summary>
        /// Reacts of the C1 selection to offer the remaining items as C2
        /// </summary>
        /// <param name="char1"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void VerticalToggleListLayout(ObsQuantValue char1)
        {
            // The C1 input is cast to ComboBox before the try block, outside the catch below.
            System.Windows.Forms.ComboBox box = (System.Windows.Forms.ComboBox)char1.Input;

            try
            {
                // copy collection of all items to array for binding
                int index = 0;
                // The array has one slot fewer than the combo and holds every item except the
                // selected one; for example, 4 items with the second selected give 3 entries: the
                // first, third and fourth, in their original order.
                ListItem[] items = new ListItem[box.Items.Count - 1];

                // get remaining items
                for (int i = 0; i < box.Items.Count; i++)
                {
                    // Each item is compared to the selection with the != operator on ListItem.
                    if ((ListItem)box.Items[i] != (ListItem)box.SelectedItem)
                        items[index++] = (ListItem)box.Items[i];
                }

                // create dandas when items available
                if (items.Length > 0)
                {
                    // remove control when in use
                    if (this.m_c2Value.InUse)
                    {
                        // C2 is rebuilt only when at least one item remains, meaning C1 had more
                        // than one item; a C2 that is in use is taken off the panel first so its
                        // rows are not doubled.
                        this.m_quantPanel.Controls.Remove(this.m_c2Value.Caption);
                        this.m_quantPanel.Controls.Remove(this.m_c2Value.Input);
                    }

                    // set parameter and start from new dandas position
                    this.m_c2Value.Parameter1 = this.m_c1Value.Parameter1;
                    this.m_c2Value.OriginalValue = null;
                    this.m_c2Value.TextValue = string.Empty;
                    this.m_c2Value.InUse = true;

                    // new two buttons
                    System.Windows.Forms.Label l = this.m_c2Value.CreateLabel();
                    // Rows follow the B1 pattern: the label at m_dandasPos, the input one row
                    // lower, and tab indices m_dandasIndex and the next.
                    l.Location = new System.Drawing.Point(0, this.m_dandasPos * this.m_quantHeight);
                    l.Size = new System.Drawing.Size(this.m_quantWidth, this.m_quantHeight);
                    l.Dock = System.Windows.Forms.DockStyle.None;
                    l.TabIndex = this.m_dandasIndex;

                    // The created input is cast to ComboBox because the remaining items are bound
                    // as its DataSource below.
                    System.Windows.Forms.ComboBox p = (System.Windows.Forms.ComboBox)this.m_c2Value.Create(this.m_profile);
                    p.Location = new System.Drawing.Point(0, (this.m_dandasPos + 1) * this.m_quantHeight);
                    p.Size = new System.Drawing.Size(this.m_quantWidth, this.m_quantWidth);
                    p.Dock = System.Windows.Forms.DockStyle.None;
                    p.TabIndex = this.m_dandasIndex + 1;
                    // C2 shows each remaining item's caption and uses its item property as the
                    // value.
                    p.DataSource = items;
                    p.DisplayMember = ListItem.CAPTION_PROPERTY;
                    p.ValueMember = CatalogRow.ITEM_PROPERTY;

                    this.m_quantPanel.Controls.Add(l);
                    this.m_quantPanel.Controls.Add(p);

                    this.m_c2Value.Visible = true;
                }
                else
                {
                    // no remaining items, C2 is not in use till next fill
                    this.m_c2Value.InUse = false;
                    // With only one item in C1 nothing is left for C2, so it is marked unused and
                    // removed until the next C1 selection.
                    this.m_quantPanel.Controls.Remove(this.m_c2Value.Caption);
                    this.m_quantPanel.Controls.Remove(this.m_c2Value.Input);
                }
            }
            catch (CatalogError ex)
            {
                // Catalog errors are reported at medium level, as in the B1 handler.
                CatalogError._throw(this, ex, ErrorLevel.Medium);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int VerticalCmdLayout(int tabIndex)
        {
            // A new strip is created on every call, docked to the bottom with the control's width
            // and one button height; the grip is hidden, and buttons that do not fit go to the
            // overflow menu.
            this.m_cmdStrip = new ToolStrip();
            this.m_cmdStrip.SuspendLayout();

            this.m_cmdStrip.Location            = new System.Drawing.Point(0, 0);
            this.m_cmdStrip.Name                = "StripCmd";
            this.m_cmdStrip.Size                = new System.Drawing.Size(this.Width, this.m_buttonHeight);
            this.m_cmdStrip.GripStyle           = ToolStripGripStyle.Hidden;
            this.m_cmdStrip.TabIndex            = 2;
            this.m_cmdStrip.Text                = string.Empty;
            this.m_cmdStrip.AutoSize            = false;
            this.m_cmdStrip.Dock                = DockStyle.Bottom;
            this.m_cmdStrip.LayoutStyle         = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.m_cmdStrip.AllowMerge          = false;
            this.m_cmdStrip.ImageList           = imageCmd;
            // Images come from imageCmd at 32 by 32 pixels, and each button picks its image
            // through ImageIndex.
            this.m_cmdStrip.ImageScalingSize    = new System.Drawing.Size(32,32);

            // OK button creation
            m_buttonOK = new System.Windows.Forms.ToolStripButton();
                m_buttonOK.Name                 = "ButtonOK";
                // Each button text is a resource string followed by SHORTCUT_DELIM, the same
                // pattern the class buttons and list captions use.
                m_buttonOK.Text                 = Resources.Strings.ButtonOK + ObsQuantValue.SHORTCUT_DELIM;
                m_buttonOK.ToolTipText          = string.Empty;
                m_buttonOK.DisplayStyle         = ToolStripItemDisplayStyle.ImageAndText;
                m_buttonOK.TextImageRelation    = TextImageRelation.TextBeforeImage;
                // Command buttons are twice m_buttonWidth wide with AutoSize off, so their width
                // does not depend on the text; with a button width of 80, each is 160 pixels.
                m_buttonOK.Size                 = new System.Drawing.Size(m_buttonWidth << 1, m_buttonHeight);
                m_buttonOK.AutoSize             = false;
                m_buttonOK.ImageIndex           = 0;
                // All command buttons share CommandButton_Click, which gets the clicked button as
                // sender.
                m_buttonOK.Click                += new EventHandler(this.CommandButton_Click);

            // separator #1
            ToolStripSeparator s1 = new ToolStripSeparator();
                s1.Name                         = "SeparatorOK";
                // Separators are fixed at 6 pixels wide.
                s1.Size                         = new System.Drawing.Size(6, m_buttonHeight);
                s1.AutoSize                     = false;

            // NOK button creation
            ToolStripButton buttonNOK = new System.Windows.Forms.ToolStripButton();
                buttonNOK.Name                  = "ButtonNOK";
                buttonNOK.Text                  = Resources.Strings.ButtonNOK + ObsQuantValue.SHORTCUT_DELIM;
                buttonNOK.ToolTipText           = string.Empty;
                buttonNOK.DisplayStyle          = ToolStripItemDisplayStyle.ImageAndText;
                buttonNOK.TextImageRelation     = TextImageRelation.TextBeforeImage;
                buttonNOK.Size                  = new System.Drawing.Size(m_buttonWidth << 1, m_buttonHeight);
                buttonNOK.AutoSize              = false;
                // NOK and STOP use image indices 1 and 6; only OK is kept in a field, and the
                // other two are reachable only through the strip's items.
                buttonNOK.ImageIndex            = 1;
                buttonNOK.Click                 += new EventHandler(this.CommandButton_Click);

            // separator #2
            ToolStripSeparator s2 = new ToolStripSeparator();
                s2.Name                         = "SeparatorNOK";
                s2.Size                         = new System.Drawing.Size(6, m_buttonHeight);
                s2.AutoSize                     = false;

            // STOP button creation
            ToolStripButton buttonSTOP = new System.Windows.Forms.ToolStripButton();
                buttonSTOP.Name                 = "ButtonSTOP";
                buttonSTOP.Text                 = Resources.Strings.ButtonSTOP + ObsQuantValue.SHORTCUT_DELIM;
                buttonSTOP.ToolTipText          = string.Empty;
                buttonSTOP.DisplayStyle         = ToolStripItemDisplayStyle.ImageAndText;
                buttonSTOP.TextImageRelation    = TextImageRelation.TextBeforeImage;
                buttonSTOP.Size                 = new System.Drawing.Size(m_buttonWidth << 1, m_buttonHeight);
                buttonSTOP.AutoSize             = false;
                buttonSTOP.ImageIndex           = 6;
                buttonSTOP.Click                += new EventHandler(this.CommandButton_Click);

            // The three fixed buttons and two separators are added as one range, in left-to-right
            // order.
            this.m_cmdStrip.Items.AddRange(new ToolStripItem[] { this.m_buttonOK, s1, buttonNOK, s2, buttonSTOP });

            // The comma OK button and its separator are appended only when the CommaOK bit is set
            // in m_buttonMask.
            if ((m_buttonMask & (int)CommandButtonFlags.CommaOK) != 0)
            {
                // separator #3
                ToolStripSeparator s3 = new ToolStripSeparator();
                    s3.Name                     = "SeparatorCommaOK";
                    s3.Size                     = new System.Drawing.Size(6, m_buttonHeight);
                    s3.AutoSize                 = false;

                // comma OK button creation
                ToolStripButton buttonCommaOK = new System.Windows.Forms.ToolStripButton();
                    buttonCommaOK.Name              = "ButtonComma";
                    buttonCommaOK.Text              = Resources.Strings.ButtonCommaOK + ObsQuantValue.SHORTCUT_DELIM;
                    buttonCommaOK.ToolTipText       = string.Empty;
                    buttonCommaOK.DisplayStyle      = ToolStripItemDisplayStyle.ImageAndText;
                    buttonCommaOK.TextImageRelation = TextImageRelation.TextBeforeImage;
                    // This button is 50 pixels narrower than the others; with a button width of
                    // 80, it is 110 pixels wide.
                    buttonCommaOK.Size              = new System.Drawing.Size((m_buttonWidth << 1) - 50, m_buttonHeight);
                    buttonCommaOK.AutoSize          = false;
                    buttonCommaOK.ImageIndex        = 7;
                    buttonCommaOK.Click             += new EventHandler(this.CommandButton_Click);

                this.m_cmdStrip.Items.AddRange(new ToolStripItem[] { s3, buttonCommaOK });
            }

            // Returns 0 whichever buttons were created.
            return 0;
        }

        #endregion // Buttons Layout

        #region Classes, Codes, Extensions Layout

        /// <summary>
        /// Create the class class panel
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void VerticalCodeClassList(Catalog fromCatalog, CodeClass[] classes)
        {
            // An empty class array switches to the fallback path instead of building buttons.
            bool LoadFirstRecord = classes.Length <= 0;

            if (!LoadFirstRecord)
            {
                for (int i = 0; i < classes.Length; i++)
                {
                    System.Windows.Forms.ToolStripButton button = new System.Windows.Forms.ToolStripButton();
                    // The button name holds the class key as text, and the click handler parses it
                    // back with new Guid, so the name must stay a valid Guid string.
                    button.Name                 = classes[i].Key.ToString();

                    // Only the first twelve classes get an F1 to F12 text; from the thirteenth on,
                    // this switch sets no text.
                    switch (i)
                    {
                        case 0: button.Text = Resources.Strings.ButtonF1 + ObsQuantValue.SHORTCUT_DELIM; break;
                        case 1: button.Text = Resources.Strings.ButtonF2 + ObsQuantValue.SHORTCUT_DELIM; break;
                        case 2: button.Text = Resources.Strings.ButtonF3 + ObsQuantValue.SHORTCUT_DELIM; break;
                        case 3: button.Text = Resources.Strings.ButtonF4 + ObsQuantValue.SHORTCUT_DELIM; break;
                        case 4: button.Text = Resources.Strings.ButtonF5 + ObsQuantValue.SHORTCUT_DELIM; break;
                        case 5: button.Text = Resources.Strings.ButtonF6 + ObsQuantValue.SHORTCUT_DELIM; break;
                        case 6: button.Text = Resources.Strings.ButtonF7 + ObsQuantValue.SHORTCUT_DELIM; break;
                        case 7: button.Text = Resources.Strings.ButtonF8 + ObsQuantValue.SHORTCUT_DELIM; break;
                        case 8: button.Text = Resources.Strings.ButtonF9 + ObsQuantValue.SHORTCUT_DELIM; break;
                        case 9: button.Text = Resources.Strings.ButtonF10 + ObsQuantValue.SHORTCUT_DELIM; break;
                        case 10: button.Text = Resources.Strings.ButtonF11 + ObsQuantValue.SHORTCUT_DELIM; break;
                        case 11: button.Text = Resources.Strings.ButtonF12 + ObsQuantValue.SHORTCUT_DELIM; break;
                    }

                    // The tooltip shows the class item text, and the image index comes from
                    // MapClassIcon for the class icon id.
                    button.ToolTipText      = classes[i].Item;
                    button.DisplayStyle     = ToolStripItemDisplayStyle.ImageAndText;
                    button.TextImageRelation = TextImageRelation.TextBeforeImage;
                    button.Size             = new System.Drawing.Size(m_buttonWidth, m_buttonHeight);
                    button.AutoSize         = false;
                    button.ImageIndex       = this.MapClassIcon(classes[i].Icon_ID);
                    button.Click            += new System.EventHandler(VerticalCodeClassButton_Click);

                    ToolStripSeparator separator = new ToolStripSeparator();
                    // Separator names carry the loop index, so each is unique within the strip.
                    separator.Name          = "Separator-" + i.ToString();
                    separator.Size          = new System.Drawing.Size(6, this.m_buttonHeight);
                    separator.AutoSize      = false;

                    // Each button is added with a separator after it, so the strip ends with a
                    // separator.
                    this.m_classStrip.Items.AddRange(new ToolStripItem[] { button, separator });
                }
            }
            else
            {
                // top code class
                try
                {
                    // The catalog's first code class is read, then the click handler is called
                    // with a null sender, which selects no class and lists the base codes of the
                    // whole catalog.
                    CodeClass code = fromCatalog.CodeClasses(false)[0];
                    this.VerticalCodeClassButton_Click(null, null);
                }
                catch (CatalogError ex)
                {
                    // Catalog errors raised while reading the classes are reported at medium
                    // level.
                    CatalogError._throw(this, ex, ErrorLevel.Medium);
                }
            }
        }

        /// <summary>
        /// Code class selected by hotkey or clicked by mouse.
        /// The code class may be passed directly via sender,
        /// otherwise the sender is the clicked class button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void VerticalCodeClassButton_Click(System.Object sender, System.EventArgs e)
        {
            // The button stays null when the sender is a CodeClass or null.
            ToolStripButton button = null;

            // Select class
            if (sender != null)
            {
                // GetType().Equals is an exact type match, so only a sender of type CodeClass
                // itself is used directly; any other non-null sender is cast to ToolStripButton.
                if (sender.GetType().Equals(typeof(CodeClass)))
                {
                    this.m_codeClass = (CodeClass)sender;
                }
                else
                {
                    button = (ToolStripButton)sender;
                    // The class is found by the Guid parsed from the button name set in
                    // VerticalCodeClassList.
                    this.m_codeClass = this.m_catalog.CodeClassByKey(new Guid(button.Name));
                }
            }
            else
                this.m_codeClass = null;

            // A null sender leaves no class, which VerticalBaseCodeList treats as the whole
            // catalog. Outside preset mode, the quantity values are reset and all lower selections
            // and list references are dropped; in preset mode they are kept.
            if (!m_presetMode)
            {
                this.ResetQuants();
                this.m_baseCode = null;
                this.m_charExt1 = null;
                this.m_charExt2 = null;
                this.m_baseCodeList = null;
                this.m_charExt1List = null;
                this.m_charExt2List = null;
            }

            // Setup empty layout
            this.m_obsValue.InitialText = string.Empty;
            // The text value and m_textFmt.OriginalText are cleared in one chained assignment, and
            // the code text and tooltip are emptied, so the header stays blank until a base code
            // is chosen.
            this.m_txtValue.InitialText = m_textFmt.OriginalText = string.Empty;
            this.m_toolTip.SetToolTip(this.m_obsText, string.Empty);

            this.m_quantPanel.SuspendLayout();
            // All quantity inputs are removed before the base code list is rebuilt.
            this.m_quantPanel.Controls.Clear();

            // Request base codes
            this.VerticalBaseCodeList(this.m_codeClass);

            // outside the component
            if (this.m_codeClass != null)
            {
                // Only a non-null, non-virtual class is reported through NotifyItemChanged.
                if (!this.m_codeClass.IsVirtual)
                    this.NotifyItemChanged(ObsEntryTypeFlag.CodeClass, this.m_codeClass);
            }
        }

        /// <summary>
        /// Creates the list of base codes of the code class
        /// </summary>
        /// <param name="fromCodeClass"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void VerticalBaseCodeList(CodeClass fromCodeClass)
        {
            // The caption stays empty when there is no class.
            string listCaption = string.Empty;
            BaseCode[] baseCodes = null;

            // Without a class the base codes come from the whole catalog, otherwise from the
            // class; both calls use the current sort order.
            if (fromCodeClass == null)
                baseCodes = this.m_catalog.BaseCodes(true, this.m_itemSortOrder);
            else
                baseCodes = fromCodeClass.BaseCodes(true, this.m_itemSortOrder);

            // An empty list switches to loading the first base code directly, with no list box
            // shown.
            bool LoadFirstBaseCode = (baseCodes.Length <= 0);

            this.m_baseCodeContainer.SuspendLayout();

            if (LoadFirstBaseCode)
            {
                // With no list, the base code panel collapses to zero; otherwise Panel1 takes the
                // full height until an extension list needs room.
                this.m_baseCodeContainer.SplitterDistance = 0;
            }
            else
            {
                this.m_baseCodeContainer.SplitterDistance = this.m_baseCodeContainer.Height;
                // The caption uses the class ChildCaption and falls back to its Item when
                // ChildCaption is null or empty.
                listCaption = (fromCodeClass == null) ? string.Empty : ((string.IsNullOrEmpty(fromCodeClass.ChildCaption)) ? fromCodeClass.Item : fromCodeClass.ChildCaption);
            }

            // Both containers get fixed splitters and lose their old children, including any
            // extension list left from an earlier base code.
            this.m_baseCodeContainer.IsSplitterFixed = true;
            this.m_baseCodeContainer.Panel1.Controls.Clear();

            this.m_charContainer.SuspendLayout();
            this.m_charContainer.IsSplitterFixed = true;
            this.m_charContainer.Panel1.Controls.Clear();
            this.m_charContainer.Panel2.Controls.Clear();

            if (!LoadFirstBaseCode)
            {
                // new label container for base codes
                System.Windows.Forms.Label listBoxLabel1 = new System.Windows.Forms.Label();
                listBoxLabel1.Name                  = "LabelL1";
                // The text is the list caption resource, the base code shortcut, the delimiter, a
                // space and the class caption.
                listBoxLabel1.Text                  = Resources.Strings.CaptionListB + ObsQuantValue.SHORTCUT_BASECODE + ObsQuantValue.SHORTCUT_DELIM + SPACE + listCaption;
                listBoxLabel1.Location              = new System.Drawing.Point(0, 0);
                listBoxLabel1.Size                  = new System.Drawing.Size(this.m_baseCodeContainer.Panel1.Width, HEIGHT_SPACING + (m_buttonHeight >> 1));
                listBoxLabel1.BackColor             = ObsQuantValue.LABEL_COLOR;
                listBoxLabel1.TabIndex              = 0;
                listBoxLabel1.Dock                  = System.Windows.Forms.DockStyle.Top;
                listBoxLabel1.UseMnemonic           = true; // Alt+letter = Key attach

                // new listbox for base codes
                this.m_baseCodeList = new System.Windows.Forms.ListBox();
                this.m_baseCodeList.Name            = "ListBoxB1";
                this.m_baseCodeList.Location        = new System.Drawing.Point(0, listBoxLabel1.Height);
                // Location and size are set, but Dock Fill then sizes the list to the space below
                // the label.
                this.m_baseCodeList.Size            = new System.Drawing.Size(listBoxLabel1.Width, this.m_baseCodeContainer.Panel1.Height - listBoxLabel1.Height);
                this.m_baseCodeList.BorderStyle     = System.Windows.Forms.BorderStyle.None;
                this.m_baseCodeList.BackColor       = ObsQuantValue.DESELECTED_COLOR;
                this.m_baseCodeList.TabIndex        = 1;
                this.m_baseCodeList.Dock            = System.Windows.Forms.DockStyle.Fill;
                // The list binds the base code array directly; m_showCodeList chooses between
                // showing the full code and the item text, and the key is the value member.
                this.m_baseCodeList.DataSource      = baseCodes;

                if (this.m_showCodeList)
                    this.m_baseCodeList.DisplayMember = CatalogRow.FULL_CODE_PROPERTY;
                else
                    this.m_baseCodeList.DisplayMember = CatalogRow.ITEM_PROPERTY;

                this.m_baseCodeList.ValueMember = CatalogRow.KEY_PROPERTY;
                // Selection changes go to VerticalBaseCodeList_SelectedIndexChanged, while Enter
                // and Leave go to the shared Control_Enter and Control_Leave handlers.
                this.m_baseCodeList.SelectedIndexChanged += new EventHandler(this.VerticalBaseCodeList_SelectedIndexChanged);
                this.m_baseCodeList.Enter += new EventHandler(Control_Enter);
                this.m_baseCodeList.Leave += new EventHandler(Control_Leave);

                // The list is added before the label; WinForms docks controls from the last added
                // to the first, so the Top-docked label takes its strip first and the Fill list
                // gets the rest.
                this.m_baseCodeContainer.Panel1.Controls.Add(this.m_baseCodeList);
                this.m_baseCodeContainer.Panel1.Controls.Add(listBoxLabel1);
            }

            // Layout resumes on both containers without an immediate layout pass.
            this.m_baseCodeContainer.ResumeLayout(false);
            this.m_charContainer.ResumeLayout(false);

            if (LoadFirstBaseCode)
            {
                try
                {
                    // In the empty case, the first entry from the call with the false flag and
                    // default order is taken and passed as sender to the selection handler, as if
                    // it had been picked from a list.
                    BaseCode baseCode = (fromCodeClass == null ? m_catalog.BaseCodes(false, CatalogSortOrder.Default) : fromCodeClass.BaseCodes(false, CatalogSortOrder.Default))[0];
                    this.VerticalBaseCodeList_SelectedIndexChanged(baseCode, null);
                }
                catch (CatalogError ex)
                {
                    // Catalog errors are reported at medium level.
                    CatalogError._throw(this, ex, ErrorLevel.Medium);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void VerticalBaseCodeList_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            // The sender must not be null: it is either a BaseCode passed by VerticalBaseCodeList
            // or the ListBox raising the event, whose selected item is cast to BaseCode; in the
            // first case the list stays null.
            ListBox list = null;

            // Select base code
            if (sender.GetType().Equals(typeof(BaseCode)))
            {
                this.m_baseCode = (BaseCode)sender; // via LoadFirstBaseCode
            }
            else
            {
                list = (ListBox)sender;
                this.m_baseCode = (BaseCode)list.SelectedItem;
            }

            // Outside preset mode the quantity values are reset and the extension selections and
            // lists are dropped, but the chosen base code is kept.
            if (!m_presetMode)
            {
                this.ResetQuants();
                this.m_charExt1 = null;
                this.m_charExt2 = null;
                this.m_charExt1List = null;
                this.m_charExt2List = null;
            }

            // The header shows the base code's code and observation text, the text format stores
            // the same text as its original, and the tooltip appends Hints built from the remarks.
            this.m_obsValue.InitialText = this.m_baseCode.Code;
            this.m_txtValue.InitialText = m_textFmt.OriginalText = this.m_baseCode.ObsText;
            this.m_toolTip.SetToolTip(this.m_obsText, this.m_baseCode.ObsText + Hints(this.m_baseCode.Remarks));

            this.m_quantPanel.SuspendLayout();
            // The quantity panel is emptied, then VerticalExtension1List builds the extension
            // list. Only when it returns zero are the quantities laid out from level 1, and only a
            // non-virtual base code is reported through NotifyItemChanged.
            this.m_quantPanel.Controls.Clear();

            // There are no extensions of this base code
            if (this.VerticalExtension1List(this.m_baseCode) <= 0)
                this.VerticalQuantLayout(1);

            // outside the component
            if (!this.m_baseCode.IsVirtual)
                this.NotifyItemChanged(ObsEntryTypeFlag.BaseCode, this.m_baseCode);
        }

        /// <summary>
        /// Creates the list of first extensions of the base code
        /// </summary>
        /// <param name="fromBaseCode"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int VerticalExtension1List(BaseCode fromBaseCode)
        {
            // Extensions come from the base code in the current sort order; an empty array leaves
            // the extension panel empty.
            CharExt[] charExts = fromBaseCode.CharExts(m_itemSortOrder);

            // Both halves of the char container are cleared first, so an extension list from an
            // earlier base code does not remain.
            this.m_charContainer.SuspendLayout();
            this.m_charContainer.IsSplitterFixed = true;
            this.m_charContainer.Panel1.Controls.Clear();
            this.m_charContainer.Panel2.Controls.Clear();

            // always empty list box - does not have empty row
            string charExtCaption = String.Empty;

            // For a virtual base code the caption comes from the current code class; without a
            // class it stays empty.
            if (!fromBaseCode.IsVirtual)
                charExtCaption = (String.IsNullOrEmpty(fromBaseCode.ChildCaption)) ? fromBaseCode.Item : fromBaseCode.ChildCaption;
            else if (m_codeClass != null)
                charExtCaption = (String.IsNullOrEmpty(m_codeClass.ChildCaption)) ? m_codeClass.Item : m_codeClass.ChildCaption;

            // The label, list and splitter changes happen only when there are extensions.
            if(charExts.Length > 0)
            {
                // new label container for exts
                System.Windows.Forms.Label listBoxLabel1    = new System.Windows.Forms.Label();
                listBoxLabel1.Name                          = "LabelL1";
                // The caption follows the base code list pattern but uses the first extension
                // shortcut.
                listBoxLabel1.Text                          = Resources.Strings.CaptionListB + ObsQuantValue.SHORTCUT_EXTENSION1 + ObsQuantValue.SHORTCUT_DELIM + SPACE + charExtCaption;
                listBoxLabel1.Location                      = new System.Drawing.Point(0, 0);
                listBoxLabel1.Size                          = new System.Drawing.Size(this.m_charContainer.Panel1.Width, HEIGHT_SPACING + (m_buttonHeight >> 1));
                listBoxLabel1.BackColor                     = ObsQuantValue.LABEL_COLOR;
                listBoxLabel1.TabIndex                      = 0;
                listBoxLabel1.Dock                          = System.Windows.Forms.DockStyle.Top;
                listBoxLabel1.UseMnemonic                   = true; // Alt+letter = Key attach

                // new listbox for exts
                this.m_charExt1List                         = new System.Windows.Forms.ListBox();
                this.m_charExt1List.Name                    = "ListBoxE1";
                this.m_charExt1List.Location                = new System.Drawing.Point(0, listBoxLabel1.Height);
                this.m_charExt1List.Size                    = new System.Drawing.Size(listBoxLabel1.Width, this.m_charContainer.Panel1.Height - listBoxLabel1.Height);
                this.m_charExt1List.BorderStyle             = System.Windows.Forms.BorderStyle.None;
                this.m_charExt1List.BackColor               = ObsQuantValue.DESELECTED_COLOR;
                this.m_charExt1List.TabIndex                = 1;
                this.m_charExt1List.Dock                    = System.Windows.Forms.DockStyle.Fill;
                this.m_charExt1List.DataSource              = charExts;

                if(this.m_showCodeList)
                    this.m_charExt1List.DisplayMember       = CatalogRow.FULL_CODE_PROPERTY;
                else
                    this.m_charExt1List.DisplayMember       = CatalogRow.ITEM_PROPERTY;

                this.m_charExt1List.ValueMember             = CatalogRow.KEY_PROPERTY;
                // Selection goes to VerticalExtension1List_SelectedIndexChanged, and focus changes
                // go to the shared Enter and Leave handlers.
                this.m_charExt1List.SelectedIndexChanged       += new EventHandler(this.VerticalExtension1List_SelectedIndexChanged);
                this.m_charExt1List.Enter                      += new EventHandler(Control_Enter);
                this.m_charExt1List.Leave                      += new EventHandler(Control_Leave);

                // The list is added before the label for the same docking order as the base code
                // list.
                this.m_charContainer.Panel1.Controls.Add(this.m_charExt1List);
                this.m_charContainer.Panel1.Controls.Add(listBoxLabel1);

                // The base code splitter is released and, for a non-virtual base code, set to half
                // the container height (200 for a height of 400); a virtual base code keeps its
                // earlier distance, and the char container gives Panel1 its full height.
                this.m_baseCodeContainer.IsSplitterFixed    = false;
                if (!fromBaseCode.IsVirtual) this.m_baseCodeContainer.SplitterDistance = this.m_baseCodeContainer.Height >> 1;
                this.m_charContainer.SplitterDistance       = this.m_charContainer.Height;
            }

            this.m_charContainer.ResumeLayout(false);

            // The extension count is returned, and the base code handler lays out quantities only
            // when it is zero.
            return charExts.Length;
        }

        #endregion // Classes, Codes, Extensions Layout
    }
}
