/*
 * Lets a user build an observation code from a bound catalog: a code class, then a base code, then
 * up to two characteristic extensions, plus a set of quantity values. Bind stores the catalog,
 * profile and optional extender, sizes the class buttons from the current control size, and calls
 * Reset, which clears the control and builds the layout chosen by m_currentLayout. ShowReset
 * clears the quantities and refills the class list. ShowPreset splits the preset value of
 * m_obsValue into code parts, resolves them against the catalog, and replays the selection
 * handlers of the current layout from class down to second extension while m_presetMode is true.
 * Every layout writes to the same list and panel fields, so only one layout exists at a time and
 * Bind must run before any Show call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TORLATIX.Core.UI.TREEVIEW.Tree;
using TORLATIX.Core.UI.TREEVIEW.Tree.NodeControls;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Standards.Resources;
using TORLATIX.ValvaRia.Data;
using System.ComponentModel;

namespace TORLATIX.ValvaRia.Standards.UI
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class ObsEntryControl : UserControl
    {
        /// <summary>
        /// Catalog stored by Bind; ShowPreset, BuildTopLabel and the list builders read it, so they
        /// require Bind to have run.
        /// </summary>
        private Catalog m_catalog = null;
        /// <summary>
        /// Section profile from Bind, or the catalog's start profile when Bind receives null;
        /// BuildTopLabel reads its Format.
        /// </summary>
        private CatalogProfile m_profile = null;
        /// <summary>
        /// Current selection chain of class, base code and extensions, resolved top-down by
        /// ShowPreset from the preset string.
        /// </summary>
        private CodeClass m_codeClass = null;
        private BaseCode m_baseCode = null;
        /// <summary>
        /// First extension is the parent; when both are set, the second extension's CharExt_REF
        /// resolves to the first (see ShowPreset).
        /// </summary>
        private CharExt m_charExt1 = null;
        private CharExt m_charExt2 = null;
        private Param[] m_params = null;
        /// <summary>
        /// Taken from the first extra argument of Bind; when it is null, the Extender layout shows
        /// only a warning label.
        /// </summary>
        private CodeExtender m_extender = null;
        /// <summary>
        /// Nothing in this file creates the evaluator; Bind only rebinds it when one is already
        /// set.
        /// </summary>
        private Evaluator m_evaluator = null;
        /// <summary>
        /// Both formatters are recreated on every Bind with a null pattern, bound to the new
        /// catalog.
        /// </summary>
        private ParamFormatter m_textFmt = null;
        private ParamFormatter m_memoFmt = null;
        /// <summary>
        /// Code classes in m_itemSortOrder; their count decides the class button width in Bind.
        /// </summary>
        private CodeClass[] m_codeClasses = null;

        private ToolStrip m_classStrip;
        private ToolStrip m_baseCodeStrip;
        private ToolStrip m_cmdStrip;

        private SplitContainer m_mainContainer;
        private SplitContainer m_baseCodeContainer;
        private SplitContainer m_charContainer;
        private SplitContainer m_quantContainer;

        private Label m_topLabel;
        private Label m_obsCode, m_obsText, m_Follower, m_remLabel;
        private ComboBox m_obsRemarks;

        private ListBox m_baseCodeList, m_charExt1List, m_charExt2List;
        private Panel m_obsPanel, m_cmdPanel, m_quantPanel;
        private TabControl m_tabControl;
        private TabPage m_quantPage;
        private ListBox m_codeClassList;
        private ListView m_extenderList;
        private ToolTip m_toolTip;
        private ToolTip m_schemaToolTip = null;
        private ToolStripButton m_buttonOK;

        private int m_quantPos;
        private int m_quantHeight;
        private int m_quantWidth;
        private int m_quantIndex;
        private int m_bakzPos;
        private int m_bakzIndex;
        private int m_dandasPos;
        private int m_dandasIndex;

        /// <summary>
        /// True only while ShowPreset replays the selection handlers; ShowReset and the end of
        /// ShowPreset set it back to false.
        /// </summary>
        private bool m_presetMode = false;
        private bool m_splitterDir = false;
        private bool m_onTabChange = false;
        private bool m_remOnObsPanel = true;

        /// <summary>
        /// Public mutable statics shared by every instance; LABEL_HEIGHT sets the height of the top
        /// label.
        /// </summary>
        public static int  WIDTH_SPACING = 2;
        public static int  HEIGHT_SPACING = 5;
        public static int  LABEL_HEIGHT = 22;
        public static int  SCROLLBAR_WIDTH = 20;
        public static double COMPRESS_X = 0.5;

        /// <summary>
        /// Chooses the builder in Reset and the class-list builder in ShowReset and ShowPreset; any
        /// value that is not listed falls through to the classic layout.
        /// </summary>
        private ObsEntryLayout m_currentLayout  = ObsEntryLayout.Classic;
        private ObsClockType m_currentClock     = ObsClockType.Default;
        private CatalogBase m_currentBase       = null;
        /// <summary>
        /// When set, BuildTopLabel attaches a tooltip with its version, date, creator and key.
        /// </summary>
        private CatalogVersion m_currentSchema  = null;

        private Label m_leftLabel;
        private SimpleTree m_codeView;
        private TreeColumn m_codeItem;
        private NodeStateIcon m_iconType;
        private NodeTextBox m_textItem;
        private TreeModel m_codeModel;

        /// <summary>
        /// Evaluated once per process, when the class is first used; plain concatenation inserts no
        /// path separator, so the setting is appended to the working directory as it is.
        /// </summary>
        private static string m_resourcePath = Directory.GetCurrentDirectory() + Settings.Default.ResourcePath;

        private ObsEntryControl_ItemChanged m_itemChangedHandler = null;
        private ObsEntryControl_ButtonClicked m_buttonClickedHandler = null;
        private ObsEntryCmd m_commandState = ObsEntryCmd.Unknown;

        /// <summary>
        /// Each value is tied to exactly one entry type flag; the unit, code and text values are
        /// created the same way but are treated differently in the constructor.
        /// </summary>
        private ObsQuantValue m_memValue = new ObsQuantValue(ObsEntryTypeFlag.Memo);
        private ObsQuantValue m_clkValue = new ObsQuantValue(ObsEntryTypeFlag.Clock);
        private ObsQuantValue m_ajValue = new ObsQuantValue(ObsEntryTypeFlag.AtJoint);
        private ObsQuantValue m_cdValue = new ObsQuantValue(ObsEntryTypeFlag.ContinuousDefect);
        private ObsQuantValue m_c1Value = new ObsQuantValue(ObsEntryTypeFlag.Char1);
        private ObsQuantValue m_c2Value = new ObsQuantValue(ObsEntryTypeFlag.Char2);
        private ObsQuantValue m_o1Value = new ObsQuantValue(ObsEntryTypeFlag.Other1);
        private ObsQuantValue m_o2Value = new ObsQuantValue(ObsEntryTypeFlag.Other2);
        private ObsQuantValue m_o3Value = new ObsQuantValue(ObsEntryTypeFlag.Other3);
        private ObsQuantValue m_q1Value = new ObsQuantValue(ObsEntryTypeFlag.Quant1);
        private ObsQuantValue m_q2Value = new ObsQuantValue(ObsEntryTypeFlag.Quant2);
        private ObsQuantValue m_q3Value = new ObsQuantValue(ObsEntryTypeFlag.Quant3);
        private ObsQuantValue m_u1Value = new ObsQuantValue(ObsEntryTypeFlag.Unit1);
        private ObsQuantValue m_u2Value = new ObsQuantValue(ObsEntryTypeFlag.Unit2);
        private ObsQuantValue m_u3Value = new ObsQuantValue(ObsEntryTypeFlag.Unit3);
        private ObsQuantValue m_remValue = new ObsQuantValue(ObsEntryTypeFlag.Remarks);
        private ObsQuantValue m_obsValue = new ObsQuantValue(ObsEntryTypeFlag.ObsCode);
        private ObsQuantValue m_txtValue = new ObsQuantValue(ObsEntryTypeFlag.ObsText);

        /// <summary>
        /// Filled once by the constructor in a fixed order; the three unit values are not in it.
        /// </summary>
        private List<ObsQuantValue> m_quantList = new List<ObsQuantValue>();

        private bool m_extendObsCode      = false;
        private bool m_showFollower       = false;
        private bool m_showCodeList       = false;

        private CatalogSortOrder m_itemSortOrder    = CatalogSortOrder.Default;
        private Color m_splitterColor               = Color.LightSalmon;

        /// <summary>
        /// The width is recalculated on every Bind and the height is reset to 40 there.
        /// </summary>
        private int  m_buttonWidth  = 200;
        private int  m_buttonHeight = 40;
        private long m_buttonMask   = 0L;

        private IContainer components = null;
        private ImageList imageClass;
        private ImageList imageCmd;

        /// <summary>
        /// Designer controls are created first; the value objects already exist as field
        /// initializers, so their events can be wired right after.
        /// </summary>
        public ObsEntryControl()
        {
            InitializeComponent();

            // Thirteen values forward their changes to NotifyItemChanged; the three unit values
            // and the code and text values are not subscribed.
            m_memValue.ItemChanged += new ObsQuantValue_ItemChanged(NotifyItemChanged);
            m_clkValue.ItemChanged += new ObsQuantValue_ItemChanged(NotifyItemChanged);
            m_ajValue.ItemChanged += new ObsQuantValue_ItemChanged(NotifyItemChanged);
            m_cdValue.ItemChanged += new ObsQuantValue_ItemChanged(NotifyItemChanged);
            m_c1Value.ItemChanged += new ObsQuantValue_ItemChanged(NotifyItemChanged);
            m_c2Value.ItemChanged += new ObsQuantValue_ItemChanged(NotifyItemChanged);
            m_q1Value.ItemChanged += new ObsQuantValue_ItemChanged(NotifyItemChanged);
            m_q2Value.ItemChanged += new ObsQuantValue_ItemChanged(NotifyItemChanged);
            m_q3Value.ItemChanged += new ObsQuantValue_ItemChanged(NotifyItemChanged);
            m_o1Value.ItemChanged += new ObsQuantValue_ItemChanged(NotifyItemChanged);
            m_o2Value.ItemChanged += new ObsQuantValue_ItemChanged(NotifyItemChanged);
            m_o3Value.ItemChanged += new ObsQuantValue_ItemChanged(NotifyItemChanged);
            m_remValue.ItemChanged += new ObsQuantValue_ItemChanged(NotifyItemChanged);

            // Fifteen entries: the thirteen subscribed values followed by the code and text
            // values.
            m_quantList.Add(m_memValue);
            m_quantList.Add(m_clkValue);
            m_quantList.Add(m_ajValue);
            m_quantList.Add(m_cdValue);
            m_quantList.Add(m_c1Value);
            m_quantList.Add(m_c2Value);
            m_quantList.Add(m_q1Value);
            m_quantList.Add(m_q2Value);
            m_quantList.Add(m_q3Value);
            m_quantList.Add(m_o1Value);
            m_quantList.Add(m_o2Value);
            m_quantList.Add(m_o3Value);
            m_quantList.Add(m_remValue);
            m_quantList.Add(m_obsValue);
            m_quantList.Add(m_txtValue);
        }

        /// <summary>
        /// Bindet den Katalog an den ObsEntry Control und initialisiert die Visualisierung
        /// </summary>
        /// <param name="catalog">Katalog</param>
        /// <param name="profile">Abschnittsprofil</param>
        public void Bind(Catalog catalog, CatalogProfile profile, params object[] paramArray)
        {
            m_catalog = catalog;
            m_profile = profile;
            // Only the first extra argument is read and it is cast directly, so an argument of
            // another type throws InvalidCastException; further arguments are ignored.
            if (paramArray.Length > 0) m_extender = (CodeExtender) paramArray[0];
            // The evaluator is rebound with the caller's profile before the null fallback below,
            // so it can receive null.
            if (m_evaluator != null) m_evaluator.Bind(catalog, profile, 0L);
            // A null catalog throws NullReferenceException here or at the formatter lines.
            if (m_profile == null) m_profile = m_catalog.StartProfile();

            m_textFmt = new ParamFormatter((string)null, catalog);
            m_memoFmt = new ParamFormatter((string)null, catalog);
            // The class array is fetched once per Bind; later list builds reuse it, so catalog
            // changes need a new Bind.
            m_codeClasses = catalog.CodeClasses(true, m_itemSortOrder);

            // One class or five and more give each button a fifth of the span; two to four classes
            // share it evenly. The span is Height in the horizontal layout and Width otherwise.
            // For example, a width of 1000 with 3 classes gives 333, and with 7 classes gives 200.
            // An empty catalog also gets a fifth.
            if (m_codeClasses.Length > 0)
            {
                if ((m_codeClasses.Length == 1) || (m_codeClasses.Length >= 5))
                {
                    if (this.m_currentLayout == ObsEntryLayout.Horizontal) m_buttonWidth = this.Height / 5;
                    else m_buttonWidth = this.Width / 5;
                }
                else
                {
                    if (this.m_currentLayout == ObsEntryLayout.Horizontal) m_buttonWidth = this.Height / m_codeClasses.Length;
                    else m_buttonWidth = this.Width / m_codeClasses.Length;
                }
            }
            else
            {
                if (this.m_currentLayout == ObsEntryLayout.Horizontal) m_buttonWidth = this.Height / 5;
                else m_buttonWidth = this.Width / 5;
            }
            // Height is fixed at 40 whatever the control size.
            m_buttonHeight = 40;
            // The widths come from the current Width and Height, so the layout and control size
            // should be set before Bind.
            Reset();
        }

        private void Reset()
        {
            // Every child control is removed before the chosen layout is built, so controls from
            // an earlier layout do not stay visible.
            this.Controls.Clear();

            // Unlisted values, including Classic, go to ClassicLayout.
            switch (m_currentLayout)
            {
                case ObsEntryLayout.Modern:     ModernLayout(); break;
                case ObsEntryLayout.Compact:    CompactLayout(); break;
                case ObsEntryLayout.Vertical:   VerticalLayout(); break;
                case ObsEntryLayout.Horizontal: HorizontalLayout(); break;
                case ObsEntryLayout.Extender:   ExtenderLayout(); break;
                default:                        ClassicLayout(); break;
            }
        }

        /// <summary>
        /// Zeigt das Bedienfeld im Zustand "Bereit fuer Eingabe"
        /// </summary>
        public void ShowReset()
        {
            // The Extender layout without an extender replaces everything with a warning label and
            // leaves the quantities and preset mode untouched.
            if ((m_currentLayout == ObsEntryLayout.Extender) && (m_extender == null))
            {
                this.Controls.Clear();
                Label warning = new Label();
                warning.Name = "warningLabel";
                // Centered horizontally: a fifth in from the left, three fifths wide, and starting
                // at half the height.
                warning.Location = new Point(this.Width / 5, this.Height / 2);
                warning.Size = new Size((this.Width / 5) * 3, 40);
                warning.Text = "Kein Erweiterungs-Baustein";
                warning.Font = new Font("Arial", 16.0f, FontStyle.Bold);
                this.Controls.Add(warning);
            }
            else
            {
                // Preset mode is cleared before the quantities are reset, so no handler run
                // afterwards treats the state as a preset.
                m_presetMode = false;
                ResetQuants();

                switch (m_currentLayout)
                {
                    case ObsEntryLayout.Modern:     ModernCodeClassList(m_catalog, m_codeClasses); break;
                    case ObsEntryLayout.Compact:    CompactCodeClassList(m_catalog, m_codeClasses); break;
                    case ObsEntryLayout.Vertical:   VerticalCodeClassList(m_catalog, m_codeClasses); break;
                    case ObsEntryLayout.Horizontal: HorizontalCodeClassList(m_catalog, m_codeClasses); break;
                    // The Extender layout with an extender gets no class list here; its content
                    // comes from Reset.
                    case ObsEntryLayout.Extender:   break;
                    default: ClassicCodeClassList(m_catalog, m_codeClasses); break;
                }
            }
            // The OK button, if one exists, is disabled on every path, so a new selection is
            // needed before confirming.
            if (m_buttonOK != null) m_buttonOK.Enabled = false;
            this.Show();
        }

        /// <summary>
        /// stellt die komplette Zeichenfolge des Zielcodes 
        /// im Bedienfeld dar
        /// </summary>
        public void ShowPreset()
        {
            // The Extender layout only shows a status label; the preset string is not parsed.
            if (m_currentLayout == ObsEntryLayout.Extender)
            {
                this.Controls.Clear();
                Label warning = new Label();
                warning.Name = "warningLabel";
                warning.Location = new Point(this.Width / 5, this.Height / 2);
                warning.Size = new Size((this.Width / 5) * 3, 40);
                warning.Text = "Status: Erweiterungs Modus";
                warning.Font = new Font("Arial", 16.0f, FontStyle.Bold);
                this.Controls.Add(warning);
            }
            else
            {
                m_presetMode = true;
                // One space is appended and the preset is padded to at least eight characters
                // before slicing, so missing parts come out empty. For example, "ABCDE
                // FG" gives base "ABCD", first extension "E" and second extension "FG", with index
                // 5 skipped.
                string preset = (m_obsValue.PresetValue + " ").PadRight(8);
                string baseStr = "";
                string ext1Str = "";
                string ext2Str = "";
                string extra1  = "";
                string extra2  = "";
                // Style bits are tested in order, so 512 wins when several are set. With 512 the
                // parts are taken from indexes 0-3, 4 and 6-7; with 1024 the same without the
                // first extension; with 8192 the base is 0-2 and two single characters follow at 4
                // and 5. Otherwise the whole trimmed string is the base.
                if ((m_catalog.Style & 512) > 0)
                {
                    baseStr  = preset.Substring(0, 4).Trim();
                    ext1Str  = preset.Substring(4, 1).Trim();
                    ext2Str  = preset.Substring(6, 2).Trim();
                }
                else if ((m_catalog.Style & 1024) > 0)
                {
                    baseStr  = preset.Substring(0, 4).Trim();
                    ext1Str  = "";
                    // For example, "ABCD FG" under bit 1024 gives base "ABCD" and second extension
                    // "FG", leaving the first extension empty.
                    ext2Str  = preset.Substring(6, 2).Trim();
                }
                else if ((m_catalog.Style & 8192) > 0)
                {
                    baseStr = preset.Substring(0, 3).Trim();
                    extra1 = preset.Substring(4, 1).Trim();
                    extra2 = preset.Substring(5, 1).Trim();
                }
                else baseStr = preset.Trim();

                m_charExt1 = null;
                // The base part is looked up first as an extension code; only when no extension
                // matches is it treated as a base code below.
                m_charExt2 = m_catalog.CharExtByCode(baseStr);
                if (m_charExt2 != null)
                {
                    Guid? charRef = m_charExt2.CharExt_REF;
                    // An extension whose reference is missing or the empty Guid has no parent extension, so
                    // it moves into the first-extension slot and the second slot is cleared.
                    // Otherwise the reference is resolved as the parent first extension.
                    if (!charRef.HasValue || (charRef.GetValueOrDefault() == Guid.Empty))
                    {
                        m_charExt1 = m_charExt2;
                        m_charExt2 = null;
                    }
                    else m_charExt1 = this.m_catalog.CharExtByKey(new Guid(m_charExt2.CharExt_REF + ""));
                }
                // Without an extension the base part must itself be a base code; otherwise the
                // base code is the owner of the first extension through BaseCode_FK.
                if (m_charExt1 == null) m_baseCode = m_catalog.BaseCodeByCode(baseStr);
                else m_baseCode = m_catalog.BaseCodeByKey(m_charExt1.BaseCode_FK);
                // A missing base code leaves the class null, and then each layout below only
                // builds the class list.
                m_codeClass = (m_baseCode != null) ? m_catalog.CodeClassByKey(m_baseCode.Class_FK) : null;

                // Each layout builds its class list and then calls its own handlers from top to
                // bottom, with the entity as sender and null event args. A level is replayed only
                // if the level above resolved, and a list's SelectedItem is set only after that
                // level's handler has run, so the highlight matches the replayed selection.
                switch (m_currentLayout)
                {
                    case ObsEntryLayout.Modern:
#region modern layout
                        ModernCodeClassList(m_catalog, m_codeClasses);

                        if (m_codeClass != null)
                        {
                            ModernCodeClassNode_Click(m_codeClass, null);
                            if (m_baseCode != null)
                            {
                                ModernBaseCodeNode_Click(m_baseCode, null);
                                m_baseCodeList.SelectedItem = m_baseCode;
                                if (m_charExt1 != null)
                                {
                                    ModernExtension1Node_Click(m_charExt1, null);
                                    m_charExt1List.SelectedItem = m_charExt1;
                                    if (m_charExt2 != null)
                                    {
                                        ModernExtension2Node_Click(m_charExt2, null);
                                        m_charExt2List.SelectedItem = m_charExt2;
                                    }
                                }
                            }
                        }
#endregion
                        break;
                    case ObsEntryLayout.Compact:
#region compact layout
                        CompactCodeClassList(m_catalog, m_codeClasses);
                        if (m_codeClass != null)
                        {
                            this.CompactCodeClassList_SelectedIndexChanged(m_codeClass, null);
                            if (m_baseCode != null)
                            {
                                this.CompactBaseCodeList_SelectedIndexChanged(m_baseCode, null);
                                this.m_baseCodeList.SelectedItem = m_baseCode;
                                if (m_charExt1 != null)
                                {
                                    this.CompactExtension1List_SelectedIndexChanged(m_charExt1, null);
                                    this.m_charExt1List.SelectedItem = m_charExt1;

                                    if (m_charExt2 != null)
                                    {
                                        this.CompactExtension2List_SelectedIndexChanged(m_charExt2, null);
                                        this.m_charExt2List.SelectedItem = m_charExt2;
                                    }
                                }
                            }
                        }
#endregion
                        break;
                    case ObsEntryLayout.Vertical:
#region vertical layout
                        VerticalCodeClassList(m_catalog, m_codeClasses);
                        if (m_codeClass != null)
                        {
                            this.VerticalCodeClassButton_Click(m_codeClass, null);
                            if (m_baseCode != null)
                            {
                                this.VerticalBaseCodeList_SelectedIndexChanged(m_baseCode, null);
                                this.m_baseCodeList.SelectedItem = m_baseCode;
                                if (m_charExt1 != null)
                                {
                                    this.VerticalExtension1List_SelectedIndexChanged(m_charExt1, null);
                                    this.m_charExt1List.SelectedItem = m_charExt1;

                                    if (m_charExt2 != null)
                                    {
                                        this.VerticalExtension2List_SelectedIndexChanged(m_charExt2, null);
                                        this.m_charExt2List.SelectedItem = m_charExt2;
                                    }
                                }
                            }
                        }
#endregion
                        break;
                    case ObsEntryLayout.Horizontal:
#region horizontal layout
                        HorizontalCodeClassList(m_catalog, m_codeClasses);
                        if (m_codeClass != null)
                        {
                            this.HorizontalCodeClassButton_Click(m_codeClass, null);
                            if (m_baseCode != null)
                            {
                                this.HorizontalBaseCodeList_SelectedIndexChanged(m_baseCode, null);
                                this.m_baseCodeList.SelectedItem = m_baseCode;
                                if (m_charExt1 != null)
                                {
                                    this.HorizontalExtension1List_SelectedIndexChanged(m_charExt1, null);
                                    this.m_charExt1List.SelectedItem = m_charExt1;
                                    if (m_charExt2 != null)
                                    {
                                        this.HorizontalExtension2List_SelectedIndexChanged(m_charExt2, null);
                                        this.m_charExt2List.SelectedItem = m_charExt2;
                                    }
                                }
                            }
                        }
#endregion
                        break;
                    case ObsEntryLayout.Extender:
                        break;
                    default:
#region classic layout
                        ClassicCodeClassList(m_catalog, m_codeClasses);
                        if (m_codeClass != null)
                        {
                            // In the classic layout the base code is chosen by a button handler,
                            // so no list selection is set for it.
                            this.ClassicCodeClassButton_Click(m_codeClass, null);
                            if (m_baseCode != null)
                            {
                                this.ClassicBaseCodeButton_Click(m_baseCode, null);
                                if (m_charExt1 != null)
                                {
                                    this.ClassicExtension1List_SelectedIndexChanged(m_charExt1, null);
                                    this.m_charExt1List.SelectedItem = m_charExt1;

                                    if (m_charExt2 != null)
                                    {
                                        this.ClassicExtension2List_SelectedIndexChanged(m_charExt2, null);
                                        this.m_charExt2List.SelectedItem = m_charExt2;
                                    } 
                                }
                            }
                        }
#endregion
                        break;
                }
                // Preset mode ends once the replay is done, so later user clicks are handled as
                // normal input.
                m_presetMode = false;
            }
            this.Show();
        }

        /// <summary>
        /// Values in use are preset with null, except the continuous-defect value, which keeps a
        /// leading slice of its preset text. A count is then read from its PresetValue after Preset
        /// has already run and copied to CntrAddOn only when it is above zero.
        /// </summary>
        private void PresetQuants()
        {
            if (m_q1Value.InUse) m_q1Value.Preset(null);
            if (m_q2Value.InUse) m_q2Value.Preset(null);
            if (m_q3Value.InUse) m_q3Value.Preset(null);
            if (m_ajValue.InUse) m_ajValue.Preset(null);
            if (m_cdValue.InUse)
            {
                m_cdValue.Preset(ValvaRiaStandards.CoreLib.Left(m_cdValue.PresetValue + "", 1, ""));
                int iCnt = ValvaRiaStandards.CoreLib.ToInt(ValvaRiaStandards.CoreLib.Mid(m_cdValue.PresetValue + "", 1, 1, ""), 0);
                if (iCnt > 0) m_cdValue.CntrAddOn.Value = (decimal)iCnt;
            }
            // The memo value and the first other value are preset together, and only when the memo
            // is in use.
            if (m_memValue.InUse)
            {
                m_memValue.Preset(null);
                m_o1Value.Preset(null);
            }
            if (m_clkValue.InUse) m_clkValue.Preset(null);
            // The code and text values are preset even when the others are skipped.
            m_obsValue.Preset(null);
            m_txtValue.Preset(null);
            if (m_remValue.InUse) m_remValue.Preset(null);
        }

        /// <summary>
        /// Builds a label docked at the top with height LABEL_HEIGHT, showing the catalog
        /// description, version and profile format; m_catalog and m_profile must both be set.
        /// </summary>
        private void BuildTopLabel(int tabIndex)
        {
            m_topLabel = new Label();
            m_topLabel.Name = "topLabel";
            m_topLabel.Location = new Point(0, 0);
            m_topLabel.Size = new Size(this.Width, LABEL_HEIGHT);
            m_topLabel.TabIndex = tabIndex;
            m_topLabel.Text = m_catalog.Description + " (" + m_catalog.Version + ") - " + m_profile.Format;
            m_topLabel.TextAlign = ContentAlignment.MiddleCenter;
            m_topLabel.Dock = DockStyle.Top;
            m_topLabel.BorderStyle = BorderStyle.None;
            m_topLabel.BackColor = m_splitterColor;
            // With mnemonics off, an '&' in the catalog text is shown as it is instead of becoming
            // an access key.
            m_topLabel.UseMnemonic = false;
            if (m_currentSchema != null)
            {
                try
                {
                    String strToolTip = "FSK-Version: " + m_currentSchema.Version + " vom " +
                        m_currentSchema.Date.ToShortDateString() + " erstellt von " +
                        m_currentSchema.Creator + " mit der ID " + m_currentSchema.Key;
                    // A new ToolTip is created on every call and replaces the previous one.
                    if (m_schemaToolTip != null) m_schemaToolTip.Dispose();
                    m_schemaToolTip = new ToolTip();
                    ToolTip toolTip = m_schemaToolTip;
                    toolTip.IsBalloon = false;
                    toolTip.ShowAlways = true;
                    toolTip.ToolTipIcon = ToolTipIcon.Info;
                    toolTip.ToolTipTitle = "Katalog-Info";
                    toolTip.SetToolTip(m_topLabel, strToolTip);
                }
                catch (CatalogError x)
                {
                    CatalogError._throw(this, x, ErrorLevel.Undefined);
                }
            }
        }

        /// <summary>
        /// Null or empty text is returned unchanged. Any other text gets a leading CRLF, and every
        /// "\n" becomes "\r\n", so "a\nb" becomes "\r\na\r\nb". A CRLF already in the text becomes
        /// "\r\r\n".
        /// </summary>
        private string Hints(string remarks)
        {
            return ((string.IsNullOrEmpty(remarks)) ? remarks : "\r\n" + remarks.Replace("\n", "\r\n"));
        }


        /// <summary>
        /// Adds a hidden, empty follower label to m_obsPanel only when m_showFollower is set;
        /// m_obsPanel must exist before the call, and each call replaces the reference held in
        /// m_Follower.
        /// </summary>
        private void FollowerCode(int x, int y, int width, int height)
        {
            if (m_showFollower)
            {
                m_Follower = new Label();
                m_Follower.Name = "followerLabel";
                m_Follower.Text = "";
                m_Follower.Size = new Size(width, height);
                m_Follower.Location = new Point(x, y);
                m_Follower.Dock = DockStyle.None;
                m_Follower.TabIndex = 1;
                m_Follower.TextAlign = ContentAlignment.MiddleLeft;
                m_Follower.Font = new Font("Arial", 10.0f, FontStyle.Bold);
                m_Follower.BorderStyle = BorderStyle.None;
                m_Follower.BackColor = System.Drawing.Color.LightGreen;
                m_Follower.AutoSize = false;
                m_Follower.Visible = false;
                m_obsPanel.Controls.Add(m_Follower);
            }
        }
    }
}
