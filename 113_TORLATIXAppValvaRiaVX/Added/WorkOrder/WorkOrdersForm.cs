using System;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// The work orders window (MainForm.RunFunction_WorkOrderManage): an MDI object window, one at a
    /// time, that lists the project's jobs in the work order views of the template and edits them.
    /// The job grid shows New and Multiple action only here (GridContainer.UpdateFunctionState).
    /// </summary>
    public class WorkOrdersForm : FormBase
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.WorkOrdersForm";
        private readonly GridContainer GridJOB;

        public WorkOrdersForm(WCProject project) : base(project)
        {
            Text = Translation.Txt(CLASS_NAME, "Caption", "Work orders");
            // the work order views are the section template's (its activation reads the template's unit)
            CurrentTemplate = project.CurrentTemplateSection;
            GridJOB = new GridContainer
            {
                Name = "GridJOB",
                Dock = DockStyle.Fill,
                ContainerGridMode = GridContainer.GridMode.SwitchListEdit,
                ManualEntryEnabled = true,
                ProgViewEditName = "detail_job_workorder",
                ProgViewListName = "grid_job_workorder",
            };
            Controls.Add(GridJOB);
            GridJOB.SetWCProject(project);
            GridJOB.SetDataSourceType(typeof(JOB), "JOB_PK");
            // the list takes the template's work order view and the project's rehab jobs (WorkOrdersModel)
            Load += (s, e) =>
            {
                GridJOB.ChangeTemplate(CurrentTemplate, true);
                GridJOB.SetDataSource(new Models.View.WorkOrdersModel(project).GetObjects(typeof(JOB)));
                GridJOB.ShowList();
            };
        }

        /// <summary>The job grid of the window.</summary>
        public GridContainer GridContainer => GridJOB;
    }
}
