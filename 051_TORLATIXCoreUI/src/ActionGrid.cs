/*
 * A user control that shows a grid with an action button bar below it and a filter info strip
 * above it; the strip starts hidden. UpdateFilterInfo joins the connected and object filter texts
 * into one label and tooltip, shows the strip only when that text is non-empty, and re-measures
 * the strip height when a new font is given. The clear button calls ClearFilterCallback and then
 * raises FilterInfoUpdated. The sort handlers record the first sorted column before each change so
 * that a change from descending to ascending on that column clears sorting instead. Handlers
 * attached in the constructor are detached in Dispose.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using System.ComponentModel;
using System.Data;
using TORLATIX.Core.Ext;
using System.Linq;
using System.Linq.Expressions;
using ValvaRia.SharedResources;
using Infragistics.Shared;
using TORLATIX.Core.UI.Ext;

namespace TORLATIX.Core.UI
{
    public class ActionGrid : UserControl
    {
        /// <summary>
        /// Index of band 0's first sorted column, captured in OnBeforeSortChange; -1 when there was
        /// none.
        /// </summary>
        private int _activeSortColumnIdx;

        /// <summary>
        /// Direction that column had before the change; it only counts when the index is not -1.
        /// </summary>
        private SortIndicator _previousSortColumnSortDirection;

        /// <summary>
        /// Created on the first non-empty filter text and disposed in Dispose.
        /// </summary>
        private ToolTip _toolTip;

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel;
        private UltraGrid grid;
        private ActionButtonsControl actionPanel;
        private Panel panelFilterInfo;
        private Label lblFilterInfo;
        private Button btnClearFilter;

        public UltraGrid Grid => grid;

        public ActionButtonsControl ActionPanel => actionPanel;

        public bool IsEnabled { get; set; } = true;

        /// <summary>
        /// When true, OnNewMessage ignores the global enable and disable messages.
        /// </summary>
        public bool IsObjectEditSource { get; set; }

        public event EventHandler FilterInfoUpdated;

        /// <summary>
        /// The clear-filter button invokes this before it raises FilterInfoUpdated.
        /// </summary>
        public Action ClearFilterCallback { get; set; }

        /// <summary>

        /// Ctor.
        /// </summary>
        public ActionGrid()
        {
            InitializeComponent();

            // Messaging is a static event, so this subscription keeps the control reachable until
            // Dispose removes it.
            Messaging.NewMessage += OnNewMessage;
            grid.BeforeSortChange += OnBeforeSortChange;
            grid.AfterSortChange += OnAfterSortChange;
        }

        /// <summary>
        /// A non-null font that differs from the label's font is applied and makes the strip height
        /// be re-measured; a null font keeps the current one. FilterInfoUpdated is raised in both
        /// cases.
        /// </summary>
        public void UpdateFilterInfo(string objectFilterText, string connectedFilterText, Font font, Color backgroundColor)
        {
            // update the filter info
            //
            if (font != null && lblFilterInfo.Font != font)
            {
                lblFilterInfo.Font = font;
                UpdateFilterInfo(objectFilterText, connectedFilterText, true, backgroundColor);
            }
            else UpdateFilterInfo(objectFilterText, connectedFilterText, false, backgroundColor);

            // eventhandler
            //
            FilterInfoUpdated?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Never re-measures the height and does not raise FilterInfoUpdated.
        /// </summary>
        public void UpdateFilterInfo(string objectFilterText, string connectedFilterText, Color backgroundColor)
        {
            UpdateFilterInfo(objectFilterText, connectedFilterText, false, backgroundColor);
        }

        private void UpdateFilterInfo(string objectFilterText, string connectedFilterText, bool fontChanged, Color backgroundColor)
        {
            SuspendLayout();

            // Connected text comes first and empty parts are dropped, e.g. "A" and "" give "A",
            // while "A" and "B" give "A, B".
            var filterInfo = string.Join(", ", new[] { connectedFilterText, objectFilterText }.Where(s => !string.IsNullOrEmpty(s)));
            // The assignment sets the strip's visibility, and that same value picks the branch.
            if (panelFilterInfo.Visible = !string.IsNullOrEmpty(filterInfo))
            {
                // clear filter button
                //
                btnClearFilter.Visible = !string.IsNullOrEmpty(objectFilterText);

                // if there is filter info, we want a tooltip for it
                //
                if (_toolTip == null) _toolTip = new ToolTip();
                _toolTip.SetToolTip(lblFilterInfo, filterInfo);

                lblFilterInfo.AutoSize = fontChanged;
                lblFilterInfo.Text = filterInfo;
            }
            // no filter info
            //
            else if (fontChanged)
            {
                lblFilterInfo.AutoSize = true;
                // Gives the auto-sized label a text to measure for the new font while there is no
                // filter text.
                lblFilterInfo.Text = "Ag";
            }

            // update height for high font
            //
            if (fontChanged)
            {
                // Refresh applies the auto-size so Height reflects the new font. AutoSize is then
                // turned off so docking controls the width. For example, a label height of 17 with
                // zero padding asks for 17, but the designer minimum raises it to 20.
                lblFilterInfo.Refresh();
                var height = lblFilterInfo.Height;
                lblFilterInfo.AutoSize = false;
                panelFilterInfo.Height = height + panelFilterInfo.Padding.Top + panelFilterInfo.Padding.Bottom;
            }

            // change backgroundColor
            //
            panelFilterInfo.BackColor = backgroundColor;

            // perform resume layout / re-paint
            //
            ResumeLayout();
            Refresh();
        }

        #region EVENT HANDLERS

        private void OnAfterSortChange(object sender, BandEventArgs e)
        {
            // With no sorted columns there is nothing to compare, and the active row is not
            // scrolled.
            if (grid.DisplayLayout.Bands[0].SortedColumns.Count < 1)
                return;

            var col = e.Band.Columns[e.Band.SortedColumns[0].Key];

            // The same column going from descending to ascending means a third click, so all
            // sorting is removed and the rows re-sort.
            if (col.Index == _activeSortColumnIdx
                && _previousSortColumnSortDirection == SortIndicator.Descending
                && col.SortIndicator == SortIndicator.Ascending)
            {
                e.Band.ResetSortedColumns();
                e.Band.SortedColumns.RefreshSort(true);
            }

            // make sure the selected row is still in view
            //
            if (grid.ActiveRow != null)
                grid.ActiveRowScrollRegion.ScrollRowIntoView(grid.ActiveRow);
        }

        private void OnBeforeSortChange(object sender, BeforeSortChangeEventArgs e)
        {
            // Reset first so a stale index can't match when nothing was sorted.
            _activeSortColumnIdx = -1;
            var cols = grid.DisplayLayout.Bands[0].SortedColumns;
            if (cols.Count > 0 && e.Band.Columns.Exists(cols[0].Key))
            {
                _activeSortColumnIdx = e.Band.Columns[cols[0].Key].Index;
                _previousSortColumnSortDirection =
                    e.Band.Columns[_activeSortColumnIdx].SortIndicator;
            }
        }

        public void Enable()
        {
            // enable the cell's so we can sort the data
            //
            foreach (var col in grid.DisplayLayout.Bands[0].Columns)
            {
                // ActivateOnly lets cells be activated, which is needed for sorting, but not
                // edited.
                col.CellActivation = Activation.ActivateOnly;
            }
            
            actionPanel.EnableAll(false);
            IsEnabled = true;
        }

        public void Disable()
        {
            // disable the cell's so we can't sort the data
            //
            foreach (var col in grid.DisplayLayout.Bands[0].Columns)
            {
                col.CellActivation = Activation.NoEdit;
            }
            
            actionPanel.DisableAll(false);
            IsEnabled = false;
        }

        /// <summary>
        /// Only turns buttons off; false flags and absent keys leave the buttons as they are.
        /// </summary>
        public void ApplyUserPermission(bool addForbidden, bool editForbidden, bool deleteForbidden)
        {
            if (addForbidden && actionPanel.Contains("ACTION_ADD"))
                actionPanel["ACTION_ADD"].Enabled = false;
            
            if (editForbidden && actionPanel.Contains("ACTION_EDIT"))
                actionPanel["ACTION_EDIT"].Enabled = false;
            
            if (deleteForbidden && actionPanel.Contains("ACTION_DEL"))
                actionPanel["ACTION_DEL"].Enabled = false;
        }

        private void OnNewMessage(object sender, Messages message, object[] args)
        {
            // Messages that arrive during disposal, or while the control is an object edit source,
            // are ignored.
            if (Disposing || IsObjectEditSource)
                return;

            switch (message)
            {
                case Messages.DISABLE_ALL:
                    actionPanel.DisableAll(true);
                    break;
                case Messages.ENABLE_ALL:
                    actionPanel.EnableAll(true);
                    break;
            }
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaching here keeps the static Messaging event from holding this control after
                // disposal.
                Messaging.NewMessage -= OnNewMessage;
                grid.BeforeSortChange -= OnBeforeSortChange;
                grid.AfterSortChange -= OnAfterSortChange;
                _toolTip?.Dispose();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region DESIGNER CODE
        /// <summary>
        /// The grid fills a 100 percent row above a fixed 30 pixel action row. The filter strip
        /// docks to the top outside the table.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActionGrid));
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.actionPanel = new ActionButtonsControl();
            this.grid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.panelFilterInfo = new System.Windows.Forms.Panel();
            this.lblFilterInfo = new System.Windows.Forms.Label();
            this.btnClearFilter = new System.Windows.Forms.Button();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.panelFilterInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AllowDrop = true;
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.actionPanel, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.grid, 0, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 104);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(886, 308);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // actionPanel
            // 
            this.actionPanel.AutoSize = true;
            this.actionPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.actionPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.actionPanel.Location = new System.Drawing.Point(0, 282);
            this.actionPanel.Margin = new System.Windows.Forms.Padding(0);
            this.actionPanel.MaximumSize = new System.Drawing.Size(0, 30);
            this.actionPanel.MinimumSize = new System.Drawing.Size(60, 26);
            this.actionPanel.Name = "actionPanel";
            this.actionPanel.Size = new System.Drawing.Size(886, 26);
            this.actionPanel.TabIndex = 2;
            // 
            // grid
            // 
            this.grid.AllowDrop = true;
            this.grid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.grid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.grid.DisplayLayout.MaxColScrollRegions = 1;
            this.grid.DisplayLayout.MaxRowScrollRegions = 1;
            this.grid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.Margin = new System.Windows.Forms.Padding(0);
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(886, 278);
            this.grid.TabIndex = 1;
            this.grid.Text = "Data grid";
            // 
            // panelFilterInfo
            // 
            this.panelFilterInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelFilterInfo.Controls.Add(this.lblFilterInfo);
            this.panelFilterInfo.Controls.Add(this.btnClearFilter);
            this.panelFilterInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFilterInfo.Location = new System.Drawing.Point(0, 0);
            this.panelFilterInfo.Name = "panelFilterInfo";
            this.panelFilterInfo.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.panelFilterInfo.Size = new System.Drawing.Size(886, 104);
            this.panelFilterInfo.MinimumSize = new System.Drawing.Size(1, 20);
            this.panelFilterInfo.TabIndex = 1;
            this.panelFilterInfo.Visible = false;
            // 
            // lblFilterInfo
            // 
            this.lblFilterInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFilterInfo.Name = "lblFilterInfo";
            this.lblFilterInfo.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblFilterInfo.Size = new System.Drawing.Size(886, 98);
            this.lblFilterInfo.TabIndex = 0;
            this.lblFilterInfo.Text = "{Filter}";
            this.lblFilterInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClearFilter
            // 
            this.btnClearFilter.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClearFilter.Name = "btnClearFilter";
            this.btnClearFilter.BackgroundImage = global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("DisableFilter");
            this.btnClearFilter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnClearFilter.Size = new System.Drawing.Size(20, 20);
            this.btnClearFilter.MinimumSize = new System.Drawing.Size(20, 20);
            this.btnClearFilter.TabIndex = 1;
            this.btnClearFilter.Click += (sender, e) =>
            {
                ClearFilterCallback?.Invoke();
                FilterInfoUpdated?.Invoke(sender, e);
            };
            // 
            // ActionGrid
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.panelFilterInfo);
            this.Name = "ActionGrid";
            this.Size = new System.Drawing.Size(886, 412);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.panelFilterInfo.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
