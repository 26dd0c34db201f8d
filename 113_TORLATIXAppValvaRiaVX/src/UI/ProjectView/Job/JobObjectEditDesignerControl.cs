namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Job
{
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Required by WinDesigner, must inherit from proper ancestors, always use this version in code
    /// </summary>
    public class JobObjectEditDesignerControl : ListEditBaseControl<JobRowModel>
    {
        private IContainer components;

        /// <summary>
        /// Initializes a new instance of the <see cref="JobObjectEditDesignerControl"/> class.
        /// </summary>
        public JobObjectEditDesignerControl()
        {
            // This intermediate class lets the designer work with a non-generic type while the
            // generic base supplies the list and edit behaviour.
            InitializeComponent();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        #endregion


        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // Only this class's own container is disposed here. The base class disposes what
                // it owns.
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
