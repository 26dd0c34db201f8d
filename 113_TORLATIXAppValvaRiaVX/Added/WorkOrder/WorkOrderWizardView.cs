/*
 * Builds the wizard's controls in code and hands every user action to a WorkOrderWizardPresenter
 * that it creates with itself as the view. Load starts the presenter, and Show rebinds the job
 * combos and the item grid from the model. While Show binds, m_showing keeps the combo events it
 * raises from reaching the presenter. The model's SelectedJobHasChanged event is handled here and
 * unsubscribed through the presenter when the form closes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.LOGIC.WorkOrderWizard;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// The work order wizard (MainForm.RunFunction_WorkOrderWizard): the objects of the active filter
    /// are put into a work order of an existing job or of a new job with a name and a type. The
    /// view of WorkOrderWizardPresenter: it shows the model the presenter hands it and reports the
    /// user's choices back; without an active filter it only shows the jobs.
    /// </summary>
    public class WorkOrderWizardView : DialogBase, IWorkOrderWizardView
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.WorkOrderWizardView";
        private readonly WorkOrderWizardPresenter m_presenter;
        private readonly ComboBox comboJob = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDown };
        private readonly ComboBox comboJobType = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly DataGridView gridItems = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private WorkOrderWizardViewModel m_model;
        private bool m_showing;

        public WorkOrderWizardView(WCProject project)
        {
            m_presenter = new WorkOrderWizardPresenter(this, project);
            Title = Translation.Txt(CLASS_NAME, "Title", "Work order wizard");
            ClientSize = new System.Drawing.Size(600, 420);
            panelContent.Controls.Add(gridItems);
            panelContent.Controls.Add(comboJobType);
            panelContent.Controls.Add(comboJob);
            cmdDelete.Visible = true;
            cmdDelete.Click += (s, e) => UnbindSelectedItem();
            // DialogResult None keeps the form open when the presenter's Save returns false; the
            // click handler sets OK and closes only on success.
            cmdOk.DialogResult = DialogResult.None;
            cmdOk.Click += (s, e) => { if (m_presenter.Save()) { DialogResult = DialogResult.OK; Close(); } };
            comboJob.SelectionChangeCommitted += (s, e) => UseJob();
            // TextUpdate runs UseJob on each keystroke, so the presenter gets the typed text as a
            // job name while the user types.
            comboJob.TextUpdate += (s, e) => UseJob();
            comboJobType.SelectionChangeCommitted += (s, e) => m_presenter.ChangeJobType(comboJobType.SelectedItem as string);
            Load += (s, e) => m_presenter.Initialize();
            FormClosed += (s, e) => { if (m_model != null) m_presenter.UnsubscribeModelSelectedJobHasChanged(Model_SelectedJobHasChanged); };
        }

        public void Show(WorkOrderWizardViewModel model)
        {
            m_showing = true;
            m_model = model;
            // Removing the handler before adding it keeps a single subscription when Show runs
            // again with the same model.
            m_model.SelectedJobHasChanged -= Model_SelectedJobHasChanged;
            m_model.SelectedJobHasChanged += Model_SelectedJobHasChanged;
            comboJob.DisplayMember = nameof(JobItemModel.Key);
            comboJob.ValueMember = nameof(JobItemModel.Id);
            comboJob.DataSource = model.Jobs;
            // Binding a data source selects its first job, so the index is cleared to let the text
            // show the model's JobName instead.
            comboJob.SelectedIndex = -1;
            comboJob.Text = model.JobName ?? string.Empty;
            comboJobType.DataSource = model.JobTypes;
            comboJobType.SelectedIndex = -1;
            gridItems.DataSource = model.AssociatedItems;
            comboJob.Enabled = comboJobType.Enabled = cmdOk.Enabled = cmdDelete.Enabled = !model.IsInReadOnlyMode;
            m_showing = false;
        }

        public void ShowMessageToUser(string message)
        {
            VXMessageBox.Show(message, Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>A job chosen from the list is used; typed text that names no job is the new job's name.</summary>
        private void UseJob()
        {
            if (m_showing || m_model == null)
                return;
            // Typed text that exactly matches a job's Key, case included, counts as choosing that
            // job.
            var job = comboJob.SelectedItem as JobItemModel ?? m_model.Jobs?.FirstOrDefault(j => j.Key == comboJob.Text);
            if (job != null)
                m_presenter.UseJob(job.Id);
            else
                m_presenter.UseJob(comboJob.Text);
            // The job type can only be changed for a new job, and never in read-only mode.
            comboJobType.Enabled = job == null && !m_model.IsInReadOnlyMode;
        }

        private void Model_SelectedJobHasChanged(object sender, EventArgs e)
        {
            m_presenter.JobIdHasChanged();
            // Rebinding after the presenter has handled the change makes the grid show the model's
            // current item list.
            gridItems.DataSource = m_model.AssociatedItems;
        }

        private void UnbindSelectedItem()
        {
            // Does nothing when there is no current row or when the row is not bound to an
            // AssociatedItemModel.
            if (gridItems.CurrentRow?.DataBoundItem is AssociatedItemModel item)
            {
                m_presenter.UnbindAssociatedItem(item);
                gridItems.DataSource = m_model.AssociatedItems;
            }
        }
    }
}
