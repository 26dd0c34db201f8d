/*
 * A confirmation dialog for removing a job that still has inspections attached. IsDeletionAllowed
 * decides, with three counting queries, whether the job can simply go. If it cannot,
 * ExecuteDeletion opens this dialog inside one UserDatabase.ExecuteAction call and hands the
 * dialog that call's context. The user then either moves every linked row to another job or
 * deletes those rows. Either path marks the job deleted, makes sure a default TVI job remains, and
 * saves through the same context. Initialize must run before the dialog is shown, because both the
 * OK handler and the radio-button handler read the job and the context it stores.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class JobDeletionDialog : BaseDialog
    {
        #region Constant Fields

        /// <summary>
        /// Scope passed to Translation.Txt and Translation.Msg, so every text key below is looked
        /// up under this class.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.JobDeletionDialog";

        #endregion

        #region Fields

        /// <summary>
        /// Set by the first Dispose call so later calls return early.
        /// </summary>
        private bool m_isDisposed = false;

        /// <summary>
        /// Set only by Initialize; every merge, delete and count below is keyed on its JOB_PK.
        /// </summary>
        private JOB _jobToDelete;

        /// <summary>
        /// The context from ExecuteDeletion's ExecuteAction callback; every query, change and save
        /// in the dialog uses it, so they run while that callback is still executing.
        /// </summary>
        private WCUSEREntities _dbContext;

        #endregion

        #region Constructor

        /// <summary>
        /// Returns true only when the job has no undeleted section inspections, node inspections or
        /// job positions. The queries stop at the first nonzero count: with 2 section inspections,
        /// countSection is 2, nodes and positions are never queried and stay 0, and the result is
        /// false.
        /// </summary>
        public static bool IsDeletionAllowed(JOB job, WCProject wcProject)
        {
            int countNode = 0;
            int countJobPos = 0;
            int countSection = 0;

            // The counters are captured by the lambda, so they hold the counts after ExecuteAction
            // returns.
            wcProject.UserDatabase.ExecuteAction(context =>
            {
                countSection = GetJobConnectedSectionCount(job.JOB_PK, context);

                if (countSection == 0)
                {
                    countNode = GetJobConnectedNodeCount(job.JOB_PK, context);

                    if (countNode == 0)
                    {
                        countJobPos = GetJobConnectedJobPosCount(job.JOB_PK, context);
                    }
                }
            });

            return countNode == 0 && countSection == 0 && countJobPos == 0;
        }

        /// <summary>
        /// Rows with INS_Deleted set are not counted, so only live inspections block deletion.
        /// </summary>
        private static int GetJobConnectedSectionCount(Guid jobPk, WCUSEREntities context)
        {
            return
                context.SECINSP.Where(t => t.INS_Job_FK == jobPk && t.INS_Deleted == null).Count();
        }

        private static int GetJobConnectedNodeCount(Guid jobPk, WCUSEREntities context)
        {
            return context.NODINSP.Where(t => t.INS_Job_FK == jobPk && t.INS_Deleted == null).Count();
        }

        private static int GetJobConnectedJobPosCount(Guid jobPk, WCUSEREntities context)
        {
            return context.JOBPOS.Where(t => t.POS_Job_FK == jobPk && t.POS_Deleted == null).Count();
        }

        /// <summary>
        /// Returns true only when the user finishes the dialog with OK, which happens after a merge
        /// or delete has been saved. Cancel, the window close button or Cancel in the warning box
        /// gives false.
        /// </summary>
        public static bool ExecuteDeletion(JOB job, WCProject wcProject, List<JOB> jobs)
        {
            bool ret = false;

            wcProject.UserDatabase.ExecuteAction(context =>
            {
                using (var dialog = new JobDeletionDialog())
                {
                    // Must come before ShowDialog; the handlers read _jobToDelete and _dbContext.
                    dialog.Initialize(job, context);
                    dialog.SetMergableJobs(jobs);

                    ret = dialog.ShowDialog() == DialogResult.OK;
                }
            });

            return ret;
        }

        public JobDeletionDialog()
        {
            InitializeComponent();

            // hide help button
            ButtonHelpVisible = false;

            // Maps Esc and Enter to the bottom panel's Cancel and OK buttons, and so to the
            // overridden click handlers below.
            this.CancelButton = bottomPanel.CancelButton;
            this.AcceptButton = bottomPanel.OKButton;

            this.bottomPanel.CancelButton.Text = String.Empty;
            this.bottomPanel.OKButton.Text = String.Empty;

            InitializeLanguage();
        }

        private void Initialize(JOB job, WCUSEREntities dbContext)
        {
            _jobToDelete = job;
            _dbContext = dbContext;
        }


        private void SetMergableJobs(List<JOB> jobs)
        {
            // With ValueMember set to JOB_PK, lstJobs.SelectedValue returns the chosen job's Guid,
            // which the OK handler casts.
            this.lstJobs.DataSource = jobs;
            this.lstJobs.DisplayMember = "JOB_Key";
            this.lstJobs.ValueMember = "JOB_PK";
        }

        private void InitializeLanguage()
        {
            // Each Translation.Txt call takes a key and a fallback text, and replaces the text set
            // in the designer.
            this.TopTitle = Translation.Txt(CLASS_NAME, "InitializeLanguage_Title", "Job deletion");

            this.Title = this.TopTitle + " (v" + TORLATIXCommon.Application.Version + ")";

            this.TopRemarks = Translation.Txt(CLASS_NAME, "InitializeLanguage_Text",
                "This job is connected with several inspections. Please choose appropriate method below.");

            this.radioButton1.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_RadioButton1",
                "Merge inspections referring the job to be deleted, to the following job:");

            this.radioButton2.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_RadioButton2",
                "Delete all inspection data that is linked to the job selected for deletion");
        }

        #endregion

        #region Methods

        #region protected Base

        protected override void bottomPanel_ButtonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override void bottomPanel_ButtonOK_Click(object sender, EventArgs e)
        {
            // Disables the form while the merge or delete runs, so it cannot be clicked twice.
            // Every path that keeps the dialog open re-enables it.
            this.Enabled = false;
            Cursor.Current = Cursors.WaitCursor;
     
            if (radioButton1.Checked)
            {
                // With no job selected to merge with, the dialog stays open for the user to pick one.
                if (lstJobs.SelectedValue == null)
                {
                    Cursor.Current = Cursors.Default;
                    this.Enabled = true;
                    return;
                }

                // The value is the JOB_PK Guid because of the ValueMember set in SetMergableJobs.
                ExecuteMergeWith((Guid) lstJobs.SelectedValue);
            }
            else if (radioButton2.Checked)
            {
                ExecuteDeleteReferringInspections();
            }

            Cursor.Current = Cursors.Default;
            this.Enabled = true;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #endregion

        #region private Methods

        private void ExecuteMergeWith(Guid jobPk)
        {
            // Moves every row whose foreign key points at the job, across four tables. Unlike the
            // counting queries, this filter does not exclude rows with a deletion mark.
            _dbContext.SECINSP.Where(t => t.INS_Job_FK == _jobToDelete.JOB_PK)
                .ForEach(t => { t.INS_Job_FK = jobPk; });

            _dbContext.NODINSP.Where(t => t.INS_Job_FK == _jobToDelete.JOB_PK)
                .ForEach(t => { t.INS_Job_FK = jobPk; });

            _dbContext.JOBVAR.Where(t => t.JV_Job_FK == _jobToDelete.JOB_PK)
                .ForEach(t => { t.JV_Job_FK = jobPk; });

            _dbContext.JOBPOS.Where(t => t.POS_Job_FK == _jobToDelete.JOB_PK)
                .ForEach(t => { t.POS_Job_FK = jobPk; });

            // All changes are staged in the context first; nothing is written until
            // SaveAndSendMessages.
            _dbContext.Attach(_jobToDelete);
            _dbContext.MarkDeleted(_jobToDelete, true);

            SetDefaultJobIfMissing();

            _dbContext.SaveAndSendMessages();

        }

        private void ExecuteDeleteReferringInspections()
        {
            // Removes the rows of all four linked tables before the job itself is marked deleted;
            // like the merge, the changes are saved only by the final call.
            _dbContext.SECINSP.Where(t => t.INS_Job_FK == _jobToDelete.JOB_PK).ForEach(t => { _dbContext.DeleteObject(t); });
            _dbContext.NODINSP.Where(t => t.INS_Job_FK == _jobToDelete.JOB_PK).ForEach(t => _dbContext.DeleteObject(t));
            _dbContext.JOBPOS.Where(t => t.POS_Job_FK == _jobToDelete.JOB_PK).ForEach(t => _dbContext.DeleteObject(t));
            _dbContext.JOBVAR.Where(t => t.JV_Job_FK == _jobToDelete.JOB_PK).ForEach(t => _dbContext.DeleteObject(t));

            _dbContext.Attach(_jobToDelete);
            _dbContext.MarkDeleted(_jobToDelete, true);

            SetDefaultJobIfMissing();

            _dbContext.SaveAndSendMessages();
        }

        /// <summary>
        /// If no undeleted TVI job is flagged as default, the undeleted TVI job with the earliest
        /// JOB_Date gets the flag. First throws InvalidOperationException when no undeleted TVI job
        /// exists.
        /// </summary>
        private void SetDefaultJobIfMissing()
        {
            if (!_dbContext.JOB.Any(x => x.JOB_IsDefault == true && x.JOB_Deleted == null && x.JOB_Type == "TVI"))
            {
                _dbContext.JOB.Where(x => x.JOB_Deleted == null && x.JOB_Type == "TVI").OrderBy(x => x.JOB_Date).First().JOB_IsDefault = true;
            }
        }

        #endregion private Methods

        /// <summary>
        /// Runs when radioButton2 is checked and again when it is unchecked. Checking it disables
        /// the job list and asks for confirmation, showing live section and node counts. Yes falls
        /// through the switch and keeps the option. No checks radioButton1, which unchecks
        /// radioButton2, so this handler runs again and re-enables the list. Cancel, the default
        /// button, closes the whole dialog with DialogResult.Cancel.
        /// </summary>
        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton2.Checked)
            {
                lstJobs.Enabled = false;

                var countSection = GetJobConnectedSectionCount(this._jobToDelete.JOB_PK, this._dbContext);
                var countNode = GetJobConnectedNodeCount(this._jobToDelete.JOB_PK, this._dbContext);

                var dialogResult = VXMessageBox.Show(
                    Translation.Msg(CLASS_NAME, "RadioButton2_Checked",
                        "Choosing this option, will delete all referring {0} section-/lateral- and {1} node-inspections, including recorded videos and photos taken.\r\n\r\nThis process may take up a few minutes.\r\nAre you sure you want to continue?",
                        countSection, countNode),
                    Title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button3);

                switch (dialogResult)
                {
                    case DialogResult.Cancel:
                        bottomPanel_ButtonCancel_Click(bottomPanel.CancelButton, EventArgs.Empty);
                        return;
                    case DialogResult.No:
                        radioButton1.Checked = true;

                        return;
                }
            }
            else
            {
                lstJobs.Enabled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (m_isDisposed)
                return;

            m_isDisposed = true;

            if (disposing)
            {
                // Detaches the CheckedChanged handler before the controls are disposed.
                if (radioButton2 != null)
                    radioButton2.CheckedChanged -= this.radioButton2_CheckedChanged;

                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

    }
}
