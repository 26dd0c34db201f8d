/*
 * Handles the observation entry control's user input: keyboard shortcuts, field highlighting,
 * enabling of the OK button, command buttons and a one-off defect rating, plus icon lookup,
 * component setup and disposal. KeyDown routes F-key shortcuts to the class strip handler for the
 * current layout and Alt shortcuts to field focus. It turns Enter, Escape and Delete into a call
 * to CommandButton_Click. CommandButton_Click sets m_commandState, may call Reset, ShowReset or
 * Rate, and then raises TerminateEvent. InitializeComponent attaches the KeyDown handler and fixes
 * the image order that MapClassIcon's indexes rely on.
 */
#region Namespaces

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Business.Standards.Norms;
using TORLATIX.ValvaRia.Business.Standards.Coding;
using TORLATIX.ValvaRia.Business;
#endregion

namespace TORLATIX.ValvaRia.Standards.UI
{
    public partial class ObsEntryControl : UserControl
    {
        #region Event Handler

        #region Control

        /// <summary>
        /// The three paths are tried in order: the F-key range, then Alt, then Enter, Escape or
        /// Delete. A key inside the F-key range takes the first path even when Alt is held, so it
        /// never reaches the Alt shortcuts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ObsEntryControl_KeyDown(Object sender, KeyEventArgs e)
        {
            if (e.KeyValue >= ObsQuantValue.SHORTCUT_F1 && e.KeyValue <= ObsQuantValue.SHORTCUT_F10)
            {
                int index;
                // F1 selects strip item 0, F2 item 2, F3 item 4, up to F10 at item 18, so only
                // every second item is reachable. The count checks below skip keys beyond the
                // strip's end.
                index = 2 * (e.KeyValue - ObsQuantValue.SHORTCUT_F1);

                // The three active layouts index the same m_classStrip and pass null event args.
                // The click handlers therefore must not read e.
                switch (this.m_currentLayout)
                {
                    case ObsEntryLayout.Classic:
                        // Example with a five-item strip: F1 gives index 0, F2 gives 2, F3 gives
                        // 4, and F4 gives 6, which fails this check and does nothing.
                        if (index < m_classStrip.Items.Count)
                            ClassicCodeClassButton_Click(m_classStrip.Items[index], null);
                        break;
                    // Modern and Compact layouts ignore F1 to F10.
                    case ObsEntryLayout.Modern: break;
                    case ObsEntryLayout.Compact: break;
                    case ObsEntryLayout.Horizontal:
                        if (index < m_classStrip.Items.Count)
                            HorizontalCodeClassButton_Click(m_classStrip.Items[index], null);
                        break;
                    case ObsEntryLayout.Vertical:
                        if (index < m_classStrip.Items.Count)
                            VerticalCodeClassButton_Click(m_classStrip.Items[index], null);
                        break;
                }
            }
            else
                if (e.Alt)
                {
                    // Within each layout the else-if chain stops at the first match. The shortcut
                    // block after this switch is still checked whatever happened here.
                    switch (this.m_currentLayout)
                    {
                        case ObsEntryLayout.Classic:
                            if (e.KeyValue == ObsQuantValue.SHORTCUT_BASECODE && m_baseCodeList != null) m_baseCodeList.Focus();
                            else if (e.KeyValue == ObsQuantValue.SHORTCUT_EXTENSION1 && m_charExt1List != null) m_charExt1List.Focus();
                            else if (e.KeyValue == ObsQuantValue.SHORTCUT_EXTENSION2 && m_charExt2List != null) m_charExt2List.Focus();
                            break;
                        case ObsEntryLayout.Modern:
                            if (e.KeyValue == ObsQuantValue.SHORTCUT_TREE && m_codeView != null) m_codeView.Focus();
                            break;
                        case ObsEntryLayout.Compact:
                            // Compact switches tab pages instead of focusing lists, and does
                            // nothing if the tab control was not created.
                            if (this.m_tabControl != null)
                            {
                                // Each tab index is used only if that many pages exist.
                                if (e.KeyValue == ObsQuantValue.SHORTCUT_CODECLASS && m_tabControl.TabPages.Count > 0) m_tabControl.SelectedIndex = 0;
                                else if (e.KeyValue == ObsQuantValue.SHORTCUT_BASECODE && m_tabControl.TabPages.Count > 1) m_tabControl.SelectedIndex = 1;
                                else if (e.KeyValue == ObsQuantValue.SHORTCUT_EXTENSION1 && m_tabControl.TabPages.Count > 2) m_tabControl.SelectedIndex = 2;
                                else if (e.KeyValue == ObsQuantValue.SHORTCUT_EXTENSION2 && m_tabControl.TabPages.Count > 3) m_tabControl.SelectedIndex = 3;
                            }
                            break;
                        case ObsEntryLayout.Horizontal:
                            if (e.KeyValue == ObsQuantValue.SHORTCUT_BASECODE && m_baseCodeList != null) m_baseCodeList.Focus();
                            else if (e.KeyValue == ObsQuantValue.SHORTCUT_EXTENSION1 && m_charExt1List != null) m_charExt1List.Focus();
                            else if (e.KeyValue == ObsQuantValue.SHORTCUT_EXTENSION2 && m_charExt2List != null) m_charExt2List.Focus();
                            break;
                        case ObsEntryLayout.Vertical:
                            if (e.KeyValue == ObsQuantValue.SHORTCUT_BASECODE && m_baseCodeList != null) m_baseCodeList.Focus();
                            else if (e.KeyValue == ObsQuantValue.SHORTCUT_EXTENSION1 && m_charExt1List != null) m_charExt1List.Focus();
                            else if (e.KeyValue == ObsQuantValue.SHORTCUT_EXTENSION2 && m_charExt2List != null) m_charExt2List.Focus();
                            break;
                    }

                    // After the layout-specific keys, these shortcuts apply in every layout. These
                    // fields have no null check, so they must exist.
                    if (e.KeyValue == ObsQuantValue.SHORTCUT_QUANT1) m_q1Value.Focus();
                    else if (e.KeyValue == ObsQuantValue.SHORTCUT_QUANT2) m_q2Value.Focus();
                    else if (e.KeyValue == ObsQuantValue.SHORTCUT_QUANT3) m_q3Value.Focus();
                    else if (e.KeyValue == ObsQuantValue.SHORTCUT_AJ) m_ajValue.Focus();
                    else if (e.KeyValue == ObsQuantValue.SHORTCUT_CD) m_cdValue.Focus();
                    else if (e.KeyValue == ObsQuantValue.SHORTCUT_CHAR1) m_c1Value.Focus();
                    else if (e.KeyValue == ObsQuantValue.SHORTCUT_CHAR2) m_c2Value.Focus();
                    else if (e.KeyValue == ObsQuantValue.SHORTCUT_OTHER1) m_o1Value.Focus();
                    else if (e.KeyValue == ObsQuantValue.SHORTCUT_OTHER2) m_o2Value.Focus();
                    else if (e.KeyValue == ObsQuantValue.SHORTCUT_CLOCK) m_clkValue.Focus();
                    else if (e.KeyValue == ObsQuantValue.SHORTCUT_MEMO) m_memValue.Focus();
                    else if (e.KeyValue == ObsQuantValue.SHORTCUT_REMARKS) m_remValue.Focus();

                }
                else
                    if (e.KeyValue == (int)Keys.Enter || e.KeyValue == (int)Keys.Escape || e.KeyValue == (int)Keys.Delete)
                    {
                        // The key path builds a throwaway Button named like the toolbar buttons,
                        // so CommandButton_Click takes its Button branch. That branch, like a
                        // toolbar click, calls Reset and ShowReset for Delete.
                        Button button = new Button();

                        // The names must upper-case to the cases in CommandButton_Click. For
                        // example, "tbtnOK" becomes "TBTNOK" and gives ObsEntryCmd.OK.
                        switch (e.KeyValue)
                        {
                            case (int)Keys.Enter:
                                button.Name = "tbtnOK";
                                break;
                            case (int)Keys.Escape:
                                button.Name = "tbtnCancel";
                                break;
                            case (int)Keys.Delete:
                                button.Name = "tbtnDelete";
                                break;
                        }

                        // Because the sender is exactly a Button, CommandButton_Click takes its
                        // Button branch. It gets null event args, so TerminateEvent is also raised
                        // with null.
                        CommandButton_Click(button, null);
                    }
        }

