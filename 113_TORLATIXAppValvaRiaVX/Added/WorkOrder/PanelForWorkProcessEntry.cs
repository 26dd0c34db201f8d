using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.Helpers;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// The entry of a work process protocol (GridContainer's new protocol of a job position): the
    /// protocol record (JOBPOSCOST) in the edit grid of the given template view, with the work
    /// process's entry information (WorkProcessEntryInfoHelper, one InfoSet per view) above it.
    /// </summary>
    public class PanelForWorkProcessEntry : DialogBase
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.PanelForWorkProcessEntry";
        private readonly WCProject m_WCProject;
        private readonly Label lblInfo = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 40, Visible = false };
        private GridContainer m_grid;

        public PanelForWorkProcessEntry(WCProject project)
        {
            m_WCProject = project;
            Title = Translation.Txt(CLASS_NAME, "Caption", "Work process");
            ClientSize = new System.Drawing.Size(700, 500);
            HideFunctionButtons();
            cmdCancel.Visible = false;
            panelContent.Controls.Add(lblInfo);
        }

        /// <summary>
        /// Shows the record in the edit grid of the view (a detail view of JOBPOSCOST); the grid saves
        /// and cancels it itself.
        /// </summary>
        public void SetGridContainer(string viewName, EntityObject record)
        {
            if (m_grid != null)
            {
                panelContent.Controls.Remove(m_grid);
                m_grid.Dispose();
            }
            m_grid = new GridContainer
            {
                Dock = DockStyle.Fill,
                ContainerGridMode = GridContainer.GridMode.SwitchListEdit,
                EditOnly = true,
                ManualEntryEnabled = true,
                ProgViewEditName = viewName,
                ProgViewListName = "grid_jobposcost",
            };
            panelContent.Controls.Add(m_grid);
            m_grid.BringToFront();
            m_grid.SetWCProject(m_WCProject);
            m_grid.SetDataSourceType(record?.GetType() ?? typeof(JOBPOSCOST), "COST_PK");
            if (record != null)
            {
                m_grid.SetDataSourceForEdit(record);
                m_grid.ShowEdit(record);
            }

            string info = WorkProcessEntryInfoHelper.LoadWorkProcessInfo(viewName);
            lblInfo.Text = info;
            lblInfo.Visible = !string.IsNullOrEmpty(info);
        }
    }
}
