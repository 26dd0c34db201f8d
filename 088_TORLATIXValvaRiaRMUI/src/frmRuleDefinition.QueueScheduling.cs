/*
 * Handles the queue controls of the rule definition form. Enabling or disabling the queue sends
 * the requested state, reads the actual state back into m_QueueState, and shows whichever of the
 * two buttons fits that read-back state. Rescheduling needs a connected rule machine and a
 * selected queue row. It loads that queued rule and marks it done unless it is processing. If a
 * default rule has the same name, it takes the queued rule's place, and the wizard then opens at
 * step 3.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.RM.UI.PRuleMachine;
using System.Windows.Forms;
using System.Security.Principal;

namespace TORLATIX.ValvaRia.RM.UI
{
    public partial class frmRuleDefinition : Form
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void buttonEnableQueue_Click(object sender, EventArgs e)
        {
            RMSetQueueState(true);
            // Visibility follows the state read back, not the one requested, so if enabling fails
            // the enable button stays visible.
            m_QueueState = RMGetQueueState();
            if (m_QueueState == true)
            {
                this.buttonEnableQueue.Visible = false;
                this.buttonDisableQueue.Visible = true;
            }
            else
            {
                this.buttonEnableQueue.Visible = true;
                this.buttonDisableQueue.Visible = false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void buttonDisableQueue_Click(object sender, EventArgs e)
        {
            RMSetQueueState(false);
            // Same read-back as in the enable handler, so a failed disable leaves the disable
            // button showing.
            m_QueueState = RMGetQueueState();
            if (m_QueueState == true)
            {
                this.buttonEnableQueue.Visible = false;
                this.buttonDisableQueue.Visible = true;
            }
            else
            {
                this.buttonEnableQueue.Visible = true;
                this.buttonDisableQueue.Visible = false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void buttonQueueReschedule_Click(object sender, EventArgs e)
        {
            m_RMVersion = RMIsConnected();
            // An empty or null version string means no connection, and the click then does
            // nothing.
            if (!string.IsNullOrEmpty(m_RMVersion))
            { // Rulemachine is conected
                if (this.listViewQueue.SelectedItems.Count > 0)
                {
                    // The panels are switched before the lookup, so a missing rule has to switch
                    // them back through ShowQueueContent.
                    this.panelWizardContent.Visible = true;
                    this.panelQueueContent.Visible = false;
                    using (RuleMachineInterfaceClient client= new RuleMachineInterfaceClient())
                    {
                        // The first column must hold a GUID, or Guid.Parse throws and the
                        // exception leaves the handler.
                        m_rule = client.GetQueuedRule(Guid.Parse(this.listViewQueue.SelectedItems[0].SubItems[0].Text));
                        if (m_rule == null)
                        {
                            ShowQueueContent();
                            return;
                        }
                        if (m_rule.State != ProcessState.processing)
                        {
                            client.SetRuleState(m_rule.InternalID, ProcessState.done);
                        }

                        var rules = client.GetDefaultRules();
                        // The sorted list replaces m_ruleList before the wizard uses it.
                        m_ruleList = rules.OrderBy(r => r.Name).ToList();
                    }
                    if (m_rule.State != ProcessState.processing)
                    {
                        // For example, a waiting queued rule named X that matches a default X is
                        // removed, and m_rule becomes the default X. Without a match, the queued
                        // rule, now marked done, is kept and edited.
                        var defaultRule = m_ruleList?.FirstOrDefault(_ => _.Name == m_rule.Name);
                        if (defaultRule != null)
                        {
                            // The queued rule is removed only when a default rule of the same name
                            // replaces it.
                            using (RuleMachineInterfaceClient client = new RuleMachineInterfaceClient())
                            {
                                client.RemoveRule(m_rule.InternalID);
                            }
                            m_rule = defaultRule;
                        }
                        // Step 3 skips the earlier wizard steps for a rule that already exists.
                        m_wizardStep = 3;
                        ShowRuleWizard();
                    }
                    else
                    {
                        MessageBox.Show(Translation.FromFile("RuleDefinition.MB.ResturesRulesNotDeleteWhileRunning", 2046));
                    }
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Only on an explicit dispose are the designer's components released, while the base
            // form is disposed in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
