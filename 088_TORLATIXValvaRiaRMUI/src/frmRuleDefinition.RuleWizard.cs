using TORLATIX.ValvaRia.RM.UI.PRuleMachine;
using System;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.RM.UI
{
    public partial class frmRuleDefinition : Form
    {
        /// <summary>
        /// Checks the rule machine is connected.
        /// </summary>
        /// <returns>the rule machine version, or an empty string if the rule machine is not reachable</returns>
        private string RMIsConnected()
        {
            // An empty result means the service is unreachable. Every caller tests for that before
            // any further service call. On failure this method also switches the screen to the
            // error panel.
            string RMVersion = string.Empty;

            try
            {
                using (var srv = new RuleMachineInterfaceClient())
                {
                    RMVersion = srv.GetVersion();
                }
            }
            catch (Exception)
            {
                // Hides navigation so no screen that needs the service can be opened while it is
                // down.
                toolStripMenuItemOptions.Visible = false;
                toolStripMenuItemRule.Visible = false;
                toolStripMenuItemQueue.Visible = false;

                labelTitle.Text = Properties.RMResource.ResourceManager.GetString("frmRuleDefinition_RMIsConnected_Rule_Machine_Plug_In_Error");
                labelTitleDescription.Text = Properties.RMResource.ResourceManager.GetString("frmRuleDefinition_RMIsConnected_Rule_Machine_Not_linked");

                panelQueueContent.Visible = false;
                panelSettingsContent.Visible = false;
                panelWizardContent.Visible = false;
                panelRuleMachineSettings.Visible = true;
            }
            return RMVersion;
        }

        /// <summary>
        /// Displays the queue content.
        /// </summary>
        private void ShowQueueContent()
        {
            // UpdateOldRule calls the service, so it is skipped when no version was ever obtained.
            if (!string.IsNullOrEmpty(m_RMVersion))
            {
                UpdateOldRule();
            }

            // Must follow UpdateOldRule, because this drops m_rule and the pending edit would be
            // lost.
            ResetValues();

            // Docking would override the manual bounds set below.
            panelQueueContent.Dock = DockStyle.None;

            panelQueueContent.Top = panelTitle.Height + mstWizard.Height;
            // Parent height minus title, menu strip and a 45-pixel margin. For example 600 - 80 -
            // 24 - 45 = 451.
            panelQueueContent.Height = panelQueueContent.Parent.Height - panelTitle.Height - mstWizard.Height - 45;
            panelQueueContent.Left = 15;
            // A parent 800 wide gives 755; with Left at 15 that leaves 30 on the right.
            panelQueueContent.Width = panelQueueContent.Parent.Width - 45;
            // The panel is laid out once here and then grows with the form.
            panelQueueContent.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom);
            panelQueueContent.Visible = true;
            panelQueueContent.BringToFront();

            labelTitle.Text = Properties.RMResource.ResourceManager.GetString("frmRuleDefinition_ShowQueueContent_Processing_Queue");
            labelTitleDescription.Text = Properties.RMResource.ResourceManager.GetString("frmRuleDefinition_ShowQueueContent_Processing_Queue_Description");

            panelWizardContent.Visible = false;
            panelSettingsContent.Visible = false;
            panelRuleMachineSettings.Visible = false;
            UpdateQueueList();
        }

        /// <summary>
        /// Resets the values.
        /// </summary>
        private void ResetValues()
        {
            m_posdef = null;
            m_rule = null;
            m_ruleList.Clear();
            m_rulePos = null;
            // The wizard starts again at its first step.
            m_wizardStep = 1;
        }

        /// <summary>
        /// Handles the Click event of the toolStripMenuItemRule control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void toolStripMenuItemRule_Click(object sender, EventArgs e)
        {
            ShowRuleWizard();
        }

        /// <summary>
        /// Shows the rule wizard.
        /// </summary>
        private void ShowRuleWizard()
        {
            // Unlike the other screens, no ResetValues here, so the wizard resumes at
            // m_wizardStep.
            UpdateOldRule();

            panelWizardContent.Dock = DockStyle.None;

            panelWizardContent.Top = panelTitle.Height + mstWizard.Height;
            panelWizardContent.Height = panelWizardContent.Parent.Height - panelTitle.Height - mstWizard.Height - 45;
            panelWizardContent.Left = 15;
            panelWizardContent.Width = panelWizardContent.Parent.Width - 45;
            panelWizardContent.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom);
            panelWizardContent.Visible = true;
            panelWizardContent.BringToFront();

            panelWizardMain.Visible = true;
            panelWizardMain.BringToFront();

            panelWizardPane0.Dock = DockStyle.Fill;
            panelWizardPane1.Dock = DockStyle.Fill;
            panelWizardPane2.Dock = DockStyle.Fill;
            panelWizardPane3.Dock = DockStyle.Fill;

            labelTitle.Text = Properties.RMResource.ResourceManager.GetString("frmRuleDefinition_ShowRuleWizard_Rule_Wizard");
            labelTitleDescription.Text = Properties.RMResource.ResourceManager.GetString("frmRuleDefinition_ShowRuleWizard_Rule_Wizard__description");

            panelSettingsContent.Visible = false;
            panelQueueContent.Visible = false;
            panelRuleMachineSettings.Visible = false;

            // The combos hold boxed enum values, which allows the cast back to the enum on save.
            comboBoxPriority.DataSource = Enum.GetValues(typeof(RMPriority));
            comboBoxRepetition.DataSource = Enum.GetValues(typeof(Repetition));

            SwitchWizardPane(m_wizardStep);
        }

        /// <summary>
        /// Updates the old rule.
        /// </summary>
        private void UpdateOldRule()
        {
            if (m_ruleEdited && m_rule != null)
            {
                // The open position is written back first, so edits still in the grids reach
                // m_rule before the rule is saved.
                if (m_rulePos != null && m_rule.RulePositions.Count > 0)
                {
                    SaveRulePosition(true);
                }
                m_rule.Name = textBoxRuleID.Text;
                // With no selection the rule keeps its previous repetition.
                if (comboBoxRepetition.SelectedItem != null)
                {
                    m_rule.Repetition = (Repetition)comboBoxRepetition.SelectedItem;
                }
                // Every save puts the rule back into state created.
                m_rule.State = ProcessState.created;
                using (var srv = new RuleMachineInterfaceClient())
                {
                    // A rule with no positions is never sent to the service. The reload below then
                    // drops it from m_ruleList, so a new rule survives only once it holds a
                    // position.
                    if (m_rule.RulePositions.Count > 0)
                    {
                        srv.SaveDefaultRule(m_rule);
                    }

                    // Replaces the list with fresh objects from the service, sorted by name.
                    // m_rule then no longer refers to any element of m_ruleList, so callers look
                    // the rule up again.
                    m_ruleList = srv.GetDefaultRules().OrderBy(r => r.Name).ToList();
                }
                // Cleared only after the service calls return. If one throws, the flag stays set
                // and the next call tries the save again.
                m_ruleEdited = false;
            }
        }

        /// <summary>
        /// Handles the Click event of the toolStripMenuItemRuleSettings control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void toolStripMenuItemRuleSettings_Click(object sender, EventArgs e)
        {
            ShowDefaultSettings();
        }

        /// <summary>
        /// Shows the default settings.
        /// </summary>
        private void ShowDefaultSettings()
        {
            ResetValues();
            // ResetValues only emptied the list; it is replaced by the service list below.
            m_ruleList = null;

            using (var srv = new RuleMachineInterfaceClient())
            {
                m_ruleList = srv.GetDefaultRules().OrderBy(r => r.Name).ToList();
            }

            UpdateRuleList();
            FillPredefinedPositionList();

            panelSettingsContent.Dock = DockStyle.None;

            panelSettingsContent.Top = panelTitle.Height + mstWizard.Height;
            panelSettingsContent.Height = panelSettingsContent.Parent.Height - panelTitle.Height - mstWizard.Height - 45;
            panelSettingsContent.Left = 15;
            panelSettingsContent.Width = panelSettingsContent.Parent.Width - 45;
            panelSettingsContent.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom);
            panelSettingsContent.Visible = true;
            panelSettingsContent.BringToFront();

            labelTitle.Text = Properties.RMResource.ResourceManager.GetString("frmRuleDefinition_Default_Settings"); ;
            labelTitleDescription.Text = Properties.RMResource.ResourceManager.GetString("frmRuleDefinition_Default_Settings_description"); 

            panelWizardContent.Visible = false;
            panelQueueContent.Visible = false;
            panelRuleMachineSettings.Visible = false;
        }

        /// <summary>
        /// Handles the Click event of the btnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Handles the Click event of the toolStripMenuItemExit control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void toolStripMenuItemExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Handles the Click event of the lblStep1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void lblStep1_Click(object sender, EventArgs e)
        {
            m_wizardStep = 1;
            SwitchWizardPane(m_wizardStep);
        }

        /// <summary>
        /// Handles the Click event of the lblStep2 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void lblStep2_Click(object sender, EventArgs e)
        {
            m_wizardStep = 2;
            SwitchWizardPane(m_wizardStep);
        }

        /// <summary>
        /// Handles the Click event of the lblStep3 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void lblStep3_Click(object sender, EventArgs e)
        {
            m_wizardStep = 3;
            SwitchWizardPane(m_wizardStep);
        }

        /// <summary>
        /// Rules the select.
        /// </summary>
        /// <param name="r">The rule.</param>
        /// <returns></returns>
        private bool RuleSelect(Rule r)
        {
            // False when nothing is selected. Matches on the string form of InternalID against the
            // first column.
            return (listViewRules.SelectedItems.Count > 0 && r.InternalID.ToString() == listViewRules.SelectedItems[0].SubItems[0].Text);
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the listViewRules control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void listViewRules_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndexChanged also fires when the selection is cleared; nothing is done then.
            if (listViewRules.SelectedItems.Count > 0)
            {
                // The previous rule is saved before m_rule is replaced.
                UpdateOldRule();
                if (listViewRules.SelectedItems.Count > 0)
                {
                    // Marked as edited as soon as it is selected, so leaving it always saves it
                    // back.
                    m_ruleEdited = true;
                    // m_ruleList was just reloaded by UpdateOldRule, so the lookup returns the
                    // fresh object. The result is null when the selected ID is not in the list.
                    m_rule = m_ruleList.Where(r => RuleSelect(r)).FirstOrDefault();
                    if (m_rule != null)
                    {
                        // Cleared on every selection, so a default rule is saved with empty owner
                        // and workstation.
                        m_rule.OwnerID = string.Empty;
                        m_rule.WorkstationID = string.Empty;
                        m_rulePos = null;
                        if (m_rule.RulePositions.Count > 0)
                        {
                            m_rulePos = m_rule.RulePositions.First();
                            ShowRulePosition();
                        }
                        UpdateRule();
                        UpdatePositionList();
                    }
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the buttonNewRule control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonNewRule_Click(object sender, EventArgs e)
        {
            m_RMVersion = RMIsConnected();
            if (!string.IsNullOrEmpty(m_RMVersion))
            {
                var index = -1;
                // Forces the currently shown rule to be saved, whatever the flag held before.
                m_ruleEdited = true;
                UpdateOldRule();
                // Set again because UpdateOldRule cleared it. The new rule then counts as edited
                // and is saved when the user leaves it.
                m_ruleEdited = true;
                using (var srv = new RuleMachineInterfaceClient())
                {
                    m_rule = srv.GetNewRule(string.Empty);
                }
                // The UTC timestamp suffix in " (yyyy-MM-dd HH:mm:ss)" form keeps names apart,
                // unless two rules are created within the same second.
                m_rule.Name = Properties.RMResource.ResourceManager.GetString("frmRuleDefinition_buttonNewRule_Click_New_Rule") + DateTime.UtcNow.ToString(" (yyyy-MM-dd HH:mm:ss)"); ;
                m_rule.OwnerID = string.Empty;
                m_rule.WorkstationID = string.Empty;
                // Added only to the local list. The service sees it first when UpdateOldRule saves
                // it with at least one position.
                m_ruleList.Add(m_rule);
                m_rulePos = null;
                ShowRulePosition();
                UpdateRule();
                UpdatePositionList();
                UpdateRuleList();
                ShowPositionDefinition(null);
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the listViewSelectRules control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void listViewSelectRules_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listViewSelectRules.SelectedItems.Count > 0)
            {
                m_rule = m_ruleList.Where(r => r.InternalID.ToString() == listViewSelectRules.SelectedItems[0].SubItems[0].Text).FirstOrDefault();
                if (m_rule != null)
                {
                    comboBoxPriority.SelectedItem = m_rule.Priority;
                    comboBoxRepetition.SelectedItem = m_rule.Repetition;
                    btnNext.Enabled = true;
                    lblStep2.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Handles the DragDrop event of the listViewSelectedRulePositions control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DragEventArgs"/> instance containing the event data.</param>
        private void listViewSelectedRulePositions_DragDrop(object sender, DragEventArgs e)
        {
            m_RMVersion = RMIsConnected();
            if (!string.IsNullOrEmpty(m_RMVersion))
            {
                using (var srv = new RuleMachineInterfaceClient())
                {
                    // The first column of the dragged item holds the position definition ID.
                    m_posdef = srv.GetDefaultPosition(((ListViewItem)e.Data.GetData(typeof(ListViewItem))).SubItems[0].Text);
                    m_rulePos = srv.GetNewRulePosition(m_posdef);
                    // Every new position starts with one execute condition, DEC_ID equal to
                    // DEFAULT joined with "and". The button handler adds the same condition, so
                    // keep the two in step.
                    m_rulePos.ExecuteConditions.Add(new RMCondition() { Conjunction = Conjunction.and, Field = "DEC_ID", Condition = Condition.eq, Value = "DEFAULT" });
                }
                // Appended at the end; list order is the order of the steps in the rule.
                m_rule.RulePositions.Add(m_rulePos);
                ShowRulePosition();
                UpdateSelectedPositionList();
            }
        }

        /// <summary>
        /// Handles the DragEnter event of the listViewSelectedRulePositions control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DragEventArgs"/> instance containing the event data.</param>
        private void listViewSelectedRulePositions_DragEnter(object sender, DragEventArgs e)
        {
            // Drops are refused (Effect stays None) when no rule is loaded, because DragDrop
            // appends to m_rule.
            if (m_rule != null)
            {
                if (e.Data.GetDataPresent(typeof(ListViewItem)))
                {
                    e.Effect = DragDropEffects.Copy;
                }
            }
        }

        /// <summary>
        /// Handles the ItemDrag event of the listViewAvailableRulePositions control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.ItemDragEventArgs"/> instance containing the event data.</param>
        private void listViewAvailableRulePositions_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // The ListViewItem itself is the drag data; DragEnter and DragDrop read it back by
            // that type.
            DoDragDrop(e.Item, DragDropEffects.Copy);
        }

        /// <summary>
        /// Handles the Click event of the buttonRemoveSelectedRulePosition control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonRemoveSelectedRulePosition_Click(object sender, EventArgs e)
        {
            // Step 3 is disabled first and re-enabled below only if positions remain, so a rule
            // without positions cannot move on.
            btnNext.Enabled = false;
            lblStep3.Enabled = false;
            if (listViewSelectedRulePositions.SelectedItems.Count > 0)
            {
                // The first column holds the position's InternalID as a GUID string; Guid.Parse
                // throws on anything else.
                var positionID = Guid.Parse(listViewSelectedRulePositions.SelectedItems[0].SubItems[0].Text);
                // First throws when no position has that ID.
                m_rule.RulePositions.Remove(m_rule.RulePositions.Where(p => p.InternalID == positionID).First());
                m_rulePos = null;
                if (m_rule.RulePositions.Count > 0)
                {
                    m_rulePos = m_rule.RulePositions.First();
                    ShowRulePosition();
                }
                UpdateSelectedPositionList();
            }
            if (m_rule.RulePositions.Count > 0)
            {
                btnNext.Enabled = true;
                lblStep3.Enabled = true;
            }
        }

        /// <summary>
        /// Handles the Click event of the buttonSelectedRulePositionUp control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonSelectedRulePositionUp_Click(object sender, EventArgs e)
        {
            if (listViewSelectedRulePositions.SelectedItems.Count > 0)
            {
                var rulePositionID = Guid.Parse(listViewSelectedRulePositions.SelectedItems[0].SubItems[0].Text);
                var i = m_rule.RulePositions.FindIndex(r => r.InternalID == rulePositionID);
                // The first position cannot move up.
                if (i > 0)
                {
                    RulePosition tmp = m_rule.RulePositions[i];
                    m_rule.RulePositions.RemoveAt(i);
                    m_rule.RulePositions.Insert(i - 1, tmp);
                    UpdateSelectedPositionList();
                    // Items are found by key, so each list item's key must be its InternalID
                    // string. First throws if none matches.
                    listViewSelectedRulePositions.Items.Find(tmp.InternalID.ToString(), true).First().Selected = true;
                    listViewSelectedRulePositions.Focus();
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the buttonSelectedRulePositionDown control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonSelectedRulePositionDown_Click(object sender, EventArgs e)
        {
            if (listViewSelectedRulePositions.SelectedItems.Count > 0)
            {
                var rulePositionID = Guid.Parse(listViewSelectedRulePositions.SelectedItems[0].SubItems[0].Text);
                var i = m_rule.RulePositions.FindIndex(r => r.InternalID == rulePositionID);
                // The last position cannot move down.
                if (i < m_rule.RulePositions.Count - 1)
                {
                    RulePosition tmp = m_rule.RulePositions[i];
                    m_rule.RulePositions.RemoveAt(i);
                    m_rule.RulePositions.Insert(i + 1, tmp);
                    UpdateSelectedPositionList();
                    listViewSelectedRulePositions.Items.Find(tmp.InternalID.ToString(), true).First().Selected = true;
                    listViewSelectedRulePositions.Focus();
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the buttonAddToSelectedRulePositions control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonAddToSelectedRulePositions_Click(object sender, EventArgs e)
        {
            m_RMVersion = RMIsConnected();
            if (!string.IsNullOrEmpty(m_RMVersion))
            {
                if (listViewAvailableRulePositions.SelectedItems.Count > 0)
                {
                    using (var srv = new RuleMachineInterfaceClient())
                    {
                        m_posdef = srv.GetDefaultPosition(listViewAvailableRulePositions.SelectedItems[0].SubItems[0].Text);
                        m_rulePos = srv.GetNewRulePosition(m_posdef);
                        // Same starting condition as a dropped position; keep in step with the
                        // drag-drop handler.
                        m_rulePos.ExecuteConditions.Add(new RMCondition() { Conjunction = Conjunction.and, Field = "DEC_ID", Condition = Condition.eq, Value = "DEFAULT" });
                    }
                    m_rule.RulePositions.Add(m_rulePos);
                    ShowRulePosition();
                    UpdateSelectedPositionList();
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the buttonCreatePositionDefinition control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonCreatePositionDefinition_Click(object sender, EventArgs e)
        {
            m_RMVersion = RMIsConnected();
            if (!string.IsNullOrEmpty(m_RMVersion))
            {
                var posdef = new PositionDefinition();
                if (listViewPredifinedRulePositions.SelectedItems.Count > 0)
                {
                    using (var srv = new RuleMachineInterfaceClient())
                    {
                        posdef = srv.GetDefaultPosition(listViewPredifinedRulePositions.SelectedItems[0].SubItems[0].Text);
                    }
                }
                // The definition of the open position takes precedence over the list selection.
                if (m_rulePos != null && m_rulePos.PositionDefinition != null)
                {
                    posdef = m_rulePos.PositionDefinition;
                }

                // Skipped when the ID is null or empty, as for a new PositionDefinition with no
                // selection and no open position.
                if (!string.IsNullOrEmpty(posdef.ID))
                {
                    posdef = SavePositionDefinition(posdef);
                    // ID and name come from the text boxes after SavePositionDefinition has run.
                    posdef.ID = textBoxRPID.Text;
                    posdef.Name = textBoxRPName.Text;
                    using (var srv = new RuleMachineInterfaceClient())
                    {
                        srv.SaveDefaultPosition(posdef);
                    }
                }
                if (m_rulePos != null && m_rulePos.PositionDefinition != null)
                {
                    using (var srv = new RuleMachineInterfaceClient())
                    {
                        m_posdef = srv.GetDefaultPosition(posdef.ID);
                    }
                    m_rulePos.PositionDefinition = m_posdef;
                    ShowRulePosition();
                }
                FillPredefinedPositionList();
            }
        }

        /// <summary>
        /// Saves the rule position.
        /// </summary>
        /// <param name="updateList">if set to <c>true</c> [update list].</param>
        private void SaveRulePosition(bool updateList = true)
        {
            m_RMVersion = RMIsConnected();
            if (!string.IsNullOrEmpty(m_RMVersion))
            {
                if (dataGridRPCondParam.DataSource != null)
                {
                    m_rulePos.State = ProcessState.created;
                    // Unchecked keeps the position in state created; checked marks it disabled.
                    if (checkBoxDisableRP.Checked)
                    {
                        m_rulePos.State = ProcessState.disabled;
                    }
                    // The grid must be bound to a BindingList<RMCondition>, or the cast throws.
                    // ToList copies the rows, so later grid edits do not reach the position until
                    // the next save.
                    m_rulePos.ExecuteConditions = ((System.ComponentModel.BindingList<RMCondition>)dataGridRPExecConditions.DataSource).ToList();
                    m_rulePos.PositionDefinition = SavePositionDefinition(m_rulePos.PositionDefinition);
                    if (updateList)
                    {
                        UpdatePositionList();
                    }
                }
            }
        }
    }
}
