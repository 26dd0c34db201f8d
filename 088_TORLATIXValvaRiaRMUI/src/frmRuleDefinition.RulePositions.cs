/*
 * Handles the rule positions of the rule definition form, along with XML import and export of the
 * rule list, the step wizard and the log and queue switches of the rule machine service. Every
 * service call in this code opens its own RuleMachineInterfaceClient inside a using block. The
 * handlers share the fields m_rule, m_rulePos, m_ruleList, m_posdef and m_wizardStep. Before the
 * current position is replaced, SaveRulePosition is called so that edits to the outgoing position
 * are stored. ShowRulePosition fills the conditions grid and passes the position's definition to
 * ShowPositionDefinition, which fills the method and parameter fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using TORLATIX.ValvaRia.RM.UI.PRuleMachine;

namespace TORLATIX.ValvaRia.RM.UI
{
	public partial class frmRuleDefinition : Form				
	{
		/// <summary>
		/// Builds a new predefined position template from the service default and stores it on the
		/// service. It refreshes the predefined list but does not attach the template to the
		/// current rule.
		/// </summary>
		private void buttonNewRulePosition_Click(object sender, EventArgs e)
		{


			// Stores pending edits of the position on screen before m_posdef is replaced. The call
			// only happens when both a rule and a position are current.
			if (m_rule != null && m_rulePos != null)
			{
				SaveRulePosition(true);
			}

			using (RuleMachineInterfaceClient c = new RuleMachineInterfaceClient())
			{
				// The service's default position is the starting template; its method list is
				// cleared and rebuilt below, so only its other properties are kept.
				m_posdef = c.GetDefaultPosition(string.Empty);
			}
			#region intial default parameter
			// These three entries (state created, log level, empty retry count) are serialized
			// separately into each of the three methods, so each method starts with an identical
			// parameter list.
			RMParameter inputpar = new RMParameter();
			inputpar.Entry = new List<RMParameterEntry>();
			RMParameterEntry e1 = new RMParameterEntry()
			{
				EntryName = "PositionState",
				EntryValue = ProcessState.created.ToString()
			};
			inputpar.Entry.Add(e1);
			e1 = new RMParameterEntry()
			{
				EntryName = "ProcessLogLevel",
				EntryValue = "5001"
			};
			inputpar.Entry.Add(e1);
			e1 = new RMParameterEntry()
			{
				EntryName = "RetryCount",
				EntryValue = String.Empty
			};
			inputpar.Entry.Add(e1);
			#endregion

			// The methods are added in condition, execution, result order. ShowPositionDefinition
			// reads RMMethods[0], [1] and [2] by index and relies on this order.
			m_posdef.RMMethods.Clear();
			RMMethod condm = new RMMethod()
			{
				MethodType = RMMethodType.CheckCondition,
				MethodParameter = XmlTools.ToXml<List<RMParameterEntry>>(inputpar.Entry)
			};
			RMMethod executem = new RMMethod()
			{
				MethodType = RMMethodType.Execution,
				MethodParameter = XmlTools.ToXml<List<RMParameterEntry>>(inputpar.Entry)
			};
			RMMethod resultm = new RMMethod()
			{
				MethodType = RMMethodType.CheckResult,
				MethodParameter = XmlTools.ToXml<List<RMParameterEntry>>(inputpar.Entry)
			};
			m_posdef.RMMethods.Add(condm);
			m_posdef.RMMethods.Add(executem);
			m_posdef.RMMethods.Add(resultm);

			// The ID is the current UTC time formatted to whole seconds, and the name is
			// "Position_" followed by that same string.
			m_posdef.ID = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss");
			m_posdef.Name = "Position_" + m_posdef.ID;
			using (RuleMachineInterfaceClient c = new RuleMachineInterfaceClient())
			{
				c.SaveDefaultPosition(m_posdef);
			}
			// Reloads the predefined list so that the saved template appears in it.
			FillPredefinedPositionList();
		}

		/// <summary>
		/// Writes the whole m_ruleList as one XML document to a file the user picks. The dialog
		/// opens in the working directory and proposes RuleDefinition.xml.
		/// </summary>
		private void buttonSaveRuleDefinitions_Click(object sender, EventArgs e)
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog()
			{
				InitialDirectory = Directory.GetCurrentDirectory()
			};
			saveFileDialog.FileName = "RuleDefinition.xml";
			// Any dialog result other than Cancel continues, provided a file name is set.
			if (!saveFileDialog.ShowDialog().Equals(DialogResult.Cancel))
			{
				if (!String.IsNullOrEmpty(saveFileDialog.FileName))
				{
					File.WriteAllText(saveFileDialog.FileName, XmlTools.ToXml<List<Rule>>(m_ruleList));
				}
			}
		}

		/// <summary>
		/// Replaces m_ruleList with the rules read from an XML file, sends them to the service as
		/// the default rules, and then rebuilds the rule list view.
		/// </summary>
		private void buttonReadRuleDefinitions_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog()
			{
				InitialDirectory = Directory.GetCurrentDirectory()
			};
			if (!openFileDialog.ShowDialog().Equals(DialogResult.Cancel))
			{
				if (!String.IsNullOrEmpty(openFileDialog.FileName))
				{
					// If deserialization yields null, the list is reset to an empty one further
					// down, so later code can read Count safely. In that case nothing is sent to
					// the service.
					m_ruleList = XmlTools.ToObject<List<Rule>>(File.ReadAllText(openFileDialog.FileName));
					if (m_ruleList != null)
					{
						using (RuleMachineInterfaceClient c = new RuleMachineInterfaceClient())
						{
							c.SaveDefaultRules(m_ruleList);
						}
						// An imported file without rules leaves no current rule.
						m_rule = m_ruleList.FirstOrDefault();
						// Marks the rule as edited after the import; m_rule is null here when the
						// file held an empty list.
						m_ruleEdited = true;
					}
					else
					{
						m_ruleList = new List<Rule>();
					}
					UpdateRuleList();
				}
			}
		}
	
		/// <summary>
		/// Deletes the current rule locally and on the service, then selects the first remaining
		/// rule and its first position, if any. Afterwards the position, position list and rule
		/// list views are refreshed.
		/// </summary>
		private void buttonRemoveRuleDefinition_Click(object sender, EventArgs e)
		{
			int newIndx = -1;
			if (m_rule != null)
			{
				// Matching is by InternalID, so every list entry carrying that ID is removed, not
				// only the object held in m_rule.
				m_ruleList.RemoveAll(rr => rr.InternalID == m_rule.InternalID);

				using (RuleMachineInterfaceClient c = new RuleMachineInterfaceClient())
				{
					c.RemoveDefaultRule(m_rule);
				}
			}
			// Both fields are cleared first, so with an empty list the form ends up showing no
			// rule and no position.
			m_rule = null;
			m_rulePos = null;
			if (m_ruleList.Count > 0)
			{
				m_ruleEdited = true;
				m_rule = m_ruleList.First();
				m_rulePos = null;
				if (m_rule.RulePositions.Count > 0)
				{
					m_rulePos = m_rule.RulePositions.First();
				}
				ListViewItem firstItem = listViewRules.Items.Cast<ListViewItem>().ToList().FindAll(lvr => lvr.SubItems[0].Text.Equals(m_rule.InternalID.ToString())).FirstOrDefault();
				if (firstItem != null)
					newIndx = firstItem.Index;

				UpdateRule();
			}
			// With m_rulePos null, ShowRulePosition only empties the conditions grid.
			ShowRulePosition();
			UpdatePositionList();
			UpdateRuleList();
		}

		/// <summary>
		/// Switching the selected position first saves the outgoing one with
		/// SaveRulePosition(false) and then loads the newly selected one. Nothing happens while no
		/// rule is current or no row is selected.
		/// </summary>
		private void listViewRulePositions_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_rule != null)
			{
				if (listViewRulePositions.SelectedItems.Count > 0)
				{
					int selectedIndex = listViewRulePositions.SelectedItems[0].Index;
					// The hidden first column holds the position's InternalID as text; Guid.Parse
					// throws if it is not a Guid.
					System.Guid rulePositionID = Guid.Parse(this.listViewRulePositions.SelectedItems[0].SubItems[0].Text);
					if (m_rulePos != null)
					{
						SaveRulePosition(false);
					}
					// If no position of the current rule has that ID, m_rulePos becomes null and
					// only the conditions grid is cleared.
					m_rulePos = this.m_rule.RulePositions.Where(rp => rp.InternalID.Equals(rulePositionID)).FirstOrDefault();
					ShowRulePosition();
					SetReadonly(tabControlPositionSettings, false);
				}
			}
		}


		#region private functions
		/// <summary>
		/// Requires m_rule to be non-null. An unset ExecutingTime (MinValue or earlier) is replaced
		/// by the current UTC time. The time is stored in UTC and shown in local time in both
		/// pickers.
		/// </summary>
		void UpdateRule()
		{
			if (this.m_rule.ExecutingTime <= DateTime.MinValue)
			{
				this.m_rule.ExecutingTime = DateTime.UtcNow;
			}
			this.textBoxRuleID.Text = m_rule.Name;
			this.textBoxOwnerID.Text = m_rule.OwnerID;
			this.textBoxWorkStationID.Text = m_rule.WorkstationID;
			this.dateTimePickerExecutionDate.Value = m_rule.ExecutingTime.ToLocalTime();
			this.dateTimePickerExecutionTime.Value = m_rule.ExecutingTime.ToLocalTime();
			this.textBoxPreviousRuleID.Text = m_rule.PreviousRuleID.ToString();
		}

		void ShowRulePosition()
		{
			// The grid is cleared first, so it stays empty when no position is current.
			this.dataGridRPExecConditions.DataSource = null;
			if (m_rulePos != null)
			{
				ShowPositionDefinition(m_rulePos.PositionDefinition);
				// ToList copies the conditions into a new list, so rows added or removed in the
				// grid change that list and not m_rulePos.ExecuteConditions.
				var binding = new BindingList<RMCondition>
				(
					m_rulePos.ExecuteConditions.Select(x => x).ToList()
				);

				this.dataGridRPExecConditions.DataSource = binding;
				// These column names must exist among the grid's generated columns. A missing name
				// returns null from the indexer, and setting DisplayIndex on it then throws.
				this.dataGridRPExecConditions.Columns["Field"].DisplayIndex = 0;
				this.dataGridRPExecConditions.Columns["Conjunction"].DisplayIndex = 1;
				this.dataGridRPExecConditions.Columns["Condition"].DisplayIndex = 2;
				this.dataGridRPExecConditions.Columns["Value"].DisplayIndex = 3;

				// The first pass fits the displayed cells and the second widens columns to fit
				// their headers.
				this.dataGridRPExecConditions.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
				this.dataGridRPExecConditions.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.ColumnHeader);

				// This is set after ShowPositionDefinition, which resets the checkbox to false.
				this.checkBoxDisableRP.Checked = m_rulePos.State == ProcessState.disabled;
			}
		}

		/// <summary>
		/// shows the methods of the RulePosition
		/// </summary>
		/// <param name="ret">the PositionDefinition, should the methods displayed for</param>
		void ShowPositionDefinition(PositionDefinition ret)
		{
			// Every field is blanked first, so a null definition leaves an empty form and no
			// values from a previous position remain.
			this.labelRPID.Text = string.Empty;
			this.labelRPName.Text = string.Empty;
			this.textBoxRPID.Text = string.Empty;
			this.textBoxRPName.Text = string.Empty;
			this.checkBoxDisableRP.Checked = false;

			this.textBoxRPGuiPath.Text = string.Empty;
			this.textBoxRPGuiClass.Text = string.Empty;

			this.textBoxRPCondNameSpace.Text = string.Empty;
			this.textBoxRPCondDllName.Text = string.Empty;
			this.checkBoxRPCondActive.Checked = false;

			this.textBoxRPExecNameSpace.Text = string.Empty;
			this.textBoxRPExecDllName.Text = string.Empty;

			this.textBoxRPResultNameSpace.Text = string.Empty;
			this.textBoxRPResultDllName.Text = string.Empty;
			this.checkBoxRPResultActive.Checked = false;

			this.dataGridRPCondParam.DataSource = null;
			this.dataGridRPExecParam.DataSource = null;
			this.dataGridRPResultParam.DataSource = null;

			if (ret != null)
			{
				this.textBoxRPID.Text = ret.ID;
				this.textBoxRPName.Text = ret.Name;

				this.labelRPID.Text = ret.ID;
				this.labelRPName.Text = ret.Name;

				// Index access needs at least three methods, in condition, execution, result
				// order; fewer throws ArgumentOutOfRangeException. The parameter grids below look
				// methods up by MethodType instead.
				this.textBoxRPCondNameSpace.Text = ret.RMMethods[0].ClassName;
				this.textBoxRPCondDllName.Text = ret.RMMethods[0].LibraryName;
				this.checkBoxRPCondActive.Checked = ret.RMMethods[0].MethodActive;
				this.textBoxRPCondMethodName.Text = ret.RMMethods[0].MethodName;

				this.textBoxRPExecNameSpace.Text = ret.RMMethods[1].ClassName;
				this.textBoxRPExecDllName.Text = ret.RMMethods[1].LibraryName;
				this.textBoxRPExecMethodName.Text = ret.RMMethods[1].MethodName;

				this.textBoxRPResultNameSpace.Text = ret.RMMethods[2].ClassName;
				this.textBoxRPResultDllName.Text = ret.RMMethods[2].LibraryName;
				this.checkBoxRPResultActive.Checked = ret.RMMethods[2].MethodActive;
				this.textBoxRPResultMethodName.Text = ret.RMMethods[2].MethodName;

				// Each grid gets its own BindingSource. When no method of the matching type
				// exists, the grid is bound to an empty source rather than left unbound.
				BindingSource bindingSource1 = new System.Windows.Forms.BindingSource();
				RMMethod m = ret.RMMethods.Where(rm => rm.MethodType == RMMethodType.CheckCondition).FirstOrDefault();
				if (m != null)
					bindingSource1.DataSource = XmlTools.ToObject<List<RMParameterEntry>>(m.MethodParameter);
				this.dataGridRPCondParam.DataSource = bindingSource1;

				BindingSource bindingSource2 = new BindingSource();
				m = ret.RMMethods.Where(rm => rm.MethodType == RMMethodType.Execution).FirstOrDefault();
				if (m != null)
					bindingSource2.DataSource = XmlTools.ToObject<List<RMParameterEntry>>(m.MethodParameter);
				this.dataGridRPExecParam.DataSource = bindingSource2;

				BindingSource bindingSource3 = new BindingSource();
				m = ret.RMMethods.Where(rm => rm.MethodType == RMMethodType.CheckResult).FirstOrDefault();
				if (m != null)
					bindingSource3.DataSource = XmlTools.ToObject<List<RMParameterEntry>>(m.MethodParameter);
				this.dataGridRPResultParam.DataSource = bindingSource3;

				this.textBoxRPGuiPath.Text = ret.GuiPath;
				this.textBoxRPGuiClass.Text = ret.GuiClass;
			}
		}

		/// <summary>
		/// Resets all step labels to regular style and hides every panel, then shows and fills the
		/// pane for wizardStep. Any value outside 0 to 3 leaves every panel hidden.
		/// </summary>
		void SwitchWizardPane(int wizardStep)
		{
			Font f = this.lblStep1.Font;

			this.lblStep1.Font = new Font(f, FontStyle.Regular);
			this.lblStep2.Font = new Font(f, FontStyle.Regular);
			this.lblStep3.Font = new Font(f, FontStyle.Regular);


			this.panelWizardPane0.Visible = false;
			this.panelWizardPane2.Visible = false;
			this.panelWizardPane1.Visible = false;
			this.panelWizardPane3.Visible = false;

			switch (wizardStep)
			{
				case 0:
					{
						this.labelTitleDescription.Text = "";
						this.panelWizardPane0.Visible = true;
						this.panelWizardPane0.BringToFront();
						this.lblStep1.Enabled = true;
						this.lblStep2.Enabled = false;
						this.lblStep3.Enabled = false;
						break;
					}
				case 1:
					{
						// Select the rule
						ResetValues();
						this.labelTitleDescription.Text = "Wizard: Define rule and rule position";
						this.panelWizardPane1.Visible = true;
						this.panelWizardPane1.BringToFront();
						this.lblStep1.Font = new Font(f, FontStyle.Bold);


						// Rules are fetched from the service, sorted by name, only when the local
						// list is empty; otherwise the list view keeps what it already shows.
						if (this.m_ruleList.Count == 0)
						{
							using (RuleMachineInterfaceClient c = new RuleMachineInterfaceClient())
							{
								this.m_ruleList = c.GetDefaultRules().OrderBy(rule => rule.Name).ToList();
							}

							this.listViewSelectRules.View = System.Windows.Forms.View.Details;
							this.listViewSelectRules.FullRowSelect = true;

							this.listViewSelectRules.Clear();
							this.listViewSelectRules.Columns.Add("ID", 0);
							this.listViewSelectRules.Columns.Add("Name", 300);

							if (this.m_ruleList != null)
							{
								foreach (Rule rule in this.m_ruleList)
								{
									this.listViewSelectRules.Items.Add(new ListViewItem(new string[] { rule.InternalID.ToString(), rule.Name }));
								}
							}
							this.listViewSelectRules.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
							this.listViewSelectRules.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
							// The ID column is set to zero width after auto-resizing, which would
							// otherwise widen it. Its text is still used to match the current
							// rule.
							this.listViewSelectRules.Columns[0].Width = 0;
						}
						// Re-selects the current rule by comparing its InternalID with the hidden
						// first column.
						if (this.m_rule != null)
						{
							this.listViewSelectRules.SelectedItems.Clear();
							foreach (ListViewItem item in listViewSelectRules.Items)
							{
								if (item.SubItems[0].Text.Equals(this.m_rule.InternalID.ToString()))
								{
									item.Selected = true;
								}
							}
							this.listViewSelectRules.Focus();
						}

						// Next is enabled only while a rule is current, and the step 2 label
						// follows that state.
						btnNext.Enabled = m_rule != null;
						this.lblStep1.Enabled = true;
						this.lblStep2.Enabled = btnNext.Enabled;
						this.lblStep3.Enabled = false;
						this.btnBack.Enabled = false;
						this.btnExecute.Visible = false;

						break;
					}
				case 2:
					{
						// Select the position
						this.labelTitleDescription.Text = "Wizard: Define position and parameters";
						this.panelWizardPane2.Visible = true;
						this.panelWizardPane2.BringToFront();
						// m_rule is used here without a null check, so this step needs a current
						// rule.
						this.btnNext.Enabled = m_rule.RulePositions.Count > 0;

						this.btnBack.Enabled = true;
						this.btnExecute.Visible = false;

						this.lblStep1.Enabled = true;
						this.lblStep2.Enabled = true;
						this.lblStep3.Enabled = btnNext.Enabled;

						this.lblStep2.Font = new Font(f, FontStyle.Bold);
						this.labelWizardSelectedRule.Text = m_rule.Name;
						this.listViewAvailableRulePositions.View = System.Windows.Forms.View.Details;
						this.listViewAvailableRulePositions.FullRowSelect = true;

						this.listViewAvailableRulePositions.Clear();
						this.listViewAvailableRulePositions.Columns.Add("ID", 0);
						this.listViewAvailableRulePositions.Columns.Add("Name", 300);
						this.listViewAvailableRulePositions.Columns.Add("Selected", 60);

						List<PositionDefinition> posdeflist;
						using (RuleMachineInterfaceClient c = new RuleMachineInterfaceClient())
						{
							posdeflist = c.GetDefaultPositions();
						}

						if (posdeflist != null)
						{
							foreach (PositionDefinition posdef in posdeflist)
							{
								this.listViewAvailableRulePositions.Items.Add(new ListViewItem(new string[] { posdef.ID, posdef.Name }));
							}
						}
						this.listViewAvailableRulePositions.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
						this.listViewAvailableRulePositions.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
						this.listViewAvailableRulePositions.Columns[0].Width = 0;

						UpdateSelectedPositionList();
						break;
					}
				case 3:
					{
						// Execute
						this.labelTitleDescription.Text = "Wizard: Select first position to start and execute";
						this.panelWizardPane3.Visible = true;
						this.panelWizardPane3.BringToFront();

						btnNext.Enabled = false;
						btnBack.Enabled = true;
						btnExecute.Visible = true;

						lblStep3.Font = new Font(f, FontStyle.Bold);
						this.listViewPositions.View = System.Windows.Forms.View.Details;
						this.listViewPositions.FullRowSelect = true;

						this.listViewPositions.Clear();
						this.listViewPositions.Columns.Add("ID", 0);
						this.listViewPositions.Columns.Add("Name", 200);

						if (this.m_rule != null && this.m_rule.RulePositions != null)
						{
							foreach (RulePosition rp in this.m_rule.RulePositions)
							{
								// The item's Name key is set to the position's InternalID, which
								// allows looking the item up by key.
								var listViewItem = new ListViewItem(new string[] { rp.InternalID.ToString(), rp.PositionDefinition.Name, rp.PositionDefinition.ID }) { Name = rp.InternalID.ToString() };
								listViewPositions.Items.Add(listViewItem);
							}
						}

						this.listViewPositions.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
						this.listViewPositions.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
						this.listViewPositions.Columns[0].Width = 0;

						this.listViewPositions.SelectedItems.Clear();
						// Preselects the first position, if there is one, so the execute step has
						// a starting position.
						if (this.listViewPositions.Items.Count > 0)
							this.listViewPositions.Items[0].Selected = true;
						this.listViewPositions.Focus();

						break;
					}
			}
		}
		
		/// <summary>
		/// Moves forward and skips step 2. For example, from step 1 the increment gives 2, which is
		/// replaced by 3. At step 3 nothing happens.
		/// </summary>
		private void btnNext_Click(object sender, EventArgs e)
		{
			if (this.m_wizardStep < 3)
			{
				m_wizardStep++;
				if (m_wizardStep == 2)
				{
					m_wizardStep = 3;
				}
				SwitchWizardPane(m_wizardStep);
			}
		}

		/// <summary>
		/// Moves back and skips step 2. For example, from step 3 the decrement gives 2, which is
		/// replaced by 1. At step 1 or below nothing happens.
		/// </summary>
		private void btnBack_Click(object sender, EventArgs e)
		{
			if (this.m_wizardStep > 1)
			{
				m_wizardStep--;
				if (m_wizardStep == 2)
				{
					m_wizardStep = 1;
				}
				SwitchWizardPane(m_wizardStep);
			}
		}

		private void toolStripMenuItemQueue_Click(object sender, EventArgs e)
		{
			ShowQueueContent();
		}
		#endregion private functions

		#region state log routines
		/// <summary>
		/// Reads the current log state
		/// </summary>
		/// <returns>true if in log state otherwise false.</returns>
		private bool RMGetLogState()
		{
			// Any exception from creating the client or from the call is swallowed and leaves
			// false, so false can mean either that logging is off or that the call failed.
			bool ret = false;
			try
			{
				using (RuleMachineInterfaceClient c = new RuleMachineInterfaceClient())
				{
					ret = c.GetLogState();
				}
			}
			catch (Exception)
			{
			}
			return ret;
		}

		/// <summary>
		/// Setting of the log state
		/// </summary>
		/// <param name="logState">state to set the log state</param>
		private void RMSetLogState(bool logState)
		{
			// Failures are swallowed, so the caller gets no sign that the log state was not
			// changed.
			try
			{
				using (RuleMachineInterfaceClient c = new RuleMachineInterfaceClient())
				{
					c.SetLogState(logState);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Reads the current queue state
		/// </summary>
		/// <returns>true if in queue state otherwise false.</returns>
		private bool RMGetQueueState()
		{
			// As with the log state, a failed call also returns false.
			bool ret = false;
			try
			{
				using (RuleMachineInterfaceClient c = new RuleMachineInterfaceClient())
				{
					ret = c.GetQueueState();
				}
			}
			catch (Exception)
			{
			}
			return ret;
		}

		/// <summary>
		/// Setting of the queue state
		/// </summary>
		/// <param name="queueState">state to set the queue state</param>
		private void RMSetQueueState(bool queueState)
		{
			// Failures are swallowed, so the caller gets no sign that the queue state was not
			// changed.
			try
			{
				using (RuleMachineInterfaceClient c = new RuleMachineInterfaceClient())
				{
					c.SetQueueState(queueState);
				}
			}
			catch (Exception)
			{
			}
		}
		#endregion state log routines
	}
}
