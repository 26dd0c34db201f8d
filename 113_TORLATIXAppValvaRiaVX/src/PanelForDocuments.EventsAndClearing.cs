/*
 * Wires and unwires the panel's toolbar, tab, visibility and messaging handlers, switches the
 * documents between multi-selection and ordering modes, and empties the document tabs. The two
 * toggle handlers keep their toolbar button and a mirrored state tool in sync, and they make the
 * two modes mutually exclusive by unchecking the other button. In thumbnail mode they change each
 * item's context menu and, for multi-selection, add or remove a selection checkbox. In list view
 * they pass the state to the list panel on the first item's topic panel. Dispose tears down the
 * item panels, buttons, handlers and tabs before it releases components.
 */
using TORLATIX.App.ValvaRia.VX;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using System.ComponentModel;
using TORLATIX.Data;
using System.Drawing;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabControl;
using TORLATIX.CDLServices;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.App.ValvaRia.VX.UI;
using TORLATIX.App.ValvaRia.VX.UI.FileSystemComponent;
using TORLATIX.ValvaRia.Business.CommandSystem;
using TORLATIX.App.ValvaRia.VX.UI.Documents;
using TORLATIX.App.ValvaRia.VX.UI.Dialog;
using TORLATIX.ValvaRia.Photo;
using TORLATIX.ValvaRia.SDK;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.App.ValvaRia.VX.UI.InformationView;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win;
using TORLATIX.Core.Extension_Methods;
using TORLATIX.ValvaRia.Unfolding.UI;
using TORLATIX.ValvaRia.Unfolding.Models.Document.Arguments;
using TORLATIX.ValvaRia.Unfolding.Models.Document.Services;
using TORLATIX.ValvaRia.Unfolding.Models.Document.Options;
using TORLATIX.ValvaRia.Reporting.UI;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// Control for visibile control, which contains the all kind of documents
    /// </summary>
    public partial class PanelForDocuments : UserControl, Models.IVisibleControl
    {
        /// <summary>
        /// Each handler added here has a matching removal in UnsubscribeFromEvents, which Dispose
        /// calls; a handler left on the Messaging event would keep a reference to this control.
        /// </summary>
        private void SubscribeToEvents()
        {
            // Subscribe to control events
            tlbrManager.ToolClick += tlbrManager_ToolClick;
            tabMain.SelectedTabChanged += tabMain_SelectedTabChanged;
            tabMain.MouseDown += tabMain_MouseDown;
            this.VisibleChanged += PanelForDocuments_VisibleChanged;

            // Subscribe to a global event to refresh the control
            Messaging.NewMessage += Messaging_NewMessage;
        }

        private void UnsubscribeFromEvents()
        {
            // Unsubscribe from control events
            tlbrManager.ToolClick -= tlbrManager_ToolClick;
            tabMain.SelectedTabChanged -= tabMain_SelectedTabChanged;
            tabMain.MouseDown -= tabMain_MouseDown;
            this.VisibleChanged -= PanelForDocuments_VisibleChanged;

            // Unsubscribe from the global event and from events in model
            Messaging.NewMessage -= Messaging_NewMessage;
            // The model handlers are removed here although SubscribeToEvents does not add them;
            // the null check covers a model that was never set, and Dispose clears _model only
            // after this call.
            if (_model != null)
            {
                ((IObservationObjectModel)_model).ObservationChanged -= OnCurrentObservationChanged;
                _model.InspectionChanged -= OnCurrentInspectionChanged;
                _model.BaseObjectChanged -= OnCurrentMainObjectChanged;
            }
        }

        /// <summary>
        /// The button shows the gray icon while multi-selection is on and the normal icon while it
        /// is off.
        /// </summary>
        private void cmdMultiSelectPhoto_Changed(object sender, EventArgs e)
        {
            // Update current border style and button image
            cmdMultiSelectionPhoto.Image = !cmdMultiSelectionPhoto.Checked
                    ? global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("MultiSelect")
                    : global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("MultiSelectGray");

            // The mirrored state tool is written only when it differs, so a change that already
            // came through that tool is not set a second time.
            if (multiSelectStateButtonTool.Checked != cmdMultiSelectionPhoto.Checked)
                multiSelectStateButtonTool.Checked = cmdMultiSelectionPhoto.Checked;

            // Document thumbnails mode
            if (!_modeListView)
            {
                // ########## multiselect is ON ##########
                if (cmdMultiSelectionPhoto.Checked == true)
                {
                    // Uncheck the Order option
                    if (cmdCheckSortPhoto.Checked == true)
                        cmdCheckSortPhoto.Checked = false;

                    foreach (var detailPhotoItem in _currentDocItems) // set used context menu
                    {
                        // Switches each item to the multi-selection context menu and gives it a
                        // fresh selection checkbox.
                        tlbrManager.SetContextMenuUltra(detailPhotoItem.UIContainer, "CONTEXTMENU_PRJ_PHOTO_MULTI");

                        // Add isSelected Checkbox
                        CheckBox isSelectedCheck = this.CreateIsSelectedCheckBox();
                        detailPhotoItem.UIContainer.Controls.Add(isSelectedCheck);
                        // Child index 0 puts the checkbox at the front of the z-order, so it is
                        // drawn above the item's other controls.
                        detailPhotoItem.UIContainer.Controls.SetChildIndex(isSelectedCheck, 0);
                    }
                }
                // ########## multiselect is OFF ##########
                else
                {
                    // Uncheck the "select all" option
                    selectAllstateButtonTool.ResetChecked();

                    foreach (var detailPhotoItem in _currentDocItems) // set normal context menu
                    {
                        // Items without a container are skipped. For the others, the selection is
                        // cleared and the normal menu is restored.
                        if (detailPhotoItem.UIContainer != null)
                        {
                            tlbrManager.SetContextMenuUltra(detailPhotoItem.UIContainer, "CONTEXTMENU_PRJ_PHOTO");
                            detailPhotoItem.IsSelected = false;

                            // Remove isSelected Checkbox
                            var cb = detailPhotoItem.UIContainer.Controls[IsSelectedCheckName];
                            // The checkbox is found by IsSelectedCheckName. The handlers attached
                            // in CreateIsSelectedCheckBox are detached before removal, so the
                            // removed box no longer reaches pnl_MouseDown or pnl_Click.
                            if (cb != null)
                            {
                                cb.MouseDown -= pnl_MouseDown;
                                cb.Click -= pnl_Click;
                                detailPhotoItem.UIContainer.Controls.Remove(cb);
                            }
                        }
                    }
                }
            }
            // List view mode
            else
            {
                // Uncheck the Order option
                if (cmdMultiSelectionPhoto.Checked == true && cmdCheckSortPhoto.Checked == true)
                    cmdCheckSortPhoto.Checked = false;


                // Only the first item's PanelTopic is searched for the list panel named
                // DocumentListPanelName; with no items, or without that control, the switch is
                // skipped.
                if (_currentDocItems.Count > 0)
                    // Toggle multiselect mode to on and off
                    if (_currentDocItems[0].PanelTopic.Controls[DocumentListPanelName] is PanelForDocumentsList
                        panelForDocumentsList)
                        panelForDocumentsList.MultiSelectSwitch(cmdMultiSelectionPhoto.Checked);
            }
        }


        /// <summary>
        /// The name must equal IsSelectedCheckName so the removal branch can look it up. AutoCheck
        /// is off, so a click does not tick the box by itself; its MouseDown and Click go to the
        /// same pnl_ handlers as the item panel, and those handlers decide the selection. The box
        /// is a 24x24 square at (5, 0), anchored to the top left.
        /// </summary>
        private CheckBox CreateIsSelectedCheckBox()
        {

            var isSelectedCheck = new CheckBox();
            isSelectedCheck.Name = IsSelectedCheckName;
            isSelectedCheck.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            isSelectedCheck.AutoCheck = false;
            isSelectedCheck.Location = new Point(5, 0);
            isSelectedCheck.Size = new Size(24, 24);
            isSelectedCheck.MouseDown += pnl_MouseDown;
            isSelectedCheck.Click += pnl_Click;
            return isSelectedCheck;
        }

        private void cmdCheckSortPhoto_Changed(object sender, EventArgs e)
        {
            // This mirrors the multi-selection handler: the gray icon shows while ordering is on,
            // and the state tool is synced only on a difference.
            cmdCheckSortPhoto.Image = !cmdCheckSortPhoto.Checked
                    ? global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("DocumentsSorting")
                    : global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("DocumentsSortingGray");

            if (sortModeStateButtonTool.Checked != cmdCheckSortPhoto.Checked)
                sortModeStateButtonTool.Checked = cmdCheckSortPhoto.Checked;

            // Document thumbnails mode
            if (!_modeListView)
            {
                // ########## Order is ON ##########
                if (cmdCheckSortPhoto.Checked == true)
                {
                    // Uncheck the multiselect option
                    if (cmdMultiSelectionPhoto.Checked == true)
                        cmdMultiSelectionPhoto.Checked = false;

                    // Ordering mode changes only the context menu; no per-item controls are added.
                    foreach (var detailPhotoItem in _currentDocItems) // set used context menu
                        tlbrManager.SetContextMenuUltra(detailPhotoItem.UIContainer, "CONTEXTMENU_PRJ_PHOTO_SORT");
                }

                // ########## Order is OFF ##########
                else
                {
                    // Set normal context menu
                    foreach (var detailPhotoItem in _currentDocItems)
                        if (detailPhotoItem.UIContainer != null)
                            tlbrManager.SetContextMenuUltra(detailPhotoItem.UIContainer, "CONTEXTMENU_PRJ_PHOTO");
                }
            }
            // List view mode
            else
            {
                // Uncheck the multi selection switch
                if (cmdCheckSortPhoto.Checked == true && cmdMultiSelectionPhoto.Checked == true)
                    cmdMultiSelectionPhoto.Checked = false;


                // In list view the ordering switch turns drag and drop on the list panel on or off
                // instead of changing menus.
                if (_currentDocItems.Count > 0)
                    // Toggle drag and drop on and off
                    if (_currentDocItems[0].PanelTopic.Controls[DocumentListPanelName] is PanelForDocumentsList
                        panelForDocumentsList)
                        panelForDocumentsList.AllowDragAndDrop(cmdCheckSortPhoto.Checked);
            }
        }

        /// <summary>
        /// The tooltip manager is replaced instead of cleared so tooltips registered for the
        /// removed panels go away with it; the new one is created on this control's components container.
        /// </summary>
        public void ClearAllTabs()
        {
            _tooltipManager.Dispose();
            _tooltipManager = new UltraToolTipManager(components);

            // Only each tab's panel contents are removed; the tab-to-panel entries themselves stay
            // in _documentTabToPanel.
            foreach (var entry in _documentTabToPanel.Keys)
                ClearTab(entry);
        }

        private void ClearTab(DocumentTab tab)
        {
            var panel = _documentTabToPanel[tab];

            // The ToList snapshot is needed because disposing a child control removes it from its
            // parent's Controls, which would break a loop over the live collection. Only Panel
            // children, including subclasses, are unregistered and disposed.
            foreach (var control in panel.Controls.OfType<System.Windows.Forms.Panel>().ToList())
            {
                // Unregister events
                UnregisterFromImagePanelEvents(control);
                // Cleanup
                control.Dispose();
            }

            // Removes whatever children are left that are not panels.
            panel.Controls.Clear();
        }

        public void Clear()
        {
            // Clear and ClearAllTabs do the same work.
            ClearAllTabs();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // When components is null, none of the managed teardown below runs, and only the base
            // disposal happens.
            if (disposing && (components != null))
            {
                // Runs first, while the document items are still in place.
                ResetDocItemsPanelTopic();

                tabMain.CreationFilter = null;

                // Dispose all function buttons
                if (TabFunctionButtons?.Count > 0)
                {
                    TabFunctionButtons.ForEach(t =>
                    {
                        t.Dispose();
                    });

                    TabFunctionButtons.Clear();
                }

                // Must precede setting _model to null, because the unsubscription uses _model to
                // detach the model handlers.
                UnsubscribeFromEvents();

                // ClearAllTabs creates a new tooltip manager on components, so components must be
                // disposed after this call to release that manager too.
                ClearAllTabs();

                _model = null;

                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
