/*
 * Lets the user choose between importing GIS shapes into a new project and importing them into an
 * existing one, and keeps the shared ImportFromShapeViewModel in step with that choice. The
 * view-model constructor builds two child panels and puts both in pnlSettings;
 * UpdateVisibleSettings shows one and hides the other. Choosing an entry in the target-project
 * combo fills in the project path and name and locks the target settings. Choosing the blank entry
 * unlocks them again. The combo is visible and filled only while ExpertMode is on.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.UI.NewProject;
using Infragistics.Win.UltraWinEditors;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport
{
    public partial class GisImportSettingsControl : UserControl, IStepPanel
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport.GisImportSettingsControl";
        private ImportFromShapeViewModel _viewModel;
        public NewProjectSettingsControl _newProjectSettingsControl;
        private GisImportToExistingProjectSettings _importToExistingProjectSettings;

        public AutoNamingControl AutoNamingControl => _newProjectSettingsControl.AutoNamingControl;

        /// <summary>
        /// ctor
        /// </summary>
        public GisImportSettingsControl()
        {
            InitializeComponent();
            lblImportToExistingProject.Text = Translation.Txt(CLASS_NAME, "lblImportToExistingProject", "Import to existing project:");            
        }
       
        /// <summary>
        /// Fills the target combo with the user's project directories, projected to Id/Text pairs
        /// that DisplayMember and ValueMember bind to.
        /// </summary>
        private void LoadProjectList()
        {
            // Only projects whose PDIR_DatabaseType is one of these two exact strings are listed,
            // and any project with the 0x00010000 status bit set is left out.
            string[] databaseType = { "SQLCE", "SQLITE" };
            var projectList = TORLATIXCommon.Application.Environment.SystemDatabase
                .PROJDIRSByUser(TORLATIXCommon.Application.CurrentUser)
                .Where(item => (item.PDIR_Status & 0x00010000) == 0 && databaseType.Contains(item.PDIR_DatabaseType))
                .Select(item => new { Id = (Guid?)item.PDIR_PK, Text = item.PDIR_Key })
                .ToList();
            // The blank entry with a null Id at index 0 stands for "new project";
            // UpdateVisibleSettings and the error path in ComboTargetImportProject_ValueChanged
            // both rely on it being at index 0.
            projectList.Insert(0, new { Id = (Guid?)null, Text = string.Empty });

            comboTargetImportProject.DataSource = projectList;
            comboTargetImportProject.DisplayMember = "Text";
            comboTargetImportProject.ValueMember = "Id";
            //Workaround while Infragistics comboboxes are beeing removed - Works with old binding
            comboTargetImportProject.Nullable = true;
        }

        /// <summary>
        /// Both child panels are built before InitializeComponent but can only be added after it,
        /// because pnlSettings exists only once InitializeComponent has run. The existing-project
        /// panel receives the same view model, so its checkbox choices land in the same object this
        /// control updates.
        /// </summary>
        public GisImportSettingsControl(ImportFromShapeViewModel viewModel)
        {
            this._viewModel = viewModel;
            _newProjectSettingsControl = new NewProjectSettingsControl(_viewModel.ProjectModel);
            _newProjectSettingsControl.Dock = DockStyle.Fill;
            _importToExistingProjectSettings = new GisImportToExistingProjectSettings(_viewModel);
            _importToExistingProjectSettings.Visible = false;            
            InitializeComponent();
            pnlSettings.Controls.Add(_newProjectSettingsControl);
            pnlSettings.Controls.Add(_importToExistingProjectSettings);
        }

        /// <summary>
        /// Mirrors the visibility of the existing-project row. The project list loads the first
        /// time the row is shown, and the DataSource check stops it from being queried again on
        /// later toggles.
        /// </summary>
        public bool ExpertMode
        {
            get
            {
                return pnlExistingProject.Visible;
            }
            set
            {
                pnlExistingProject.Visible = value;
                if (value && comboTargetImportProject.DataSource == null)
                    LoadProjectList();
            }
        }

        internal void HideProjectName()
        {
            _newProjectSettingsControl.HideProjectName();
        }

        internal CatalogTemplateModelGuids GetCatalogTemplate()
        {
            return _newProjectSettingsControl.GetCatalogTemplate();
        }

        #region IStepPanel Members

        /// <summary>
        /// Validates the Controls in a Step from inside
        /// </summary>
        /// <returns>true, when the dialog may close</returns>
        public bool ValidateStep()
        {
            // When an existing project is chosen, the new-project fields are hidden and not used,
            // so their validation is skipped.
            if (_viewModel.ExistingProjectForImport != null)
                return true;
            return _newProjectSettingsControl.ValidateStep();
        }

        /// <summary>
        /// Validates the Controls while the controls navigate
        /// </summary>
        /// <returns>true, when the dialog may close</returns>
        public bool ValidateOnNextClick()
        {
            return true;
        }

        #endregion

        #region IStepPanel Members

        bool IStepPanel.Visible { get => Visible; set => Visible = value; }

        Point IStepPanel.Location { get => Location; set => Location = value; }

        /// <summary>
        /// Prepares the controls for the validation
        /// </summary>
        public void PrepareControls()
        {
            _newProjectSettingsControl.PrepareControls();
        }

        #endregion

        /// <summary>
        /// Swaps the visible panel first and then copies the selected Id into the view model; Value
        /// is null for the blank entry, which takes the else branch.
        /// </summary>
        private void ComboTargetImportProject_ValueChanged(object sender, EventArgs e)
        {
            UpdateVisibleSettings();

            _viewModel.ExistingProjectForImport = (Guid?)comboTargetImportProject.Value;
            if (_viewModel.ExistingProjectForImport != null)
            {
                try
                {
                    // The path comes from the helper and the name from the combo text; target
                    // settings and the project name are then locked so the new-project controls
                    // cannot change them.
                    _viewModel.ProjectModel.ProjectPath = ImportToGisProjectHelper.GetProjectPath(_viewModel.ExistingProjectForImport.Value);
                    _viewModel.ProjectModel.ProjectName = comboTargetImportProject.Text;
                    _viewModel.ImportShapeModel.SetProjectName(comboTargetImportProject.Text);

                    _viewModel.ProjectModel.AllowToChangeTargetSettings = false;
                    _viewModel.ImportShapeModel.CanChangeProjectName = false;
                }
                catch
                {                    
                    VXMessageBox.Show(Translation.Txt(CLASS_NAME, "ImportGisFailedToLoadProjectData", "Failed to load data for project to import. Please check if project exists on disk."));
                    // On any failure, the combo goes back to the blank entry at index 0, which
                    // stands for the new-project choice.
                    comboTargetImportProject.SelectedIndex = 0;
                }
            }
            else
            {
                _viewModel.ProjectModel.AllowToChangeTargetSettings = true;
                _viewModel.ImportShapeModel.CanChangeProjectName = true;
            }
        }

        private void UpdateVisibleSettings()
        {
            // Any index other than 0, including -1 when nothing is selected, shows the
            // existing-project panel. Only the visible panel is set to DockStyle.Fill, so the two
            // never share the space.
            if (comboTargetImportProject.SelectedIndex != 0)
            {
                _newProjectSettingsControl.Visible = false;
                _newProjectSettingsControl.Dock = DockStyle.None;
                _importToExistingProjectSettings.Visible = true;
                _importToExistingProjectSettings.Dock = DockStyle.Fill;
            }
            else
            {
                _importToExistingProjectSettings.Visible = false;
                _importToExistingProjectSettings.Dock = DockStyle.None;
                _newProjectSettingsControl.Visible = true;
                _newProjectSettingsControl.Dock = DockStyle.Fill;
            }
        }
    }
}
