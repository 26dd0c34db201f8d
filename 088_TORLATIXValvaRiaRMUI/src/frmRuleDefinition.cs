/*
 * Lets a user build rules out of positions taken from the rule machine's predefined position
 * definitions, and keeps the window in step with whether a rule machine answers. The constructor
 * starts the service executable beside the running assembly when RMIsConnected returns an empty
 * string, then RefreshInterface switches menus, panels and buttons by connection, log and queue
 * state. m_rule holds the rule being edited and m_rulePos the position shown within it; the add,
 * drag-drop, remove and move handlers change m_rule.RulePositions and then call UpdatePositionList
 * to rebuild the list view. Before a new position replaces m_rulePos, the current one is passed to
 * SaveRulePosition(true). Each rule machine call opens a RuleMachineInterfaceClient in a using
 * block, so the client is disposed right after the call.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using TORLATIX.ValvaRia.RM.UI.PRuleMachine;
using System.ServiceModel;
using System.IO;
using System.Reflection;
using System.ComponentModel;
using System.Xml.Serialization;

#endregion

namespace TORLATIX.ValvaRia.RM.UI
{
    /// <summary>
    /// Creates the main application window. It includes the GUI for defining the rule list and the position definitions.
    /// Rules defined here can be started with the buttons on the workflow navigation.
    /// </summary>
    public partial class frmRuleDefinition : Form
    {
        # region Fields

        /// <summary>
        /// The rule being edited. Adding a position needs it, and a drag over the position list is
        /// only accepted while it is set.
        /// </summary>
        Rule m_rule = null;

        /// <summary>
        /// Rules shown in listViewRules by UpdateRuleList, one row per rule holding its InternalID
        /// and Name.
        /// </summary>
        List<Rule> m_ruleList = new List<Rule>();

        /// <summary>
        /// Position definition last fetched from the rule machine by its ID; it is the template for
        /// the next new m_rulePos.
        /// </summary>
        PositionDefinition m_posdef = null;

        /// <summary>
        /// The position currently shown. Once added it is an element of m_rule.RulePositions, and
        /// its InternalID is used to find and reselect its row and its index for moving.
        /// </summary>
        RulePosition m_rulePos = null;

        string m_modulParameterXml = string.Empty;

        bool m_ruleEdited = false;

        /// <summary>
        /// Indicates whether logging of the rule machine processing is enabled or disabled.
        /// </summary>
        bool m_LogState = false;

        /// <summary>
        /// Taken from the constructor argument; labelAdminRightsNeeded is shown only when this is
        /// false.
        /// </summary>
        bool m_runAsAdmin = false;

        /// <summary>
        /// Last result of RMGetQueueState. When true the disable-queue button is shown, otherwise
        /// the enable-queue button.
        /// </summary>
        bool m_QueueState = false;

        int m_wizardStep = 1;

        /// <summary>
        /// Value returned by RMIsConnected. An empty value means no rule machine answered, and the
        /// window falls back to the rule machine settings panel.
        /// </summary>
        string m_RMVersion = string.Empty;

        /// <summary>
        /// File name of the rule machine service: a fixed base name followed by the executable
        /// extension held in the resources.
        /// </summary>
        string m_Service = string.Empty;

        /// <summary>
        /// Full path of the service executable, in the same directory as the running assembly.
        /// </summary>
        string m_processPath = string.Empty;

        private System.ComponentModel.IContainer components;

        private MenuStrip mstWizard;
        private ToolStripMenuItem toolStripMenuItemFile;
        private ToolStripMenuItem toolStripMenuItemQueue;
        private ToolStripMenuItem toolStripMenuItemExit;
        private ToolStripMenuItem toolStripMenuItemOptions;
        private ToolStripMenuItem toolStripMenuItemSettings;
        private Panel panelTitle;
        private Label labelTitleDescription;
        private PictureBox picPanelTitle;
        private Label labelTitle;
        private Panel panelWorkFlow;
        private Label lblStep3;
        private Label lblStep2;
        private Label lblStep1;
        private Panel panelWizardPane2;
        private Button buttonEditPositionDefinitions;
        private Button buttonEditRuleDefinition;
        private Button buttonRemoveRuleDefinition;
        private Label labelWizardSelectedRule;
        private Panel panelWizardPane1;
        private Panel panelWizardPane3;
        private Label labelWizardAvailableRules;
        private Panel panelWizardPane0;
        private Panel panelWizardContent;
        private Button buttonAddRulePosition;
        private Button buttonNewRulePosition;
        private Button buttonRulePositionDown;
        private Button buttonRulePositionUp;
        private Button buttonRemoveRulePosition;
        private ListView listViewPredifinedRulePositions;
        private ListView listViewRulePositions;
        private Button button18;
        private Button button17;
        private Label label20;
        private Label label15;
        private Label label1;
        private ComboBox comboBoxRepetition;
        private DataGridView dataGridRuleExecConditions;
        private TextBox textBoxRuleID;
        private TextBox textBoxPreviousRuleID;
        private Label label16;
        private TextBox textBoxOwnerID;
        private Label label6;
        private TextBox textBoxWorkStationID;
        private Label label5;
        private ListView listViewSelectRules;
        private Label label7;
        private DateTimePicker dateTimePickerExecutionDate;
        private Label label8;
        private ComboBox comboBoxPriority;
        private ToolStripMenuItem toolStripMenuItemRuleSettings;
        private ToolStripMenuItem toolStripMenuItemRule;
        private ColumnHeader ListViewRulePositionColumnName;
        private ColumnHeader ListViewRulePositionColumnID;
        private Panel panelQueueContent;
        private ListView listViewQueue;
        private Panel panelWizardMain;
        private Panel panelNavigationFlow;
        private Button btnExecute;
        private Button btnCancelRule;
        private Button btnBack;
        private Button btnNext;
        private ColumnHeader listViewRulesColumnIntID;
        private ColumnHeader listViewRulesColumnName;
        private ColumnHeader listViewPredifinedRulePositionsColumnIntID;
        private ColumnHeader listViewPredifinedRulePositionsColumnName;
        private ColumnHeader listViewPredifinedRulePositionsColumnID;
        private Panel panelSettingsContent;
        private Button buttonNewRule;
        private ListView listViewRules;
        private Button buttonReadRuleDefinitions;
        private TabControl tabControlDefinitions;
        private TabPage tabPage2;
        private TabPage tabPage5;
        private Button buttonAddToSelectedRulePositions;
        private Button buttonSelectedRulePositionDown;
        private ListView listViewSelectedRulePositions;
        private Button buttonRemoveSelectedRulePosition;
        private Label label2;
        private Button buttonSelectedRulePositionUp;
        private ListView listViewAvailableRulePositions;
        private Label label19;
        private ListView listViewParameter;
        private ListView listViewPositions;
        private Label labelWizardRule;
        private TabControl tabControlPositionSettings;
        private TabPage tabPage4;
        private Button buttonCreatePositionDefinition;
        private TextBox textBoxRPID;
        private TextBox textBoxRPName;
        private Label label18;
        private Label label17;
        private TabControl tabControlPositionMethods;
        private TabPage tabPage7;
        private Button buttonRPCondSelectDllFile;
        private CheckBox checkBoxRPCondActive;
        private Label labelDLLName;
        private TextBox textBoxRPCondDllName;
        private Label label3;
        private Label labelNameSpace;
        private DataGridView dataGridRPCondParam;
        private TextBox textBoxRPCondNameSpace;
        private TabPage tabPage8;
        private Button buttonRPExecSelectDllFile;
        private Label label11;
        private TextBox textBoxRPExecDllName;
        private Label label12;
        private TextBox textBoxRPExecNameSpace;
        private Label label9;
        private DataGridView dataGridRPExecParam;
        private TabPage tabPage9;
        private Button buttonRPResultSelectDllFile;
        private CheckBox checkBoxRPResultActive;
        private Label label13;
        private TextBox textBoxRPResultDllName;
        private Label label14;
        private TextBox textBoxRPResultNameSpace;
        private Label label10;
        private DataGridView dataGridRPResultParam;
        private TabPage tabPage1;
        private Button buttonAddRPCondition;
        private Label label4;
        private CheckBox checkBoxDisableRP;
        private DataGridView dataGridRPExecConditions;
        private Label label21;
        private Label label23;
        private Label label22;
        private Label labelWizardRulePositions;
        private Button buttonQueueRefresh;
        private Button buttonQueueStop;
        private Button buttonQueueReschedule;
        private Label labelParameterValues;
        private Label label25;
        private Label label24;
        private Button buttonRPGuiPath;
        private TextBox textBoxRPGuiClass;
        private TextBox textBoxRPGuiPath;
        private Button buttonSaveRuleDefinitions;
        private Label labelRPName;
        private Label labelRPID;
        private CheckBox checkBoxSaveAsPredefined;
        private GroupBox groupBoxSaveAsPredefined;
        private Button buttonDeleteDefaultPosition;
        private GroupBox groupBox1;
        private ListView listViewQueueDetail;
        private Label label26;
        private TextBox textBoxRPResultMethodName;
        private Label label28;
        private TextBox textBoxRPCondMethodName;
        private Label label27;
        private TextBox textBoxRPExecMethodName;
        private DateTimePicker dateTimePickerExecutionTime;
        private ToolStripMenuItem toolStripMenuItemEnableLog;
        private ToolStripMenuItem toolStripMenuItemDisableLog;
        private Button buttonQueueRemove;
        private ToolStripMenuItem toolStripMenuItemRuleMachineSettings;
        private Panel panelRuleMachineSettings;
        private Button buttonStartRuleMachine;
        private CheckBox checkBoxStartWithTaskmanager;
        private Label labelAdminRightsNeeded;
        private Button buttonStopRuleMachine;
        private Button buttonCancelQueue;
        private Button buttonDisableQueue;
        private Button buttonEnableQueue;

        # endregion

        #region Constructor and Methods

        /// <summary>
        /// The service path must be built before the connection check, because StartRuleMachine
        /// receives it. RefreshInterface runs after the start attempt and queries RMIsConnected
        /// again, so the controls reflect whatever state the rule machine reached.
        /// </summary>
        public frmRuleDefinition(bool runAsAdmin)
        {
            m_Service = "ValvaRia.RuleMachine.Win.Service" + Properties.Resources.constExtensionForExecutable;
            m_processPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), m_Service);
            InitializeComponent();
            m_runAsAdmin = runAsAdmin;

            // An empty string means no rule machine answered; only then is a start attempted.
            if (RMIsConnected() == string.Empty)
            {
                StartRuleMachine(m_processPath);
            }

            RefreshInterface();
            labelAdminRightsNeeded.Visible = !runAsAdmin;
        }

        /// <summary>
        /// Queries the rule machine once per call and puts the window in one of two modes. A
        /// disconnected machine hides the Options, Rule and Queue menus and shows the settings
        /// panel. A connected machine shows those menus and the queue content instead.
        /// </summary>
        private void RefreshInterface()
        {
            m_RMVersion = RMIsConnected();
            if (string.IsNullOrEmpty(m_RMVersion))
            {
                // Disconnected: start is enabled and stop disabled, the reverse of the connected
                // branch.
                buttonStartRuleMachine.Enabled = true;
                buttonStopRuleMachine.Enabled = false;
                checkBoxStartWithTaskmanager.Enabled = true;
                labelAdminRightsNeeded.Enabled = true;

                toolStripMenuItemOptions.Visible = false;
                toolStripMenuItemRule.Visible = false;
                toolStripMenuItemQueue.Visible = false;
                ShowPanelRuleMachineSettings();
            }
            else
            {
                // Connected: log and queue state are read from the rule machine and cached in
                // m_LogState and m_QueueState.
                panelRuleMachineSettings.Visible = false;

                m_LogState = RMGetLogState();
                // Exactly one of the two log menu items is visible, and it offers the opposite of
                // the current state, so with logging on only Disable is shown.
                if (m_LogState)
                {
                    toolStripMenuItemEnableLog.Visible = false;
                    toolStripMenuItemDisableLog.Visible = true;
                }
                else
                {
                    toolStripMenuItemEnableLog.Visible = true;
                    toolStripMenuItemDisableLog.Visible = false;
                }

                m_QueueState = RMGetQueueState();
                // Same pattern as the log items: an enabled queue shows only the disable button.
                if (m_QueueState)
                {
                    buttonEnableQueue.Visible = false;
                    buttonDisableQueue.Visible = true;
                }
                else
                {
                    buttonEnableQueue.Visible = true;
                    buttonDisableQueue.Visible = false;
                }

                // The queue view is the starting view whenever a rule machine is connected.
                ShowQueueContent();
                toolStripMenuItemOptions.Visible = true;
                toolStripMenuItemRule.Visible = true;
                toolStripMenuItemQueue.Visible = true;

                buttonStartRuleMachine.Enabled = false;
                buttonStopRuleMachine.Enabled = true;
            }
        }

        /// <summary>
        /// Starts a copy drag carrying the predefined position's ListViewItem;
        /// listViewRulePositions_DragEnter and listViewRulePositions_DragDrop receive it.
        /// </summary>
        private void listViewPredifinedRulePositions_ItemDrag(object sender, ItemDragEventArgs e)
        {
            DoDragDrop(e.Item, DragDropEffects.Copy);
        }

        /// <summary>
        /// The copy effect is set only while a rule is loaded and the data is a ListViewItem.
        /// Otherwise the effect keeps its default and the drop is refused, so DragDrop can rely on
        /// m_rule being set.
        /// </summary>
        private void listViewRulePositions_DragEnter(object sender, DragEventArgs e)
        {
            if (m_rule != null)
            {
                if (e.Data.GetDataPresent(typeof(System.Windows.Forms.ListViewItem)))
                {
                    e.Effect = DragDropEffects.Copy;
                }
            }
        }

        /// <summary>
        /// Does the same work as buttonAddRulePosition_Click, but reads the definition ID from the
        /// dropped item instead of the selected row.
        /// </summary>
        private void listViewRulePositions_DragDrop(object sender, DragEventArgs e)
        {
            System.Windows.Forms.ListViewItem item = (System.Windows.Forms.ListViewItem)e.Data.GetData(typeof(System.Windows.Forms.ListViewItem));
            if (m_rulePos != null)
            {
                // The position being shown is saved first, because m_rulePos is replaced a few
                // lines below.
                SaveRulePosition(true);
            }
            using (RuleMachineInterfaceClient uiProxy = new RuleMachineInterfaceClient())
            {
                // SubItems[0] holds the definition ID, as written by FillPredefinedPositionList.
                m_posdef = uiProxy.GetDefaultPosition(item.SubItems[0].Text);
                m_rulePos = uiProxy.GetNewRulePosition(m_posdef);
            }
            // Every new position starts with one execute condition, joined with 'and', comparing
            // the field constNoPrevRulePosIntID for equality with constMinusOne.
            m_rulePos.ExecuteConditions.Add(new RMCondition { Conjunction = Conjunction.and, Field = Properties.Resources.constNoPrevRulePosIntID, Condition = Condition.eq, Value = Properties.Resources.constMinusOne });
            // Here the position is shown before it is added to the rule, whereas
            // buttonAddRulePosition_Click adds it first and shows it afterwards.
            ShowRulePosition();
            m_rule.RulePositions.Add(m_rulePos);
            UpdatePositionList();
        }

        /// <summary>
        /// Rebuilds listViewSelectedRulePositions entirely. ListView.Clear removes the columns as
        /// well as the items, which is why both columns are added again on every call.
        /// </summary>
        private void UpdateSelectedPositionList()
        {
            listViewSelectedRulePositions.View = View.Details;
            listViewSelectedRulePositions.FullRowSelect = true;
            listViewSelectedRulePositions.Clear();

            listViewSelectedRulePositions.Columns.Add(Properties.Resources.constID, 0);
            listViewSelectedRulePositions.Columns.Add(Properties.Resources.headerTemplateName, 300);

            if (m_rule != null && m_rule.RulePositions != null)
            {
                foreach (RulePosition rp in m_rule.RulePositions)
                {
                    // The row's Name is set to the position's InternalID, so the row can be found
                    // by that key.
                    System.Windows.Forms.ListViewItem itemSRP = new System.Windows.Forms.ListViewItem(new string[] { rp.InternalID.ToString(), rp.PositionDefinition.Name, rp.PositionDefinition.ID }) { Name = rp.InternalID.ToString() };
                    listViewSelectedRulePositions.Items.Add(itemSRP);
                }

                // btnNext is enabled once the rule has at least one position; this method never
                // disables it again.
                if (m_rule.RulePositions.Count > 0)
                {
                    btnNext.Enabled = true;
                }
            }

            // Resizing by content and then by header size also widens the ID column, so its width
            // is reset to 0 at the end to keep the InternalID hidden.
            listViewSelectedRulePositions.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            listViewSelectedRulePositions.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

            listViewSelectedRulePositions.Columns[0].Width = 0;
        }

        /// <summary>
        /// Rebuilds the rows of listViewRulePositions from m_rule.RulePositions in list order.
        /// Items.Clear keeps the columns, and BeginUpdate/EndUpdate hold back repainting until the
        /// rebuild is done.
        /// </summary>
        private void UpdatePositionList()
        {
            listViewRulePositions.BeginUpdate();
            listViewRulePositions.Items.Clear();

            if (m_rule != null && m_rule.RulePositions != null)
            {
                foreach (RulePosition rp in m_rule.RulePositions)
                {
                    System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(new string[] { rp.InternalID.ToString(), rp.PositionDefinition.Name, rp.PositionDefinition.ID }) { Name = rp.InternalID.ToString() };
                    listViewRulePositions.Items.Add(item);
                }
            }
            // Rebuilt rows start unselected, so the current position's row is looked up by its
            // Name key and selected. The false argument matches keys of top-level items only, and
            // a row is selected only when exactly one matches.
            if (m_rulePos != null && listViewRulePositions.SelectedItems.Count == 0)
            {
                System.Windows.Forms.ListViewItem[] newItem = listViewRulePositions.Items.Find(m_rulePos.InternalID.ToString(), false);
                if (newItem.Length == 1)
                {
                    newItem[0].Selected = true;
                }
            }
            listViewRulePositions.EndUpdate();
        }

        /// <summary>
        /// Rebuilds listViewRules from m_ruleList. A null list leaves it empty; otherwise the first
        /// row is selected, so a rule is selected whenever any exist.
        /// </summary>
        private void UpdateRuleList()
        {
            listViewRules.BeginUpdate();
            listViewRules.Items.Clear();
            if (m_ruleList != null)
            {
                foreach (Rule r in m_ruleList)
                {
                    listViewRules.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { r.InternalID.ToString(), r.Name }));
                }
            }
            listViewRules.EndUpdate();
            if (listViewRules.Items.Count > 0) listViewRules.Items[0].Selected = true;
        }

        /// <summary>
        /// Fills the predefined position list with every default position the rule machine returns;
        /// a null result leaves the list empty.
        /// </summary>
        private void FillPredefinedPositionList()
        {
            listViewPredifinedRulePositions.BeginUpdate();
            listViewPredifinedRulePositions.Items.Clear();

            List<PositionDefinition> allPosDefs = null;
            using (RuleMachineInterfaceClient uiProxy = new RuleMachineInterfaceClient())
            {
                allPosDefs = uiProxy.GetDefaultPositions();
            }
            if (allPosDefs != null)
            {
                foreach (PositionDefinition pd in allPosDefs)
                {
                    // The ID is written twice: the first column serves as the lookup key for the
                    // add and drag handlers, and the third is the ID shown to the user.
                    listViewPredifinedRulePositions.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { pd.ID, pd.Name, pd.ID }));
                }
            }

            listViewPredifinedRulePositions.EndUpdate();
        }

        /// <summary>
        /// Removes every position whose InternalID equals the selected row's first column. That
        /// column holds InternalID.ToString(), so Guid.Parse accepts it. The parse is repeated for
        /// each element the predicate checks.
        /// </summary>
        private void buttonRemoveRulePosition_Click(object sender, EventArgs e)
        {
            if (listViewRulePositions.SelectedItems.Count == 0)
            {
                return;
            }
            m_rule.RulePositions.RemoveAll(
                delegate(RulePosition rp)
                {
                    return (rp.InternalID == Guid.Parse(listViewRulePositions.SelectedItems[0].SubItems[0].Text));
                });

            // The first remaining position becomes current and is shown. If the rule is now empty,
            // m_rulePos stays null and ShowRulePosition is not called.
            m_rulePos = null;
            if (m_rule.RulePositions.Count > 0)
            {
                m_rulePos = m_rule.RulePositions.First();
                ShowRulePosition();
            }
            UpdatePositionList();
        }

        /// <summary>
        /// Moves the current position one place earlier by removing and reinserting it. For [A, B,
        /// C] with C current, index 2 is removed to give [A, B], and inserting at 1 gives [A, C,
        /// B]. A first position (index 0) or one not in the rule (index -1) is left unchanged.
        /// </summary>
        private void buttonRulePositionUp_Click(object sender, EventArgs e)
        {
            if (m_rulePos != null)
            {
                int index = m_rule.RulePositions.IndexOf(m_rulePos);
                if (index > 0)
                {
                    RulePosition rp = m_rule.RulePositions[index];
                    m_rule.RulePositions.RemoveAt(index);
                    m_rule.RulePositions.Insert(index - 1, rp);
                    UpdatePositionList();
                }
            }
        }

        /// <summary>
        /// Moves the current position one place later. For [A, B, C] with B current, index 1 is
        /// removed to give [A, C], and inserting at 2 gives [A, C, B]. The last position, at Count
        /// - 1, is left unchanged.
        /// </summary>
        private void buttonRulePositionDown_Click(object sender, EventArgs e)
        {
            if (m_rulePos != null)
            {
                int index = m_rule.RulePositions.IndexOf(m_rulePos);
                if (index < m_rule.RulePositions.Count - 1)
                {
                    RulePosition rp = m_rule.RulePositions[index];
                    m_rule.RulePositions.RemoveAt(index);
                    m_rule.RulePositions.Insert(index + 1, rp);
                    UpdatePositionList();
                }
            }
        }

        /// <summary>
        /// Nothing happens unless a rule is loaded and a predefined position is selected in the
        /// list.
        /// </summary>
        private void buttonAddRulePosition_Click(object sender, EventArgs e)
        {
            if (m_rule != null && listViewPredifinedRulePositions.SelectedItems.Count > 0)
            {
                if (m_rulePos != null)
                {
                    SaveRulePosition(true);
                }
                using (RuleMachineInterfaceClient uiProxy = new RuleMachineInterfaceClient())
                {
                    m_posdef = uiProxy.GetDefaultPosition(listViewPredifinedRulePositions.SelectedItems[0].SubItems[0].Text);
                    m_rulePos = uiProxy.GetNewRulePosition(m_posdef);
                    m_rulePos.ExecuteConditions.Add(new RMCondition { Conjunction = Conjunction.and, Field = Properties.Resources.constNoPrevRulePosIntID, Condition = Condition.eq, Value = Properties.Resources.constMinusOne });
                }

                // The new position is appended, so it runs after the rule's existing positions
                // until it is moved with the up and down buttons.
                m_rule.RulePositions.Add(m_rulePos);

                ShowRulePosition();
                UpdatePositionList();
            }
        }
        #endregion
    }
}
