/*
 * Builds a window of assignable buttons (11 on a common panel above the tabs, 24 on each of ten
 * numbered tabs), where clicking an assigned button asks m_wc to toggle one free text item by its
 * Guid. Load reads the size and position settings, creates the buttons, loads the free text list
 * and the assignment popup, restores the saved button assignments and passes the group positions
 * to m_wc. The buttons must exist and m_FreeTextList must be loaded before the assignments are
 * restored, because restoring indexes into the button lists and looks ids up in that list. A
 * button's context menu either picks a text from the popup list or clears the button; either
 * action marks the configuration as changed. On closing, the window position is saved if the
 * window moved, and the button assignments are saved only if they changed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Core;

namespace TORLATIX.MiraRio.UI
{
    public partial class dlgFreeText : Form
    {
        const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.Debug;
        const string CLASS_NAME_LNG = "TORLATIX.MiraRio.dlgFreeText";
        const string CLASSNAME = "dlgFreeText"; // used for message output
        const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.ValvaRiaCOMM;

        #region fields
        Rectangle m_StartPos;
        ValvaRiaCOMM m_wc;
        /// <summary>
        /// Base button size in pixels; Load scales it when the large panel setting is on, and
        /// AddPanelButton uses the result.
        /// </summary>
        int m_cButtonWidth = 80;
        int m_cButtonHeight = 40;
        bool m_LargePanel = true;
        List<FreeTextObject> m_FreeTextList;
        /// <summary>
        /// Set by assigning or removing a button's text, and checked in FormClosing to decide
        /// whether SaveButtonConfig runs.
        /// </summary>
        bool m_ConfigChanged = false;
        bool m_ShowGroupOnButtons = false;
        ToolTip m_PanelTips = new ToolTip();
        /// <summary>
        /// Holds the button whose context menu opened "assign", so the later double-click in the
        /// popup list knows which button to fill.
        /// </summary>
        Control menuControl;
        ListBox m_lstPopup;
        ToolStripDropDown m_Popup;
        ToolStripControlHost m_host;
        /// <summary>
        /// Each list holds its panel's buttons in creation order, so a list index equals the
        /// button's position in the panel and is the index stored in the settings.
        /// </summary>
        List<ctlPanelButton> m_listButtonsCommon = new List<ctlPanelButton>(30);
        List<ctlPanelButton> m_listButtonsTab1 = new List<ctlPanelButton>(30);
        List<ctlPanelButton> m_listButtonsTab2 = new List<ctlPanelButton>(30);
        List<ctlPanelButton> m_listButtonsTab3 = new List<ctlPanelButton>(30);
        List<ctlPanelButton> m_listButtonsTab4 = new List<ctlPanelButton>(30);
        List<ctlPanelButton> m_listButtonsTab5 = new List<ctlPanelButton>(30);
        List<ctlPanelButton> m_listButtonsTab6 = new List<ctlPanelButton>(30);
        List<ctlPanelButton> m_listButtonsTab7 = new List<ctlPanelButton>(30);
        List<ctlPanelButton> m_listButtonsTab8 = new List<ctlPanelButton>(30);
        List<ctlPanelButton> m_listButtonsTab9 = new List<ctlPanelButton>(30);
        List<ctlPanelButton> m_listButtonsTab10 = new List<ctlPanelButton>(30);
        #endregion

        public dlgFreeText(ValvaRiaCOMM wc)
        {
            m_wc = wc;
            InitializeComponent();
        }

        #region Form events
        private void dlgFreeText_Load(object sender, EventArgs e)
        {
            try
            {
                m_LargePanel = (bool)Settings.GetFreeTextSetting(Settings.FreeTextSettings.FreeTextLargePanel);
                if(m_LargePanel)
                {
                    // Example with factor 1.5: button height 40 * 1.5 * 1.05 = 63 and width 80 *
                    // 1.5 * 1.05 = 126, so the buttons grow 5% more than the window.
                    double factor = (double)Settings.GetFreeTextSetting(Settings.FreeTextSettings.FreeTextLargePanelFactor);
                    this.Width = (int)(this.Width * factor);
                    this.Height = (int)(this.Height * factor);
                    this.tabControl1.Height = (int)(this.tabControl1.Height * factor);
                    m_cButtonHeight = (int)(m_cButtonHeight * factor * 1.05);
                    m_cButtonWidth = (int)(m_cButtonWidth * factor * 1.05);
                    // The width is divided by TabCount + 1, which is 12 with the 11 tabs, so every
                    // tab header gets the same fixed width; Fixed size mode is needed for ItemSize
                    // to take effect.
                    this.tabControl1.ItemSize = new Size((int)((double)this.tabControl1.Width / (this.tabControl1.TabCount + 1)), (int)(this.tabControl1.ItemSize.Height * factor * 1.1));
                    this.tabControl1.SizeMode = TabSizeMode.Fixed;
                }                
                m_StartPos = (Rectangle)Settings.GetFreeTextSetting(Settings.FreeTextSettings.FreeTextDlgPos);
                // A stored X or Y of -1 leaves the default CenterParent placement; otherwise only
                // the stored origin is used, since width and height are set to -1 before the move.
                if(m_StartPos.X != -1 && m_StartPos.Y != -1)
                {
                    m_StartPos.Width = -1;
                    m_StartPos.Height = -1;
                    clsMaWin.MoveFormToPosition(this, clsMaW.enmPositions.Automatic, clsMaW.enmPositions.Automatic, m_StartPos, 0, 0);
                }
                m_PanelTips.AutomaticDelay = 5000;
                m_PanelTips.InitialDelay = 1000;
                m_PanelTips.ReshowDelay = 500;
                m_PanelTips.Active = true;
                m_PanelTips.ShowAlways = true;
                // Order matters: InitPanelButtons fills the button lists, LoadFreeText fills
                // m_FreeTextList, and LoadButtonConfig needs both.
                InitLanguage();
                InitPanelButtons();
                LoadFreeText();
                LoadButtonConfig();
                LoadFreeTextGroupPoitions();
            }
            catch (Exception exc)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASSNAME, "Load", "", exc);
                // With a debugger attached the exception is shown and swallowed; otherwise
                // "throw;" rethrows it with its stack trace intact.
                if (System.Diagnostics.Debugger.IsAttached)
                    MessageBox.Show(exc.ToString(), "Exception in Load()", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    throw;
            }
        }

        private void dlgFreeText_Activated(object sender, EventArgs e)
        {
        }

        private void dlgFreeText_FormClosing(object sender, FormClosingEventArgs e)
        {
            // m_wc is cleared before the saves below, which do not use it.
            m_wc = null;
            // If no position was stored, m_StartPos is (-1, -1), so any real position differs and
            // the first close always saves one.
            if(m_StartPos.X != this.Left || m_StartPos.Y != this.Top)
                Settings.SetFreeTextSetting(Settings.FreeTextSettings.FreeTextDlgPos, new Rectangle(this.Left, this.Top, this.Width, this.Height));
            if (m_ConfigChanged)
                SaveButtonConfig();
        }
        #endregion

        #region control events
        private void btnRemoveAllFreeText_Click(object sender, EventArgs e)
        {
            m_wc.FreeTextRemoveAll();
        }

        private void PanelButton_Click(object sender, EventArgs e)
        {
            ctlPanelButton btn = sender as ctlPanelButton;
            if (btn == null) return;
            if (btn.Tag == null)
                return;
            // Tag holds the Guid of the assigned FreeTextObject; a null Tag marks an unassigned
            // button, and a click on it does nothing.
            Guid guid = (Guid)btn.Tag;
            m_wc.FreeTextToggle(guid);
        }

        private void assignToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // SourceControl is the button the shared context menu was opened on, because every
            // panel button uses mnuStripPanel.
            menuControl = mnuStripPanel.SourceControl;
            // The popup opens at the button's right edge and top, in coordinates passed relative
            // to this form.
            m_Popup.Show(this, menuControl.Left + menuControl.Width, menuControl.Top);
        }

        void lstPopup_DoubleClick(object sender, EventArgs e)
        {
            if (menuControl != null)
            {
                object o = ((ListBox)sender).SelectedItem;
                // With no selection the popup stays open and nothing is marked as changed.
                if (o == null)
                    return;
                // The button shows the short text, followed by the group on a second line when
                // that setting is on; the full text goes into the tooltip and the id into Tag,
                // just as LoadButtonConfigSection restores them.
                menuControl.Text = ((FreeTextObject)o).shortText;
                if(m_ShowGroupOnButtons)
                    menuControl.Text += "\r\n" + ((FreeTextObject)o).group.ToString();
                menuControl.Tag = ((FreeTextObject)o).id;
                ((ctlPanelButton)menuControl).SetToolTip(m_PanelTips, ((FreeTextObject)o).text);
            }
            m_Popup.Close();
            m_ConfigChanged = true;
        }

        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Uses a local variable, so the field menuControl set by "assign" is left unchanged.
            Control menuControl = mnuStripPanel.SourceControl;
            menuControl.Text = "";
            ((ctlPanelButton)menuControl).SetToolTip(m_PanelTips, string.Empty);
            // A null Tag makes SaveButtonConfigSection skip this button, so the assignment is
            // dropped at the next save.
            menuControl.Tag = null;
            m_ConfigChanged = true;
        }
        #endregion

        private void chkStayOnTop_CheckedChanged(object sender, EventArgs e)
        {
            this.TopMost = chkStayOnTop.Checked;
        }
        #region methods

        void InitLanguage()
        {
            // Each caption and tooltip is looked up by the class key and an item key.
            Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "Title", "Free OSD Text");
            btnRemoveAllFreeText.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "btnRemoveAllFreeText", "remove all");
            m_PanelTips.SetToolTip(btnRemoveAllFreeText, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "btnRemoveAllFreeText", "remove all free texts from the OSD screen"));
            assignToolStripMenuItem.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "mnuAssignNewText", "assign");
            removeToolStripMenuItem.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "mnuremoveText", "remove");
        }

        private void LoadFreeText()
        {
            m_ShowGroupOnButtons = (bool)Settings.GetFreeTextSetting(Settings.FreeTextSettings.FreeTextShowGroupOnButtons);
            // This list is both the source for the popup items and the table GetObject searches
            // when restoring assignments.
            m_FreeTextList = FreeTextObjects.GetObjects();

            m_lstPopup = new ListBox();
            components.Add(m_lstPopup);
            m_lstPopup.MaximumSize = new Size(300, 300);
            m_lstPopup.DoubleClick += new EventHandler(lstPopup_DoubleClick);

            // The list box shows the objects in list order, and each entry displays its ToString()
            // text.
            foreach (FreeTextObject text in m_FreeTextList)
            {
                m_lstPopup.Items.Add(text);
            }

            // The popup and its list box are released with the form.
            m_Popup = new ToolStripDropDown();
            components.Add(m_Popup);
            // Empty margins and padding on both the drop-down and its host make the popup fit
            // tightly around the list box.
            m_Popup.Margin = Padding.Empty;
            m_Popup.Padding = Padding.Empty;
            m_host = new ToolStripControlHost(m_lstPopup);
            m_host.Margin = Padding.Empty;
            m_host.Padding = Padding.Empty;
            m_Popup.Items.Add(m_host);
        }

        private void LoadFreeTextGroupPoitions()
        {
            int[,] poi = FreeTextObjects.GetGroupPositions();
            m_wc.FreeTextSetGroupPositions(poi);
        }

        private void InitPanelButtons()
        {
            btnRemoveAllFreeText.Height = m_cButtonHeight;
            btnRemoveAllFreeText.Width = m_cButtonWidth;
            // The common panel is not cleared, so the designer's "remove all" button stays first
            // and the 11 new buttons follow it.
            flowLayoutPanelCommon.Dock = DockStyle.Fill;
            for (int i = 0; i < 11; i++)
            {
                AddPanelButton(flowLayoutPanelCommon, m_listButtonsCommon, i);
            }
            // The design-time placement is dropped: each tab panel is emptied and docked to fill
            // its page, and then gets 24 buttons with indexes 0 to 23.
            flowLayoutPanelTab1.Controls.Clear();
            flowLayoutPanelTab1.Dock = DockStyle.Fill;
            for (int i = 0; i < 24; i++)
            {
                AddPanelButton(flowLayoutPanelTab1, m_listButtonsTab1, i);
            }
            flowLayoutPanelTab2.Controls.Clear();
            flowLayoutPanelTab2.Dock = DockStyle.Fill;
            for (int i = 0; i < 24; i++)
            {
                AddPanelButton(flowLayoutPanelTab2, m_listButtonsTab2, i);
            }
            flowLayoutPanelTab3.Controls.Clear();
            flowLayoutPanelTab3.Dock = DockStyle.Fill;
            for (int i = 0; i < 24; i++)
            {
                AddPanelButton(flowLayoutPanelTab3, m_listButtonsTab3, i);
            }
            flowLayoutPanelTab4.Controls.Clear();
            flowLayoutPanelTab4.Dock = DockStyle.Fill;
            for (int i = 0; i < 24; i++)
            {
                AddPanelButton(flowLayoutPanelTab4, m_listButtonsTab4, i);
            }
            flowLayoutPanelTab5.Controls.Clear();
            flowLayoutPanelTab5.Dock = DockStyle.Fill;
            for (int i = 0; i < 24; i++)
            {
                AddPanelButton(flowLayoutPanelTab5, m_listButtonsTab5, i);
            }
            flowLayoutPanelTab6.Controls.Clear();
            flowLayoutPanelTab6.Dock = DockStyle.Fill;
            for (int i = 0; i < 24; i++)
            {
                AddPanelButton(flowLayoutPanelTab6, m_listButtonsTab6, i);
            }
            flowLayoutPanelTab7.Controls.Clear();
            flowLayoutPanelTab7.Dock = DockStyle.Fill;
            for (int i = 0; i < 24; i++)
            {
                AddPanelButton(flowLayoutPanelTab7, m_listButtonsTab7, i);
            }
            flowLayoutPanelTab8.Controls.Clear();
            flowLayoutPanelTab8.Dock = DockStyle.Fill;
            for (int i = 0; i < 24; i++)
            {
                AddPanelButton(flowLayoutPanelTab8, m_listButtonsTab8, i);
            }
            flowLayoutPanelTab9.Controls.Clear();
            flowLayoutPanelTab9.Dock = DockStyle.Fill;
            for (int i = 0; i < 24; i++)
            {
                AddPanelButton(flowLayoutPanelTab9, m_listButtonsTab9, i);
            }
            flowLayoutPanelTab10.Controls.Clear();
            flowLayoutPanelTab10.Dock = DockStyle.Fill;
            for (int i = 0; i < 24; i++)
            {
                AddPanelButton(flowLayoutPanelTab10, m_listButtonsTab10, i);
            }
        }

        private void AddPanelButton(Control container, List<ctlPanelButton> list, int index)
        {
            ctlPanelButton btn = new ctlPanelButton();
            btn.Tag = null;
            btn.ImageAlign = ContentAlignment.MiddleLeft;
            btn.TextImageRelation = TextImageRelation.ImageBeforeText;
            btn.HasValue = false;
            btn.Width = m_cButtonWidth;
            btn.Height = m_cButtonHeight;
            btn.Text = "";
            btn.Click += new EventHandler(PanelButton_Click);
            // All buttons share one context menu; the handlers tell them apart through its
            // SourceControl.
            btn.ContextMenuStrip = mnuStripPanel;
            container.Controls.Add(btn);
            // Adding to the container and to the list in the same order keeps a list index equal
            // to the button's position on screen.
            list.Add(btn);
        }

        private void LoadButtonConfig()
        {
            // Section 0 is the common panel and 1 to 10 are the tabs; SaveButtonConfig must use
            // the same numbering.
            LoadButtonConfigSection(m_listButtonsCommon, 0);
            LoadButtonConfigSection(m_listButtonsTab1, 1);
            LoadButtonConfigSection(m_listButtonsTab2, 2);
            LoadButtonConfigSection(m_listButtonsTab3, 3);
            LoadButtonConfigSection(m_listButtonsTab4, 4);
            LoadButtonConfigSection(m_listButtonsTab5, 5);
            LoadButtonConfigSection(m_listButtonsTab6, 6);
            LoadButtonConfigSection(m_listButtonsTab7, 7);
            LoadButtonConfigSection(m_listButtonsTab8, 8);
            LoadButtonConfigSection(m_listButtonsTab9, 9);
            LoadButtonConfigSection(m_listButtonsTab10, 10);
        }

        private void LoadButtonConfigSection(List<ctlPanelButton> list, int number)
        {
            // The stored string has entries of the form "index;guid", each followed by "|", for
            // example "0;<guid>|3;<guid>|" for buttons 0 and 3; the trailing "|" yields an empty
            // last element, which the Length check skips.
            string[] a = ((string)Settings.GetFreeTextSetting(Settings.FreeTextSettings.FreeTextButtons, "", number)).Split('|');
            for (int i = 0; i < a.Length; i++)
            {
                // Each entry is handled on its own: a bad number, a bad Guid, an index outside the
                // list or an id not found (fto is null, so fto.shortText throws) is logged, and
                // the remaining entries still load.
                try
                {
                    if (a[i].Length > 0)
                    {
                        string[] b = a[i].Split(';');
                        int index = int.Parse(b[0]);
                        Guid guid = Guid.Parse(b[1]);
                        FreeTextObject fto = GetObject(guid);
                        list[index].Text = fto.shortText;
                        if (m_ShowGroupOnButtons)
                            list[index].Text += "\r\n" + fto.group.ToString();
                        list[index].SetToolTip(m_PanelTips, fto.text);
                        list[index].Tag = guid;
                    }
                }
                catch(Exception exc)
                {
                    clsLogging.WriteException(CLASS_TYPE, CLASSNAME, System.Reflection.MethodBase.GetCurrentMethod().Name, "Free text: " + a[i], exc);
                }
            }
        }

        /// <summary>
        /// Linear search by id; returns null when no object has that id.
        /// </summary>
        private FreeTextObject GetObject(Guid g)
        {
            foreach (FreeTextObject fto in m_FreeTextList)
            {
                if (fto.id == g)
                    return fto;
            }
            return null;
        }

        private void SaveButtonConfig()
        {
            SaveButtonConfigSection(m_listButtonsCommon, 0);
            SaveButtonConfigSection(m_listButtonsTab1, 1);
            SaveButtonConfigSection(m_listButtonsTab2, 2);
            SaveButtonConfigSection(m_listButtonsTab3, 3);
            SaveButtonConfigSection(m_listButtonsTab4, 4);
            SaveButtonConfigSection(m_listButtonsTab5, 5);
            SaveButtonConfigSection(m_listButtonsTab6, 6);
            SaveButtonConfigSection(m_listButtonsTab7, 7);
            SaveButtonConfigSection(m_listButtonsTab8, 8);
            SaveButtonConfigSection(m_listButtonsTab9, 9);
            SaveButtonConfigSection(m_listButtonsTab10, 10);
        }

        private void SaveButtonConfigSection(List<ctlPanelButton> list, int number)
        {
            // Rebuilt from all buttons each time; a section with no assigned button is saved as an
            // empty string, which replaces any earlier value.
            string s = "";
            try
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].Tag != null)
                    {
                        // Guid.ToString() gives the standard hyphenated form, which Guid.Parse
                        // reads back in LoadButtonConfigSection.
                        s += i.ToString() + ";" + list[i].Tag.ToString() + "|";
                    }
                }
                Settings.SetFreeTextSetting(Settings.FreeTextSettings.FreeTextButtons, s, "", number);
            }
            catch (Exception exc)
            {
                // A failure in one section is logged, and SaveButtonConfig still goes on to the
                // remaining sections.
                clsLogging.WriteException(CLASS_TYPE, CLASSNAME, System.Reflection.MethodBase.GetCurrentMethod().Name, "", exc);
            }
        }

        #endregion
    }
}
