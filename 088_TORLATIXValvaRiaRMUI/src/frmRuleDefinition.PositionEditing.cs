/*
 * Edits the positions of a rule in the rule definition form and sends finished rules to the rule
 * machine service. Controls are copied into position definitions, an external parameter editor
 * form is loaded by reflection, and rules are enqueued and the queue list is reloaded. The fields
 * m_rule, m_rulePos and m_modulParameterXml are shared by all these handlers. m_modulParameterXml
 * carries the parameter XML: ShowResumeDetail reads it from the result method, OpenForm clears it
 * and shows the editor modally, ExternalFormClosing fills it as the editor closes, and
 * ShowResumeDetail writes it back and lists it. Every service call first checks RMIsConnected and
 * stores its answer in m_RMVersion.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TORLATIX.ValvaRia.RM.UI.PRuleMachine;

namespace TORLATIX.ValvaRia.RM.UI
{
	public partial class frmRuleDefinition
	{
		#region Methods

		/// <summary>
		/// Writes the position controls into ret in place and returns the same object. RMMethods
		/// needs at least three entries. Names and flags are set by index (0 condition, 1
		/// execution, 2 result), but parameters are matched by MethodType, so the two agree only
		/// when the list is in that order.
		/// </summary>
		private PRuleMachine.PositionDefinition SavePositionDefinition(PRuleMachine.PositionDefinition ret)
		{ 
			ret.RMMethods[0].LibraryName = this.textBoxRPCondDllName.Text;
			ret.RMMethods[1].LibraryName = this.textBoxRPExecDllName.Text;
			ret.RMMethods[2].LibraryName = this.textBoxRPResultDllName.Text;
			
			ret.RMMethods[0].ClassName = textBoxRPCondNameSpace.Text;
			ret.RMMethods[0].MethodActive = this.checkBoxRPCondActive.Checked;
			ret.RMMethods[0].MethodName = this.textBoxRPCondMethodName.Text;
			// All three methods get the same event names from the resources, so only library,
			// class, method name, active flag and parameters differ between them.
			ret.RMMethods[0].MethodExecutedEvent = TORLATIX.ValvaRia.RM.UI.Properties.Resources.RuleMachine_ExecutedEvent;
			ret.RMMethods[0].MethodFailedEvent = TORLATIX.ValvaRia.RM.UI.Properties.Resources.RuleMachine_FailedEvent;
			ret.RMMethods[0].MethodInitializedEvent = TORLATIX.ValvaRia.RM.UI.Properties.Resources.RuleMachine_InitializedEvent;
			ret.RMMethods[0].MethodMessageEvent = TORLATIX.ValvaRia.RM.UI.Properties.Resources.RuleMachine_MessageEvent;
			ret.RMMethods[0].MethodConditionCheckedEvent = TORLATIX.ValvaRia.RM.UI.Properties.Resources.RuleMachine_ConditionCheckedEvent;
			ret.RMMethods[0].MethodResultCheckedEvent = TORLATIX.ValvaRia.RM.UI.Properties.Resources.RuleMachine_ResultCheckedEvent;

			ret.RMMethods[1].ClassName = textBoxRPExecNameSpace.Text;
			// The execution method has no active checkbox and is always stored as active.
			ret.RMMethods[1].MethodActive = true;
			ret.RMMethods[1].MethodName = this.textBoxRPExecMethodName.Text;
			ret.RMMethods[1].MethodExecutedEvent = TORLATIX.ValvaRia.RM.UI.Properties.Resources.RuleMachine_ExecutedEvent;
			ret.RMMethods[1].MethodFailedEvent = TORLATIX.ValvaRia.RM.UI.Properties.Resources.RuleMachine_FailedEvent;
			ret.RMMethods[1].MethodInitializedEvent = TORLATIX.ValvaRia.RM.UI.Properties.Resources.RuleMachine_InitializedEvent;
			ret.RMMethods[1].MethodMessageEvent = TORLATIX.ValvaRia.RM.UI.Properties.Resources.RuleMachine_MessageEvent;
			ret.RMMethods[1].MethodConditionCheckedEvent = TORLATIX.ValvaRia.RM.UI.Properties.Resources.RuleMachine_ConditionCheckedEvent;
			ret.RMMethods[1].MethodResultCheckedEvent = TORLATIX.ValvaRia.RM.UI.Properties.Resources.RuleMachine_ResultCheckedEvent;

			ret.RMMethods[2].ClassName = textBoxRPResultNameSpace.Text;
			ret.RMMethods[2].MethodActive = this.checkBoxRPResultActive.Checked;
			ret.RMMethods[2].MethodName = this.textBoxRPResultMethodName.Text;
			ret.RMMethods[2].MethodExecutedEvent = TORLATIX.ValvaRia.RM.UI.Properties.Resources.RuleMachine_ExecutedEvent;
			ret.RMMethods[2].MethodFailedEvent = TORLATIX.ValvaRia.RM.UI.Properties.Resources.RuleMachine_FailedEvent;
			ret.RMMethods[2].MethodInitializedEvent = TORLATIX.ValvaRia.RM.UI.Properties.Resources.RuleMachine_InitializedEvent;
			ret.RMMethods[2].MethodMessageEvent = TORLATIX.ValvaRia.RM.UI.Properties.Resources.RuleMachine_MessageEvent;
			ret.RMMethods[2].MethodConditionCheckedEvent = TORLATIX.ValvaRia.RM.UI.Properties.Resources.RuleMachine_ConditionCheckedEvent;
			ret.RMMethods[2].MethodResultCheckedEvent = TORLATIX.ValvaRia.RM.UI.Properties.Resources.RuleMachine_ResultCheckedEvent;
			

			// Each parameter grid is bound through a BindingSource that wraps a
			// List<RMParameterEntry>, and the cast needs exactly that shape. The first method of
			// each type gets its grid serialized to XML. A type with no method is skipped.
			PRuleMachine.RMMethod condMethod = ret.RMMethods.Where(p => p.MethodType.Equals(RMMethodType.condition)).FirstOrDefault();
			if (condMethod != null)
				condMethod.MethodParameter = XmlTools.ToXml((List<RMParameterEntry>)((BindingSource)this.dataGridRPCondParam.DataSource).DataSource);

			PRuleMachine.RMMethod execMethod = ret.RMMethods.Where(p => p.MethodType.Equals(RMMethodType.execution)).FirstOrDefault();
			if (execMethod != null)
				execMethod.MethodParameter = XmlTools.ToXml((List<RMParameterEntry>)((BindingSource)this.dataGridRPExecParam.DataSource).DataSource);

			PRuleMachine.RMMethod resultMethod = ret.RMMethods.Where(p => p.MethodType.Equals(RMMethodType.result)).FirstOrDefault();
			if (resultMethod != null)
				resultMethod.MethodParameter = XmlTools.ToXml((List<RMParameterEntry>)((BindingSource)this.dataGridRPResultParam.DataSource).DataSource);

			// GuiPath and GuiClass decide later, in ShowResumeDetail, whether an external editor
			// is opened for this position.
			ret.GuiClass = textBoxRPGuiClass.Text;
			ret.GuiPath = textBoxRPGuiPath.Text;

			return ret;

		}

		/// <summary>
		/// Switches the current rule position when another row of the positions list is selected,
		/// and rebuilds the parameter view for it.
		/// </summary>
		private void listViewPositions_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.listViewPositions.SelectedItems.Count > 0)
			{
				// The third column holds the position name, and the position is looked up by that
				// name. With duplicate names the first match wins; with no match rulePos is null.
				var selectedPosition = this.listViewPositions.SelectedItems[0].SubItems[2].Text;
				PRuleMachine.RulePosition rulePos = this.m_rule.RulePositions.Where(p => p.PositionDefinition.Name.Equals(selectedPosition)).FirstOrDefault();
				// Runs only on a real change, so selecting the same position again does not reopen
				// an external editor.
				if (m_rulePos != rulePos)
				{
					this.listViewParameter.View = View.Details;
					this.listViewParameter.FullRowSelect = true;
					// Clear also removes the columns, so both are added again; a width of -1 sizes
					// a column to its longest item.
					this.listViewParameter.Clear();
					this.listViewParameter.Columns.Add(TORLATIX.ValvaRia.RM.UI.Properties.Resources.EntryName, -1);
					this.listViewParameter.Columns.Add(TORLATIX.ValvaRia.RM.UI.Properties.Resources.EntryValue, -1);
					// Cleared first, so XML from the previous position is not shown when the new
					// one has no result method.
					this.m_modulParameterXml = string.Empty;
					this.m_rulePos = rulePos;
					this.ShowResumeDetail();
				}
			}
		}

		/// <summary>
		/// Lists the parameters of the current position's result method, opening the external
		/// editor first when the position names both a GUI path and a GUI class. Nothing is listed
		/// or opened while the stored XML is empty.
		/// </summary>
		private void ShowResumeDetail()
		{
			if (this.m_rulePos != null)
			{
				if (this.m_rulePos.PositionDefinition != null)
				{
					// Only the result method's parameters are shown and edited here; condition and
					// execution parameters stay in their grids.
					PRuleMachine.RMMethod meth = this.m_rulePos.PositionDefinition.RMMethods.Where(p => p.MethodType.Equals(RMMethodType.result)).FirstOrDefault();
					if (meth != null)
						this.m_modulParameterXml = meth.MethodParameter; 
				}
			}
			//wenn die xmlParameter leer sind dann haben wir noch keine externe GUI aufgerufen...
			if (!string.IsNullOrEmpty(this.m_modulParameterXml))
			{
				//gibts im rulePosition Pfad oder Classe nix dann haben wir keine externe GUI...
				if (this.m_rulePos != null)
					if (this.m_rulePos.PositionDefinition != null)
						if (this.m_rulePos != null)
							if (!string.IsNullOrEmpty(m_rulePos.PositionDefinition.GuiPath) && !string.IsNullOrEmpty(m_rulePos.PositionDefinition.GuiClass))
							{
								//wir haben eine externe GUI...
								this.m_modulParameterXml = this.OpenForm(m_rulePos.PositionDefinition.GuiPath, m_rulePos.PositionDefinition.GuiClass, this.m_modulParameterXml);
								// OpenForm returns an empty string when the DLL is missing, so the
								// stored parameters are kept unchanged in that case, but nothing
								// is listed.
								if (!string.IsNullOrEmpty(this.m_modulParameterXml))
								{
									PRuleMachine.RMMethod meth = this.m_rulePos.PositionDefinition.RMMethods.Where(p => p.MethodType.Equals(RMMethodType.result)).FirstOrDefault();
									if (meth != null)
										meth.MethodParameter = this.m_modulParameterXml; 
								}
							}
				//zeige die Parameter in der Area an..
				if (!string.IsNullOrEmpty(this.m_modulParameterXml))
				{
					// Each deserialized entry becomes one row of name and value.
					List<RMParameterEntry> modPara = XmlTools.ToObject<List<RMParameterEntry>>(this.m_modulParameterXml);
					foreach (RMParameterEntry e in modPara)
					{
						this.listViewParameter.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { e.EntryName, e.EntryValue.ToString() }));
					}
				}
					// Still inside the outer check, so columns are resized only when there was XML
					// to begin with.
					this.listViewParameter.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
			}
		}

		/// <summary>
		/// Tries to open and execute an external provided Form (e.g. for editing parameters).
		/// </summary>
		/// <param name="guiPath">Contains the path to the dll which holds the external Form.</param>
		/// <param name="guiClassName">Contains the classe name.</param>
		/// <param name="xmlParameters">Are the parameters as xml. Can be null. If the parameter is null then the class can't handle external input.</param>
		/// <returns>The modified classe as xml (RMParameterEntry) or null.</returns>
		private string OpenForm(string guiPath, string guiClassName, string xmlParameters)
		{
			// Cleared so the returned value comes only from ExternalFormClosing during this call.
			// It stays empty when the file is not found.
			this.m_modulParameterXml = string.Empty;
			//In der Regel wird hier nur der Name der dall angegeben...
			if (string.IsNullOrEmpty(Path.GetDirectoryName(guiPath)))
			{
				//Wenn noch kein Dateipfad vorhanden ist dann nehmen wir erst mal an das es im Ordner des aktuellen Winman liegt...
				string appPath = Assembly.GetExecutingAssembly().Location;
				// A bare name such as Editor.dll is resolved to Editor.dll in the folder of the
				// executing assembly. A path that has a directory is used as given.
				if (!string.IsNullOrEmpty(appPath))
				{
					guiPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(appPath), guiPath);
				}
			}

			if (File.Exists(guiPath))
			{
				// LoadFile loads the assembly from exactly this path.
				Assembly assembly = Assembly.LoadFile(guiPath);
				Type classType = assembly.GetType(guiClassName);
				// The class needs a public parameterless constructor, and the instance must be a
				// Form for the cast.
				Form formType = (Form)Activator.CreateInstance(classType);
				//wird nur gesetzt wenn die Klasse ein ein xml Parameter Property kennt...kann null sein wenn wir ein xml bauen müssen z.B.
				if ((!string.IsNullOrEmpty(xmlParameters)) && formType.GetType().GetProperties().Any(n => n.Name.Equals(TORLATIX.ValvaRia.RM.UI.Properties.Resources.EntryXML)))
				{
					formType.GetType().GetProperty(TORLATIX.ValvaRia.RM.UI.Properties.Resources.EntryXML).SetValue(formType, xmlParameters, null);
				}
				// Subscribed before ShowDialog, so the handler can read the XML property while the
				// form is still alive. ShowDialog blocks until the form closes.
				formType.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExternalFormClosing);
				formType.ShowDialog();
				// Removing a new delegate instance works because delegates compare equal by target
				// and method.
				formType.FormClosing -= new System.Windows.Forms.FormClosingEventHandler(this.ExternalFormClosing);
				// A form shown with ShowDialog is not disposed on close, so it is disposed here
				// after the handler has run.
				formType.Dispose();
			}
			else
				System.Windows.Forms.MessageBox.Show(TORLATIX.ValvaRia.RM.UI.Properties.Resources.FileNotFound + guiPath, String.Empty, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			
			return this.m_modulParameterXml;
		}

		/// <summary>
		/// Copies the editor's XML property into m_modulParameterXml as the editor closes; OpenForm
		/// then returns it.
		/// </summary>
		private void ExternalFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			var xmlParameter = new List<RMParameterEntry>();
			// Defaults to a serialized empty list, so an editor without the property leaves the
			// result method with an empty parameter list.
			this.m_modulParameterXml = XmlTools.ToXml(xmlParameter);

			if ((sender.GetType().GetProperty(TORLATIX.ValvaRia.RM.UI.Properties.Resources.EntryXML)) != null)
			{
				object value = sender.GetType().GetProperty(TORLATIX.ValvaRia.RM.UI.Properties.Resources.EntryXML).GetValue(sender, null);
				// The runtime type name is compared to a resource string; a value of any other
				// type keeps the default.
				if (value.GetType().ToString() == TORLATIX.ValvaRia.RM.UI.Properties.Resources.StringTypeName)
				{
					this.m_modulParameterXml = (string)value;
				}
			}
		}
		/// <summary>
		/// Sends the current rule to the service queue and then reloads the queue view.
		/// </summary>
		private void btnExecute_Click(object sender, EventArgs e)
		{
			// The service version is kept in m_RMVersion; an empty answer means not connected.
			// Nothing is sent then, but the queue view below is still refreshed.
			if (!string.IsNullOrEmpty(this.m_RMVersion = this.RMIsConnected()))
			{
				// Date and time come from two pickers, combined in local time and then converted
				// to UTC; seconds are dropped. With a zone of UTC+2 and a picked time of 14:05,
				// the job gets 12:05 UTC on the picked day.
				DateTime executingTime = this.dateTimePickerExecutionDate.Value.Date;
				executingTime = executingTime.AddHours(this.dateTimePickerExecutionTime.Value.Hour);
				executingTime = executingTime.AddMinutes(this.dateTimePickerExecutionTime.Value.Minute);
				m_rule.ExecutingTime = executingTime.ToUniversalTime();

				// Both combo boxes hold enum values, so SelectedItem is cast straight to the enum.
				m_rule.Priority = (PRuleMachine.RMPriority)comboBoxPriority.SelectedItem;
				m_rule.Repetition = (PRuleMachine.Repetition)comboBoxRepetition.SelectedItem;
				m_rule.State = PRuleMachine.ProcessState.pending;
				// The rule leaves as pending with an empty result list, which the queue list later
				// fills with a placeholder.
				m_rule.Result = new PRuleMachine.RMParameter() { Entry = new List<PRuleMachine.RMParameterEntry>() };
				
				// The client is disposed right after the call, so each enqueue uses its own
				// connection.
				using (PRuleMachine.RuleMachineInterfaceClient client = new PRuleMachine.RuleMachineInterfaceClient())
				{
					client.EnqueueRule(this.m_rule);
				}
				this.ResetValues();
			} 
			this.ShowQueueContent();
		}

        /// <summary>
        /// Reloads every queued rule from the service into listViewQueue and selects the previously
        /// selected rule again.
        /// </summary>
        private void UpdateQueueList()
        {
            if (!string.IsNullOrEmpty(this.m_RMVersion = this.RMIsConnected()))
            {
                this.listViewQueueDetail.Items.Clear();

                // The key is read before Clear. With no selection it falls back to the first row.
                // For example, rows 7 and 9 with none selected give "7", so rule 7 is selected
                // after the reload.
                string selectedID = string.Empty;
                if (this.listViewQueue.SelectedItems.Count > 0)
                {
                    selectedID = listViewQueue.SelectedItems[0].SubItems[0].Text;
                }
                else
                {
                    if (this.listViewQueue.Items.Count > 0)
                    {
                        selectedID = listViewQueue.Items[0].SubItems[0].Text;
                    }
                }

                // Hidden while rows are rebuilt, and shown again at the end even after an error.
                this.listViewQueue.Visible = false;
                this.listViewQueue.View = View.Details;
                this.listViewQueue.FullRowSelect = true;
                this.listViewQueue.Clear();
                // The first column holds the ID as a hidden key, with width 0; the last column
                // shows the same ID visibly.
                this.listViewQueue.Columns.Add("ID", 0);
                this.listViewQueue.Columns.Add(TORLATIX.ValvaRia.RM.UI.Properties.Resources.Name);

                this.listViewQueue.Columns.Add(TORLATIX.ValvaRia.RM.UI.Properties.Resources.Owner);
                this.listViewQueue.Columns.Add(TORLATIX.ValvaRia.RM.UI.Properties.Resources.Client);
                this.listViewQueue.Columns.Add(TORLATIX.ValvaRia.RM.UI.Properties.Resources.ExecutionDate);
                this.listViewQueue.Columns.Add(TORLATIX.ValvaRia.RM.UI.Properties.Resources.Status);
                this.listViewQueue.Columns.Add(TORLATIX.ValvaRia.RM.UI.Properties.Resources.Priority);
                this.listViewQueue.Columns.Add(TORLATIX.ValvaRia.RM.UI.Properties.Resources.PositionCount);
                this.listViewQueue.Columns.Add(TORLATIX.ValvaRia.RM.UI.Properties.Resources.Result);
                this.listViewQueue.Columns.Add(TORLATIX.ValvaRia.RM.UI.Properties.Resources.ID);

                try
                {
                    using (PRuleMachine.RuleMachineInterfaceClient client = new PRuleMachine.RuleMachineInterfaceClient())
                    {
                        // Both filters are empty, so all queued rules are requested.
                        List<PRuleMachine.Rule> rules = client.GetQueuedRules(string.Empty, string.Empty);
                        
                        foreach (PRuleMachine.Rule r in rules)
                        {
                            // A rule without result entries gets a single empty JobResult entry,
                            // so the result cell always has an entry to read.
                            if ((r.Result == null) || (r.Result.Entry.Count == 0))
                            {
                                PRuleMachine.RMParameter result = new PRuleMachine.RMParameter();
                                PRuleMachine.RMParameterEntry entry = new PRuleMachine.RMParameterEntry() { EntryName = TORLATIX.ValvaRia.RM.UI.Properties.Resources.JobResult, EntryValue = "" };
                                result.Entry = new List<PRuleMachine.RMParameterEntry>() { entry };
                                r.Result = result;
                            }

                            string[] itemArray = new string[] { r.InternalID.ToString(),
                                                                r.Name,
                                                                r.OwnerID,
                                                                r.WorkstationID,
                                                                r.ExecutingTime.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss"),  //und umwandeln vom UTC zur Lokalzeit...
                                                                System.Enum.GetName(typeof(ProcessState),r.State),
                                                                System.Enum.GetName(typeof(RMPriority),r.Priority),
                                                                r.RulePositions.Count().ToString(CultureInfo.InvariantCulture),
                                                                r.Result.Entry.Find(p => p.EntryName.Equals(TORLATIX.ValvaRia.RM.UI.Properties.Resources.JobResult)).EntryValue.ToString(),
                                                                r.InternalID.ToString()};

                            // The cells follow the header order added above. The time is converted
                            // from the stored UTC to local time.
                            System.Windows.Forms.ListViewItem itm = new ListViewItem(itemArray);
                            // The matching rule replaces m_rule with the copy just loaded from the
                            // service. With no match, m_rule keeps its old value.
                            if (r.InternalID.ToString() == selectedID)
                            {
                                itm.Selected = true;
                                this.m_rule = r;
                            }
                            this.listViewQueue.Items.Add(itm);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any error while connecting, loading or building a row is shown here. Rows
                    // added before it stay in the list.
                    System.Windows.Forms.MessageBox.Show(ex.Message, String.Empty, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }

                this.listViewQueue.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
                this.listViewQueue.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                // Set after the resizing because the resize would widen the hidden ID column
                // again.
                this.listViewQueue.Columns[0].Width = 0;

                this.listViewQueue.Visible = true;
            }
        }

		/// <summary>
		/// Lets the user pick the external editor file and fills in the GUI path, plus the class
		/// name when the file is a DLL or EXE.
		/// </summary>
		private void buttonRPGuiPath_Click(object sender, EventArgs e)
		{
			System.Windows.Forms.OpenFileDialog fdlg = new System.Windows.Forms.OpenFileDialog();
			fdlg.InitialDirectory = this.textBoxRPGuiPath.Text;
			// An empty box falls back to the process's current directory.
			if (string.IsNullOrEmpty(fdlg.InitialDirectory))
			{
				fdlg.InitialDirectory = System.IO.Directory.GetCurrentDirectory();
			}
			
			if(!fdlg.ShowDialog().Equals(DialogResult.Cancel))
				if (!string.IsNullOrEmpty(fdlg.FileName))
				{
					this.textBoxRPGuiPath.Text = fdlg.FileName;
					// The extension is lower-cased before it is compared with the DLL and EXE
					// extensions from the resources.
					if ((System.IO.Path.GetExtension(fdlg.FileName).ToLower() == TORLATIX.ValvaRia.RM.UI.Properties.Resources.DLLExtension)
						|| (System.IO.Path.GetExtension(fdlg.FileName).ToLower() == TORLATIX.ValvaRia.RM.UI.Properties.Resources.EXEExtension))
					{
						foreach (Type type in GetTypesOrReport(fdlg.FileName))
						{
							// Only types whose direct base is Form match, and the last match wins.
							// For FormA : Form and FormB : FormA, only FormA is taken.
							if ((type.BaseType != null) && (type.BaseType == typeof(System.Windows.Forms.Form)))
							{
								this.textBoxRPGuiClass.Text = type.FullName;
							}
						}
					}
				}
		}

		/// <summary>
		/// Adds a new position built by the service from the double-clicked template to the current
		/// rule.
		/// </summary>
		private void listViewAvailableRulePositions_DoubleClick(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(this.m_RMVersion = this.RMIsConnected()))
			{
				if (this.listViewAvailableRulePositions.SelectedItems.Count > 0)
				{
					using (PRuleMachine.RuleMachineInterfaceClient client = new PRuleMachine.RuleMachineInterfaceClient())
					{
						// The first column of the selected row names the default position. The new
						// position becomes the current one.
						m_posdef = client.GetDefaultPosition(this.listViewAvailableRulePositions.SelectedItems[0].SubItems[0].Text);
						m_rulePos = client.GetNewRulePosition(m_posdef);
						// The new position starts with one condition, the same one
						// buttonAddRPCondition_Click adds.
						m_rulePos.ExecuteConditions.Add(new RMCondition() { Conjunction = Conjunction.and, Field = "Timestamp", Condition = Condition.eq, Value = "1999-01-01" });
					}
					// The position is added to m_rule before both views are refreshed, so each of
					// them includes it.
					this.m_rule.RulePositions.Add(m_rulePos); 

					ShowRulePosition();
					UpdateSelectedPositionList();
				}
			}
		}

		/// <summary>
		/// Adds one more condition to the current position and redraws it; nothing happens when no
		/// position is current.
		/// </summary>
		private void buttonAddRPCondition_Click(object sender, EventArgs e)
		{
			if (m_rulePos != null)
			{
				m_rulePos.ExecuteConditions.Add(new RMCondition() { Conjunction = Conjunction.and, Field = "Timestamp", Condition = Condition.eq, Value = "1999-01-01" });
				ShowRulePosition();
			}
		}

		private void buttonRemoveRPCondition_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// The predefined-save group is enabled only while the box is checked, and the position
		/// settings tabs are made read-only while it is unchecked.
		/// </summary>
		private void checkBoxSaveAsPredefined_CheckedChanged(object sender, EventArgs e)
		{
			this.groupBoxSaveAsPredefined.Enabled = this.checkBoxSaveAsPredefined.Checked;
			this.SetReadonly(this.tabControlPositionSettings, !checkBoxSaveAsPredefined.Checked);
		}

		#endregion Methods
	}
}
