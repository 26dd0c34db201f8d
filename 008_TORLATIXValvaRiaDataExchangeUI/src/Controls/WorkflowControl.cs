using TORLATIX.ValvaRia.DataExchange.Base;
using TORLATIX.ValvaRia.Database;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.DataExchange.UI.Controls
{
    public partial class WorkflowControl : UserControl, IWorkflowItem
    {
        const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.UI.Controls.WorkflowControl";

        /// <summary>
        /// ctor
        /// </summary>
        public WorkflowControl()
        {
            InitializeComponent();
        }

        public WorkflowControl(string controlTitle)
            : this()
        {
        }

        

        /// <summary>
        /// Shows the message in the read-only box at the bottom of the control; an empty string
        /// clears it.
        /// </summary>
        protected void ShowError(string message) {
            txtError.Text = message;
        }

        /// <summary>
        /// Defines the business object to run by the WorkflowControl
        /// </summary>
        public WorkflowTransferObject WorkflowObject
        {
            get;
            set;
        }

        
        /// <summary>
        /// Checks if the workflow item is ready to run
        /// </summary>
        public virtual bool IsValid {
            // The base step is always ready; derived steps override this to block running until
            // their input is complete.
            get {
                return true;
            }
        }

        /// <summary>
        /// Allows child controls to refresh there views
        /// </summary>
        public virtual void RefreshData() {

        }       
    }
}
