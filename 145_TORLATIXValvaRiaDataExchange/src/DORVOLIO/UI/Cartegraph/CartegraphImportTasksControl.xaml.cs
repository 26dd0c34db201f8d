/*
 * Wraps one cgTasksClass record as a bindable row for selection. The constructor copies the task's
 * display values once, and only IsSelected raises PropertyChanged, so a bound check box tracks
 * selection while the other columns stay as copied.
 */
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model;
using System;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Cartegraph
{
    public class TaskRowModel : System.ComponentModel.INotifyPropertyChanged
    {
        private bool _isSelected;
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                // Notifies only on a real change, so setting the same value twice raises no event.
                if (_isSelected != value)
                {
                    _isSelected = value;
                    PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(IsSelected)));
                }
            }
        }

        public string IDField { get; set; }
        public string ActivityField { get; set; }
        public string cgAssetAndIdField { get; set; }
        public string PriorityField { get; set; }
        public string StatusField { get; set; }
        public string WorkOrderField { get; set; }
        public DateTime? DueDateField { get; set; }

        /// <summary>
        /// The values are copied at construction, so later edits to the task object do not show in
        /// this row.
        /// </summary>
        public TaskRowModel(cgTasksClass task)
        {
            IDField = task.IDField;
            WorkOrderField = task.WorkOrderField;
            cgAssetAndIdField = task.cgAssetAndIdField;
            ActivityField = task.ActivityField;
            PriorityField = task.PriorityField;
            StatusField = task.StatusField;
            DueDateField = task.DueDateField;
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }
}
