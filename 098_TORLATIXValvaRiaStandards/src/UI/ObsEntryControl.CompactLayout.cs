/*
 * Builds the compact layout of the observation entry control and drives a cascading pick from base
 * code through two extension levels down to the quant inputs. Base codes become toolstrip buttons.
 * A click fills the code and text labels and builds the level-1 extension list. A pick there
 * builds the level-2 list. Whenever a level has no children, control passes to ClassicQuantLayout
 * with that level's number. The handlers share m_baseCode, m_charExt1, m_charExt2, m_presetMode
 * and the two split containers, and each accepts either its control or the catalog item itself as
 * sender so code can drive the cascade. CompactLayout, CompactObsPanel and CompactQuantLayout
 * build the tab control, the observation panel and a tab page of caption/input pairs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValvaRiaStandards = TORLATIX.ValvaRia.Standards.ValvaRiaStandards;

namespace TORLATIX.ValvaRia.Standards.UI {
  public partial class ObsEntryControl : UserControl {

    /// <summary>
    /// Adds one fixed-size button and one separator to m_baseCodeStrip for each base code of the
    /// given class, or of the whole catalogue when fromCodeClass is null, in m_itemSortOrder. When
    /// that query returns none, a second query with false and default order is made and its first
    /// entry is selected at once, so the cascade continues with no button to click. Only
    /// CatalogError is caught, and it is passed on to CatalogError._throw at Medium level.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ClassicBaseCodeList(CodeClass fromCodeClass) {
      BaseCode[] baseCodes = null;
      if (fromCodeClass == null)
        baseCodes = m_catalog.BaseCodes(true, m_itemSortOrder);
      else
        baseCodes = fromCodeClass.BaseCodes(true, m_itemSortOrder);

      if (baseCodes.Length > 0) {

        for (Int32 i=0; i<baseCodes.Length; i++)
        {
          ToolStripButton b = new ToolStripButton();
          // The button name carries the base code key as text; ClassicBaseCodeButton_Click
          // rebuilds it with new Guid(b.Name), so the name must stay a Guid string.
          b.Name          = baseCodes[i].Key.ToString();
          // Caption is shortcut prefix, 1-based position, delimiter and the item cut to 20
          // characters, e.g. the third code gets number 3; the full item text goes to the tooltip.
          b.Text          = ObsQuantValue.SHORTCUT_BASE.ToString() + (i + 1).ToString() + ObsQuantValue.SHORTCUT_DELIM 
            + " " + ValvaRiaStandards.CoreLib.Left( baseCodes[i].Item, 20, "");
          b.ToolTipText   = baseCodes[i].Item;
          b.DisplayStyle  = ToolStripItemDisplayStyle.Text;
          // With AutoSize off, every button keeps m_buttonWidth by half of m_buttonHeight whatever
          // its text.
          b.Size          = new System.Drawing.Size(m_buttonWidth, m_buttonHeight/2);
          b.AutoSize      = false;
          b.Click        += new EventHandler(ClassicBaseCodeButton_Click);
          ToolStripSeparator s = new ToolStripSeparator();
          s.Name          = "Param" + i.ToString();
          s.Size          = new System.Drawing.Size(m_buttonWidth, 6);
          s.AutoSize      = false;

          m_baseCodeStrip.Items.AddRange(new ToolStripItem[] {b, s});
        }
      } else {
        // zero base codes for this class
        try {
          BaseCode bc = (fromCodeClass == null
            ? m_catalog.BaseCodes(false, CatalogSortOrder.Default)
            : fromCodeClass.BaseCodes(false, CatalogSortOrder.Default))[0];
          // Passing the BaseCode itself as sender takes the first branch of the handler, which
          // skips the Guid lookup; e is not read there.
          ClassicBaseCodeButton_Click(bc, null);
        } catch (CatalogError Ex) {
          CatalogError._throw(this, Ex, ErrorLevel.Medium);
        }
      }
    }

    /// <summary>
    /// Resolves m_baseCode in one of three ways: the sender itself when its exact runtime type is
    /// BaseCode, otherwise the button name as Guid looked up in m_codeClass, or in m_catalog when
    /// no class is set. It then collapses the extension and quant areas and rebuilds from level 1.
    /// Because of the exact type check, a subclass of BaseCode would fall through to the
    /// ToolStripButton cast.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ClassicBaseCodeButton_Click(object sender, EventArgs e) {
      ToolStripButton b = null;
      if (sender.GetType().Equals(typeof(BaseCode)))
      {
        m_baseCode = (BaseCode)sender;
      } 
      else if (m_codeClass != null) 
      {
        b = (ToolStripButton)sender;
        m_baseCode = m_codeClass.BaseCodeByKey( new Guid(b.Name) );
      } 
      else 
      {
        b = (ToolStripButton)sender;
        m_baseCode = m_catalog.BaseCodeByKey( new Guid(b.Name) );
      }

      // In preset mode the existing quants and extension picks are left as they are; otherwise
      // both extension picks are cleared along with the quants.
      if (!m_presetMode)
      {
        // Reset quant and extensions 
        ResetQuants();
        m_charExt1 = null;
        m_charExt2 = null;
        }

      m_obsValue.InitialText = m_baseCode.Code;
      // The chained assignment gives m_txtValue.InitialText and m_textFmt.OriginalText the same
      // ObsText.
      m_txtValue.InitialText = m_textFmt.OriginalText = m_baseCode.ObsText;

      m_toolTip.SetToolTip(m_obsText, m_baseCode.ObsText + Hints(m_baseCode.Remarks));

      // Collapses both containers: m_charContainer's splitter goes to the full quant container
      // height and m_quantContainer's to 0, both fixed. ClassicExtension1List reopens them only
      // when extensions exist.
      m_charContainer.SplitterDistance = m_quantContainer.Height;
      m_charContainer.IsSplitterFixed = true;
      m_charContainer.Panel1.Controls.Clear();
      m_charContainer.Panel2.Controls.Clear();
      m_quantContainer.SplitterDistance = 0;
      m_quantContainer.IsSplitterFixed = true;
      m_quantContainer.Panel2.Controls.Clear();
      // A base code with no extensions goes straight to the quant layout for level 1. Virtual base
      // codes still drive the layout but raise no item-changed notice.
      if (ClassicExtension1List(m_baseCode) == 0) ClassicQuantLayout(1);
      if (!m_baseCode.IsVirtual) NotifyItemChanged(ObsEntryTypeFlag.BaseCode, m_baseCode);
    }
    
    /// <summary>
    /// Builds the level-1 extension list, a title label over a list box, in m_charContainer.Panel1
    /// and returns the number of extensions. When the count is 0 nothing is built and the caller
    /// lays out quants instead. The title is ChildCaption, falling back to Item when ChildCaption
    /// is null or empty.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private int ClassicExtension1List(BaseCode fromBaseCode) {

      CharExt[] extensions = fromBaseCode.CharExts(m_itemSortOrder);
      string titel = "";
      if (!fromBaseCode.IsVirtual) {
        titel = string.IsNullOrEmpty(fromBaseCode.ChildCaption) ? fromBaseCode.Item : fromBaseCode.ChildCaption;
      } else if (m_codeClass != null) {
        // A virtual base code takes its caption from the current code class; without a class
        // (a catalogue without listed classes) the caption stays empty.
        titel = string.IsNullOrEmpty(m_codeClass.ChildCaption) ? m_codeClass.Item : m_codeClass.ChildCaption;
      }
      if (extensions.Length > 0) {
        // Row height used for every caption in this control; e.g. HEIGHT_SPACING 4 and
        // m_buttonHeight 40 give 24.
        int height = HEIGHT_SPACING + m_buttonHeight/2;
        // Undoes the zero distance set by the click handler so the extension area is shown
        // m_buttonWidth wide.
        m_quantContainer.IsSplitterFixed = false;
        m_quantContainer.SplitterDistance = m_buttonWidth;
        Label titel1 = new Label();
        titel1.Name       = "Titel1";
        titel1.Text       = ObsQuantValue.SHORTCUT_BASE + ObsQuantValue.SHORTCUT_EXTENSION1.ToString() + ObsQuantValue.SHORTCUT_DELIM + " " + titel;
        titel1.Location   = new System.Drawing.Point(0, 0);
        titel1.Size       = new System.Drawing.Size(m_charContainer.Panel1.Width, height);
        titel1.BackColor  = ObsQuantValue.LABEL_COLOR;
        titel1.TabIndex   = 0;
        titel1.Dock       = DockStyle.Top;
        // UseMnemonic lets an ampersand in the caption mark an access key for jumping to the list.
        titel1.UseMnemonic = true;

        m_charExt1List = new ListBox();
        m_charExt1List.SuspendLayout();
        m_charExt1List.Name = "Extension1";
        m_charExt1List.Location = new System.Drawing.Point(0, titel1.Height);
        m_charExt1List.Size = new System.Drawing.Size(titel1.Width, m_charContainer.Panel1.Height - height);
        m_charExt1List.BorderStyle = System.Windows.Forms.BorderStyle.None;
        m_charExt1List.TabIndex = 1;
        m_charExt1List.Dock = DockStyle.Fill;
        // The data source is the CharExt array, so SelectedItem is a CharExt, as the selection
        // handler expects. The display member is "RowItem" when m_showCodeList is set, otherwise
        // the plain item property.
        m_charExt1List.DataSource = extensions;
        if (m_showCodeList) m_charExt1List.DisplayMember = "RowItem"; // RowItem
        else m_charExt1List.DisplayMember = CatalogRow.ITEM_PROPERTY;
        m_charExt1List.ValueMember = CatalogRow.KEY_PROPERTY;
        m_charExt1List.SelectedIndexChanged += new System.EventHandler(ClassicExtension1List_SelectedIndexChanged);
        m_charExt1List.Enter += new System.EventHandler(Control_Enter);
        m_charExt1List.Leave += new System.EventHandler(Control_Leave);

        // The Fill list is added before the Top label, so the label takes the top strip and the
        // list fills the rest.
        m_charContainer.Panel1.Controls.Add(m_charExt1List);
        m_charContainer.Panel1.Controls.Add(titel1);
        m_charExt1List.ResumeLayout(false);
      }
      return extensions.Length;
    }

    /// <summary>
    /// Sets m_charExt1 from the sender when it is a CharExt, else from the list box selection. It
    /// then clears the level-2 area and rebuilds it, or lays out quants for level 2 when the
    /// extension has no children. Outside preset mode only m_charExt2 is cleared, because
    /// m_charExt1 was just set.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ClassicExtension1List_SelectedIndexChanged(object sender, EventArgs e) {

      ListBox listBox = null;
      if(sender.GetType().Equals(typeof(CharExt)))
      {
        m_charExt1 = (CharExt)sender;
      } 
      else 
      {
        listBox = (ListBox)sender;
        m_charExt1 = (CharExt)listBox.SelectedItem;
      }

      if (!m_presetMode)
      {
        // Reset quant and extensions 
        ResetQuants();
        m_charExt2 = null;
      }

      m_obsValue.InitialText = m_charExt1.Code;
      m_txtValue.InitialText = m_textFmt.OriginalText = m_charExt1.ObsText;
      m_toolTip.SetToolTip(m_obsText, m_charExt1.ObsText + Hints(m_charExt1.Remarks));
      // The copy keeps references after Clear, so the old level-2 title and list are disposed, not
      // just detached.
      Control[] oldControls = new Control[m_charContainer.Panel2.Controls.Count];
      m_charContainer.Panel2.Controls.CopyTo(oldControls, 0);
      m_charContainer.Panel2.Controls.Clear();
      foreach (Control oldControl in oldControls) oldControl.Dispose();
      m_quantContainer.Panel2.Controls.Clear();
      if (ClassicExtension2List(m_charExt1) == 0) ClassicQuantLayout(2);
      if (!m_charExt1.IsVirtual) NotifyItemChanged(ObsEntryTypeFlag.Extension1, m_charExt1);
    }					

    /// <summary>
    /// Level-2 counterpart of ClassicExtension1List, built in m_charContainer.Panel2. It frees that
    /// container's splitter and puts it at half of m_quantContainer.Height so both lists share the
    /// height. The title comes from fromCharExt alone, with no virtual-code case, and the count is
    /// returned the same way.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private int ClassicExtension2List(CharExt fromCharExt) {

      CharExt[] extensions = fromCharExt.CharExts(m_itemSortOrder);
      string titel = string.IsNullOrEmpty(fromCharExt.ChildCaption) ? fromCharExt.Item : fromCharExt.ChildCaption;
      if (extensions.Length > 0) {
        int height = HEIGHT_SPACING + m_buttonHeight/2;
        m_charContainer.IsSplitterFixed = false;
        m_charContainer.SplitterDistance = m_quantContainer.Height/2;
        Label titel2 = new Label();
        titel2.Name          = "Titel2";
        titel2.Text          = ObsQuantValue.SHORTCUT_BASE + ObsQuantValue.SHORTCUT_EXTENSION2.ToString() + ObsQuantValue.SHORTCUT_DELIM + " " + titel;
        titel2.Location      = new System.Drawing.Point(0, 0);
        titel2.Size          = new System.Drawing.Size(m_charContainer.Panel1.Width, height);
        // A fixed light blue is used here, where level 1 uses ObsQuantValue.LABEL_COLOR.
        titel2.BackColor     = System.Drawing.Color.LightBlue;
        titel2.TabIndex      = 0;
        titel2.Dock          = DockStyle.Top;
        titel2.UseMnemonic   = true;

        m_charExt2List = new ListBox();
        m_charExt2List.SuspendLayout();
        m_charExt2List.Name = "Extension2";
        m_charExt2List.Location = new System.Drawing.Point(0, titel2.Height);
        m_charExt2List.Size = new System.Drawing.Size(titel2.Width, m_charContainer.Panel2.Height - height);
        m_charExt2List.BorderStyle = System.Windows.Forms.BorderStyle.None;
        m_charExt2List.TabIndex = 1;
        m_charExt2List.Dock = DockStyle.Fill;
        m_charExt2List.DataSource = extensions;
        if (m_showCodeList) m_charExt2List.DisplayMember = "RowItem";
        else m_charExt2List.DisplayMember = CatalogRow.ITEM_PROPERTY;
        m_charExt2List.ValueMember = CatalogRow.KEY_PROPERTY;
        m_charExt2List.SelectedIndexChanged += new System.EventHandler(ClassicExtension2List_SelectedIndexChanged);
        m_charExt2List.Enter += new System.EventHandler(Control_Enter);
        m_charExt2List.Leave += new System.EventHandler(Control_Leave);
        
        m_charContainer.Panel2.Controls.Add(m_charExt2List);
        m_charContainer.Panel2.Controls.Add(titel2);
        m_charExt2List.ResumeLayout(false);
      }
      return extensions.Length;
    }
		
    /// <summary>
    /// Handles the deepest level: sets m_charExt2 from the sender or the list selection, then
    /// always lays out quants for level 3. No further extension is reset, because none lies below.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ClassicExtension2List_SelectedIndexChanged(object sender, EventArgs e) {
      ListBox listBox = null;
      if (sender.GetType().Equals(typeof(CharExt)))
      {
        m_charExt2 = (CharExt)sender;
      } 
      else 
      {
        listBox = (ListBox)sender;
        m_charExt2 = (CharExt)listBox.SelectedItem;
      }

      if (!m_presetMode)
      {
        // Reset quant and extensions 
        ResetQuants();
      }

      m_obsValue.InitialText = m_charExt2.Code;
      m_txtValue.InitialText = m_textFmt.OriginalText = m_charExt2.ObsText;
      m_toolTip.SetToolTip(m_obsText, m_charExt2.ObsText + Hints(m_charExt2.Remarks));
      // Old quant controls are cleared before ClassicQuantLayout(3) so the inputs of an earlier
      // pick do not remain.
      m_quantContainer.Panel2.Controls.Clear();
      ClassicQuantLayout(3);
      if (!m_charExt2.IsVirtual) NotifyItemChanged(ObsEntryTypeFlag.Extension2, m_charExt2);
    }					

    /// <summary>
    /// Builds the whole control: the top label, then a horizontal split container with the tab
    /// control above and the observation panel below, then a command panel docked at the bottom.
    /// Every container is suspended as it is created and resumed at the end, so all sizing happens
    /// in one layout pass.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void CompactLayout() {
      SuspendLayout();

      int tabIndex = 0;
      BuildTopLabel(tabIndex);

      m_mainContainer = new SplitContainer();
      m_mainContainer.SuspendLayout();
      m_mainContainer.Name            = "FullContainer";
      m_mainContainer.Location        = new System.Drawing.Point(0, m_topLabel.Bottom);
      // These sizes are only initial values; docking sets the final bounds.
      m_mainContainer.Size            = new System.Drawing.Size(Width, Height - m_topLabel.Height - m_buttonHeight - WIDTH_SPACING/2);
      m_mainContainer.TabIndex        = tabIndex++;
      m_mainContainer.Dock            = DockStyle.Fill;
      m_mainContainer.BorderStyle     = BorderStyle.None;
      m_mainContainer.Orientation     = Orientation.Horizontal;
      m_mainContainer.IsSplitterFixed = true;

      m_tabControl = new TabControl();
      m_tabControl.SuspendLayout();
      m_tabControl.Name               = "TabControl1";
      m_tabControl.Location           = new System.Drawing.Point(0, 0);
      m_tabControl.Size               = new System.Drawing.Size(m_mainContainer.Panel1.Width, m_mainContainer.Panel1.Height);
      m_tabControl.TabIndex           = 0;
      m_tabControl.Appearance         = TabAppearance.Normal;
      m_tabControl.Dock               = DockStyle.Fill;
      m_tabControl.Multiline          = false;
      // Tabs sit on the left edge in a single line, each with an image from imageClass.
      m_tabControl.Alignment          = TabAlignment.Left;
      m_tabControl.SelectedIndex      = 0;
      m_tabControl.ImageList          = this.imageClass;
      m_tabControl.ShowToolTips       = true;
      m_tabControl.HotTrack           = true;
      m_tabControl.SelectedIndexChanged += new System.EventHandler(this.TabControl_SelectedIndexChanged);

      // m_obsPanel must exist before it is added to Panel2 below, and its height sets the splitter
      // distance further down.
      int y = CompactObsPanel(0);

      m_mainContainer.Panel1.Controls.Add(m_tabControl);
      m_mainContainer.Panel2.Controls.Add(m_obsPanel);

      m_cmdPanel = new Panel();
      m_cmdPanel.SuspendLayout();
      m_cmdPanel.Name               = "CmdPanel";
      m_cmdPanel.Location           = new System.Drawing.Point(0, Height - m_buttonHeight - HEIGHT_SPACING/2);
      m_cmdPanel.Size               = new System.Drawing.Size(Width, m_buttonHeight + WIDTH_SPACING/2);
      m_cmdPanel.BorderStyle        = BorderStyle.None;
      m_cmdPanel.TabIndex           = tabIndex++;
      m_cmdPanel.Dock               = DockStyle.Bottom;

      y = CompactCmdLayout(tabIndex++);

      m_cmdPanel.Controls.Add(m_cmdStrip);
      // Gives Panel2 exactly the height of m_obsPanel; e.g. a 400-pixel container and a 48-pixel
      // panel put the splitter at 352.
      m_mainContainer.SplitterDistance = m_mainContainer.Height - m_obsPanel.Height;
      Controls.Add(m_cmdPanel);
      Controls.Add(m_mainContainer);
      Controls.Add(m_topLabel);
      
      // Any earlier ToolTip is disposed before the new one replaces it, so repeated layout calls
      // do not pile up instances.
      if (m_toolTip != null) m_toolTip.Dispose();
      m_toolTip = new ToolTip();
      m_toolTip.IsBalloon     = false;
      m_toolTip.ShowAlways    = true;
      m_toolTip.ToolTipIcon   = ToolTipIcon.Info;
      m_toolTip.ToolTipTitle  = "Protokollhinweis";

      m_cmdStrip.ResumeLayout(false);
      m_cmdPanel.ResumeLayout(false);
      m_obsPanel.ResumeLayout(false);
      m_tabControl.ResumeLayout(false);
      m_mainContainer.ResumeLayout(false);
      // The control's own layout is resumed last, after its children, and PerformLayout then
      // forces a single pass.
      ResumeLayout(false);
      PerformLayout();
    }

    /// <summary>
    /// Builds m_obsPanel with a code label of fixed width 185 and a text label filling the rest.
    /// When m_remOnObsPanel is set, a second row holds a remark label and a remark combo box, so
    /// the panel is 2*h instead of h tall. The returned value is the panel width, Panel2 width
    /// minus WIDTH_SPACING.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private int CompactObsPanel(int tabIndex) {
      int w = m_mainContainer.Panel2.Width - WIDTH_SPACING;
      int h = HEIGHT_SPACING + m_buttonHeight/2;

      m_obsPanel = new Panel();
      m_obsPanel.SuspendLayout();
      m_obsPanel.Name             = "ObsPanel";
      m_obsPanel.Location         = new System.Drawing.Point(0, 0);
      m_obsPanel.Size             = new System.Drawing.Size(w, (m_remOnObsPanel ? (2 * h) : h));
      m_obsPanel.BorderStyle      = BorderStyle.None;
      m_obsPanel.TabIndex         = 0;
      m_obsPanel.Dock             = DockStyle.None;
      m_obsPanel.AutoSize         = false;
      // Keeps the text label, and the remark combo when present, filling the width right of the
      // code label whenever the panel resizes.
      m_obsPanel.Resize          += new EventHandler(delegate {
        m_obsText.Width           = m_obsPanel.Width - m_obsCode.Width;
        if (m_remOnObsPanel) m_obsRemarks.Width = m_obsText.Width;
      });

      m_obsCode = new Label();
      m_obsCode.Name              = "ObsParam";
      m_obsCode.Location          = new System.Drawing.Point(0, 0);
      m_obsCode.Size              = new System.Drawing.Size(185, h);
      m_obsCode.TabIndex          = 0;
      m_obsCode.Text              = "";
      m_obsCode.TextAlign         = ContentAlignment.MiddleLeft; 
      m_obsCode.Font              = new System.Drawing.Font("Courier New", 10F, FontStyle.Bold);
      m_obsCode.Dock              = DockStyle.None;
      m_obsCode.BorderStyle       = BorderStyle.None;
      m_obsCode.BackColor         = ObsQuantValue.LABEL_COLOR;
      // The handlers above write m_obsValue.InitialText; this Bind gives m_obsValue its display
      // label, with no caption control.
      m_obsValue.Bind(ObsControlType.Undefined, null, m_obsCode);
      // The widths 100 and 85 add up to the 185 of m_obsCode.
      FollowerCode(100, 0, 85, h);

      m_obsText = new Label();
      m_obsText.Name              = "ObsText";
      m_obsText.Location          = new System.Drawing.Point(m_obsCode.Width, 0);
      m_obsText.Size              = new System.Drawing.Size(m_obsPanel.Width - m_obsCode.Width, h);
      m_obsText.TabIndex          = 1;
      m_obsText.Text              = "";
      m_obsText.TextAlign         = ContentAlignment.MiddleLeft;
      m_obsText.Dock              = DockStyle.None;
      m_obsText.BorderStyle       = BorderStyle.None;
      m_txtValue.Bind(ObsControlType.Undefined, null, m_obsText);

      if (m_remOnObsPanel) {
        m_remLabel = new Label();
        m_remLabel.Name           = "RemLabel";
        m_remLabel.Location       = new System.Drawing.Point(0, h);
        m_remLabel.Size           = new System.Drawing.Size(m_obsCode.Width, h);
        m_remLabel.TabIndex       = 2;
        m_remLabel.Text           = "";
        m_remLabel.TextAlign      = ContentAlignment.MiddleCenter;
        m_remLabel.Dock           = DockStyle.None;
        m_remLabel.BorderStyle    = BorderStyle.None;
        m_remLabel.BackColor      = ObsQuantValue.LABEL_COLOR;
        m_remLabel.UseMnemonic    = true;

        m_obsRemarks = new ComboBox();
        m_obsRemarks.Name         = "RemQuant";
        m_obsRemarks.Location     = new System.Drawing.Point(m_obsCode.Width, h);
        m_obsRemarks.Size         = new System.Drawing.Size(m_obsPanel.Width - m_obsCode.Width, h);
        m_obsRemarks.DropDownStyle= ComboBoxStyle.DropDown;
        m_obsRemarks.TabIndex     = 3;
        m_obsRemarks.Text         = "";
        m_obsRemarks.Dock         = DockStyle.None;
        // The remark combo starts disabled.
        m_obsRemarks.Enabled      = false;
        m_remValue.Bind(ObsControlType.Unlimited, m_remLabel, m_obsRemarks, new MemoHandler("ZD_DMEMO", m_currentBase.MemoPath));

        m_obsPanel.Controls.Add(m_remLabel);
        m_obsPanel.Controls.Add(m_obsRemarks);
      }
      // Code and text labels are added in both modes; the remark row only when enabled.
      m_obsPanel.Controls.Add(m_obsCode);
      m_obsPanel.Controls.Add(m_obsText);
      return w;
    }

    /// <summary>
    /// Shows a wait cursor, calls InitQuants for the given level, then adds a new tab page and
    /// places every quant in use in a fixed order. It selects the last tab, makes all entries of
    /// m_quantList visible and applies presets when in preset mode. m_quantPos, m_quantHeight,
    /// m_quantWidth and m_quantIndex are reset here and advanced by the Layout delegate.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void CompactQuantLayout(int fromLevel) {

      System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
      m_tabControl.SuspendLayout();
      InitQuants(fromLevel);

      int x = WIDTH_SPACING;
      int y = HEIGHT_SPACING;
      // Null quants and quants not in use are skipped. A multi-row memo is forced to Stacked.
      // Inline puts caption and input on one position, the input 2 pixels to the right. Stacked
      // puts the input on the next row with height 2*m_quantHeight - y and uses an extra position.
      // Both x and y grow with m_quantPos; e.g. m_quantWidth 200, m_quantHeight 24 and y 4 put
      // position 1 at x + 204, y 28. Each entry takes two tab indices.
      Quant Layout = delegate(ObsQuantValue quant) {
        Label caption;
        Control input;
        if (quant != null && quant.InUse) {
          caption = quant.CreateLabel();
          if (quant.EntryType == ObsEntryTypeFlag.Memo && quant.RowCount > 1)
            quant.LayoutMode = ObsQuantValue.LayoutModeEnum.Stacked;
          if (quant.LayoutMode == ObsQuantValue.LayoutModeEnum.Inline) {
            input = quant.Create(m_profile);
            caption.Location    = new System.Drawing.Point(x + m_quantPos*(m_quantWidth + 4), m_quantPos*m_quantHeight + y);
            caption.Size        = new System.Drawing.Size(m_quantWidth, m_quantHeight);
            caption.Dock        = DockStyle.None;
            caption.TabIndex    = m_quantIndex;

            input.Location      = new System.Drawing.Point(x + 2 + m_quantPos*(m_quantWidth + 4), m_quantPos*m_quantHeight + y);
            input.Size          = new System.Drawing.Size(m_quantWidth, m_quantHeight);
            input.Dock          = DockStyle.None;
            input.TabIndex      = m_quantIndex + 1;
          } else {
            int h = 2*m_quantHeight - y;
            input = quant.Create(m_profile);
            caption.Location    = new System.Drawing.Point(x + m_quantPos*(m_quantWidth + 4), m_quantPos*m_quantHeight + y);
            caption.Size        = new System.Drawing.Size(m_quantWidth, m_quantHeight);
            caption.Dock        = DockStyle.None;
            caption.TabIndex    = m_quantIndex;

            input.Location      = new System.Drawing.Point(x + m_quantPos*(m_quantWidth + 4), (m_quantPos + 1)*m_quantHeight + y);
            input.Size          = new System.Drawing.Size(m_quantWidth, h);
            input.Dock          = DockStyle.None;
            input.TabIndex      = m_quantIndex + 1;
            m_quantPos++;
          }
          m_quantPos++;

          m_quantPage.Controls.Add(caption);
          m_quantPage.Controls.Add(input);
          quant.Visible = true;
          m_quantIndex += 2;
        }
      };

      m_quantPage = new TabPage();
      m_quantPage.SuspendLayout();
      m_quantPage.Name        = "QuantPage";
      m_quantPage.Text        = "Zustands- und Beschreibungsmerkmale (0)"; 
      m_quantPage.ImageIndex  = 0;
      m_quantPage.BorderStyle = BorderStyle.None;
      m_tabControl.TabPages.Add(m_quantPage);

      m_quantPos = 0;
      m_quantHeight = HEIGHT_SPACING + m_buttonHeight/2;
      // Half the page width less spacing, meant for two columns; the page width read here is the
      // one it has at this point.
      m_quantWidth = m_quantPage.Width/2 - WIDTH_SPACING - 2; // for 2 column layout
      m_quantIndex = 0;

      // The order of these calls fixes both the position on the page and the tab order; remarks
      // come first.
      Layout(m_remValue);
      Layout(m_q1Value);
      Layout(m_q2Value);
      Layout(m_q3Value);
      Layout(m_ajValue);
      Layout(m_cdValue);
      Layout(m_c1Value);
      Layout(m_c2Value);
      Layout(m_o1Value);
      Layout(m_o2Value);
      Layout(m_o3Value);
      Layout(m_memValue);
      Layout(m_clkValue);
      
      // The flag is set while the selection changes, so TabControl_SelectedIndexChanged runs
      // during this programmatic switch with m_onTabChange true.
      m_onTabChange = true;
      m_tabControl.SelectedIndex = m_tabControl.TabPages.Count - 1;
      m_onTabChange = false;
      foreach (var item in m_quantList) item.Visible = true;
      // Presets are applied only after all input controls exist.
      if (m_presetMode) PresetQuants();
      m_quantPage.ResumeLayout(false);
      m_tabControl.ResumeLayout(false);
      System.Windows.Forms.Cursor.Current = Cursors.Default;
    }

    /// <summary>
    /// Looks up the Param whose ID matches the item selected in the memo combo box. If one is
    /// found, m_o1Value is rebuilt for it at rows m_bakzPos and m_bakzPos + 1 of the left column.
    /// If none is found, m_o1Value is marked unused and its controls are removed. The memo text is
    /// first copied into m_memoFmt.OriginalText. Only CatalogError is caught.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void CompactSubparamLayout(ObsQuantValue memo) {
      ComboBox listBox = (ComboBox)memo.Input;
      try {
        ListItem listItem = (ListItem)listBox.SelectedItem;
        Param param = Param.FindByParamID(m_params, listItem.Param_ID);
        if (param != null) {
          m_memoFmt.OriginalText = m_memValue.TextValue;
          // Old caption and input are removed before new ones are created, so a second pick
          // replaces rather than stacks them.
          if (m_o1Value.InUse) {
            m_quantPage.Controls.Remove(m_o1Value.Caption);
            m_quantPage.Controls.Remove(m_o1Value.Input);
          }
          m_o1Value.Parameter1 = param;
          // Clearing the old value and text keeps the previous parameter's entry out of the new
          // input.
          m_o1Value.OriginalValue = null;
          m_o1Value.TextValue = "";
          m_o1Value.InUse = true;
          Label caption = m_o1Value.CreateLabel();
          caption.Location  = new System.Drawing.Point(WIDTH_SPACING, m_bakzPos*m_quantHeight + HEIGHT_SPACING);
          caption.Size      = new System.Drawing.Size(m_quantWidth, m_quantHeight);
          caption.Dock      = DockStyle.None;
          caption.TabIndex  = m_bakzIndex;
          Control input = m_o1Value.Create(m_profile);
          input.Location    = new System.Drawing.Point(WIDTH_SPACING, (m_bakzPos + 1)*m_quantHeight + HEIGHT_SPACING);
          input.Size        = new System.Drawing.Size(m_quantWidth, m_quantHeight);
          input.Dock        = DockStyle.None;
          input.TabIndex    = m_bakzIndex + 1;
          m_quantPage.Controls.Add(caption);
          m_quantPage.Controls.Add(input);
          m_o1Value.Visible = true;
        } else {
          m_o1Value.InUse = false;
          m_quantPage.Controls.Remove(m_o1Value.Caption);
          m_quantPage.Controls.Remove(m_o1Value.Input);
        }
      } catch (CatalogError Ex) {
        CatalogError._throw(this, Ex, ErrorLevel.Medium);
      }
    }

    /// <summary>
    /// Fills m_c2Value's combo box with every item of char1's combo except the selected one; e.g.
    /// items A, B, C with B selected give A, C. The array is sized Count - 1, which holds exactly
    /// when one item matches the selection under ==. Placement uses x 0 and rows m_dandasPos and
    /// m_dandasPos + 1, with no spacing offset.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void CompactToggleListLayout(ObsQuantValue char1) {
      ComboBox listBox = (ComboBox)char1.Input;
      try {
        ListItem[] listItems = new ListItem[listBox.Items.Count - 1];
        int j = 0;
        for (int i=0; i<listBox.Items.Count; i++) {
          if (!((ListItem)listBox.Items[i] == (ListItem)listBox.SelectedItem))
            listItems[j++] = (ListItem)listBox.Items[i];
        }
        // When char1 lists a single item the result is empty, so m_c2Value is marked unused and
        // its controls are removed.
        if (listItems.Length > 0) {
          if (m_c2Value.InUse) {
            m_quantPage.Controls.Remove(m_c2Value.Caption);
            m_quantPage.Controls.Remove(m_c2Value.Input);
          }
          m_c2Value.Parameter1 = char1.Parameter1;
          m_c2Value.OriginalValue = null;
          m_c2Value.TextValue = "";
          m_c2Value.InUse = true;
          Label caption = m_c2Value.CreateLabel();
          caption.Location  = new System.Drawing.Point(0, m_dandasPos*m_quantHeight);
          caption.Size      = new System.Drawing.Size(m_quantWidth, m_quantHeight);
          caption.Dock      = DockStyle.None;
          caption.TabIndex  = m_dandasIndex;
          ComboBox input = (ComboBox)m_c2Value.Create(m_profile);
          input.Location    = new System.Drawing.Point(0, (m_dandasPos + 1)*m_quantHeight);
          input.Size        = new System.Drawing.Size(m_quantWidth, m_quantHeight);
          input.Dock        = DockStyle.None;
          input.TabIndex    = m_dandasIndex + 1;
          // The display member is the item caption; the value member is the catalogue item
          // property.
          input.DataSource  = listItems;
          input.DisplayMember = ListItem.CAPTION_PROPERTY;
          input.ValueMember   = CatalogRow.ITEM_PROPERTY;
          m_quantPage.Controls.Add(caption);
          m_quantPage.Controls.Add(input);
          m_c2Value.Visible = true;
        } else {
          m_c2Value.InUse = false;
          m_quantPage.Controls.Remove(m_c2Value.Caption);
          m_quantPage.Controls.Remove(m_c2Value.Input);
        }
      } catch (CatalogError Ex) {
        CatalogError._throw(this, Ex, ErrorLevel.Medium);
      }
    }

  }
}
