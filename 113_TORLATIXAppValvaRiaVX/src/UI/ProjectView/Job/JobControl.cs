namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Job
{
    using TORLATIX.App.ValvaRia.VX.LOGIC;
    using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
    using TORLATIX.Core;
    using TORLATIX.Core.UI;
    using TORLATIX.Core.UI.Infrastructure;
    using TORLATIX.Core.UI.MessageDialogs;
    using TORLATIX.ValvaRia;
    using TORLATIX.ValvaRia.Business.Permissions;
    using TORLATIX.ValvaRia.Database;
    using TORLATIX.ValvaRia.Reporting;
    using TORLATIX.ValvaRia.Reporting.Base;
    using TORLATIX.ValvaRia.UI;
    using TORLATIX.ValvaRia.WebIntegration.UI;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinGrid;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using System.Threading.Tasks;
    using TORLATIX.Net.Enums;
    using TORLATIX.App.ValvaRia.VX.Helpers;

    /// <summary>
    /// User control for management of inspection jobs. Supports editing of new/existing inspection jobs, setting the default inspection job and deleting inspection jobs.
    /// </summary>
    public class JobControl : JobObjectEditDesignerControl, IGridLayout
    {
        /// <summary>
        /// Name messages included in this class
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.UI.ProjectView.JobControl";

        /// <summary>
        /// Model based on which the control is filled
        /// </summary>
        private IJobObjectModel _model;

        private IContainer components;

        #region Events

        /// <summary>
        /// Occurs when the job in the grid is changed.
        /// </summary>
        public event EventHandler JobChanged;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="JobControl"/> class.
        /// </summary>
        public JobControl()
        {
            // Designer setup has to run first, because the commands and event handlers below reach
            // into objectList and editControl, which must already exist.
            InitializeComponent();

            // Commands are registered before the handlers are attached, so the Set Default action
            // is already in the action panel when grid events begin to fire.
            InitializeCommands();

            AttachEventHandlers();
        }

        /// <summary>
        /// Initializes the <see cref="Model"/> based on the <see cref="ProjectAdministrationModel"/> model, which is actually a source for job list management.
        /// </summary>
        internal IJobObjectModel Model
        {
            // The setter can run more than once. Handlers on the previous model are removed first,
            // so a replaced model does not keep calling into this control.
            set
            {
                // remove references to old model if there is any
                if (_model != null)
                {
                    ClearModelReferences();
                }

                // The value is used without a null check. Passing null throws when the font event
                // is subscribed below, after the old model has already been detached.
                _model = value;

                _model.GridListFontChanged += OnGridListFontChanged;

                _model.Jobs.ListChanged += JobsListChanged;

                // Template is assigned before PrepareGrid, which builds the edit grid from this
                // model's column info.
                Template = _model.Template;

                PrepareGrid();
            }
        }

        /// <summary>
        /// Gets the job grid.
        /// </summary>
        public UltraGrid Grid => objectList.Grid;

        /// <summary>
        /// Gets the name of grid in export profile.
        /// </summary>
        public string GridName => "GridJOB";

        /// <summary>
        /// Gets a value indicating whether this instance can edit this object type.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance can edit; otherwise, <c>false</c>.
        /// </value>
        public bool CanEdit => WCProject.CurrentProject.IsLicenseValid && TORLATIX.ValvaRia.Database.Permissions.PermissionExtensions.HasRequiredPermissionWithNotification(TORLATIXCommon.Application.CurrentUser, PermissionType.CanEditData);

        /// <summary>
        /// Prepares the grid used for displaying job information.
        /// </summary>
        private void PrepareGrid()
        {
            // Binding the data source comes first, because the layout, column setup and filter
            // below all work on the bound band 0.
            Grid.DataSource = _model.Jobs;

            Grid.UpdateGridLayout(_model.GridListFont, Color.LightGray);

            var gridConfig = new GridConfig()
            {
                Columns = _model.Jobs.Columns,
                ApplicationConfig = TORLATIXCommon.Application.Configuration,
                UserPermissions = TORLATIXCommon.Application.CurrentUser.UserLevel
            };

            Grid.UpdateColumns(gridConfig);

            // grid bounded to edit model
            editControl.Grid.DataSource = new GridModelBindingList<JobRowModel>(_model.GetJobColumnsInfo(true));
            editControl.UpdateFont(_model.GridEditFont);
            editControl.UpdateEditColumns(true);

            // The default filter shows only TVI jobs. It has to be applied before SelectFirstJob,
            // so that the first visible row is a TVI job.
            GridApplyDefaultFilter();

            SelectFirstJob();
        }

        private void GridApplyDefaultFilter()
        {
            // The filter is skipped when the job type column is missing or has no value list. In
            // that case every job type stays visible.
            if (Grid.DisplayLayout.Bands[0].Columns.Exists("JOB_Type"))
            {
                var jobTypeColumn = Grid.DisplayLayout.Bands[0].Columns["JOB_Type"];

                if (jobTypeColumn.ValueList != null)
                {
                    var index = -1;

                    // The filter compares display text, so the stored code "TVI" is first turned
                    // into the text the value list shows for it.
                    var tviTextValue = jobTypeColumn.ValueList.GetText("TVI", ref index);

                    // Any existing filters are cleared first, so repeated calls leave exactly one
                    // condition rather than stacking conditions.
                    Grid.DisplayLayout.Bands[0].ColumnFilters.ClearAllFilters();

                    Grid.DisplayLayout.Bands[0].ColumnFilters["JOB_Type"].FilterConditions.Add(FilterComparisionOperator.Equals, tviTextValue);
                }
            }
        }

        /// <summary>
        /// Gets the selected job in the grid.
        /// </summary>
        /// <returns>The selected job or null if no job is selected.</returns>
        public TORLATIX.ValvaRia.Data.EF.JOB SelectedJob
        {
            // With nothing selected, this returns the first job of the model list, not the first
            // row shown in the grid, so it can be a job the filter hides. It returns null only
            // when the list is empty.
            get
            {
                // get selected row
                var selectedRows = Grid.Selected.Rows;

                // if no selected rows, get the first one
                JobRowModel selectedJobModel;
                if (selectedRows.Count == 0)
                {
                    selectedJobModel = _model.Jobs.FirstOrDefault();
                }
                else
                {
                    selectedJobModel = (JobRowModel)selectedRows[0].ListObject;
                }

                // map to model
                return (TORLATIX.ValvaRia.Data.EF.JOB)selectedJobModel?.DataObject;
            }
        }

        #region Event handling
        /// <summary>
        /// Attaches actual event handlers to input events.
        /// </summary>
        protected override void AttachEventHandlers()
        {
            base.AttachEventHandlers();

            Grid.InitializeRow += OnInitializeRow;
            Grid.AfterSelectChange += OnJobChange;
        }

        /// <summary>
        /// Detaches actual event handlers from input events.
        /// </summary>
        protected override void DetachEventHandlers()
        {
            base.DetachEventHandlers();

            Grid.InitializeRow -= OnInitializeRow;
            Grid.AfterSelectChange -= OnJobChange;
        }
        #endregion

        /// <summary>
        /// Invoke Job Changed event when the grid rows are filled and new job is selected.
        /// </summary>
        private void OnJobChange(object sender, AfterSelectChangeEventArgs e)
        {
            // Prevent inital loading of the grid
            if (Grid.Rows == null)
            {
                // This event can fire while the grid is still being bound. Returning here keeps
                // listeners from hearing about a selection before any rows exist.
                return;
            }

            // Invoke
            JobChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Initializes the list commands execution
        /// </summary>
        protected override void InitializeCommands()
        {
            base.InitializeCommands();

            var setDefaultAction = ActionItem.CreateSetDefault(Translation.Txt(CLASS_NAME, "ContextMenuList_SetDefault", "Set Default"), OnSetDefaultClick);
            // Set Default takes its options from the multiple-action entry, and that entry is then
            // hidden. The options are copied first because the entry is looked up by key.
            setDefaultAction.Options = objectList.ActionPanel["ACTION_MULTIPLE"].Options;

            objectList.ActionPanel.Add(setDefaultAction);
            objectList.ActionPanel["ACTION_MULTIPLE"].Visible = false;

            CheckLicenseAndPermissions();
        }

        private void OnInitializeRow(object sender, InitializeRowEventArgs e)
        {
            ApplyRowColoring(e.Row);
        }

        /// <summary>
        /// Sets colors of job grid row depending on is job default or not.
        /// </summary>
        private void ApplyRowColoring(UltraGridRow row)
        {
            // Default rows are painted Aqua. A row loses that colour only if it is Aqua right now,
            // so any other custom back colour is left alone.
            if (((JobRowModel)row.ListObject).IsDefault)
            {
                row.Appearance.BackColor = Color.Aqua;
                return;
            }

            if (row.Appearance.BackColor == Color.Aqua)
            {
                row.Appearance.BackColor = Color.Empty;
            }
        }

        /// <summary>
        /// Handles Set Default action.
        /// </summary>
        private void OnSetDefaultClick()
        {
            if (!CanEdit)
                return;

            var jobModel = objectList.Grid.GetSelected<JobRowModel>();
            
            if (jobModel == null)
                return;

            // After the default is stored, the job list is reloaded so that every row's IsDefault
            // reflects the new single default, and the control is repainted.
            _model.SetDefaultTVIJob(jobModel.Id);
            _model.RefreshJobs();
            Invalidate();
        }

        protected override void OnCreateClick()
        {
            if (!CanEdit)
                return;

            // A new job is opened in the editor before the edit panel is shown, which is the
            // reverse of the order used for an existing job.
            editControl.Edit(_model.CreateNewJob());
            ShowEdit();
        }

        protected override void ShowEdit()
        {
            base.ShowEdit();

            Messaging.SpreadMessage(this, Messages.TABLE_EDIT_STARTED, typeof(TORLATIX.ValvaRia.Data.EF.JOB));
        }

        protected override void OnEditClick()
        {
            if (!CanEdit)
                return;

            var jobModel = objectList.Grid.GetSelected<JobRowModel>();

            if (jobModel == null)
                return;

            ShowEdit();

            editControl.Edit(jobModel);
        }

        protected override void OnEditSave()
        {
            var modifiedJob = editControl.GetObject();
            // The change state is read before validation and saving, because the save clears it.
            // It later decides whether revalidation is needed.
            var shouldValidate = modifiedJob.HasChanges(false);
            // Both checks run before the base save, so a duplicate key or an invalid default flag
            // is never written.
            if (!ValidateJobKey(modifiedJob))
                return;

            if (!ValidateDefaultJob(modifiedJob))
                return;

            base.OnEditSave();

            // The edited job has been saved as default, so the default flag is cleared on every
            // other non-deleted job, keeping at most one default.
            if (modifiedJob.IsDefault)
            {
                UpdateDefaultFlagAfterEdit(modifiedJob);
            }

            // Everything is marked for revalidation only when both license modules are valid and
            // the edit actually changed data.
            if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.INFOQ_VI_IMPORT).Value == LicResult.Valid &&
                ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.GENERIC_DEFECTS).Value == LicResult.Valid &&
                shouldValidate)
            {
                ValidationHelper.MarkToRevalidateAll();
            }

            ApplyRowColoring(Grid.ActiveRow);
        }

        private bool ValidateJobKey(JobRowModel jobRow)
        {
            if (CheckAndResolveKeyDuplicates(jobRow))
            {
                var message = Translation.Txt(CLASS_NAME, "JobDuplicatesMsg", "Job with key \"{0}\" already exist, unique key is required", jobRow.GetValue("JOB_Key"));
                var caption = Translation.Txt(CLASS_NAME, "JobDuplicatesCap", "Duplicates found");

                VXMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                // The key cell is focused only when the edit grid has a JOB_Key column. Otherwise
                // the lookup inside the delayed action would fail.
                if (editControl.Grid.DisplayLayout.Bands[0].Columns.Exists("JOB_Key"))
                {
                    ActivateKeyCellWithDelay();
                }

                return false;
            }

            return true;
        }

        private bool ValidateDefaultJob(JobRowModel jobRow)
        {
            var columns = _model.Jobs.Columns;

            var defaultColumn = columns.FirstOrDefault(x => x.BoundColumn == "JOB_IsDefault");

            var typeColumn = columns.FirstOrDefault(x => x.BoundColumn == "JOB_Type");

            // This is the flag stored on the job before the edit, despite its name. The edited
            // value is read from the grid column below.
            var uncheckedByUser = (bool)jobRow.IsDefault;

            var isCheckedAfterEdit = uncheckedByUser;

            // job type can be empty when new job is being created
            if (defaultColumn != null)
            {
                // updated value from grid column can differ from model if default field is not in edit mode
                isCheckedAfterEdit = (jobRow.GetValue(defaultColumn) as bool?).GetValueOrDefault();
                // The flag went from set to cleared. This is refused when this job is the only
                // default TVI job, so the project is not left without a default.
                if (uncheckedByUser && !isCheckedAfterEdit)
                {
                    if (_model.Jobs.Count(t => t.JobType == "TVI" && t.IsDefault) == 1)
                    {
                        var message = Translation.Txt(CLASS_NAME, "DefaultFlagUncheckedMsg", "Unmarking default flag is forbidden.\nTo change default row mark default checkbox on other job.");
                        var caption = Translation.Txt(CLASS_NAME, "DefaultFlagUncheckedCap", "Missing default job");

                        VXMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                }
            }

            // set default only with TVI jobs
            if (isCheckedAfterEdit)
            {
                // The type is read from the grid column when it exists, so a type changed in the
                // editor is respected. Otherwise the entity's type is used.
                var jobType = typeColumn != null ? jobRow.GetValue(typeColumn) as string : ((TORLATIX.ValvaRia.Data.EF.JOB)jobRow.DataObject).JOB_Type;
                if ("TVI" != jobType)
                {
                    var message = Translation.Txt(CLASS_NAME, "DefaultFlagForNonTviJobMsg", "Default flag can be set only for TV inspection jobs.");
                    var caption = Translation.Txt(CLASS_NAME, "DefaultFlagForNonTviJobCap", "Invalid job type");

                    VXMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The message box has to close and the edit cells have to redraw before focus can move.
        /// The continuation runs on the UI context, because the grid can only be touched from that
        /// thread.
        /// </summary>
        private void ActivateKeyCellWithDelay()
        {
            // Need to allow program some time to redraw visible edit cells after execute message box
            Task.Delay(50).ContinueWith(x =>
            {
                editControl.Grid.ActiveCell = editControl.Grid.ActiveRow.Cells["JOB_Key"];
                editControl.Grid.PerformAction(UltraGridAction.EnterEditMode);
            }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// This returns true only when a non-deleted job other than this one has the same key. A
        /// matching key on a soft-deleted job is renamed, which frees the key.
        /// </summary>
        private bool CheckAndResolveKeyDuplicates(JobRowModel jobRow)
        {
            var jobKey = (string)jobRow.GetValue("JOB_Key");
            var jobId = (Guid)jobRow.GetValue("JOB_PK");

            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                var duplicateJob = context.JOB.FirstOrDefault(job => job.JOB_PK != jobId && job.JOB_Key == jobKey);

                // there is no duplicates
                if (duplicateJob == null)
                {
                    return false;
                }

                // rename key if duplicate job is marked as deleted
                if (duplicateJob.JOB_Deleted.HasValue)
                {
                    // A tick suffix gives the deleted job a new key, so it no longer blocks the
                    // edited one. For example "J1" becomes "J1_638000000000000000".
                    duplicateJob.JOB_Key = duplicateJob.JOB_Key + "_" + DateTime.Now.Ticks;

                    // save data
                    context.SaveChanges(false);
                    return false;
                }

                // duplicate is not marked for deletion
                return true;
            });
        }

        /// <summary>
        /// The filter excludes only deleted jobs, not other job types. Any default flag on a job
        /// other than the edited one is therefore cleared, whatever its type.
        /// </summary>
        private void UpdateDefaultFlagAfterEdit(JobRowModel jobRow)
        {
            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                context.JOB.Where(job => job.JOB_IsDefault == true && job.JOB_Deleted == null && job.JOB_PK != jobRow.Id)
                           .ForEach(x => x.JOB_IsDefault = false);

                // save & send message
                context.SaveAndSendMessages();
            });

            UpdateDefaultFlagColors();
        }

        /// <summary>
        /// After a delete, if no default TVI job remains, the newest dated TVI job becomes the
        /// default. First() throws when no undeleted TVI job has a date.
        /// </summary>
        private void UpdateDefaultFlagAfterDelete()
        {
            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                // There is no default TVI job
                if (!context.JOB.Any(job => job.JOB_Deleted == null && job.JOB_IsDefault == true && job.JOB_Type == "TVI"))
                {
                    // find the newest TVI job and mark as default
                    context.JOB.Where(job => job.JOB_Deleted == null && job.JOB_Type == "TVI" && job.JOB_Date != null)
                          .OrderByDescending(job => job.JOB_Date)
                          .First()
                          .JOB_IsDefault = true;

                    context.SaveAndSendMessages();
                }
            });
        }

        private void UpdateDefaultFlagColors()
        {
            foreach (var row in Grid.Rows)
            {
                if (((JobRowModel)row.ListObject).IsDefault)
                {
                    row.Appearance.BackColor = Color.Aqua;
                }
                else
                {
                    // Non-default rows are reset to the layout's back colour, not Color.Empty as
                    // ApplyRowColoring does.
                    row.Appearance.BackColor = Grid.DisplayLayout.Appearance.BackColor;
                }
            }
        }

        private void SelectFirstJob()
        {
            // Rows[0] is the first row in the grid's row collection. An empty grid leaves the
            // selection unchanged.
            if (Grid.Rows.Count > 0)
            {
                var firstRow = Grid.Rows[0];
                firstRow.Selected = true;
                firstRow.Activated = true;
            }
        }

        /// <summary>
        /// Handles Delete auction
        /// </summary>
        protected override void OnDeleteClick()
        {
            var jobRow = SelectedJob;
            if (jobRow == null)
            {
                return;
            }

            // The last job cannot be deleted
            if (_model.Jobs.Count(t => t.JobType == jobRow.JOB_Type) < 2)
            {
                VXMessageBox.Show(Translation.Msg(CLASS_NAME, "ExecuteDelete_LastJob", "You can't delete the only job in this project"),
                    TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The remaining jobs of the same type are given to the deletion dialog.
            var allJobs = _model.Jobs.Select(x => (TORLATIX.ValvaRia.Data.EF.JOB)x.DataObject).Where(x => x.JOB_PK != jobRow.JOB_PK && x.JOB_Type == jobRow.JOB_Type).ToList();

            if (JobDeletionDialog.ExecuteDeletion(jobRow, WCProject.CurrentProject, allJobs))
            {
                // These forms may not be open. Each one that is open is refreshed, because its
                // grids can show data tied to the deleted job.
                if (WCProject.CurrentProject.SectionForm != null)
                {
                    WCProject.CurrentProject.SectionForm.RefreshDataGrids();
                }

                if (WCProject.CurrentProject.LSForm != null)
                {
                    WCProject.CurrentProject.LSForm.RefreshDataGrids();
                }

                if (WCProject.CurrentProject.NodeForm != null)
                {
                    WCProject.CurrentProject.NodeForm.RefreshDataGrids();
                }
                // The default is repaired only after a confirmed deletion, because the deleted job
                // may have been the default TVI job.
                UpdateDefaultFlagAfterDelete();
            }
        }

        /// <summary>
        /// Handles jobs list changed event... currently only row selection is resolved
        /// </summary>
        private void JobsListChanged(object sender, ListChangedEventArgs e)
        {
            // Any list change resets the selection to the first job, so the current selection is
            // lost on every update.
            SelectFirstJob();
        }

        /// <summary>
        /// Handles grid list font changed event raised by model
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Font info</param>
        private void OnGridListFontChanged(object sender, FontData e)
        {
            Grid.UpdateGridLayout(_model.GridListFont);
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.UserControl" /> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();

                // When the control is disposed, the model's events are unhooked so the model does
                // not keep the disposed control alive.
                if (_model != null)
                    ClearModelReferences();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Whole lot of code used at multiple locations to clear model references...
        /// </summary>
        private void ClearModelReferences()
        {
            _model.GridListFontChanged -= OnGridListFontChanged;
            _model.Jobs.ListChanged -= JobsListChanged;
            // The model reference is cleared before the data source, so the model setter's null
            // check sees a detached control.
            _model = null;

            Grid.DataSource = null;
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "JobControl";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
