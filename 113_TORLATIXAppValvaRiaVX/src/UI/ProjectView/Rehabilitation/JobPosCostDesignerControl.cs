using System.ComponentModel;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Rehabilitation
{
    /// <summary>
    /// Designer class for the JobPosCost ListEditBaseControl.
    /// This is a workaround because Infragistics neither renders nor loads a control
    /// into the designer when it has typed generics.
    /// </summary>
    public partial class JobPosCostDesignerControl: ListEditBaseControl<JobPosCostRowModel>
    {
        /// <summary>
        /// Exists only as a non-generic type so the designer can load the control; it adds no
        /// behaviour.
        /// </summary>
        public JobPosCostDesignerControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
