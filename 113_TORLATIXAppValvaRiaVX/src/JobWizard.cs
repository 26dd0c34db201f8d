/*
 * Implements a two-step job wizard and a small joint-counter dialog. The wizard moves each tab
 * page out of the hidden designer tab control into the wizard's content panel, keyed by tab key,
 * and ShowPanel makes exactly one of them visible. The job grid edits the JOB passed to the
 * constructor, with template defaults filled into empty columns. Finishing checks mandatory
 * template columns, commits the current project's user database and may open a GlobalMetaForm on a
 * temporary copy of the user database linked to the global meta database. The dialog edits a label
 * such as J3 or J3-4 through buttons, keys and typed digits, and returns it through JointCounter
 * on OK.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Data.EF.Common;
using System.Linq;
using System.IO;
using Infragistics.Win.UltraWinGrid;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class JobWizard : TORLATIX.Core.UI.WizardUI
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.JobWizard";
        private readonly JOB m_currentJob;
        /// <summary>
        /// Maps a tab key ("Standard", "JobData") to its page control; the same keys are used in
        /// FillStepsTable and looked up in ShowPanel.
        /// </summary>
        private readonly Dictionary<string, System.Windows.Forms.Control> m_panels = new Dictionary<string, System.Windows.Forms.Control>();
        private string m_invalidDataMessage;
        private string m_invalidDataCaption;
        /// <summary>
        /// When true, the wizard cannot be closed from the title bar while mandatory job fields are
        /// still empty (see OnShown).
        /// </summary>
        private bool m_disallowCancelWizard;
        /// <summary>
        /// Guards Dispose so a second call returns at once instead of disposing the grid twice.
        /// </summary>
        private bool m_isDisposed = false;
        /// <summary>
        /// Set by InitializeGlobalMeta in the constructor and later used to link the temporary user
        /// database to the meta database.
        /// </summary>
        private MetaDatabase m_globalMetaDb;
        private WCTemplate m_template;


        public JobWizard()
        {
            InitializeComponent();

            if (DesignMode)
            {
                return; //Do not initialize anything if used in designer
            }
        }

        /// <summary>
        /// The order matters: panels must be registered before the grid is set up, and the meta
        /// database must exist before Finish can build the temporary project.
        /// </summary>
        public JobWizard(JOB job, bool disallowCancelWizard = false)
            : this()
        {
            m_currentJob = job;
            m_disallowCancelWizard = disallowCancelWizard;

            Initialize();
            InitializeEventHandlers();
            InitializeGlobalMeta();
            InitializeGrids();
        }

        private void Initialize()
        {
            this.m_mainTitle = Core.Translation.Txt(CLASS_NAME, "Initialize_MainTitle", "Add/Modify job (v{0})", TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Version);
            this.m_wizardTitle = Core.Translation.Txt(CLASS_NAME, "Initialize_WizardName", "ValvaRia VX Job wizard");
            this.m_wizardSubtitle = Core.Translation.Txt(CLASS_NAME, "Initialize_WizardDescription", "Guides you through setting up a job");

            this.m_invalidDataMessage = Core.Translation.Msg(CLASS_NAME, "InvalidDataMessage", "The following mandatory fields are missing: ");
            this.m_invalidDataCaption = Core.Translation.Msg(CLASS_NAME, "InvalidDataCaption", "Invalid data");

            // Adding a page to panContent takes it out of the tab control, because a WinForms
            // control has only one parent; the hidden tab control then serves only as a
            // design-time container.
            for (int i = this.tabControl.Tabs.Count - 1; i >= 0; i--)
            {
                Infragistics.Win.UltraWinTabControl.UltraTab tab = this.tabControl.Tabs[i];
                System.Windows.Forms.Control panel = tab.TabPage;
                this.panContent.Controls.Add(panel);
                panel.Visible = false;
                this.m_panels.Add(tab.Key, panel);
            }

            // Init runs only after both panels are registered, because ShowPanel indexes m_panels
            // directly and would throw KeyNotFoundException for a missing key.
            this.Init();
        }

        private void InitializeEventHandlers()
        {
            this.Shown += this.OnShown;
        }

        private void OnShown(object sender, EventArgs args)
        {
            // The check runs when the form is first shown, so a job opened with mandatory fields
            // empty locks closing; a complete job leaves the cancel button and control box as they
            // were.
            if (m_disallowCancelWizard && !ValidateRequiredFields(out _))
            {
                this.SetPropertiesBtnCancel(true, false, false);
                // Hiding the control box also removes the window's close button.
                this.ControlBox = false; 
            }        
        }

        private void InitializeGlobalMeta()
        {
            // Looks for a preset global meta database by key in the system database; if there is
            // no key, no matching MetaDir or no connection, the local SQLite file WCMETA.db3 under
            // ResourcesPath\sqlCE is used instead, so m_globalMetaDb is set either way.
            string strGlobalMetaDatabase = TORLATIX.ValvaRia.ValvaRiaCommon.Application.PresetGlobalMetaDatabase();
            MetaDir useMetaDir = null;
            if (!string.IsNullOrEmpty(strGlobalMetaDatabase))
            {
                useMetaDir = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase.FindMetaDirByKey(strGlobalMetaDatabase);
            }
            if (useMetaDir != null)
            {
                TORLATIX.Data.ConnectionInfo cInfoGMeta = useMetaDir.GetConnection(); 
                if (cInfoGMeta != null)
                {
                    var metaDirConnection = new TORLATIX.Data.DataConnector(cInfoGMeta);
                    // The outer connector wraps the base connection under the name "WCMETA"; the
                    // same two-level wrapping is used for the fallback and for the temporary
                    // WCUSER copy.
                    TORLATIX.Data.DataConnector gMetaConnector = new TORLATIX.Data.DataConnector(metaDirConnection, "WCMETA", true);
                    this.m_globalMetaDb = new MetaDatabase(gMetaConnector, false);
                }
            }

            if (m_globalMetaDb is null)
            {
                TORLATIX.Data.DataConnector gMetaConnector = new TORLATIX.Data.DataConnector(
                    new TORLATIX.Data.DataConnector(
                        new TORLATIX.Data.ConnectionInfo()
                        {
                            DatabaseType = TORLATIX.Data.DatabaseType.SQLite,
                            DataSource = System.IO.Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ResourcesPath, "sqlCE"),
                            DatabaseName = "WCMETA.db3"
                        }),
                    "WCMETA", true);
                this.m_globalMetaDb = new MetaDatabase(gMetaConnector, false);
            }
        }

        private void InitializeGrids()
        {
            // The template section is kept in a field because AssignDefaultValues and the
            // temporary project built on Finish reuse it.
            m_template = TORLATIX.ValvaRia.WCProject.CurrentProject.CurrentTemplateSection;

            this.grdJob.InitializeDataSource(TORLATIX.ValvaRia.WCProject.CurrentProject ,typeof(JOB));
            this.grdJob.SetView(m_template ,"");
            // The grid must edit the record before defaults are applied, since AssignDefaultValues
            // reads each column's original value and writes into grdJob.CurrentRecord.
            this.grdJob.EditRecord(m_currentJob);

            AssignDefaultValues();
        }

        private void AssignDefaultValues()
        {
            foreach (GridColumn col in grdJob.AllColumns)
            {
                // Only columns whose original value is null or converts to an empty string get a
                // template default, so values already on the job are never overwritten.
                if (string.IsNullOrEmpty((col.ValueOriginal)?.ToString()))
                {
                    col.ApplyDefaultValuesFromTemplateIfNotNull();
                    col.UpdateRecord(grdJob.CurrentRecord);
                }
            }
            // The view is set again and the data updated so the grid reflects the defaults just
            // written into the record.
            this.grdJob.SetView(this.m_template, "");
            this.grdJob.UpdateData();
        }
        protected override void FillStepsTable()
        {
            base.FillStepsTable();
            // The keys "Standard" and "JobData" must match the tab keys registered in m_panels.
            this.AddPanel(0, 2, Core.Translation.Txt(CLASS_NAME, "FillStepsTable.Standard", "Standard"), "Standard", true);
            this.AddPanel(1, 1, Core.Translation.Txt(CLASS_NAME, "FillStepsTable.JobData", "Job data"), "JobData", true);
        }

        protected override void ShowPanel()
        {
            this.SetPropertiesBtnNext(true, true, false);
            foreach (System.Windows.Forms.Control panel in this.m_panels.Values)
            {
                panel.Visible = false;
            }
            // Every panel is hidden first so that only the current step's panel stays visible.
            this.m_panels[this.m_currentPanel].Visible = true;

            if (this.m_currentPanel == "JobData")
            {
                // JobData is the last step: the Next button is reconfigured and base.ShowPanel is
                // skipped for it.
                this.SetPropertiesBtnNext(true, false, false);
                return;
            }
            else
            {
                base.ShowPanel();
            }
        }

        protected override void btnFinish_Click(object sender, System.EventArgs e)
        {
            List<string> emptyFields;
            if (!ValidateRequiredFields(out emptyFields))
            {
                // Each missing mandatory field's caption goes on its own line, and the wizard
                // stays open.
                LongTextMessageBox.Show(string.Join(Environment.NewLine, emptyFields), m_invalidDataCaption, m_invalidDataMessage, MessageBoxButtons.OK);
                return;
            }

            // The project's user database is committed before the grid data is updated and the
            // dialog result is set.
            TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.Commit(true);

            this.grdJob.UpdateData();
            this.DialogResult = DialogResult.OK;

            base.btnFinish_Click(sender, e);

            if (TORLATIX.ValvaRia.ValvaRiaCommon.Application.AssignParticipantsBeforeSurvey())
            {
                // The GlobalMetaForm works on a temporary project, not the current one, and is
                // disposed when the dialog closes.
                using (var g = new GlobalMetaForm(InitializeProjectForSystemMetaDatabase(), TORLATIX.ValvaRia.WCProject.CurrentProject))
                {
                    g.ShowDialog();
                }
            }
        }

        private WCProject InitializeProjectForSystemMetaDatabase()
        {
            // A GUID name keeps each temporary copy separate, so repeated Finish calls never
            // overwrite one another's files.
            string tempDatabaseName = Guid.NewGuid().ToString() + ".db3";

            // Make a copy of WCUSER
            File.Copy(System.IO.Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ResourcesPath, "sqlCE", "WCUSER.db3"),
            System.IO.Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ResourcesPath, "sqlCE", tempDatabaseName));
            // The copy is registered for deletion on exit; nothing else in this method removes it.
            Super.TemporaryFilesToDeleteOnExit.Add(System.IO.Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ResourcesPath, "sqlCE", tempDatabaseName));

            var wcUser = new UserDatabase(
                    new TORLATIX.Data.DataConnector(
                        new TORLATIX.Data.DataConnector(
                            new TORLATIX.Data.ConnectionInfo(TORLATIX.Data.DatabaseType.SQLite)
                            {
                                DataSource = System.IO.Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ResourcesPath, "sqlCE"),
                                DatabaseName = tempDatabaseName
                            }),
                        "WCUSER", true),
                    false);

            // Uses the copy's first project, or creates one if none is valid.
            TORLATIX.ValvaRia.Business.Project prj = wcUser.FirstProject();
            if (!(BaseObjects.IsValid(prj)))
                prj = wcUser.NewProject("New Project", "UKN");

            wcUser.Insert(prj);
            // The project path points to a fixed folder under sqlCE rather than to a real project
            // location.
            prj.Data.PRJ_Path = System.IO.Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ResourcesPath, "sqlCE", "TempPath_DoNotUse");
            wcUser.Commit();

            wcUser.SetMetaDbInfo(new TORLATIX.Data.DataConnector(this.m_globalMetaDb.Connector, "WCMETA", true), null);

            // Copies the current project's default template reference so the temporary project
            // uses the same template.
            prj.Data.PRJ_DefTemplate_REF = TORLATIX.ValvaRia.WCProject.CurrentProject.ThisProject.PRJ_DefTemplate_REF;

            if (prj.Found)
            {
                wcUser.Update(prj);
            }
            else
            {
                wcUser.Insert(prj);
            }

            wcUser.Commit();

            // Makes sure at least one job exists, then marks the first job as the default and
            // gives it the project's template reference.
            if (wcUser.Entity.JOB.FirstOrDefault() is null)
            {
                TORLATIX.ValvaRia.Business.Job newJob = wcUser.NewJob("1", "TVI");
                wcUser.Insert(newJob);
                wcUser.Commit();
            }
            var job = wcUser.Entity.JOB.First();
            job.JOB_IsDefault = true;
            job.JOB_DefSectionTpl_REF = prj.Data.PRJ_DefTemplate_REF;
            wcUser.Commit();

            wcUser.SetMetaDbInfo(this.m_globalMetaDb.Connector);
            // The returned project pairs the system database with the temporary user database and
            // uses the same template section as the job grid.
            return new WCProject(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase, wcUser) { CurrentTemplateSection = m_template };
        }

        /// <summary>
        /// Returns true with an empty list when every mandatory column has a value, or when the
        /// grid has no columns; otherwise it lists the caption of each empty mandatory column.
        /// </summary>
        private bool ValidateRequiredFields(out List<string> emptyFields)
        {
            bool validFields = true;
            emptyFields = new List<string>();

            if (grdJob.AllColumns != null)
            {
                foreach (var column in grdJob.AllColumns)
                {
                    if (column.TemplateCol.COL_Mandatory == true)
                    {
                        // The edited value is checked when the column was changed, the original
                        // value otherwise, so a cleared field counts as missing.
                        var columnValue = column.ValueChanged ? column.ValueNew : column.ValueOriginal;
                        if (columnValue == (object)null || columnValue == System.DBNull.Value || string.IsNullOrEmpty(columnValue?.ToString()))
                        {
                            emptyFields.Add(column.TemplateCol.COL_Caption);
                            validFields = false;
                        }
                    }
                }
            }

            return validFields;
        }

        protected override void Dispose(bool disposing)
        {
            if (m_isDisposed)
            {
                return;
            }

            m_isDisposed = true;

            if (disposing)
            {
                grdJob.Dispose();
                components?.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    public partial class JointCounterDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Setting null or an empty string stores "J0". The field starts as "" and only the setter
        /// substitutes J0, so set this before showing the dialog, or the label starts empty and the
        /// buttons match nothing.
        /// </summary>
        public string JointCounter
        {
            get { return m_jointCounter; }
            set 
            {
                m_jointCounter = value;
                if (string.IsNullOrEmpty(m_jointCounter))
                {
                    m_jointCounter = "J0";
                }
            }
        }
        private string m_jointCounter = "";

        /// <summary>
        /// Matches a single count such as J12 or j12; the char group keeps the letter's case for
        /// the rebuilt label.
        /// </summary>
        System.Text.RegularExpressions.Regex m_rx_singlecount = new System.Text.RegularExpressions.Regex(@"^(?<char>j|J)(?<num1>\d+)$");
        /// <summary>
        /// Matches a double count such as J1-2, with num1 before the dash and num2 after it.
        /// </summary>
        System.Text.RegularExpressions.Regex m_rx_doublecount = new System.Text.RegularExpressions.Regex(@"^(?<char>j|J)(?<num1>\d+)\-(?<num2>\d+)$");

        /// <summary>
        /// Digits typed since the last button press; both counter buttons clear it.
        /// </summary>
        string m_keyPressText = "";

        public JointCounterDialog()
        {
            InitializeComponent();

            // The button texts are cleared so only their designer images show.
            this.buttonOK1.Text = "";
            this.buttonCancel1.Text = "";

            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.JointCounterDialog_KeyPress);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.JointCounterDialog_KeyDown);
        }

        private void JointCounterDialog_KeyDown(object sender, KeyEventArgs e)
        {
            // Only unmodified keys are handled; KeyPreview is on, so the form sees these keys
            // before the focused control does.
            if (!e.Alt && !e.Control && !e.Shift)
            {
                if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Add)
                {
                    this.btnIncrement.PerformClick();
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Subtract)
                {
                    this.btnDecrement.PerformClick();
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                }
            }
        }

        private void JointCounterDialog_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (char.IsNumber(e.KeyChar))
            {
                // Digits accumulate until a button press clears the buffer. Typing 1 and then 2
                // shows J1 and then J12. The typed text would overflow once it is larger
                // than Int32.MaxValue, so a digit that would make it too large is ignored.
                int typedCount;
                if (!int.TryParse(m_keyPressText + e.KeyChar.ToString(), out typedCount))
                    return;
                m_keyPressText += e.KeyChar.ToString();
                // The label is reset to J0 so that adding the typed number gives J plus that
                // number: with buffer "12", J0 plus 12 becomes J12.
                this.lblJointCounter.Text = "J0";
                UpdateCounter(m_rx_singlecount, "num1", this.makeSingleCount, typedCount);
            }
        }

        private void JointCounterDialog_Load(object sender, EventArgs e)
        {
            this.lblJointCounter.Text = JointCounter;
        }

        private string makeDoubleCount(string jChar, int count)
        {
            // For example, jChar "J" and count 3 give "J3-4".
            return string.Format("{0}{1}-{2}", jChar, count, count + 1);
        }

        private string makeSingleCount(string jChar, int count)
        {
            return string.Format("{0}{1}", jChar, count);
        }

        /// <summary>
        /// Update joint counter label.
        /// </summary>
        /// <param name="rx">Regex which identifies count format and counters.</param>
        /// <param name="numGroup">Group name for count to be adjusted.</param>
        /// <param name="makeCounter">Delegate for counter construction.</param>
        /// <param name="adjustCount">Optional adjustment for current counter.</param>
        /// <returns>True if counter was adjusted to make counter (valid Regex match).</returns>
        private bool UpdateCounter(System.Text.RegularExpressions.Regex rx, string numGroup, Func<string, int, string> makeCounter, int adjustCount = 0)
        {
            System.Text.RegularExpressions.Match m = rx.Match(lblJointCounter.Text);
            if (m.Success)
            {
                string jChar = m.Groups["char"].Value;
                // The matched number plus the adjustment; a negative result leaves the label
                // unchanged, yet the method still returns true, so decrementing J0 stays at J0.
                int group_val = Int32.Parse(m.Groups[numGroup].Value) + adjustCount;
                if (group_val >= 0)
                    this.lblJointCounter.Text = makeCounter(jChar, group_val);

                return true;
            }

            return false;
        }

        private void btnIncrement_Click(object sender, System.EventArgs e)
        {
            m_keyPressText = "";

            //J1 -> J1-2 or J1-2 -> J2
            if (UpdateCounter(m_rx_singlecount, "num1", this.makeDoubleCount))
                return;

            // Increment on a double count keeps the upper number: J1-2 becomes J2.
            UpdateCounter(m_rx_doublecount, "num2", this.makeSingleCount);
        }

        private void btnDecrement_Click(object sender, System.EventArgs e)
        {
            m_keyPressText = "";

            //J2 -> J1-2 or J1-2 -> J1
            if (UpdateCounter(m_rx_singlecount, "num1", this.makeDoubleCount, -1)) 
                return;

            // Decrement on a double count keeps the lower number: J1-2 becomes J1, and J2 first
            // becomes J1-2 because num1 minus 1 is passed to makeDoubleCount.
            UpdateCounter(m_rx_doublecount, "num1", this.makeSingleCount);
        }

        private void buttonOK1_Click(object sender, System.EventArgs e)
        {
            // The designer gives this button DialogResult.OK, so the form closes with OK after the
            // label text has been stored.
            this.JointCounter = this.lblJointCounter.Text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