        /// <summary>
        /// Control_Enter and Control_Leave form a highlight pair. Leaving sets DESELECTED_COLOR
        /// rather than restoring the color the control had before, so a control with its own
        /// background loses it after one visit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Control_Enter(Object sender, EventArgs e)
        {
            // The sender must be a Control. Anything else throws at the cast.
            Control control = (Control)sender;

            control.BackColor = ObsQuantValue.SELECTED_COLOR;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Control_Leave(Object sender, EventArgs e)
        {
            Control control = (Control)sender;

            control.BackColor = ObsQuantValue.DESELECTED_COLOR;
        }

        /// <summary>
        /// value is the item just edited. OK is enabled only if that item passes CheckValue and
        /// every other in-use mandatory item has a stored value. Example: q1 is edited and valid,
        /// but q2 is mandatory, in use and has a null OriginalValue, so OK ends up disabled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetButtonState(Object value)
        {
            // A null value throws at GetType below. With no OK button, nothing is checked.
            if (m_buttonOK != null)
            {
                Boolean state = true;

                // Only the value being edited is checked with CheckValue. The loop below skips it
                // and judges the other fields by their stored value.
                if (value.GetType().Equals(typeof(ObsQuantValue)))
                    state = ((ObsQuantValue)value).CheckValue();

                if (state)
                {
                    foreach (ObsQuantValue item in m_quantList)
                    {
                        // The test compares references, so only the very object passed in is
                        // skipped. Items that are not in use or not mandatory never block OK.
                        if (item.InUse && item.Mandatory && (Object)item != value)
                        {
                            // Both null and an empty string count as a missing mandatory value.
                            if (item.OriginalValue + "" == "")
                            {
                                // The first missing mandatory value decides the result, so the
                                // rest of the list is not scanned.
                                state = false;
                                break;
                            }
                        }
                    }
                }

                // Enabled is assigned on every call, so a later valid edit enables the button
                // again.
                m_buttonOK.Enabled = state;
            }
        }

        #endregion

        #region Buttons

        /// <summary>
        /// The two branches below hold the same command switch, so a command added or changed in
        /// one must be matched in the other. Otherwise toolbar clicks and keyboard shortcuts will
        /// behave differently.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CommandButton_Click(Object sender, EventArgs e)
        {
            // An unmatched name, or TBTNRATE, leaves the state Unknown when TerminateEvent fires.
            m_commandState = ObsEntryCmd.Unknown;
            // Moving focus away first runs the Leave handler of the field being edited before the
            // command is handled.
            m_remValue.Focus();

            // The exact-type checks do not match subclasses, which fall through with Unknown. A
            // null sender throws here.
            if (sender.GetType().Equals(typeof(ToolStripButton)))
            {
                ToolStripButton button = (ToolStripButton)sender;

                String name = button.Name;
                // Matching ignores case, so "tbtnOK" and "TBTNOK" are the same command.
                String command = name.ToUpper();

                // Each case sets only m_commandState, except Delete and Rate, which also act at
                // once.
                switch (command)
                {
                    case "TBTNCANCEL":
                        m_commandState = ObsEntryCmd.Cancel;
                        break;

                    case "TBTNOK":
                        m_commandState = ObsEntryCmd.OK;
                        break;

                    case "TBTNINFO":
                        m_commandState = ObsEntryCmd.Info;
                        break;

                    case "TBTNCOPY":
                        m_commandState = ObsEntryCmd.Copy;
                        break;

                    // Reset and ShowReset run before TerminateEvent is raised at the end of this
                    // method, so event handlers run after the fields were reset.
                    case "TBTNDELETE":
                        m_commandState = ObsEntryCmd.Delete;
                        Reset();
                        ShowReset();
                        break;

                    // Unlike Delete, the Reset command only records the state and leaves the
                    // fields as they are.
                    case "TBTNRESET":
                        m_commandState = ObsEntryCmd.Reset;
                        break;

                    // Rate shows a modal message box, so TerminateEvent is raised only after the
                    // user closes it.
                    case "TBTNRATE":
                        Rate();
                        break;
                }
            }
            else
                if (sender.GetType().Equals(typeof(Button)))
                {
                    // This branch is reached by the keyboard path in ObsEntryControl_KeyDown.
                    Button button = (Button)sender;

                    String name = button.Name;
                    String command = name.ToUpper();

                    switch (command)
                    {
                        case "TBTNCANCEL":
                            m_commandState = ObsEntryCmd.Cancel;
                            break;

                        case "TBTNOK":
                            m_commandState = ObsEntryCmd.OK;
                            break;

                        case "TBTNINFO":
                            m_commandState = ObsEntryCmd.Info;
                            break;

                        case "TBTNCOPY":
                            m_commandState = ObsEntryCmd.Copy;
                            break;

                        case "TBTNDELETE":
                            m_commandState = ObsEntryCmd.Delete;
                            Reset();
                            ShowReset();
                            break;

                        case "TBTNRESET":
                            m_commandState = ObsEntryCmd.Reset;
                            break;

                        case "TBTNRATE":
                            Rate();
                            break;
                    }
                }

            // This is raised for every click, including rating and unknown names. From the
            // keyboard path, e is null.
            if (TerminateEvent != null)
                TerminateEvent(this, e);
        }

        #endregion

        #region Metadata

        /// <summary>
        /// The returned numbers are indexes into imageClass, so reordering its keys in
        /// InitializeComponent changes the icons. Several classes share one index, for example
        /// CLASS01 and CLASS04 both give 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int MapClassIcon(String iconID)
        {
            // A null id is treated like an empty one and falls through to the default.
            String item = (iconID ?? "").ToUpper();

            // Because of the upper-casing, "class05" and "CLASS05" both return 5.
            switch (item)
            {
                case "CLASS00": return 38;
                case "CLASS01": return 2;
                case "CLASS02": return 1;
                // CLASS03, CLASS16 and CLASS21 all return 30, the image keyed "deposits.BMP" in
                // InitializeComponent.
                case "CLASS03": return 30;
                case "CLASS04": return 2;
                case "CLASS05": return 5;
                case "CLASS06": return 15;
                case "CLASS07": return 43;
                case "CLASS08": return 6;
                case "CLASS09": return 16;
                case "CLASS10": return 27;
                case "CLASS11": return 23;
                case "CLASS12": return 24;
                case "CLASS13": return 26;
                case "CLASS14": return 28;
                case "CLASS15": return 42;
                case "CLASS16": return 30;
                case "CLASS17": return 46;
                case "CLASS18": return 34;
                case "CLASS19": return 8;
                case "CLASS20": return 23;
                case "CLASS21": return 30;
                case "CLASS22": return 36;
                case "CLASS23": return 39;
                case "CLASS24": return 40;
                case "CLASS25": return 9;
                case "CLASS26": return 41;
                case "CLASS27": return 29;
            }
            // Any id not listed gets index 18.
            return 18;
        }

        #endregion

        #region Rating

        /// <summary>
        /// Builds a temporary DefectRecord from the fields' current values, rates it with the bound
        /// evaluator against m_catalog.Construction and shows the score and grade. The entered
        /// values and m_commandState are left unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Rate()
        {
            // The evaluator is created and bound once, with the catalog and profile present on
            // first use. Later ratings reuse that binding.
            if(m_evaluator==null)
            {
                m_evaluator = new Evaluator();
                // Binding needs m_catalog and m_profile. If either is missing on the first rating,
                // that state is kept for every later rating, because Bind is not called again.
                m_evaluator.Bind(m_catalog, m_profile, 0);
            }

            // The default of (0, 0) is used when no clock value is stored.
            Point clock = new Point(0, 0);

            // Without a clock value, both clock fields are 0. A stored value that is not a Point
            // throws at the cast.
            if (m_clkValue.OriginalValue != null)
                clock = (Point)m_clkValue.OriginalValue;

            // Each rating builds a new record with a fresh Guid. It is only used to show the score
            // and is not kept.
            DefectRecord defect = new DefectRecord(Guid.NewGuid(), 0, m_obsValue.TextValue, 0);
            // Y goes to Clock1 and X to Clock2.
            defect.Clock1 = clock.Y;
            defect.Clock2 = clock.X;
            // ContinuousDefect and Memo take the fields' display text, while the quantity and
            // other fields below take their stored values.
            defect.ContinuousDefect = m_cdValue.TextValue;

            // The stored values are copied as they are, with no CheckValue call, so a field never
            // filled passes its stored value through, possibly null.
            defect.Quant1 = m_q1Value.OriginalValue;
            defect.Quant2 = m_q2Value.OriginalValue;
            defect.Quant3 = m_q3Value.OriginalValue;
            defect.Other1 = m_o1Value.OriginalValue;
            defect.Other2 = m_o2Value.OriginalValue;
            defect.Other3 = m_o3Value.OriginalValue;

            // AtJoint takes the result of CheckValue, not the stored value.
            defect.AtJoint = m_ajValue.CheckValue();

            defect.Memo = m_memValue.TextValue;

            // RateSingleDefect returns the rated record, and the score and grade are read from
            // that result.
            defect = m_evaluator.RateSingleDefect(defect, m_catalog.Construction);

            // Score and Grade are read from the record that RateSingleDefect returned, not from
            // the record built above.
            MessageBox.Show("Score: " + defect.Score + Environment.NewLine + "Grade: " + defect.Grade, "Calculation", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion

        #endregion

        #region Builder

        /// <summary>
        /// components owns the two ImageLists created in InitializeComponent, so disposing it
        /// releases them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, only the base class runs, and the owned components are not
            // touched.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // base.Dispose runs in both cases, after the owned components.
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order of the SetKeyName calls fixes the indexes that MapClassIcon returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ObsEntryControl));

            this.imageClass = new ImageList(this.components);
            this.imageCmd = new ImageList(this.components);

            this.SuspendLayout();

            this.imageClass.ImageStream = (ImageListStreamer)resources.GetObject("imageClass.ImageStream");
            this.imageClass.TransparentColor = Color.Transparent;
            this.imageClass.Images.SetKeyName(0, "CLASS00.BMP");
            this.imageClass.Images.SetKeyName(1, "covering.BMP");
            this.imageClass.Images.SetKeyName(2, "crack.BMP");
            this.imageClass.Images.SetKeyName(3, "deposits_all.BMP");
            this.imageClass.Images.SetKeyName(4, "covering.BMP");
            this.imageClass.Images.SetKeyName(5, "fracture.BMP");
            this.imageClass.Images.SetKeyName(6, "hole.BMP");
            this.imageClass.Images.SetKeyName(7, "deposits_coarse.BMP");
            this.imageClass.Images.SetKeyName(8, "HoleInTheWall.BMP");
            this.imageClass.Images.SetKeyName(9, "inlet.BMP");
            this.imageClass.Images.SetKeyName(10, "infiltration.BMP");
            this.imageClass.Images.SetKeyName(11, "joint_defective.BMP");
            this.imageClass.Images.SetKeyName(12, "joint_offset.BMP");
            this.imageClass.Images.SetKeyName(13, "deposits_attached.BMP");
            this.imageClass.Images.SetKeyName(14, "indefinite_connection.BMP");
            this.imageClass.Images.SetKeyName(15, "deposits_attached.BMP");
            this.imageClass.Images.SetKeyName(16, "intruding_seal_material.BMP");
            this.imageClass.Images.SetKeyName(17, "deposits_coarse.BMP");
            this.imageClass.Images.SetKeyName(18, "BadStructure.BMP");
            this.imageClass.Images.SetKeyName(19, "lateral_seal_collapsed.BMP");
            this.imageClass.Images.SetKeyName(20, "deposits_settled.BMP");
            this.imageClass.Images.SetKeyName(21, "liner_defective.BMP");
            this.imageClass.Images.SetKeyName(22, "deposits_fine.BMP");
            this.imageClass.Images.SetKeyName(23, "outlet.BMP");
            this.imageClass.Images.SetKeyName(24, "root.BMP");
            this.imageClass.Images.SetKeyName(25, "deposits.BMP");
            this.imageClass.Images.SetKeyName(26, "surface_other.BMP");
            this.imageClass.Images.SetKeyName(27, "surface_damage.BMP");
            this.imageClass.Images.SetKeyName(28, "deposits_settled.BMP");
            this.imageClass.Images.SetKeyName(29, "surface_structure.BMP");
            this.imageClass.Images.SetKeyName(30, "deposits.BMP");
            this.imageClass.Images.SetKeyName(31, "tap_cutIn.BMP");
            this.imageClass.Images.SetKeyName(32, "water_level.BMP");
            this.imageClass.Images.SetKeyName(33, "deposits_settled.BMP");
            this.imageClass.Images.SetKeyName(34, "smoke_test.BMP");
            this.imageClass.Images.SetKeyName(35, "weakness.BMP");
            this.imageClass.Images.SetKeyName(36, "layer_white.BMP");
            this.imageClass.Images.SetKeyName(37, "water_penetration.BMP");
            this.imageClass.Images.SetKeyName(38, "deposits_attached.BMP");
            this.imageClass.Images.SetKeyName(39, "obstacle.BMP");
            this.imageClass.Images.SetKeyName(40, "multiple_defect.BMP");
            this.imageClass.Images.SetKeyName(41, "wear.BMP");
            this.imageClass.Images.SetKeyName(42, "deposits_solidified.BMP");
            this.imageClass.Images.SetKeyName(43, "brickwork.BMP");
            this.imageClass.Images.SetKeyName(44, "deposits_coarse.BMP");
            this.imageClass.Images.SetKeyName(45, "greaserecovery.BMP");
            this.imageClass.Images.SetKeyName(46, "grouting.BMP");
            this.imageClass.Images.SetKeyName(47, "intruding_sealing_material.BMP");

            this.imageCmd.ImageStream = (ImageListStreamer)resources.GetObject("imageCmd.ImageStream");
            this.imageCmd.TransparentColor = Color.Transparent;
            this.imageCmd.Images.SetKeyName(0, "cancel_16x16.ICO");
            this.imageCmd.Images.SetKeyName(1, "tick_16x16.ICO");
            this.imageCmd.Images.SetKeyName(2, "information_16x16.ICO");
            this.imageCmd.Images.SetKeyName(3, "copy_16x16.ICO");
            this.imageCmd.Images.SetKeyName(4, "delete_16x16.ICO");
            this.imageCmd.Images.SetKeyName(5, "control_repeat_blue_16x16.ICO");
            this.imageCmd.Images.SetKeyName(6, "calculator_16x16.ICO");
            this.imageCmd.Images.SetKeyName(7, "search_16x16.ICO");

            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ObsEntryControl";
            this.Size = new Size(800, 400);
            this.KeyDown += new KeyEventHandler(ObsEntryControl_KeyDown);

            this.ResumeLayout(false);
        }

        #endregion
    }
}
