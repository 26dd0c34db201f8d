/*
 * Shows a row of image buttons and a matching context menu, both built from ActionItem objects
 * registered through Add. Each item's Code keys three dictionaries: the item, its button and its
 * menu entry. Add fills all three before subscribing to the item's PropertyChanged, so the handler
 * can always look up both controls by code. Later changes to Visible, Enabled, Checked or the
 * images on an item are pushed to its button and its menu entry. The shared context menu appears
 * on another control only after AssignContextMenu is called for it.
 */
using Infragistics.Win.Misc;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.SDK.GIS.UI.DataPresenter
{
    public class ActionButtonsControl : UserControl
    {
        private IContainer components = null;
        private FlowLayoutPanel actionButtonsPanel;

        /// <summary>
        /// All three dictionaries share the same keys and are written only in Add and its two
        /// helpers, so a code present in one is present in all.
        /// </summary>
        private Dictionary<string, ActionItem> actionItems = new Dictionary<string, ActionItem>();
        private Dictionary<string, UltraButton> buttons = new Dictionary<string, UltraButton>();
        private Dictionary<string, ToolStripItem> contextMenuItems = new Dictionary<string, ToolStripItem>();
        private ContextMenuStrip contextMenu = new ContextMenuStrip();
        private ToolTip toolTip = new ToolTip();

        public ActionButtonsControl()
        {
            this.InitializeComponent();
            // At design time four sample items with empty actions are added so the designer has
            // buttons to show.
            if (this.DesignMode || 
                LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Designtime)
            {
                this.Add(ActionItem.CreateZoomToShapetItem("Zoom", () => { }));
                this.Add(ActionItem.CreateCenterShapeItem("Center", () => { }));
                this.Add(ActionItem.CreateFlashShapeItem("Flash", () => { }));
                this.Add(ActionItem.CreateShowInVxItem("Show In VX", () => { }));
            }
        }

        public void Add(ActionItem item)
        {
            // Codes must be unique per control. A second item with the same Code throws before
            // anything changes, and a null Code makes the dictionary lookup throw.
            if (actionItems.ContainsKey(item.Code)) throw new Exception("Can't add menu item. Given action code is already used");
            actionItems[item.Code] = item;
            AddActionButton(item);
            AddMenuItem(item);

            // Subscribing last means no notification arrives before the button and menu entry
            // exist for the handler to update.
            item.PropertyChanged += OnActionItemPropertyChanged;
        }

        private void OnActionItemPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            var actionItem = (ActionItem)sender;
            // Checked changes arrive under the Image name, so this switch also handles toggling.
            // Any other property name is ignored.
            switch (args.PropertyName)
            {
                case nameof(ActionItem.Visible):
                    buttons[actionItem.Code].Visible = actionItem.Visible;
                    contextMenuItems[actionItem.Code].Visible = actionItem.Visible;
                    break;
                case nameof(ActionItem.Enabled):
                    buttons[actionItem.Code].Enabled = actionItem.Enabled;
                    contextMenuItems[actionItem.Code].Enabled = actionItem.Enabled;
                    break;
                case nameof(ActionItem.Image):
                    // The shown image is ImageChecked while Checked is true and Image otherwise.
                    // For example, flipping Checked to true switches both controls to
                    // ImageChecked.
                    buttons[actionItem.Code].Appearance.Image = actionItem.Checked ? actionItem.ImageChecked : actionItem.Image;
                    contextMenuItems[actionItem.Code].Image = actionItem.Checked ? actionItem.ImageChecked : actionItem.Image;
                    break;
            }
        }

        private void AddActionButton(ActionItem item)
        {
            var button = new UltraButton();
            button.Margin = new Padding(0);
            button.Visible = item.Visible;
            button.Enabled = item.Enabled;
            button.Appearance.Image = item.Image;
            button.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            button.Appearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
            button.AcceptsFocus = false;
            button.Size = new Size(28, 28);
            buttons.Add(item.Code, button);
            button.Click += (sender, args) => 
            {
                // Only items that have a checked image toggle. The toggle runs before Action, so
                // the action sees the new state. The menu entry added below runs Action without
                // toggling.
                if (item.ImageChecked != null)
                {
                    item.Checked = !item.Checked;
                }
                item.Action();
            };
            // The flow panel lays the buttons out in the order the items were added.
            actionButtonsPanel.Controls.Add(button);
            toolTip.SetToolTip(button, item.Text);
        }

        public void AssignContextMenu(Control control)
        {
            control.ContextMenuStrip = this.contextMenu;
        }

        private void AddMenuItem(ActionItem item)
        {
            var menuItem = new ToolStripMenuItem(item.Text, item.Image);
            menuItem.Visible = item.Visible;
            menuItem.Enabled = item.Enabled;
            menuItem.Click += (sender, args) => { item.Action(); };
            contextMenuItems.Add(item.Code, menuItem);
            contextMenu.Items.Add(menuItem);
        }

        public ActionItem GetItem(string code)
        {
            // An unknown code gives null instead of throwing.
            if (actionItems.TryGetValue(code, out ActionItem value))
            {
                return value;
            }
            return null;
        }

        public bool HasButtons { get { return buttons.Count > 0; } }

        /// <summary>
        /// Hidden keeps the designer from writing this indexer into generated code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ActionItem this[string code]
        {
            get { return this.GetItem(code); }
            // The setter registers the item through Add, so it gets a code, a button and a menu
            // entry, and later property changes reach both controls.
            set { this.Add(value); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                contextMenu.Dispose();
                toolTip.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The minimum and maximum sizes pin the height to 30 pixels, which is enough for one row
        /// of the 28-pixel buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.actionButtonsPanel = new FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // actionButtonsPanel
            // 
            this.actionButtonsPanel.AutoSize = true;
            this.actionButtonsPanel.BackColor = SystemColors.Control;
            this.actionButtonsPanel.Dock = DockStyle.Fill;
            this.actionButtonsPanel.Location = new Point(0, 0);
            this.actionButtonsPanel.Name = "actionButtonsPanel";
            this.actionButtonsPanel.Size = new Size(60, 30);
            this.actionButtonsPanel.TabIndex = 1;
            // 
            // ActionButtonsControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.actionButtonsPanel);
            this.MaximumSize = new Size(0, 30);
            this.MinimumSize = new Size(60, 30);
            this.Name = "ActionButtonsControl";
            this.Size = new Size(60, 30);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
