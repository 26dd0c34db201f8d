/*
 * Shows the duplicates grid in a window and passes the user's actions on to a presenter. The
 * constructor builds the controls, translates their texts, fills the strategy combo and only then
 * creates the presenter with this view and the model. The find button and the asset-type checkbox
 * call presenter.Refresh directly with the chosen strategy. Most other controls raise this view's
 * events with the view as sender. The checkbox is hooked up only once the form has been shown.
 * Dispose unhooks handlers and disposes the presenter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Plugin;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using PluginDuplicatesFinder.Models;
using PluginDuplicatesFinder.Presenter;
using ValvaRia.SharedResources;

namespace PluginDuplicatesFinder.Views
{
    public partial class DuplicatesFinderView : Form, IDuplicatesFinderView
    {
        #region Private fields

        /// <summary>
        /// Translation scope passed to every Translation.Txt call in this class.
        /// </summary>
        private const string CLASS_NAME = "PluginDuplicationsFinder.DuplicatesFinderView";
        /// <summary>
        /// Set on the first Dispose call so that later calls return at once.
        /// </summary>
        private bool isDisposed;
        /// <summary>
        /// Created last in the constructor, so the presenter sees a view whose controls already
        /// exist. Disposed in Dispose.
        /// </summary>
        private readonly DuplicatesFinderPresenter m_presenter;

        #endregion

        #region Public properties

        public event EventHandler<EventArgs> ResolveAllEvent; // this event allows to resolve all duplicates
        public event EventHandler<EventArgs> ResolveSingleEvent; // this event allows to resolve single duplicates
        public event EventHandler<EventArgs> ResolveSelectedEvent; // this event allows to resolve selected duplicates
        public event EventHandler<EventArgs> RegenerateSectionKeys; // this event allows to regenerate section keys for duplicated sections (WTW-5591)
        public event EventHandler<EventArgs> CloseEvent;
        public event EventHandler<DoubleClickRowEventArgs> DoubleClickRowEvent;
        public event EventHandler<InitializeLayoutEventArgs> GridInitializeLayoutEvent;
        public event EventHandler<RowEventArgs> GridAfterRowExpanded;
        public event EventHandler<CancelEventArgs> ContextMenuOpening;
        public event EventHandler<EventArgs> RenameEvent;
        public event EventHandler<EventArgs> RefreshEvent;

        /// <summary>
        /// These properties hand out the raw controls so the presenter can set progress, enable
        /// buttons and bind the grid itself.
        /// </summary>
        public ProgressBar ProgressBar { get { return progressBar; } }
        public Button ResolveButton { get { return btnResolve; } }
        public Button ResolveSelectedButton { get { return btnResolveSelected; } }
        public Button RegenerateSectionKeysButton { get { return btnRegenerateSectionsKeys; } }
        public Button CloseButton { get { return btnClose; } }
        public UltraGrid Grid { get { return gridDuplicates; } }
        public Form MainForm { get { return this; } }
        public ToolStripItem RenameToolStripItem { get { return renameToolStripMenuItem; } }
        public ToolStripItem ResolveSelectedToolStripItem { get { return resolveToolStripMenuItem; } }
        public CheckBox ConsiderAssetType { get { return cbConsiderAssetType; } }

        #endregion

        #region Constructors

        /// <summary>
        /// Must run after InitializeComponent, because it replaces the designer texts. The ToolTip
        /// is added to components and so is disposed with them.
        /// </summary>
        private void InitializeTranslations()
        {
            Text = Translation.Txt(CLASS_NAME, "Title", "Duplicates Finder");
            renameToolStripMenuItem.Text = Translation.Txt(CLASS_NAME, "RenameMenuItem", "Rename");
            resolveToolStripMenuItem.Text = Translation.Txt(CLASS_NAME, "ResolveMenuItem", "Resolve");
            labelFindDuplicatesStrategy.Text = Translation.Txt(CLASS_NAME, "FindDuplicatesStrategy", "Choose objects to proceed");
            cbConsiderAssetType.Text = Translation.Txt(CLASS_NAME, "CbConsiderAssetType", "Consider Asset Type");

            var toolTip = new ToolTip(components);
            toolTip.SetToolTip(btnClose, Translation.Txt(CLASS_NAME, "CloseButton", "Close"));
            toolTip.SetToolTip(btnRegenerateSectionsKeys, Translation.Txt(CLASS_NAME, "RegenerateSectionKeys", "Auto fix keys"));
            toolTip.SetToolTip(btnFindDuplicates, Translation.Txt(CLASS_NAME, "FindDuplicatesTooltip", "Find duplicates"));
            toolTip.SetToolTip(btnResolve, Translation.Txt(CLASS_NAME, "ResolveDuplicatesTooltip", "Resolve all duplicates"));
            toolTip.SetToolTip(btnResolveSelected, Translation.Txt(CLASS_NAME, "ResolveSelectedDuplicatesTooltip", "Resolve only selected duplicates"));

            // Pairs each strategy with its translated label. The list order is the display order,
            // and its first entry (Sections) becomes the initial selection.
            var dataSource = new List<KeyValuePair<FindDuplicatesStrategy, string>>
            {
                new KeyValuePair<FindDuplicatesStrategy, string>(FindDuplicatesStrategy.Sections, Translation.Txt(CLASS_NAME, "ResolveSections", "Sections")),
                new KeyValuePair<FindDuplicatesStrategy, string>(FindDuplicatesStrategy.Nodes, Translation.Txt(CLASS_NAME, "ResolveNodes", "Nodes")),
                new KeyValuePair<FindDuplicatesStrategy, string>(FindDuplicatesStrategy.SectionsAndNodes, Translation.Txt(CLASS_NAME, "ResolveSectionsAndNodes", "Sections and nodes"))
            };

            ComboResolveStrategySetDataSource(dataSource);
        }

        /// <summary>
        /// DropDownList stops the user from typing free text, so Value can only be one of the Keys,
        /// or null when nothing is selected. Selecting index 0 gives the combo a starting value. An
        /// empty list leaves it unselected.
        /// </summary>
        private void ComboResolveStrategySetDataSource(List<KeyValuePair<FindDuplicatesStrategy, string>> dataSource)
        {
            comboFindDuplicatesStrategy.DataSource = dataSource;
            comboFindDuplicatesStrategy.DropDownStyle = DropDownStyle.DropDownList;
            comboFindDuplicatesStrategy.DisplayMember = "Value";
            comboFindDuplicatesStrategy.DataMember = "";
            comboFindDuplicatesStrategy.ValueMember = "Key";

            if (dataSource.Count > 0)
            {
                comboFindDuplicatesStrategy.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The order matters: controls first, then the texts that overwrite them, then the
        /// presenter.
        /// </summary>
        public DuplicatesFinderView(PluginMiscToolsModel model)
        {
            InitializeComponent();
            InitializeTranslations();

            m_presenter = new DuplicatesFinderPresenter(this, model);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Runs for the find button and, once the form is shown, for every change of the asset-type
        /// checkbox.
        /// </summary>
        private void BtnFindDuplicates_Click(object sender, EventArgs e)
        {
            // dont allow to push the big button 'Resolve duplicates!' before it find duplicates
            btnResolve.Enabled = false;

            // Value holds the enum Key, so ToString yields its name and Enum.Parse turns it back.
            // For example, Nodes becomes "Nodes" and then FindDuplicatesStrategy.Nodes again.
            var strategy = (FindDuplicatesStrategy)Enum.Parse(typeof(FindDuplicatesStrategy), comboFindDuplicatesStrategy.Value?.ToString());
            // Enum.Parse also accepts a numeric string such as "7". This check lets Refresh run
            // only for a value the enum defines.
            if (Enum.IsDefined(typeof(FindDuplicatesStrategy), strategy))
            {
                m_presenter.Refresh(strategy);
            }
        }

        private void OnResolveButtonClick(object sender, EventArgs e)
        {
            ResolveAllEvent?.Invoke(this, e);
        }

        private void BtnResolveSelected_Click(object sender, EventArgs e)
        {
            ResolveSelectedEvent?.Invoke(this, e);
        }

        /// <summary>
        /// Passes the clicking button on as sender, while the other forwarding handlers pass the
        /// view.
        /// </summary>
        private void BtnRegenerateSectionsKeys_Click(object sender, EventArgs e)
        {
            RegenerateSectionKeys?.Invoke(sender, e);
        }

        private void OnCloseButtonClick(object sender, EventArgs e)
        {
            Close();
        }

        private void comboFindDuplicatesStrategy_ValueChanged(object sender, EventArgs e)
        {
            // The find button is enabled exactly when the combo holds a value.
            btnFindDuplicates.Enabled = comboFindDuplicatesStrategy.Value == null ? false : true;
        }

        /// <summary>
        /// Allow only one checkbox to be checked in the UltraGrid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridDuplicates_ClickCell(object sender, ClickCellEventArgs e)
        {
            // checking the checkbox is triggered only for the checkbox in the "Checked" column
            if (e.Cell.Column.Key == "Checked")
            {
                // iterate through ALL rows (parentCollection is not only SELECTED but ALL)
                foreach (UltraGridRow row in gridDuplicates.ActiveRow.ParentCollection)
                {
                    // check if the row is not the row being clicked
                    if (row != gridDuplicates.ActiveRow)
                    {
                        // reset the checkbox in the "Checked" column in the rows which are not the one being checked and set Checked = false in ListObject
                        UpdateRowCheckedColumnValue(row, false);
                    }
                    else
                    {
                        // Holds the state before the click, and the row is set to its negation. If
                        // the clicked row was true, it becomes false, and because its sibling rows
                        // are cleared as well, no row stays checked.
                        var currentValue = e.Cell.Value;
                        // If the value is not a bool, the clicked row stays as it is, but its
                        // sibling rows are still cleared.
                        if (currentValue is bool value)
                        {
                            // update the checkbox value
                            UpdateRowCheckedColumnValue(e.Cell.Row, !value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the bound object and the cell together so that the two stay in step. A row whose
        /// ListObject is not IDuplicateData is left untouched.
        /// </summary>
        private void UpdateRowCheckedColumnValue(UltraGridRow row, bool newValue)
        {
            IDuplicateData item = row.ListObject as IDuplicateData;
            if (item != null)
            {
                // update checkbox automatically update row.ListObject.Checked as well
                item.Checked = newValue;

                // reset value of the checkbox
                row.Cells["Checked"].Value = newValue;
                // Repaints the row so that the new checkbox state shows at once.
                row.Refresh(RefreshRow.RefreshDisplay);
            }
        }

        /// <summary>
        /// Passes the grid's layout setup on to subscribers, which shape the columns.
        /// </summary>
        private void OnGridDuplicatesInitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            GridInitializeLayoutEvent?.Invoke(this, e);
        }

        private void OnGridDuplicatesDoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            DoubleClickRowEvent?.Invoke(this, e);
        }

        private void OnGridDuplicatesAfterRowExpanded(object sender, RowEventArgs e)
        {
            GridAfterRowExpanded?.Invoke(this, e);
        }

        /// <summary>
        /// The CancelEventArgs goes through unchanged, so a subscriber can set Cancel to stop the
        /// menu from opening.
        /// </summary>
        private void OnContextMenuOpening(object sender, CancelEventArgs e)
        {
            ContextMenuOpening?.Invoke(this, e);
        }

        /// <summary>
        /// Sends EventArgs.Empty, so subscribers have to read the active row from Grid.
        /// </summary>
        private void OnRenameToolStripMenuItemClick(object sender, EventArgs e)
        {
            RenameEvent?.Invoke(this, EventArgs.Empty);
        }

        private void OnResolveToolStripMenuItemClick(object sender, EventArgs e)
        {
            ResolveSingleEvent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only F5 is acted on, and every other key goes to the grid's default handling.
        /// </summary>
        private void OnGridDuplicatesKeyDown(object sender, KeyEventArgs e)
        {
            //no more keys except F5 (refresh) supported
            if (e.KeyCode != Keys.F5)
            {
                return;
            }

            if (RefreshEvent != null)
            {
                RefreshEvent(this, EventArgs.Empty);
                // Handled is set only when a subscriber exists. Without one, F5 still reaches the
                // grid.
                e.Handled = true;
            }
        }

        private void DuplicatesFinderViewFormClosed(object sender, FormClosedEventArgs e)
        {
            // explicit run CloseEvent when the form is closed
            // CloseEvent doesnt work properly with the standard form closing via the button labeled X
            // UI freezes after submitting the form
            CloseEvent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Unhooks handlers before base.Dispose, so that no event reaches the presenter after it
        /// has been disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (isDisposed)
            {
                return;
            }

            isDisposed = true;

            if (disposing)
            {
                // Undoes the subscription made in DuplicatesFinderView_Shown. If the form was
                // never shown, removing it does nothing.
                cbConsiderAssetType.CheckedChanged -= BtnFindDuplicates_Click;
                gridDuplicates.InitializeLayout -= OnGridDuplicatesInitializeLayout;
                gridDuplicates.AfterRowExpanded -= OnGridDuplicatesAfterRowExpanded;
                gridDuplicates.DoubleClickRow -= OnGridDuplicatesDoubleClickRow;
                gridDuplicates.KeyDown -= OnGridDuplicatesKeyDown;
                contextMenu.Opening -= OnContextMenuOpening;
                renameToolStripMenuItem.Click -= OnRenameToolStripMenuItemClick;
                resolveToolStripMenuItem.Click -= OnResolveToolStripMenuItemClick;
                btnResolve.Click -= OnResolveButtonClick;
                btnClose.Click -= OnCloseButtonClick;
                this.FormClosed -= DuplicatesFinderViewFormClosed;
                // The presenter is disposed before the components container, which also owns the
                // ToolTip.
                m_presenter?.Dispose();
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        private void DuplicatesFinderView_Shown(object sender, EventArgs e)
        {
            // From the first display on, each toggle of the checkbox disables the Resolve button
            // and searches again with the current strategy.
            cbConsiderAssetType.CheckedChanged += BtnFindDuplicates_Click;
        }
    }
}
