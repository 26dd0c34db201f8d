using System;
using System.Data.Odbc;
using System.Windows.Forms;
using TORLATIX.Core;


namespace TORLATIX.ValvaRia.DataExchange.UI.Controls
{
    public partial class DatabaseImporter : UserControl
    {
        private const string CLASS_NAME = nameof(TORLATIX) + "." + nameof(ValvaRia) + "." + nameof(DataExchange) + "." + nameof(UI) + "." + nameof(Controls) + "." + nameof(DatabaseImporter);

        // the current wokflow instance used to navigate through the workflow control objects
        private IImportWorkflow m_workflow;

        // the current control that is set as the parent of the layoutPanelWorkflow so it is visible to the user
        private WorkflowControl m_currentControl;

        /// <summary>
        /// Property that returns or sets the current workflow arguments.
        /// </summary>
        public WorkflowTransferObject TransferObject { get; set; }

        public DatabaseImporter()
        {
            InitializeComponent();
            SetTranslations();


        }

        public void SetImportWorkflow(string standardName)
        {
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            Back();
        }

        //provided to enable other user controls to aggregate this one
        public void BackStep()
        {
            Back();
        }

        //provided to enable other user controls to aggregate this one
        public void NextStep()
        {
            Next();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            Next();
        }

        private void SetTranslations()
        {
            lbDatabaseLabel.Text = Core.Translation.Txt(CLASS_NAME, "lbDatabaseLabel", "Select import source");
            btnBack.Text = Core.Translation.Txt(CLASS_NAME, "btnBack", "Back");
            btnNext.Text = Core.Translation.Txt(CLASS_NAME, "btnNext", "Next");
        }

        private void Back()
        {
            // Until ultraButton1 creates a workflow, Back and Next do nothing.
            if (m_workflow == null)
                return;

            SetCurrentVisibleControl(m_workflow.Back());
        }

        private void Next()
        {
            if (m_workflow == null)
                return;

            SetCurrentVisibleControl(m_workflow.Next());
        }

        /// <summary>
        /// A null step from the workflow leaves the current view shown.
        /// </summary>
        private void SetCurrentVisibleControl(WorkflowControl control)
        {
            if (control == null)
                return;
            // The previous step is only detached from the panel, not disposed, so only one step is
            // visible at a time.
            if (m_currentControl != null)
                m_currentControl.Parent = null;
            m_currentControl = control;
            m_currentControl.Parent = layoutPanelWorklow;
        }


        private void comboImports_SelectionChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each click replaces the workflow. The old one is disposed first, so only one is alive at
        /// a time.
        /// </summary>
        private void ultraButton1_Click(object sender, EventArgs e)
        {
            // dispose of the workflow, if it was already set
            if (m_workflow != null)
                m_workflow.Dispose();

            // create an instance of the specific workflow class
            m_workflow = new ImportWorkflow();

            // if transfer object is set, configure the workflow object
            if (TransferObject != null)
                m_workflow.SetTransferObject(TransferObject);

            // set current control for the first view
            SetCurrentVisibleControl(m_workflow.Current());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // The workflow is disposed only on explicit disposal, not on the
            // finalizer path.
            if (disposing && m_workflow != null)
                m_workflow.Dispose();

            base.Dispose(disposing);
        }
    }
}
