/*
 * Connects the work order wizard view, its view model and WorkOrderWizardService. Initialize must
 * run first: it loads jobs and, when a VX filter is active, the filtered sections, laterals and
 * nodes, then shows the view. Later calls from the view change the selected job or type, rebuild
 * the associated list, delete single links or save the work order. Without an active filter the
 * wizard is read-only and Save refuses.
 */
using System;
using System.Linq;
using TORLATIX.App.ValvaRia.VX;
using TORLATIX.App.ValvaRia.VX.LOGIC.WorkOrderWizard;
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database.Filter;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.WorkOrderWizard
{
    internal class WorkOrderWizardPresenter
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.WorkOrderWizard.WorkOrderWizardPresenter";
        private IWorkOrderWizardView m_view;
        private WorkOrderWizardService m_service;
        private WorkOrderWizardViewModel m_model;

        public bool HasActiveFilter => VxFilterProvider.VxFilter.IsFilterActive;

        public WorkOrderWizardPresenter(IWorkOrderWizardView view, WCProject project)
        {
            m_view = view;
            m_service = new WorkOrderWizardService(project);
            m_model = new WorkOrderWizardViewModel();
        }

        public void Initialize()
        {
            m_model.IsInReadOnlyMode = !HasActiveFilter;
            m_model.Jobs = m_service.GetJobsItems();

            if (HasActiveFilter)
            {
                m_model.FilteredItems.Clear();

                if (VxFilterProvider.VxFilter.IsSectionFilterActive)
                    m_model.FilteredItems.AddRange(m_service.FilteredSections());

                if (VxFilterProvider.VxFilter.IsLateralFilterActive)
                    m_model.FilteredItems.AddRange(m_service.FilteredLateral());

                if (VxFilterProvider.VxFilter.IsNodeFilterActive)
                    m_model.FilteredItems.AddRange(m_service.FilteredNode());

                // Until a job is chosen, the associated list is the filtered items themselves;
                // BindingList wraps that list rather than copying it.
                m_model.AssociatedItems = new System.ComponentModel.BindingList<AssociatedItemModel>(m_model.FilteredItems);
            }

            m_view.Show(m_model);
        }

        public void UseJob(Guid id)
        {
            m_model.SelectedJob = id;
        }

        /// <summary>
        /// Typed text that matches no job clears the selection and is kept as the name of a job to
        /// create on save.
        /// </summary>
        public void UseJob(string invalidText)
        {
            m_model.SelectedJob = null;
            m_model.JobName = invalidText;
        }

        public void JobIdHasChanged()
        {
            // Replaces the bound list with the job's stored links plus the filtered items not yet
            // linked.
            m_model.AssociatedItems = new System.ComponentModel.BindingList<AssociatedItemModel>(m_service.FillWorkOrderForJob(m_model.SelectedJob, m_model.FilteredItems));
        }

        public bool Save()
        {
            if (!HasActiveFilter)
                return false;

            // Saving requires either an existing job, or both a name and a type for a new one.
            if (!m_model.SelectedJob.HasValue)
            {
                if (string.IsNullOrEmpty(m_model.JobName) || string.IsNullOrEmpty(m_model.JobType))
                {
                    m_view.ShowMessageToUser(Translation.Txt(CLASS_NAME, "SaveErrorMessage", "Unable to save work order. Please choose job or provide name and type for new one"));
                    return false;
                }
            }

            // The service inserts only items whose Id is null; already linked items are passed
            // along but skipped.
            m_service.SaveWorkOrder(m_model.SelectedJob, m_model.JobName, m_model.JobType, m_model.AssociatedItems.Select(f => f));
            return true;
        }

        public void UnbindAssociatedItem(AssociatedItemModel associatedItem)
        {
            // Unsaved items have no link row and are left in the list untouched.
            if (!associatedItem.Id.HasValue)
                return;

            // The link row is deleted and committed immediately, independent of Save.
            m_service.DeleteAssociatedItem(associatedItem.Id.Value);
            m_model.AssociatedItems.Remove(associatedItem);            
        }

        public void ChangeJobType(string jobType)
        {
            m_model.JobType = jobType;
        }

        public void UnsubscribeModelSelectedJobHasChanged(EventHandler selectedJobHasChangedHandler)
        {
            m_model.SelectedJobHasChanged -= selectedJobHasChangedHandler;
        }
    }
}
