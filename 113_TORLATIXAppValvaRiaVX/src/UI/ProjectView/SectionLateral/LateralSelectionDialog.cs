/*
 * Lets the user choose a lateral section to connect to one connection observation, or have
 * laterals created automatically instead. When the form loads, PrepareGrid builds one binding list
 * for each of the two grids. If the filter setting is on, it limits both lists to the IDs of
 * sections whose key contains the parent section's key. Each grid is filled in stages: laterals
 * are fetched on a background task, added on the UI thread, and then given their nodes by a second
 * background task before the grid refreshes. Choosing a row with OK or a double-click attaches
 * that lateral in one database action and closes the dialog, while New stores the first
 * auto-created lateral in NewlyCreatedLateral. Event handlers are wired during construction and
 * removed again when the form closes.
 */
namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.SectionLateral
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using System.Data.Entity.Core.Objects.DataClasses;
    using TORLATIX.Core;
    using TORLATIX.Core.UI.Infrastructure;
    using TORLATIX.Data;
    using TORLATIX.ValvaRia;
    using TORLATIX.ValvaRia.Data.EF;
    using TORLATIX.ValvaRia.Data.EF.DataV2;
    using TORLATIX.ValvaRia.LOGIC;
    using SectionSettings = TORLATIX.ValvaRia.UISettings;
    using static TORLATIX.ValvaRia.WCProject;
    using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
    using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Section;
    using global::ValvaRia.UIExtensions;
    using TORLATIX.ValvaRia.Database;
    using TORLATIX.ValvaRia.Data;
    using System.Data.Entity.Core.Objects;

    public partial class LateralSelectionDialog : Form
    {
        /// <summary>
        /// Scope key passed to every Translation call, so all captions and tooltips of this dialog
        /// are looked up under one class name.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.LateralSelectionDialog";
        /// <summary>
        /// These defaults are replaced in the constructor before any handler reads them.
        /// </summary>
        private Guid _connectionObservationId = new Guid();
        private Guid _parentSectionId = new Guid();
        private Guid _inspectionId = new Guid();
        /// <summary>
        /// PrepareGrid creates both lists again on every call, so a reload replaces the grid data
        /// sources rather than clearing the old lists.
        /// </summary>
        private GridModelBindingList<SectionRowModel> _connectedLaterals;
        private GridModelBindingList<SectionRowModel> _nonConnectedLaterals;

        /// <summary>
        /// Set only by cmdNew_Click, and only when the service returns at least one lateral;
        /// otherwise it keeps its default, so the caller must check it after the dialog closes.
        /// </summary>
        public SECTION NewlyCreatedLateral { get; private set; }

        /// <summary>
        /// The IDs are stored before Initialize because Form_Load, wired there, reaches PrepareGrid
        /// and LoadData, which read them.
        /// </summary>
        public LateralSelectionDialog(Guid obsId, Guid parentSectionId, Guid inspectionId)
        {
            this._connectionObservationId = obsId;
            this._parentSectionId = parentSectionId;
            this._inspectionId = inspectionId;
            this.Initialize();
        }

        private void Initialize()
        {
            // Must run first, because every later step uses controls created here.
            this.InitializeComponent();

            // do this only when not in design mode
            if (!this.DesignMode)
            {
                this.InitializeControls();
                this.InitializeLanguage();
                this.InitializeEventHandlers(true);
            }
        }

        private void InitializeControls()
        {
            // Set before InitializeEventHandlers runs, so CheckedChanged does not yet trigger a
            // save or a reload; the colour is therefore applied by hand on the next line.
            this.chkFilterLikeSectionName.Checked = SectionSettings.Current.GeneralSettings_LateralSelectionFilterByParentSectionName;
            this.ToggleFilterLikeSectionName(chkFilterLikeSectionName.Checked);
        }

        private void InitializeLanguage()
        {
            // The caption adds the application version in parentheses after the translated title.
            this.SetTextRanorex(() => Translation.Txt(CLASS_NAME, "Caption", "Lateral selection") + " (" + TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Version + ")");
            this.connectedLabel.SetTextRanorex(() => Translation.Txt(CLASS_NAME, "ConnectedGridLabel", "Laterals connected to this section"));
            this.disconnectedLabel.SetTextRanorex(() => Translation.Txt(CLASS_NAME, "DisconnectedGridLabel", "Laterals not connected to this section"));
            this.chkFilterLikeSectionName.SetTextRanorex(() => Translation.Txt(CLASS_NAME, nameof(this.chkFilterLikeSectionName), "Filter like section name"));
            // The tooltip uses Translation.Tip, separate from the Txt lookup that sets the
            // checkbox text.
            string tooltip = Translation.Tip(CLASS_NAME, nameof(chkFilterLikeSectionName), "When active, the list of laterals is filtered on names that contain the current section name");
            this.toolTip1.SetToolTip(this.chkFilterLikeSectionName, tooltip);
            cmdNew.Appearance.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("New");
            cmdNew.ImageSize = new Size(24, 24);
            cmdOk.Appearance.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("Ok");
            cmdOk.ImageSize = new Size(24, 24);
            cmdCancel.Appearance.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("Cancel");
            cmdCancel.ImageSize = new Size(24, 24);
        }

        /// <summary>
        /// The same method adds handlers when init is true and removes them when it is false;
        /// removal works because each new delegate compares equal to the one added, since both have
        /// the same target and method.
        /// </summary>
        private void InitializeEventHandlers(bool init = true)
        {
            if (init)
            {
                this.Load += new EventHandler(this.Form_Load);
                this.Shown += new EventHandler(this.Form_Shown);
                this.FormClosing += new FormClosingEventHandler(this.Form_FormClosing);

                this.cmdNew.Click += new EventHandler(this.cmdNew_Click);
                this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
                this.cmdOk.Click += new EventHandler(this.cmdOk_Click);
                this.chkFilterLikeSectionName.CheckedChanged += OnChkFilterLikeSectionName_CheckedChanged;
            }
            else
            {
                this.Load -= new EventHandler(this.Form_Load);
                this.Shown -= new EventHandler(this.Form_Shown);
                this.FormClosing -= new FormClosingEventHandler(this.Form_FormClosing);

                this.cmdNew.Click -= new EventHandler(this.cmdNew_Click);
                this.cmdCancel.Click -= new EventHandler(this.cmdCancel_Click);
                this.cmdOk.Click -= new EventHandler(this.cmdOk_Click);
                this.chkFilterLikeSectionName.CheckedChanged -= OnChkFilterLikeSectionName_CheckedChanged;
            }
        }

        /// <summary>
        /// Unhooks every handler added at construction, so none of them runs again for this
        /// instance.
        /// </summary>
        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.InitializeEventHandlers(false);
        }

        private void Form_Load(object sender, EventArgs e)
        {
            // The busy cursor is reset in Form_Shown.
            Cursor.Current = Cursors.AppStarting;
            this.PrepareGrid();
        }

        private void Form_Shown(object sender, EventArgs e)
        {
            this.Refresh();
            Cursor.Current = Cursors.Default;
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            var attachResult = false;
            // cmdOk has AcceptsFocus set to false, so clicking it leaves keyboard focus on the
            // grid in use. If neither grid has focus, attachResult stays false and the dialog
            // stays open.
            if (this.ConnectedLateralsGrid.Focused)
                attachResult = this.AttachLateral(this.ConnectedLateralsGrid.ActiveRow);
            else if (this.DisConnectedLateralsGrid.Focused)
                attachResult = this.AttachLateral(this.DisConnectedLateralsGrid.ActiveRow);

            if (attachResult)
            {
                this.Close();
            }
        }

        private void ConnectedLateralsGrid_GotFocus(object sender, EventArgs e)
        {
            this.SetVisualFocusAtGrid(this.ConnectedLateralsGrid, false);
        }

        private void ConnectedLateralsGrid_LostFocus(object sender, EventArgs e)
        {
            this.SetVisualFocusAtGrid(this.ConnectedLateralsGrid);
        }

        private void DisConnectedLateralsGrid_GotFocus(object sender, EventArgs e)
        {
            this.SetVisualFocusAtGrid(this.DisConnectedLateralsGrid, false);
        }

        private void DisConnectedLateralsGrid_LostFocus(object sender, EventArgs e)
        {
            this.SetVisualFocusAtGrid(this.DisConnectedLateralsGrid);
        }

        /// <summary>
        /// With focus true (the default), active and selected row highlighting is turned off; with
        /// false, it is turned on. The got-focus handlers therefore show highlighting and the
        /// lost-focus handlers hide it.
        /// </summary>
        private void SetVisualFocusAtGrid(Infragistics.Win.UltraWinGrid.UltraGrid grid, bool focus = true)
        {
            if (focus)
            {
                grid.DisplayLayout.Override.ActiveAppearancesEnabled = Infragistics.Win.DefaultableBoolean.False;
                grid.DisplayLayout.Override.SelectedAppearancesEnabled = Infragistics.Win.DefaultableBoolean.False;
            }
            else
            {
                grid.DisplayLayout.Override.ActiveAppearancesEnabled = Infragistics.Win.DefaultableBoolean.True;
                grid.DisplayLayout.Override.SelectedAppearancesEnabled = Infragistics.Win.DefaultableBoolean.True;
            }
        }

        /// <summary>
        /// The designer wires both grids to this one handler, so a double-click attaches from
        /// either list.
        /// </summary>
        private void LateralsGrid_DoubleClickRow(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)
        {
            if (AttachLateral(e.Row))
            {
                this.Close();
            }
        }

        /// <summary>
        /// Returns false without touching the database when the row is null or is not bound to a
        /// SectionRowModel. Otherwise it returns true once ExecuteAction returns.
        /// </summary>
        private bool AttachLateral(Infragistics.Win.UltraWinGrid.UltraGridRow activeRow)
        {
            if (activeRow?.ListObject is SectionRowModel lateralRow)
            {
                CurrentProject.UserDatabase.ExecuteAction(context =>
                {
                    var section = (SECTION)lateralRow.DataObject;

                    // Attaching lets this context track the section entity taken from the row
                    // model, so the changes below are saved with SaveAndSendMessages.
                    context.Attach(section);

                    CurrentProject.ObjectCreator.PerformTransferTo(section, CurrentProject.ProjectModel.GetSection());

                    // First throws InvalidOperationException if no SECOBS has this primary key.
                    SECOBS connectionObservation = context.SECOBS.First(x => x.OBS_PK == this._connectionObservationId);
                    connectionObservation.ConnectToLateral(section, true, false);

                    context.SaveAndSendMessages();
                });
                return true;
            }

            return false;
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cmdNew_Click(object sender, EventArgs e)
        {
            // Auto-creation runs for the inspection that owns the connection observation. The
            // dialog closes afterwards whether or not any lateral was created.
            CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                var connectionObservation = context.SECOBS.First(x => x.OBS_PK == this._connectionObservationId);
                var newlyCreatedLaterals = AutoCreateLateralsService.AutoCreateLateralsOnInspection(
                    context, CurrentProject.ThisProject, CurrentProject.UserDatabase,
                    connectionObservation.SECINSP, connectionObservation);

                if (newlyCreatedLaterals.Count > 0)
                {
                    this.NewlyCreatedLateral = newlyCreatedLaterals[0];
                }
            });
            this.Close();
        }

        private void PrepareGrid()
        {
            // The cast throws if the current project model is not a ProjectModel.
            SectionModel sectionModel = ((ProjectModel)CurrentProject.ProjectModel).SectionModel;
            // Both lists are built from the same section column info, so the two grids show the
            // same columns.
            this._connectedLaterals = new GridModelBindingList<SectionRowModel>(sectionModel.GetSectionColumnsInfo(false));
            this._nonConnectedLaterals = new GridModelBindingList<SectionRowModel>(sectionModel.GetSectionColumnsInfo(false));

            // Null means no filter. A list, even an empty one, makes LoadData keep only the
            // laterals whose Id is in it.
            List<Guid> filteredIds = null;
            if (SectionSettings.Current.GeneralSettings_LateralSelectionFilterByParentSectionName)
            {
                string parentSectionName = CurrentProject.UserDatabase.ExecuteFunc<string>(context =>
                {
                    return context.SECTION.Where(t => t.OBJ_PK == this._parentSectionId).Select(t => t.OBJ_Key).FirstOrDefault();
                });

                // The setting is read at this point, which is why the checkbox handler saves it
                // before calling PrepareGrid.
                filteredIds = this.GetFilteredIdsByParentSectionSectionName(parentSectionName);
            }

            // Only the connected grid receives the resize action. That also makes the boolean
            // argument of GetLateralsWithoutParent true for this grid and false for the other.
            this.PrepareGrid(this.ConnectedLateralsGrid, sectionModel, this._connectedLaterals, filteredIds, this.ResizeTableFirstRow);
            this.PrepareGrid(this.DisConnectedLateralsGrid, sectionModel, this._nonConnectedLaterals, filteredIds);
        }

        private void PrepareGrid(Infragistics.Win.UltraWinGrid.UltraGrid grid, SectionModel sectionModel,
            GridModelBindingList<SectionRowModel> laterals, List<Guid> filteredIds, Action<int> rowResizeAction = null)
        {
            // LoadData returns at once, so DataSource and the columns are set up before any rows
            // arrive; rows appear later as AddRange fills the bound list.
            this.LoadData(grid, sectionModel, laterals, filteredIds, rowResizeAction);

            grid.DataSource = laterals;
            grid.UpdateGridLayout(sectionModel.GridListFont, Color.LightSteelBlue);
            var config = new GridConfig()
            {
                Columns = laterals.Columns,
                ApplicationConfig = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration,
                UserPermissions = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser.UserLevel,
            };
            grid.UpdateColumns(config);
            grid.SetFlowDirValueList();
        }

        private void LoadData(Infragistics.Win.UltraWinGrid.UltraGrid grid, SectionModel sectionModel,
            GridModelBindingList<SectionRowModel> laterals, List<Guid> filteredIds, Action<int> rowResizeAction = null)
        {
            // The query runs on a thread-pool task. The continuation uses the synchronization
            // context captured here on the UI thread, so the binding list is changed only on that
            // thread.
            Task.Factory.StartNew(() => sectionModel.GetLateralsWithoutParent(this._parentSectionId, this._inspectionId, rowResizeAction != null))
                .ContinueWith(x =>
                {
                    var lateralsWithoutParent = x.Result.ToList();

                    if (filteredIds != null)
                    {
                        // Example: with filteredIds {A, B} and laterals A and C, only A is kept.
                        lateralsWithoutParent.RemoveAll(r => !filteredIds.Contains(r.Id));
                    }

                    laterals.AddRange(lateralsWithoutParent);
                    this.LoadNodes(grid, laterals, rowResizeAction);
                },
                TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Node IDs are gathered into a HashSet, so a node shared by several laterals is queried
        /// only once. A node that is missing or deleted is not in the dictionary and gives null for
        /// that end.
        /// </summary>
        private void LoadNodes(Infragistics.Win.UltraWinGrid.UltraGrid grid, GridModelBindingList<SectionRowModel> laterals, Action<int> rowResizeAction = null)
        {
            Task.Run(() =>
            {
                var nodeIds = new HashSet<Guid>();

                foreach (var lateral in laterals)
                {
                    if (lateral.FromNodeId != null)
                    {
                        nodeIds.Add(lateral.FromNodeId.Value);
                    }
                    if (lateral.ToNodeId != null)
                    {
                        nodeIds.Add(lateral.ToNodeId.Value);
                    }
                }

                CurrentProject.UserDatabase.ExecuteAction(context =>
                {
                    var nodes = context.NODE.Where(x => x.OBJ_Deleted == null && nodeIds.Contains(x.OBJ_PK)).ToDictionary(x => x.OBJ_PK, x => x);
                    foreach (var lateral in laterals)
                    {
                        nodes.TryGetValue(lateral.FromNodeId ?? Guid.Empty, out NODE fromNode);
                        nodes.TryGetValue(lateral.ToNodeId ?? Guid.Empty, out NODE toNode);
                        lateral.SetNodes(fromNode, toNode);
                    }
                });
            })
            .ContinueWith(x =>
            {
                // Runs on the UI thread after the node query. The refresh shows the node values
                // that SetNodes filled in, and then the resize action gets the final row count.
                grid.Refresh();

                rowResizeAction?.Invoke(laterals.Count);
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Gives row 0 of the table the height of all connected rows plus both headers, capped at
        /// half the table height. Example: 3 rows of 20, a column header of 22 and a band header of
        /// 18 give 60+22+18=100. With a display height of 505 and margins of 3, the cap is
        /// (505-6-6)/2=246 (integer division), so the row height becomes 100.
        /// </summary>
        private void ResizeTableFirstRow(int lateralsCount)
        {
            if (lateralsCount > 0)
            {
                this.ConnectedLateralsGrid.Visible = true;
                this.connectedLabel.Visible = true;
                this.connectedPanel.Visible = true;
                // If the grid has no rows yet, the row height counts as 0 and only the header
                // heights remain.
                var gridHeight = lateralsCount * (this.ConnectedLateralsGrid.DisplayLayout.Rows.Count > 0 ? this.ConnectedLateralsGrid.DisplayLayout.Rows[0].Height : 0)
                        + this.ConnectedLateralsGrid.DisplayLayout.Bands[0].Columns[0].Header.Height
                        + this.ConnectedLateralsGrid.DisplayLayout.Bands[0].Header.Height;
                var maxHeight = (this.tableLayoutPanel1.DisplayRectangle.Height - this.tableLayoutPanel1.Margin.Vertical - this.tableLayoutPanel1.Margin.Horizontal) / 2;
                this.tableLayoutPanel1.RowStyles[0].Height = gridHeight > maxHeight ? maxHeight : gridHeight;
            }
            else
            {
                // With no laterals, the connected section is hidden and row 0 collapses to 0, the
                // same as its absolute height in the designer.
                this.ConnectedLateralsGrid.Visible = false;
                this.connectedLabel.Visible = false;
                this.connectedPanel.Visible = false;
                this.tableLayoutPanel1.RowStyles[0].Height = 0;
            }
        }

        /// <summary>
        /// Contains is a substring match on OBJ_Key over all non-deleted sections. For example,
        /// "MH12" matches both "MH12-L1" and "XMH123". LoadData then narrows the lateral lists to
        /// these IDs.
        /// </summary>
        private List<Guid> GetFilteredIdsByParentSectionSectionName(string parentSectionName)
        {
            return CurrentProject.UserDatabase.ExecuteFunc<List<Guid>>(context =>
                context.SECTION.Where(t => t.OBJ_Deleted == null && t.OBJ_Key.Contains(parentSectionName)).Select(t => t.OBJ_PK).ToList());
        }

        #region chkFilterLikeSectionName

        private void ToggleFilterLikeSectionName(bool isFilterActive)
        {
            // The active-filter colour gets alpha 96, so it is drawn translucent; when the filter
            // is off, the checkbox takes the form's background colour.
            this.chkFilterLikeSectionName.BackColor = isFilterActive ? Color.FromArgb(96, SectionSettings.Current.GeneralColors_ActiveFilterInformation) : this.BackColor;
        }

        private void OnChkFilterLikeSectionName_CheckedChanged(object sender, EventArgs e)
        {
            // The setting is saved before PrepareGrid because PrepareGrid reads it from
            // SectionSettings to decide whether to filter.
            SectionSettings.Current.GeneralSettings_LateralSelectionFilterByParentSectionName = chkFilterLikeSectionName.Checked;
            SectionSettings.Current.SaveSetting<bool>(nameof(SectionSettings.Current.GeneralSettings_LateralSelectionFilterByParentSectionName), chkFilterLikeSectionName.Checked);
            this.PrepareGrid();
            this.ToggleFilterLikeSectionName(chkFilterLikeSectionName.Checked);
        }

        #endregion
    }
}
