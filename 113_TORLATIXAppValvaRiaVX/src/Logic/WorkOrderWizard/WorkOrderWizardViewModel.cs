/*
 * Holds the wizard state bound by the view: the job list, the chosen job or a new job's name and
 * type, and the filtered and associated entries. It raises SelectedJobHasChanged only when the
 * selected job actually changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.WorkOrderWizard
{
    public class WorkOrderWizardViewModel
    {
        private const string JOB_TYPE_REH = "REH";

        private const string JOB_TYPE_TVI = "TVI";
        private Guid? m_selectedJob;
        private Guid? m_selectedJobLast;

        public List<JobItemModel> Jobs { get; set; }
        public WorkOrderWizardViewModel()
        {
            AssociatedItems = new BindingList<AssociatedItemModel>();
            FilteredItems = new List<AssociatedItemModel>();
        }

        /// <summary>
        /// Returns a new list on every read, with "TVI" first.
        /// </summary>
        public BindingList<string> JobTypes => new BindingList<string> {
            JOB_TYPE_TVI,
            JOB_TYPE_REH
        };

        public Guid? SelectedJob
        {
            get => m_selectedJob;
            set
            {
                m_selectedJob = value;
                OnSelectedJobChange(EventArgs.Empty);
            }
        }

        public event EventHandler SelectedJobHasChanged;

        public string JobName { get; set; }
        public string JobType { get; set; }
        public bool IsInReadOnlyMode { get; set; }
        public List<AssociatedItemModel> FilteredItems { get; set; }
        public BindingList<AssociatedItemModel> AssociatedItems { get; set; }

        /// <summary>
        /// Compares against the last value it reported, not the previous field value. Setting the
        /// same job twice raises the event once, and setting null before any job was chosen raises
        /// nothing, because both fields start as null.
        /// </summary>
        protected virtual void OnSelectedJobChange(EventArgs e)
        {
            if (m_selectedJobLast == SelectedJob)
                return;

            m_selectedJobLast = SelectedJob;
            SelectedJobHasChanged?.Invoke(this, e);
        }
    }
}
