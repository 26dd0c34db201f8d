/*
 * Holds the control's per-field entry values and settings, and reacts centrally to each changed
 * entry item. The ObsQuantValue slots, the designer settings and a column-ID indexer over
 * m_quantList all expose fields that NotifyItemChanged reads and rewrites. NotifyItemChanged first
 * lets one branch, picked by bits of m_catalog.Style, rebuild derived text such as the observation
 * code, clock or unit values. It then runs the follower-hint switch for every style and rebuilds
 * the observation text from the whole list. After that it mirrors that text into the remarks when
 * bit 8 is set, colours the remarks label, raises cn unless presets are loading, and finally
 * updates the buttons.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using TORLATIX.Core;
using TORLATIX.ExtUtilities;

namespace TORLATIX.ValvaRia.Standards.UI
{
    public partial class ObsEntryControl : UserControl
    {
        /// <summary>
        /// Bindable(false) and Browsable(false) keep this slot out of data binding and the property
        /// grid. NotifyItemChanged saves its text in TempValue on a Memo change and later formats
        /// it from that saved text.
        /// </summary>
        [Bindable(false)]
        [Browsable(false)]
        public ObsQuantValue Memo
        {
            get { return m_memValue; }
            set { m_memValue = value; }
        }
        [Bindable(false)]
        [Browsable(false)]
        public ObsQuantValue Clock
        {
            get { return m_clkValue; }
            set { m_clkValue = value; }
        }
        [Bindable(false)]
        [Browsable(false)]
        public ObsQuantValue AtJoint
        {
            get { return m_ajValue; }
            set { m_ajValue = value; }
        }
        [Bindable(false)]
        [Browsable(false)]
        public ObsQuantValue ContinuousDefect
        {
            get { return m_cdValue; }
            set { m_cdValue = value; }
        }
        [Bindable(false)]
        [Browsable(false)]
        public ObsQuantValue Char1
        {
            get { return m_c1Value; }
            set { m_c1Value = value; }
        }
        [Bindable(false)]
        [Browsable(false)]
        public ObsQuantValue Char2
        {
            get { return m_c2Value; }
            set { m_c2Value = value; }
        }
        [Bindable(false)]
        [Browsable(false)]
        public ObsQuantValue Other1
        {
            get { return m_o1Value; }
            set { m_o1Value = value; }
        }
        [Bindable(false)]
        [Browsable(false)]
        public ObsQuantValue Other2
        {
            get { return m_o2Value; }
            set { m_o2Value = value; }
        }
        [Bindable(false)]
        [Browsable(false)]
        public ObsQuantValue Other3
        {
            get { return m_o3Value; }
            set { m_o3Value = value; }
        }
        [Bindable(false)]
        [Browsable(false)]
        public ObsQuantValue Quant1
        {
            get { return m_q1Value; }
            set { m_q1Value = value; }
        }
        [Bindable(false)]
        [Browsable(false)]
        public ObsQuantValue Quant2
        {
            get { return m_q2Value; }
            set { m_q2Value = value; }
        }
        [Bindable(false)]
        [Browsable(false)]
        public ObsQuantValue Quant3
        {
            get { return m_q3Value; }
            set { m_q3Value = value; }
        }
        [Bindable(false)]
        [Browsable(false)]
        public ObsQuantValue Unit1
        {
            get { return m_u1Value; }
            set { m_u1Value = value; }
        }
        [Bindable(false)]
        [Browsable(false)]
        public ObsQuantValue Unit2
        {
            get { return m_u2Value; }
            set { m_u2Value = value; }
        }
        [Bindable(false)]
        [Browsable(false)]
        public ObsQuantValue Unit3
        {
            get { return m_u3Value; }
            set { m_u3Value = value; }
        }
        [Bindable(false)]
        [Browsable(false)]
        public ObsQuantValue Remarks
        {
            get { return m_remValue; }
            set { m_remValue = value; }
        }
        [Bindable(false)]
        [Browsable(false)]
        public ObsQuantValue ObservationCode
        {
            get { return m_obsValue; }
            set { m_obsValue = value; }
        }
        [Bindable(false)]
        [Browsable(false)]
        public ObsQuantValue ObservationText
        {
            get { return m_txtValue; }
            set { m_txtValue = value; }
        }
        /// <summary>
        /// Only a getter exists, but it returns the list object itself, so callers can still add,
        /// remove or change entries. The indexer below searches this same list.
        /// </summary>
        [Bindable(false)]
        [Browsable(false)]
        [ReadOnly(true)]
        public List<ObsQuantValue> QuantList
        {
            get { return m_quantList; }
        }

        /// <summary>
        /// NotifyItemChanged reads this at each notification, so changing it only affects later
        /// items. Text it built earlier is not rebuilt.
        /// </summary>
        [Category("_ObsEntryControl")]
        [Description("Extends the observation code for Isybau and DANDAS.")]
        public bool ExtendObsCode
        {
            get { return m_extendObsCode; }
            set { m_extendObsCode = value; }
        }
        [Category("_ObsEntryControl")]
        [Description("Show the follower code hints.")]
        public bool ShowFollower
        {
            get { return m_showFollower; }
            set { m_showFollower = value; }
        }
        [Category("_ObsEntryControl")]
        [Description("Show the code lists including code.")]
        public bool ShowCodeList
        {
            get { return m_showCodeList; }
            set { m_showCodeList = value; }
        }
        [Category("_ObsEntryControl")]
        [Description("Defines the code/item list sort order.")]
        public CatalogSortOrder ItemSortOrder
        {
            get { return m_itemSortOrder; }
            set { m_itemSortOrder = value; }
        }

        /// <summary>
        /// Matches on ColumnID, and with duplicate IDs the first entry in list order wins.
        /// </summary>
        public ObsQuantValue this[string columnID]
        {
            get
            {
                // List.Find returns null when no entry matches, so the getter yields null for an
                // unknown column. Only a CatalogError is turned into null here.
                try
                {
                    return m_quantList.Find((delegate(ObsQuantValue c) { return c.ColumnID.Equals(columnID); }));
                }
                catch (CatalogError)
                {
                    return null;
                }
            }
            set
            {
                try
                {
                    // The value is written to the matching entry's OriginalValue, not to the entry
                    // itself. A CatalogError is passed to CatalogError._throw at low level instead
                    // of leaving the setter.
                    m_quantList.Find((delegate(ObsQuantValue c) { return c.ColumnID.Equals(columnID); })).OriginalValue = value;
                }
                catch (CatalogError e)
                {
                    CatalogError._throw(this, e, ErrorLevel.Low);
                }
            }
        }

        [Category("_ObsEntryControl")]
        [Description("Specifies the splitter bar (label) color.")]
        public Color SplitterColor
        {
            get { return m_splitterColor; }
            set { m_splitterColor = value; }
        }
        [Category("_ObsEntryControl")]
        [Description("Specifies the (Class) button width.")]
        public int ButtonWidth
        {
            get { return m_buttonWidth; }
            set { m_buttonWidth = value; }
        }
        [Category("_ObsEntryControl")]
        [Description("Specifies the (Class) button height.")]
        public int ButtonHeight
        {
            get { return m_buttonHeight; }
            set { m_buttonHeight = value; }
        }
        [Category("_ObsEntryControl")]
        [Description("Specifies the button mask.")]
        public long ButtonMask
        {
            get { return m_buttonMask; }
            set { m_buttonMask = value; }
        }

        #region Form Handling

        /// <summary>
        /// Because this is declared with new, the hiding only applies through an
        /// ObsEntryControl-typed reference, and there it returns ObsEntryControl even for derived
        /// controls. Calls made through an object or Control reference still get the runtime type.
        /// </summary>
        public new Type GetType()
        {
            return typeof(ObsEntryControl);
        }
        /// <summary>
        /// Remembers the last Char2 text appended to Char1's display text, so that the next Char2
        /// change can strip it first. Without it, fragments would pile up on each change.
        /// </summary>
        private string m_char2Fragment = null;

        private void NotifyItemChanged(ObsEntryTypeFlag item, object value)
        {
            // ObsEntryTypeFlag.None only refreshes button state: there are no style branches, no
            // text rebuild and no cn notification.
            if (item == ObsEntryTypeFlag.None)
            {
                SetButtonState(value);
                return;
            }

            // The style checks form an else-if chain, so only the first matching bit is handled. A
            // style with both 256 and 512 set, for example, gets only this branch.
            if ((m_catalog.Style & 256L) > 0)
            {
                #region PIPELINE_NET

                if (item == ObsEntryTypeFlag.Memo)
                {
                    switch (m_currentLayout)
                    {
                        case ObsEntryLayout.Classic: ClassicSubparamLayout(((ObsQuantValue)value)); break;
                        case ObsEntryLayout.Modern: ModernSubparamLayout(((ObsQuantValue)value)); break;
                        case ObsEntryLayout.Compact: CompactSubparamLayout(((ObsQuantValue)value)); break;
                        case ObsEntryLayout.Horizontal: HorizontalSubparamLayout(((ObsQuantValue)value)); break;
                        case ObsEntryLayout.Vertical: VerticalSubparamLayout(((ObsQuantValue)value)); break;
                        case ObsEntryLayout.Extender: ExtenderSubparamLayout(((ObsQuantValue)value)); break;
                    }
                    // Takes a snapshot of the memo text after relayout. The Other1 handler below
                    // formats from this snapshot rather than from the current TextValue, so
                    // repeated Other1 changes start from the same base instead of building on each
                    // other.
                    m_memValue.TempValue = m_memValue.TextValue;
                }

                if (item == ObsEntryTypeFlag.Other1)
                {
                    string fmtString = m_memoFmt.FormatText(m_o1Value.Parameter1, ((ObsQuantValue)value).TextValue, null, m_memValue.TempValue);
                    m_memValue.TextValue = fmtString;
                }
                #endregion
            }
            else if ((m_catalog.Style & 512L) > 0)
            {
                #region PIPELINE_CA

                if (item == ObsEntryTypeFlag.Extension2)
                {
                    CharExt uniNorm = (CharExt)value;
                    // Only a subscript-presentation extension changes the clock: it is put in use
                    // at Point(0,0) with fixed text. Other extensions leave it untouched.
                    if ((uniNorm.TypeFlags & (long)ExtTypeFlags.subscript_presentation) > 0)
                    {
                        m_clkValue.InUse = true;
                        m_clkValue.OriginalValue = new Point(0, 0);
                        m_clkValue.TextValue = STR_2260323;
                    }
                }
                else if (item == ObsEntryTypeFlag.Quant1)
                {
                    // Both conditions are needed: ExtendObsCode on and style bit 65536 set. The
                    // Other1 case below needs that bit to be clear.
                    if (m_extendObsCode && (m_catalog.Style & 65536L) > 0)
                    {
                        // The count passed to CoreLib.Right shrinks as the saved base code grows:
                        // a 3-character TempValue passes 1, a 2-character one passes 2.
                        m_obsValue.DisplayText = m_obsValue.TempValue + CoreLib.Right(STR_4060818 + ((ObsQuantValue)value).OriginalValue, 4 - m_obsValue.TempValue.Length, "");
                    }

                }
                else if (item == ObsEntryTypeFlag.Char1)
                {
                    if (m_extendObsCode && (m_catalog.Style & 65536L) > 0)
                    {
                        // Here the base code and constant are cut to 4 characters through
                        // CoreLib.Left first, and the Char1 value is appended after that.
                        m_obsValue.DisplayText = CoreLib.Left(m_obsValue.TempValue + STR_4060828, 4, "") + ((ObsQuantValue)value).OriginalValue;
                    }

                }
                else if (item == ObsEntryTypeFlag.Other1)
                {
                    if (m_extendObsCode && (m_catalog.Style & 65536L) == 0)
                    {
                        string quantity = ((ObsQuantValue)value).OriginalValue + STR_4060824;
                        // Only the first character of the combined Other1 string goes into the
                        // code, followed by the continuous-defect value that is currently stored.
                        m_obsValue.DisplayText = m_obsValue.TempValue + quantity.Substring(0, 1) + m_cdValue.OriginalValue;
                    }
                }
                else if (item == ObsEntryTypeFlag.ContinuousDefect)
                {
                    ObsQuantValue co = (((ObsQuantValue)value));
                    // Any set bit in 0xF00 of the item's list flags qualifies; other list types
                    // leave the code text alone.
                    if (m_extendObsCode && (co.ListTypeFlags & 0xF00) > 0)
                    {
                        string quantity = m_o1Value.OriginalValue + STR_4060824;
                        // Adding "" turns a null OriginalValue into an empty string, so a null
                        // value takes the shorter form without a trailing value.
                        if ((co.OriginalValue + "") != "")
                        {
                            m_obsValue.DisplayText = m_obsValue.TempValue + quantity.Substring(0, 1) + co.OriginalValue;
                        }
                        else
                        {
                            m_obsValue.DisplayText = m_obsValue.TempValue + quantity.Substring(0, 1);
                        }
                    }
                }
                #endregion
            }
            else if ((m_catalog.Style & 1024L) > 0)
            {
                #region PIPELINE_US

                // Same clock and continuous-defect handling as the branch above, without its
                // Quant1, Char1 and Other1 code building.
                if (item == ObsEntryTypeFlag.Extension2)
                {
                    CharExt uniNorm = (CharExt)value;
                    if ((uniNorm.TypeFlags & (long)ExtTypeFlags.subscript_presentation) > 0)
                    {
                        m_clkValue.InUse = true;
                        m_clkValue.OriginalValue = new Point(0, 0);
                        m_clkValue.TextValue = STR_2260323;
                    }
                }
                else if (item == ObsEntryTypeFlag.ContinuousDefect)
                {
                    ObsQuantValue co = (((ObsQuantValue)value));
                    if (m_extendObsCode && (co.ListTypeFlags & 0xF00) > 0)
                    {
                        string quantity = m_o1Value.OriginalValue + STR_4060824;
                        if ((co.OriginalValue + "") != "")
                        {
                            m_obsValue.DisplayText = m_obsValue.TempValue + quantity.Substring(0, 1) + co.OriginalValue;
                        }
                        else
                        {
                            m_obsValue.DisplayText = m_obsValue.TempValue + quantity.Substring(0, 1);
                        }
                    }
                }
                #endregion
            }
            else if ((m_catalog.Style & 2048L) > 0 || (m_catalog.Style & 4096L) > 0)
            {
            }
            else if ((m_catalog.Style & 8L) > 0 && (m_catalog.Style & 8192L) == 0)
            {
                #region PIPELINE_DANDAS

                if (item == ObsEntryTypeFlag.Quant2)
                {
                    // A quantity with a list add-on presets its unit's initial text and marks the
                    // unit in use. Without an add-on the unit keeps whatever state it had.
                    if (((ObsQuantValue)value).ListAddOn != null)
                    {
                        m_u2Value.InitialText = ((ObsQuantValue)value).ListAddOn.Text;
                        m_u2Value.InUse = true;
                    }
                }
                else if (item == ObsEntryTypeFlag.Quant3)
                {
                    if (((ObsQuantValue)value).ListAddOn != null)
                    {
                        m_u3Value.InitialText = ((ObsQuantValue)value).ListAddOn.Text;
                        m_u3Value.InUse = true;
                    }
                }
                #endregion
            }
            else if ((m_catalog.Style & 8192L) > 0)
            {
                #region OTHER

                if (item == ObsEntryTypeFlag.Char1)
                {
                    if (m_extendObsCode)
                        m_obsValue.OriginalValue = m_obsCode.Text = m_obsValue.TempValue + ((ObsQuantValue)value).OriginalValue;

                    // Relayout only happens when the chosen Char1 parameter carries the
                    // character-toggling flag, and a layout not listed in the switch gets no
                    // relayout.
                    if ((((ObsQuantValue)value).Parameter1.TypeFlags & (long)ListParameterFlags.LIST_CHAR_TOGGLING) > 0)
                    {
                        switch (m_currentLayout)
                        {
                            case ObsEntryLayout.Classic: ClassicToggleListLayout(((ObsQuantValue)value)); break;
                            case ObsEntryLayout.Modern: ModernToggleListLayout(((ObsQuantValue)value)); break;
                            case ObsEntryLayout.Compact: CompactToggleListLayout(((ObsQuantValue)value)); break;
                            case ObsEntryLayout.Horizontal: HorizontalToggleListLayout(((ObsQuantValue)value)); break;
                            case ObsEntryLayout.Vertical: VerticalToggleListLayout(((ObsQuantValue)value)); break;
                            case ObsEntryLayout.Extender: ExtenderToggleListLayout(((ObsQuantValue)value)); break;
                        }
                    }
                }
                if (item == ObsEntryTypeFlag.Char2)
                {
                    if (m_extendObsCode)
                    {
                        m_obsValue.DisplayText = m_obsValue.TempValue + m_c1Value.OriginalValue + ((ObsQuantValue)value).OriginalValue;
                        // The previous Char2 fragment is removed before the current one is
                        // appended to Char1's display text.
                        string c1Text = m_c1Value.DisplayText + "";
                        // Adding "" guards against a null display text. If Char1's display text no
                        // longer ends with the stored fragment, nothing is stripped and the new
                        // fragment is simply appended.
                        if (!string.IsNullOrEmpty(m_char2Fragment) && c1Text.EndsWith(m_char2Fragment))
                            c1Text = c1Text.Substring(0, c1Text.Length - m_char2Fragment.Length);
                        m_char2Fragment = STR_3260722 + ((ObsQuantValue)value).DisplayText;
                        m_c1Value.DisplayText = c1Text + m_char2Fragment;
                    }
                }
                #endregion
            }
            else if ((m_catalog.Style & 4L) > 0)
            {
                #region __NO_EXTENDER

                if (item == ObsEntryTypeFlag.Char1)
                {
                    if (m_extendObsCode) m_obsValue.OriginalValue = m_obsCode.Text = m_obsValue.TempValue + ((ObsQuantValue)value).OriginalValue;
                }

                #endregion
            }

            // This switch runs for every catalog style, after the style-specific branch has
            // finished.
            switch (item)
            {
                case ObsEntryTypeFlag.ContinuousDefect:
                    {
                        // The placeholder is only replaced when the text is non-empty and the
                        // number is positive. Because the replacement is written back into the
                        // item's TextValue, later calls no longer find the placeholder.
                        if (!string.IsNullOrEmpty(((ObsQuantValue)value).TextValue) && ((ObsQuantValue)value).NumericValue > 0)
                            ((ObsQuantValue)value).TextValue = ((ObsQuantValue)value).TextValue.Replace(STR_2856885, ((ObsQuantValue)value).NumericValue.ToString());
                    }
                    break;
                case ObsEntryTypeFlag.CodeClass:
                    {
                        // A new code class hides the follower hint, and a following BaseCode or
                        // extension notification can show it again.
                        if (m_Follower != null) m_Follower.Visible = false;
                        break;
                    }
                case ObsEntryTypeFlag.BaseCode:
                    {
                        if (m_Follower != null)
                        {
                            BaseCode bco = (BaseCode)value;
                            // The hint is shown with its prefix only when the code has a follower.
                            // An empty follower hides any hint left from an earlier item.
                            if (!string.IsNullOrEmpty(bco.Follower))
                            {
                                m_Follower.Text = STR_9464252 + bco.Follower;
                                m_Follower.Visible = true;
                            }
                            else m_Follower.Visible = false;
                        }
                        break;
                    }
                case ObsEntryTypeFlag.Extension1:
                case ObsEntryTypeFlag.Extension2:
                    {
                        if (m_Follower != null)
                        {
                            CharExt ext = (CharExt)value;
                            if (!string.IsNullOrEmpty(ext.Follower))
                            {
                                m_Follower.Text = STR_9464252 + ext.Follower;
                                m_Follower.Visible = true;
                            }
                            else m_Follower.Visible = false;
                        }
                        break;
                    }
            }

            if ((m_catalog.Style & 8L) > 0)
            {
                // Remarks notifications are turned off and the initial text cleared before the
                // remarks are rewritten from the observation text. They are turned back on only
                // after every remarks field has been set.
                m_remValue.NotifyChanges = false; m_remValue.InitialText = "";
            }
            // The observation text is rebuilt from the whole m_quantList on every notification
            // except a code class change.
            if (item != ObsEntryTypeFlag.CodeClass) m_txtValue.DisplayText = m_textFmt.Format(m_quantList);
            if ((m_catalog.Style & 8L) > 0)
            {
                string remarks = m_txtValue.TextValue;
                m_remValue.TextValue = remarks;
                m_obsRemarks.Text = remarks;
                // TextValue, the text box, OriginalValue and InternalValue all receive the same
                // string so that they agree.
                m_remValue.OriginalValue = m_remValue.InternalValue = remarks;
                m_remValue.NotifyChanges = true;
            }

            // This is an exact type match: BaseCode and CharExt values, and any type derived from
            // ObsQuantValue, leave the label colour as it is.
            if (value.GetType().Equals(typeof(ObsQuantValue)))
            {
                if (m_remLabel != null)
                {
                    if (((ObsQuantValue)value).ListItemCmnt == true) m_remLabel.BackColor = ObsQuantValue.MANDATORY_COLOR; else m_remLabel.BackColor = ObsQuantValue.LABEL_COLOR;
                }
            }

            // cn is not raised while m_presetMode is set. The button state is still refreshed, and
            // that happens last so it sees every value changed above.
            if (!m_presetMode && cn != null) cn(this, item, value);

            SetButtonState(value);
        }

        private void ObsEntryControl_ClientSizeChanged(object sender, EventArgs e)
        {
            switch (m_currentLayout)
            {
                case ObsEntryLayout.Vertical:
                    break;
            }
        }

        #endregion

        /// <summary>
        /// KeyPreview makes the form get key events before the focused child control, which lets
        /// this control's handler see keys typed anywhere on the form. Each call adds the handler
        /// again, so calling it twice on one form runs the handler twice per key.
        /// </summary>
        public void KeyboardHandler(Form frm)
        {
            frm.KeyDown += new KeyEventHandler(this.ObsEntryControl_KeyDown);
            frm.KeyPreview = true;
        }
    }


}
